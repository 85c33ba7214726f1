namespace WebAPI.Models.Requests
{
    /// <summary>
    /// The API login a VPS uses, sent to it with the data folder of its terminals.
    /// </summary>
    public class UpdateBelderexCredentialsRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Path { get; set; }
    }
}
