/*
 * Base for real-name platform providers. Subclasses implement the push and query calls of
 * IPushStrategy. SyncWriteResult turns a platform result and the item it concerns into a
 * PushExecuteResult and publishes it on PushExecuteResultTopic. The provider name in that message
 * comes from the ProviderAttribute on the concrete class. An embedded JPEG resource is offered to
 * subclasses as a data URI, read once on first use and then shared.
 */
using VelraTro.Security.Abstractions;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace VelraTro.Security.Upstream.Abstractions
{
    /// <summary>
    /// 实名制平台提供者基类
    /// </summary>
    public abstract class BaseRealNameService : IPushStrategy
    {
        /// <summary>
        /// 推送结果发布的主题，宿主订阅它以记下各项在平台上的编号
        /// </summary>
        public const string PushExecuteResultTopic = "VelraTro.Security.Upstream.PushExecuteResult";

        /// <summary>
        /// Lazy's default mode runs the loader once even under concurrent first access. If the
        /// resource is missing, the stream is null and CopyTo throws. That exception is cached and
        /// thrown again on every later read.
        /// </summary>
        private static readonly Lazy<string> defalutImage = new Lazy<string>(() =>
        {
            using (var stream = typeof(BaseRealNameService).Assembly.GetManifestResourceStream("DefaultImage.jpg"))
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                // The result is "data:image/jpeg;base64," followed by the Base64 of the resource
                // bytes.
                return $"data:image/jpeg;base64,{Convert.ToBase64String(ms.ToArray())}";
            }
        });

        private readonly CAP.ICapPublisher _publisher;

        protected BaseRealNameService (CAP.ICapPublisher capPublisher, IWebHostEnvironment env, ILoggerFactory loggerFactory)
        {
            _publisher = capPublisher;
        }

        /// <summary>
        /// 缺省图片(空白 JPEG)的 data URI
        /// </summary>
        protected static string DefalutImageBase64Data => defalutImage.Value;

        /// <summary>
        /// Zero unless a provider overrides it, meaning a query may follow a push at once.
        /// </summary>
        public virtual TimeSpan Delay { get; } = TimeSpan.Zero;

        public abstract Task<bool> PushProjectAsync (IEnumerable<PushProjectRequest> request, AuthInfo auth);

        public abstract Task<bool> PushPersonnelAsync (IEnumerable<PushPersonnelRequest> request, AuthInfo auth);

        public abstract Task<bool> PushAttendAsync (AttendanceItem item, AuthInfo auth);

        public abstract Task<bool> PushSalaryAsync (IEnumerable<PushSalaryRequest> request, AuthInfo auth);

        public abstract Task<PushExecuteResult> QueryExecuteResultAsync (QueryExecuteResultRequest request);

        /// <summary>
        /// 发布一项的推送结果(含平台编号)
        /// </summary>
        protected Task SyncWriteResult (UpstreamResult result, SyncItem item)
        {
            // GetType() is the concrete subclass, so its ProviderAttribute names the provider, and
            // ProviderName is null when that attribute is absent. A null item or result throws
            // here before anything is published.
            var message = new PushExecuteResult
            {
                ItemId = item.Id,
                ItemOutId = item.OutId,
                ItemType = item.ItemType,
                ProviderName = GetType().GetCustomAttribute<ProviderAttribute>()?.Name,
                Code = result.Code,
                Message = result.Message,
                IsSuccessful = result.IsSuccessful,
            };

            // The publish task is returned rather than awaited, so callers must await it to see a
            // failure.
            return _publisher.PublishAsync(PushExecuteResultTopic, message);
        }
    }
}
