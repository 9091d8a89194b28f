/*
 * Console tool that runs the LED screen module against SQLite, creating the schema when absent,
 * and prints the title setting's definition. Given a device number and node code, it prints that
 * node's record through the repository cache. Given text as well, it first stores the text as the
 * node's record plus a history row, then drops the cache entry so the read sees it.
 */
using System;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Zalvotia.Ics.LedScreen;
using Zalvotia.Ics.LedScreen.EntityFrameworkCore;
using Zalvotia.Ics.LedScreen.Enums;
using Zalvotia.Ics.LedScreen.Infos;
using Zalvotia.Ics.LedScreen.Records;

using var app = await AbpApplicationFactory.CreateAsync<LedScreenExampleModule>();
await app.InitializeAsync();
var services = app.ServiceProvider.CreateScope().ServiceProvider;
var db = services.GetRequiredService<LedScreenDbContext>();
await db.Database.EnsureCreatedAsync();

// GetOrNull gives null for an unknown name, so the printing below needs a loaded module to define
// this setting.
var setting = services.GetRequiredService<SettingDefinitionManager>().GetOrNull("Ics.LedScreen.HNTPHBBSPTitles");
var localizer = services.GetRequiredService<IStringLocalizerFactory>();
Console.WriteLine($"{setting.Name} = {setting.DefaultValue}: {setting.DisplayName.Localize(localizer)}"
    + $" ({setting.Description.Localize(localizer)})");
if (args.Length < 2)
{
    return;
}

var (deviceNo, nodeCode) = (args[0], args[1]);
var repository = services.GetRequiredService<ILedScreenRecordRepository>();
// Example: the arguments D1 N1 Hello store Hello for node N1 of device D1, creating the client and
// node when they are missing.
if (args.Length > 2)
{
    var node = await db.ClientNodes.FirstOrDefaultAsync(x => x.Code == nodeCode && x.Client.Code == deviceNo);
    // An existing node's record is instead fetched tracked and edited in place, which
    // SaveChangesAsync detects through the context's JSON value comparer.
    if (node == null)
    {
        var client = await db.Clients.FirstOrDefaultAsync(x => x.Code == deviceNo)
            ?? new LedScreenClient(Guid.NewGuid(), null, deviceNo, deviceNo, 1, null, LedScreenClientType.Default);
        node = new LedScreenClientNode(Guid.NewGuid(), null, client.Id, client, nodeCode, nodeCode, null);
        // Adding the record also tracks the new node and, if one was created, the new client, so
        // one save inserts all three.
        db.Add(new LedScreenRecord(Guid.NewGuid(), null, null, DateTime.Now, node.Id, node,
            new ExtraPropertyDictionary { ["Text"] = args[2] }));
    }
    else
    {
        (await repository.GetByNodeIdAsync(node.Id)).ExtraProperties["Text"] = args[2];
    }

    db.Add(new LedScreenRecordHistory(Guid.NewGuid(), null, null, DateTime.Now, node.Id, node,
        new ExtraPropertyDictionary { ["Text"] = args[2] }));
    await db.SaveChangesAsync();
    await repository.RemoveCacheAsync(deviceNo, nodeCode);
    Console.WriteLine($"History rows: {await db.RecordHistories.CountAsync(x => x.NodeId == node.Id)}");
}

var record = await repository.GetCacheAsync(deviceNo, nodeCode);
Console.WriteLine($"Record {record.Id}: {JsonSerializer.Serialize(record.ExtraProperties)}");

[DependsOn(typeof(LedScreenDomainModule))]
public class LedScreenExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Falls back to a LedScreen.db file in the working directory when no connection string is
        // configured.
        var connectionString = context.Services.GetConfiguration()
            .GetConnectionString(LedScreenDbProperties.ConnectionStringName) ?? "Data Source=LedScreen.db";
        context.Services.AddDbContext<LedScreenDbContext>(options => options.UseSqlite(connectionString));
    }
}
