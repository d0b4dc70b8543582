using UnityEngine;
using SEngineGame;
using System;
using DG.Tweening;

public partial class GameScene : SceneBase
{
	/// <summary>
	///GameScene 
	/// </summary>
	/// <value>The cc game scene.</value>
	public GameObject ccGameScene {
		get {
			if (!mGameScene)
				mGameScene = this.gameObject;
			return mGameScene;
		}
	}

	/// <summary>
	/// ccGameScene Game property Component.
	/// </summary>
	private GameObject mGameScene;
	public Transform ccGameSceneTransform {
		get {
			if (!mGameSceneTransform)
				mGameSceneTransform = ccGameScene.transform;
			return mGameSceneTransform;
		}
	}

	/// <summary>
	/// ccGameSceneTransform Game property Component.
	/// </summary>
	private Transform mGameSceneTransform;
	/// <summary>
	/// Gets the cc game scene_ transform.
	/// </summary>
	/// <value>The cc game scene_ transform.</value>
	public Transform ccGameScene_Transform {
		get {
			if ((UnityEngine.Object)mGameScene_Transform == (UnityEngine.Object)null)
				mGameScene_Transform = ccGameScene.GetComponent<Transform> ();
			return mGameScene_Transform;
		}
	}

	/// <summary>
	/// ccGameScene_Transform Game property Component.
	/// </summary>
	private Transform mGameScene_Transform;
	/// <summary>
	/// Gets the cc game scene_ game scene.
	/// </summary>
	/// <value>The cc game scene_ game scene.</value>
	public GameScene ccGameScene_GameScene {
		get {
			if ((UnityEngine.Object)mGameScene_GameScene == (UnityEngine.Object)null)
				mGameScene_GameScene = ccGameScene.GetComponent<GameScene> ();
			return mGameScene_GameScene;
		}
	}

	/// <summary>
	/// ccGameScene_GameScene Game property Component.
	/// </summary>
	private GameScene mGameScene_GameScene;
	/// <summary>
	/// GameScene/Canvas 
	/// </summary>
	/// <value>The cc canvas.</value>
	public GameObject ccCanvas {
		get {
			if (!mCanvas)
				mCanvas = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Canvas");
			return mCanvas;
		}
	}

	/// <summary>
	/// ccCanvas Game property Component.
	/// </summary>
	private GameObject mCanvas;
	public Transform ccCanvasTransform {
		get {
			if (!mCanvasTransform)
				mCanvasTransform = ccCanvas.transform;
			return mCanvasTransform;
		}
	}

	/// <summary>
	/// ccCanvasTransform Game property Component.
	/// </summary>
	private Transform mCanvasTransform;
	/// <summary>
	/// Gets the cc canvas_ rect transform.
	/// </summary>
	/// <value>The cc canvas_ rect transform.</value>
	public RectTransform ccCanvas_RectTransform {
		get {
			if ((UnityEngine.Object)mCanvas_RectTransform == (UnityEngine.Object)null)
				mCanvas_RectTransform = ccCanvas.GetComponent<RectTransform> ();
			return mCanvas_RectTransform;
		}
	}

	/// <summary>
	/// ccCanvas_RectTransform Game property Component.
	/// </summary>
	private RectTransform mCanvas_RectTransform;
	/// <summary>
	/// Gets the cc canvas_ canvas.
	/// </summary>
	/// <value>The cc canvas_ canvas.</value>
	public Canvas ccCanvas_Canvas {
		get {
			if ((UnityEngine.Object)mCanvas_Canvas == (UnityEngine.Object)null)
				mCanvas_Canvas = ccCanvas.GetComponent<Canvas> ();
			return mCanvas_Canvas;
		}
	}

	/// <summary>
	/// ccCanvas_Canvas Game property Component.
	/// </summary>
	private Canvas mCanvas_Canvas;
	/// <summary>
	/// Gets the cc canvas_ canvas scaler.
	/// </summary>
	/// <value>The cc canvas_ canvas scaler.</value>
	public UnityEngine.UI.CanvasScaler ccCanvas_CanvasScaler {
		get {
			if ((UnityEngine.Object)mCanvas_CanvasScaler == (UnityEngine.Object)null)
				mCanvas_CanvasScaler = ccCanvas.GetComponent<UnityEngine.UI.CanvasScaler> ();
			return mCanvas_CanvasScaler;
		}
	}

	/// <summary>
	/// ccCanvas_CanvasScaler Game property Component.
	/// </summary>
	private UnityEngine.UI.CanvasScaler mCanvas_CanvasScaler;
	/// <summary>
	/// Gets the cc canvas_ graphic raycaster.
	/// </summary>
	/// <value>The cc canvas_ graphic raycaster.</value>
	public UnityEngine.UI.GraphicRaycaster ccCanvas_GraphicRaycaster {
		get {
			if ((UnityEngine.Object)mCanvas_GraphicRaycaster == (UnityEngine.Object)null)
				mCanvas_GraphicRaycaster = ccCanvas.GetComponent<UnityEngine.UI.GraphicRaycaster> ();
			return mCanvas_GraphicRaycaster;
		}
	}

	/// <summary>
	/// ccCanvas_GraphicRaycaster Game property Component.
	/// </summary>
	private UnityEngine.UI.GraphicRaycaster mCanvas_GraphicRaycaster;
	/// <summary>
	/// GameScene/Canvas/FullScreenEvent 
	/// </summary>
	/// <value>The cc full screen event.</value>
	public GameObject ccFullScreenEvent {
		get {
			if (!mFullScreenEvent)
				mFullScreenEvent = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "FullScreenEvent");
			return mFullScreenEvent;
		}
	}

	/// <summary>
	/// ccFullScreenEvent Game property Component.
	/// </summary>
	private GameObject mFullScreenEvent;
	public Transform ccFullScreenEventTransform {
		get {
			if (!mFullScreenEventTransform)
				mFullScreenEventTransform = ccFullScreenEvent.transform;
			return mFullScreenEventTransform;
		}
	}

	/// <summary>
	/// ccFullScreenEventTransform Game property Component.
	/// </summary>
	private Transform mFullScreenEventTransform;
	/// <summary>
	/// Gets the cc full screen event_ rect transform.
	/// </summary>
	/// <value>The cc full screen event_ rect transform.</value>
	public RectTransform ccFullScreenEvent_RectTransform {
		get {
			if ((UnityEngine.Object)mFullScreenEvent_RectTransform == (UnityEngine.Object)null)
				mFullScreenEvent_RectTransform = ccFullScreenEvent.GetComponent<RectTransform> ();
			return mFullScreenEvent_RectTransform;
		}
	}

	/// <summary>
	/// ccFullScreenEvent_RectTransform Game property Component.
	/// </summary>
	private RectTransform mFullScreenEvent_RectTransform;
	/// <summary>
	/// Gets the cc full screen event_ canvas renderer.
	/// </summary>
	/// <value>The cc full screen event_ canvas renderer.</value>
	public CanvasRenderer ccFullScreenEvent_CanvasRenderer {
		get {
			if ((UnityEngine.Object)mFullScreenEvent_CanvasRenderer == (UnityEngine.Object)null)
				mFullScreenEvent_CanvasRenderer = ccFullScreenEvent.GetComponent<CanvasRenderer> ();
			return mFullScreenEvent_CanvasRenderer;
		}
	}

	/// <summary>
	/// ccFullScreenEvent_CanvasRenderer Game property Component.
	/// </summary>
	private CanvasRenderer mFullScreenEvent_CanvasRenderer;
	/// <summary>
	/// Gets the cc full screen event_ image.
	/// </summary>
	/// <value>The cc full screen event_ image.</value>
	public UnityEngine.UI.Image ccFullScreenEvent_Image {
		get {
			if ((UnityEngine.Object)mFullScreenEvent_Image == (UnityEngine.Object)null)
				mFullScreenEvent_Image = ccFullScreenEvent.GetComponent<UnityEngine.UI.Image> ();
			return mFullScreenEvent_Image;
		}
	}

	/// <summary>
	/// ccFullScreenEvent_Image Game property Component.
	/// </summary>
	private UnityEngine.UI.Image mFullScreenEvent_Image;
	/// <summary>
	/// Gets the cc full screen event_ UGUI event.
	/// </summary>
	/// <value>The cc full screen event_ UGUI event.</value>
	public UGUIEvent ccFullScreenEvent_UGUIEvent {
		get {
			if ((UnityEngine.Object)mFullScreenEvent_UGUIEvent == (UnityEngine.Object)null)
				mFullScreenEvent_UGUIEvent = ccFullScreenEvent.GetComponent<UGUIEvent> ();
			return mFullScreenEvent_UGUIEvent;
		}
	}

	/// <summary>
	/// ccFullScreenEvent_UGUIEvent Game property Component.
	/// </summary>
	private UGUIEvent mFullScreenEvent_UGUIEvent;
	/// <summary>
	/// GameScene/Canvas/UIRoot 
	/// </summary>
	/// <value>The cc user interface root.</value>
	public GameObject ccUIRoot {
		get {
			if (!mUIRoot)
				mUIRoot = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "UIRoot");
			return mUIRoot;
		}
	}

	/// <summary>
	/// ccUIRoot Game property Component.
	/// </summary>
	private GameObject mUIRoot;
	public Transform ccUIRootTransform {
		get {
			if (!mUIRootTransform)
				mUIRootTransform = ccUIRoot.transform;
			return mUIRootTransform;
		}
	}

	/// <summary>
	/// ccUIRootTransform Game property Component.
	/// </summary>
	private Transform mUIRootTransform;
	/// <summary>
	/// Gets the cc user interface root_ rect transform.
	/// </summary>
	/// <value>The cc user interface root_ rect transform.</value>
	public RectTransform ccUIRoot_RectTransform {
		get {
			if ((UnityEngine.Object)mUIRoot_RectTransform == (UnityEngine.Object)null)
				mUIRoot_RectTransform = ccUIRoot.GetComponent<RectTransform> ();
			return mUIRoot_RectTransform;
		}
	}

	/// <summary>
	/// ccUIRoot_RectTransform Game property Component.
	/// </summary>
	private RectTransform mUIRoot_RectTransform;
	/// <summary>
	/// GameScene/Canvas/UIRoot/AdLayer 
	/// </summary>
	/// <value>The cc ad layer.</value>
	public GameObject ccAdLayer {
		get {
			if (!mAdLayer)
				mAdLayer = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "AdLayer");
			return mAdLayer;
		}
	}

	/// <summary>
	/// ccAdLayer Game property Component.
	/// </summary>
	private GameObject mAdLayer;
	public Transform ccAdLayerTransform {
		get {
			if (!mAdLayerTransform)
				mAdLayerTransform = ccAdLayer.transform;
			return mAdLayerTransform;
		}
	}

	/// <summary>
	/// ccAdLayerTransform Game property Component.
	/// </summary>
	private Transform mAdLayerTransform;
	private RectTransform mAdLayer_RectTransform;

	private GameObject mImage;
	private Transform mImageTransform;
	private RectTransform mImage_RectTransform;
	private CanvasRenderer mImage_CanvasRenderer;
	private UnityEngine.UI.Image mImage_Image;

	private GameObject mStaticLayer;
	private Transform mStaticLayerTransform;
	private RectTransform mStaticLayer_RectTransform;
	private CanvasGroup mStaticLayer_CanvasGroup;

	private GameObject mGameSettingBtn;
	private Transform mGameSettingBtnTransform;
	private RectTransform mGameSettingBtn_RectTransform;
	private CanvasRenderer mGameSettingBtn_CanvasRenderer;
	private UnityEngine.UI.Image mGameSettingBtn_Image;
	private CustomButton mGameSettingBtn_CustomButton;
	private CanvasGroup mGameSettingBtn_CanvasGroup;

	private GameObject mHomeSettingBtn;
	private Transform mHomeSettingBtnTransform;
	private RectTransform mHomeSettingBtn_RectTransform;
	private CanvasRenderer mHomeSettingBtn_CanvasRenderer;
	private UnityEngine.UI.Image mHomeSettingBtn_Image;
	private CustomButton mHomeSettingBtn_CustomButton;
	private CanvasGroup mHomeSettingBtn_CanvasGroup;

	private GameObject mStaticBottom;
	private Transform mStaticBottomTransform;
	private RectTransform mStaticBottom_RectTransform;

	private GameObject mdrag2Play;
	private Transform mdrag2PlayTransform;
	private RectTransform mdrag2Play_RectTransform;
	private CanvasRenderer mdrag2Play_CanvasRenderer;
	private UnityEngine.UI.Image mdrag2Play_Image;
	private CanvasGroup mdrag2Play_CanvasGroup;

	private GameObject mdrag2PlayLabel;
	private Transform mdrag2PlayLabelTransform;
	private RectTransform mdrag2PlayLabel_RectTransform;
	private CanvasRenderer mdrag2PlayLabel_CanvasRenderer;
	private UnityEngine.UI.Text mdrag2PlayLabel_Text;
	private UnityEngine.UI.Outline mdrag2PlayLabel_Outline;
	private DOTweenAnimation mdrag2PlayLabel_DOTweenAnimation;

	private GameObject mHomeLayer;
	private Transform mHomeLayerTransform;
	private RectTransform mHomeLayer_RectTransform;
	private CanvasGroup mHomeLayer_CanvasGroup;

	private GameObject mHomeTop;
	private Transform mHomeTopTransform;
	private RectTransform mHomeTop_RectTransform;
	private CanvasRenderer mHomeTop_CanvasRenderer;
	private UnityEngine.UI.Image mHomeTop_Image;

	private GameObject mLevelNameLabel;
	private Transform mLevelNameLabelTransform;
	private RectTransform mLevelNameLabel_RectTransform;
	private CanvasRenderer mLevelNameLabel_CanvasRenderer;
	private UnityEngine.UI.Text mLevelNameLabel_Text;
	private UnityEngine.UI.Outline mLevelNameLabel_Outline;

	private GameObject mLevelMark;
	private Transform mLevelMarkTransform;
	private RectTransform mLevelMark_RectTransform;

	private GameObject mCheatingSelectLevel;
	private Transform mCheatingSelectLevelTransform;
	private RectTransform mCheatingSelectLevel_RectTransform;

	private GameObject mCSL_Next1;
	private Transform mCSL_Next1Transform;
	private RectTransform mCSL_Next1_RectTransform;
	private CanvasRenderer mCSL_Next1_CanvasRenderer;
	private UnityEngine.UI.Text mCSL_Next1_Text;
	private CustomButton mCSL_Next1_CustomButton;
	private CanvasGroup mCSL_Next1_CanvasGroup;

	private GameObject mCSL_Next10;
	private Transform mCSL_Next10Transform;
	private RectTransform mCSL_Next10_RectTransform;
	private CanvasRenderer mCSL_Next10_CanvasRenderer;
	private UnityEngine.UI.Text mCSL_Next10_Text;
	private CustomButton mCSL_Next10_CustomButton;
	private CanvasGroup mCSL_Next10_CanvasGroup;

	private GameObject mCSL_Pre1;
	private Transform mCSL_Pre1Transform;
	private RectTransform mCSL_Pre1_RectTransform;
	private CanvasRenderer mCSL_Pre1_CanvasRenderer;
	private UnityEngine.UI.Text mCSL_Pre1_Text;
	private CustomButton mCSL_Pre1_CustomButton;
	private CanvasGroup mCSL_Pre1_CanvasGroup;

	private GameObject mCSL_Pre10;
	private Transform mCSL_Pre10Transform;
	private RectTransform mCSL_Pre10_RectTransform;
	private CanvasRenderer mCSL_Pre10_CanvasRenderer;
	private UnityEngine.UI.Text mCSL_Pre10_Text;
	private CustomButton mCSL_Pre10_CustomButton;
	private CanvasGroup mCSL_Pre10_CanvasGroup;

	private GameObject mHomeMid;
	private Transform mHomeMidTransform;
	private RectTransform mHomeMid_RectTransform;

	private GameObject mCarSceneBtn;
	private Transform mCarSceneBtnTransform;
	private RectTransform mCarSceneBtn_RectTransform;
	private CanvasRenderer mCarSceneBtn_CanvasRenderer;
	private UnityEngine.UI.Image mCarSceneBtn_Image;
	private CustomButton mCarSceneBtn_CustomButton;
	private CanvasGroup mCarSceneBtn_CanvasGroup;

	private GameObject mCarSceneBtnLabel;
	private Transform mCarSceneBtnLabelTransform;
	private RectTransform mCarSceneBtnLabel_RectTransform;
	private CanvasRenderer mCarSceneBtnLabel_CanvasRenderer;
	private UnityEngine.UI.Text mCarSceneBtnLabel_Text;
	private UnityEngine.UI.Shadow mCarSceneBtnLabel_Shadow;

	private GameObject mSigninBtn;
	private Transform mSigninBtnTransform;
	private RectTransform mSigninBtn_RectTransform;
	private CanvasRenderer mSigninBtn_CanvasRenderer;
	private UnityEngine.UI.Image mSigninBtn_Image;
	private CustomButton mSigninBtn_CustomButton;
	private CanvasGroup mSigninBtn_CanvasGroup;

	private GameObject mSigninBtnBtnLabel;
	private Transform mSigninBtnBtnLabelTransform;
	private RectTransform mSigninBtnBtnLabel_RectTransform;
	private CanvasRenderer mSigninBtnBtnLabel_CanvasRenderer;
	private UnityEngine.UI.Text mSigninBtnBtnLabel_Text;
	private UnityEngine.UI.Shadow mSigninBtnBtnLabel_Shadow;

	private GameObject mMoreGameNode;
	private Transform mMoreGameNodeTransform;
	private RectTransform mMoreGameNode_RectTransform;

	private GameObject mHomeBottom;
	private Transform mHomeBottomTransform;
	private RectTransform mHomeBottom_RectTransform;

	private GameObject mGameLayer;
	private Transform mGameLayerTransform;
	private RectTransform mGameLayer_RectTransform;
	private CanvasGroup mGameLayer_CanvasGroup;

	private GameObject mGameTop;
	private Transform mGameTopTransform;
	private RectTransform mGameTop_RectTransform;
	private CanvasRenderer mGameTop_CanvasRenderer;
	private UnityEngine.UI.Image mGameTop_Image;

	private GameObject mMid;
	private Transform mMidTransform;
	private RectTransform mMid_RectTransform;

	private GameObject mLevelHead;
	private Transform mLevelHeadTransform;
	private RectTransform mLevelHead_RectTransform;
	private UnityEngine.UI.VerticalLayoutGroup mLevelHead_VerticalLayoutGroup;

	private GameObject mLevelProgressBg;
	private Transform mLevelProgressBgTransform;
	private RectTransform mLevelProgressBg_RectTransform;
	private CanvasRenderer mLevelProgressBg_CanvasRenderer;
	private UnityEngine.UI.Image mLevelProgressBg_Image;

	private GameObject mGameProgress;
	private Transform mGameProgressTransform;
	private RectTransform mGameProgress_RectTransform;
	private CanvasRenderer mGameProgress_CanvasRenderer;
	private UnityEngine.UI.Image mGameProgress_Image;

	private GameObject mStartBase;
	private Transform mStartBaseTransform;
	private RectTransform mStartBase_RectTransform;
	private CanvasRenderer mStartBase_CanvasRenderer;
	private UnityEngine.UI.Image mStartBase_Image;

	private GameObject mLevelNumLabel;
	private Transform mLevelNumLabelTransform;
	private RectTransform mLevelNumLabel_RectTransform;
	private CanvasRenderer mLevelNumLabel_CanvasRenderer;
	private UnityEngine.UI.Text mLevelNumLabel_Text;
	private UnityEngine.UI.Outline mLevelNumLabel_Outline;

	private GameObject mFinBase;
	private Transform mFinBaseTransform;
	private RectTransform mFinBase_RectTransform;
	private CanvasRenderer mFinBase_CanvasRenderer;
	private UnityEngine.UI.Image mFinBase_Image;

	private GameObject mKillLayer;
	private Transform mKillLayerTransform;
	private RectTransform mKillLayer_RectTransform;

	private GameObject mTutorial1;
	private Transform mTutorial1Transform;
	private RectTransform mTutorial1_RectTransform;
	private CanvasRenderer mTutorial1_CanvasRenderer;
	private UnityEngine.UI.Image mTutorial1_Image;

	private GameObject mTutorial1Label;
	private Transform mTutorial1LabelTransform;
	private RectTransform mTutorial1Label_RectTransform;
	private CanvasRenderer mTutorial1Label_CanvasRenderer;
	private UnityEngine.UI.Text mTutorial1Label_Text;

	private GameObject mTutorial1lLight;
	private Transform mTutorial1lLightTransform;
	private RectTransform mTutorial1lLight_RectTransform;
	private CanvasRenderer mTutorial1lLight_CanvasRenderer;
	private UnityEngine.UI.Image mTutorial1lLight_Image;

	private GameObject mHPBase;
	private Transform mHPBaseTransform;
	private RectTransform mHPBase_RectTransform;
	private CanvasRenderer mHPBase_CanvasRenderer;
	private UnityEngine.UI.Image mHPBase_Image;

	private GameObject mHPProgress;
	private Transform mHPProgressTransform;
	private RectTransform mHPProgress_RectTransform;
	private CanvasRenderer mHPProgress_CanvasRenderer;
	private UnityEngine.UI.Image mHPProgress_Image;

	private GameObject mHPLabel;
	private Transform mHPLabelTransform;
	private RectTransform mHPLabel_RectTransform;
	private CanvasRenderer mHPLabel_CanvasRenderer;
	private UnityEngine.UI.Text mHPLabel_Text;
	private UnityEngine.UI.Outline mHPLabel_Outline;

	private GameObject mGameBottom;
	private Transform mGameBottomTransform;
	private RectTransform mGameBottom_RectTransform;

	private GameObject mSkillBtn;
	private Transform mSkillBtnTransform;
	private RectTransform mSkillBtn_RectTransform;
	private CanvasRenderer mSkillBtn_CanvasRenderer;
	private UnityEngine.UI.Image mSkillBtn_Image;

	private GameObject mBtnImage1;
	private Transform mBtnImage1Transform;
	private RectTransform mBtnImage1_RectTransform;
	private CanvasRenderer mBtnImage1_CanvasRenderer;
	private UnityEngine.UI.Image mBtnImage1_Image;

	private GameObject mSkillBtnProgress;
	private Transform mSkillBtnProgressTransform;
	private RectTransform mSkillBtnProgress_RectTransform;
	private CanvasRenderer mSkillBtnProgress_CanvasRenderer;
	private UnityEngine.UI.Image mSkillBtnProgress_Image;

	private GameObject mBtnImage2;
	private Transform mBtnImage2Transform;
	private RectTransform mBtnImage2_RectTransform;
	private CanvasRenderer mBtnImage2_CanvasRenderer;
	private UnityEngine.UI.Image mBtnImage2_Image;

	private GameObject mStateLabel;
	private Transform mStateLabelTransform;
	private RectTransform mStateLabel_RectTransform;
	private CanvasRenderer mStateLabel_CanvasRenderer;
	private UnityEngine.UI.Image mStateLabel_Image;

	private GameObject mText;
	private Transform mTextTransform;
	private RectTransform mText_RectTransform;
	private CanvasRenderer mText_CanvasRenderer;
	private UnityEngine.UI.Text mText_Text;
	private UnityEngine.UI.Shadow mText_Shadow;

	private GameObject mhurtEffect;
	private Transform mhurtEffectTransform;
	private RectTransform mhurtEffect_RectTransform;
	private CanvasRenderer mhurtEffect_CanvasRenderer;
	private UnityEngine.UI.Image mhurtEffect_Image;

	private GameObject mcombKill;
	private Transform mcombKillTransform;
	private RectTransform mcombKill_RectTransform;
	private CanvasRenderer mcombKill_CanvasRenderer;
	private UnityEngine.UI.Image mcombKill_Image;

	private GameObject mcombKillCount;
	private Transform mcombKillCountTransform;
	private RectTransform mcombKillCount_RectTransform;
	private CanvasRenderer mcombKillCount_CanvasRenderer;
	private UnityEngine.UI.Image mcombKillCount_Image;

	private GameObject mPopLayer;
	private Transform mPopLayerTransform;
	private RectTransform mPopLayer_RectTransform;
	private CanvasGroup mPopLayer_CanvasGroup;

	private GameObject mTopLayer;
	private Transform mTopLayerTransform;
	private RectTransform mTopLayer_RectTransform;
	private CanvasGroup mTopLayer_CanvasGroup;

	private GameObject mTopTop;
	private Transform mTopTopTransform;
	private RectTransform mTopTop_RectTransform;
	private CanvasRenderer mTopTop_CanvasRenderer;
	private UnityEngine.UI.Image mTopTop_Image;

	private GameObject mCashBg;
	private Transform mCashBgTransform;
	private RectTransform mCashBg_RectTransform;
	private CanvasRenderer mCashBg_CanvasRenderer;
	private UnityEngine.UI.Image mCashBg_Image;

	private GameObject mCashLabel;
	private Transform mCashLabelTransform;
	private RectTransform mCashLabel_RectTransform;
	private CanvasRenderer mCashLabel_CanvasRenderer;
	private UnityEngine.UI.Text mCashLabel_Text;

	private GameObject mDiamondBg;
	private Transform mDiamondBgTransform;
	private RectTransform mDiamondBg_RectTransform;
	private CanvasRenderer mDiamondBg_CanvasRenderer;
	private UnityEngine.UI.Image mDiamondBg_Image;

	private GameObject mDiamondLabel;
	private Transform mDiamondLabelTransform;
	private RectTransform mDiamondLabel_RectTransform;
	private CanvasRenderer mDiamondLabel_CanvasRenderer;
	private UnityEngine.UI.Text mDiamondLabel_Text;

	private GameObject mVelocityLabel;
	private Transform mVelocityLabelTransform;
	private RectTransform mVelocityLabel_RectTransform;
	private CanvasRenderer mVelocityLabel_CanvasRenderer;
	private UnityEngine.UI.Text mVelocityLabel_Text;

	private GameObject mArt3D;
	private Transform mArt3DTransform;
	private Transform mArt3D_Transform;

	private GameObject mFollowCamera;
	private Transform mFollowCameraTransform;
	private Transform mFollowCamera_Transform;
	private FollowCamera mFollowCamera_FollowCamera;

	private GameObject mBreathCamera;
	private Transform mBreathCameraTransform;
	private Transform mBreathCamera_Transform;
	private DOTweenAnimation mBreathCamera_DOTweenAnimation;

	private GameObject mShakeCamera;
	private Transform mShakeCameraTransform;
	private Transform mShakeCamera_Transform;

	private GameObject mMainCamera;
	private Transform mMainCameraTransform;
	private Transform mMainCamera_Transform;
	private Camera mMainCamera_Camera;

	private GameObject mMapRoot;
	private Transform mMapRootTransform;
	private Transform mMapRoot_Transform;
	private GameWorldMap mMapRoot_GameWorldMap;

	private GameObject mCommonCollider;
	private Transform mCommonColliderTransform;
	private Transform mCommonCollider_Transform;

	private GameObject mroad;
	private Transform mroadTransform;
	private Transform mroad_Transform;
	private BoxCollider mroad_BoxCollider;

	private GameObject mlboundary;
	private Transform mlboundaryTransform;
	private Transform mlboundary_Transform;
	private BoxCollider mlboundary_BoxCollider;

	private GameObject mrboundary;
	private Transform mrboundaryTransform;
	private Transform mrboundary_Transform;
	private BoxCollider mrboundary_BoxCollider;

	private GameObject mlboundary1;
	private Transform mlboundary1Transform;
	private Transform mlboundary1_Transform;
	private BoxCollider mlboundary1_BoxCollider;

	private GameObject mrboundary1;
	private Transform mrboundary1Transform;
	private Transform mrboundary1_Transform;
	private BoxCollider mrboundary1_BoxCollider;

	private GameObject mCanvasCamera;
	private Transform mCanvasCameraTransform;
	private Transform mCanvasCamera_Transform;
	private Camera mCanvasCamera_Camera;

	private GameObject mEventSystem;
	private Transform mEventSystemTransform;
	private Transform mEventSystem_Transform;
	private UnityEngine.EventSystems.EventSystem mEventSystem_EventSystem;
	private UnityEngine.EventSystems.StandaloneInputModule mEventSystem_StandaloneInputModule;

	private CarHost mHost;

	LevelInfoTemplate mLevelInfoPre, mLevelInfoCur;
	KillLayer m_KillLayer;
	bool CameraSpeedFix = false;

	bool mIsPlayingGame = false;
	bool mIsStandForReborn /*复活时站立不动*/;
	ParticleSystem mAccEffect;

	UpgradeLayer mUpgradeLayer;

	private GameObject mSkillEffectIdle;
	private GameObject mSkillEffectReady;
	private float TimeScaleWhenPause;
	private float tempGameTime;
	private bool SkillCanUse;
	bool IsDragSkillBtn = false;
	bool ShowSkillTarget = false;
	private bool SkillIsEffect;

	private bool IsUseTrialWeapon;
	private StoreTemplate mTrialWeaponTemplate;
	private GameSceneAirdropGiftbox mAirdropGiftbox;
	private UrgentTaskPanel mUrgentTaskPanel;

	private Vector2 mLastTouchScreenPoint = Vector2.zero;
	private Vector2 mBeginTouchScreenPoint = Vector2.zero;
	private float car_horizontal_move = 5f;
	private Vector3 mInitCameraLocalPosition = Vector3.zero;
	private Vector3 mInitCameraLocalRotation = Vector3.zero;
}
