/*
 * Registers one setting under Ics.LedScreen that clients can read and that is inherited, with the
 * default "True" from true.ToString() and a localized display name and description.
 */
using Zalvotia.Ics.LedScreen.Localization;
using Zalvotia.Ics.SettingUi.Settings;
using Volo.Abp.Localization;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.LedScreen.Settings;

public class LedScreenSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
        context.AddTextSettingDefinition("Ics.LedScreen",
            new SettingDefinition("Ics.LedScreen.HNTPHBBSPTitles", true.ToString(),
                L("Setting:HNTPHBBSPTitles"), L("Setting:HNTPHBBSPTitlesDescription"),
                isVisibleToClients: true, isInherited: true));
    }

    /// <summary>
    /// Creates keys resolved against LedScreenResource, so both setting texts need entries there.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<LedScreenResource>(name);
    }
}
