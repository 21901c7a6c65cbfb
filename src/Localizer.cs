using System.Collections.Generic;

/// <summary>
/// Looks up the program's user-interface strings by key.
/// </summary>
internal static class Localizer
{
    private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
    {
    };

    public static string C(string key)
    {
        string value;
        return strings.TryGetValue(key, out value) ? value : key;
    }

    public static string Get(string key)
    {
        return C(key);
    }

    public static string GetText(string key)
    {
        return C(key);
    }

    public static string GetString(string key)
    {
        return C(key);
    }
}
