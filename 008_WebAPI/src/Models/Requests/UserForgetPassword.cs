using System;

namespace WebAPI.Models.Requests
{
    /// <summary>
    /// The identity check of a forgotten password, as the web site's LoginManager sends it.
    /// </summary>
    public class UserForgetPassword
    {
        public DateTime DateOfBirth { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
    }
}
