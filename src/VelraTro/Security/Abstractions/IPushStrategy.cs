/*
 * Contract for a real-name platform provider. It pushes projects, personnel, attendance and
 * salaries with the caller's credentials, each answering with a bool. It can later query the
 * outcome of an asynchronous push.
 */
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelraTro.Security.Abstractions
{
    /// <summary>
    /// 实名制平台推送策略
    /// </summary>
    public interface IPushStrategy
    {
        /// <summary>
        /// 查询异步结果前应等待的时间
        /// </summary>
        TimeSpan Delay { get; }

        Task<bool> PushProjectAsync (IEnumerable<PushProjectRequest> request, AuthInfo auth);

        Task<bool> PushPersonnelAsync (IEnumerable<PushPersonnelRequest> request, AuthInfo auth);

        Task<bool> PushAttendAsync (AttendanceItem item, AuthInfo auth);

        Task<bool> PushSalaryAsync (IEnumerable<PushSalaryRequest> request, AuthInfo auth);

        Task<PushExecuteResult> QueryExecuteResultAsync (QueryExecuteResultRequest request);
    }
}
