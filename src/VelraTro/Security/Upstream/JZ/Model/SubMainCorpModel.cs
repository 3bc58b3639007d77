using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// Adds BUILDERTYPE and SUPERVISIONSTATUS to CorpModel, and both carry [Required]. BuilderType
    /// is virtual so a subclass can override it.
    /// </summary>
    public class SubMainCorpModel : CorpModel
    {
        /// <summary>
        /// 企业类型 （必填; string(64)）------[分包单位：210 劳务企业，运企业220 专业企业230 监理单位240 建设单位][总包单位：201 劳务企业，运企业202 专业企业203 监理单位204 建设单位]
        /// </summary>
        [JsonProperty("BUILDERTYPE")]
        [Required]
        public virtual string BuilderType { get; set; }

        /// <summary>
        /// 监理企业状态 （可选; string(64)）--- 参考企业级终身监管平台的监理企业的监理状态，目前监理企业的监理状态在上游平台管理后台有维护，如果不维护默认是正常 监理单位必填 1 停业，2 歇业，3 清算，4 吊销
        /// </summary>
        [JsonProperty("SUPERVISIONSTATUS")]
        [Required]
        public string SuperVisionStatus { get; set; }
    }
}
