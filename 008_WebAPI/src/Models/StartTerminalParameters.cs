/*
 * A plain bag of settable properties with no logic: nothing is checked or filled in, so an unset
 * id or number reads 0 and an unset string reads null.
 */
namespace WebAPI.Models
{
    /// <summary>
    /// The arguments of IMT4TerminalService.StartTerminal, gathered in one object.
    /// </summary>
    public class StartTerminalParameters
    {
        /// <summary>
        /// TerminalId, ServerId, ForexId and SessionNumber are the only integers; every other
        /// value, Period among them, is carried as text.
        /// </summary>
        public int TerminalId { get; set; }
        public int ServerId { get; set; }
        public string ServerAddress { get; set; }
        public string TerminalInstance { get; set; }
        public string DataFolder { get; set; }
        public string ServerName { get; set; }
        public int ForexId { get; set; }
        public string Password { get; set; }
        public string ExpertAdvisorName { get; set; }
        public string ExpertAdvisorParams { get; set; }
        public string Symbol { get; set; }
        public string Period { get; set; }
        public string Template { get; set; }
        public string ScriptName { get; set; }
        public string ScriptParams { get; set; }
        public string FtpServer { get; set; }
        public string FtpDirectory { get; set; }
        public string FtpUserName { get; set; }
        public string FtpPassword { get; set; }
        public int SessionNumber { get; set; }
    }
}
