/*
 * Issues signed JWT access tokens after a login check, hashes and verifies passwords with BCrypt,
 * and keeps cache entries for revoked tokens and for password-change times. Every entry uses the
 * key built by GetKey and expires after RedisExpiryMinutes. The methods that act on the current
 * token read it from the request's authorization header, so they need an active HTTP request.
 * After AddDateUserChangedPW records a change, WasTokenGeneratedAfterPWReset rejects that user's
 * tokens issued at or before that second.
 */
using BCrypt.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using WebAPI.Models;
using JwtOptions = Entities.Legacy.JwtOptions;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services

{
    using Entities;

    public class TokenService : ITokenService
    {
        private readonly JwtOptions options;
        private readonly IDistributedCache cache;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly ILoginService loginService;


        public TokenService(IOptions<JwtOptions> options, IDistributedCache cache, IHttpContextAccessor httpContextAccessor, ILoginService loginService)
        {
            this.options = options.Value;
            this.cache = cache;
            this.httpContextAccessor = httpContextAccessor;
            this.loginService = loginService;
        }


        /// <summary>
        /// An empty result from ValidateLogin yields an empty Token. The result Inactive yields a
        /// Token whose AccessToken holds that text and has no times set. Any other result yields a
        /// token carrying the username as its NameIdentifier claim, signed with HMAC-SHA256 over
        /// the ASCII bytes of the configured secret.
        /// </summary>
        public Token Create(string username, string password)
        {
            Token token = new Token();

            var IsValid = loginService.ValidateLogin(username, password);
            if ( string.IsNullOrEmpty(IsValid))
                return token;

            if (IsValid== "Inactive") {
                token.AccessToken = IsValid;
                return token;
            }

            var tokenHandler = new JwtSecurityTokenHandler();
            var key = Encoding.ASCII.GetBytes(options.Secret);
            var securityTokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.NameIdentifier, username)
                }),
                Expires = DateTime.UtcNow.AddMinutes(options.ExpiryMinutes),
                SigningCredentials = new SigningCredentials(
                    new SymmetricSecurityKey(key),
                    SecurityAlgorithms.HmacSha256Signature),
                IssuedAt = DateTime.UtcNow,

            };
            var tokenEnitity = tokenHandler.CreateToken(securityTokenDescriptor);
            token.AccessToken = tokenHandler.WriteToken(tokenEnitity);
            // IssuedAt and Expires each read DateTime.UtcNow separately, so ExpiresAt falls about
            // ExpiryMinutes after IssuedAt; with 60, a token issued at 10:00 expires at about
            // 11:00.
            token.IssuedAt = securityTokenDescriptor.IssuedAt.Value;
            token.ExpiresAt = securityTokenDescriptor.Expires.Value;
            return token;


        }

        public string HashPassword(string password)
        {         
            // The salt and the work factor of 10 are embedded in the returned hash, so
            // ValidatePassword needs nothing besides the stored string.
            return BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.BCrypt.GenerateSalt(10, 'b'));
        }


        public bool ValidatePassword(string submittedPassword, string storedPassword)
        {
            var passValid = false;

            try
            {
                passValid= BCrypt.Net.BCrypt.Verify(submittedPassword, storedPassword);
            }
            catch (Exception e)
            {
                // Any exception leaves passValid false whatever its message, so a stored value
                // that is not a BCrypt hash simply fails verification.
                if(e.Message.ToString() == "Invalid salt version")
                {
                    passValid = false; //stored value is not a bcrypt hash, so it cannot be verified
                }
            }
    
            return passValid;
        }


        public async Task<bool> IsCurrentActiveToken() =>
            await IsActiveAsync(GetCurrentToken());

        public async Task DeactivateCurrentAsync() =>
            await DeactivateAsync(GetCurrentToken());

        /// <summary>
        /// A token counts as active while no entry exists under its key, so a cache miss, including
        /// one after expiry, means active.
        /// </summary>
        public async Task<bool> IsActiveAsync(string token) =>
            await cache.GetStringAsync(GetKey(token)) == null;

        /// <summary>
        /// Only the key's presence matters, so a single space is stored; after RedisExpiryMinutes
        /// the entry lapses and the token reads as active again.
        /// </summary>
        public async Task DeactivateAsync(string token) =>
            await cache.SetStringAsync(GetKey(token),
                " ", new DistributedCacheEntryOptions
                {
                    AbsoluteExpirationRelativeToNow =
                        TimeSpan.FromMinutes(options.RedisExpiryMinutes)
                });



        private string GetCurrentToken()
        {
            var authorizationHeader = httpContextAccessor
                .HttpContext.Request.Headers["authorization"];

            // Keeps the last space-separated piece, so Bearer abc gives abc; a missing header
            // gives an empty string, and Single throws on more than one header value.
            return authorizationHeader == Microsoft.Extensions.Primitives.StringValues.Empty
                ? string.Empty
                : authorizationHeader.Single().Split(" ").Last();
        }

        public async Task<string> WasPWReset(string username)
        {
            var wasPwReset = await cache.GetStringAsync(GetKey(username));

            return wasPwReset;
        }

        public async Task<bool> WasTokenGeneratedAfterPWReset()
        {
            //Get the token from the request
            var tokenFromCurrentCall = GetCurrentToken();

            if (!string.IsNullOrEmpty(tokenFromCurrentCall))
            {
                
                // Create writes the NameIdentifier claim under the short type nameid, which is the
                // type searched below.
                JwtSecurityToken token = new JwtSecurityToken(tokenFromCurrentCall);


                //get the username from the token
                string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;

                //then check the value in the Redis cache store
                var wasPwReset = await WasPWReset(username);

                if (!string.IsNullOrEmpty(wasPwReset))
                {
                    //parse the issued-at claim to int value
                    int issuedAt = int.Parse(token.Claims.SingleOrDefault(c => c.Type == "iat").Value);

                    //convert the string to int
                    int issuedAtFromRedis = int.Parse(wasPwReset);


                    // Both values are Unix seconds: iat 1000 against a stored 900 passes, while
                    // iat 900 fails, so a token issued in the same second as the change is also
                    // rejected.
                    if ((issuedAt) > (issuedAtFromRedis))    //if token generated after reset we assume good
                        return true;
                    else
                        return false;
                }
            }
            return true; //no cache value or no token sent - assume all is good

        }
        public async Task AddDateUserChangedPW()
        {
            //convert date to int representation for easier comparisons
            string iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

            //Get the token for the request - may be a different user making change
            var tokenFromCurrentCall = GetCurrentToken();

            // The caller's own bearer token names the user whose change is recorded. Parsing
            // throws when that token is absent or malformed, and a missing nameid claim also
            // throws.
            JwtSecurityToken token = new JwtSecurityToken(tokenFromCurrentCall);

            //get the username from the token that is changing his PW
            string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;

            //then set the value in the Redis cache store
            await cache.SetStringAsync(GetKey(username),
            iat, new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow =
                    TimeSpan.FromMinutes(options.RedisExpiryMinutes)
            });


        }

        /// <summary>
        /// Records the change for a named user rather than the caller, so one request can mark
        /// another user's existing tokens as older than the change.
        /// </summary>
        public async Task AddDateUserChangedPW(string username)
        {
            string iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();


            //then set the value in the Redis cache store
            await cache.SetStringAsync(GetKey(username),
            iat, new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow =
                    TimeSpan.FromMinutes(options.RedisExpiryMinutes)
            });


        }


        /// <summary>
        /// Token strings and usernames share this key pattern and therefore one key space.
        /// </summary>
        private static string GetKey(string token) => $"tokens:{token}:deactivated";
    }
}
