/*
 * One call taking server, terminal, forex and expert ids; success comes back as bool.
 */
namespace WebAPI.Services.Interfaces
{
    public interface IAutoScheduleService
    {
        bool AutoSchedule(int serverId, int terminalId, int forexId, int expertId);
    }
}
