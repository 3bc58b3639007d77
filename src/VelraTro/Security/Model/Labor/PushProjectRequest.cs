/*
 * Describes one project to push: type, dates, contract price, status, department, region code,
 * coordinates, address, labour contact, and the companies taking part. As a SyncItem it carries
 * the local Id and the platform's OutId.
 */
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 推送项目
    /// </summary>
    public class PushProjectRequest : SyncItem
    {
        /// <summary>
        /// Tags this project's published push result as Project.
        /// </summary>
        public override SyncItemType ItemType => SyncItemType.Project;

        public string Name { get; set; }

        public int Type { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime CompleteDate { get; set; }

        public decimal ContractPrice { get; set; }

        public int PrjStatus { get; set; }

        public string Department { get; set; }

        /// <summary>
        /// 12 位行政区划代码
        /// </summary>
        public long District { get; set; }

        public string Lat { get; set; }

        public string Lng { get; set; }

        public string Description { get; set; }

        public string Address { get; set; }

        public string LabourName { get; set; }

        public string LabourPhone { get; set; }

        /// <summary>
        /// Stays null when the JSON has no Corps, so consumers must allow for a missing list as
        /// well as an empty one.
        /// </summary>
        public List<Corp> Corps { get; set; }
    }

    /// <summary>
    /// 参建单位
    /// </summary>
    public class Corp
    {
        /// <summary>
        /// Corp is not a SyncItem, so no push result can be published for a company by itself.
        /// </summary>
        public long CorpType { get; set; }

        public string CorpCode { get; set; }

        public string CorpName { get; set; }

        public long District { get; set; }

        public string LegalRepresentative { get; set; }

        public string OfficePhone { get; set; }

        public string PMName { get; set; }

        public string PMPhone { get; set; }

        public string Address { get; set; }

        public DateTime FoundedDate { get; set; }
    }
}
