using Business;
using WebAPI.Middleware.Interfaces;

namespace WebAPI.Middleware
{
    /// <summary>
    /// The API's token check is Business.CheckTokenMiddleware: a revoked token, or one issued
    /// before its user's password change, gets 401.
    /// </summary>
    public class CheckTokenMiddleware : Business.CheckTokenMiddleware, ICheckTokenMiddleware
    {
        public CheckTokenMiddleware(ICheckToken checkToken) : base(checkToken)
        {
        }
    }
}
