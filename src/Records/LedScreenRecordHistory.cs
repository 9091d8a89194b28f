/*
 * Tenant-scoped entity that ties an extra-property payload to one node along with creator and
 * creation time, the creation-stamped counterpart to LedScreenRecord, which carries modification
 * fields instead.
 */
using System;
using Zalvotia.Ics.LedScreen.Infos;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecordHistory : Entity<Guid>, IMultiTenant, IHasExtraProperties, IMayHaveCreator, IHasCreationTime
{
    public Guid? TenantId { get; set; }
    
    public Guid? CreatorId { get; set; }
    public DateTime CreationTime { get; set; }
    
    public Guid NodeId { get; set; }
    public LedScreenClientNode Node { get; set; }

    public virtual ExtraPropertyDictionary ExtraProperties { get; protected set; }

    /// <summary>
    /// Protected for ORM materialization, and it leaves ExtraProperties unset.
    /// </summary>
    protected LedScreenRecordHistory() { }

    public LedScreenRecordHistory(
        Guid id,
        Guid? tenantId,
        Guid? creatorId,
        DateTime creationTime,
        Guid nodeId,
        LedScreenClientNode node,
        ExtraPropertyDictionary extraProperties)
        : base(id)
    {
        // Unlike LedScreenRecord, the creation fields are passed in explicitly alongside the node
        // and payload.
        TenantId = tenantId;
        CreatorId = creatorId;
        CreationTime = creationTime;
        NodeId = nodeId;
        Node = node;
        ExtraProperties = extraProperties;
    }
}
