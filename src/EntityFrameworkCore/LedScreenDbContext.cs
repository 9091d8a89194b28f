/*
 * Maps the client, node, record and history sets, prefixing every table name, setting one schema,
 * and storing each extra-property dictionary as a JSON text column.
 */
using System.Linq;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Volo.Abp.Data;
using Zalvotia.Ics.LedScreen.Infos;
using Zalvotia.Ics.LedScreen.Records;

namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

/// <summary>
/// The host registers it with its provider and connection string.
/// </summary>
public class LedScreenDbContext(DbContextOptions<LedScreenDbContext> options) : DbContext(options)
{
    public DbSet<LedScreenClient> Clients { get; set; }
    public DbSet<LedScreenClientNode> ClientNodes { get; set; }
    public DbSet<LedScreenRecord> Records { get; set; }
    public DbSet<LedScreenRecordHistory> RecordHistories { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var entity in modelBuilder.Model.GetEntityTypes().ToList())
        {
            // Example: the Records set's default table name becomes DbTablePrefix followed by
            // Records.
            entity.SetTableName(LedScreenDbProperties.DbTablePrefix + entity.GetTableName());
            entity.SetSchema(LedScreenDbProperties.DbSchema);
            if (typeof(IHasExtraProperties).IsAssignableFrom(entity.ClrType))
            {
                // Snapshots by JSON round trip and compares JSON text, so in-place edits such as
                // setting Text are detected on save; comparing the same dictionary by reference
                // would miss them.
                modelBuilder.Entity(entity.ClrType).Property<ExtraPropertyDictionary>(nameof(IHasExtraProperties.ExtraProperties))
                    .HasConversion(v => ToJson(v), v => FromJson(v), new ValueComparer<ExtraPropertyDictionary>(
                        (a, b) => ToJson(a) == ToJson(b), v => ToJson(v).GetHashCode(), v => FromJson(ToJson(v))));
            }
        }
    }

    private static string ToJson(ExtraPropertyDictionary value) => JsonSerializer.Serialize(value);

    /// <summary>
    /// Values come back as JsonElement rather than their original types, so readers call ToString
    /// to get text.
    /// </summary>
    private static ExtraPropertyDictionary FromJson(string json) => JsonSerializer.Deserialize<ExtraPropertyDictionary>(json);
}
