/*
 * Empty ABP module; the tests expect it among the loaded modules.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.LedScreen;

public class LedScreenDomainSharedModule : AbpModule
{

}
