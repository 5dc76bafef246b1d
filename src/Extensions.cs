/*
 * Dictionary lookup that returns the given fallback, or the type default, when the key is missing.
 */
using System.Collections.Generic;

public static class Extensions
{
    public static TV GetValue<TK, TV>(this Dictionary<TK, TV> dic, TK key, TV defaultValue = default)
    {
        if (!dic.TryGetValue(key, out var v))
            return defaultValue;
        return v;
    }

}
