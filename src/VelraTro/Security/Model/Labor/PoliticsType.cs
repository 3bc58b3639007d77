namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 政治面貌；其余以数字传入，平台代码为 值 + 131
    /// </summary>
    public enum PoliticsType
    {
        NULL = 0,
        OTHER = 99,
    }
}
