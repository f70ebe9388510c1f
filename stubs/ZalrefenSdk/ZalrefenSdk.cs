// Stand-in for the ZalrefenSdk ads and analytics SDK: shows no ad and sends nothing, it logs each call.
using UnityEngine;

public class ZalrefenSdk
{
    public static readonly ZalrefenSdk Instance = new ZalrefenSdk();

    public string moreFunUrl = "https://example.com/more-games";
    public string rateUsUrl = "https://example.com/rate";

    public void HideBanner() { Debug.Log("Sdk HideBanner"); }
    public void HideNative() { Debug.Log("Sdk HideNative"); }
    public void ShowSequence(int placement) { Debug.Log("Sdk ShowSequence " + placement); }
    public void LogScreen(string screen) { Debug.Log("Sdk LogScreen " + screen); }
    public void LogEvent(string category, string action, string label, int value)
    {
        Debug.Log("Sdk LogEvent " + category + "|" + action + "|" + label + "|" + value);
    }
    public string MoreFunURL() { return moreFunUrl; }
    public string RateUsURL() { return rateUsUrl; }
}
