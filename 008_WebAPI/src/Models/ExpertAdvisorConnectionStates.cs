/*
 * Members are numbered from 1, so the default value 0 matches no named state.
 */
namespace WebAPI.Models
{
    public enum ExpertAdvisorConnectionStates
    {
        Started = 1,Stopped = 2,Paused = 3
    }
}
