/*
 * Defines a tenant-scoped, fully audited node that belongs to one display terminal, linked both by
 * the ClientId foreign key and by the Client navigation property, with name, code and remark
 * lengths following the LedScreenDbProperties limits.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClientNode : FullAuditedEntity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    
    /// <summary>
    /// ClientId and Client are set independently, so callers must keep them pointing at the same
    /// terminal.
    /// </summary>
    public Guid ClientId { get; set; }

    public LedScreenClient Client { get; set; }

    /// <summary>
    /// 驱动名称
    /// </summary>
    [MaxLength(LedScreenDbProperties.MaxLength_Name)]
    public string Name { get; set; }

    /// <summary>
    /// 驱动编号
    /// </summary>
    [MaxLength(LedScreenDbProperties.MaxLength_Code)]
    public string Code { get; set; }

    /// <summary>
    /// 驱动备注
    /// </summary>
    [MaxLength(LedScreenDbProperties.MaxLength_Text)]
    public string Remark { get; set; }

    /// <summary>
    /// Protected so that only the ORM materializes instances this way.
    /// </summary>
    protected LedScreenClientNode()
    {
        
    }
    
    public LedScreenClientNode(
        Guid id,
        Guid? tenantId,
        Guid clientId,
        LedScreenClient client,
        string name,
        string code,
        string remark)
        : base(id)
    {
        // All arguments are stored unchanged, and the node count on the terminal is not updated
        // here.
        TenantId = tenantId;
        ClientId = clientId;
        Client = client;
        Name = name;
        Code = code;
        Remark = remark;
    }
}
