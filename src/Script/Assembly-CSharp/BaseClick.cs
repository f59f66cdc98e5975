/*
 * Turns each pointer click into a call to OnClick, which does nothing unless a subclass overrides
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 可点击物体的基类 点击时调用OnClick
/// </summary>
public class BaseClick : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }

    protected virtual void OnClick()
    {
    }
}
