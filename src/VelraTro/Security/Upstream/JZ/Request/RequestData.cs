using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Request
{
    /// <summary>
    /// No JsonProperty attributes here, so default serialization keeps the names Data and Method.
    /// </summary>
    public class RequestData
    {
        /// <summary>
        /// 请求数据(必填) 查看请求业务参数 data支持http body字符与http queryString两种数据形式 body字符形式优先级高
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 请求的接口(必填) 对应需要请求的对应的业务接口 method支持http body字符与http queryString两种数据形式 body字符形式优先级高 
        /// </summary>
        public string Method { get; set; }
    }
}
