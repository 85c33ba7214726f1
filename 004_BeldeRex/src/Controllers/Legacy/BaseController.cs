/*
 * Signs a user in with a claims cookie and reads those claims back on later requests.
 * IdentitySignIn turns a user record, a token and impersonation details into claims and hands them
 * to SignIn, which wraps them in a principal and issues the cookie. The Get...FromIdentity readers
 * each look up one of those claim types on the current request's User, so the claim type names
 * used at sign-in and in the readers must stay in step. Each reader returns a default ("" or 0)
 * when the user is not authenticated, the claim is absent, or the lookup throws.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Routing;
using BeldeRex.Models;
using Entities.Legacy;

namespace BeldeRex.Controllers.Legacy
{
	/// <summary>
	/// Derived controllers get these helpers, which work on the HttpContext and User of the request
	/// being handled.
	/// </summary>
	public class BaseController : Controller
	{
		#region signin identity

		/// <summary>
		/// Signs the user in under the "BelderexScheme" cookie scheme, which must match the scheme
		/// name registered at startup. Always returns 1.
		/// </summary>
		public async Task<int> IdentitySignIn(Entities.Legacy.User appUserState, string token,
			bool isImpersonated = false, string impersonator = "")
		{
			// The token goes under ClaimTypes.AuthorizationDecision, where GetTokenFromIdentity
			// looks for it. The bool is stored as text by bool.ToString ("True" or "False"), and
			// userState holds whatever the user's ToString returns.
			var claims = new List<Claim>
			{
				new Claim(ClaimTypes.NameIdentifier, appUserState.UserID.ToString()),
				new Claim(ClaimTypes.Name, appUserState.UserName),
				new Claim(ClaimTypes.GivenName, appUserState.UserFullName),
				new Claim(ClaimTypes.Role, appUserState.RoleDescription),

				new Claim("userState", appUserState.ToString()),

				new Claim("IsImpersonated", isImpersonated.ToString()),
				new Claim("Impersonator", impersonator),

				new Claim(ClaimTypes.AuthorizationDecision, token)
			};

			return await SignIn(claims);
		}

		/// <summary>
		/// Issues the "BelderexScheme" cookie holding the given claims. Always returns 1.
		/// </summary>
		protected async Task<int> SignIn(List<Claim> claims)
		{
			// The non-empty authentication type "cookie" is what makes this identity report
			// IsAuthenticated as true.
			var userIdentity = new ClaimsIdentity(claims, "cookie");

			ClaimsPrincipal userPrincipal = new ClaimsPrincipal(userIdentity);

			// The cookie lasts 20 minutes from sign-in. With AllowRefresh false the cookie handler
			// does not slide that expiry forward on activity, and IsPersistent false makes it a
			// browser-session cookie.
			await HttpContext.SignInAsync("BelderexScheme", userPrincipal,
				new AuthenticationProperties
				{
					ExpiresUtc = DateTime.UtcNow.AddMinutes(20),
					IsPersistent = false,
					AllowRefresh = false
				});

			return 1;
		}

		#endregion

		#region get data from claims

		/// <summary>
		/// Yields "" rather than null when there is no token, so callers should test for an empty
		/// string.
		/// </summary>
		public string GetTokenFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						// Searches User.Claims across all identities on the principal, not just
						// claimsIdentity; the first claim of that type wins.
						var tokenStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.AuthorizationDecision);
						if (tokenStr != null)
						{
							retVal = tokenStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		public int GetUserIdFromIdentity()
		{
			int retVal = 0;
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var userIdStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.NameIdentifier);
						if (userIdStr != null)
						{
							// Convert.ToInt32 throws on non-numeric text or values outside the int
							// range; the catch below then leaves 0. For example "42" gives 42,
							// while "abc" gives 0.
							retVal = Convert.ToInt32(userIdStr.Value);
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		public string GetUserFullNameFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var givenNameStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.GivenName);
						if (givenNameStr != null)
						{
							retVal = givenNameStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		public string GetUsernameFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var nameStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.Name);
						if (nameStr != null)
						{
							retVal = nameStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		public string GetUserRoleFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var roleStr = User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.Role);
						if (roleStr != null)
						{
							retVal = roleStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		/// <summary>
		/// Returns the claim text, "True" or "False" as written at sign-in, or "" when unavailable;
		/// callers compare strings rather than get a bool.
		/// </summary>
		public string GetUserIsImpersonatedFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var IsImpersonatedStr = User.Claims.FirstOrDefault(x => x.Type == "IsImpersonated");
						if (IsImpersonatedStr != null)
						{
							retVal = IsImpersonatedStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}

		/// <summary>
		/// IdentitySignIn defaults the impersonator to "", so an empty result can mean either no
		/// impersonation or a missing claim.
		/// </summary>
		public string GetImpersonatorFromIdentity()
		{
			string retVal = "";
			try
			{
				if (User.Identity.IsAuthenticated)
				{
					var claimsIdentity = User.Identity as ClaimsIdentity;
					if (claimsIdentity != null)
					{
						var ImpersonatorStr = User.Claims.FirstOrDefault(x => x.Type == "Impersonator");
						if (ImpersonatorStr != null)
						{
							retVal = ImpersonatorStr.Value;
						}
						else
						{
							RedirectToAction("Logout", "RegisteredUser");
						}
					}
				}
			}
			catch (Exception)
			{
				RedirectToAction("Logout", "RegisteredUser");
			}
			return retVal;
		}
        #endregion
    }
}
