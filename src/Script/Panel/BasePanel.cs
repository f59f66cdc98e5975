/*
 * Base for UI panels: stores a name and type, and shows or hides by setting its own GameObject
 * active or inactive.
 */
using UnityEngine;

/// <summary>
/// 所有面板的基类
/// </summary>
public class BasePanel : MonoBehaviour
{
    public UIPanelName panelName;
    public UIPanelType panelType;

    protected virtual void Awake()
    {
    }

    //显示面板
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    //隐藏面板
    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
