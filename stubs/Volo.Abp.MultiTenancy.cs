// Stand-in for Volo.Abp.MultiTenancy (not served here).
namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant { }
