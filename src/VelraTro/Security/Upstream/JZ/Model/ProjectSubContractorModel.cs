using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 分包单位
    /// </summary>
    public class ProjectSubContractorModel
    {
        /// <summary>
        /// 项目编号 (必填; string(32))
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
        /// 公司名称 (必填; string(64))
        /// </summary>
        [JsonProperty("corpName")]
        [Required]
        public string CorpName { get; set; }

        /// <summary>
        /// 分包单位-企业类型 (必填; string(64)) [210:劳务企业, 220:专业企业, 230:监理单位, 240:建设单位]
        /// </summary>
        [JsonProperty("corpType")]
        [Required]
        public string CorpType { get; set; }

        /// <summary>
        /// 进场时间 (可选; Time)
        /// </summary>
        [JsonProperty("entryTime")]
        public string EntryTime { get; set; }

        /// <summary>
        /// 撤场时间 (可选; Time)
        /// </summary>
        [JsonProperty("exitTime")]
        public string ExitTime { get; set; }

        /// <summary>
        /// 企业银行卡账户信息(可选)
        /// </summary>
        [JsonProperty("bankInfos")]
        public List<BankInfo> BankInfos { get; set; }

        #region 扩展字段
        /// <summary>
        /// ---非必填！！！暂时无用： 负责人姓名 (可选; string(32))
        /// </summary>
        [JsonProperty("pmName")]
        public string PmName { get; set; }

        /// <summary>
        /// ---非必填！！！暂时无用： 负责人证件类型 (可选; string) [1:身份证, 2:护照, 3:港澳通行证, 4:台湾通行证, 5:外国人永久居留身份证]
        /// </summary>
        [JsonProperty("pmIDCardType")]
        public string PmIDCardType { get; set; }

        /// <summary>
        /// ---非必填！！！暂时无用： 负责人证件号码 (可选; string)
        /// </summary>
        [JsonProperty("pmIDCardNumber")]
        public string PmIDCardNumber { get; set; }

        /// <summary>
        /// ---非必填！！！暂时无用： 负责人手机号 (可选; string)
        /// </summary>
        [JsonProperty("pmPhone")]
        public string PmPhone { get; set; }
        #endregion
    }
}
