namespace Entities.Config
{
    /// <summary>
    /// Values of MT4Terminal.ExpertAdvisorConnectionStatus, as WebAPI.Models.ExpertAdvisorConnectionStates
    /// numbers them (1 started, 2 stopped, 3 paused).
    /// </summary>
    public enum TerminalStatus
    {
        Disconnected = 2,
        Paused = 3
    }
}
