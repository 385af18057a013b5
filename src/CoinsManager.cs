/*
 * Maps store product ids to diamond amounts and display prices, and credits finished purchases.
 * The constructor fills CoinsRate and both price tables by position in the static id lists, so
 * pack1 gives 80 diamonds and pack5 gives 6000. Awake publishes the instance through This and
 * keeps it across scenes. The purchase callbacks go through This, so Awake must have run first. A
 * consumable completion turns a list index into an id, looks up its amount and adds it to
 * GameVariables.diamonds. Non-consumable index 0 hides both banners and sets removeAdsi.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
public class CoinsManager : MonoBehaviour
{
    public static CoinsManager This;


    public static List<string> Consumeable_Ides = new List<string>(new string[] { "pack1", "pack2", "pack3", "pack4", "pack5" });

    public static List<string> NonConsumeable_Ides = new List<string>(new string[] { "removeads" });

    public Dictionary<string, int> CoinsRate;
    public Dictionary<string, string> Price_ConsumeAble;
    public Dictionary<string, string> Price_NonConsumeAble;


    /// <summary>
    /// Building the tables here means they exist as soon as the component is created. Entries are
    /// keyed by list position, so reordering Consumeable_Ides changes which pack gets which amount
    /// and price.
    /// </summary>
    public CoinsManager()
    {
        CoinsRate = new Dictionary<string, int>();
        CoinsRate.Add(Consumeable_Ides[0], 80);
        CoinsRate.Add(Consumeable_Ides[1], 200);
        CoinsRate.Add(Consumeable_Ides[2], 250);
        CoinsRate.Add(Consumeable_Ides[3], 500);
        CoinsRate.Add(Consumeable_Ides[4], 6000);

        Price_ConsumeAble = new Dictionary<string, string>();
        Price_ConsumeAble.Add(Consumeable_Ides[0], "0.99");
        Price_ConsumeAble.Add(Consumeable_Ides[1], "1.99");
        Price_ConsumeAble.Add(Consumeable_Ides[2], "2.99");
        Price_ConsumeAble.Add(Consumeable_Ides[3], "4.99");
        Price_ConsumeAble.Add(Consumeable_Ides[4], "9.99");

        Price_NonConsumeAble = new Dictionary<string, string>();
        Price_NonConsumeAble.Add(NonConsumeable_Ides[0], "1.99");
    }
    // Use this for initialization
    void Awake()
    {
        This = this;
        DontDestroyOnLoad(this.gameObject);
    }


    /// <summary>
    /// Only the five pack ids add diamonds. Any other purchaseId is logged and changes nothing.
    /// </summary>
    public void AddCoins(int coinsToAdd, string purchaseId)
    {
        Debug.Log("COinsAdded  " + coinsToAdd);


        if (purchaseId == "pack1")
            GameVariables.diamonds += coinsToAdd;

        if (purchaseId == "pack2")
            GameVariables.diamonds += coinsToAdd;

        if (purchaseId == "pack3")
            GameVariables.diamonds += coinsToAdd;

        if (purchaseId == "pack4")
            GameVariables.diamonds += coinsToAdd;

        if (purchaseId == "pack5")
            GameVariables.diamonds += coinsToAdd;
    }

    public void OnComsumeablePurchaseComplete(int Index)
    {
        int coinsToAdd = 0;
        // An index outside 0 to 4 throws before any lookup. For example, index 2 gives pack3, so
        // 250 diamonds are added.
        string key = Consumeable_Ides[Index];
        if (This.CoinsRate.ContainsKey(key))
        {
            This.CoinsRate.TryGetValue(key, out coinsToAdd);
            Debug.unityLogger.Log("coinsAdded " + coinsToAdd);
            This.AddCoins(coinsToAdd, key);
        }
        else
        {
            Debug.unityLogger.Log("noCoinsREmoveads looks like a bug is there");
        }
    }

    public void OnNonComsumeablePurchaseComplete(int Index)
    {
        if (Index == 0)
        {
            Debug.LogWarning("ads removed");
            
            Ads_Script.current.HideBanner1();
            Ads_Script.current.HideBanner2();
            
            // Stored in PlayerPrefs. The full-screen ad calls in scenescontroler run only while
            // this value is 0.
            GlobalValues.removeAdsi = 1;
        }
    }
}
