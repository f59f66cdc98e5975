/*
 * Holds a static save switch and Instance, and adds counts to the saved int tipsCount, which reads
 * 0 until first set.
 */
using UnityEngine;

/// <summary>
/// 游戏管理 是否保存 技巧币
/// </summary>
public class GameManager : MonoBehaviour
{
    //是否开启保存
    public static bool save = true;
    public static GameManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    //获得技巧币并保存
    public void GetTipsCount(int count)
    {
        PlayerPrefs.SetInt("tipsCount", PlayerPrefs.GetInt("tipsCount") + count);
    }
}
