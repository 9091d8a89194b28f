/*
 * Declares the domain module, so ABP loads the DDD, shared-domain and setting UI modules first.
 */
using Zalvotia.Ics.SettingUi;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.LedScreen;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(LedScreenDomainSharedModule),
    typeof(SettingUiDomainModule)
    )]
public class LedScreenDomainModule : AbpModule
{

}
