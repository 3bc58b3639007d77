using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 工资
    /// </summary>
    public class WorkerPayrollModel
    {
        /// <summary>
        /// 项目编号 （必填; string(32)）------ 对应上游平台项目的编号
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 企业的统一信用代码 （必填; string(32)）------劳务企业或专业企业统一信用代码；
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
        /// 班组编号 （必填; string(32)）班组编号
        /// </summary>
        [JsonProperty("TEAMSYSNO")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>
        /// 证件号码 （必填; string）------根据证件类型，在上传前，需要格式化身份证。比如去掉尾标。
        /// </summary>
        [JsonProperty("IDNUMBER")]
        [Required]
        public string IdCardNumber { get; set; }

        /// <summary>
        /// 考勤天数 （必填; double）考勤天数
        /// </summary>
        [JsonProperty("ATTENDANCEDAYS")]
        [Required]
        public string AttendanceDays { get; set; }

        /// <summary>
        /// 工资应发月份 （必填; string）格式： 201701
        /// </summary>
        [JsonProperty("BELONGDATE")]
        [Required]
        public string PayMonth { get; set; }

        /// <summary>
        /// 应发金额 （必填; double）应发金额
        /// </summary>
        [JsonProperty("PAYABLE")]
        [Required]
        public string Payable { get; set; }

        /// <summary>
        /// 实发金额 （必填; double）实发金额
        /// </summary>
        [JsonProperty("REALPABLE")]
        [Required]
        public string RealPable { get; set; }

        /// <summary>
        /// 工资发放时间 （可选; Time）工资实际发放时间
        /// </summary>
        [JsonProperty("PAID")]
        public string Paid { get; set; }

        /// <summary>
        /// 工资在平台上确认时间 （必填; Time）每个工资发放周期内最后一次更新提交时间(发布时间),平台以该时间筛选最近新更过的工资评价数据
        /// </summary>
        [JsonProperty("LASTPAYTIME")]
        [Required]
        public string LastPayTime { get; set; }

        /// <summary>
        /// 当前工资评价状态 （必填; int(11)）当前工资评价状态 [0：未发放 1：未满额发放 2：已满额发放]
        /// </summary>
        [JsonProperty("STATUS")]
        [Required]
        public string Status { get; set; }
    }
}
