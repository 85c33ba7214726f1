namespace WebAPI.Models.Requests
{
    /// <summary>
    /// A terminal names its broker account number and broker server to find its forex login.
    /// </summary>
    public class GetLoginIdByForexRequest
    {
        public int ForexId { get; set; }
        public string ServerName { get; set; }
    }
}
