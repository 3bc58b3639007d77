/*
 * Describes one worker to push: company, position, entry date, phone, photo addresses, education
 * and political codes. It also nests team, ID card, pay and contract data. Team is itself a
 * SyncItem with its own local and platform ids, so a team's push result can be published apart
 * from the worker that carries it.
 */
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 推送人员
    /// </summary>
    public class PushPersonnelRequest : SyncItem
    {
        /// <summary>
        /// SyncWriteResult copies this into the published result so the host can tell personnel
        /// results from team results.
        /// </summary>
        public override SyncItemType ItemType => SyncItemType.Personnel;

        public string CorpCode { get; set; }

        public string CorpName { get; set; }

        public string Name { get; set; }

        public string PositionName { get; set; }

        public sbyte IdentityType { get; set; }

        public DateTime EntryTime { get; set; }

        public string PhoneNum { get; set; }

        /// <summary>
        /// 头像地址
        /// </summary>
        public string Mugshot { get; set; }

        /// <summary>
        /// Only OTHER is named, but the enum field can still hold any unnamed number, which is how
        /// the other levels travel.
        /// </summary>
        public Education EducationalLevel { get; set; }

        /// <summary>
        /// NULL is 0, so it is also what this field holds when the input leaves it out.
        /// </summary>
        public PoliticsType PoliticalStatus { get; set; }

        public Team Team { get; set; }

        public IDCard IDCard { get; set; }

        public Salary Salary { get; set; }

        public Contract Constract { get; set; }
    }

    /// <summary>
    /// 班组
    /// </summary>
    public class Team : SyncItem
    {
        /// <summary>
        /// Marks a team's published result as Team even when the team arrives nested inside a
        /// personnel request.
        /// </summary>
        public override SyncItemType ItemType => SyncItemType.Team;

        public string Name { get; set; }

        public string TeamLeaderName { get; set; }

        public string TeamLeaderIDNum { get; set; }

        public string TeamLeaderPhone { get; set; }

        public DateTime EntryTime { get; set; }
    }

    /// <summary>
    /// 身份证
    /// </summary>
    public class IDCard
    {
        /// <summary>
        /// A nested object like this one, Salary or Contract is null when the incoming JSON omits
        /// it.
        /// </summary>
        public string IDNum { get; set; }

        public string Address { get; set; }

        public DateTime Birth { get; set; }

        /// <summary>
        /// 民族代码(GB/T 3304)
        /// </summary>
        public int Nation { get; set; }

        /// <summary>
        /// 证件照地址
        /// </summary>
        public string Photograph { get; set; }

        /// <summary>
        /// 身份证复印件地址：第一张为正面，最后一张为反面
        /// </summary>
        public List<string> IDCopies { get; set; }
    }

    /// <summary>
    /// 工资卡与薪资
    /// </summary>
    public class Salary
    {
        public string BankCardNum { get; set; }

        public string BankName { get; set; }

        public decimal SalaryAmount { get; set; }

        /// <summary>
        /// 计薪单位，如 天/月
        /// </summary>
        public string SalaryWay { get; set; }
    }

    /// <summary>
    /// 劳动合同
    /// </summary>
    public class Contract
    {
        public DateTime DateOfContract { get; set; }
    }
}
