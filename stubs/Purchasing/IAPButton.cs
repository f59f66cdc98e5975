// Stand-in for Unity IAP (UnityEngine.Purchasing) and its codeless purchase button. No store is reached:
// a second after its Button's click the store answers unpaid (the failed event). Only a test's own call
// may set it paid (then the completed event); nothing in the game or the start can.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing;

public class Product { }

public enum PurchaseFailureReason { PaymentDeclined }

public class IAPButton : MonoBehaviour
{
    internal static bool paid;
    public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();
    public UnityEvent<Product, PurchaseFailureReason> onPurchaseFailed = new UnityEvent<Product, PurchaseFailureReason>();

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => Invoke("Answer", 1f));
    }

    void Answer()
    {
        if (paid) onPurchaseComplete.Invoke(new Product());
        else onPurchaseFailed.Invoke(new Product(), PurchaseFailureReason.PaymentDeclined);
    }
}
