/*
 * Checks a username and password against the user's stored bcrypt hash and, on a match, issues a
 * signed JWT. ValidateUser loads the user through LoginDB, returns "Inactive" for a deactivated
 * account, and otherwise verifies the password with ValidatePassword. On success it builds an
 * HMAC-SHA256 token whose key and lifetime come from the injected JwtOptions; on a mismatch it
 * returns "False".
 */
using Entities;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using RestSharp;
using Business.AppConfig;
using DataAccess;

namespace Business
{
    public class TokenService : ITokenService
    {
        private readonly JwtOptions _appSettings;

        public TokenService(IOptions<JwtOptions> appSettings)
        {
            _appSettings = appSettings.Value;
        }

        public string ValidateUser(string username,string password)
        {
            // Failure result: this nullable false turns into the string "False" at the end.
            bool? IsTrue = false;
            LoginDB DataService = new LoginDB();
            User User = DataService.ValidateUser(username);
            // The password field also carries an "Inactive" status marker; checking it first keeps
            // that marker from going to bcrypt.
            if(User.UserPassword=="Inactive")
            {
                return "Inactive";
            }
            else if (ValidatePassword(password, User.UserPassword))
            {
            
            var tokenHandler = new JwtSecurityTokenHandler();
            
            var key = Encoding.ASCII.GetBytes(_appSettings.Secret);
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[]
                {
                    new Claim(ClaimTypes.NameIdentifier, username),
                }),
                Expires = DateTime.UtcNow.AddMinutes(_appSettings.ExpiryMinutes),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256),
                //This sets the iat claim 
                IssuedAt = DateTime.UtcNow
            };
            var token = tokenHandler.CreateToken(tokenDescriptor);
            var tokenString = tokenHandler.WriteToken(token);
            return tokenString;
            }
            else{return IsTrue.ToString();}
        }

              

        public string HashPassword(string password)
        {
            // Each call makes a new salt, so the same password hashes differently every time;
            // compare hashes only through ValidatePassword.
            return BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.SaltRevision.Revision2B);
        }
        
        public bool ValidatePassword(string submittedPassword, string storedPassword)
        {
            bool isValid = false;

            try
            {
                isValid = BCrypt.Net.BCrypt.Verify(submittedPassword, storedPassword);
            }

            catch (Exception ex)
            {

                // Every exception leaves isValid false, so any failure is reported as a mismatch.
                if (ex.Message.ToString() == "Invalid salt version")
                {
                    isValid = false; //stored value is not a bcrypt hash, so it cannot be verified
                }
            }

            return isValid;

        }
    }
}
