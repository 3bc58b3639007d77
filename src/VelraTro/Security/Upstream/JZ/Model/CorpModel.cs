using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Shared base for MainCorpModel and SubMainCorpModel. The wire names are uppercase and often
    /// differ from the property names: CorpCode goes out as SOCIALCREDITCODE, AreaCode as
    /// REGISTEREDAREA, and LegalMan as LEGALPERSON. Renaming a property is harmless, but editing a
    /// JsonProperty string changes the field the platform receives, so DESPOSIT must stay spelled
    /// as it is. Everything is required except LegalMan, OfficeAddress and RegisteredAddress.
    /// Amounts and dates are plain strings, so the caller formats them.
    /// </summary>
    public class CorpModel
    {
        /// <summary>
        /// 劳务企业或专业企业统一信用代码 (必填; string(32)) ，专业企业或劳务企业统一信用代码
        /// </summary>
        [JsonProperty("SOCIALCREDITCODE")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>
        /// 劳务企业或专业企业名称 (必填; string(64)) ，专业企业或劳务企业名称；
        /// </summary>
        [JsonProperty("NAME")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>
        /// 对应上游平台项目的编号 （必填; string(32)）
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// (必填; string(64))
        /// </summary>
        [JsonProperty("REGISTEREDAREA")]
        [Required]
        public string AreaCode { get; set; }

        /// <summary>
        /// 法定代表人（专业企业/劳务企业联系人）
        /// </summary>
        [JsonProperty("LEGALPERSON")]
        public string LegalMan { get; set; }

        /// <summary>
        /// 负责人的手机号 (必填; string)
        /// </summary>
        [JsonProperty("LEGALPERSONPHONE")]
        [Required]
        public string LegalPersonPhone { get; set; }

        /// <summary>
        /// 项目负责人 (必填; string(32))
        /// </summary>
        [JsonProperty("PROJECTLEADER")]
        [Required]
        public string ProjectLeader { get; set; }

        /// <summary>
        /// 项目负责人的手机号 (必填; string)
        /// </summary>
        [JsonProperty("PROJECTLEADERPHONE")]
        [Required]
        public string ProjectLeaderPhone { get; set; }

        /// <summary>
        /// 项目经理 (必填; string(32))
        /// </summary>
        [JsonProperty("PROJECTMANAGER")]
        [Required]
        public string ProjectManager { get; set; }

        /// <summary>
        /// 项目经理的手机号 (必填; string)
        /// </summary>
        [JsonProperty("PROJECTMANAGERPHONE")]
        [Required]
        public string ProjectManagerPhone { get; set; }

        /// <summary>
        /// 劳务负责人（领导同志）  (必填; string(32))
        /// </summary>
        [JsonProperty("LABORLEADER")]
        [Required]
        public string LaborLeader { get; set; }

        /// <summary>
        /// 劳务负责人的手机号 (必填; string)
        /// </summary>
        [JsonProperty("LABORLEADERPHONE")]
        [Required]
        public string LaborLeaderPhone { get; set; }

        /// <summary>
        /// 保证金金额 (必填; string(32))
        /// </summary>
        [JsonProperty("DESPOSIT")]
        [Required]
        public string Desposit { get; set; }

        /// <summary>
        /// 注册日期 (必填; string(32))
        /// </summary>
        [JsonProperty("REGISTERDATE")]
        [Required]
        public string RegisterDate { get; set; }

        /// <summary>
        /// 办公地址 (可选; string)
        /// </summary>
        [JsonProperty("OFFICEADDRESS")]
        public string OfficeAddress { get; set; }

        /// <summary>
        /// 注册地址 (可选; string)
        /// </summary>
        [JsonProperty("REGISTEREDADDRESS")]
        public string RegisteredAddress { get; set; }
    }
}
