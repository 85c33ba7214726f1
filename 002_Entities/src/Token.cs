/*
 * Holds an access token string with optional issue and expiry times.
 */
using System;

namespace Entities
{
    public class Token
    {
        public string AccessToken { get; set; }
        public DateTime? IssuedAt { get; set; }
        public DateTime? ExpiresAt { get; set; }
    }
}
