using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 施工许可证信息
    /// </summary>
    public class BuilderLicense
    {
        /// <summary>
        /// 项目名称(必填 string(128))
        /// </summary>
        [JsonProperty("prjName")]
        [Required]
        public string PrjName { get; set; }

        /// <summary>
        /// 施工许可证编号(必填)
        /// </summary>
        [JsonProperty("builderLicenseNum")]
        [Required]
        public string BuilderLicenseNum { get; set; }
    }
}
