/*
 * Checks that AddUpstreamServices yields a RealNameService as IPushStrategy. Its HTTP client must
 * repeat a request that the server answered with 503.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using VelraTro.Security.Model.Labor;
using Xunit;

namespace VelraTro.Security.Upstream.JZ.Tests
{
    public class ServiceRegistrationTests
    {
        [Fact]
        public async Task AddUpstreamServicesBuildsTheProviderWhoseClientRetriesUnavailable()
        {
            var hits = 0;
            await using var server = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" });
            // The first call gets 503 and later calls get code 0. Two hits together with a true
            // result prove exactly one retry took place.
            server.MapPost("/foreign/upload/check", () => ++hits == 1
                ? Results.StatusCode(503)
                : Results.Text("{\"code\":\"0\",\"message\":\"ok\"}", "application/json"));
            await server.StartAsync();

            var strategy = TestHost.CreateStrategy(server.Urls.First(), new ConcurrentQueue<string>());
            var auth = TestHost.Auth(server.Urls.First(), "P1");

            Assert.IsType<RealNameService>(strategy);
            Assert.True(await strategy.PushAttendAsync(new AttendanceItem { TeamOutId = "1", IDNum = "1", ProjectPersonnelOutId = "2" }, auth));
            Assert.Equal(2, hits);
        }
    }
}
