/*
 * Base for outgoing requests, whose public properties ExecuteAsyc turns into parameters. Logger
 * and Service carry NotParameter so they stay out of what is sent.
 */
using Microsoft.Extensions.Logging;
using System;

namespace VelraTro.Security.Model
{
    /// <summary>
    /// 上游请求基类
    /// </summary>
    public abstract class RequestBase
    {
        /// <summary>
        /// ExecuteAsyc resolves the attribute's path against this URI.
        /// </summary>
        public virtual Uri EndPointBaseUri { get; set; }

        [NotParameter]
        public ILogger Logger { get; set; }

        [NotParameter]
        public IServiceProvider Service { get; set; }
    }
}
