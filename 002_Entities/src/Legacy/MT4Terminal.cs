/*
 * Flattens one terminal with the user, forex account and expert advisor instance bound to it, so a
 * single object carries both ids and display names for each.
 */
namespace Entities.Legacy
{
    public class MT4Terminal
    {
        public int TerminalID { get; set; }
        /// <summary>
        /// Ties the terminal back to MT4Server.ServerID.
        /// </summary>
        public int ServerID { get; set; }
        public string TerminalInstance { get; set; }
        public bool TerminalConnectionStatus { get; set; }
        public int JunctionID { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int ForexID { get; set; }
        public string ForexAccount { get; set; }
        public int ExpertAdvisorInstanceID { get; set; }
        /// <summary>
        /// Unlike TerminalConnectionStatus, this status is an int rather than a bool.
        /// </summary>
        public int ExpertAdvisorConnectionStatus { get; set; }
        public int ExpertAdvisorID { get; set; }
        public string ExpertAdvisorName { get; set; }
        public string Status { get; set; }
    }
}
