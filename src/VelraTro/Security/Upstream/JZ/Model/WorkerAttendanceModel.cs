using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 出勤
    /// </summary>
    public class WorkerAttendanceModel
    {
        /// <summary>
        /// 项目编号 （必填; string(32)）------ 对应上游平台项目的编号
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 班组编号 （必填; string(32)）------班组编号
        /// </summary>
        [JsonProperty("TEAMSYSNO")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>
        /// 企业的统一信用代码 （必填; string(32)）------劳务企业或专业企业统一信用代码
        /// </summary>
        [JsonProperty("SOCIALCREDITCODE")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>
        /// 合同类型 （必填; int(11)）------1 = 正常合同,2 = 劳务派遣合同,3=岗位协议
        /// </summary>
        [JsonProperty("CONTRACTTYPE")]
        [Required]
        public string ContractType { get; set; }

        /// <summary>
        /// 证件号码 （必填; string）------根据证件类型，比如身份证格式，需格式化后，上传最新的。不然制卡机读卡失败。
        /// </summary>
        [JsonProperty("IDNUMBER")]
        [Required]
        public string IdCardNumber { get; set; }

        /// <summary>
        /// 考勤日期 （必填; Time）
        /// </summary>
        [JsonProperty("STARTTIME")]
        [Required]
        public string Date { get; set; }

        /// <summary>
        /// 签到时间 （必填; Time）
        /// </summary>
        [JsonProperty("SIGNDATE")]
        [Required]
        public string SignDate { get; set; }
    }
}
