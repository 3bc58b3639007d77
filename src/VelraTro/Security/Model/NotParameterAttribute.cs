using System;

namespace VelraTro.Security.Model
{
    /// <summary>
    /// 标记不作为请求参数发送的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class NotParameterAttribute : Attribute
    {
    }
}
