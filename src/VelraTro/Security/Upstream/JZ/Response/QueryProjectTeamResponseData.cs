/*
 * Response data type that declares no members, so JSON mapped onto it fills nothing.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Response
{
    public class QueryProjectTeamResponseData
    {
    }
}
