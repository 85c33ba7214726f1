using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Base for page models that carry the signed-in user's identity and impersonation state into
    /// views; the constructor sets nothing, so every field stays null or false until a controller
    /// fills it.
    /// </summary>
    public class BaseModel
    {
        /// <summary>
        /// This property stores the currently logged username
        /// </summary>
        public string LoggedUsername { get; set; }

        /// <summary>
        /// This porperty stores the currently roles of the user
        /// </summary>
        public string LoggedUserRole { get; set; }

        /// <summary>
        /// This property stores the currently user's full name
        /// </summary>
        public string LoggedUserFullName { get; set; }

        /// <summary>
        /// This property stores the currently user's ID
        /// </summary>
        public string LoggedUserId { get; set; }

        /// <summary>
        /// This property stores the boolean if the user is impersonated
        /// </summary>
        public bool IsImpersonated { get; set; }

        /// <summary>
        /// This property stores the value if the admin logged in to impersonate this account
        /// </summary>
        public string Impersonator { get; set; }

        public BaseModel()
        {

        }
    }
}
