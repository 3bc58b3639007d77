using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Every property carries [Required], including the three photo fields, which hold Base64 text.
    /// Numbers and dates such as WAGE, TYPEID, PAYDATE, BIRTHDAY, STARTTIME and SIGNDATE are
    /// strings, so the caller must format them in advance. Several wire names differ from the
    /// property names: PayRollBankCardNumber goes out as BANKACCOUNT, CultureLevelType as
    /// EDUCATIONLEVELS, PoliticsType as POLITICALSTATUS, WorkType as WORKCLASSES, CellPhone as
    /// PHONE and IdCardNumber as IDNUMBER. TEAMSYSNO is a string here and should carry the team
    /// number returned by the team query. ID-card numbers need formatting before upload.
    /// </summary>
    public class ProjectWorkerModel
    {
        /// <summary>
        /// 项目编号 (必填; string(32)) 对应上游平台项目的编号；
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 企业的统一信用代码 (必填; string(32)) 劳务企业或专业企业统一信用代码；
        /// </summary>
        [JsonProperty("SOCIALCREDITCODE")]
        [Required]
        public string CorpCode { get; set; }

        /// <summary>
        /// 班组编号 (必填; string(32)) 参数为接口上一步（查询班组列表）返回的班组编号；
        /// </summary>
        [JsonProperty("TEAMSYSNO")]
        [Required]
        public string TeamSysNo { get; set; }

        /// <summary>
        /// 公司代码 (必填; string) [公司代码 ]
        /// </summary>
        [JsonProperty("COMPANYCODE")]
        [Required]
        public string CompanyCode { get; set; }

        /// <summary>
        /// 姓名 (必填; string(32)) 需为劳务人员的实名；
        /// </summary>
        [JsonProperty("NAME")]
        [Required]
        public string WorkerName { get; set; }

        /// <summary>
        /// 证件号码 (必填; string)  证件类型为身份证（1）时 需格式化，不然制卡机读卡会失败
        /// </summary>
        [JsonProperty("IDNUMBER")]
        [Required]
        public string IdCardNumber { get; set; }

        /// <summary>
        /// 工种 (必填; string(32)) 参考接口7 查询工种列表
        /// </summary>
        [JsonProperty("WORKCLASSES")]
        [Required]
        public string WorkType { get; set; }

        /// <summary>
        /// 出生日期 (必填; Time) 出生日期
        /// </summary>
        [JsonProperty("BIRTHDAY")]
        [Required]
        public string Birthday { get; set; }

        /// <summary>
        /// 银行账号 (必填; string(50)) 工资发放账户
        /// </summary>
        [JsonProperty("BANKACCOUNT")]
        [Required]
        public string PayRollBankCardNumber { get; set; }

        /// <summary>
        /// 开户银行 (必填; string(50)) 银行账户的开户银行
        /// </summary>
        [JsonProperty("BANKNAME")]
        [Required]
        public string PayRollBankName { get; set; }

        /// <summary>
        /// 入场时间 (必填; Time)
        /// </summary>
        [JsonProperty("STARTTIME")]
        [Required]
        public string StartTime { get; set; }

        /// <summary>
        /// 合同签订时间 (必填; Time)
        /// </summary>
        [JsonProperty("SIGNDATE")]
        [Required]
        public string SignDate { get; set; }

        /// <summary>
        /// 合同类型 (必填; int(11)) [1:正常合同,2:劳务派遣合同,3:岗位协议]
        /// </summary>
        [JsonProperty("TYPEID")]
        [Required]
        public string TypeId { get; set; }

        /// <summary>
        /// 工资 (必填; int(11))
        /// </summary>
        [JsonProperty("WAGE")]
        [Required]
        public string Wage { get; set; }

        /// <summary>
        /// 工资计算方式 (必填; int(11)) [1:计时, 2:计件, 3:包工包料, 4:一次性总价, 5:计点]
        /// </summary>
        [JsonProperty("PAYCALCULATIONWAY")]
        [Required]
        public string PayCalculationWay { get; set; }

        /// <summary>
        /// 工资发放周期 (必填; int(11)) [1:月, 2:周, 3:次]
        /// </summary>
        [JsonProperty("PAYDATE")]
        [Required]
        public string PayDate { get; set; }

        /// <summary>
        /// 文化程度 (必填; string(10)) [比如文盲000，研究生105 具体请看省平台文化程度列表]
        /// </summary>
        [JsonProperty("EDUCATIONLEVELS")]
        [Required]
        public string CultureLevelType { get; set; }

        /// <summary>
        /// 政治面貌 (必填; string(10)) [int<br><ul><li>10 少先队员</li><li>20 群众</li><li>30 共青团员</li><li>40 民革党员</li><li>50 民盟盟员</li><li>60 民建会员</li><li>70 民进会员</li><li>80 农工党党员</li><li>90 致公党党员</li><li>100 九三学社社员</li><li>110 台盟盟员</li><li>120 无党派人士</li><li>130 中共预备党员</li><li>140 中共党员</li></ul>]
        /// </summary>
        [JsonProperty("POLITICALSTATUS")]
        [Required]
        public string PoliticsType { get; set; }

        /// <summary>
        /// 联系地址 (必填; string(128)) [联系地址]
        /// </summary>
        [JsonProperty("ADDRESS")]
        [Required]
        public string Address { get; set; }

        /// <summary>
        /// 民族 (必填; string(16)) [参见<a href="#folk">附录3，4-1.民族</a>]
        /// </summary>
        [JsonProperty("NATION")]
        [Required]
        public string Nation { get; set; }

        /// <summary>
        /// 联系电话 (必填; string(16))
        /// </summary>
        [JsonProperty("PHONE")]
        [Required]
        public string CellPhone { get; set; }

        /// <summary>
        /// 劳务人员头像 (必填; string(1024)) base64编码;该字段内容为空时，默认图片
        /// </summary>
        [JsonProperty("PIC")]
        [Required]
        public string Pic { get; set; }

        /// <summary>
        /// 劳务人员正面照片 (必填; string(1024)) base64编码
        /// </summary>
        [JsonProperty("PICFRONT")]
        [Required]
        public string PicFront { get; set; }

        /// <summary>
        /// 劳务人员反面照 片(必填; string(1024)) base64编码
        /// </summary>
        [JsonProperty("PICBACK")]
        [Required]
        public string PicBack { get; set; }
    }
}
