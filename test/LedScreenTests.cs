/*
 * Tests run the LED screen module on an in-memory SQLite database, with a fresh application and
 * database for each test, since xUnit builds a new class instance per test. They check the loaded
 * module set, the title setting's definition, tracked and cached record reads, and that entities
 * round-trip through the prefixed tables with their JSON extra properties.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Xunit;
using Zalvotia.Ics.LedScreen.EntityFrameworkCore;
using Zalvotia.Ics.LedScreen.Enums;
using Zalvotia.Ics.LedScreen.Infos;
using Zalvotia.Ics.LedScreen.Records;
using Zalvotia.Ics.SettingUi;

namespace Zalvotia.Ics.LedScreen.Tests;

[DependsOn(typeof(LedScreenDomainModule))]
public class LedScreenTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // An in-memory SQLite database lives only while its connection is open, so the connection
        // is opened here and the DbContext is given the connection itself rather than a connection
        // string.
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        context.Services.AddDbContext<LedScreenDbContext>(options => options.UseSqlite(connection));
    }
}

public class LedScreenTests : IDisposable
{
    private readonly IAbpApplicationWithInternalServiceProvider _app = AbpApplicationFactory.Create<LedScreenTestModule>();
    private readonly LedScreenDbContext _db;
    private readonly ILedScreenRecordRepository _repository;

    public LedScreenTests()
    {
        _app.Initialize();
        // The context and the repository come from one scope, so the repository's reads share the
        // test's DbContext and its change tracker.
        var services = _app.ServiceProvider.CreateScope().ServiceProvider;
        _db = services.GetRequiredService<LedScreenDbContext>();
        _repository = services.GetRequiredService<ILedScreenRecordRepository>();
        _db.Database.EnsureCreated();
    }

    /// <summary>
    /// Adding the record also inserts its new node and client; the returned record stays tracked.
    /// </summary>
    private LedScreenRecord Store(string deviceNo, string nodeCode, string text)
    {
        var client = new LedScreenClient(Guid.NewGuid(), null, "Gate", deviceNo, 1, null, LedScreenClientType.Default);
        var node = new LedScreenClientNode(Guid.NewGuid(), null, client.Id, client, "Lane", nodeCode, null);
        var record = new LedScreenRecord(Guid.NewGuid(), null, null, DateTime.Now, node.Id, node,
            new ExtraPropertyDictionary { ["Text"] = text });
        _db.Add(record);
        _db.SaveChanges();
        return record;
    }

    public void Dispose() => _app.Dispose();

    [Fact]
    public void Start_LoadsTheModuleAndItsDependencies()
    {
        // Except leaves any expected module that did not load, so an empty result means all four
        // were loaded.
        Assert.Empty(new[] { typeof(LedScreenDomainModule), typeof(AbpDddDomainModule), typeof(LedScreenDomainSharedModule),
            typeof(SettingUiDomainModule) }.Except(_app.Modules.Select(m => m.Type)));
    }

    [Fact]
    public void TitleSetting_IsDefinedAsLocalizedTextSetting()
    {
        var setting = _app.ServiceProvider.GetRequiredService<SettingDefinitionManager>()
            .GetOrNull("Ics.LedScreen.HNTPHBBSPTitles");
        var localizer = _app.ServiceProvider.GetRequiredService<IStringLocalizerFactory>();

        Assert.Equal("True", setting.DefaultValue);
        Assert.True(setting.IsVisibleToClients);
        Assert.True(setting.IsInherited);
        Assert.Equal("Ics.LedScreen", setting.Properties["Group"]);
        Assert.Equal("Text", setting.Properties["Type"]);
        Assert.Equal("HNTPHBBSP titles", setting.DisplayName.Localize(localizer));
        Assert.False(setting.Description.Localize(localizer).ResourceNotFound);
    }

    [Fact]
    public async Task GetByNodeId_GivesTheNodesRecordOrNull()
    {
        var stored = Store("D1", "N1", "Welcome");
        // Clearing the tracker makes the read below materialize a new instance from the stored
        // JSON instead of returning the tracked one.
        _db.ChangeTracker.Clear();

        var record = await _repository.GetByNodeIdAsync(stored.NodeId);

        Assert.Equal(stored.Id, record.Id);
        Assert.Equal("Welcome", record.ExtraProperties["Text"].ToString());
        Assert.Null(await _repository.GetByNodeIdAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task GetCache_KeepsTheRecordUntilRemoved()
    {
        // Both records use node N1, so the cache key must include the device number to pick D2's
        // record.
        Store("D1", "N1", "Other");
        var stored = Store("D2", "N1", "Welcome");
        Assert.Equal(stored.Id, (await _repository.GetCacheAsync("D2", "N1")).Id);

        (await _repository.GetByNodeIdAsync(stored.NodeId)).ExtraProperties["Text"] = "Closed";
        await _db.SaveChangesAsync();
        // The edit above changed the tracked instance, a different object from the untracked one
        // already cached, so the cached Text is still Welcome.
        Assert.Equal("Welcome", (await _repository.GetCacheAsync("D2", "N1")).ExtraProperties["Text"].ToString());

        await _repository.RemoveCacheAsync("D2", "N1");
        Assert.Equal("Closed", (await _repository.GetCacheAsync("D2", "N1")).ExtraProperties["Text"].ToString());
        // No D1/N2 row exists, so the repository gives the empty record, which is expected to
        // carry Guid.Empty as its Id.
        Assert.Equal(Guid.Empty, (await _repository.GetCacheAsync("D1", "N2")).Id);
    }

    [Fact]
    public void Storage_ReadsBackEveryEntityFromPrefixedTables()
    {
        var record = Store("D1", "N1", "Welcome");
        // Only the node id is set here; the Include below loads the node and client back from the
        // database.
        _db.Add(new LedScreenRecordHistory(Guid.NewGuid(), null, null, DateTime.Now, record.NodeId, null,
            record.ExtraProperties));
        _db.SaveChanges();
        _db.ChangeTracker.Clear();

        var history = _db.RecordHistories.Include(x => x.Node.Client).Single();
        Assert.Equal("Welcome", history.ExtraProperties["Text"].ToString());
        Assert.Equal("D1", history.Node.Client.Code);
        Assert.All(_db.Model.GetEntityTypes(), t => Assert.StartsWith("Ics", t.GetTableName()));
    }
}
