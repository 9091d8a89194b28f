/*
 * Reads LED screen records, either tracked by node id or untracked through a memory cache keyed by
 * device number and node code. A cached entry, including the empty record for a missing row, stays
 * until RemoveCacheAsync drops it.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.LedScreen.Records;

namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class EfCoreLedScreenRecordRepository(LedScreenDbContext dbContext, IMemoryCache cache)
    : ILedScreenRecordRepository, ITransientDependency
{
    public Task<LedScreenRecord> GetByNodeIdAsync(Guid nodeId)
    {
        // The result is tracked, so edits to it are saved by SaveChanges; it is null when the node
        // has no record.
        return dbContext.Records.FirstOrDefaultAsync(x => x.NodeId == nodeId);
    }

    public async Task<LedScreenRecord> GetCacheAsync(string deviceNo, string nodeCode)
    {
        return await cache.GetOrCreateAsync(CacheKey(deviceNo, nodeCode), async _ =>
            await dbContext.Records.AsNoTracking()
                .FirstOrDefaultAsync(x => x.Node.Code == nodeCode && x.Node.Client.Code == deviceNo)
            ?? LedScreenRecord.GetEmpty());
    }

    public Task RemoveCacheAsync(string deviceNo, string nodeCode)
    {
        cache.Remove(CacheKey(deviceNo, nodeCode));
        return Task.CompletedTask;
    }

    private static object CacheKey(string deviceNo, string nodeCode) => (nameof(LedScreenRecord), deviceNo, nodeCode);
}
