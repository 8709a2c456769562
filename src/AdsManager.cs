using System;

/// <summary>
/// Adverts and analytics, through the platform SDK.
/// </summary>
public class AdsManager
{
    public bool isOpenAd = true;

    /// <summary>
    /// Shows a rewarded video and hands whether it was watched to callBack.
    /// </summary>
    public void ShowIncent(Action<bool> callBack)
    {
        TJSDKBase.Instance.ShowRewardVideo(callBack);
    }
    public static void Event(string eventName, string key, string value)
    {
        TJSDKBase.Instance.SendEvent(eventName, key, value);
    }
}
