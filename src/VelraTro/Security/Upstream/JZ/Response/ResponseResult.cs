/*
 * Response envelope in which ResponseResult carries message, code and requestcode, and
 * ResponseResult<TData> adds a typed data payload.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;

namespace VelraTro.Security.Upstream.JZ.Response
{
    public class ResponseResult<TData> : ResponseResult
    {
        #region Json Properties

        /// <summary>
        /// TData can itself be QueryResponseData&lt;T&gt; when the data key holds a paged list.
        /// </summary>
        [JsonProperty("data")]
        public virtual TData Data { get; set; }

        #endregion
    }

    public class ResponseResult : ResponseBase
    {
        #region Json Properties

        [JsonProperty("message")]
        public virtual string Message { get; set; }

        /// <summary>
        /// Code defaults to "0", and IsSuccessful tests Code.ToInt() == 0, so a response without a
        /// code key counts as successful.
        /// </summary>
        [JsonProperty("code")]
        public virtual string Code { get; set; } = "0";

        [JsonProperty("requestcode")]
        public virtual string Requestcode { get; set; }

        #endregion

        #region Extentions

        /// <summary>
        /// 是否请求成功
        /// </summary>
        [JsonIgnore]
        public override bool IsSuccessful => Code.ToInt() == 0;

        #endregion
    }
}
