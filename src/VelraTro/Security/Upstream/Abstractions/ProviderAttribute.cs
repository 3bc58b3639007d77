/*
 * Names a provider class. SyncWriteResult reads it from the concrete type to fill ProviderName.
 */
using System;

namespace VelraTro.Security.Upstream.Abstractions
{
    /// <summary>
    /// 上游平台提供者名称
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProviderAttribute : Attribute
    {
        public ProviderAttribute (string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
