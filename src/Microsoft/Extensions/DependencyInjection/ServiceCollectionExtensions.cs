/*
 * Registers the upstream provider in one call: a named HttpClient wrapped in a retry policy,
 * RealNameService as a transient IPushStrategy, the AutoMapper profile, and the image host used to
 * build image links. ImageHost is a static property, so every caller in the process shares it and
 * the last registration wins.
 */
using VelraTro.Security.Abstractions;
using VelraTro.Security.Upstream.Abstractions;
using VelraTro.Security.Upstream.JZ;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Http;
using Polly;
using Polly.Extensions.Http;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// 404 is on the list, so a missing resource is requested again before the last response is
        /// handed back.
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

        /// <summary>
        /// 注册 JZ 实名制平台提供者：带重试策略的命名 HttpClient、IPushStrategy、映射配置及图片主机。
        /// </summary>
        public static IServiceCollection AddUpstreamServices(this IServiceCollection services, IConfiguration configuration)
        {
            // On an HttpRequestException or a listed status, the request is retried up to three
            // more times after 200, 400 and 600 ms, and then the last result is returned or the
            // exception thrown.
            services.AddHttpClient(RealNameService.ProviderName)
                .AddPolicyHandler(Policy<HttpResponseMessage>
                    .Handle<HttpRequestException>()
                    .OrResult(response => httpStatusCodesWorthRetrying.Contains(response.StatusCode))
                    .WaitAndRetryAsync(3, retry => TimeSpan.FromMilliseconds(200 * retry)));

            services.AddTransient<IPushStrategy, RealNameService>();
            services.AddAutoMapper(config => config.AddProfile<AutoMapperConfigure>());

            // Relative image paths can only be resolved when this key is set, since
            // ImageAbsoluteUri builds a Uri from this value.
            ObjectExtensions.ImageHost = configuration["ImageHost"];

            return services;
        }
    }
}
