/*
 * Carries three integer ids as plain settable properties; any id left unset stays 0.
 */
namespace Entities.RequestData
{
    public class UpdateTerminalRequestData
    {
        public int UserId { get; set; }
        public int ForexId { get; set; }
        public int ExpertAdvisorId { get; set; }
    }
}
