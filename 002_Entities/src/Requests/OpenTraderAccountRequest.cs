/*
 * Bundles a profile and security answers for opening a trader account, with no contract.
 */
using System.Collections.Generic;

namespace Entities.Requests
{
    public class OpenTraderAccountRequest
    {
        public UserProfile Profile { get; set; }
        public IList<UserAnswer> Answers { get; set; }
    }
}
