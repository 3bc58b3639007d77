/*
 * Corporate payload from CorpModel plus an optional COMPANYTYPE field holding the enterprise type.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Model
{
    public class MainCorpModel : CorpModel
    {
        /// <summary>
        /// 专业企业类型 (可选; string(64))
        /// </summary>
        [JsonProperty("COMPANYTYPE")]
        public string CorpType { get; set; }
    }
}
