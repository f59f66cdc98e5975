/*
 * Builds an item table at Awake. Inspector sprites are indexed by name, then the ItemInfoList JSON
 * resource is parsed, and each item gets its icon sprite by name and is stored by ID. _instance
 * holds the last instance to run Awake.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 物品管理脚本
/// </summary>
public class ItemManager : MonoBehaviour {
    public static ItemManager _instance;

    /// <summary>
    /// 储存Icon图标的图片和名称
    /// </summary>
    private Dictionary<string, Sprite> iconDic = new Dictionary<string, Sprite>();
    private Dictionary<int, Item> itemDictionary = new Dictionary<int, Item>();
    public Sprite[] itemIconArray;

    private void Awake()
    {
        _instance = this;
        // Icons must be indexed before items load, since InitItem looks up each item's sprite in
        // iconDic.
        InitIcon();
        InitItem();
    }

    /// <summary>
    /// 初始化物品信息列表
    /// </summary>
    private void InitItem()
    {
        //读取json文本转换成字符串
        TextAsset itemTextAsset = Resources.Load<TextAsset>("ItemInfoList");
        //把json对象转换成JsonObjectItemInfoList类
        JsonObjectItemInfoList jsonObject = JsonUtility.FromJson<JsonObjectItemInfoList>(itemTextAsset.text);
        //遍历返回来的数组中的实体 储存到字典中
        foreach (Item info in jsonObject.ItemInfoList)
        {
            //查找图片
            info.sprite = GetSprite(info.Icon);
            // Dictionary.Add throws on a repeated ID, so item IDs in the JSON must be unique.
            itemDictionary.Add(info.ID, info);
        }
    }

    /// <summary>
    /// 初始化图标列表
    /// </summary>
    private void InitIcon()
    {
        foreach (var item in itemIconArray)
        {
            iconDic.Add(item.name, item);
        }
    }

    public Item GetItem(int id)
    {
        return itemDictionary.GetValue(id);
    }

    /// <summary>
    /// 获取入参图标名称的图标对象
    /// </summary>
    /// <param name="spritename"></param>
    /// <returns></returns>
    private Sprite GetSprite(string spritename)
    {
        return iconDic.GetValue(spritename);
    }
}
