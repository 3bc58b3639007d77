/*
 * Kinds of syncable items; the example host parses these names case-insensitively.
 */
namespace VelraTro.Security.Model
{
    /// <summary>
    /// 同步项类型
    /// </summary>
    public enum SyncItemType
    {
        Project,
        Team,
        Personnel,
    }
}
