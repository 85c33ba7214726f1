/*
 * Pairs a user profile with a user contract as one plain request payload.
 */
namespace Entities.RequestData
{
    public class OpenDeveloperAccountRequestData
    {
        public UserProfile Profile { get; set; }
        public UserContract Contract { get; set; }
    }
}
