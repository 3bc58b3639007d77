using VelraTro.Security.Upstream.JZ.Model;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Response
{
    /// <summary>
    /// One worker row in a query reply. JSON names are camelCase, unlike the uppercase upload
    /// models. teamSysNo and isTeamLeader (0 or 1) bind as ints, so a non-numeric value there fails
    /// deserialization. idCardType, workRole and hasContract stay strings, so their codes such as
    /// "1" are compared as text.
    /// </summary>
    public class QueryProjectWorkerResponseData
    {
        /// <summary>
        /// 项目编号(必填 string(32)) 对应上游平台项目的编号；
        /// </summary>
        [JsonProperty("projectCode")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 企业的统一信用代码(必填 string(32)) 劳务企业或专业企业统一信用代码；
        /// </summary>
        [JsonProperty("corpCode")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>
        /// 企业名称(必填 string(64)) 劳务企业或专业企业名称；
        /// </summary>
        [JsonProperty("corpName")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>
        /// 班组名称(必填 string(256)) 参数为接口上一步（查询班组列表）返回的监测班组名称；
        /// </summary>
        [JsonProperty("teamName")]
        [Required]
        public string TeamName { get; set; }

        /// <summary>
        /// 班组编号(必填 int) 参数为接口上一步（查询班组列表）返回的班组编号；
        /// </summary>
        [JsonProperty("teamSysNo")]
        [Required]
        public int TeamSysNo { get; set; }

        /// <summary>
        /// 姓名(必填 string(32)) 需为劳务人员的实名；
        /// </summary>
        [JsonProperty("workerName")]
        [Required]
        public string WorkerName { get; set; }

        /// <summary>
        /// 是否为班组长(必填 int) 0-否 1-是
        /// </summary>
        [JsonProperty("isTeamLeader")]
        [Required]
        public int IsTeamLeader { get; set; }

        /// <summary>
        /// 证件类型(必填 string) [参见1，默认为居民身份证(1) ,目前接受1，4]
        /// </summary>
        [JsonProperty("idCardType")]
        [Required]
        public string IdCardType { get; set; }

        /// <summary>
        /// 证件号码(必填 string)  证件类型为身份证（1）时 需格式化，不然制卡机读卡会失败,为劳务人员实名的身份证号 
        /// </summary>
        [JsonProperty("idCardNumber")]
        [Required]
        public string IdCardNumber { get; set; }

        /// <summary>
        /// 工种(必填 string(32)) 参考接口7 查询工种列表
        /// </summary>
        [JsonProperty("workType")]
        [Required]
        public string WorkType { get; set; }

        /// <summary>
        /// 角色(必填 string) 0.普通工人 1.班组长 2.主要管理人员 3.专业工程师 4.分包单位负责人，参考接口5 查询角色列表
        /// </summary>
        [JsonProperty("workRole")]
        [Required]
        public string WorkRole { get; set; }

        /// <summary>
        /// 有无合同(必填 string)  0 无合同 1 有合同 默认1 ，若上游平台有工人合同信息，则数据会以上游平台工人合同信息为准，劳务通内数据会同步上游平台工人合同信息
        /// </summary>
        [JsonProperty("hasContract")]
        [Required]
        public string HasContract { get; set; }

    }
}
