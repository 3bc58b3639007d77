using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Only project code, corp code and team name are required. CorpCode is sent as
    /// SOCIALCREDITCODE and TeamName as MONITORNAME. The responsible-person fields, entry time and
    /// address may all be null.
    /// </summary>
    public class ProjectTeamModel
    {
        /// <summary>
        /// 项目编号 (必填; string(32)) 对应上游平台项目的编号；
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 所属企业 (必填; string(32)) 劳务企业或专业企业统一信用代码；
        /// </summary>
        [JsonProperty("SOCIALCREDITCODE")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>
        /// 班组名称 (必填; string(32))
        /// </summary>
        [JsonProperty("MONITORNAME")]
        [Required]
        public string TeamName { get; set; }

        /// <summary>
        /// 班组负责人姓名 (可选; string(32))
        /// </summary>
        [JsonProperty("NAME")]
        public string ResponsiblePersonName { get; set; }

        /// <summary>
        /// 班组负责人手机号 (可选; string)
        /// </summary>
        [JsonProperty("PHONE")]
        public string ResponsiblePersonPhone { get; set; }

        /// <summary>
        /// 班组负责人证件号码 (可选; string)
        /// </summary>
        [JsonProperty("IDNUMBER")]
        public string ResponsiblePersonIDNumber { get; set; }

        /// <summary>
        /// 班组进场时间 (可选; Time)
        /// </summary>
        [JsonProperty("STARTTIME")]
        public string EntryTime { get; set; }

        /// <summary>
        /// 班组地址 (可选; string)
        /// </summary>
        [JsonProperty("ADDRESS")]
        public string Address { get; set; }
    }
}
