/*
 * UpstreamResult extended with plain Error and Data strings that carry no JSON name mapping.
 */
using VelraTro.Security.Model;

namespace VelraTro.Security.Upstream.JZ.Model
{
    public class UpstreamResultMessage : UpstreamResult
    {
        public virtual string Error { get; set; }
        public virtual string Data { get; set; }
    }
}
