namespace WebAPI.Models.Requests
{
    /// <summary>
    /// An error a VPS reports; TerminalId is the terminal's instance id on that server.
    /// </summary>
    public class ReportErrorRequest
    {
        public string TerminalId { get; set; }
        public string ErrorMessage { get; set; }
    }
}
