/*
 * Base for upstream responses, each subclass deciding success its own way.
 */
namespace VelraTro.Security.Model
{
    /// <summary>
    /// 上游响应基类
    /// </summary>
    public abstract class ResponseBase
    {
        public abstract bool IsSuccessful { get; }
    }
}
