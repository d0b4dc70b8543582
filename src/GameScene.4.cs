using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Template;
using LitJson;

public partial class GameScene : SceneBase
{
    public Transform ccArt3DTransform
	{
	    get
        {
	        if (!mArt3DTransform) { mArt3DTransform = ccArt3D.transform; }
            return mArt3DTransform;
        }
	}

	public Transform ccArt3D_Transform
	{
	    get
        {
	        if (mArt3D_Transform == null) { mArt3D_Transform = ccArt3D.GetComponent<Transform>(); }
            return mArt3D_Transform;
        }
	}

	public GameObject ccFollowCamera
	{
	    get
        {
	        if (!mFollowCamera) { mFollowCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FollowCamera"); }
            return mFollowCamera;
        }
	}

	public Transform ccFollowCameraTransform
	{
	    get
        {
	        if (!mFollowCameraTransform) { mFollowCameraTransform = ccFollowCamera.transform; }
            return mFollowCameraTransform;
        }
	}

	public Transform ccFollowCamera_Transform
	{
	    get
        {
	        if (mFollowCamera_Transform == null) { mFollowCamera_Transform = ccFollowCamera.GetComponent<Transform>(); }
            return mFollowCamera_Transform;
        }
	}

	public FollowCamera ccFollowCamera_FollowCamera
	{
	    get
        {
	        if (mFollowCamera_FollowCamera == null) { mFollowCamera_FollowCamera = ccFollowCamera.GetComponent<FollowCamera>(); }
            return mFollowCamera_FollowCamera;
        }
	}

	public GameObject ccBreathCamera
	{
	    get
        {
	        if (!mBreathCamera) { mBreathCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "BreathCamera"); }
            return mBreathCamera;
        }
	}

	public Transform ccBreathCameraTransform
	{
	    get
        {
	        if (!mBreathCameraTransform) { mBreathCameraTransform = ccBreathCamera.transform; }
            return mBreathCameraTransform;
        }
	}

	public Transform ccBreathCamera_Transform
	{
	    get
        {
	        if (mBreathCamera_Transform == null) { mBreathCamera_Transform = ccBreathCamera.GetComponent<Transform>(); }
            return mBreathCamera_Transform;
        }
	}

	public DOTweenAnimation ccBreathCamera_DOTweenAnimation
	{
	    get
        {
	        if (mBreathCamera_DOTweenAnimation == null) { mBreathCamera_DOTweenAnimation = ccBreathCamera.GetComponent<DOTweenAnimation>(); }
            return mBreathCamera_DOTweenAnimation;
        }
	}

	public GameObject ccShakeCamera
	{
	    get
        {
	        if (!mShakeCamera) { mShakeCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ShakeCamera"); }
            return mShakeCamera;
        }
	}

	public Transform ccShakeCameraTransform
	{
	    get
        {
	        if (!mShakeCameraTransform) { mShakeCameraTransform = ccShakeCamera.transform; }
            return mShakeCameraTransform;
        }
	}

	public Transform ccShakeCamera_Transform
	{
	    get
        {
	        if (mShakeCamera_Transform == null) { mShakeCamera_Transform = ccShakeCamera.GetComponent<Transform>(); }
            return mShakeCamera_Transform;
        }
	}

	public GameObject ccMainCamera
	{
	    get
        {
	        if (!mMainCamera) { mMainCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "MainCamera"); }
            return mMainCamera;
        }
	}

	public Transform ccMainCameraTransform
	{
	    get
        {
	        if (!mMainCameraTransform) { mMainCameraTransform = ccMainCamera.transform; }
            return mMainCameraTransform;
        }
	}

	public Transform ccMainCamera_Transform
	{
	    get
        {
	        if (mMainCamera_Transform == null) { mMainCamera_Transform = ccMainCamera.GetComponent<Transform>(); }
            return mMainCamera_Transform;
        }
	}

	public Camera ccMainCamera_Camera
	{
	    get
        {
	        if (mMainCamera_Camera == null) { mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); }
            return mMainCamera_Camera;
        }
	}

	public GameObject ccMapRoot
	{
	    get
        {
	        if (!mMapRoot) { mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "MapRoot"); }
            return mMapRoot;
        }
	}

	public Transform ccMapRootTransform
	{
	    get
        {
	        if (!mMapRootTransform) { mMapRootTransform = ccMapRoot.transform; }
            return mMapRootTransform;
        }
	}

	public Transform ccMapRoot_Transform
	{
	    get
        {
	        if (mMapRoot_Transform == null) { mMapRoot_Transform = ccMapRoot.GetComponent<Transform>(); }
            return mMapRoot_Transform;
        }
	}

	public GameWorldMap ccMapRoot_GameWorldMap
	{
	    get
        {
	        if (mMapRoot_GameWorldMap == null) { mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); }
            return mMapRoot_GameWorldMap;
        }
	}

	public GameObject ccCommonCollider
	{
	    get
        {
	        if (!mCommonCollider) { mCommonCollider = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CommonCollider"); }
            return mCommonCollider;
        }
	}

	public Transform ccCommonColliderTransform
	{
	    get
        {
	        if (!mCommonColliderTransform) { mCommonColliderTransform = ccCommonCollider.transform; }
            return mCommonColliderTransform;
        }
	}

	public Transform ccCommonCollider_Transform
	{
	    get
        {
	        if (mCommonCollider_Transform == null) { mCommonCollider_Transform = ccCommonCollider.GetComponent<Transform>(); }
            return mCommonCollider_Transform;
        }
	}

	public GameObject ccroad
	{
	    get
        {
	        if (!mroad) { mroad = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "road"); }
            return mroad;
        }
	}

	public Transform ccroadTransform
	{
	    get
        {
	        if (!mroadTransform) { mroadTransform = ccroad.transform; }
            return mroadTransform;
        }
	}

	public Transform ccroad_Transform
	{
	    get
        {
	        if (mroad_Transform == null) { mroad_Transform = ccroad.GetComponent<Transform>(); }
            return mroad_Transform;
        }
	}

	public BoxCollider ccroad_BoxCollider
	{
	    get
        {
	        if (mroad_BoxCollider == null) { mroad_BoxCollider = ccroad.GetComponent<BoxCollider>(); }
            return mroad_BoxCollider;
        }
	}

	public GameObject cclboundary
	{
	    get
        {
	        if (!mlboundary) { mlboundary = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "lboundary"); }
            return mlboundary;
        }
	}

	public Transform cclboundaryTransform
	{
	    get
        {
	        if (!mlboundaryTransform) { mlboundaryTransform = cclboundary.transform; }
            return mlboundaryTransform;
        }
	}

	public Transform cclboundary_Transform
	{
	    get
        {
	        if (mlboundary_Transform == null) { mlboundary_Transform = cclboundary.GetComponent<Transform>(); }
            return mlboundary_Transform;
        }
	}

	public BoxCollider cclboundary_BoxCollider
	{
	    get
        {
	        if (mlboundary_BoxCollider == null) { mlboundary_BoxCollider = cclboundary.GetComponent<BoxCollider>(); }
            return mlboundary_BoxCollider;
        }
	}

	public GameObject ccrboundary
	{
	    get
        {
	        if (!mrboundary) { mrboundary = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "rboundary"); }
            return mrboundary;
        }
	}

	public Transform ccrboundaryTransform
	{
	    get
        {
	        if (!mrboundaryTransform) { mrboundaryTransform = ccrboundary.transform; }
            return mrboundaryTransform;
        }
	}

	public Transform ccrboundary_Transform
	{
	    get
        {
	        if (mrboundary_Transform == null) { mrboundary_Transform = ccrboundary.GetComponent<Transform>(); }
            return mrboundary_Transform;
        }
	}

	public BoxCollider ccrboundary_BoxCollider
	{
	    get
        {
	        if (mrboundary_BoxCollider == null) { mrboundary_BoxCollider = ccrboundary.GetComponent<BoxCollider>(); }
            return mrboundary_BoxCollider;
        }
	}

	public GameObject cclboundary1
	{
	    get
        {
	        if (!mlboundary1) { mlboundary1 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "lboundary1"); }
            return mlboundary1;
        }
	}

	public Transform cclboundary1Transform
	{
	    get
        {
	        if (!mlboundary1Transform) { mlboundary1Transform = cclboundary1.transform; }
            return mlboundary1Transform;
        }
	}

	public Transform cclboundary1_Transform
	{
	    get
        {
	        if (mlboundary1_Transform == null) { mlboundary1_Transform = cclboundary1.GetComponent<Transform>(); }
            return mlboundary1_Transform;
        }
	}

	public BoxCollider cclboundary1_BoxCollider
	{
	    get
        {
	        if (mlboundary1_BoxCollider == null) { mlboundary1_BoxCollider = cclboundary1.GetComponent<BoxCollider>(); }
            return mlboundary1_BoxCollider;
        }
	}

	public GameObject ccrboundary1
	{
	    get
        {
	        if (!mrboundary1) { mrboundary1 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "rboundary1"); }
            return mrboundary1;
        }
	}

	public Transform ccrboundary1Transform
	{
	    get
        {
	        if (!mrboundary1Transform) { mrboundary1Transform = ccrboundary1.transform; }
            return mrboundary1Transform;
        }
	}

	public Transform ccrboundary1_Transform
	{
	    get
        {
	        if (mrboundary1_Transform == null) { mrboundary1_Transform = ccrboundary1.GetComponent<Transform>(); }
            return mrboundary1_Transform;
        }
	}

	public BoxCollider ccrboundary1_BoxCollider
	{
	    get
        {
	        if (mrboundary1_BoxCollider == null) { mrboundary1_BoxCollider = ccrboundary1.GetComponent<BoxCollider>(); }
            return mrboundary1_BoxCollider;
        }
	}

	public GameObject ccCanvasCamera
	{
	    get
        {
	        if (!mCanvasCamera) { mCanvasCamera = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CanvasCamera"); }
            return mCanvasCamera;
        }
	}

	public Transform ccCanvasCameraTransform
	{
	    get
        {
	        if (!mCanvasCameraTransform) { mCanvasCameraTransform = ccCanvasCamera.transform; }
            return mCanvasCameraTransform;
        }
	}

	public Transform ccCanvasCamera_Transform
	{
	    get
        {
	        if (mCanvasCamera_Transform == null) { mCanvasCamera_Transform = ccCanvasCamera.GetComponent<Transform>(); }
            return mCanvasCamera_Transform;
        }
	}

	public Camera ccCanvasCamera_Camera
	{
	    get
        {
	        if (mCanvasCamera_Camera == null) { mCanvasCamera_Camera = ccCanvasCamera.GetComponent<Camera>(); }
            return mCanvasCamera_Camera;
        }
	}

	public GameObject ccEventSystem
	{
	    get
        {
	        if (!mEventSystem) { mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "EventSystem"); }
            return mEventSystem;
        }
	}

	public Transform ccEventSystemTransform
	{
	    get
        {
	        if (!mEventSystemTransform) { mEventSystemTransform = ccEventSystem.transform; }
            return mEventSystemTransform;
        }
	}

	public Transform ccEventSystem_Transform
	{
	    get
        {
	        if (mEventSystem_Transform == null) { mEventSystem_Transform = ccEventSystem.GetComponent<Transform>(); }
            return mEventSystem_Transform;
        }
	}

	public EventSystem ccEventSystem_EventSystem
	{
	    get
        {
	        if (mEventSystem_EventSystem == null) { mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>(); }
            return mEventSystem_EventSystem;
        }
	}

	public StandaloneInputModule ccEventSystem_StandaloneInputModule
	{
	    get
        {
	        if (mEventSystem_StandaloneInputModule == null) { mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>(); }
            return mEventSystem_StandaloneInputModule;
        }
	}

    protected override void Awake()
    {
        base.Awake();

        GameManager.getInstance().SetGameScene(this);
        GameManager.getInstance().SetCarScene(null);

        SampleSound2D.StopAllEffect();

        ccMainCamera_Camera.depthTextureMode = DepthTextureMode.Depth;

        SampleSound2D.PlayBackground("1001");

        car_horizontal_move = GlobalTemplate.Tem("Car_horizontal_move").value;

        mInitCameraLocalPosition = ccMainCameraTransform.localPosition;
        mInitCameraLocalRotation = ccMainCameraTransform.localEulerAngles;

        ccLevelNameLabel_Text.text = string.Format(StringTemplate.Tem("@3001").text, GameManager.getInstance().CurrentLevel);
        ccLevelNumLabel_Text.text = GameManager.getInstance().CurrentLevel.ToString();
        ccdrag2PlayLabel_Text.text = StringTemplate.Tem("@3007").text;
        ccCarSceneBtnLabel_Text.text = StringTemplate.Tem("@3002").text;
        ccSigninBtnBtnLabel_Text.text = StringTemplate.Tem("@5001").text;

        ccFullScreenEvent_UGUIEvent.onPointerDown += OnScreenTouchBegin;
        ccFullScreenEvent_UGUIEvent.onDrag += OnScreenDrag;
        ccFullScreenEvent_UGUIEvent.onPointerUp += OnScreenTouchEnd;

        ccCarSceneBtn_CustomButton.onClick += OnCarSceneBtnClicked;
        ccSigninBtn_CustomButton.onClick += OnSigninBtnClicked;
        ccHomeSettingBtn_CustomButton.onClick += OnHomeSettingBtnClicked;
        ccGameSettingBtn_CustomButton.onClick += OnGameSettingBtnClicked;

        ccHomeSettingBtn_RectTransform.anchoredPosition = new Vector2(0f, -137f);
        ccGameSettingBtn_RectTransform.anchoredPosition = new Vector2(-130f, -137f);

        RefreshCheatingSelectLevel();

        if (GameManager.getInstance().TrialUse && GameManager.getInstance().TrialTemplate != null)
        {
            IsUseTrialWeapon = GameManager.getInstance().TrialUse;
            mTrialWeaponTemplate = GameManager.getInstance().TrialTemplate;

            GameManager.getInstance().TrialUse = false;
            GameManager.getInstance().TrialTemplate = null;
        }

        RefreshCarSceneBtn();

        ccHomeLayer.SetActive(true);
        ccHomeLayer_CanvasGroup.alpha = 1f;
        ccTopLayer.SetActive(true);
        ccTopLayer_CanvasGroup.alpha = 1f;

        ccGameLayer.SetActive(false);
        ccGameLayer_CanvasGroup.alpha = 0f;

        ccGameProgress_RectTransform.sizeDelta = new Vector2(0f, 30f);

        cchurtEffect_Image.color = new Color(1f, 0f, 0f, 0f);

        mLevelInfoPre = GameManager.getInstance().GetLevelInfoTemplatePre();
        mLevelInfoCur = GameManager.getInstance().GetLevelInfoTemplateCur();

        if (mLevelInfoPre == null)
        {
            Debug.Log("First Level ...");
        }
        else
        {
            Debug.Log(mLevelInfoPre.key + "     " + mLevelInfoPre.JsonName);
        }

        Debug.Log(mLevelInfoCur.key + "     " + mLevelInfoCur.JsonName);

        ccMapRoot_GameWorldMap.Serialize(mLevelInfoCur);
        ccMapRoot_GameWorldMap.onGameCompleted += OnGameCompleted;

        RenderSettings.skybox = Resources.Load<Material>("Entities/Map/Skybox/" + mLevelInfoCur.SkyBox);
        Color fogColor = ZJHelper.GetColorByString(mLevelInfoCur.FogColor);

        RenderSettings.fogColor = fogColor;

        ccMapRoot_GameWorldMap.InitPlayers(mLevelInfoCur.AIs, mLevelInfoCur.AIsDirection, mLevelInfoCur.SpecificType);

        AddCar(Vector3.zero);

        ccMapRoot_GameWorldMap.InitAIAttribute();

        GameManager.getInstance().RootParent3D = ccMapRootTransform;

        ccTutorial1.SetActive(false);

        if (!TutorialHelper.GetLRState() || !TutorialHelper.GetTState() || !TutorialHelper.GetTrapState())
        {
            ccTutorial1.SetActive(true);
            ccTutorial1Transform.localScale = Vector3.zero;
        }

        GameManager.getInstance().ShowBanner();

        ShowMoreGame();

        mAirdropGiftbox = GameSceneAirdropGiftbox.Create(ccUIRootTransform);
        mAirdropGiftbox.onClick += OnClickAirdropGiftBox;

        if (GameApplication.Instance.appTrackingTransparencyEnable && GameManager.getInstance().attGiftpackEnable && !GameManager.getInstance().attGiftpackRewardsGetted && GameManager.getInstance().attGiftpackDisplayTimes > 0)
        {
            HideUIs();
            RewardBox tmpRewardBox = RewardBox.Create(GameManager.getInstance().attGiftpackRewardCount, delegate
            {
                GameManager.getInstance().attGiftpackRewardsGetted = true;

                ShowUIs();  // Show UIs
            });
            tmpRewardBox.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale, true);
        }
        else
        {
            GameManager.getInstance().OnShowRateInGame(HideUIs, ShowUIs);
        }

        ccLevelProgressBg.SetActive(mLevelInfoCur.LevelType != "3" && mLevelInfoCur.LevelType != "2");

        AddLevelMarkLayer();
        AddKillLayer();
        AddUpgradeLayer();

        RefreshCurrencyCount();

        CheckTrialWeapon();
    }

    private void AddCar(Vector3 pos)
    {
        int carIndex = CarIndexHelper.GetUsed();
        mHost = CarHost.Create(HostTemplate.Tem(string.Format("{0:D4}", carIndex)), ccMapRoot_GameWorldMap);

        mHost.transform.position = pos;

        ccFollowCamera_FollowCamera.Target = mHost.transform;


        mHost.HostBeAttacked += HostBeAttacked;


        mHost.ToStatic();
        mHost.DoIdleAction();

        RefreshSkillBtn();
    }

    private void InitHP()
    {
        DOTween.Kill("HPLabelChange");
        ccHPLabel_Text.text = string.Format("{0:F0}", mHost.HP);
        ccHPProgress_Image.fillAmount = mHost.HP / mHost.TotalHP;
    }

    private void HostBeAttacked()
    {
        cchurtEffect_Image.DOKill();

        cchurtEffect_Image.color = new Color(1f, 0f, 0f, 1f);

        cchurtEffect_Image.DOFade(0f, 0.6f).SetEase(Ease.InSine);
        DoHPHeartAction();
    }

    private void DoHPHeartAction()
    {
        DOTween.Kill("HPLabelChange");

        int curNum = int.Parse(ccHPLabel_Text.text);
        int toNum = mHost.HP < 0 ? 0 : ((int)(mHost.HP));

        DOTween.To(() => { return curNum; }, (a) => { curNum = a; ccHPLabel_Text.text = curNum.ToString(); }, toNum, 0.25f).SetUpdate(true).SetEase(Ease.Linear).SetId("HPLabelChange");
        ccHPProgress_Image.DOKill();
        ccHPProgress_Image.DOFillAmount(mHost.HP < 0 ? 0 : (mHost.HP / mHost.TotalHP), 0.25f).SetEase(Ease.Linear);
    }

    private void StartProgressSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            float resumeTime = mHost.GetActivityWeaponResumeTime();
            ccSkillBtnProgress_Image.DOFillAmount(1.0f, resumeTime).SetEase(Ease.Linear).OnComplete(SkillActiveAction);
        }
    }

    private void SkillActiveAction()
    {
        SampleSound2D.PlayEffect("9037");

        ShowSkillTarget = true;

        DOTween.Sequence().SetUpdate(true).AppendInterval(0.1f).AppendCallback(
            ()=>
            {
                GameManager.getInstance().PlayEffects(mSkillEffectIdle);
                GameManager.getInstance().PlayEffects(mSkillEffectReady);

                ccSkillBtnProgress.SetActive(false);
            }
        ).AppendInterval(0.1f).AppendCallback(
            () =>
            {
                SkillCanUse = true;
                mHost.TopWeaponHelper.HelperActive();
            });
        ccBtnImage1_Image.DOColor(new Color(1f,1f,1f,0f),0.2f).SetDelay(0.1f);
        ccBtnImage2_Image.DOColor(Color.white, 0.2f).SetDelay(0.1f);
    }

    private void StopProgressSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            ccSkillBtnProgress_Image.DOKill();
            DOTween.Kill("SkillProgress");
            ccSkillBtn.SetActive(false);
        }
    }

    private void ChargeFullSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            SampleSound2D.PlayEffect("9037");

            ShowSkillTarget = true;

            SkillCanUse = true;
            mHost.TopWeaponHelper.HelperActive();
            ccSkillBtnProgress_Image.fillAmount = 1f;

            GameManager.getInstance().PlayEffects(mSkillEffectIdle);
            GameManager.getInstance().PlayEffects(mSkillEffectReady);

            ccBtnImage1_Image.color = new Color(1f, 1f, 1f, 0f);
            ccBtnImage2_Image.color = Color.white;

            ccSkillBtnProgress.SetActive(false);
        }
    }

    private void RefreshSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            ccSkillBtn.SetActive(true);

            Image ccSkillBtn_Image = YHUtils.FindGameObjectByName(ccSkillBtn, "Image").GetComponent<Image>();
            ccSkillBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, mHost.TopWeaponHelper.mTemplate.StoreIcon);

            SkillCanUse = false;
            ccSkillBtnProgress_Image.fillAmount = 0f;

            ccBtnImage1.SetActive(true);
            ccBtnImage1_Image.color = Color.white;
            ccBtnImage2.SetActive(true);
            ccBtnImage2_Image.color = new Color(1f, 1f, 1f, 0f);

            mSkillEffectIdle = YHUtils.Instantiate("Effect/ITO/UltimateSkill_idle", ccSkillBtnTransform);
            mSkillEffectReady = YHUtils.Instantiate("Effect/ITO/UltimateSkill_ready", ccSkillBtnTransform);

            GameManager.getInstance().StopEffects(mSkillEffectIdle);
            GameManager.getInstance().StopEffects(mSkillEffectReady);
        }
        else
        {
            ccSkillBtn.SetActive(false);
        }
    }
}
