/*
 * Holds the shared database naming settings and column length limits; prefix and schema stay
 * settable, and a null schema keeps the database default.
 */
namespace Zalvotia.Ics.LedScreen;

public static class LedScreenDbProperties
{
    public static string DbTablePrefix { get; set; } = "Ics";

    public static string? DbSchema { get; set; } = null;

    public const string ConnectionStringName = "LedScreen";

    public const int MaxLength_Code = 64;
    
    public const int MaxLength_Name = 256;
    
    public const int MaxLength_Text = 1024;
}
