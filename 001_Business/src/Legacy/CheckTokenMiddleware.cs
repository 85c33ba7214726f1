/*
 * Returns 401 for a request unless its bearer token was issued after the user's last recorded
 * password reset and has not been signed out. Requests that pass both checks go on to the next
 * middleware.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.Tasks;

namespace Business.Legacy
{
    public class CheckTokenMiddleware : IMiddleware
    {
        private readonly ICheckToken _checkToken;

        public CheckTokenMiddleware(ICheckToken checkToken)
        {
            _checkToken = checkToken;
        }

        /// <summary>
        /// The reset check runs first, so the deactivation lookup only happens for tokens that pass
        /// it.
        /// </summary>
        public async Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            //Will check to see if the token was generated after the last password reset
            bool isAfter = await _checkToken.WasTokenGeneratedAfterPWReset();

            //If the password was not reset afterwards check to see if the current token is active
            if(isAfter == true)
            {
                //If user has not logged out token valid
                if (await _checkToken.IsCurrentActiveToken())
                {
                    // Only this branch calls the rest of the pipeline. Every other path returns
                    // with status 401 set and does not invoke next.
                    await next.Invoke(context);
                    return;
                }
                //Token has been deactivated (e.g. the user signed out)
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            }
            //Token is not valid
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        }
    }
}
