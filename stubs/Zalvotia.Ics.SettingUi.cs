// Stand-in for the setting-UI module Zalvotia.Ics.SettingUi (not served here).
using Volo.Abp.Modularity;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.SettingUi
{
    public class SettingUiDomainModule : AbpModule { }
}

namespace Zalvotia.Ics.SettingUi.Settings
{
    public static class SettingDefinitionContextExtensions
    {
        public static void AddTextSettingDefinition(this ISettingDefinitionContext context, string group,
            SettingDefinition definition)
        {
            definition.Properties["Group"] = group;
            definition.Properties["Type"] = "Text";
            context.Add(definition);
        }
    }
}
