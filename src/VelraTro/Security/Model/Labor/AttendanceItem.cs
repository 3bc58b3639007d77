/*
 * Data for one clock-in: the worker's team, company code, ID number and platform id, plus the
 * moment in Time.
 */
using System;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 考勤记录；工资推送的人员也用它
    /// </summary>
    public class AttendanceItem
    {
        public string TeamOutId { get; set; }

        public string CorpCode { get; set; }

        public string IDNum { get; set; }

        public DateTime Time { get; set; }

        /// <summary>
        /// 人员在平台上的编号
        /// </summary>
        public string ProjectPersonnelOutId { get; set; }
    }
}
