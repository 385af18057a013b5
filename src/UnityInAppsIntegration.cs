/*
 * Passes store purchases on to CoinsManager. A paid product id is looked up first among the
 * consumable ids, then among the non-consumable ids, and its index goes to the matching callback.
 * Restoring walks the non-consumable ids and reports again each one the store says is owned. Awake
 * stores the instance in THIS for other scripts to reach.
 */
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
        // IndexOf gives -1 for an unknown id, so a paid id found in neither list credits nothing,
        // and an id found in both counts only as a consumable.
        int consumable = CoinsManager.Consumeable_Ides.IndexOf(productId);
        int nonConsumable = CoinsManager.NonConsumeable_Ides.IndexOf(productId);
        if (consumable >= 0)
        {
            CoinsManager.This.OnComsumeablePurchaseComplete(consumable);
        }
        else if (nonConsumable >= 0)
        {
            CoinsManager.This.OnNonComsumeablePurchaseComplete(nonConsumable);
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
