// Stand-in for Volo.Abp.Settings (not served here).
using System.Collections.Generic;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;

namespace Volo.Abp.Settings;

/// <summary>
/// Unlike ABP's, this context lacks GetOrNull and GetAll.
/// </summary>
public interface ISettingDefinitionContext
{
    void Add(SettingDefinition definition);
}

public interface ISettingDefinitionProvider
{
    void Define(ISettingDefinitionContext context);
}

public abstract class SettingDefinitionProvider : ISettingDefinitionProvider, ITransientDependency
{
    public abstract void Define(ISettingDefinitionContext context);
}

/// <summary>
/// Here every parameter is required and every property is read-only, unlike ABP's defaults and
/// setters.
/// </summary>
public class SettingDefinition(string name, string defaultValue, LocalizableString displayName,
    LocalizableString description, bool isVisibleToClients, bool isInherited)
{
    public string Name { get; } = name;
    public string DefaultValue { get; } = defaultValue;
    public LocalizableString DisplayName { get; } = displayName;
    public LocalizableString Description { get; } = description;
    public bool IsVisibleToClients { get; } = isVisibleToClients;
    public bool IsInherited { get; } = isInherited;
    public Dictionary<string, object> Properties { get; } = new();
}

public class SettingDefinitionManager : ISettingDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, SettingDefinition> _definitions = new();

    public SettingDefinitionManager(IEnumerable<ISettingDefinitionProvider> providers)
    {
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
    }

    public void Add(SettingDefinition definition) => _definitions[definition.Name] = definition;

    public SettingDefinition GetOrNull(string name) => _definitions.GetValueOrDefault(name);
}
