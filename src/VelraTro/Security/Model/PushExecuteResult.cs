/*
 * Message published for each pushed item: local and platform ids, item type, provider name, and
 * the platform's code, message and success flag. SyncWriteResult fills every field except Id and
 * SyncLogId, which stay 0.
 */
namespace VelraTro.Security.Model
{
    /// <summary>
    /// 推送执行结果：宿主据此记下各项在平台上的编号
    /// </summary>
    public class PushExecuteResult
    {
        public long Id { get; set; }

        public long SyncLogId { get; set; }

        public long ItemId { get; set; }

        public string ItemOutId { get; set; }

        public SyncItemType ItemType { get; set; }

        public string ProviderName { get; set; }

        public string Code { get; set; }

        public string Message { get; set; }

        public bool IsSuccessful { get; set; }
    }
}
