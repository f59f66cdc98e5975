/// <summary>
/// 物品信息列表的json对象
/// </summary>
public class JsonObjectItemInfoList {
    /// <summary>
    /// JsonUtility fills this field only if its name matches the JSON key ItemInfoList.
    /// </summary>
    public Item[] ItemInfoList;
}
