/*
 * Bank account payload in which code, name and number are required, while the link number may be
 * omitted.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 银行信息
    /// </summary>
    public class BankInfo
    {
        [JsonProperty("bankCode")]
        [Required]
        public string BankCode { get; set; }

        [JsonProperty("bankName")]
        [Required]
        public string BankName { get; set; }

        [JsonProperty("bankNumber")]
        [Required]
        public string BankNumber { get; set; }

        [JsonProperty("bankLinkNumber")]
        public string BankLinkNumber { get; set; }
    }
}
