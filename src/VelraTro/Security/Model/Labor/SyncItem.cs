/*
 * Base for pushable items: the local Id, the platform-assigned OutId, and an ItemType that each
 * subclass fixes.
 */
using Newtonsoft.Json;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 可同步到上游平台的项：本地编号与平台编号
    /// </summary>
    public abstract class SyncItem
    {
        public long Id { get; set; }

        /// <summary>
        /// 平台返回的编号
        /// </summary>
        public string OutId { get; set; }

        /// <summary>
        /// JsonIgnore keeps ItemType out of serialized JSON and means it is never read from input.
        /// </summary>
        [JsonIgnore]
        public abstract SyncItemType ItemType { get; }
    }
}
