/*
 * Adds a Dictionary lookup that returns default(TValue), such as null or 0, for an absent key.
 */
using System.Collections.Generic;

/// <summary>
/// 字典扩展 没有该key时返回默认值
/// </summary>
public static class DictionaryExtension
{
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        TValue value;
        dict.TryGetValue(key, out value);
        return value;
    }
}
