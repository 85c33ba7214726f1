using Microsoft.AspNetCore.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Entities;

namespace BeldeRex.Controllers
{
	/// <summary>
	/// Base of the current controllers. It keeps the claim readers of Legacy.BaseController and signs
	/// in from a Login and its UserProfile instead of a legacy User.
	/// </summary>
	public class BaseController : Legacy.BaseController
	{
		#region signin identity

		/// <summary>
		/// Signs the user in with the legacy sign-in's cookie and claims, the e-mail in place of the
		/// legacy "userState". The login id is the user id.
		/// </summary>
		public async Task<int> IdentitySignIn(UserProfile profile, Login login, string token,
			bool isImpersonated = false, string impersonator = "")
		{
			var claims = new List<Claim>
			{
				new Claim(ClaimTypes.NameIdentifier, login.Id.ToString()),
				new Claim(ClaimTypes.Name, login.Username),
				new Claim(ClaimTypes.GivenName, profile.FirstName + " " + profile.LastName),
				new Claim(ClaimTypes.Role, login.Role.Description),
				new Claim(ClaimTypes.Email, login.Email),

				new Claim("IsImpersonated", isImpersonated.ToString()),
				new Claim("Impersonator", impersonator),

				new Claim(ClaimTypes.AuthorizationDecision, token)
			};

			return await SignIn(claims);
		}

		public async Task IdentitySignOut()
		{
			await HttpContext.SignOutAsync("BelderexScheme");
		}

		#endregion

		#region get data from claims

		/// <summary>
		/// "" when the request is unauthenticated or the claim is absent.
		/// </summary>
		public string GetUserEmailFromIdentity()
		{
			var emailStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.Email);
			return emailStr != null ? emailStr.Value : "";
		}

		/// <summary>
		/// False when the request is unauthenticated or the claim is absent.
		/// </summary>
		public new bool GetUserIsImpersonatedFromIdentity()
		{
			bool.TryParse(base.GetUserIsImpersonatedFromIdentity(), out bool isImpersonated);
			return isImpersonated;
		}

		#endregion
	}
}
