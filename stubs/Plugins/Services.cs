// Stand-ins for the outside services the game calls: Google Play Games (PlayGameServicesHandler,
// GPGSIds), Facebook (FacebookHandler), Crashlytics analytics (CrashlyticsHandler) and the native
// toast and share plug-ins (BigCodeLibHandler, CaltaVoLibHandler). No service is reached: sign-in
// toggles a local state and raises the event, everything else logs what it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A service object made on first use and kept across scene loads.</summary>
public class ServiceStandIn<T> : MonoBehaviour where T : ServiceStandIn<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (!instance)
            {
                var go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}

public class PlayGameServicesHandler : ServiceStandIn<PlayGameServicesHandler>
{
    public static event Action<bool> PlayGamesSignInEvent;
    public bool IsSignedIn { get; private set; }

    public void PlayGamesButtonClick()
    {
        IsSignedIn = !IsSignedIn;
        Debug.Log("Play Games: signed " + (IsSignedIn ? "in" : "out"));
        PlayGamesSignInEvent?.Invoke(IsSignedIn);
    }

    public void ShowAcheivements() => Debug.Log("Play Games: achievements shown");
    public void ShowLeaderBoard() => Debug.Log("Play Games: leaderboard shown");
    public void PushScoreToLeaderBoard(int score) => Debug.Log("Play Games: score " + score);
    public void UnlockAchievement(int index) => Debug.Log("Play Games: achievement " + index);
    public void UnlockAchievement(string id) => Debug.Log("Play Games: achievement " + id);
}

/// <summary>Achievement ids as the Play Games console would generate them.</summary>
public static class GPGSIds
{
    public const string achievement_oldman_14 = "achievement_oldman_14";
    public const string achievement_oldman_15 = "achievement_oldman_15";
    public const string achievement_oldman_18 = "achievement_oldman_18";
    public const string achievement_oldman_19 = "achievement_oldman_19";
    public const string achievement_oldman_20 = "achievement_oldman_20";
    public const string achievement_oldman_21 = "achievement_oldman_21";
    public const string achievement_oldman_23 = "achievement_oldman_23";
    public const string achievement_oldman_24 = "achievement_oldman_24";
}

public class FacebookHandler : ServiceStandIn<FacebookHandler>
{
    public static event Action<bool> LogInEvent;
    public bool IsLoggedIn { get; private set; }

    public void LoginClick()
    {
        IsLoggedIn = !IsLoggedIn;
        Debug.Log("Facebook: logged " + (IsLoggedIn ? "in" : "out"));
        LogInEvent?.Invoke(IsLoggedIn);
    }

    public void Share() => Debug.Log("Facebook: share");
    public void Share(string text) => Debug.Log("Facebook: share " + text);
}

public static class CrashlyticsHandler
{
    public static void TrackCustomEvent(string name, Dictionary<string, object> parameters = null)
        => Debug.Log("Analytics: " + name + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
}

public class BigCodeLibHandler : ServiceStandIn<BigCodeLibHandler>
{
    public void ShowToast(string message) => Debug.Log("Toast: " + message);
    public void WhatsAppShare(string title, string url) => Debug.Log("WhatsApp share: " + title + " " + url);
}

public class CaltaVoLibHandler : ServiceStandIn<CaltaVoLibHandler>
{
    public void ShowToast(string message) => Debug.Log("Toast: " + message);
}

/// <summary>The ad network behind AdsManager: no ad is shown, and a rewarded video counts as watched to its end.</summary>
public static class AdNetwork
{
    public static void ShowInterstitial(string placement) => Debug.Log("Ad: interstitial " + placement);
    public static void ShowRewardedVideo(Action<bool> onFinished)
    {
        Debug.Log("Ad: rewarded video watched");
        onFinished(true);
    }
}

/// <summary>The app store behind Purchaser: every purchase answers unpaid.</summary>
public static class AppStore
{
    /// <summary>Only a test sets this, to see what a paid purchase grants.</summary>
    public static bool AnswerPaidForTests { private get; set; }

    public static void Buy(string productId, Action<bool> onResult)
    {
        Debug.Log("Store: " + productId + (AnswerPaidForTests ? " paid" : " not paid"));
        onResult(AnswerPaidForTests);
    }

}
