using VelraTro.Security.Upstream.Abstractions;
using VelraTro.Security.Upstream.JZ;
using Microsoft.Extensions.Http;
using Polly;
using Polly.Extensions.Http;
using System.Net;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Responses with these status codes are treated as transient and retried. 404 is included,
        /// so a missing resource is retried like a server outage; removing a code here stops
        /// retries for it.
        /// </summary>
        private static readonly HttpStatusCode[] httpStatusCodesWorthRetrying =
        {
            HttpStatusCode.NotFound, // 404
            HttpStatusCode.RequestTimeout, // 408
            HttpStatusCode.InternalServerError, // 500
            HttpStatusCode.BadGateway, // 502
            HttpStatusCode.ServiceUnavailable, // 503
            HttpStatusCode.GatewayTimeout // 504
        };
    }
}
