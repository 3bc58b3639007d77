/*
 * AutoMapper profile base that calls the abstract Configure from its constructor, before any
 * derived constructor body has run.
 */
using AutoMapper;

namespace VelraTro.AutoMapper
{
    /// <summary>
    /// 映射配置基类：构造时运行 Configure
    /// </summary>
    public abstract class AutoMapperConfiguration
        : Profile
    {
        protected AutoMapperConfiguration()
        {
            Configure();
        }

        public abstract void Configure();
    }
}
