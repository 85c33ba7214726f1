/*
 * Describes a user's forex login: login number, password and server, plus the expert advisor and
 * terminal attached, each held both as an id and as a name.
 */
namespace Entities.Legacy
{
    public class ForexLogin : IForexLogin
    {
        public int ForexId { get; set; }
        public int Login { get; set; }
        public string  Password { get; set; }
        public string ServerName { get; set; }
        public int UserId { get; set; }
        public string ForexAccount { get; set; }
        public int ExpertAdvisorID { get; set; }
        public string ExpertAdvisor { get; set; }
        public int TerminalId { get; set; }
        public string Terminal { get; set; }
        public string Server { get; set; }
        /// <summary>
        /// Kept as an int; the meaning of each value is not defined here.
        /// </summary>
        public int ConnectionStatus { get; set; }
    }
}
