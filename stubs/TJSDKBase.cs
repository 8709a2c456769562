// Stand-in for the platform SDK (adverts, analytics, toasts). No advert network is reached here:
// a rewarded video is never watched unless a test sets videoWatched.
using System;

public class TJSDKBase
{
    public static readonly TJSDKBase Instance = new TJSDKBase();
    public bool videoWatched;

    public void ShowToast(string message)
    {
        Console.WriteLine("Toast: " + message);
    }

    public void ShowRewardVideo(Action<bool> callBack)
    {
        callBack(videoWatched);
    }

    public void SendEvent(string eventName, string key, string value)
    {
        Console.WriteLine("Event: " + eventName + " " + key + " " + value);
    }
}
