/*
 * Bundles credentials with the record of an earlier asynchronous push so a provider can ask for
 * its outcome. The example host fills only RequestSerialNo, ItemType and ProviderName.
 */
namespace VelraTro.Security.Model
{
    /// <summary>
    /// 查询异步处理结果
    /// </summary>
    public class QueryExecuteResultRequest
    {
        public AuthInfo Auth { get; set; }

        public PushRequestResult RequestResult { get; set; }
    }

    /// <summary>
    /// 一次异步推送的记录
    /// </summary>
    public class PushRequestResult
    {
        /// <summary>
        /// Id, SyncLogId and ItemId stay 0 unless the caller sets them.
        /// </summary>
        public long Id { get; set; }

        public long SyncLogId { get; set; }

        public long ItemId { get; set; }

        public SyncItemType ItemType { get; set; }

        public string ProviderName { get; set; }

        /// <summary>
        /// 先前调用返回的 requestcode
        /// </summary>
        public string RequestSerialNo { get; set; }
    }
}
