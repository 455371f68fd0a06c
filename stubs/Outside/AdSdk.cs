// Stand-in for the ad and sign-in SDK: it shows no real ads. It prints what it is asked, keeps the
// interstitial on show, and answers the player's click or close by message to the "WFSDKMgr"
// object, as the SDK does.
using UnityEngine;

public class WFSDKMgr
{
    public static WFSDKMgr Instance { get; private set; } = new WFSDKMgr();

    public bool IshavePackReward;
    public int LastAdPoint;
    // The SDK's package switch: on unless the host turns it off.
    public bool packageSwitch = true;
    int adOnShow;

    public static void Reset()
    {
        Instance = new WFSDKMgr();
    }

    public void Log(string message)
    {
        Debug.Log("[SDK] " + message);
    }

    public void GetAllchild(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Log("child " + parent.GetChild(i).name);
            GetAllchild(parent.GetChild(i));
        }
    }

    public void Logout()
    {
        Log("logout");
    }

    public void GetSDKOpenValue()
    {
        Log("package switch " + (packageSwitch ? "on" : "off"));
    }

    public bool IsShowPackage()
    {
        return packageSwitch;
    }

    public void ShowToast(string message)
    {
        Log("toast " + message);
    }

    public void ShowBannerAD(int adPoint, string place)
    {
        Log("banner " + adPoint + " " + place);
    }

    public void ShowInteractionAD(int adPoint, string name)
    {
        LastAdPoint = adPoint;
        adOnShow = adPoint;
        Log("interstitial " + adPoint + " " + name);
    }

    // The player clicks (or closes) the interstitial on show; false when none is on show.
    public bool ClickAd()
    {
        return Answer("success");
    }

    public bool CloseAd()
    {
        return Answer("closed");
    }

    bool Answer(string result)
    {
        if (adOnShow == 0) return false;
        int adPoint = adOnShow;
        adOnShow = 0;
        GameObject receiver = GameObject.Find("WFSDKMgr");
        if (receiver) receiver.SendMessage("ClickInterstitialAward_" + adPoint, result);
        return true;
    }
}
