/*
 * Drives RealNameService end to end against the JzPlatform app that TestHost starts.
 * Store.Received holds each request's method and data, and Answers maps each request code to its
 * reply. Each test pushes model objects through IPushStrategy. It then reads the platform's stored
 * JSON to check field mapping, the OutIds written back onto the models, and the publish messages
 * that appear in the captured log. Every test starts its own host. StartSeededAsync pre-loads a
 * project, a team and a worker for the attendance, salary and query calls to refer to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using VelraTro.Security.Model;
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

            // Both projects go in one call. Each project's OutId must equal the key the platform
            // stored it under, which is how the lookups below find them.
            Assert.True(await host.Strategy.PushProjectAsync(new[] { first, second }, TestHost.Auth(host.Url)));

            Assert.NotEqual(first.OutId, second.OutId);
            var project = host.Store.Projects[first.OutId];
            // Type 4 becomes PROJECTTYPE 120 and the department becomes 71. The 12-digit District
            // 421002000000 is cut to 421002, and PrjStatus 3 becomes GCPROCESS 2. ENDTIME 364 is
            // the number of days from 2026-01-01 to 2026-12-31.
            Assert.Equal(("120", "71", "421002", "2", "364"), (Text(project, "PROJECTTYPE"), Text(project, "DEPARTMENTINDUSTRYID"), Text(project, "DISTRICTCODE"), Text(project, "GCPROCESS"), Text(project, "ENDTIME")));
            project = host.Store.Projects[second.OutId];
            // Type 85 maps to 128, an unset Department gives 68, and PrjStatus 1 gives GCPROCESS
            // 0.
            Assert.Equal(("128", "68", "0"), (Text(project, "PROJECTTYPE"), Text(project, "DEPARTMENTINDUSTRYID"), Text(project, "GCPROCESS")));

            // Every non-project request is a corp request, keyed here by credit code. ToDictionary
            // throws on a duplicate key, so this also proves each corp was sent once.
            var corps = host.Store.Received.Where(r => r.Method != "Project.Add").ToDictionary(r => Text(r.Data, "SOCIALCREDITCODE"));
            // CorpType 8 and 9 go to Corp.Upload with COMPANYTYPE 1 and 2. CorpType 1 goes to
            // ProjectSubContractor.Add with BUILDERTYPE 180. PROJECTCODE ties each corp to the
            // OutId of the project it came with.
            Assert.Equal(("Corp.Upload", "1", first.OutId), (corps["C8"].Method, Text(corps["C8"].Data, "COMPANYTYPE"), Text(corps["C8"].Data, "PROJECTCODE")));
            Assert.Equal(("Corp.Upload", "2"), (corps["C9"].Method, Text(corps["C9"].Data, "COMPANYTYPE")));
            Assert.Equal(("ProjectSubContractor.Add", "180", second.OutId), (corps["C1"].Method, Text(corps["C1"].Data, "BUILDERTYPE"), Text(corps["C1"].Data, "PROJECTCODE")));
        }

        [Fact]
        public async Task PushPersonnelCreatesTheTeamOnceSendsPhotosOrTheDefaultImageAndPublishesIds()
        {
            await using var host = await TestHost.StartAsync();
            // Only P1 exists on the platform. The auth's OrgOutId names the project that the team
            // and workers are filed under.
            host.Store.Projects["P1"] = new JsonObject();
            var team = new Team { Id = 21, Name = "木工一班", TeamLeaderName = "陈", TeamLeaderIDNum = "421002199001011234", EntryTime = new DateTime(2026, 3, 5) };
            var withPhoto = Worker(11, "421002199001011234", team);
            withPhoto.IDCard.Photograph = "/photo.jpg";
            withPhoto.IDCard.IDCopies = new List<string> { "/photo.jpg" };
            var withoutPhoto = Worker(12, "421002199202022345", team);
            withoutPhoto.Salary.SalaryWay = "件";
            // A worker without an ID card is skipped, and its OutId is set to empty. The call as a
            // whole still returns true.
            var noIdCard = Worker(13, null, team);
            noIdCard.IDCard = null;

            // All three workers share one Team object, and only one Team.Add is expected. The
            // team's new OutId must therefore be reused by every later worker.
            Assert.True(await host.Strategy.PushPersonnelAsync(new[] { noIdCard, withPhoto, withoutPhoto }, TestHost.Auth(host.Url, "P1")));

            Assert.Single(host.Store.Received, r => r.Method == "Team.Add");
            Assert.Equal(string.Empty, noIdCard.OutId);
            Assert.True(host.Store.Teams.ContainsKey(team.OutId));
            var sent = host.Store.Workers[withPhoto.OutId];
            // Nation 1 is sent as 汉族. TEAMSYSNO carries the OutId the team got from Team.Add.
            Assert.Equal(("421002199001011234", team.OutId, "汉族"), (Text(sent, "IDNUMBER"), Text(sent, "TEAMSYSNO"), Text(sent, "NATION")));
            // PIC is a data URL, and the part after the comma is base64 image bytes. The photo at
            // /photo.jpg is fetched from the ImageHost, here the platform's URL, and must come
            // back 150 pixels high.
            using (var pic = Image.FromStream(new MemoryStream(Convert.FromBase64String(Text(sent, "PIC").Split(',')[1]))))
            {
                Assert.Equal(150, pic.Height);
            }
            // A given photo means PICFRONT is not the default image.
            Assert.NotEqual(DefaultImage(), Text(sent, "PICFRONT"));
            sent = host.Store.Workers[withoutPhoto.OutId];
            // SalaryWay 件 maps to PAYCALCULATIONWAY 158.
            Assert.Equal(("421002199202022345", "158"), (Text(sent, "IDNUMBER"), Text(sent, "PAYCALCULATIONWAY")));
            // With no Photograph or IDCopies, all three picture fields carry the DefaultImage.jpg
            // resource.
            Assert.All(new[] { "PIC", "PICFRONT", "PICBACK" }, field => Assert.Equal(DefaultImage(), Text(sent, field)));

            // Published ids show up in the log as JSON, each pairing the local Id with the
            // platform OutId. ItemType is 1 for the team and 2 for the worker.
            Assert.Contains(host.Logs, l => l.Contains($"\"ItemId\":21,\"ItemOutId\":\"{team.OutId}\",\"ItemType\":1"));
            Assert.Contains(host.Logs, l => l.Contains($"\"ItemId\":12,\"ItemOutId\":\"{withoutPhoto.OutId}\",\"ItemType\":2"));
        }

        [Fact]
        public async Task PushAttendSucceedsForAWorkerThePlatformKnowsOnly()
        {
            await using var host = await StartSeededAsync();
            // Seeded worker 8 holds this IDNUMBER. STARTTIME is the item's Time formatted to the
            // second.
            var item = new AttendanceItem { TeamOutId = "7", CorpCode = "C1", IDNum = "421002199001011234", Time = new DateTime(2026, 3, 10, 7, 58, 0), ProjectPersonnelOutId = "8" };

            Assert.True(await host.Strategy.PushAttendAsync(item, TestHost.Auth(host.Url, "P1")));
            Assert.Equal("2026-03-10 07:58:00", Text(host.Store.Received.Single().Data, "STARTTIME"));

            // The platform holds no worker 9, so the same push now returns false.
            item.ProjectPersonnelOutId = "9";
            Assert.False(await host.Strategy.PushAttendAsync(item, TestHost.Auth(host.Url, "P1")));
        }

        [Fact]
        public async Task PushSalarySendsEachRecordWaitingTheSignatureIntervalBetweenCalls()
        {
            await using var host = await StartSeededAsync();
            var auth = TestHost.Auth(host.Url, "P1");
            // The test treats Signature as the pause in milliseconds between calls. Two records
            // mean one 400 ms wait, hence the lower bound on elapsed time.
            auth.Signature = "400";
            var personnel = new AttendanceItem { TeamOutId = "7", CorpCode = "C1", IDNum = "421002199001011234", ProjectPersonnelOutId = "8" };
            var records = new[] { new DateTime(2026, 2, 1), new DateTime(2026, 3, 1) }.Select(month => new PushSalaryRequest
            {
                Personnel = personnel,
                PaySalary = new PaySalary { Month = month, SalariesPayable = 7800m, ActuallyPaidSalary = 7000m, PayDate = month.AddDays(50), IsFinancial = true },
            });

            var watch = Stopwatch.StartNew();
            Assert.True(await host.Strategy.PushSalaryAsync(records.ToList(), auth));

            Assert.InRange(watch.ElapsedMilliseconds, 400, 10000);
            var sent = host.Store.Received.Select(r => r.Data).ToList();
            // BELONGDATE is each Month as yyyy-MM, sent in input order.
            Assert.Equal(new[] { "2026-02", "2026-03" }, sent.Select(d => Text(d, "BELONGDATE")));
            // Amounts go out with two decimals, and IsFinancial true gives STATUS 1.
            Assert.Equal(("7800.00", "7000.00", "1"), (Text(sent[0], "PAYABLE"), Text(sent[0], "REALPABLE"), Text(sent[0], "STATUS")));
        }

        [Fact]
        public async Task QueryAnswersTheWorkerIdOfAnEarlierWorkerPush()
        {
            await using var host = await StartSeededAsync();
            var worker = Worker(12, "421002199202022345", new Team { OutId = "7" });
            await host.Strategy.PushPersonnelAsync(new[] { worker }, TestHost.Auth(host.Url, "P1"));
            // The worker push's request code is the one whose answer data holds CONTRACTTYPE. That
            // code then serves as the RequestSerialNo to query.
            var requestCode = host.Store.Answers.Single(a => a.Value["data"]?["CONTRACTTYPE"] != null).Key;

            var result = await host.Strategy.QueryExecuteResultAsync(new QueryExecuteResultRequest
            {
                Auth = TestHost.Auth(host.Url, "P1"),
                RequestResult = new PushRequestResult { ItemId = 12, ItemType = SyncItemType.Personnel, RequestSerialNo = requestCode },
            });

            Assert.True(result.IsSuccessful);
            // The query maps the platform's answer back to the local ItemId and to the same OutId
            // the push wrote on the worker.
            Assert.Equal((12L, worker.OutId), (result.ItemId, result.ItemOutId));
        }

        [Fact]
        public async Task EmptyRequestsGiveFalseWithoutACall()
        {
            await using var host = await TestHost.StartAsync();
            var auth = TestHost.Auth(host.Url, "P1");

            // Empty arrays and nulls return false before any request is made. An empty Answers
            // confirms this.
            Assert.False(await host.Strategy.PushProjectAsync(new PushProjectRequest[0], auth));
            Assert.False(await host.Strategy.PushPersonnelAsync(null, auth));
            Assert.False(await host.Strategy.PushAttendAsync(null, auth));
            Assert.False(await host.Strategy.PushSalaryAsync(new PushSalaryRequest[0], auth));
            Assert.Empty(host.Store.Answers);
        }

        [Fact]
        public async Task FailedTeamAddSkipsThatTeamsWorker()
        {
            await using var host = await TestHost.StartAsync();
            // This team has no OutId, so the push must try Team.Add first.
            var worker = Worker(11, "421002199001011234", new Team { Name = "无项目班组" });

            // The unknown project makes Team.Add fail with code 1004. That team's worker is never
            // sent, and the push returns false.
            Assert.False(await host.Strategy.PushPersonnelAsync(new[] { worker }, TestHost.Auth(host.Url, "unknown")));

            // The failed add leaves Team.OutId as an empty string, not null.
            Assert.Equal(string.Empty, worker.Team.OutId);
            Assert.Equal("1004", host.Store.Answers.Single().Value["code"].ToString());
        }

        [Fact]
        public async Task UnreachablePlatformGivesCodeMinus10000NotAnException()
        {
            // Binding port 0 and stopping at once gives a loopback port with nothing listening.
            // The call then meets a refused connection.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            // No platform runs for this strategy; the queue only absorbs its logs.
            var strategy = TestHost.CreateStrategy(url, new System.Collections.Concurrent.ConcurrentQueue<string>());

            var result = await strategy.QueryExecuteResultAsync(new QueryExecuteResultRequest
            {
                Auth = TestHost.Auth(url, "P1"),
                RequestResult = new PushRequestResult { ItemType = SyncItemType.Team, RequestSerialNo = "x" },
            });

            // The transport failure comes back as code -10000 with IsSuccessful false instead of
            // as an exception.
            Assert.Equal(("-10000", false), (result.Code, result.IsSuccessful));
        }

        /// <summary>
        /// Seeds project P1, team 7 and worker 8 with a known IDNUMBER. These are the ids the
        /// attendance, salary and query tests use.
        /// </summary>
        private static async Task<TestHost> StartSeededAsync()
        {
            var host = await TestHost.StartAsync();
            host.Store.Projects["P1"] = new JsonObject();
            host.Store.Teams["7"] = new JsonObject();
            host.Store.Workers["8"] = new JsonObject { ["IDNUMBER"] = "421002199001011234" };
            return host;
        }

        /// <summary>
        /// Builds a worker with every nested part the push reads. A null idNum still creates an
        /// IDCard, so tests set IDCard to null themselves to cover the missing-card case.
        /// </summary>
        private static PushPersonnelRequest Worker(long id, string idNum, Team team) => new PushPersonnelRequest
        {
            Id = id, CorpCode = "C1", Name = "工人" + id, PositionName = "木工", IdentityType = 2, EntryTime = new DateTime(2026, 3, 5), Team = team,
            IDCard = new IDCard { IDNum = idNum, Birth = new DateTime(1990, 1, 1), Nation = 1 },
            Salary = new Salary { BankCardNum = "6222000000000001", SalaryAmount = 300m, SalaryWay = "天" },
            Constract = new Contract { DateOfContract = new DateTime(2026, 3, 5) },
        };

        /// <summary>
        /// Rebuilds the data URL expected when no photo is given, from the DefaultImage.jpg
        /// resource in the service's assembly.
        /// </summary>
        private static string DefaultImage()
        {
            using var stream = new MemoryStream();
            typeof(RealNameService).Assembly.GetManifestResourceStream("DefaultImage.jpg").CopyTo(stream);
            return "data:image/jpeg;base64," + Convert.ToBase64String(stream.ToArray());
        }

        private static Corp Corp(long type, string code) => new Corp { CorpType = type, CorpCode = code, CorpName = code, District = 421002000000, FoundedDate = new DateTime(2010, 1, 1) };

        /// <summary>
        /// The null-conditional makes a missing field read as null instead of throwing.
        /// </summary>
        private static string Text(JsonObject data, string field) => data[field]?.ToString();
    }
}
