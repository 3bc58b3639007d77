namespace VelraTro.Security.Model
{
    /// <summary>
    /// 上游平台鉴权信息
    /// </summary>
    public class AuthInfo
    {
        /// <summary>
        /// 平台接口地址
        /// </summary>
        public string EndPoint { get; set; }

        public string AppKey { get; set; }

        public string AppSecret { get; set; }

        /// <summary>
        /// 本机构在平台上的编号
        /// </summary>
        public string OrgOutId { get; set; }

        /// <summary>
        /// 签名；JZ 平台用作两次调用之间的最小间隔(毫秒)
        /// </summary>
        public string Signature { get; set; }
    }
}
