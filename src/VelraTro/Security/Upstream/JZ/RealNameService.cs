/*
 * Pushes project, corp, team, worker, attendance and payroll records to a remote labor real-name
 * platform, and queries the results of its asynchronous processing. Each push method maps local
 * request items to platform models and serializes them into a RequestData with a method name. It
 * spaces calls with DoApiLimitAccess and sends them through RequestServer, which wraps the data in
 * a signed RequestInfo envelope and never returns null. Ids that the platform returns are written
 * back onto the items and reported through SyncWriteResult. The minimum gap between calls is
 * parsed from auth.Signature into a static field shared by all instances. The batched push methods
 * each keep a local stopwatch, while result queries share one static stopwatch guarded by a lock.
 */
using VelraTro.AutoMapper;
using VelraTro.Security.Abstractions;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;
using VelraTro.Security.Upstream.Abstractions;
using VelraTro.Security.Upstream.JZ.Common;
using VelraTro.Security.Upstream.JZ.Model;
using VelraTro.Security.Upstream.JZ.Request;
using VelraTro.Security.Upstream.JZ.Response;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Upstream.JZ
{
    [Description("荆州用工实名制及工资专户监管系统平台")]
    [Provider("JZ")]
    public class RealNameService : BaseRealNameService
    {
        /// <summary>
        /// Fixed 25-second value that the base class reads through the Delay override.
        /// </summary>
        public override TimeSpan Delay { get; } = TimeSpan.FromSeconds(25);

        #region Private Members

        /// <summary>
        /// Serves as the provider key and as the name of the HttpClient requested from the factory,
        /// both for platform calls and for image downloads.
        /// </summary>
        internal const string ProviderName = "JZ";

        private readonly IHttpClientFactory _clientFactory;
        private readonly IServiceProvider _service;
        private readonly ILogger _logger;
        private readonly CAP.ICapPublisher _capPublisher;

        /// <summary>
        /// Built on first access by JsonSettings and then reused for every request.
        /// </summary>
        private static JsonSerializerSettings _jsonSettings = null;
        /// <summary>
        /// Minimum number of milliseconds between throttled calls. The field is static, so a value
        /// parsed from one AuthInfo.Signature applies to every instance and call until the next
        /// push overwrites it.
        /// </summary>
        private static int _limitAccessLessTime = 1500;

        /// <summary>
        /// Serializes all AsyncHandleResult queries across instances. The stopwatch it guards
        /// spaces those queries by _limitAccessLessTime.
        /// </summary>
        private static readonly object AsyncHandleResultForQueryObjLock = new object();
        private static Stopwatch AsyncHandleResultForQueryStopwatch = null;

        /// <summary>
        /// Compact output that skips null values and ignores unknown members, with local time zone
        /// handling and JsonDateTimeConverter for dates. It is used to log requests and responses,
        /// and it is passed to ExecuteAsyc.
        /// </summary>
        private static JsonSerializerSettings JsonSettings
        {
            get
            {
                if (null == _jsonSettings)
                {
                    _jsonSettings = new JsonSerializerSettings()
                    {
                        Formatting = Formatting.None,
                        TypeNameHandling = TypeNameHandling.None,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        DateTimeZoneHandling = DateTimeZoneHandling.Local,
                        NullValueHandling = NullValueHandling.Ignore,
                    };

                    _jsonSettings.Converters.Add(new JsonDateTimeConverter());
                }

                return _jsonSettings;
            }
        }
        #endregion

        /// <summary>
        /// The CAP publisher goes to the base class and is also kept here. The logger is created
        /// under this class's category.
        /// </summary>
        public RealNameService (IHttpClientFactory clientFactory, IServiceProvider service, CAP.ICapPublisher capPublisher, IWebHostEnvironment env, ILoggerFactory loggerFactory) : base(capPublisher, env, loggerFactory)
        {
            _clientFactory = clientFactory;
            _service = service;
            _logger = loggerFactory.CreateLogger<RealNameService>();
            _capPublisher = capPublisher;
        }

        #region OVERRIDE: BaseRealNameService

        #region OVERRIDE: IPushStrategy

        /// <summary>
        /// 推送项目信息
        /// </summary>
        /// <param name="request">Request Body</param>
        /// <param name="auth">鉴权信息</param>
        /// <returns>The flag of successful or not.</returns>
        public override async Task<bool> PushProjectAsync (IEnumerable<PushProjectRequest> request, AuthInfo auth)
        {
            // On failure TryParse writes 0 into the field, and the ternary then puts back 1500.
            // For example, Signature "800" gives 800 ms between calls, and a null or non-numeric
            // Signature gives 1500.
            _limitAccessLessTime = int.TryParse(auth.Signature, out _limitAccessLessTime) ? _limitAccessLessTime : 1500;

            var flag = false;
            // A null or empty request returns false without making any call.
            if (null != request && request.Any())
            {
                // Starts as null so that the first DoApiLimitAccess call only starts timing and
                // does not wait.
                Stopwatch sw = null;
                foreach (var item in request)
                {
                    // EndTime carries a day count, not a date: a completion 60 days after the
                    // start sends "60". GCprocess shifts PrjStatus down by one, so status 1 sends
                    // "0". District uses integer division, so 421002000000 sends "421002", and
                    // DistrictCode and DistrictCCode get the same value. ProjectType goes through
                    // GetProjectType and DepartmentIndustryId through GetProjectDepartmentId.
                    var project = new ProjectModel
                    {
                        ProjectCode = auth.OrgOutId,
                        Name = item.Name,
                        MoneySource = "130",
                        ProjectType = GetProjectType(item.Type),
                        StartTime = item.StartDate.ToString("yyyy-MM-dd").Value(),
                        EndTime = (item.CompleteDate - item.StartDate).Days.ToString(),
                        ContractPrice = item.ContractPrice.ToString(),
                        GCprocess = (item.PrjStatus - 1).ToString(),
                        DepartmentIndustryId = GetProjectDepartmentId(item.Department),
                        DistrictCode = (item.District / 1000000).ToString(),
                        DistrictCCode = (item.District / 1000000).ToString(),
                        Latlng = $"{item.Lat},{item.Lng}",
                        ProjectDesc = item.Description,
                        Address = item.Address,
                    };

                    // The model is serialized to a string here. RequestServerAsync later wraps
                    // that string in brackets inside the signed envelope.
                    var requestData = new RequestData { Data = JsonConvert.SerializeObject(project), Method = "Project.Add" };

                    DoApiLimitAccess(ref sw);
                    var result = await RequestServer<IDictionary<string, string>>(requestData, auth);
                    // PROJECTCODE from the response becomes the item's OutId. A missing key or a
                    // failed call sets it to an empty string rather than null.
                    item.OutId = result?.Data?.HasVal() == true && result.Data.ContainsKey("PROJECTCODE") ? result.Data["PROJECTCODE"] : string.Empty;
                    // result is never null at this point, because RequestServer substitutes a
                    // "-10000" result when the response is null or an exception is thrown.
                    await SyncWriteResult(new UpstreamResultMessage { Code = result.Code, Message = result.Message, IsSuccessful = result.IsSuccessful }, item);
                    // flag is overwritten for each project, so the returned value reflects only
                    // the last project and that project's corps.
                    flag = result.IsSuccessful;

                    // A project without corps skips the corp uploads and moves on to the next
                    // project.
                    if (null == item.Corps || item.Corps.Count() <= 0) continue;

                    foreach (var corp in item.Corps)
                    {
                        // CorpTypes 8 and 9 are uploaded through Corp.Upload as main contractors
                        // (COMPANYTYPE "1" and "2"). Every other type goes to ProjectSubContractor.Add.
                        if (corp.CorpType == 8 || corp.CorpType == 9)
                        {
                            // ProjectCode prefers auth.OrgOutId and falls back to the OutId just
                            // returned by Project.Add. The PM name and phone fill both the leader
                            // and manager fields, and Desposit takes the project's contract price.
                            var mCorp = new MainCorpModel
                            {
                                CorpCode = corp.CorpCode,
                                CorpName = corp.CorpName,
                                ProjectCode = (auth.OrgOutId.HasVal() ? auth.OrgOutId : item.OutId),
                                AreaCode = (corp.District / 1000000).ToString(),
                                LegalMan = corp.LegalRepresentative,
                                LegalPersonPhone = corp.OfficePhone,
                                ProjectLeader = corp.PMName,
                                ProjectManager = corp.PMName,
                                ProjectLeaderPhone = corp.PMPhone,
                                ProjectManagerPhone = corp.PMPhone,
                                LaborLeader = item.LabourName,
                                LaborLeaderPhone = item.LabourPhone,
                                Desposit = item.ContractPrice.ToString(),
                                OfficeAddress = corp.Address,
                                RegisterDate = corp.FoundedDate.ToString("yyyy-MM-dd").Value(),
                                RegisteredAddress = corp.Address,
                                CorpType = corp.CorpType == 8 ? "1" : "2"

                            };

                            var mCorpRequest = new RequestData { Data = JsonConvert.SerializeObject(mCorp), Method = "Corp.Upload" };
                            // Each corp result is ANDed into flag, so any failed corp upload makes
                            // the result false even when Project.Add succeeded.
                            var mFlag = await RequestServerCommon(mCorpRequest, auth);
                            flag = flag & mFlag;
                        }
                        else
                        {
                            // BuilderType maps CorpType through GetParticipantCorpType, so type 6
                            // sends "179". SuperVisionStatus is fixed at "1". The other fields
                            // follow the main-corp branch.
                            var sCorp = new SubMainCorpModel
                            {
                                CorpCode = corp.CorpCode,
                                CorpName = corp.CorpName,
                                ProjectCode = (auth.OrgOutId.HasVal() ? auth.OrgOutId : item.OutId),
                                AreaCode = (corp.District / 1000000).ToString(),
                                BuilderType = GetParticipantCorpType(corp.CorpType),
                                SuperVisionStatus = "1",
                                LegalMan = corp.LegalRepresentative,
                                LegalPersonPhone = corp.OfficePhone,
                                ProjectLeader = corp.PMName,
                                ProjectManager = corp.PMName,
                                ProjectLeaderPhone = corp.PMPhone,
                                ProjectManagerPhone = corp.PMPhone,
                                LaborLeader = item.LabourName,
                                LaborLeaderPhone = item.LabourPhone,
                                Desposit = item.ContractPrice.ToString(),
                                OfficeAddress = corp.Address,
                                RegisterDate = corp.FoundedDate.ToString("yyyy-MM-dd").Value(),
                                RegisteredAddress = corp.Address,
                            };

                            var sCorpRequest = new RequestData { Data = JsonConvert.SerializeObject(sCorp), Method = "ProjectSubContractor.Add" };
                            var sFlag = await RequestServerCommon(sCorpRequest, auth);
                            flag = flag & sFlag;
                        }
                    }
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 推送人员信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="auth"></param>
        /// <returns>The flag of successful or not.</returns>
        public override async Task<bool> PushPersonnelAsync (IEnumerable<PushPersonnelRequest> request, AuthInfo auth)
        {
            // Parsed the same way as in PushProjectAsync: the integer in Signature, otherwise 1500
            // ms.
            _limitAccessLessTime = int.TryParse(auth.Signature, out _limitAccessLessTime) ? _limitAccessLessTime : 1500;

            var flag = false;
            if (null != request && request.Count() > 0)
            {
                Stopwatch sw = null;
                foreach (var item in request)
                {
                    var corpCode = item.CorpCode;
                    var corpName = item.CorpName;

                    // A team is created on the platform only while it has no OutId. Once Team.Add
                    // returns TEAMSYSNO, the value is stored on item.Team, and later processing of
                    // that team skips this block.
                    if (!item.Team.OutId.HasVal())
                    {
                        // The team leader's ID number is encrypted with AppSecret before sending.
                        // Address comes from the worker's ID card, not from the team.
                        var teamP = new ProjectTeamModel
                        {
                            ProjectCode = auth.OrgOutId,
                            CorpCode = corpCode,
                            TeamName = item.Team.Name,
                            ResponsiblePersonName = item.Team.TeamLeaderName,
                            ResponsiblePersonIDNumber = item.Team.TeamLeaderIDNum.Encrypt(auth.AppSecret),
                            ResponsiblePersonPhone = item.Team.TeamLeaderPhone,
                            EntryTime = item.Team.EntryTime.ToString("yyyy-MM-dd").Value(),
                            Address = item.IDCard?.Address,
                        };
                        var tRequest = new RequestData { Data = JsonConvert.SerializeObject(teamP), Method = "Team.Add" };

                        DoApiLimitAccess(ref sw);
                        var result = await RequestServer<IDictionary<string, string>>(tRequest, auth);
                        // A failed Team.Add leaves OutId empty, so the worker block below is
                        // skipped for this item and flag keeps the false result of Team.Add.
                        item.Team.OutId = result?.Data?.HasVal() == true && result.Data.ContainsKey("TEAMSYSNO") ? result.Data["TEAMSYSNO"] : string.Empty;
                        await SyncWriteResult(new UpstreamResultMessage { Code = result.Code, Message = result.Message, IsSuccessful = result.IsSuccessful }, item.Team);
                        flag = result.IsSuccessful;
                    }

                    // A worker is pushed only once a platform team id exists, because TeamSysNo
                    // must carry it.
                    if (item.Team.OutId.HasVal())
                    {
                        // CultureLevelType subtracts the Education value from 153, so enum value 3
                        // sends "150", and OTHER is fixed at "153". PoliticsType adds 131, so
                        // value 2 sends "133", and NULL and OTHER send "144". The ID and bank card
                        // numbers are encrypted with AppSecret, and a missing number encrypts an
                        // empty string. Pic prefers the ID card photograph, then the mugshot, and
                        // is turned into an absolute URI before download.
                        var worker = new ProjectWorkerModel
                        {
                            ProjectCode = auth.OrgOutId,
                            CorpCode = corpCode,
                            CompanyCode = corpCode,
                            TeamSysNo = item.Team.OutId,
                            WorkerName = item.Name.Value(),
                            IdCardNumber = (item.IDCard?.IDNum.Value() ?? "").Encrypt(auth.AppSecret),
                            WorkType = item.PositionName.PositionNameToWorkType(item.IdentityType),
                            Birthday = item.IDCard?.Birth.ToString("yyyy-MM-dd").Value(),
                            PayRollBankCardNumber = (item.Salary.BankCardNum.Value() ?? "").Encrypt(auth.AppSecret),
                            PayRollBankName = item.Salary.BankName.Value(),
                            StartTime = item.EntryTime.ToString("yyyy-MM-dd").Value(),
                            SignDate = item.Constract.DateOfContract.ToString("yyyy-MM-dd").Value(),
                            TypeId = "199", // 劳务人员
                            Wage = item.Salary.SalaryAmount.ToString("F2"),
                            PayCalculationWay = item.Salary.SalaryWay.SalaryWayToWageApprovedWay(),
                            PayDate = "20", // 每月20号固定为工资核算日
                            CultureLevelType = item.EducationalLevel == Education.OTHER ? "153" : (153 - (int)item.EducationalLevel).ToString(),
                            PoliticsType = (item.PoliticalStatus == PoliticsType.NULL || item.PoliticalStatus == PoliticsType.OTHER) ? "144" : ((int)item.PoliticalStatus + 131).ToString(),
                            Address = item.IDCard?.Address.Value(),
                            Nation = NationExtensions.ToChinese(item.IDCard?.Nation ?? 0).Value(),
                            CellPhone = item.PhoneNum.Value(),
                            Pic = ((item.IDCard.HasVal() && item.IDCard.Photograph.HasVal())
                                 ? item.IDCard.Photograph.Trim()
                                 : item.Mugshot.HasVal() ? item.Mugshot.Trim()
                                 : string.Empty).ImageAbsoluteUri(),
                        };

                        #region 转换Base64图片数据
                        // The portrait is downloaded and re-encoded as a 150x150 JPEG data URI. An
                        // empty result falls back to DefalutImageBase64Data.
                        if (worker.Pic.HasVal())
                        {
                            worker.Pic = await GetImageBase64StringByUrl(worker.Pic, new Size(150, 150));
                        }
                        if (worker.Pic.IsEmpty())
                        {
                            worker.Pic = DefalutImageBase64Data;
                        }

                        if (item.IDCard.HasVal() && item.IDCard.IDCopies.HasVal())
                        {
                            // The first copy is used as the front and the last as the back, so a
                            // single copy fills both sides with the same image. Both sides are
                            // scaled to 300x300 at JPEG quality 98.
                            var idPhotoUrl = item.IDCard.IDCopies.FirstOrDefault();
                            if (idPhotoUrl.HasVal())
                            {
                                worker.PicFront = await GetImageBase64StringByUrl(idPhotoUrl.ImageAbsoluteUri(), new Size(300, 300), 98);
                            }

                            idPhotoUrl = item.IDCard.IDCopies.LastOrDefault();
                            if (idPhotoUrl.HasVal())
                            {
                                worker.PicBack = await GetImageBase64StringByUrl(idPhotoUrl.ImageAbsoluteUri(), new Size(300, 300), 98);
                            }
                        }

                        // After this block, each of the three image fields holds either downloaded
                        // data or DefalutImageBase64Data, so none is sent empty.
                        if (worker.Pic.IsEmpty())
                        {
                            worker.Pic = DefalutImageBase64Data;
                        }
                        if (worker.PicFront.IsEmpty())
                        {
                            worker.PicFront = DefalutImageBase64Data;
                        }
                        if (worker.PicBack.IsEmpty())
                        {
                            worker.PicBack = DefalutImageBase64Data;
                        }
                        #endregion
                        DoApiLimitAccess(ref sw);
                        var result = await RequestServer<IDictionary<string, string>>(new RequestData { Data = JsonConvert.SerializeObject(worker), Method = "ProjectWorker.Add" }, auth);
                        // The platform returns the worker key under CONTRACTTYPE, and it becomes
                        // item.OutId. QueryExecuteResultAsync reads the same key for Personnel
                        // items.
                        item.OutId = result?.Data?.HasVal() == true && result.Data.ContainsKey("CONTRACTTYPE") ? result.Data["CONTRACTTYPE"] : string.Empty;
                        await SyncWriteResult(new UpstreamResultMessage { Code = result.Code, Message = result.Message, IsSuccessful = result.IsSuccessful }, item);
                        // As in PushProjectAsync, flag holds only the result of the last request
                        // made in the loop.
                        flag = result.IsSuccessful;
                    }
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 推送考勤
        /// </summary>
        /// <param name="item"></param>
        /// <param name="auth"></param>
        /// <returns>The flag of successful or not.</returns>
        public override async Task<bool> PushAttendAsync (AttendanceItem item, AuthInfo auth)
        {
            // Sends a single record and does not call DoApiLimitAccess. A null item returns false
            // without any request.
            if (null != item)
            {
                // Date carries the full timestamp and SignDate only the day. TeamOutId is
                // converted to an int for TeamSysNo, and ContractType carries
                // ProjectPersonnelOutId.
                var attend = new WorkerAttendanceModel
                {
                    ProjectCode = auth.OrgOutId,
                    TeamSysNo = item.TeamOutId.ToInt(),
                    CorpCode = item.CorpCode,
                    IdCardNumber = (item.IDNum?.Value() ?? "").Encrypt(auth.AppSecret),
                    Date = item.Time.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                    SignDate = item.Time.ToString("yyyy-MM-dd").Value(),
                    ContractType = item.ProjectPersonnelOutId,
                };

                var requestData = new RequestData { Data = JsonConvert.SerializeObject(attend), Method = "WorkerAttendance.Add" };
                var resultMessage = await RequestServerCommon2(requestData, auth);
                return resultMessage.IsSuccessful;
            }
            return false;
        }

        /// <summary>
        /// 推送工资信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="auth"></param>
        /// <returns>The flag of successful or not.</returns>
        public override async Task<bool> PushSalaryAsync (IEnumerable<PushSalaryRequest> request, AuthInfo auth)
        {
            // Parsed the same way as the other batched pushes: the integer in Signature, otherwise
            // 1500 ms.
            _limitAccessLessTime = int.TryParse(auth.Signature, out _limitAccessLessTime) ? _limitAccessLessTime : 1500;

            var flag = false;
            if (null != request && request.Any())
            {
                Stopwatch sw = null;
                foreach (var item in request)
                {
                    // Amounts are formatted with two decimals, so 4500 sends "4500.00". PayMonth
                    // keeps only year and month. Status is "1" when the payroll is marked
                    // financial and "0" otherwise.
                    var worker = new WorkerPayrollModel
                    {
                        ProjectCode = auth.OrgOutId,
                        CorpCode = item.Personnel.CorpCode,
                        ContractType = item.Personnel.ProjectPersonnelOutId,
                        TeamSysNo = item.Personnel.TeamOutId.ToInt(),
                        IdCardNumber = (item.Personnel.IDNum?.Value() ?? "").Encrypt(auth.AppSecret),
                        PayMonth = item.PaySalary.Month.ToString("yyyy-MM").Value(),
                        Payable = item.PaySalary.SalariesPayable.ToString("F2"),
                        RealPable = item.PaySalary.ActuallyPaidSalary.ToString("F2"),
                        LastPayTime = item.PaySalary.PayDate.ToString("yyyy-MM-dd HH:mm:ss").Value(),
                        Status = (item.PaySalary.IsFinancial ? "1" : "0"),
                    };

                    var requestData = new RequestData { Data = JsonConvert.SerializeObject(worker), Method = "Payroll.Add" };
                    DoApiLimitAccess(ref sw);
                    var result = await RequestServerCommon(requestData, auth);
                    // Each payroll result replaces flag, so the method reports only the last
                    // item's outcome.
                    flag = result;
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 返回异步处理结果
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override async Task<PushExecuteResult> QueryExecuteResultAsync (QueryExecuteResultRequest request)
        {
            // Looks up the platform's asynchronous result using the serial number saved for the
            // earlier request. The lookup runs synchronously under a lock, and the task it returns
            // is already complete.
            var detail = await AsyncHandleResultForQuery<IDictionary<string, string>>(request.RequestResult.RequestSerialNo, request.Auth);

            var outId = string.Empty;
            if (detail.IsSuccessful && null != detail.Data)
            {
                var field = string.Empty;
                // Only Team and Personnel items carry a platform id in the result. Any other item
                // type leaves ItemOutId empty even on success.
                if (request.RequestResult.ItemType == SyncItemType.Team) field = "TEAMSYSNO";
                if (request.RequestResult.ItemType == SyncItemType.Personnel) field = "CONTRACTTYPE";
                if (!string.IsNullOrWhiteSpace(field) && detail.Data.HasVal() && detail.Data.ContainsKey(field)) outId = detail.Data[field];
                field = null;
            }

            // The stored request's identifiers are copied through so the caller can match this
            // result to its sync log entry and item.
            return new PushExecuteResult
            {
                Id = request.RequestResult.Id,
                SyncLogId = request.RequestResult.SyncLogId,
                ItemId = request.RequestResult.ItemId,
                ItemOutId = outId,
                ItemType = request.RequestResult.ItemType,
                ProviderName = request.RequestResult.ProviderName,
                Code = detail.Code,
                Message = detail.Message,
                IsSuccessful = detail.IsSuccessful,
            };
        }
        #endregion

        #endregion

        #region 转换Base64图片数据
        /// <summary>
        /// Returns plain base64 without a data-URI prefix, unlike GetImageBase64StringByUrl. The
        /// result is empty when the download yields no bytes.
        /// </summary>
        private async Task<string> GetFileBase64StringByUrl (string url)
        {
            byte[] bytes = await GetFileBytesAsync(url);
            return bytes.HasVal() ? Convert.ToBase64String(bytes) : string.Empty;
        }

        /// <summary>
        /// Downloads the bytes, scales them through Zoom to the given size (Size.Empty when none is
        /// passed) and re-encodes them as JPEG at the given quality. It returns a data URI, or an
        /// empty string when encoding yields no bytes.
        /// </summary>
        private async Task<string> GetImageBase64StringByUrl (string url, Size? size = null, int quality = 100)
        {
            byte[] bytes = await GetFileBytesAsync(url);
            using (Image img = bytes.Zoom((size ?? Size.Empty), true))
            {
                byte[] newbytes = img.ToBytes(ImageFormat.Jpeg, quality);
                return newbytes.HasVal() ? $"data:image/jpeg;base64,{Convert.ToBase64String(newbytes)}" : string.Empty;
            }
        }

        /// <summary>
        /// Sends a plain GET through the named client and returns the response body as bytes.
        /// Exceptions are rethrown to the caller.
        /// </summary>
        private async Task<byte[]> GetFileBytesAsync (string url)
        {
            using (var client = _clientFactory.CreateClient(ProviderName))
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                try
                {
                    using (var responseMessage = await client.SendAsync(requestMessage))
                    {
                        return await responseMessage.Content.ReadAsByteArrayAsync();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the whole ResponseResult so callers can read Code and Message, while
        /// RequestServerCommon keeps only IsSuccessful.
        /// </summary>
        private async Task<ResponseResult> RequestServerCommon2 (RequestData request, AuthInfo auth)
        {
            return await RequestServer(request, auth);
        }

        private async Task<bool> RequestServerCommon (RequestData request, AuthInfo auth)
        {
            var resultMessage = await RequestServer(request, auth);
            return resultMessage.IsSuccessful;
        }

        /// <summary>
        /// Logs the method name and the serialized request before the call, and the response after
        /// it. A null response becomes Code "-10000" with 请求失败, and any exception is logged and
        /// becomes Code "-10000" with 程序异常.
        /// </summary>
        private async Task<ResponseResult> RequestServer (RequestData request, AuthInfo auth)
        {
            try
            {
                _logger.LogInformation($"荆州用工实名制及工资专户监管系统平台-> 接口的Method: {request.Method}");
                _logger.LogError("请求实例->" + JsonConvert.SerializeObject(request, JsonSettings));

                var response = await RequestServerAsync(request, auth);

                _logger.LogInformation($"荆州用工实名制及工资专户监管系统平台-> response: {JsonConvert.SerializeObject(response, JsonSettings)}");
                return response ?? new ResponseResult { Code = "-10000", Message = "请求失败" };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                return new ResponseResult { Code = "-10000", Message = "程序异常" };
            }
        }

        /// <summary>
        /// Generic counterpart of RequestServer, used wherever response Data is read, such as the
        /// dictionaries holding PROJECTCODE, TEAMSYSNO and CONTRACTTYPE. It uses the same fallback
        /// results.
        /// </summary>
        private async Task<ResponseResult<TData>> RequestServer<TData> (RequestData request, AuthInfo auth)
        {
            try
            {
                _logger.LogInformation($"荆州用工实名制及工资专户监管系统平台-> 接口的Method: {request.Method}");
                _logger.LogError("请求实例->" + JsonConvert.SerializeObject(request, JsonSettings));

                var response = await RequestServerAsync<TData>(request, auth);

                _logger.LogInformation($"荆州用工实名制及工资专户监管系统平台-> response: {JsonConvert.SerializeObject(response, JsonSettings)}");
                return response ?? new ResponseResult<TData> { Code = "-10000", Message = "请求失败" };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                return new ResponseResult<TData> { Code = "-10000", Message = "程序异常" };
            }
        }

        /// <summary>
        /// Builds the base URI from auth.EndPoint. A null or malformed EndPoint makes the Uri
        /// constructor throw, and RequestServer turns that exception into the "-10000" result.
        /// </summary>
        private void SetRequestProperties (RequestBase request, AuthInfo auth)
        {
            request.EndPointBaseUri = new Uri(auth.EndPoint);
            request.Logger = _logger;
            request.Service = this._service;
        }


        /// <summary>
        /// Data is wrapped in brackets, so the platform receives a one-element array: {"a":1}
        /// becomes [{"a":1}]. Each "\r" becomes "\r\n". The nonce is a GUID written as 32 hex
        /// digits without hyphens, and the timestamp is whole seconds since the Unix epoch in UTC.
        /// </summary>
        private async Task<ResponseResult> RequestServerAsync (RequestData request, AuthInfo auth)
        {
            using (var client = _clientFactory.CreateClient(ProviderName))
            {
                var requestInfo = new RequestInfo
                {
                    appid = auth.AppKey,
                    data = $"[{request.Data.Replace("\r", "\r\n")}]",
                    format = "json",
                    method = request.Method,
                    nonce = Guid.NewGuid().ToString("N"),
                    timestamp = ((DateTime.Now.ToUniversalTime().Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond).ToString(),
                    version = "1.0",
                };

                // The signature covers the fields set above. It must be computed after they are
                // final. SetRequestProperties only adds transport settings that are not part of the
                // signed payload.
                requestInfo.sign = EncriptionHelper.BuildSHA256Sign(requestInfo, auth.AppSecret);

                SetRequestProperties(requestInfo, auth);

                return await client.ExecuteAsyc<ResponseResult>(requestInfo, JsonSettings, false);
            }
        }

        /// <summary>
        /// Builds the same envelope and signature as the non-generic RequestServerAsync and differs
        /// only in the response type. A change to the envelope or signing therefore has to be made
        /// in both methods.
        /// </summary>
        private async Task<ResponseResult<TData>> RequestServerAsync<TData> (RequestData request, AuthInfo auth)
        {
            using (var client = _clientFactory.CreateClient(ProviderName))
            {
                var requestInfo = new RequestInfo
                {
                    appid = auth.AppKey,
                    data = $"[{request.Data.Replace("\r", "\r\n")}]",
                    format = "json",
                    method = request.Method,
                    nonce = Guid.NewGuid().ToString("N"),
                    timestamp = ((DateTime.Now.ToUniversalTime().Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond).ToString(),
                    version = "1.0",
                };

                // Signed only after every payload field is set, for the same reason given in the
                // non-generic version.
                requestInfo.sign = EncriptionHelper.BuildSHA256Sign(requestInfo, auth.AppSecret);

                SetRequestProperties(requestInfo, auth);

                return await client.ExecuteAsyc<ResponseResult<TData>>(requestInfo, JsonSettings, false);
            }
        }

        /// <summary>
        /// Runs synchronously inside the static lock, so queries from all instances go one at a
        /// time and are spaced by the shared stopwatch. It blocks on RequestServer and wraps the
        /// result in an already completed task. The serial number is joined into {"requestcode":
        /// "..."} by plain string concatenation.
        /// </summary>
        private Task<ResponseResult<TData>> AsyncHandleResultForQuery<TData> (string data, AuthInfo auth)
        {
            ResponseResult<TData> detail = null;

            lock (AsyncHandleResultForQueryObjLock)
            {
                var requestData = new RequestData { Data = "{\"requestcode\": \"" + data + "\"}", Method = "AsyncHandleResult" };

                DoApiLimitAccess(ref AsyncHandleResultForQueryStopwatch);
                detail = this.RequestServer<TData>(requestData, auth).GetAwaiter().GetResult();
            }

            return Task.FromResult(detail);
        }

        /// <summary>
        /// Keeps at least _limitAccessLessTime ms between the starts of consecutive calls. A null
        /// stopwatch is created and started without waiting. On later calls, with a limit of 1500
        /// and 400 ms elapsed, it sleeps 1500 - 400 + 5 = 1105 ms. The elapsed time includes the
        /// previous request's own duration, so a slow request needs no wait. Thread.Sleep blocks
        /// the calling thread.
        /// </summary>
        private void DoApiLimitAccess (ref Stopwatch stopwatch)
        {
            if (null == stopwatch)
            {
                stopwatch = new Stopwatch();
            }
            else
            {
                stopwatch.Stop();

                if (stopwatch.ElapsedMilliseconds < _limitAccessLessTime)
                {
                    Thread.Sleep(_limitAccessLessTime - (int)stopwatch.ElapsedMilliseconds + 5);
                }

                stopwatch.Reset();
            }

            stopwatch.Start();
        }

        /// <summary>
        /// Maps the local project type to the platform codes listed below. Types 4 and 5 both give
        /// "120", and 85 or any unlisted type gives "128".
        /// </summary>
        private string GetProjectType (int type)
        {
            /* 
             * 1 : 住房建设 房屋建筑 117
             * 2 : 住房建设 市政工程 118
             * 3 : 住房建设 装修 119
             * 4 : 住房建设 园林绿化 120
             * 5 : 住房建设 地下管廊 120
             * 6 : 水利工程 水利建设工程 121
             * 7 : 交通运输 高速公路 122
             * 8 : 交通运输 普通公路 123
             * 9 : 交通运输 城市道路 124
             * 10 : 铁路建设 高铁 125
             * 11 : 铁路建设 普铁 126
             * 12 : 能源基建 风力发电工程 127
             * 85 : 其他 128
             */
            switch (type)
            {
                case 1: return "117";
                case 2: return "118";
                case 3: return "119";
                case 4: return "120";
                case 5: return "120";
                case 6: return "121";
                case 7: return "122";
                case 8: return "123";
                case 9: return "124";
                case 10: return "125";
                case 11: return "126";
                case 12: return "127";
                default: return "128";
            }
        }

        /// <summary>
        /// Matches the department name exactly. Unknown or null names fall back to "68", the same
        /// code as 住房建设.
        /// </summary>
        private string GetProjectDepartmentId (string department)
        {
            /*
             * 住房建设 68 
             * 水利工程 69 
             * 交通运输 71
             * 铁路建设 70
             * 能源基建 72
             * 节能环保 73
             */
            switch (department)
            {
                case "住房建设": return "68";
                case "水利工程": return "69";
                case "交通运输": return "71";
                case "铁路建设": return "70";
                case "能源基建": return "72";
                case "节能环保": return "73";
                default: return "68";
            }
        }

        /// <summary>
        /// Maps CorpType to the participant codes listed below, so 1 gives "180" and 6 gives "179".
        /// Types 10 and 11 both give "186", and 8, 9 and unlisted types give "188". In this class
        /// it is called only from the branch that excludes types 8 and 9.
        /// </summary>
        private string GetParticipantCorpType (long type)
        {
            /* 
             * 180	勘察企业
             * 181	设计企业
             * 182	施工企业
             * 183	施工图审查企业
             * 184	监理企业
             * 185	工程质量检测机构
             * 186	劳务企业
             * 187	劳务分包企业（废弃）
             * 188	其他企业
             * 179	施工总承包企业
             */
            switch (type)
            {
                case 1: return "180";
                case 2: return "181";
                case 3: return "182";
                case 4: return "183";
                case 5: return "184";
                case 6: return "179";
                case 7: return "185";
                case 8: return "188";
                case 9: return "188";
                case 10: return "186";
                case 11: return "186";
                default: return "188";
            }
        }
    }
}
