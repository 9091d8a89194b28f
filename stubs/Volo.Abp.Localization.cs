// Stand-in for Volo.Abp.Localization (not served here).
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

/// <summary>
/// ABP's class also exposes ResourceType and Name; this stub does not.
/// </summary>
public class LocalizableString(Type resourceType, string name)
{
    public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);

    public LocalizedString Localize(IStringLocalizerFactory factory) => factory.Create(resourceType)[name];
}
