/*
 * Repository contract for node records, adding a lookup by node id plus a fetch and a removal
 * keyed by device number and node code.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.LedScreen.Records;

public interface ILedScreenRecordRepository : IRepository<LedScreenRecord, Guid>
{
    Task<LedScreenRecord> GetByNodeIdAsync(Guid nodeId);
    Task<LedScreenRecord> GetCacheAsync(string deviceNo, string nodeCode);
    Task RemoveCacheAsync(string deviceNo, string nodeCode);
}
