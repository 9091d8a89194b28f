/*
 * Defines the stored, tenant-scoped, fully audited entity for a display terminal, holding its
 * name, code, node count, remark and type, with string lengths capped by the shared limits in
 * LedScreenDbProperties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.LedScreen.Enums;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClient : FullAuditedEntity<Guid>, IMultiTenant
{

    public Guid? TenantId { get; set; }

    /// <summary>
    /// 显示终端名称
    /// </summary>
    [MaxLength(LedScreenDbProperties.MaxLength_Name)]
    public string Name { get; set; }

    /// <summary>
    /// 显示终端编号
    /// </summary>
    [MaxLength(LedScreenDbProperties.MaxLength_Code)]
    public string Code { get; set; }

    /// <summary>
    /// 显示终端节点总数
    /// </summary>
    public int NodeCount { get; set; }

    [MaxLength(LedScreenDbProperties.MaxLength_Text)]
    public string Remark { get; set; }

    /// <summary>
    /// 显示终端类型
    /// </summary>
    public LedScreenClientType ClientType { get; set; }

    /// <summary>
    /// The parameterless constructor is protected so the ORM can materialize rows, while
    /// application code must use the full constructor.
    /// </summary>
    protected LedScreenClient()
    {
        
    }

    public LedScreenClient(
        Guid id,
        Guid? tenantId,
        string name,
        string code,
        int nodeCount, 
        string remark,
        LedScreenClientType clientType)
        : base(id)
    {
        // Every value is assigned as given, without checks, and TenantId is the value ABP's
        // multi-tenant filter reads.
        TenantId = tenantId;
        Name = name;
        Code = code;
        NodeCount = nodeCount;
        Remark = remark;
        ClientType = clientType;
    }
}
