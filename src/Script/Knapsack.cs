/*
 * Runs an inventory where each picked-up item gets a slot made from a prefab under ItemBg, and
 * only the current slot is active. GetItemByID adds a slot, hides the previous one, selects the
 * new one, briefly shows its localized name and saves. EquipItem toggles whether the current item
 * is selected, and UseItem or UseAndDestroy let other code consume that item. The top and bottom
 * buttons cycle through the slots with wraparound. Item ids are stored in PlayerPrefs under
 * "Itemlist" after each change, on pause and on quit, and are loaded in Start when
 * GameManager.save is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 控制背包逻辑
/// </summary>

public class Knapsack : MonoBehaviour
{
    //控制背包格子
    private Transform itemBg;
    //背包中道具格子集合
    private List<ItemUI> itemList = new List<ItemUI>();
    //当前格子
    private ItemUI curItem;
    
    //单例
    public static Knapsack Instance;
    //格子预制体
    public GameObject itemUIPrefab;
    //是否被点击
    private bool isClick;
    //名字显示
    private Text nameText;
    private Color textColor;
    /// <summary>
    /// Stays false until Start has loaded the saved list, so a pause before then does not overwrite
    /// the stored ids with an empty list.
    /// </summary>
    private bool isStart;
    private void Awake()
    {
        Instance = this;
        itemBg = transform.Find("ItemBg");
        nameText = transform.Find("NameText").GetComponent<Text>();
        textColor = nameText.color;
    }

    private void Start()
    {
        if (GameManager.save)
        {
            LoadItemlist();
        }
        //设置字体
        LocalizationManager.Instance.SetFont(nameText);
        isStart = true;
    }

    private void Update()
    {
        //删除plyerpres
        if(Input.GetKeyDown(KeyCode.K))
        {
            // Pressing K erases every PlayerPrefs key, including the saved item list and
            // collection state.
            PlayerPrefs.DeleteAll();
        }
    }
    private void OnApplicationPause()
    {
        if (isStart)
        {
            SaveItemlist();
        }
    }
    private void OnApplicationQuit()
    {
        SaveItemlist();
    }
    //清除
    public void Clear()
    {
        //清除当前格子
        curItem = null;
        isClick = false;
        //循环调用Destroy
        foreach(var item in itemList)
        {
            Destroy(item.gameObject);
        }
        //清空集合
        itemList.Clear();
    }
    
    //道具被点击
    public void EquipItem()
    {
        AudioManager.Instance.GetPlayByName("click2");
        // The click sound plays even when the inventory is empty.
        if (curItem == null)
        {
            return;
        }
        // Each press toggles selection: the first press outlines the item and shows its name, the
        // next one removes the outline.
        isClick = !isClick;
        if (isClick)
        {
            curItem.ShowOutLine();
            
            StopAllCoroutines();
            StartCoroutine(ShowNameText(curItem.item.nameKey));
        }
        else
        {
            curItem.HideOutLine();
        }
    }

    /// <summary>
    /// 通过id获取道具
    /// </summary>
    /// <param name="id"></param>
    public void GetItemByID(int id)
    {
        //克隆预制体
        GameObject obj = Instantiate(itemUIPrefab,itemBg,false);
        ItemUI itemui = obj.GetComponent<ItemUI>();
        
        //获取的格子的脚本
        itemui.SetId(id);
        //将该格子加入集合
        itemList.Add(itemui);
        //当前的格子不为空的情况 当前的格子隐藏
        if (curItem != null)
        {
            curItem.HideOutLine();
            // The previous slot stays in itemList but is deactivated, so only the newest slot is
            // visible.
            curItem.gameObject.SetActive(false);
        }
        curItem = itemui;
        isClick = false;
        //增加个缩放动画
        obj.transform.DOScale(0.75f, 0.2f).SetLoops(4, LoopType.Yoyo);
        StopAllCoroutines();
        StartCoroutine(ShowNameText(itemui.item.nameKey));
        SaveItemlist();
    }

    IEnumerator ShowNameText(string key)
    {
        string context = LocalizationManager.Instance.GetValue(key);
        nameText.text = context;
        // Restores full alpha first, because an earlier fade may have been stopped partway.
        nameText.color = textColor;
        nameText.gameObject.SetActive(true);
        // The name stays for 1 second and then fades by 0.04 alpha per frame, about 25 frames from
        // full opacity.
        yield return new WaitForSeconds(1f);
        while (nameText.color.a > 0)
        {
            nameText.color -= new Color(0, 0, 0, 0.04f);
            yield return new WaitForEndOfFrame();
        }
        nameText.gameObject.SetActive(false);
    }

    //清除当前的item
    public void DestroyCurItem()
    {
        if (curItem == null)
        {
            return;
        }
        ItemUI item = curItem;
        isClick = false;
        //切换到下一个格子
        int index = itemList.IndexOf(curItem);
        // Moves to the next slot and wraps around: with 3 slots and the current one at index 2,
        // index becomes 3, which equals Count, so it resets to 0.
        index++;
        if (index == itemList.Count)
        {
            index = 0;
        }
        //如果列表中有可以切换的格子
        if(itemList.Count != 0)
        {
            curItem = itemList[index];
            curItem.gameObject.SetActive(true);
        }
        
        // The old slot is removed only after its successor is chosen, because the index above
        // depends on its position in the list.
        itemList.Remove(item);
        Destroy(item.gameObject);
        SaveItemlist();
    }
    

    /// <summary>
    /// 判断是否使用该道具
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool UseItem(int id)
    {
        //被点击且点击的栏是该道具
        if (isClick)
        {
            // An item counts as used only when it is both selected by EquipItem and has the
            // requested id.
            if (id == curItem.id)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 使用该道具并销毁
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool UseAndDestroy(int id)
    {
        if (UseItem(id))
        {
            DestroyCurItem();
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 判断是否拥有id道具
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool FindItemById(int id)
    {
        foreach(var item in itemList)
        {
            if(item.id == id)
            {
                return true;
            }
        }
        return false;
    }

    //保存背包的道具
    private void SaveItemlist()
    {
        string id = string.Empty;
        
        foreach(var item in itemList)
        {
            // Each id is followed by a comma, so ids 3 and 5 are saved as "3,5,".
            id += item.id;
            id += ",";
        }
        //将字符串在本地保存
        PlayerPrefs.SetString("Itemlist", id);

    }

    private void LoadItemlist()
    {
        string id = PlayerPrefs.GetString("Itemlist");
        // An empty string means nothing has been saved yet, so no slots are created.
        if (id == string.Empty)
            return;
        //分割
        string[] ids = id.Split(',');
        //添加每个ids获得道具
        //因为split的结果最后会空一个  所以遍历不能取到最后一个
        for (int i = 0; i < ids.Length - 1; i++)
        {
            // Each GetItemByID call also saves the partial list; the last call saves the complete
            // list again.
            GetItemByID(int.Parse(ids[i]));
        }

    }
    public void OnClickTopButton()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (itemList.Count <= 0)
            return;
        curItem.HideOutLine();
        //点击状态为false
        isClick = false;
        //当前格子的id
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        // Moves to the previous slot and wraps around: from index 0 with 3 slots it goes to index
        // 2.
        index--;
        if(index == -1)
        {
            index = itemList.Count - 1;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }
    public void OnClickBottomButton()
    {
        AudioManager.Instance.GetPlayByName("click2");
        if (itemList.Count <= 0)
            return;
        curItem.HideOutLine();
        //点击状态为false
        isClick = false;
        //当前格子的id
        int index = itemList.IndexOf(curItem);
        curItem.gameObject.SetActive(false);
        index++;
        if (index == itemList.Count)
        {
            index = 0;
        }
        curItem = itemList[index];
        curItem.gameObject.SetActive(true);
    }
}
