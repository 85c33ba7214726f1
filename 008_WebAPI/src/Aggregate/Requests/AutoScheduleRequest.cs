/*
 * Holds the forex, server, terminal and expert ids of one auto-schedule request.
 */
namespace Aggregate.Requests
{
    public class AutoScheduleRequest
    {
        public int ForexId { get; set; }
        public int ServerId { get; set; }
        public int TerminalId { get; set; }
        public int ExpertId { get; set; }
    }
}
