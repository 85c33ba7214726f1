/*
 * Holds a username and an email as settable strings, with no validation.
 */
namespace WebAPI.Models.Requests
{
    public class ForgotPasswordRequest
    {
        public string Username { get; set; }
        public string Email { get; set; }
    }
}
