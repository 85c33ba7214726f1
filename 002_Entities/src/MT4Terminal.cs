using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A terminal on a VPS server with the user, forex account, expert advisor and script assigned
    /// to it.
    /// </summary>
    [Table("MT4Terminal", Schema = "VPS")]
    public class MT4Terminal : BaseEntity
    {
        public int ServerId { get; set; }
        public string TerminalInstance { get; set; }
        public bool TerminalConnectionStatus { get; set; }
        public int JunctionId { get; set; }
        public bool IsEnabled { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Id of the ForexLogin row; ForexAccount holds its broker account number.
        /// </summary>
        public int ForexId { get; set; }
        public string ForexAccount { get; set; }
        public int ExpertAdvisorInstanceId { get; set; }
        /// <summary>
        /// Connection status is an int here, while the terminal's own status is a bool.
        /// </summary>
        public int ExpertAdvisorConnectionStatus { get; set; }
        public int ExpertAdvisorId { get; set; }
        public string ExpertAdvisorName { get; set; }
        public int ScriptId { get; set; }
    }
}
