/*
 * Handles Unity IAP purchase callbacks. Each successful purchase plays the click sound, grants
 * tips through GameManager where the product carries them, and closes the wait panel.
 * ShowWaitPanel opens that panel and closes it on its own after ten seconds if no callback does.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour {
    public GameObject waitPanel;

    /// <summary>
    /// 显示等待面板(十秒后自动关闭)
    /// </summary>
    public void ShowWaitPanel() {
        // Cancelling any pending close first makes repeated calls restart the ten-second timer, so
        // an earlier timer cannot close the panel early.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 10f);
    }

    private void HideWaitPanel() {
        waitPanel.SetActive(false);
    }

    //购买成功的回调
    /// <summary>
    /// 购买技巧币
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete1(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        // Tips granted per product are 2 here, and 5 and 9 in the next two callbacks.
        GameManager.Instance.GetTipsCount(2);
        HideWaitPanel();
    }
    /// <summary>
    /// 购买巩固包 
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete2(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        GameManager.Instance.GetTipsCount(5);
        HideWaitPanel();
    }
    /// <summary>
    /// 购买大量技巧币
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete3(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        GameManager.Instance.GetTipsCount(9);
        HideWaitPanel();
    }

    //购买成功的回调
    /// <summary>
    /// 购买去广告
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseRemove(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        HideWaitPanel();
    }

    //购买失败的回调
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        HideWaitPanel();
    }
}
