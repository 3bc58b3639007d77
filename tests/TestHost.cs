/*
 * Starts the JzPlatform app on a free loopback port with a fixed app key and secret. It builds the
 * push strategy through AddUpstreamServices, with ImageHost pointed at the platform URL. Logging
 * and ICapPublisher are replaced so their output lands in a shared queue that tests can search.
 * StartAsync must finish before Store or Strategy is used, and disposing stops the platform.
 */
using DotNetCore.CAP;
using JzPlatform;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Stubs;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using VelraTro.Security.Abstractions;
using VelraTro.Security.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelraTro.Security.Upstream.JZ.Tests
{
    /// <summary>
    /// The platform stand-in on a loopback port, and the provider built as a host builds it.
    /// </summary>
    public sealed class TestHost : IAsyncDisposable
    {
        public const string AppKey = "test-app";
        /// <summary>
        /// The platform is started with this key and secret, so requests that Auth signs with them
        /// pass its check.
        /// </summary>
        public const string AppSecret = "TestSecret0123456789abcdefABCDEF";

        private WebApplication _platform;

        public string Url { get; private set; }

        /// <summary>
        /// Resolved from the platform's own container, so this is the live store its endpoint
        /// writes to.
        /// </summary>
        public PlatformStore Store => _platform.Services.GetRequiredService<PlatformStore>();

        public IPushStrategy Strategy { get; private set; }

        public ConcurrentQueue<string> Logs { get; } = new();

        public static async Task<TestHost> StartAsync()
        {
            var host = new TestHost();
            // Port 0 lets the OS pick a free port; Urls reports the real one once StartAsync
            // completes.
            host._platform = PlatformApp.Create(new[] { "--urls", "http://127.0.0.1:0", "--AppKey", AppKey, "--AppSecret", AppSecret });
            await host._platform.StartAsync();
            host.Url = host._platform.Urls.First();
            host.Strategy = CreateStrategy(host.Url, host.Logs);
            return host;
        }

        public static IPushStrategy CreateStrategy(string imageHost, ConcurrentQueue<string> logs)
        {
            var builder = WebApplication.CreateBuilder();
            // Relative photo paths such as /photo.jpg are fetched against this URL.
            builder.Configuration["ImageHost"] = imageHost;
            builder.Logging.AddProvider(new CaptureLoggerProvider(logs));
            builder.Services.AddSingleton<ICapPublisher, LogCapPublisher>();
            builder.Services.AddUpstreamServices(builder.Configuration);
            return builder.Build().Services.GetRequiredService<IPushStrategy>();
        }

        public static AuthInfo Auth(string endPoint, string orgOutId = null) => new AuthInfo
        {
            EndPoint = endPoint,
            AppKey = AppKey,
            AppSecret = AppSecret,
            OrgOutId = orgOutId,
            Signature = "1",
        };

        public ValueTask DisposeAsync() => _platform.DisposeAsync();

        /// <summary>
        /// One object serves as provider and logger for every category. It queues each formatted
        /// message at any level.
        /// </summary>
        private sealed class CaptureLoggerProvider : ILoggerProvider, ILogger
        {
            private readonly ConcurrentQueue<string> _logs;

            public CaptureLoggerProvider(ConcurrentQueue<string> logs) => _logs = logs;

            public ILogger CreateLogger(string categoryName) => this;

            public IDisposable BeginScope<TState>(TState state) => null;

            public bool IsEnabled(LogLevel logLevel) => true;

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
                => _logs.Enqueue(formatter(state, exception));

            public void Dispose()
            {
            }
        }
    }
}
