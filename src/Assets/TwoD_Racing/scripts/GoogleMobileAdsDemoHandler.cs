/*
 * Checks a purchase SKU against a fixed list by exact string match and returns false for anything
 * not listed.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : MonoBehaviour
{
    readonly string[] validSkus = { "android.test.purchased" };

    public bool IsValidPurchase(string sku)
    {
        foreach (string item in validSkus)
        {
            if (sku == item)
            {
                return true;
            }
        }

        return false;
    }

    public string AndroidPublicKey
    {
        get { return null; }
    }
}
