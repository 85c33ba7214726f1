/*
 * Bundles a profile, a contract and a list of security answers for opening a developer account.
 */
using System.Collections.Generic;

namespace Entities.Requests
{
    public class OpenDeveloperAccountRequest
    {
        public UserProfile Profile { get; set; }
        public UserContract Contract { get; set; }
        public IList<UserAnswer> Answers { get; set; }
    }
}
