/*
 * Central game-state singleton: it holds the current level, the die and finish flags, currency
 * counts and run counters, and routes gameplay events to the active GameScene or CarScene.
 * getInstance builds it once, loading the saved level, sign-in state and first-launch time from
 * PlayerPrefs, then the bundled ad-control JSON; RefreshRemoteParams can later replace that JSON
 * with remote data. Ad gating, analytics tracking, currency changes, time-scale tweens, daily
 * counters and the rating prompt all read this shared state. SetGameScene must be called before
 * the methods that use mGameScene, such as GameDie, the fly effects, TapticImpact and RateInGame.
 */
using UnityEngine;
using DG.Tweening;

using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
///  游戏逻辑管理类
/// </summary>
public class GameManager
{
   /// <summary>
   /// Enum names double as JSON keys and as tracked ad positions: GetCanRewardAds looks up
   /// adsTag.ToString() in mAdsJson, so renaming a member stops its reward ad from being found.
   /// </summary>
   public enum eAdsTag{
       none=0,
       banner_game,

       inter_end,
       inter_die,
       
       ad_reward_game_gotAdsCount,
       ad_reward_weapon_levelup,

       ad_reward_diamond,
       ad_reward_diamond_airdrop,//飞机空投礼包
       ad_reward_game_continue,

       ad_reward_bonus,

       ad_reward_game_finish,
       ad_reward_game_trial,
       ad_reward_game_signin,



   }
 
    /// <summary>
    /// Lazily created by getInstance and dropped by Clear; every getInstance caller shares this one
    /// object.
    /// </summary>
    static GameManager sInstance = null;
    private GameScene mGameScene;
    private CarScene mCarScene;

    public bool IsGetWWWAdsInfo=false;
    public JsonData mAdsJson=null;
    public bool RemoteParamsIsRefresh=false;
    public bool WillAddInterstitial = false;
    public bool TrialUse = true;
    public bool IsFreeAll = false;
    public bool IsCheatingSelectLevel;

    /// <summary>
    /// Placeholder only; InitData overwrites it with the saved level, 1 on a fresh install.
    /// </summary>
    public int CurrentLevel=-100;
    public int CurrentThemeIndex=0;
    public int CurrentMiniIndex = 0;

    public bool IsDie=false;
    public bool IsFinish=false;
    public bool FB_COUNTYR_IS_CN = false;

    /// <summary>
    /// Read from the GameController block of the ad JSON by RefreshCloudParams, so it changes
    /// whenever that JSON is reloaded or replaced.
    /// </summary>
    public float GC_AdsBtnShowTime = 0;
    public Transform RootParent3D;
    public Car mHost;
    
    public int GainDiamondCount;

    public int KillAICountTotal;
    public int KillAICountType1;
    public int mRebornCount;


    public int TrialWeaponIndex;
    public int TrialWeaponSlot;
    public StoreTemplate TrialTemplate;
    public StoreTemplate NewWeaponTrial;
    public int TrialCarIndex;
    public int NewOpenCarIndex;
    public int mShowCarIndex;

    public System.Action FinishTutorialCallback = null;

    public bool IsSlowTime = false;

    /// <summary>
    /// Tags not listed, such as none and banner_game, keep the initial trial value, so every tag
    /// maps to some position type.
    /// </summary>
    public eTrack_ad_position_type AdsTag2AdType(eAdsTag tag){
       eTrack_ad_position_type pType  = eTrack_ad_position_type.trial;
       switch (tag)
       {
          case eAdsTag.ad_reward_game_gotAdsCount:
          case eAdsTag.ad_reward_game_trial: pType=eTrack_ad_position_type.trial;break;
          case eAdsTag.ad_reward_weapon_levelup: pType=eTrack_ad_position_type.upgrade; break;
          case eAdsTag.ad_reward_bonus:
          case eAdsTag.ad_reward_diamond:
          case eAdsTag.ad_reward_diamond_airdrop:
          case eAdsTag.ad_reward_game_finish:
          case eAdsTag.ad_reward_game_signin: pType = eTrack_ad_position_type.currency; break;
          case eAdsTag.ad_reward_game_continue: pType = eTrack_ad_position_type.revive; break;
          case eAdsTag.inter_end: pType = eTrack_ad_position_type.interend; break;
          case eAdsTag.inter_die: pType = eTrack_ad_position_type.interdie;break;
       }

       return pType ;
    }
    /// <summary>
    /// Values start at 1 and must stay in this order, because AdType2Description indexes its string
    /// array with value minus 1.
    /// </summary>
    public enum eTrack_ad_position_type{

        trial=1,
        upgrade=2,
        currency=3,
        revive=4,
        interend=5,
        interdie=6,

    }
    /// <summary>
    /// Array index is the enum value minus 1, e.g. revive (4) reads index 3, the fourth string; a
    /// value outside 1..6 throws an index exception.
    /// </summary>
    public string AdType2Description(eTrack_ad_position_type type){
       string[] strs = new string[]{
         "试用","升级","货币","复活","结束","重玩"
       };
       return strs[(int)type-1];
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns></returns>
    public static GameManager getInstance()
    {
       // First access runs InitData before RefreshAdsJson, so saved progress is loaded before the
       // ad JSON is parsed.
       if(sInstance == null)
       {
            sInstance = new GameManager();
            sInstance.InitData();

            sInstance.RefreshAdsJson();
        }
        return sInstance;
    }
    public static void Clear()
    {
        // The next getInstance builds a new instance and reloads everything from PlayerPrefs and
        // the bundled JSON; references to the old instance keep their own state.
        sInstance = null;
    }

    /// <summary>
    /// 读取一次json
    /// </summary>
    public void RefreshAdsJson()
    {
        // Loads the bundled JSON only when no table is present, so a table set by
        // RefreshRemoteParams is not overwritten by a later call.
        if (mAdsJson == null)
        {
            mAdsJson=LitJson.JsonMapper.ToObject(Resources.Load<TextAsset>("AdsControl/Ads").text);
            // Needs the loaded JSON to contain a GameController object with AdsBtnShowTime, or
            // parsing fails here during getInstance.
            RefreshCloudParams();
        }
    }
    public void RefreshAdsJson(string str)
    {
    }
    /// <summary>
    /// 获得Json
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public JsonData GetAdsInfo(string name)
    {
        // Indexes the JSON directly without checking the key; GetDefaultBool,
        // GetInterstitialAdsNameWithABT and GetCanRewardAds check Keys first.
        return mAdsJson[name];
    }
    /// <summary>
    /// Returns false both for a missing key and for a stored false.
    /// </summary>
    public bool GetDefaultBool(string key)
    {
        if(mAdsJson.Keys.Contains(key))
            return   (bool)mAdsJson[key];

        return false;
    }
     
    /// <summary>
    /// 初始化
    /// </summary>
    void InitData()
    {
        // Saved level defaults to 1, and the same value is passed to native code under play_lev so
        // both sides start in sync.
        CurrentLevel = this.GetLevelIndex();

        GameApplication.Instance.SetKeyValue2NativeCode("play_lev",CurrentLevel.ToString());


        IsFreeAll = PlayerPrefs.GetInt("cheatingState", 0) == 1;
        // Next allowed sign-in time in seconds since year 1 (see nowTime); a missing value parses
        // as 0, which makes signing in possible at once.
        sNextSigninTime = Int64.Parse(PlayerPrefs.GetString("__next_signin_time__", "0"));
        // On the first run no value exists, so the current time becomes the default and is saved
        // right away; later launches read that same value back, fixing the first-launch moment
        // used by isPlayIn24hours.
        firstLaunchTicks = Int64.Parse(PlayerPrefs.GetString("__first_launch_ticks__", DateTime.Now.Ticks.ToString()));
        PlayerPrefs.SetString("__first_launch_ticks__", firstLaunchTicks.ToString());
        // Loaded count is clamped to 0..number of sign-in templates, even though the setter itself
        // stores values without a limit.
        sSigninTimes = Mathf.Clamp(PlayerPrefs.GetInt("__signin__times__", 0), 0, SigninTemplate.Lis().Count);

        CurrentThemeIndex = 0;
        CurrentMiniIndex = 0;
        mRebornCount=0;
        IsDie=false;
        IsFinish=false;
    }
    /// <summary>
    /// resetAll clears the per-run counters; either way the die and finish flags are cleared so
    /// GameDie and GameFinish can fire again.
    /// </summary>
    public void ResetGameData(bool resetAll)
    {
        if (resetAll)
        {
            GainDiamondCount = 0;
            KillAICountTotal = 0;
            KillAICountType1 = 0;
            mRebornCount = 0;
        }

        this.IsDie = false;
        this.IsFinish = false;
    }



    /// <summary>
    /// 游戏场景
    /// </summary>
    /// <param name="gs"></param>
    public void SetGameScene(GameScene gs)
    {
        mGameScene = gs;
    }
    public GameScene GetGameScene()
    {
        return mGameScene;
    }

    /// <summary>
    /// 车库场景
    /// </summary>
    /// <param name="cs"></param>
    public void SetCarScene(CarScene cs)
    {
        mCarScene = cs;
    }
    public CarScene GetCarScene()
    {
        return mCarScene;
    }
    public GameWorldMap GetGameWorld()
    {
        // Unity object truthiness: a destroyed scene tests false, so the game scene is preferred
        // while alive, then the car scene, else null.
        if(mGameScene)
        {
            return mGameScene.ccMapRoot_GameWorldMap;
        }
        if(mCarScene)
        {
            return mCarScene.ccCarRoot_GameWorldMap;
        }
        return null;
    }
    /// <summary>
    /// 有效游戏数+1
    /// </summary>
    public void AddPlayCount()
    {
    }

    /// <summary>
    /// 获得存档关卡
    /// </summary>
    /// <returns></returns>
    public int GetLevelIndex()
    {
        int index = PlayerPrefs.GetInt("LevelIndex",1);

        return index;
    }
    /// <summary>
    /// 下一关
    /// </summary>
    public void NextLevel()
    {
        // Registration is tracked only when leaving level 1 and only for the listed app tags.
        if (CurrentLevel == 1)//第一关的时候才进行上报
        {
            if(GameApplication.Instance.appTag== "GU_an_cn" || 
                GameApplication.Instance.appTag == "OH_ios_cn" || 
                GameApplication.Instance.appTag == "OH_an_cn" || 
                GameApplication.Instance.appTag == "GU_an_gu")
            {
                Track("register");
            }
        }
        // Increment is reported to native code and saved immediately, so a crash after this point
        // still resumes at the new level.
        ++CurrentLevel;
        GameApplication.Instance.SetKeyValue2NativeCode("play_lev", CurrentLevel.ToString());
        PlayerPrefs.SetInt("LevelIndex", CurrentLevel);
    }

    /// <summary>
    /// 获取关卡模板
    /// </summary>
    /// <returns></returns>
    public LevelInfoTemplate GetLevelInfoTemplatePre()
    {
        // Previous level uses CurrentLevel - 1; at CurrentLevel 1 this gives 0, for which
        // GetLevelInfoTemplate returns null.
        int idx = GetFakeLevelIndex(false);
        return GetLevelInfoTemplate(idx);
    }
    public LevelInfoTemplate GetLevelInfoTemplateCur()
    {
        int idx = GetFakeLevelIndex(true);
        return GetLevelInfoTemplate(idx);
    }
    /// <summary>
    /// Walks the themes in order, subtracting each theme's level count until the remaining index
    /// fits; e.g. themes of 10 and 15 levels with levelIdx 14 give theme 2, mini 4, and
    /// LevelsList[3]. Both indices are 1-based and are left on the fields as a side effect.
    /// </summary>
    public LevelInfoTemplate GetLevelInfoTemplate(int levelIdx)
    {
        CurrentThemeIndex = 1;
        CurrentMiniIndex = levelIdx;

        if(CurrentMiniIndex==0)
        {
            return null;
        }
        foreach (var item in ItemManager.Instance.ThemesInfo)
        {
            if (CurrentMiniIndex <= item.LevelsList.Count)
            {
                return item.LevelsList[CurrentMiniIndex - 1];
            }
            else
            {
                CurrentMiniIndex -= item.LevelsList.Count;
                CurrentThemeIndex++;
            }
        }
        // Reached when levelIdx is larger than all themes combined; the theme and mini fields then
        // hold leftover values past the last theme.
        return  null;
    }
    /// <summary>
    /// Maps the ever-increasing level number onto the configured levels so play loops after the
    /// last one. With TotalLevel 30: 65 gives 5, 60 gives 0 which becomes 30, and 30 or less is
    /// returned unchanged.
    /// </summary>
    public int GetFakeLevelIndex(bool isCur)
    {
        int levelIdx = CurrentLevel;

        levelIdx = isCur ? levelIdx : (levelIdx - 1);

        int total = ItemManager.Instance.TotalLevel;
        if (levelIdx > total)
        {
            levelIdx = levelIdx % total;
            levelIdx = levelIdx == 0 ? total : levelIdx;
        }

        return levelIdx; ;
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameDie( float delay,string dieType)
    {
        // Die and finish exclude each other: whichever is called first wins until ResetGameData
        // clears both flags.
        if (IsDie || IsFinish)//同时检测游戏结束造成的重复播音效问题
        {
            return;
        }
        IsDie = true;
        mGameScene.GameDie(delay,dieType);
    }
    /// <summary>
    /// 过关
    /// </summary>
    public void GameFinish(float delay)
    {
        if (IsFinish || IsDie)
        {
            return;
        }
        IsFinish = true;
        mGameScene.GameFinish(delay);
    }
    /// <summary>
    /// 慢动作
    /// </summary>
    public void SlowTime(float rate,float duration)
    {
        // Drops time scale to rate at once, then after 0.5 s tweens it back to 1 over duration.
        SampleSound2D.PlayEffect("9018");
        Time.timeScale = rate;
        SetTimeScale(1, duration, 0.5f);
    }
    public static void KillTimeScale()
    {
        DOTween.Kill("SetTimeScale");
    }
    /// <summary>
    /// The tween uses unscaled time (SetUpdate(true)), so its own delay and duration are not
    /// stretched by the slow time scale it is changing. The fixed id lets KillTimeScale stop a
    /// running tween before a new one starts, so two tweens never fight over Time.timeScale.
    /// </summary>
    public void SetTimeScale(float timeScale, float duration = 0.3f,float delay=0)
    {
        IsSlowTime = true;
        KillTimeScale();
        DOTween.To(() => Time.timeScale, v => Time.timeScale = v, timeScale, duration)
            .SetDelay(delay)
            .SetEase(Ease.Linear)
            .SetUpdate(true)
            .SetId("SetTimeScale")
            .OnComplete(() =>
        {
            // Only runs when the tween completes; a tween killed by a newer call does not reach
            // here, and the newer tween clears the flag when it finishes.
            IsSlowTime = false;
            SampleSound2D.PlayEffect("9019");
        });

    }
    void ShakeCamera()
    {
        // Shake runs on unscaled time, so it keeps full speed during slow motion.
        GetGameScene().ccShakeCameraTransform.DOShakePosition(0.6f, 0.6f, 32, 90, false, true)
            .SetEase(Ease.OutElastic).SetUpdate(true);
    }
    /// <summary>
    /// 切换相机目标位置
    /// </summary>
    /// <param name="target"></param>
    public void ChangeFollowCameraTarget(Transform target)
    {
        GetGameScene().ccFollowCamera_FollowCamera.Target = target;
    }
    public void SetCameraSpeedView(bool isSprint)
    {
        if (isSprint)
        {
            GetGameScene().SetCameraSprintView();
        }
        else
        {
            GetGameScene().SetCameraRunningView();
        }
    }
    /// <summary>
    /// 获得单位资源
    /// </summary>
    /// <param name="addtion"></param>
    /// <param name="source"></param>
    public void AddCashCount(int addtion,string source)
    {
        // Read-modify-write on PlayerPrefs: e.g. cash 100 and addtion -30 store 70 and track
        // addorreduce 0, mchange 30, moneyleft 70.
        int cash=GetCashCount();
        cash += addtion;
        SetCashCount(cash);

        TrackCurrency("cash", (addtion >= 0)?1:0, Mathf.Abs(addtion), cash, source);
    }
    public void SetCashCount(int count)
    {
        PlayerPrefs.SetInt("CashCount", count);
    }
    public int GetCashCount()
    {
        return PlayerPrefs.GetInt("CashCount", 0);
    }
    public void FlyCash(Transform parentTransform)
    {
        mGameScene.RefreshCurrencyCount();
        GameObject effect = YHUtils.Instantiate("Effect/Currency/cash", parentTransform);
        effect.transform.localPosition = Vector3.zero;
        effect.GetComponent<ParticleSystemTarget>().Target = mGameScene.ccCashBgTransform;
        effect.GetComponent<ParticleSystem>().Play();
        UnityEngine.Object.Destroy(effect, 3f );
    }
    /// <summary>
    /// Only animates the shown number and never changes the stored count. It counts from the stored
    /// count read now to that count plus addtion, so the animation ends on the new total only when
    /// called before AddCashCount raises the stored value.
    /// </summary>
    public void ShowCashAddtionAction(int addtion, float duration, float delay)
    {
        int cur = GetCashCount();
        int target = cur + addtion;
        DOTween.To(() => cur, a => {cur = a; mGameScene.RefreshCash(cur); }, target , duration)
            .SetDelay(delay)
            .SetEase(Ease.Linear)
            .SetUpdate(true);
    }
    public void ShowDiamondAddtionAction(int addtion, float duration, float delay)
    {
        int cur = GetDiamondCount();
        int target = cur + addtion;
        DOTween.To(() => cur, a => { cur = a; mGameScene.RefreshDiamond(cur); }, target, duration)
            .SetDelay(delay)
            .SetEase(Ease.Linear)
            .SetUpdate(true);
    }

    /// <summary>
    /// 获得钻石数量
    /// </summary>
    /// <param name="addtion"></param>
    public void AddDiamondCount(int addtion,string source)
    {
        // Same read-modify-write and tracking as AddCashCount, but under the DiamondCount key.
        int diamonds = GetDiamondCount();
        diamonds += addtion;
        SetDiamondCount(diamonds);

        TrackCurrency("diamond", (addtion >= 0) ? 1 : 0, Mathf.Abs(addtion), diamonds, source);
    }
    public void SetDiamondCount(int count)
    {
        PlayerPrefs.SetInt("DiamondCount", count);
    }
    public int GetDiamondCount()
    {
        return PlayerPrefs.GetInt("DiamondCount", 0);
    }
    /// <summary>
    /// Particles start at the parent's origin and are aimed at the diamond counter background; the
    /// object is destroyed after 3 s whether or not the particles have finished.
    /// </summary>
    public void FlyDiamond(Transform parentTransform,bool refreshCount)
    {
        if (refreshCount)
        {
            mGameScene.RefreshCurrencyCount();
        }
        GameObject effect = YHUtils.Instantiate("Effect/Currency/diamond", parentTransform);
        effect.transform.localPosition = Vector3.zero;
        effect.GetComponent<ParticleSystemTarget>().Target = mGameScene.ccDiamondBgTransform;
        effect.GetComponent<ParticleSystem>().Play();
        UnityEngine.Object.Destroy(effect, 3f);
    }
    public void FlyDiamondByPos(Transform posTrans, bool refreshCount)
    {
        if(refreshCount)
        {
            mGameScene.RefreshCurrencyCount();
        }
     
        // Spawned as a sibling of posTrans at its local position, so the effect appears exactly
        // where posTrans sits without being parented to it.
        GameObject effect = YHUtils.Instantiate("Effect/Currency/diamond", posTrans.parent);
        effect.transform.localPosition = posTrans.localPosition;
        effect.GetComponent<ParticleSystemTarget>().Target = mGameScene.ccDiamondBgTransform;
        effect.GetComponent<ParticleSystem>().Play();
        UnityEngine.Object.Destroy(effect, 3f);
    }

    /// <summary>
    /// 手柄震动
    /// </summary>
    public void TapticImpact(YHApplication.TapticImpactType tapticImpactType)
    {
        // Does nothing at all when the taptic setting is off, including the Android call below.
        if (!GameApplication.Instance.IsTapticImpactOpened) { return; }
        switch (tapticImpactType)
        {
            case YHApplication.TapticImpactType.Light:
                break;
            case YHApplication.TapticImpactType.Medium://游戏结束震动
                // DOKill(true) completes any running shake first, returning the camera to its rest
                // position so shakes do not stack offsets.
                mGameScene.ccShakeCamera_Transform.DOKill(true);
                mGameScene.ccShakeCamera_Transform.DOShakePosition(0.5f, 0.6f, 32, 90, false, true).SetEase(Ease.OutElastic);
                break;
            case YHApplication.TapticImpactType.Heavy:
                mGameScene.ccShakeCamera_Transform.DOKill(true);
                mGameScene.ccShakeCamera_Transform.DOShakePosition(0.5f, 0.6f, 32, 90, false, true).SetEase(Ease.OutElastic);
                break;
            default:
                break;
        }
        TapticImpactOnAndroid();
    }
    public void TapticImpactOnAndroid()
    {
    }

    /// <summary>
    /// 事件上报
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="dic"></param>
    public void UEvent(string eventName, Dictionary<string, object> dic)
    {
        // Dictionary.Add throws if the caller already put an ABT key in dic; the caller's
        // dictionary is also modified.
        dic.Add("ABT", ABTestManager.abtValue);
        GameApplication.Instance.UnityAnalyticsCustom(eventName, dic);
        GameApplication.Instance.AnalyticsCustom(eventName, dic);

        // Builds a rich-text log with the event name in red and each key/value pair on its own
        // line, for the Unity console only.
        string debug = string.Format("[<color=#FF3535>{0}</color>]\n", eventName);
        foreach (var item in dic)
        {
            debug += string.Format("<color=#009F00>{0}</color> : <color=#6060D0>{1}</color>\n", item.Key, item.Value);
        }
        UnityEngine.Debug.Log(debug);
    }
    /// <summary>
    /// Track
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="parameters"></param>
    /// <param name="eventToken"></param>
    public void Track(string eventName, Dictionary<string, object> parameters, string eventToken = null)
    {
        // Without a token the level, ABT group and app tag are written over any same-named keys
        // the caller supplied; with a token the parameters are ignored entirely and only the name
        // and token are sent.
        if (eventToken == null)
        {
            parameters["level"] = CurrentLevel;
            parameters["level_name"] = CurrentLevel;
            parameters["ABT"] = ABTestManager.abtValue;
            parameters["AppTag"] = GameApplication.Instance.appTag;

            GameApplication.Instance.AnalyticsCustom(eventName, parameters);
        }
        else
        {
            GameApplication.Instance.AnalyticsCustomWithEventToken(eventName, eventToken);
        }
    }
    /// <summary>
    /// Track
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void Track(string eventName, string key, object value)
    {
        Track(eventName, new Dictionary<string, object>() { { key, value } }, null);
    }
    /// <summary>
    /// Track
    /// </summary>
    /// <param name="eventName"></param>
    public void Track(string eventName)
    {
        Track(eventName, new Dictionary<string, object>(), null);
    }

    public enum eTrackGuideType//新手引导阶段id
    {
        approachAttack = 1,
        skillAttack=2,
        trap=3,
    }


    /// <summary>
    /// 引导显示
    /// </summary>
    /// <param name="step"></param>
    public void TrackGuide(eTrackGuideType step)//新手引导阶段id
    {
        var info = new Dictionary<string, object>();
        info["guideid"] = (int)step;
        // guideid carries the numeric stage and guidedesc the enum value itself.
        info["guidedesc"] = step;
        Track("melravan_game_guide", info);
    }
    public void TrackCurrency(string type, int addOrReduce, int mChange, int left, string reason)
    {
        var info = new Dictionary<string, object>();
        info["moneytype"] = type;
        info["addorreduce"] = addOrReduce;
        info["mchange"] = mChange;
        info["moneyleft"] = left;
        info["reason"] = reason;//来源已有的需要相应进行params的选择
        Track("melravan_game_moneyflow", info);
    }

    /// <summary>
    /// 升级追踪
    /// </summary>
    public void TrackWeaponLevelUp(string page, string unlockid, int bef, int af, string moneytype, int spendcoin)
    {
        var info = new Dictionary<string, object>();
        info["page"] = page;
        info["unlockid"] = unlockid;
        info["uptype"] = "level";
        info["bef"] = bef;
        info["af"] = af;
        info["moneytype"] = moneytype;
        info["spendcoin"] = spendcoin;
        Track("melravan_game_bufflevelup", info);
    }
    /// <summary>
    /// leftcoin is the diamond count at call time, so calling after the spend reports the balance
    /// after it.
    /// </summary>
    public void TrackItemsUnlock(string unlocktype, string unlockid, int spendcoin)
    {
        int cur = GetDiamondCount();
        var info = new Dictionary<string, object>();
        info["unlocktype"] = unlocktype;
        info["unlockid"] = unlockid;
        info["spendcoin"] = spendcoin;
        info["leftcoin"] = cur;
        Track("melravan_game_unlock", info);
    }
    /// <summary>
    /// 活动关卡
    /// </summary>
    public enum eTrackActivityType
    {
        signin=1,
        task=2,
    }
    /// <summary>
    /// 活动触发
    /// </summary>
    public void TrackActivity(eTrackActivityType type, string reward_name, int reward_num, object ext)
    {
        var info = new Dictionary<string, object>();
        info["activity_id"] = (int)type;
        info["activity_name"] = type;
        info["reward_name"] = reward_name;
        info["reward_num"] = reward_num;
        info["ext"] = ext;
        Track("gt_activity", info);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void RefreshRemoteParams()
    {
        // Ignored when no remote JSON exists; otherwise the whole ad table is replaced, so keys
        // present only in the bundled file are no longer available.
        JsonData remoteJson = GameApplication.Instance.GetRemoteOriginalJsonData();
        if (remoteJson != null)
        {
            RemoteParamsIsRefresh = true;
            this.mAdsJson = remoteJson;
            RefreshCloudParams();
        }
    }
    public  void RefreshCloudParams()
    {
        JsonData adsInfo = null;
         
        adsInfo = GetAdsInfo("GameController");
        GC_AdsBtnShowTime = float.Parse(adsInfo["AdsBtnShowTime"].ToString(), CultureInfo.InvariantCulture);//AdsBtnShowTime
    }
    public void RefreshGameControlJsonData()
    {

    }

    /// <summary>
    /// 展示banner
    /// </summary>
    public void ShowBanner()
    {
        // Shown only when state is non-zero and open_level is not above CurrentLevel; e.g.
        // open_level 3 at level 2 keeps the banner hidden.
        bool isShow = true;
        JsonData banner = GetAdsInfo("Banner");
        int state = (int)banner["state"];//主开关，可控整个广告
        if (state == 0)
        {
            isShow = false;
        }
        int level = (int)banner["open_level"];//广告开放关卡，防止老用户进来之后直接看见广告
        if (level > CurrentLevel)
        {
            isShow = false;
        }
        if (isShow)
        {
            // Hides any current banner before asking for a new one.
            HideBanner();
            GameApplication.Instance.ShowBanner(false);
        }
    }
    /// <summary>
    /// 隐藏banner
    /// </summary>
    public void HideBanner()
    {
        GameApplication.Instance.HideBanner();
    }
    /// <summary>
    /// 获取插屏广告名
    /// </summary>
    /// <returns></returns>
    public string GetInterstitialAdsDefault()
    {
        return "ad_inter";
    }
 
    /// <summary>
    /// 获取插屏广告ABT分组名
    /// </summary>
    /// <returns></returns>
    public string GetInterstitialAdsNameWithABT()
    {
        // If ABTestManager.Get() returns X, the key ad_inter_X is used when present in the JSON;
        // otherwise the plain default entry.
        string def = GetInterstitialAdsDefault();
        string abTestName = def + "_" + ABTestManager.Get();

        if (mAdsJson.Keys.Contains(abTestName))
        {
            return abTestName;
        }
        return def;
    }

    /// <summary>
    /// 获取插屏广告是否可播放
    /// </summary>
    /// <returns></returns>
    public bool GetCanInterstitialAds(eAdsTag adsTag,string nameWithABT,string defaultName)
    {
        // Checks run in order: state switch, open_level, cooldown, then the global ad-disable
        // flag; all apply, none returns early.
        bool canShow = true;
        bool isCD = false;

        JsonData adsJson = GetAdsInfo(nameWithABT);
        int state = (int)adsJson["state"];//主开关，可控整个广告
        if (state == 0)
        {
            canShow = false;
        }
        int level = (int)adsJson["open_level"];//广告开放关卡，启动保护锁。防止老用户进来之后直接看见广告影响体验
        if (level > CurrentLevel)
        {
            canShow = false;
        }
        // Parsed with the invariant culture so a value such as 1.5 reads the same on any device
        // locale.
        float interval = float.Parse(adsJson["interval"].ToString(), CultureInfo.InvariantCulture);//尝试播放广告的间隔时间
        // Cooldown key uses defaultName, not nameWithABT, so all ABT groups share one timer;
        // SetInterstitialAdsNextCD must be given the same name to reset it.
        if (!ZJHelper.GetTimeIsOut(defaultName + "_CD", interval))
        {
            isCD = true;
            canShow = false;
            SendInterstitialAdsCd(adsTag);
        }
        if (GameApplication.Instance.AdsDisable)
        {
            canShow = false;
        }

        // At most one end event per call: cd when on cooldown, failed when blocked for another
        // reason, none when the ad may show.
        if (!isCD && !canShow)
        {
            SendInterstitialAdsFail(adsTag);//渠道请求累积参数
        }

        return canShow;
    }

    /// <summary>
    /// 重置插屏CD
    /// </summary>
    /// <param name="adsName"></param>
    public void SetInterstitialAdsNextCD(string adsName)
    {
        ZJHelper.SetNowTime(adsName + "_CD");
    }

    public void SendInterstitialAdsFail(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "failed");
    }
    public void SendInterstitialAdsSuccess(eAdsTag adsTag)
    { 
        TrackAdShowEnd(adsTag, "success");
    }
    public void SendInterstitialAdsCd(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "cd");
    }
    /// <summary>
    /// 获取通用广告区域是否可播放
    /// </summary>
    /// <returns></returns>
    public bool GetCanRewardAds(eAdsTag adsTag)
    {
        bool canShow = true;

        // Tags missing from the JSON are treated as disabled rather than failing in GetAdsInfo.
        if (!mAdsJson.Keys.Contains(adsTag.ToString()))
        {
            return false;
        }

        JsonData adsJson = GetAdsInfo(adsTag.ToString());
        int state = (int)adsJson["state"];
        if (state == 0)
        {
            canShow = false;
        }
        int level = (int)adsJson["open_level"];
        if (level > CurrentLevel)
        {
            canShow = false;
        }
        return canShow;
    }

    /// <summary>
    /// 播放激励视频（按钮点击、展示、结果都打点）：看完调用 onWatched；中断或不可用时提示，并调用 onNotWatched；onShow 在开始播放前调用
    /// </summary>
    public void ShowRewardAd(eAdsTag adsTag, Action onWatched, Action onNotWatched = null, Action onShow = null)
    {
        // The click is tracked on every call, even when no ad can be shown.
        TrackAdButtonClick(adsTag);
        if (GameApplication.Instance.IsIncentivizedAdAvailable() && GetCanRewardAds(adsTag))
        {
            onShow?.Invoke();
            TrackAdShow(adsTag);
            // The callback reports whether the ad was watched to the end; onWatched is invoked
            // without a null check, so it must be supplied.
            GameApplication.Instance.ShowIncentivizedAd((b) =>
            {
                if (b)
                {
                    TrackAdShowEnd(adsTag, "success");
                    onWatched();
                }
                else
                {
                    TrackAdShowEnd(adsTag, "interrupt");
                    Tips.Show(StringTemplate.Tem("@10002").text);
                    onNotWatched?.Invoke();
                }
            }, 5f);
        }
        else
        {
            TrackAdShowEnd(adsTag, "failed");
            Tips.Show(StringTemplate.Tem("@10001").text);
            onNotWatched?.Invoke();
        }
    }

    /// <summary>
    /// Remembers the last shown ad so OnADWasClicked can attribute a click that arrives later
    /// without its own tag.
    /// </summary>
    static eAdsTag sLastPlayAdsTag = eAdsTag.ad_reward_game_trial;
    public void TrackAdShow(eAdsTag adsTag)
    {
        sLastPlayAdsTag = adsTag;

        // Passes the position type number, e.g. 4 for a revive ad, to native code before the show
        // is tracked.
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene", "0");
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene_describe", ((int)AdsTag2AdType(adsTag)).ToString());

        TrackAd(eTrackAdBehavior.melravan_game_show, adsTag);

    }
    public void TrackAdShowEnd(eAdsTag adsTag, string result)
    {
        TrackAd(eTrackAdBehavior.melravan_game_show_end, adsTag, result);
    }

    public void TrackAdButtonClick(eAdsTag adsTag)
    {
        TrackAd(eTrackAdBehavior.melravan_game_button_click, adsTag);
    }
    
    /// <summary>
    /// Member names are sent as event names through ToString, so renaming them changes the tracked
    /// events.
    /// </summary>
    public enum eTrackAdBehavior
    {
        melravan_game_button_show,
        melravan_game_button_click,
        melravan_game_ad_click,
        melravan_game_show,
        melravan_game_show_end
    }
    public void TrackAd(eTrackAdBehavior behavior, eAdsTag adsTag, string result = "")
    {
        // Only the two inter tags count as interstitials; every other tag, including banner_game
        // and none, is reported as a rewarded video.
        bool isInterAd = (adsTag == eAdsTag.inter_end || adsTag == eAdsTag.inter_die);

        var info = new Dictionary<string, object>();
        info["ad_type"] = isInterAd ? "inter" : "rv";
        info["rit_id"] = isInterAd ? "YOUR_INTERSTITIAL_RIT_ID" : "YOUR_REWARDED_RIT_ID";
        info["ad_position"] = adsTag.ToString();
        info["ad_position_type"] = AdType2Description(AdsTag2AdType(adsTag));//AdsTag2AdType

        // Result is left out when empty, which is the case for show, click and ad-click events.
        if (result != string.Empty)
        {
            info["result"] = result;
        }

        Track(behavior.ToString(), info);
    }

    public void OnADWasClicked()
    {
        TrackAd(eTrackAdBehavior.melravan_game_ad_click, sLastPlayAdsTag);
    }

    /// <summary>
    /// Takes the first configured IAP product as the no-ads purchase, so that list's order matters.
    /// </summary>
    public static YHApplication.IapProduct noadsIapProduct { get { return GameApplication.Instance.IapProdcuts[0]; } }

    public void RemoveAds(Action callback = null)
    {
        // No purchase is started when ads are already disabled, and then no event is sent either.
        if (!GameApplication.Instance.AdsDisable)
        {
            GameApplication.Instance.IapBuy(noadsIapProduct.productId, (b, iapID, receipt) =>
            {
                if (b)
                {
                    GameApplication.Instance.DisableAds();

                    if (callback != null)
                    {
                        callback();
                    }
                }
                // Sent for both success and failure of the purchase.
                SendNoAdsClickEvent(b);
            });
        }
    }

    public void Restore(Action callback = null)
    {
        GameApplication.Instance.IapRestore((ids, receipts) =>
        {
            // Ads are disabled only if the restored ids include the no-ads product.
            if (ids != null && ids.Contains(noadsIapProduct.productId))
            {
                GameApplication.Instance.DisableAds();

                if (callback != null)
                {
                    callback();
                }
            }
            // Result is true when any product was restored, not only the no-ads one.
            SendRestoreEvent(ids != null && ids.Count > 0);
        });
    }

    public void SendNoAdsClickEvent(bool result)
    {
        var info = new Dictionary<string, object>();
        info["result"] = result;
        Track("UEvent_NoAds", info);
    }

    public void SendRestoreEvent(bool result)
    {
        var info = new Dictionary<string, object>();
        info["result"] = result;
        Track("UEvent_Restore", info);
    }

    /// <summary>
    /// Set once in InitData from PlayerPrefs, so it holds the first-launch time for every later
    /// session.
    /// </summary>
    static long firstLaunchTicks;
    /// <summary>
    /// 是否在玩前24小时内
    /// </summary>
    public static bool isPlayIn24hours
    {
        get
        {
            // Local time ticks; e.g. a first launch 23 hours ago still returns true, 25 hours ago
            // false.
            return System.DateTime.Now.Ticks - firstLaunchTicks < TimeSpan.TicksPerDay;
        }
    }
    /// <summary>
    /// 今天是公元1年1月1日之后的第几天
    /// </summary>
    public static int nowDay 
    {
        get
        {
            // Whole days since 0001-01-01 in local time; the value changes at local midnight,
            // which the per-day PlayerPrefs keys below rely on.
            return (int)(System.DateTime.Now.Ticks / TimeSpan.TicksPerDay);
        }
    }
    /// <summary>
    /// 现在是公元1年1月1日之后的第几秒
    /// </summary>
    public static long nowTime
    {
        get
        {
            return System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        }
    }
    /// <summary>
    /// 今晚0时是公元1年1月1日之后的第几秒
    /// </summary>
    public static long nextDay00Time
    {
        get
        {
            // Floors to the current day, adds one day, converts to seconds; e.g. at 15:00 this is
            // nine hours after nowTime.
            return (System.DateTime.Now.Ticks / TimeSpan.TicksPerDay + 1) * TimeSpan.TicksPerDay / TimeSpan.TicksPerSecond;
        }
    }
    public int dailyAirdropGiftpackClickTimes 
    {
        get
        {
            // The day number is part of the key, so each day starts a new counter at 0.
            return PlayerPrefs.GetInt("dailyAirdropGiftpackClickTimes_" + nowDay, 0);
        }
        set
        {
            PlayerPrefs.SetInt("dailyAirdropGiftpackClickTimes_" + nowDay, value);
            PlayerPrefs.Save();
        }
    }
    public int attGiftpackDisplayTimes 
    {
        get
        {
            return PlayerPrefs.GetInt("attGiftpackDisplayTimes", 0);
        }
        set
        {
            PlayerPrefs.SetInt("attGiftpackDisplayTimes", value);
            PlayerPrefs.Save();
        }
    }
    public bool attGiftpackEnable
    {
        get
        {
            return GameApplication.Instance.GetRemoteBool("attGiftpackEnable", false);
        }
    }
    public int attGiftpackMaxDisplayTimes
    {
        get
        {
            return GameApplication.Instance.GetRemoteInt("attGiftpackMaxDisplayTimes", 3);
        }
    }
    public bool attGiftpackRewardsGetted
    {
        get
        {
            return PlayerPrefs.GetInt("attGiftpackRewardsGetted", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("attGiftpackRewardsGetted", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
    public bool dailyAirdropATTGiftpackShowed
    {
        get
        {
            // Also keyed by day, so the flag reads false again on each new day.
            return PlayerPrefs.GetInt("dailyAirdropATTGiftpackShowed" + nowDay, 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("dailyAirdropATTGiftpackShowed" + nowDay, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
    public int attGiftpackRewardCount
    {
        get
        {
            return GameApplication.Instance.GetRemoteInt("attGiftpackRewardCount", 300);
        }
    }





    /// <summary>
    /// Backing fields loaded by InitData; signinTimes writes them and persists both.
    /// </summary>
    public int sSigninTimes;
    public long sNextSigninTime;
    /// <summary>
    /// 实际签到天数，用来计算可以领几天之后的签到奖励，不足20天就去复位所有的进度。可能会超过配置的签到档位天数。
    /// </summary>
    public int signinTimes
    {
        get
        {
            return sSigninTimes;
        }
        set
        {
            sSigninTimes = value;
            // Next sign-in opens at the coming local midnight, not 24 hours later; signing in at
            // 23:59 allows the next one a minute later.
            sNextSigninTime = nextDay00Time;
            // Listeners run before the values are saved to PlayerPrefs.
            if(onSignin!=null) { onSignin(); }
            PlayerPrefs.SetString("__next_signin_time__", sNextSigninTime.ToString());
            PlayerPrefs.SetInt("__signin__times__", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 签到倒计时剩余秒数
    /// </summary>
    public int signinRemainingTimes
    {
        get
        {
            // Clamped at 0 so a past time reads as zero; the long result is cast to int for the
            // display.
            return (int)Math.Max(0, sNextSigninTime - nowTime);
        }
    }
    /// <summary>
    /// 是否可签到
    /// </summary>
    public bool canSignin
    {
        get
        {
            return signinRemainingTimes == 0;
        }
    }

    public System.Action onSignin;




    public void OnShowRateInGame(System.Action beforeCb, System.Action afterCb)
    {
        // Goes through the singleton rather than this, which is the same object whenever this
        // instance came from getInstance.
        GameManager.getInstance().RateInGame(beforeCb, afterCb);
    }
    /// <summary>
    /// 远程控制开关
    /// </summary>
    public static bool ratingsGuide
    {
        get
        {
            return GameApplication.Instance.GetRemoteBool("ratingsGuide", false);
        }
    }
    /// <summary>
    /// 已经展示过几次五星评分了
    /// </summary>
    static int RateInGameTimes 
    {
        get
        {
            return PlayerPrefs.GetInt("RateInGameTimes", 0);
        }
        set
        {
            PlayerPrefs.SetInt("RateInGameTimes", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 上次展示五星评分是哪一天
    /// </summary>
    static int LastRateInGameDay 
    {
        get
        {
            return PlayerPrefs.GetInt("LastRateInGameDay", 0);
        }
        set
        {
            PlayerPrefs.SetInt("LastRateInGameDay", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 展示五星评分
    /// </summary>
    public void RateInGame(System.Action beforeCb, System.Action afterCb)
    {
        int nowDay = GameManager.nowDay;

        // Shown at most once per day and only while fewer than two counts exist; the level needed
        // rises with the count: 6 at count 0, 12 at count 1.
        if (GameApplication.Instance.CanRateInGame() 
            && ratingsGuide
            && nowDay > LastRateInGameDay
            && RateInGameTimes < 2
            && CurrentLevel >= (RateInGameTimes + 1) * 6)
        {
            // beforeCb and afterCb are invoked without null checks, so both must be supplied; they
            // are not called when the prompt is skipped.
            beforeCb();
            RateInGameTimes++;
            LastRateInGameDay = nowDay;
            RatePanel.Create(mGameScene.ccCanvasTransform, (like) =>
            {
                if (like)
                {
                    // A liked prompt counts a second time, reaching 2 after a first-time like, so
                    // the prompt never shows again; a dislike leaves one more chance at level 12
                    // or later on a later day.
                    RateInGameTimes++;
                    GameApplication.Instance.RateInGame();
                }
                // Runs for both answers, after the native rating request when liked.
                afterCb();
            });
        }
    }





    public Vector2 GetUGUIPosition(RectTransform parent, Vector3 worldPos)
    {
        Vector2 result;
        // World point goes to screen space through the main camera, then into parent's local space
        // through the canvas camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, mGameScene.ccMainCamera_Camera.WorldToScreenPoint(worldPos), mGameScene.ccCanvasCamera_Camera, out result);
        return result;
    }

    /// <summary>
    /// 创造ITOEffect
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    public Transform PlayITOEffect(string name, Transform parent, float delayDestroy = 0)
    {
        // An empty name loads the ErrorDefault prefab instead.
        if (name == string.Empty) { name = "ErrorDefault"; }

        var eff = YHUtils.Instantiate("Effect/ITO/" + name, parent);
        // A delay of 0 or less leaves destruction to the caller.
        if (delayDestroy > 0)
        {
            UnityEngine.Object.Destroy(eff, delayDestroy);
        }
        return eff.transform;
    }

    /// <summary>
    /// 创造武器effect
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    public Transform PlayWeaponEffect(string name, Transform parent, float delayDestroy = 0)
    {
       
        // Same fallback and lifetime rules as PlayITOEffect, but loads from the Effect/Weapon
        // folder.
        if (name == string.Empty)
        { name = "ErrorDefault";}

        var eff = YHUtils.Instantiate("Effect/Weapon/" + name, parent);
        if (delayDestroy > 0)
        {
            UnityEngine.Object.Destroy(eff, delayDestroy);
        }
        return eff.transform;
    }
    /// <summary>
    /// 播放effects
    /// </summary>
    /// <param name="obj"></param>
    public void PlayEffects(GameObject obj)
    {
        // Destroyed or null objects test false and are skipped.
        if (!obj) { return; }
        if (obj.GetComponent<ParticleSystem>()) { obj.GetComponent<ParticleSystem>().Play(); }
        ParticleSystem[] pss = obj.GetComponentsInChildren<ParticleSystem>();
        foreach (var item in pss) { item.Play(); }
    }

    /// <summary>
    /// 停止effects
    /// </summary>
    /// <param name="obj"></param>
    public void StopEffects(GameObject obj)
    {
        if (!obj) { return; }
        if (obj.GetComponent<ParticleSystem>()) { obj.GetComponent<ParticleSystem>().Stop(); }
        ParticleSystem[] pss = obj.GetComponentsInChildren<ParticleSystem>();
        foreach (var item in pss) { item.Stop(); }

    }

    /// <summary>
    /// 播放声音检测
    /// </summary>
    /// <param name="key"></param>
    public void PlayEffect(string key)
    {
        // Suppresses sound once the run has ended by death or finish, until ResetGameData clears
        // the flags.
        if (!IsFinish && !IsDie)
        {
            SampleSound2D.PlayEffect(key); 
        }
    }
}
