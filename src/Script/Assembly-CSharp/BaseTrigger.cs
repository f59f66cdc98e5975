/*
 * Base for openable objects whose subclasses implement OnOpen. BaseOpen activates showArray and
 * then deactivates hideArray, so an object in both lists ends hidden. Save marks the object opened
 * in PlayerPrefs under its name, and Load calls BaseOpen again when that key holds 1.
 */
using UnityEngine;

/// <summary>
/// 触发器基类 需要物品ID(-5为不需要物品) 打开后显示和隐藏物体
/// </summary>
public abstract class BaseTrigger : BaseClick
{
    public int ID;
    //打开的声音
    public AudioClip Clip;
    //打开后显示的物体
    public GameObject[] showArray;
    //打开后隐藏的物体
    public GameObject[] hideArray;

    protected void BaseOpen()
    {
        foreach (var go in showArray)
        {
            go.SetActive(true);
        }
        foreach (var go in hideArray)
        {
            go.SetActive(false);
        }
    }

    //用物体的名字保存已打开
    protected void Save()
    {
        PlayerPrefs.SetInt(gameObject.name, 1);
    }

    //已打开的重新打开
    protected void Load()
    {
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
        {
            BaseOpen();
        }
    }

    protected abstract void OnOpen();
}
