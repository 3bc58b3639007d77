using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using VelraTro.Security.Model.Labor;
using Xunit;

namespace VelraTro.Security.Upstream.JZ.Tests
{
    public class RealNameServiceTests
    {
        [Fact]
        public async Task PushProjectsSetsPlatformCodesMapsFieldsAndRoutesCorpsByType()
        {
            await using var host = await TestHost.StartAsync();
            var first = new PushProjectRequest
            {
                Name = "一号楼", Type = 4, StartDate = new DateTime(2026, 1, 1), CompleteDate = new DateTime(2026, 12, 31),
                ContractPrice = 1000000m, PrjStatus = 3, Department = "交通运输", District = 421002000000, Lat = "30.3", Lng = "112.2",
                Corps = new List<Corp> { Corp(8, "C8"), Corp(9, "C9") },
            };
            var second = new PushProjectRequest
            {
                Name = "二号楼", Type = 85, StartDate = new DateTime(2026, 1, 1), CompleteDate = new DateTime(2026, 2, 1),
                PrjStatus = 1, District = 421003000000, Corps = new List<Corp> { Corp(1, "C1") },
            };

            Assert.True(await host.Strategy.PushProjectAsync(new[] { first, second }, TestHost.Auth(host.Url)));

            Assert.NotEqual(first.OutId, second.OutId);
            var project = host.Store.Projects[first.OutId];
            Assert.Equal(("120", "71", "421002", "2", "364"), (Text(project, "PROJECTTYPE"), Text(project, "DEPARTMENTINDUSTRYID"), Text(project, "DISTRICTCODE"), Text(project, "GCPROCESS"), Text(project, "ENDTIME")));
            project = host.Store.Projects[second.OutId];
            Assert.Equal(("128", "68", "0"), (Text(project, "PROJECTTYPE"), Text(project, "DEPARTMENTINDUSTRYID"), Text(project, "GCPROCESS")));

            var corps = host.Store.Received.Where(r => r.Method != "Project.Add").ToDictionary(r => Text(r.Data, "SOCIALCREDITCODE"));
            Assert.Equal(("Corp.Upload", "1", first.OutId), (corps["C8"].Method, Text(corps["C8"].Data, "COMPANYTYPE"), Text(corps["C8"].Data, "PROJECTCODE")));
            Assert.Equal(("Corp.Upload", "2"), (corps["C9"].Method, Text(corps["C9"].Data, "COMPANYTYPE")));
            Assert.Equal(("ProjectSubContractor.Add", "180", second.OutId), (corps["C1"].Method, Text(corps["C1"].Data, "BUILDERTYPE"), Text(corps["C1"].Data, "PROJECTCODE")));
        }

        private static Corp Corp(long type, string code) => new Corp { CorpType = type, CorpCode = code, CorpName = code, District = 421002000000, FoundedDate = new DateTime(2010, 1, 1) };

        private static string Text(JsonObject data, string field) => data[field]?.ToString();
    }
}
