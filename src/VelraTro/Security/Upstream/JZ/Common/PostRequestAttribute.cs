/*
 * Declares, on a request class, the path ExecuteAsyc posts to and the content type it uses. Only
 * "application/x-www-form-urlencoded" gives a form body; anything else gives JSON.
 */
using System;

namespace VelraTro.Security.Upstream.JZ.Common
{
    /// <summary>
    /// 请求以 POST 发送到的路径及内容类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class PostRequestAttribute : Attribute
    {
        public PostRequestAttribute (string path, string contentType)
        {
            Path = path;
            ContentType = contentType;
        }

        public string Path { get; }

        public string ContentType { get; }
    }
}
