using System.Collections.Generic;

/// <summary>
/// Looks up the program's user-interface strings by key.
/// </summary>
internal static class Localizer
{
    private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
    {
        // data sources
        { "᩸ᕑᓆ⑔ᚘᛚ⏖ᦴ", "Data sources: " },
        // mapping (field mapping page)
        { "Ufeez1kuz9uyzyk8zCy/yybu", "Output fields of the source" },
        { "Ufeez1kuz9uyzyk8zCy/yyZuyV74iusn2rs+pKpC/gx1ZMrxTDOV6w8NQd8zBU3hoko=", "Field group" },
        { "Ufeez1kuz9uyzyk8zCy/yyZuyd3LEVLpIzd+lJh+aKSi44PQl6TyKRhvhwUf0EYN8f1awWgwbSs=", "Rolled up: the group uses the fields of the group above" },
        { "Ufeez1kuz9uyzyk8zCy/yyZuyWJfaBAKRMncJ7lEFEY4Y/jksL2UGm3S+AYUJBBiGbmgRBBg8ls=", "The group has fields" },
        { "UebCXDLctgQEp1tgqAyHtzH8PA+6WDRmFUYMxjx1v5PW", "Save mapping (" },
        { "UebCXDLctgQEp1tgqAyHtzH8PA+6", ")" },
        { "EqIYSJ8qFWgK2m9BP7+n2zyF", "Tahoma" },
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
