/*
 * A clickable trigger. If ID is -5 or Knapsack.UseItem(ID) returns true, it opens: plays Clip,
 * calls DestroyCurItem when needToDestroyItem is set, grants IdGet, shows a dialog, saves, then
 * raises OnTriggerOpen for chained levels. Otherwise it plays the mistake clip, shows
 * falseDialogKey and raises OnTriggerMistake.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class SimpleTrigger : BaseTrigger {
    public AudioClip mistkeClip;
    public string falseDialogKey;
    public string openDialogKey;
    public bool needToDestroyItem = true;
    public bool needSave = true;
    public int IdGet;
    /// <summary>
    /// 关卡嵌套 创建委托
    /// </summary>
    public event System.Action OnTriggerOpen;
    public event System.Action OnTriggerMistake;
    // Use this for initialization
    void Awake()
    {
        // Load and Save come from the base class; with needSave off, the trigger's state is
        // neither restored nor stored.
        if (needSave)
        {
            Load();
        }
    }

    /// <summary>
    /// 检查正确之后打开
    /// </summary>
    protected override void OnOpen()
    {
        //播放声音
        BaseOpen();
        AudioManager.Instance.GetPlay(Clip, transform.position, 1f, 1f, false);
        //如果需要则销毁物品
        if (needToDestroyItem)
        {
            Knapsack.Instance.DestroyCurItem();
        }

        // An IdGet of 0 means no reward; otherwise the item is granted only if the knapsack lacks
        // it, so reopening gives no duplicate.
        if (IdGet != 0)
        {
            bool hasItem = Knapsack.Instance.FindItemById(IdGet);
            if (!hasItem)
            {
                Knapsack.Instance.GetItemByID(IdGet);
            }
        }

        if (openDialogKey != string.Empty)
        {
            Dialog.Instance.ShowDialogByKey(openDialogKey);
        }
        if (needSave)
        {
            Save();
        }

        //委托不为空的时候发送
        if (OnTriggerOpen != null)
        {
            OnTriggerOpen();
        }
    }

    /// <summary>
    /// 如果没检查 查找物品是否正确
    /// </summary>
    protected override void OnClick()
    {
        // ID -5 opens without consulting the knapsack.
        if (ID == -5)
        {
            OnOpen();
            return;
        }
        if (Knapsack.Instance.UseItem(ID))
        {
            OnOpen();
        }
        else
        {
            //不是正确物品之后做的事情
            OnMistake();
        }
    }

    protected virtual void OnMistake()
    {
        //播放声音
        if (mistkeClip!=null)
        {
            AudioManager.Instance.GetPlay(mistkeClip, transform.position, 1f, 1f, false);
        }

        if (falseDialogKey != string.Empty)
        {
            Dialog.Instance.ShowDialogByKey(falseDialogKey);
        }

        //委托不为空的时候发送
        if (OnTriggerMistake != null)
        {
            OnTriggerMistake();
        }        
    }
}
