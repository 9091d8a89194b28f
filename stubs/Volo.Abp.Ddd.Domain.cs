// Stand-in for Volo.Abp.Ddd.Domain (not served here).
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddMemoryCache();
        }
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; protected set; }

        protected Entity() { }

        protected Entity(TKey id) => Id = id;
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// ABP's FullAuditedEntity has audit properties such as CreationTime and IsDeleted; this stub
    /// adds none.
    /// </summary>
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>
    {
        protected FullAuditedEntity() { }

        protected FullAuditedEntity(TKey id) : base(id) { }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class { }
}
