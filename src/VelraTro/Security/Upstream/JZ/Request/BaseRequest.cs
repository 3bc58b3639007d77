/*
 * Base for upstream requests that overrides EndPointBaseUri from RequestBase with a settable
 * property tagged NotParameter.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Upstream.JZ.Request
{
    /// <summary>
    /// 请求基类
    /// </summary>
    public class BaseRequest : RequestBase
    {
        #region EndPointBaseUri

        [NotParameter]
        public override Uri EndPointBaseUri { get; set; }

        #endregion
    }
}
