// Stand-in for the maker's YHApplicationImp (not the maker's code): the app SDK base of GameApplication. Ads report shown and
// watched, purchases answer unpaid, remote settings come from a local file (else their defaults), tracking is the device's answer
// set for the run (else not granted), the store's review prompt is printed, analytics and notifications are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using LitJson;
using UnityEngine;

public class YHApplicationImp : MonoBehaviour
{
    // Test switch: when true, IapBuy answers paid. Off by default; nothing in the game or the host sets it (only a test's own code),
    // and Engine.Reset turns it off again.
    public static bool IapTestPurchasesSucceed;

    // The JSON file of what the remote-settings server would send (env CARBATTLE_REMOTE; none: every value its default), and the
    // device's tracking answer (env CARBATTLE_TRACKING=granted; else not granted). Engine.Reset sets both back to none / not granted.
    internal static string RemoteFile = Environment.GetEnvironmentVariable("CARBATTLE_REMOTE");
    internal static bool TrackingGranted = Environment.GetEnvironmentVariable("CARBATTLE_TRACKING") == "granted";

    // Whether the tracking-transparency question was asked in this run.
    static bool sTrackingAsked;

    readonly List<YHApplication.IapProduct> mIapProducts = new List<YHApplication.IapProduct>
    {
        new YHApplication.IapProduct("noads")
    };

    bool mAdsDisabled;

    // The remote settings read from RemoteFile when the app starts (null: there is no file).
    JsonData mRemote;

    public event Action onADWasClicked;

    public event Action onGetRemoteParamsCompleted;

    [ModuleInitializer]
    internal static void RegisterReset()
    {
        Engine.OnReset += () =>
        {
            IapTestPurchasesSucceed = false;
            sTrackingAsked = false;
            RemoteFile = null;
            TrackingGranted = false;
        };
    }

    protected virtual void Awake()
    {
        // The app object lives across scene changes.
        DontDestroyOnLoad(gameObject);
        Print("start: channel " + channel + ", appTag " + appTag);
        if (File.Exists(RemoteFile))
        {
            mRemote = JsonMapper.ToObject(File.ReadAllText(RemoteFile));
            Print("remote settings from " + RemoteFile + ": " + string.Join(", ", mRemote.Keys));
        }
    }

    // As the SDK does once the server's values have arrived: here, once the file has been read.
    void Start()
    {
        if (mRemote != null && onGetRemoteParamsCompleted != null)
        {
            onGetRemoteParamsCompleted();
        }
    }

    public YHApplication.Channel channel
    {
        get { return YHApplication.Channel.standalone; }
    }

    public string appTag
    {
        get { return "standalone"; }
    }

    public void Login()
    {
        Print("Login: playing as a local guest");
    }

    // ---- local notifications ----

    public void RegisterLocalNotification()
    {
        Print("RegisterLocalNotification");
    }

    public void ClearAllLocalNotifications()
    {
        Print("ClearAllLocalNotifications");
    }

    public void AddCommonLocalNotifications(string nextDayText, string thirdDayText, string fourthDayText)
    {
        Print("local notification in 1 day: " + nextDayText);
        Print("local notification in 2 days: " + thirdDayText);
        Print("local notification in 3 days: " + fourthDayText);
    }

    // ---- remote settings: the file's values; a key the file lacks (or no file) gives the default ----

    public bool GetRemoteBool(string key, bool defaultValue)
    {
        return mRemote != null && mRemote.Keys.Contains(key) ? (bool)mRemote[key] : defaultValue;
    }

    public int GetRemoteInt(string key, int defaultValue)
    {
        return mRemote != null && mRemote.Keys.Contains(key) ? (int)mRemote[key] : defaultValue;
    }

    // The game puts the server's whole JSON in place of its ads table (Resources/AdsControl/Ads.json), so it is given only
    // when the file holds every key of that table; a file of a few keys leaves the game its own table.
    public JsonData GetRemoteOriginalJsonData()
    {
        if (mRemote == null)
        {
            return null;
        }
        foreach (string key in JsonMapper.ToObject(Resources.Load<TextAsset>("AdsControl/Ads").text).Keys)
        {
            if (!mRemote.Keys.Contains(key))
            {
                return null;
            }
        }
        return mRemote;
    }

    // ---- tracking transparency: asked at most once per run, answered with the device's answer ----

    public bool NeedRequestAppTrackingTransparencyAuthorization(bool attDialogEnabled)
    {
        return attDialogEnabled && !sTrackingAsked;
    }

    public void RequestAppTrackingTransparencyAuthorization(Action onDone)
    {
        sTrackingAsked = true;
        Print("RequestAppTrackingTransparencyAuthorization: " + (TrackingGranted ? "granted" : "not granted"));
        if (onDone != null)
        {
            onDone();
        }
    }

    public bool appTrackingTransparencyEnable
    {
        get { return TrackingGranted; }
    }

    public void GotoAppSettings()
    {
        Print("GotoAppSettings: there are no app settings to open");
    }

    public void SetKeyValue2NativeCode(string key, string value)
    {
        Print("SetKeyValue2NativeCode " + key + " = " + value);
    }

    // ---- analytics: printed ----

    public void UnityAnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
        Print("UnityAnalyticsCustom " + eventName + " " + Describe(parameters));
    }

    public void AnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
        Print("AnalyticsCustom " + eventName + " " + Describe(parameters));
    }

    public void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
        Print("AnalyticsCustomWithEventToken " + eventName + " token " + eventToken);
    }

    // ---- ads: always there, shown at once, rewarded ones watched to the end ----

    public void ShowBanner(bool atTop)
    {
        Print("ShowBanner" + (atTop ? " (top)" : " (bottom)"));
    }

    public void HideBanner()
    {
        Print("HideBanner");
    }

    public bool IsInterstitialAdAvailable()
    {
        return true;
    }

    public void ShowInterstitialAd(Action onClosed)
    {
        Print("ShowInterstitialAd: shown and closed");
        if (onClosed != null)
        {
            onClosed();
        }
    }

    public bool IsIncentivizedAdAvailable()
    {
        return true;
    }

    public void ShowIncentivizedAd(Action<bool> onResult, float loadTimeout)
    {
        Print("ShowIncentivizedAd: watched to the end");
        if (onResult != null)
        {
            onResult(true);
        }
    }

    public bool AdsDisable
    {
        get { return mAdsDisabled; }
    }

    public void DisableAds()
    {
        mAdsDisabled = true;
        Print("DisableAds");
    }

    // ---- in-app purchases: unpaid, nothing to restore ----

    public List<YHApplication.IapProduct> IapProdcuts
    {
        get { return mIapProducts; }
    }

    public void IapBuy(string productId, Action<bool, string, string> onResult)
    {
        bool paid = IapTestPurchasesSucceed;
        Print("IapBuy " + productId + ": " + (paid ? "paid (test switch)" : "not paid"));
        if (onResult != null)
        {
            onResult(paid, productId, paid ? "test-receipt" : string.Empty);
        }
    }

    public void IapRestore(Action<List<string>, List<string>> onResult)
    {
        Print("IapRestore: nothing to restore");
        if (onResult != null)
        {
            onResult(new List<string>(), new List<string>());
        }
    }

    // ---- rating and haptics: the store's review prompt can be asked; it is printed ----

    public bool CanRateInGame()
    {
        return true;
    }

    public void RateInGame()
    {
        Print("RateInGame: the store's review prompt was asked for");
    }

    public bool IsTapticImpactOpened
    {
        get { return true; }
    }

    public void TapticImpact(YHApplication.TapticImpactType type)
    {
        // No vibration motor here; the game's own shake (GameManager.TapticImpact) does the visible part.
    }

    static void Print(string text)
    {
        Debug.Log("[YHApplication] " + text);
    }

    static string Describe(Dictionary<string, object> parameters)
    {
        if (parameters == null)
        {
            return "{}";
        }
        StringBuilder sb = new StringBuilder("{");
        bool first = true;
        foreach (KeyValuePair<string, object> pair in parameters)
        {
            if (!first)
            {
                sb.Append(", ");
            }
            first = false;
            sb.Append(pair.Key).Append('=').Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
        }
        return sb.Append('}').ToString();
    }
}
