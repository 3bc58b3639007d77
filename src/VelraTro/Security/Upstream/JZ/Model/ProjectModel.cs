using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Every value is a string, even where the platform expects int or Time, such as CONTRACTPRICE,
    /// GCPROCESS, DEPARTMENTINDUSTRYID, STARTTIME and ENDTIME. Callers therefore format numbers and
    /// dates themselves, and nothing here checks the listed code values. DISTRICTCODE and
    /// DISTRICTCCODE are two separate wire fields and both are required. LATLNG is a single
    /// "longitude,latitude" string rather than two values. Only PROJECTDESC and ADDRESS may be
    /// null.
    /// </summary>
    public class ProjectModel
    {
        /// <summary>
        /// 项目编号 (必填; string(32)) 对应上游平台项目的编号；
        /// </summary>
        [JsonProperty("PROJECTCODE")]
        [Required]
        public string ProjectCode { get; set; }

        /// <summary>
        /// 项目名称 (必填; string(128))
        /// </summary>
        [JsonProperty("NAME")]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// 资金来源 (必填; string(128)) [1:请选择, 10:市财政, 11:区财政, 12:中央及省级财政, 20:国内银行, 30:其他国内资金, 40:世界银行及多边机构, 41:国际金融机构, 42:外国政府, 50:其他国外资金, 60:自筹资金, 70:企业资金、民间资金, 99:其他资金]
        /// </summary>
        [JsonProperty("MONEYSOURCE")]
        [Required]
        public string MoneySource { get; set; }

        /// <summary>
        /// 项目类型 (必填; string(128)) [1:房屋建筑工程, 2:公路工程, 3:市政工程, 4:机电安装工程, 5:城市轨道交通工程, 6:铁路工程, 7:水运工程, 8:水力发电工程, 9:水利工程, 10:港口工程, 11:市政公用设施养护维修工程, 12:公路养护维修工程, 13:轨道工程, 14:绿化工程, 15:机场场道工程, 16:人防工程, 17:石油化工工程, 18:房屋装饰装修工程, 19:建（构）筑物拆除工程, 20:幕墙工程, 21:爆破控制工程, 99:其他工程]
        /// </summary>
        [JsonProperty("PROJECTTYPE")]
        [Required]
        public string ProjectType { get; set; }

        /// <summary>
        /// 开工时间 (必填; Time)
        /// </summary>
        [JsonProperty("STARTTIME")]
        [Required]
        public string StartTime { get; set; }

        /// <summary>
        /// 竣工时间 (必填; Time)
        /// </summary>
        [JsonProperty("ENDTIME")]
        [Required]
        public string EndTime { get; set; }

        /// <summary>
        /// 合同价格 (必填; int(11))
        /// </summary>
        [JsonProperty("CONTRACTPRICE")]
        [Required]
        public string ContractPrice { get; set; }

        /// <summary>
        /// 工程进展 (必填; int) 0未开工、1已完成、2在建
        /// </summary>
        [JsonProperty("GCPROCESS")]
        [Required]
        public string GCprocess { get; set; }

        /// <summary>
        /// 行业 (必填; int(11)) [2:建筑行业, 3:公路行业, 4:市政行业]
        /// </summary>
        [JsonProperty("DEPARTMENTINDUSTRYID")]
        [Required]
        public string DepartmentIndustryId { get; set; }

        /// <summary>
        /// 地区 (必填; string(32)) [符合上游平台标准的地区码]
        /// </summary>
        [JsonProperty("DISTRICTCODE")]
        [Required]
        public string DistrictCode { get; set; }

        /// <summary>
        /// 地区 (必填; string(32))[符合上游平台标准的地区码]
        /// </summary>
        [JsonProperty("DISTRICTCCODE")]
        [Required]
        public string DistrictCCode { get; set; }

        /// <summary>
        /// 项目经纬度 (必填; string(32)) [项目经纬度 经度，纬度]
        /// </summary>
        [JsonProperty("LATLNG")]
        [Required]
        public string Latlng { get; set; }

        /// <summary>
        /// 项目简介 (可选; string(128))
        /// </summary>
        [JsonProperty("PROJECTDESC")]
        public string ProjectDesc { get; set; }

        /// <summary>
        /// 地址 (可选; string(128)) [地址]
        /// </summary>
        [JsonProperty("ADDRESS")]
        public string Address { get; set; }
    }
}
