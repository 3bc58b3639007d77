/*
 * Pairs the worker, given as an AttendanceItem, with one month's pay record: amount payable,
 * amount paid, pay date and a flag.
 */
using System;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 推送工资
    /// </summary>
    public class PushSalaryRequest
    {
        public AttendanceItem Personnel { get; set; }

        public PaySalary PaySalary { get; set; }
    }

    /// <summary>
    /// 工资发放
    /// </summary>
    public class PaySalary
    {
        public DateTime Month { get; set; }

        public decimal SalariesPayable { get; set; }

        public decimal ActuallyPaidSalary { get; set; }

        public DateTime PayDate { get; set; }

        public bool IsFinancial { get; set; }
    }
}
