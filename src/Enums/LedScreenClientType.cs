/*
 * Client type whose only member, Default, is what the example and tests use.
 */
namespace Zalvotia.Ics.LedScreen.Enums;

public enum LedScreenClientType
{
    Default
}
