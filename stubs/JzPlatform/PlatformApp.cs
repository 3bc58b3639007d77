// Stand-in for the JZ real-name platform: checks appid and the SHA-256 sign, reads the one object
// of `data`, checks the required fields and the projects, teams and workers it refers to, stores
// it and answers {code, message, requestcode, data}; code "0" is success.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace JzPlatform
{
    /// <summary>
    /// What the platform received: every accepted call, and the projects, teams and workers by id.
    /// </summary>
    public class PlatformStore
    {
        private int _sequence = 1000;

        public ConcurrentQueue<(string Method, JsonObject Data)> Received { get; } = new();

        public ConcurrentDictionary<string, JsonObject> Projects { get; } = new();

        public ConcurrentDictionary<string, JsonObject> Teams { get; } = new();

        /// <summary>
        /// Workers by id, their IDNUMBER decrypted.
        /// </summary>
        public ConcurrentDictionary<string, JsonObject> Workers { get; } = new();

        public ConcurrentDictionary<string, JsonObject> Answers { get; } = new();

        public string NextId() => Interlocked.Increment(ref _sequence).ToString();
    }

    public static class PlatformApp
    {
        private static readonly JsonSerializerOptions Readable = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private static readonly Dictionary<string, string[]> Required = new()
        {
            ["Project.Add"] = new[] { "NAME", "PROJECTTYPE", "STARTTIME", "ENDTIME", "CONTRACTPRICE", "GCPROCESS", "DEPARTMENTINDUSTRYID", "DISTRICTCODE", "LATLNG" },
            ["Corp.Upload"] = new[] { "SOCIALCREDITCODE", "NAME", "PROJECTCODE" },
            ["ProjectSubContractor.Add"] = new[] { "SOCIALCREDITCODE", "NAME", "PROJECTCODE", "BUILDERTYPE" },
            ["Team.Add"] = new[] { "PROJECTCODE", "SOCIALCREDITCODE", "MONITORNAME" },
            ["ProjectWorker.Add"] = new[] { "PROJECTCODE", "TEAMSYSNO", "NAME", "IDNUMBER", "PIC" },
            ["WorkerAttendance.Add"] = new[] { "PROJECTCODE", "TEAMSYSNO", "CONTRACTTYPE", "IDNUMBER", "STARTTIME" },
            ["Payroll.Add"] = new[] { "PROJECTCODE", "TEAMSYSNO", "CONTRACTTYPE", "IDNUMBER", "BELONGDATE", "PAYABLE", "REALPABLE" },
            ["AsyncHandleResult"] = new[] { "requestcode" },
        };

        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Services.AddSingleton<PlatformStore>();
            var app = builder.Build();
            app.UseStaticFiles();

            app.MapPost("/foreign/upload/check", async (HttpRequest request, PlatformStore store, IConfiguration config, ILogger<PlatformStore> logger) =>
            {
                var form = await request.ReadFormAsync();
                var method = form["method"].ToString();
                var answer = Handle(form, store, config["AppKey"], config["AppSecret"]);
                answer["requestcode"] = Guid.NewGuid().ToString("N");
                store.Answers[answer["requestcode"].ToString()] = answer;
                logger.LogInformation("{Method}: {Data} -> {Answer}", method, form["data"].ToString(), answer.ToJsonString(Readable));
                return Results.Text(answer.ToJsonString(Readable), "application/json", Encoding.UTF8);
            });

            return app;
        }

        private static JsonObject Handle(IFormCollection form, PlatformStore store, string appKey, string appSecret)
        {
            if (form["appid"] != appKey) return Error("1001", "应用不存在");
            if (form["sign"] != Sign(form, appSecret)) return Error("1002", "签名错误");

            var method = form["method"].ToString();
            JsonObject data;
            try
            {
                data = (JsonNode.Parse(form["data"].ToString()) as JsonArray)?.FirstOrDefault() as JsonObject;
            }
            catch (JsonException)
            {
                data = null;
            }
            if (null == data) return Error("1006", "data 须为含一个对象的 JSON 数组");
            if (!Required.TryGetValue(method, out var required)) return Error("1005", $"不支持的接口 {method}");

            var missing = required.FirstOrDefault(field => string.IsNullOrWhiteSpace(Text(data, field)));
            if (null != missing) return Error("1003", $"缺少必填字段 {missing}");

            if (method == "AsyncHandleResult")
            {
                return store.Answers.TryGetValue(Text(data, "requestcode"), out var earlier)
                    ? (JsonObject)earlier.DeepClone()
                    : Error("1004", "请求编号不存在");
            }

            if (method != "Project.Add" && !store.Projects.ContainsKey(Text(data, "PROJECTCODE"))) return Error("1004", "项目不存在");
            if (method != "Project.Add" && data.ContainsKey("TEAMSYSNO") && !store.Teams.ContainsKey(Text(data, "TEAMSYSNO"))) return Error("1004", "班组不存在");

            if (data.ContainsKey("IDNUMBER") && method != "Team.Add")
            {
                var idNumber = Decrypt(Text(data, "IDNUMBER"), appSecret);
                if (null == idNumber) return Error("1006", "证件号码无法解密");
                data["IDNUMBER"] = idNumber;
            }

            if (data.ContainsKey("CONTRACTTYPE") && method != "ProjectWorker.Add"
                && !(store.Workers.TryGetValue(Text(data, "CONTRACTTYPE"), out var worker) && Text(worker, "IDNUMBER") == Text(data, "IDNUMBER")))
            {
                return Error("1004", "人员不存在");
            }

            JsonObject result = null;
            switch (method)
            {
                case "Project.Add":
                    var projectCode = string.IsNullOrWhiteSpace(Text(data, "PROJECTCODE")) ? "P" + store.NextId() : Text(data, "PROJECTCODE");
                    store.Projects[projectCode] = data;
                    result = new JsonObject { ["PROJECTCODE"] = projectCode };
                    break;
                case "Team.Add":
                    var teamSysNo = store.NextId();
                    store.Teams[teamSysNo] = data;
                    result = new JsonObject { ["TEAMSYSNO"] = teamSysNo };
                    break;
                case "ProjectWorker.Add":
                    var workerId = store.NextId();
                    store.Workers[workerId] = data;
                    result = new JsonObject { ["CONTRACTTYPE"] = workerId };
                    break;
            }

            store.Received.Enqueue((method, data));
            return new JsonObject { ["code"] = "0", ["message"] = "成功", ["data"] = result };
        }

        private static JsonObject Error(string code, string message) => new() { ["code"] = code, ["message"] = message };

        private static string Text(JsonObject data, string field) => data[field]?.ToString();

        private static string Sign(IFormCollection form, string appSecret)
        {
            var text = string.Join("&", new[] { "appid", "data", "format", "iscompany", "method", "nonce", "timestamp", "version" }
                .Select(name => $"{name}={form[name]}")) + $"&appsecret={appSecret}";
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text.ToLower()))).ToLower();
        }

        /// <summary>
        /// AES-CBC with the UTF-8 app secret as key and its first 16 bytes as IV; null when it fails.
        /// </summary>
        private static string Decrypt(string cipherText, string appSecret)
        {
            try
            {
                using var aes = Aes.Create();
                aes.Key = Encoding.UTF8.GetBytes(appSecret);
                var plain = aes.DecryptCbc(Convert.FromBase64String(cipherText), aes.Key.Take(16).ToArray());
                return Encoding.UTF8.GetString(plain);
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return null;
            }
        }
    }
}
