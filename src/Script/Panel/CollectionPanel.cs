/*
 * Shows a gallery of collectibles in a horizontal ScrollRect, with curNum as the index of the
 * focused entry. itemNumList holds 1 for each collected entry. Unlock tints the entry white and
 * saves, and ShowDes shows the localized name and description or a default text when the entry is
 * not collected. The state is saved under "collection" as one digit per entry and loaded in Awake
 * when GameManager.save is set. itemArray, itemNumList, deskeyArray and nameKeyArray are all
 * indexed by the same entry index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CollectionPanel : BasePanel
{
    //收集品对象
    public Transform[] itemArray;
    //收集状态数组
    public int[] itemNumList;
    private int curNum;

    public Text desText;
    public Text nameText;
    public string[] deskeyArray;
    public string[] nameKeyArray;

    public ScrollRect scrollRect;
    public Button leftButton;
    public Button rightButton;

    [Header("未收集时候显示的文字的key")]
    public string defulteKey;
    public float speed = 0.1f;

    protected override void Awake()
    {
        base.Awake();
        if (GameManager.save)
        {
            Load();
        }
    }
    private void Start()
    {
        LocalizationManager.Instance.SetFont(desText);
        LocalizationManager.Instance.SetFont(nameText);
        ShowDes();
    }

    private void OnApplicationQuit()
    {
        Save();
    }
    public void Unlock(int index)
    {
        Image image = itemArray[index].gameObject.GetComponent<Image>();
        image.color = Color.white;
        itemNumList[index] = 1;
        Save();
    }

    /// <summary>
    /// 判断是否收集到了
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsGetCollection(int index)
    {
        // Only the value 1 counts as collected; any other value counts as not collected.
        if (itemNumList[index] == 1)
        {
            return true;
        }
        return false;
    }

    public void RollSrollRect(bool isLeft)
    {
        AudioManager.Instance.GetPlayByName("click");
        // Ignores moves past either end, so curNum stays between 0 and the last index.
        if (isLeft && curNum == 0)
        {
            return;
        }
        if(!isLeft && curNum ==itemArray.Length-1)
        {
            return;
        }
        StartCoroutine(ScrollRectMove(isLeft));
    }

    private IEnumerator ScrollRectMove(bool isLeft)
    {
        //一步的长度
        float steplength = 1f / (itemArray.Length - 1);
        float startPos = scrollRect.horizontalNormalizedPosition;
        // Both buttons stay disabled until the move ends, so a new scroll cannot start during this
        // one.
        leftButton.interactable = false;
        rightButton.interactable = false;
        if (isLeft)
        {
            itemArray[curNum].localScale = new Vector3(0.5f,0.5f,0.5f);
            curNum--;

            float length = 0;
            while (length < steplength)
            {
                scrollRect.horizontalNormalizedPosition -= speed * Time.deltaTime;
                length += speed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            // The per-frame steps can pass the target, so the position is set exactly one step
            // from where the move began.
            scrollRect.horizontalNormalizedPosition = startPos - steplength;
            itemArray[curNum].localScale = Vector3.one;
            ShowDes();
        }
        else
        {
            itemArray[curNum].localScale = new Vector3(0.5f, 0.5f, 0.5f);
            curNum++;

            float length = 0;
            while (length < steplength)
            {
                scrollRect.horizontalNormalizedPosition += speed * Time.deltaTime;
                length += speed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            // Sets the exact end position for the same reason as the left move.
            scrollRect.horizontalNormalizedPosition = startPos + steplength;
            itemArray[curNum].localScale = Vector3.one;
            ShowDes();
        }
        leftButton.interactable = true;
        rightButton.interactable = true;
    }

    private void ShowDes()
    {
        if (itemNumList[curNum] == 1)
        {
            desText.text = LocalizationManager.Instance.GetValue(deskeyArray[curNum]);
            nameText.text = LocalizationManager.Instance.GetValue(nameKeyArray[curNum]);
        }
        else
        {
            desText.text = LocalizationManager.Instance.GetValue(defulteKey);
            nameText.text = string.Empty;
        }
    }

    public override void Show()
    {
        base.Show();
        ShowDes();
    }
    public void Save()
    {
        string value = string.Empty;
        for (int i = 0; i < itemNumList.Length; i++)
        {
            // Appends one digit per entry, for example "0110" when entries 1 and 2 are collected.
            value += itemNumList[i];
        }
        PlayerPrefs.SetString("collection", value);
    }

    private void Load()
    {
        string value = PlayerPrefs.GetString("collection");
        for (int i = 0; i < value.Length; i++)
        {
            // Each character is parsed as one entry, so "0110" unlocks entries 1 and 2; the
            // string's length sets how many entries are read.
            if(int.Parse(value[i].ToString()) == 1)
            {
                Unlock(i);
            }
        }
    }
    public void OnExit()
    {
        UIManager.Instance.ShowPanel(UIPanelName.Start);
    }
}
