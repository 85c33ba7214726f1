/*
 * Tracks signed-out JWTs and password-reset times in a distributed cache, reading the bearer token
 * of the current HTTP request. A token is marked inactive by storing a placeholder under its key,
 * and a password reset is stored as Unix seconds under the username. Both use the key pattern
 * "tokens:{value}:deactivated" and both expire after RedisExpiryMinutes. The request-level methods
 * take the token from the authorization header, and WasTokenGeneratedAfterPWReset compares that
 * token's iat claim with the reset time stored for its nameid claim.
 */
using Entities.Legacy;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Extensions.Primitives;

namespace Business.Legacy
{
    public class CheckToken : ICheckToken
    {
        private readonly IDistributedCache _cache;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IOptions<JwtOptions> _jwtOptions;

        public CheckToken(IDistributedCache cache, IHttpContextAccessor httpContextAccessor, IOptions<JwtOptions> jwtOptions)
        {
            _cache = cache;
            _httpContextAccessor = httpContextAccessor;
            _jwtOptions = jwtOptions;
        }

        public async Task<bool> IsCurrentActiveToken()
        => await IsActiveAsync(GetCurrentAsync());

        public async Task DeactivateCurrentAsync()
            => await DeactivateAsync(GetCurrentAsync());

        /// <summary>
        /// Active means no entry exists under the token's key, so any stored string, even the
        /// single space written by DeactivateAsync, makes the token inactive.
        /// </summary>
        public async Task<bool> IsActiveAsync(string token)
            => await _cache.GetStringAsync(GetKey(token)) == null;

        /// <summary>
        /// Only the key's presence matters, so a single space is enough as the value; once
        /// RedisExpiryMinutes pass the entry is gone and the token counts as active again.
        /// </summary>
        public async Task DeactivateAsync(string token)
            => await _cache.SetStringAsync(GetKey(token),
                        " ",
            new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)
            });

        private string GetCurrentAsync()
        {
            // For a header of "Bearer abc", splitting on spaces and taking the last part gives
            // "abc"; a value without a space is returned whole. Single throws when the header
            // carries more than one value, and a missing header yields an empty string.
            var authorizationHeader = _httpContextAccessor.HttpContext.Request.Headers["authorization"];
            return authorizationHeader == StringValues.Empty
                ? string.Empty
                : authorizationHeader.Single().Split(" ").Last();
        }

       

        /// <summary>
        /// Returns the stored Unix-seconds string, or null when no reset was recorded for the
        /// username or the entry has expired.
        /// </summary>
        public async Task<string> WasPWReset(string username)
        => await _cache.GetStringAsync(GetKey(username));

        public async Task<bool> WasTokenGeneratedAfterPWReset()
        {
            // Requests without an authorization header skip the check and reach the final return
            // true, so this method does not reject them.
            if (GetCurrentAsync() != string.Empty)
            {
                //Token from request
                var tokenFromCurrentCall = GetCurrentAsync();

                // decode the JWT
                var token = new JwtSecurityToken(tokenFromCurrentCall);

                //Get username in the jwt
                string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;

                //Only run code if key is in cache
                if (await WasPWReset(username) != StringValues.Empty && WasPWReset(username) != null)
                {

                    //Get the date that the user was logged in from the token
                    var issuedAt = token.Claims.SingleOrDefault(c => c.Type == "iat").Value;


                    //Get the date that the user changed their password
                    var issuedAtFromRedis = await WasPWReset(username);


                    //If the token was generated after the password was reset return true
                    if (Convert.ToInt32(issuedAt) > Convert.ToInt32(issuedAtFromRedis))
                    {
                        // Only a strictly later issue time passes: with iat 500 and a stored reset
                        // of 400 the token is accepted, while a token issued in the same second as
                        // the reset (both 400) is rejected.
                        return true;
                    }
                    return false;
                }
            }
            // Also reached when the cache holds no reset time for the username.
            return true;
            
        }

        /// <summary>
        /// Takes the username from the nameid claim of the current request's token and stores the
        /// current Unix time as its reset time, so that user's tokens issued up to this second then
        /// fail WasTokenGeneratedAfterPWReset.
        /// </summary>
        public async Task AddDateUserChangedPW()
        {
            //generate the date as a string
            var iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

            //Token from request
            var tokenFromCurrentCall = GetCurrentAsync();

            // decode the JWT
            var token = new JwtSecurityToken(tokenFromCurrentCall);

            //Get username in the jwt
            string username = token.Claims.SingleOrDefault(c => c.Type == "nameid").Value;

            // Once the entry expires after RedisExpiryMinutes, older tokens for the user pass the
            // reset check again.
            await _cache.SetStringAsync(GetKey(username),
                        iat,
            new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)
            });
        }



        //Overload with username as parameter
        public async Task AddDateUserChangedPW(string username)
        {
            //generate the date as a string
            var iat = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

            await _cache.SetStringAsync(GetKey(username),
                        iat,
            new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(_jwtOptions.Value.RedisExpiryMinutes)
            });
        }



        /// <summary>
        /// Tokens and usernames both go through this method, so a username and a token that are the
        /// same string share one cache entry.
        /// </summary>
        private static string GetKey(string token)
        => $"tokens:{token}:deactivated";



       
    }
}
