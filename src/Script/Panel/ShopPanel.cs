/*
 * Gives the shop panel an exit button that pops it off the panel stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : BasePanel
{
    public void OnExitClick()
    {
        UIManager.Instance.PopPanel();    
    }
}
