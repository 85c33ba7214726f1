/*
 * Two settable strings, username and password, with no checks or defaults.
 */
namespace WebAPI.Models.Requests
{
    public class ValidateLoginRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
