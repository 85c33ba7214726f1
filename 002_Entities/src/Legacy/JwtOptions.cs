/*
 * Settings for issued tokens: a signing secret and two expiry lengths in minutes, one for the
 * token and one named RedisExpiryMinutes.
 */
namespace Entities.Legacy
{
    public class JwtOptions
    {
        public string Secret { get; set; }
        public int ExpiryMinutes { get; set; }
        public int RedisExpiryMinutes { get; set; }
    }
}
