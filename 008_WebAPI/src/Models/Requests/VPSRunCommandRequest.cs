namespace WebAPI.Models.Requests
{
    /// <summary>
    /// A command for one terminal of a VPS, found by its instance id under the data folder Path.
    /// </summary>
    public class VPSRunCommandRequest
    {
        public const string Stop = "Stop";
        public const string Pause = "Pause";
        public const string Resume = "Resume";

        public string Path { get; set; }
        public string TerminalIdentifier { get; set; }
        public string Cmd { get; set; }
    }
}
