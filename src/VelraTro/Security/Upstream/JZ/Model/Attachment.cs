/*
 * File attachment payload whose required name and data strings serialize under lowercase JSON
 * keys.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.JZ.Model
{
    /// <summary>
    /// 文件
    /// 数据格式 {"name":"","data":""}
    /// </summary>
    public class Attachment
    {
        [JsonProperty("name")]
        [Required]
        public string name { get; set; }

        [JsonProperty("data")]
        [Required]
        public string data { get; set; }
    }
}
