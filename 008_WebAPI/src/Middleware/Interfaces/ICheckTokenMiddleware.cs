using Microsoft.AspNetCore.Http;

namespace WebAPI.Middleware.Interfaces
{
    /// <summary>
    /// The token check as a container-built middleware, so UseMiddleware resolves it per request.
    /// </summary>
    public interface ICheckTokenMiddleware : IMiddleware
    {
    }
}
