/*
 * Names a user, a forex login and the expert advisor and script ids to set on a terminal.
 */
namespace Entities.Requests
{
    public class UpdateTerminalRequest
    {
        public int UserId { get; set; }
        public int ForexId { get; set; }
        public int ExpertAdvisorId { get; set; }
        public int ScriptId { get; set; }
    }
}
