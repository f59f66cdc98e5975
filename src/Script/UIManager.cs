/*
 * Switches UI panels using a dictionary of every BasePanel under this object and a stack of the
 * panels being shown. ShowPanel pushes a panel and, for a Full panel, hides the panel under it.
 * PopPanel hides the top panel and shows the next one. ClearAndShowPanel empties the stack before
 * showing a panel. Reset erases all PlayerPrefs and reloads the active scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//UI面板类型 全屏 弹窗
public enum UIPanelType{Full,PopUp}
//所有UI面板类型
public enum UIPanelName { Start,Collection, Shop,System,Reset,Game,Ads}

/// <summary>
/// 管理面板的显示 隐藏
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    private Dictionary<UIPanelName, BasePanel> panelDic = new Dictionary<UIPanelName, BasePanel>();
    //显示中的面板栈
    private Stack<BasePanel> panelStack = new Stack<BasePanel>();

    private void Awake()
    {
        Instance = this;
        //收集所有子物体上的面板 包括隐藏的
        foreach (BasePanel panel in GetComponentsInChildren<BasePanel>(true))
        {
            // Passing true to GetComponentsInChildren also finds inactive panels; if two panels
            // share a name, the one found later replaces the earlier one.
            panelDic[panel.panelName] = panel;
        }
    }

    private void Start()
    {
        ShowPanel(UIPanelName.Start);
    }

    //全屏面板会隐藏下面的面板 弹窗不会
    public void ShowPanel(UIPanelName name)
    {
        // A name with no registered panel throws KeyNotFoundException.
        BasePanel panel = panelDic[name];
        if (panelStack.Count > 0 && panel.panelType == UIPanelType.Full)
        {
            panelStack.Peek().Hide();
        }
        panelStack.Push(panel);
        panel.Show();
    }

    //关闭最上面的面板 显示下面的面板
    public void PopPanel()
    {
        // The stack must not be empty here, or Pop throws InvalidOperationException.
        panelStack.Pop().Hide();
        if (panelStack.Count > 0)
        {
            panelStack.Peek().Show();
        }
    }

    public void ClearAndShowPanel(UIPanelName name)
    {
        while (panelStack.Count > 0)
        {
            panelStack.Pop().Hide();
        }
        ShowPanel(name);
    }

    //删除所有存档 重新加载场景
    public void Reset()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
