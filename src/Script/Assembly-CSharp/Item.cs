using UnityEngine;

/// <summary>
/// 物品信息 (json中的字段和图标)
/// </summary>
[System.Serializable]
public class Item
{
    /// <summary>
    /// The fields are public so a JSON parse can fill them by name.
    /// </summary>
    public int ID;
    public string Icon;
    public string nameKey;
    public Sprite sprite;
}
