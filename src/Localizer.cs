/// <summary>
/// The program's user-interface string routine: a plain stand-in. The program's own strings are hidden from a reader,
/// and each method returns one fixed placeholder whatever the key; nothing is decoded.
/// </summary>
internal static class Localizer
{
    private const string Placeholder = "?";

    public static string C(string key)
    {
        return Placeholder;
    }

    public static string Get(string key)
    {
        return Placeholder;
    }

    public static string GetText(string key)
    {
        return Placeholder;
    }

    public static string GetString(string key)
    {
        return Placeholder;
    }
}
