/*
 * Tenant-scoped entity that ties an extra-property payload to one node and carries only
 * last-modification audit fields, which ABP's auditing fills on update, with no creation fields.
 */
using System;
using Zalvotia.Ics.LedScreen.Infos;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecord : Entity<Guid>, IMultiTenant, IHasExtraProperties, IModificationAuditedObject
{
    public Guid? TenantId { get; set; }

    public Guid? LastModifierId { get; set; }
    public DateTime? LastModificationTime { get; set; }
    
    public Guid NodeId { get; set; }
    public LedScreenClientNode Node { get; set; }

    /// <summary>
    /// The protected setter means the dictionary is set only through the constructor, and the
    /// parameterless path leaves it unset.
    /// </summary>
    public virtual ExtraPropertyDictionary ExtraProperties { get; protected set; }
    
    protected LedScreenRecord() { }

    public LedScreenRecord(
        Guid id,
        Guid? tenantId,
        Guid? lastModifierId,
        DateTime? lastModificationTime,
        Guid nodeId,
        LedScreenClientNode node,
        ExtraPropertyDictionary extraProperties)
        : base(id)
    {
        TenantId = tenantId;
        LastModifierId = lastModifierId;
        LastModificationTime = lastModificationTime;
        NodeId = nodeId;
        Node = node;
        ExtraProperties = extraProperties;
    }
    
    /// <summary>
    /// Builds an instance through the protected constructor, so no id, node or extra properties are
    /// set.
    /// </summary>
    public static LedScreenRecord GetEmpty() => new();
}
