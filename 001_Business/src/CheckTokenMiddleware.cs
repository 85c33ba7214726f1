/*
 * Runs on each request as factory-activated middleware. It asks ICheckToken whether the bearer
 * token postdates the user's last password change and whether it is still active. It forwards to
 * the next component only when both checks pass, and otherwise answers 401.
 */
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace Business
{
    public class CheckTokenMiddleware : IMiddleware
    {
        private readonly ICheckToken _checkToken;

        public CheckTokenMiddleware(ICheckToken checkToken)
        {
            _checkToken = checkToken;
        }

        public async Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            var wasTokenGeneratedAfterPWReset = await _checkToken.WasTokenGeneratedAfterPWReset();

            if (wasTokenGeneratedAfterPWReset)
            {
                var isCurrentActiveToken = await _checkToken.IsCurrentActiveToken();

                if (isCurrentActiveToken)
                {
                await next(context);
                // Returning here keeps the 401 below from being set after the downstream response.
                return;
            }

                context.Response.StatusCode = 401;
            }

            context.Response.StatusCode = 401;
        }
    }
}
