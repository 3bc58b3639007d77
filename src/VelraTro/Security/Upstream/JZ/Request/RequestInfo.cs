using VelraTro.Security.Upstream.JZ.Common;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Request
{
    /// <summary>
    /// Posted form-encoded to the path in the attribute. All fields except sign feed
    /// BuildSHA256Sign, so sign can be assigned from its result. The defaults "json", 1 and "1.0"
    /// enter the signature unless changed.
    /// </summary>
    [PostRequest("/foreign/upload/check", "application/x-www-form-urlencoded")]
    public class RequestInfo : BaseRequest
    {
        /// <summary>
        /// 应用id
        /// </summary>
        public string appid { get; set; }

        /// <summary>
        /// 请求数据(必填)
        /// </summary>
        public string data { get; set; }

        /// <summary>
        /// 请求的接口(必填)
        /// 参见[2] 如 workerSendFace（劳务人员发卡）
        /// </summary>
        public string method { get; set; }

        /// <summary>
        /// 随机字符串(必填) 随机字符串字母小写+数字,需保证系统内几分钟内不重复
        /// </summary>
        public string nonce { get; set; }

        /// <summary>
        /// ms时间戳(必填)
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 签名(可选) 如果申请的时候需要验签则需要签名，是否需要请与实名制对接人员联系**需要加密payload而不是整个request
        /// </summary>
        public string sign { get; set; }

        /// <summary>
        /// 格式化 (默认json,暂不支持) 请求返回的数据格式
        /// </summary>
        public string format { get; set; } = "json";

        /// <summary>
        /// 是否是企业的(默认1) 1.企业、0.个人
        /// </summary>
        public int iscompany { get; set; } = 1;

        /// <summary>
        /// 版本 (默认1.0)
        /// </summary>
        public string version { get; set; } = "1.0";
    }
}
