/*
 * Sends a RequestBase subclass as one POST. The path and content type come from the class's
 * PostRequestAttribute, and the parameters come from the class's own public properties. The reply
 * body is read as JSON into TResponse.
 */
using VelraTro.Security.Model;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace VelraTro.Security.Upstream.JZ.Common
{
    /// <summary>
    /// HttpClient 扩展
    /// </summary>
    public static class HttpClientExtensions
    {
        /// <summary>
        /// 按请求类上的 [PostRequest] 发送请求：未标 [NotParameter] 且非空的公共属性按其名称作为参数，
        /// 响应按 JSON 读为 TResponse。
        /// </summary>
        public static async Task<TResponse> ExecuteAsyc<TResponse> (this HttpClient client, RequestBase request, JsonSerializerSettings settings, bool log)
        {
            // Inherited = true lets an attribute on a base request class apply. With no attribute
            // at all, post is null and post.ContentType throws.
            var post = request.GetType().GetCustomAttribute<PostRequestAttribute>();
            // Null values are dropped, so a null property and an absent one look the same. Every
            // value passes through Convert.ToString, which uses the current culture for numbers
            // and dates; a nested object becomes its ToString text.
            var parameters = request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && !Attribute.IsDefined(p, typeof(NotParameterAttribute)))
                .Select(p => new { p.Name, Value = p.GetValue(request) })
                .Where(p => null != p.Value)
                .ToDictionary(p => p.Name, p => Convert.ToString(p.Value));

            // Only this exact content type gives a form body. Any other sends the dictionary as a
            // JSON object of strings under the given content type.
            HttpContent content = post.ContentType == "application/x-www-form-urlencoded"
                ? new FormUrlEncodedContent(parameters)
                : new StringContent(JsonConvert.SerializeObject(parameters, settings), Encoding.UTF8, post.ContentType);

            // Logging needs both the flag and a Logger on the request.
            if (log) request.Logger?.LogInformation($"POST {post.Path}: {JsonConvert.SerializeObject(parameters, settings)}");

            using (content)
            using (var response = await client.PostAsync(new Uri(request.EndPointBaseUri, post.Path), content))
            {
                var body = await response.Content.ReadAsStringAsync();
                if (log) request.Logger?.LogInformation($"{(int)response.StatusCode} {post.Path}: {body}");
                // The status code does not stop deserialization: an error body is parsed too. A
                // body that is not JSON throws here.
                return JsonConvert.DeserializeObject<TResponse>(body, settings);
            }
        }
    }
}
