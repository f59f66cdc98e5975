/*
 * Persists which goArray objects are active as a string of 1s and 0s in PlayerPrefs, keyed by this
 * object's name. When GameManager.save is set, Awake restores the states and quitting saves them.
 * Start attaches an OnEableToSave to each object, so enabling one also saves.
 */
using UnityEngine;

/// <summary>
/// 简单的挂载保存脚本(原理是当物体需要Active时访问保存脚本 满足条件则保存)
/// </summary>
public class SimpleSave : MonoBehaviour {
    /// <summary>
    /// 传入数组以判断是否Active状态 只需要触发器脚本传入 因为别的脚本有Enable检查
    /// </summary>
    public GameObject[] goArray;
    /// <summary>
    /// playerpref保存方法的键
    /// </summary>
    private string saveIdString;	
	// Use this for initialization
	void Awake () {
        //从游戏物体上获取他的名称 (默认是物体的名称)
        saveIdString = gameObject.name;
        //如果在管理器脚本其启动保存 进行加载操作
        if (GameManager.save)
        {
            Load();
        }
	}
	
	void Start () {
        //给需要保存的触发挂载组件 并且挂载的组件引用调用这个组件就可以
        foreach (var item in goArray)
        {
            item.AddComponent<OnEableToSave>().savego = this;
        }
    }

    /// <summary>
    /// 游戏退出时保存
    /// </summary>
    void OnApplicationQuit()
    {
        if (GameManager.save)
        {
            Save();
        }
    }

    /// <summary>
    /// 保存方法
    /// </summary>
    public void Save()
    {
        //二级制方法
        string value = string.Empty;
        for (int i = 0; i < goArray.Length; i++)
        {
            
            if (goArray[i].activeSelf)
            {
                // Appending the int adds the character '1'; for example, active, inactive, active
                // gives "101".
                value += 1;
            }
            else
            {
                value += 0;
            }
        }
        PlayerPrefs.SetString(saveIdString, value);
    }

    /// <summary>
    /// 加载所有物体在活动时活动
    /// </summary>
    private void Load()
    {
        string value = PlayerPrefs.GetString(saveIdString);
        // A missing key reads back as an empty string, leaving the scene's own states untouched.
        if (value == string.Empty)
        {
            return;
        }
        // Stops at the shorter of array and stored string, so objects added after a save keep
        // their scene state.
        for (int i = 0; i < goArray.Length && i < value.Length; i++)
        {
            //判断方法
            if (int.Parse(value[i].ToString()) == 1)
            {
                goArray[i].SetActive(true);
            }
            else
            {
                goArray[i].SetActive(false);
            }
        }       
    }
}
