/*
 * Tracks token state in a distributed cache for the request pipeline. A token counts as revoked
 * once any entry exists under its key. A username's entry holds the Unix second of that user's
 * last password change. Both kinds of entry use the key pattern from GetKey and the same expiry
 * setting. The current token is read from the request's Authorization header, and
 * WasTokenGeneratedAfterPWReset compares its iat claim with the stored second.
 */
using Entities;
using Entities.Legacy;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;

namespace Business
{
    public class CheckToken : ICheckToken
    {
        private readonly IDistributedCache _cache;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IOptions<JwtOptions> _jwtOptions;

        public CheckToken(IDistributedCache cache,
            IHttpContextAccessor httpContextAccessor,
            IOptions<JwtOptions> jwtOptions)
        {
            _cache = cache;
            _httpContextAccessor = httpContextAccessor;
            _jwtOptions = jwtOptions;
        }

        public async Task<bool> IsCurrentActiveToken() =>
            await IsActiveAsync(GetCurrentAsync());

        public async Task DeactivateCurrentAsync() =>
            await DeactivateAsync(GetCurrentAsync());

        /// <summary>
        /// Active means no entry exists. The stored value is never read, so any value marks the
        /// token as revoked.
        /// </summary>
        public async Task<bool> IsActiveAsync(string token) =>
            await _cache.GetStringAsync(GetKey(token)) == null;

        /// <summary>
        /// Stores a placeholder only to create the key. Once the entry expires after
        /// RedisExpiryMinutes, the token reads as active again.
        /// </summary>
        public async Task DeactivateAsync(string token) =>
            await _cache.SetStringAsync(
                GetKey(token),
                " ",
                new DistributedCacheEntryOptions
                {

                    AbsoluteExpirationRelativeToNow =
                TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)
                });

        private string GetCurrentAsync()
        {
            var authorizationHeader = _httpContextAccessor
            .HttpContext.Request.Headers["authorization"];

            // Takes the text after the last space, so "Bearer abc.def" yields "abc.def". Single
            // throws if the header carries more than one value.
            return authorizationHeader == StringValues.Empty
                ? string.Empty
                : authorizationHeader.Single().Split(" ").Last();
        }

                
        /// <summary>
        /// Returns the cached Unix-seconds string, or null when no change is recorded or the entry
        /// has expired.
        /// </summary>
        public async Task<string> WasPWReset(string username) => await _cache.GetStringAsync(GetKey(username));

        //This is a middleware call to check if the user's passwrd was reset after this request was made
        //by comparing the iat of the token to the DateTime of the cached dateuserpwchanged
        public async Task<bool> WasTokenGeneratedAfterPWReset()
        {
            if (GetCurrentAsync() != string.Empty)
            {
                //First we're going to check if the users password was changed
                string tokenFromCurrentCall = GetCurrentAsync();
                var token = new JwtSecurityToken(tokenFromCurrentCall);
                // The token handler writes the NameIdentifier claim under the short name nameid. A
                // token without that claim throws here.
                string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;
                // A missing entry compares equal to the empty value, so with no recorded change
                // the method falls through and returns true.
                if (await WasPWReset(username) != StringValues.Empty)
                {
                    if (WasPWReset(username) != null)
                    {
                       //THIS IS WHERE WE USE THE IAT CLAIM. COMPARE THE IAT TO THE TIMESTAMP IN REDIS.
                       string issuedAt = token.Claims.SingleOrDefault(c=>c.Type=="iat").Value;
                        string issuedAtFromRedis = await WasPWReset(username);
                        // Both values are Unix seconds, and the token passes only if issued
                        // strictly later. For example, iat 500 against a stored 400 passes, but
                        // 400 against 400 fails, so a token issued in the same second as the
                        // change is refused.
                        if (Convert.ToInt32(issuedAt) > Convert.ToInt32(issuedAtFromRedis))
                        {
                            return true;
                        }
                        else{return false;}
                    }
                }

            }
            // A missing header or no recorded change counts as passing, and the revocation check
            // then decides.
            return true;
        }
        //Adds the iat of TokenNow to Redis
        public async Task AddDateUserChangedPW()
        {
            // Seconds since the Unix epoch, the same format as the iat claim compared above.
            string iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            string tokenFromCurrentCall = GetCurrentAsync();
            var token = new JwtSecurityToken(tokenFromCurrentCall);
            string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;
            await _cache.SetStringAsync(GetKey(username), iat, new DistributedCacheEntryOptions {AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)});
        }
        //Same as above but accepts a username as a parameter
        public async Task AddDateUserChangedPW(string username)
        {
            string iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            await _cache.SetStringAsync(GetKey(username), iat, new DistributedCacheEntryOptions {AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)});
        }

        /// <summary>
        /// Tokens and usernames share this key space; for example, user u1 maps to
        /// tokens:u1:deactivated.
        /// </summary>
        private static string GetKey(string token) =>
            $"tokens:{token}:deactivated";
    }
}
