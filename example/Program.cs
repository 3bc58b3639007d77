// The host's part, and no more: builds the container as the back end that loads providers does,
// creates the JZ provider through AddUpstreamServices and runs one job on the given input.
using DotNetCore.CAP;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Stubs;
using System;
using System.Collections.Generic;
using System.IO;
using VelraTro.Security.Abstractions;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Labor;

// With the build output as content root, configuration files beside the binary are found whatever
// the working directory.
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Services.AddSingleton<ICapPublisher, LogCapPublisher>();
builder.Services.AddUpstreamServices(builder.Configuration);
var app = builder.Build();

var strategy = app.Services.GetRequiredService<IPushStrategy>();
// Get gives null when there is no JZ section, and that null is passed to every call.
var auth = builder.Configuration.GetSection("JZ").Get<AuthInfo>();
// A missing file throws. A file holding only JSON null yields null.
T Read<T>(string file) => JsonConvert.DeserializeObject<T>(File.ReadAllText(file));

// items stays null except for project and personnel, whose input lists are printed again after the
// push result.
object flag, items = null;
// Fewer than two arguments select null and print the usage with exit code 1. "query X" also falls
// through, because the query case needs three arguments.
switch (args.Length > 1 ? args[0] : null)
{
    case "project":
        var projects = Read<List<PushProjectRequest>>(args[1]);
        (flag, items) = (await strategy.PushProjectAsync(projects, auth), projects);
        break;
    case "personnel":
        var personnel = Read<List<PushPersonnelRequest>>(args[1]);
        (flag, items) = (await strategy.PushPersonnelAsync(personnel, auth), personnel);
        break;
    case "attend":
        flag = await strategy.PushAttendAsync(Read<AttendanceItem>(args[1]), auth);
        break;
    case "salary":
        flag = await strategy.PushSalaryAsync(Read<List<PushSalaryRequest>>(args[1]), auth);
        break;
    case "query" when args.Length > 2:
        // Parsing ignores case, so "team" gives SyncItemType.Team. An unknown name throws
        // ArgumentException.
        var result = new PushRequestResult { RequestSerialNo = args[1], ItemType = Enum.Parse<SyncItemType>(args[2], true), ProviderName = "JZ" };
        flag = await strategy.QueryExecuteResultAsync(new QueryExecuteResultRequest { Auth = auth, RequestResult = result });
        break;
    default:
        Console.Error.WriteLine("usage: project FILE | personnel FILE | attend FILE | salary FILE | query REQUESTCODE Team|Personnel");
        return 1;
}

// Disposing flushes the console log before the result is printed.
await app.DisposeAsync();
// flag is a bool for the four push jobs and a PushExecuteResult for a query.
Console.WriteLine(JsonConvert.SerializeObject(flag, Formatting.Indented));
if (null != items) Console.WriteLine(JsonConvert.SerializeObject(items, Formatting.Indented));
return 0;
