// Stand-in for DotNetCore.CAP's ICapPublisher. CAP cannot start here (no transport and no storage
// package is served), so this publisher writes each message's topic and JSON to the log. Members
// that nobody calls throw NotSupportedException.
using DotNetCore.CAP;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs
{
    public class LogCapPublisher : ICapPublisher
    {
        private readonly ILogger _logger;

        public LogCapPublisher (ILogger<LogCapPublisher> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// callbackName and cancellationToken are ignored and nothing is stored or sent. CAP's own
        /// publisher persists the message and hands it to its transport.
        /// </summary>
        public Task PublishAsync<T> (string name, T contentObj, string callbackName = null, CancellationToken cancellationToken = default)
        {
            _logger.LogInformation("CAP {Topic}: {Json}", name, JsonConvert.SerializeObject(contentObj));
            return Task.CompletedTask;
        }

        public IServiceProvider ServiceProvider => throw new NotSupportedException();

        public ICapTransaction Transaction { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public Task PublishAsync<T> (string name, T contentObj, IDictionary<string, string> headers, CancellationToken cancellationToken = default) => throw new NotSupportedException();

        public void Publish<T> (string name, T contentObj, string callbackName = null) => throw new NotSupportedException();

        public void Publish<T> (string name, T contentObj, IDictionary<string, string> headers) => throw new NotSupportedException();

        public Task PublishDelayAsync<T> (TimeSpan delayTime, string name, T contentObj, IDictionary<string, string> headers, CancellationToken cancellationToken = default) => throw new NotSupportedException();

        public Task PublishDelayAsync<T> (TimeSpan delayTime, string name, T contentObj, string callbackName = null, CancellationToken cancellationToken = default) => throw new NotSupportedException();

        public void PublishDelay<T> (TimeSpan delayTime, string name, T contentObj, IDictionary<string, string> headers) => throw new NotSupportedException();

        public void PublishDelay<T> (TimeSpan delayTime, string name, T contentObj, string callbackName = null) => throw new NotSupportedException();
    }
}
