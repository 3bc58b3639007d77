/*
 * Outcome of one push as code, message and success flag, which SyncWriteResult copies into the
 * published message.
 */
namespace VelraTro.Security.Model
{
    /// <summary>
    /// 上游推送结果
    /// </summary>
    public class UpstreamResult
    {
        public virtual string Code { get; set; }

        public virtual string Message { get; set; }

        public virtual bool IsSuccessful { get; set; }
    }
}
