/*
 * Worker query filter that inherits paging and corp/project filters from QueryBaseModel and adds
 * optional team and ID-document criteria.
 */
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// TeamSysNo is nullable here, so an unset team number serializes as null rather than 0.
    /// </summary>
    public class QueryProjectWorkerModel : QueryBaseModel
    {
        /// <summary>
        /// 班组编号(可选)
        /// </summary>
        [JsonProperty("teamSysNo")]
        public int? TeamSysNo { get; set; }

        /// <summary>
        /// 证件类型，目前仅支持居民身份证查询(可选)
        /// </summary>
        [JsonProperty("idCardType")]
        public string IdCardType { get; set; }

        /// <summary>
        /// 证件号码(可选)
        /// </summary>
        [JsonProperty("idCardNumber")]
        public string IdCardNumber { get; set; }
    }
}
