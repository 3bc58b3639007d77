namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 文化程度；其余等级以数字传入，平台代码为 153 - 等级
    /// </summary>
    public enum Education
    {
        OTHER = 99,
    }
}
