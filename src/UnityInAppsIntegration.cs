using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys products from the store and hands paid purchases on to CoinsManager.
/// </summary>
public class UnityInAppsIntegration : MonoBehaviour
{
    public static UnityInAppsIntegration THIS;

    void Awake()
    {
        THIS = this;
    }

    /// <summary>
    /// An unpaid answer credits nothing.
    /// </summary>
    public void PurchaseThisProduct(string productId)
    {
        if (!Store.Purchase(productId))
        {
            return;
        }
        if (CoinsManager.Consumeable_Ides.Contains(productId))
        {
            CoinsManager.This.OnComsumeablePurchaseComplete(CoinsManager.Consumeable_Ides.IndexOf(productId));
        }
        else if (CoinsManager.NonConsumeable_Ides.Contains(productId))
        {
            CoinsManager.This.OnNonComsumeablePurchaseComplete(CoinsManager.NonConsumeable_Ides.IndexOf(productId));
        }
    }

    public void RestorePurchases()
    {
        for (int i = 0; i < CoinsManager.NonConsumeable_Ides.Count; i++)
        {
            if (Store.IsOwned(CoinsManager.NonConsumeable_Ides[i]))
            {
                CoinsManager.This.OnNonComsumeablePurchaseComplete(i);
            }
        }
    }
}
