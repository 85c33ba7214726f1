namespace WebAPI.Models.Requests
{
    /// <summary>
    /// One balance or equity value a terminal logs for a login; TimeSlot reads "yyyy.MM.dd HH:mm:ss".
    /// </summary>
    public class LogForexRequest
    {
        public int LoginId { get; set; }
        public double Value { get; set; }
        public string TimeSlot { get; set; }
    }
}
