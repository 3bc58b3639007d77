using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Query基类
    /// </summary>
    public class QueryBaseModel
    {
        /// <summary>
        /// 第几页(由于web目前不支持分页，统一传参1)(必填)默认为1
        /// </summary>
        [JsonProperty("pageIndex")]
        [Required]
        public int PageIndex { get; set; }

        /// <summary>
        /// 分页查询记录数(由于web目前不支持分页，统一传参1000)(必填)默认为1000
        /// </summary>
        [JsonProperty("pageSize")]
        [Required]
        public int PageSize { get; set; }

        /// <summary>
        /// 企业名称(可选)如果记录唯一，查看企业详情接口
        /// </summary>
        [JsonProperty("corpName")]
        public string CorpName { get; set; }

        /// <summary>
        /// 查询条件企业编码(可选)如果记录唯一，查看企业详情接口
        /// </summary>
        [JsonProperty("corpCode")]
        public string CorpCode { get; set; }

        /// <summary>
        /// 项目编码(可选) 项目数据变化会通过回调来监听，比如项目定义、人员定义，劳务合同，施工许可证
        /// </summary>
        [JsonProperty("projectCode")]
        public string ProjectCode { get; set; }
    }
}
