/*
 * An AutoMapper profile that defines no maps: the constructor only calls the base constructor and
 * Configure adds nothing.
 */
using VelraTro.AutoMapper;
using VelraTro.Security.Upstream.JZ;

namespace Microsoft.Extensions.DependencyInjection
{
    internal class AutoMapperConfigure
        : AutoMapperConfiguration
    {
        public AutoMapperConfigure()
            : base()
        {
        }

        public override void Configure()
        {
        }
    }
}
