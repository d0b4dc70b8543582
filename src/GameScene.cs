/*
 * Runs one level of a car game scene and holds both its home screen and its in-play HUD. Lazily
 * cached accessors find each named UI and 3D node under this object once and then reuse the
 * reference. Awake loads the current level into the map, spawns the player car (mHost) and builds
 * the overlay layers. The first screen touch calls PlayingGame, which swaps the home UI for the
 * game UI and starts the map. Touch, skill-button, HP, camera and result-panel code all read the
 * shared mHost and flag fields, and DOTween ids let each step kill a tween that an earlier step
 * started.
 */
using UnityEngine;
using SEngineGame;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Template;
using LitJson;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public partial class GameScene : SceneBase
{
	/// <summary>
	///GameScene 
	/// </summary>
	/// <value>The cc game scene.</value>
	public GameObject ccGameScene {
		// Every accessor in this class follows one lazy pattern. On the first read it resolves the
		// object and stores it in the matching m-prefixed field. Later reads return the stored
		// reference without searching again.
		get {
			// Unity's implicit bool conversion is false for a null field and also for a destroyed
			// object, so a destroyed cache entry is resolved again on the next read.
			if (!mGameScene)
				mGameScene = this.gameObject;
			return mGameScene;
		}
	}

	/// <summary>
	/// ccGameScene Game property Component.
	/// </summary>
	private GameObject mGameScene;
	/// <summary>
	/// Reads ccGameScene rather than this.gameObject directly, so the first read of this accessor
	/// also fills the GameObject cache it depends on.
	/// </summary>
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
			// A GameObject has exactly one Transform, so GetComponent<Transform> returns the same
			// object as ccGameSceneTransform; the same Transform is simply held in two separate
			// caches.
			if (mGameScene_Transform == null)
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
		// ccGameScene is this.gameObject, so the lookup returns the first GameScene component on
		// this object. That is this instance whenever only one GameScene is attached.
		get {
			if (mGameScene_GameScene == null)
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
			// The lookup is by name string only, through every descendant of the scene object.
			// Renaming the node in the hierarchy changes what this accessor and every accessor
			// chained on it resolve to.
			if (!mCanvas)
				mCanvas = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Canvas");
			return mCanvas;
		}
	}

	/// <summary>
	/// ccCanvas Game property Component.
	/// </summary>
	private GameObject mCanvas;
	/// <summary>
	/// Reads .transform on ccCanvas without a check, so ccCanvas must resolve to a live object
	/// before this is read.
	/// </summary>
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
			// Unity overloads == for its objects, so a component that was destroyed also compares
			// equal to null and is fetched again here.
			if (mCanvas_RectTransform == null)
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
		// Returns the Canvas component on the node found by ccCanvas. The result is null when that
		// node has no Canvas, because GetComponent yields null for a missing component.
		get {
			if (mCanvas_Canvas == null)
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
		// Same lazy GetComponent cache as above, here for the CanvasScaler on the Canvas node.
		get {
			if (mCanvas_CanvasScaler == null)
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
		// Caches the GraphicRaycaster that lets the Canvas receive pointer events, including those
		// that reach the full-screen touch node.
		get {
			if (mCanvas_GraphicRaycaster == null)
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
			// The full-screen node carries the UGUIEvent whose pointer-down, drag and pointer-up
			// callbacks Awake binds to the steering handlers. Touches anywhere on the screen
			// therefore reach OnScreenTouchBegin, OnScreenDrag and OnScreenTouchEnd.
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
			if (mFullScreenEvent_RectTransform == null)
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
			if (mFullScreenEvent_CanvasRenderer == null)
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
			if (mFullScreenEvent_Image == null)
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
			// Awake adds three handlers to this component with +=. Whatever this accessor returns
			// must be non-null by then, or the subscriptions throw.
			if (mFullScreenEvent_UGUIEvent == null)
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
			// UIRoot is the parent passed to the die layer, the sign-in and settings panels, the
			// diamond-ads layer and the airdrop gift box.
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
			if (mUIRoot_RectTransform == null)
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
			// Resolved by name like the other nodes; its RectTransform accessor sits in a later
			// partial declaration of this class.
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
	/// <summary>
	/// Backing field for ccAdLayer_RectTransform, which is declared further down in this file.
	/// </summary>
	private RectTransform mAdLayer_RectTransform;

	/// <summary>
	/// Caches for a node named "Image". Several nodes can carry that generic name, so which one is
	/// found depends on the search order of the name lookup.
	/// </summary>
	private GameObject mImage;
	private Transform mImageTransform;
	private RectTransform mImage_RectTransform;
	private CanvasRenderer mImage_CanvasRenderer;
	private UnityEngine.UI.Image mImage_Image;

	/// <summary>
	/// StaticLayer is switched off by HideUIs and faded back in over 0.5 s by ShowUIs. Its
	/// CanvasGroup is what that fade animates.
	/// </summary>
	private GameObject mStaticLayer;
	private Transform mStaticLayerTransform;
	private RectTransform mStaticLayer_RectTransform;
	private CanvasGroup mStaticLayer_CanvasGroup;

	/// <summary>
	/// The in-play settings button. Awake parks it at x -130 and PlayingGame slides it to x 0.
	/// Clicking it pauses time and opens the game settings panel.
	/// </summary>
	private GameObject mGameSettingBtn;
	private Transform mGameSettingBtnTransform;
	private RectTransform mGameSettingBtn_RectTransform;
	private CanvasRenderer mGameSettingBtn_CanvasRenderer;
	private UnityEngine.UI.Image mGameSettingBtn_Image;
	private CustomButton mGameSettingBtn_CustomButton;
	private CanvasGroup mGameSettingBtn_CanvasGroup;

	/// <summary>
	/// The home settings button. Awake places it at x 0 and PlayingGame slides it out to x -130, so
	/// the two buttons trade places when play starts.
	/// </summary>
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

	/// <summary>
	/// The drag-to-play hint. Its CanvasGroup fades to 0 when play starts or resumes after reborn,
	/// and RebornGame sets it straight back to alpha 1.
	/// </summary>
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

	/// <summary>
	/// The home screen layer. It is active and opaque after Awake, faded out and deactivated by
	/// PlayingGame, and also toggled by HideUIs and ShowUIs while popups are open.
	/// </summary>
	private GameObject mHomeLayer;
	private Transform mHomeLayerTransform;
	private RectTransform mHomeLayer_RectTransform;
	private CanvasGroup mHomeLayer_CanvasGroup;

	private GameObject mHomeTop;
	private Transform mHomeTopTransform;
	private RectTransform mHomeTop_RectTransform;
	private CanvasRenderer mHomeTop_CanvasRenderer;
	private UnityEngine.UI.Image mHomeTop_Image;

	/// <summary>
	/// The level-name label. Awake fills it from a StringTemplate format string with the current
	/// level number as its argument.
	/// </summary>
	private GameObject mLevelNameLabel;
	private Transform mLevelNameLabelTransform;
	private RectTransform mLevelNameLabel_RectTransform;
	private CanvasRenderer mLevelNameLabel_CanvasRenderer;
	private UnityEngine.UI.Text mLevelNameLabel_Text;
	private UnityEngine.UI.Outline mLevelNameLabel_Outline;

	private GameObject mLevelMark;
	private Transform mLevelMarkTransform;
	private RectTransform mLevelMark_RectTransform;

	/// <summary>
	/// The level-select strip and its four buttons are shown only while
	/// GameManager.IsCheatingSelectLevel is true. Each button steps the level by +1, +10, -1 or -10
	/// and reloads the scene.
	/// </summary>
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

	/// <summary>
	/// HomeMid groups the car-scene and sign-in buttons together with their label caches.
	/// </summary>
	private GameObject mHomeMid;
	private Transform mHomeMidTransform;
	private RectTransform mHomeMid_RectTransform;

	/// <summary>
	/// The car-scene button. RefreshCarSceneBtn hides it whenever a trial weapon or trial car index
	/// is set.
	/// </summary>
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

	/// <summary>
	/// The more-games widget is parented here by ShowMoreGame.
	/// </summary>
	private GameObject mMoreGameNode;
	private Transform mMoreGameNodeTransform;
	private RectTransform mMoreGameNode_RectTransform;

	/// <summary>
	/// UpgradeLayer.Create receives the HomeBottom transform as its parent in AddUpgradeLayer.
	/// </summary>
	private GameObject mHomeBottom;
	private Transform mHomeBottomTransform;
	private RectTransform mHomeBottom_RectTransform;

	/// <summary>
	/// The in-play HUD layer. Awake makes it inactive with alpha 0, PlayingGame activates it and
	/// fades it in after 0.15 s, and DoGameFinishUIAction fades it out again.
	/// </summary>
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

	/// <summary>
	/// The level progress bar. Awake sets its width to 0, and RefreshGameProgress sets it every
	/// frame to 336 times the map's gameProgress.
	/// </summary>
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

	/// <summary>
	/// The level-number label is set in Awake to CurrentLevel as plain text.
	/// </summary>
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

	/// <summary>
	/// KillLayer.Create uses this node as its parent and is given the map's AI count.
	/// </summary>
	private GameObject mKillLayer;
	private Transform mKillLayerTransform;
	private RectTransform mKillLayer_RectTransform;

	/// <summary>
	/// A single tutorial bubble is reused for the LR, T and Trap tutorials and for the bonus tip.
	/// It is shown and hidden by scaling between zero and one; only its label text changes.
	/// </summary>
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

	/// <summary>
	/// HP display. The label holds an integer string and the progress image's fillAmount holds the
	/// HP ratio; both are written only by InitHP and DoHPHeartAction.
	/// </summary>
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

	/// <summary>
	/// Skill button parts. BtnImage1 is the idle face and BtnImage2 the ready face, and the two are
	/// crossfaded by alpha. SkillBtnProgress is a radial fill that charges clockwise and drains
	/// counter-clockwise while the skill runs.
	/// </summary>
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

	/// <summary>
	/// A full-screen red overlay. Awake sets its alpha to 0 and HostBeAttacked flashes it to 1 and
	/// fades it out.
	/// </summary>
	private GameObject mhurtEffect;
	private Transform mhurtEffectTransform;
	private RectTransform mhurtEffect_RectTransform;
	private CanvasRenderer mhurtEffect_CanvasRenderer;
	private UnityEngine.UI.Image mhurtEffect_Image;

	/// <summary>
	/// Combo-kill banner and count image. Their sprites come from CombKillTemplate entries chosen
	/// in ShowCombKill.
	/// </summary>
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

	/// <summary>
	/// PopLayer is the parent of the finish layer built in GameFinish.
	/// </summary>
	private GameObject mPopLayer;
	private Transform mPopLayerTransform;
	private RectTransform mPopLayer_RectTransform;
	private CanvasGroup mPopLayer_CanvasGroup;

	/// <summary>
	/// TopLayer is the parent of the trial and new-weapon popups. Its CanvasGroup is faded out at
	/// play start and back in when the finish layer appears.
	/// </summary>
	private GameObject mTopLayer;
	private Transform mTopLayerTransform;
	private RectTransform mTopLayer_RectTransform;
	private CanvasGroup mTopLayer_CanvasGroup;

	private GameObject mTopTop;
	private Transform mTopTopTransform;
	private RectTransform mTopTop_RectTransform;
	private CanvasRenderer mTopTop_CanvasRenderer;
	private UnityEngine.UI.Image mTopTop_Image;

	/// <summary>
	/// Currency display. RefreshCurrencyCount and RefreshCash/RefreshDiamond write
	/// KMHelper-formatted counts into these labels.
	/// </summary>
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

	/// <summary>
	/// Caches for the 3D part of the scene: cameras, the map root, colliders, the canvas camera and
	/// the EventSystem.
	/// </summary>
	private GameObject mArt3D;
	private Transform mArt3DTransform;
	private Transform mArt3D_Transform;

	/// <summary>
	/// The follow camera's Target is set to each new host in AddCar and cleared when the near-view
	/// tween after a completed level ends.
	/// </summary>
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

	/// <summary>
	/// The main camera's local position and rotation are tweened for the near, far, sprint,
	/// running, drive and idle views.
	/// </summary>
	private GameObject mMainCamera;
	private Transform mMainCameraTransform;
	private Transform mMainCamera_Transform;
	private Camera mMainCamera_Camera;

	/// <summary>
	/// The map root's GameWorldMap holds the level data, players and AIs, and reports completion
	/// through onGameCompleted.
	/// </summary>
	private GameObject mMapRoot;
	private Transform mMapRootTransform;
	private Transform mMapRoot_Transform;
	private GameWorldMap mMapRoot_GameWorldMap;

	private GameObject mCommonCollider;
	private Transform mCommonColliderTransform;
	private Transform mCommonCollider_Transform;

	/// <summary>
	/// Road and boundary nodes, each with a BoxCollider, resolved by name like every other node.
	/// </summary>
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

	/// <summary>
	/// The player's car. AddCar assigns it, and RebornGame destroys it and assigns a fresh one at
	/// the death position. Almost every gameplay method dereferences it, so it must be set before
	/// play.
	/// </summary>
	private CarHost mHost;

	/// <summary>
	/// Current and previous level templates. mLevelInfoPre is null on the first level, while
	/// mLevelInfoCur is dereferenced throughout and must be non-null.
	/// </summary>
	LevelInfoTemplate mLevelInfoPre, mLevelInfoCur;
	KillLayer m_KillLayer;
	/// <summary>
	/// While true, SetCameraDrive and SetCameraIdle leave the camera alone, so the far-view and
	/// sprint tweens are not overridden mid-move.
	/// </summary>
	bool CameraSpeedFix = false;

	/// <summary>
	/// False until the first touch. PlayingGame uses it so that the start-of-level work runs only
	/// once, and RefreshGameProgress only updates the bar while it is true.
	/// </summary>
	bool mIsPlayingGame = false;
	/// <summary>
	/// Set by RebornGame and cleared by the next touch, which restarts the map through
	/// StartByReborn instead of the full level start.
	/// </summary>
	bool mIsStandForReborn /*复活时站立不动*/;
	/// <summary>
	/// Speed-line particle system, created on the first SetCameraSprintView and reused afterwards.
	/// </summary>
	ParticleSystem mAccEffect;

	/// <summary>
	/// Read by all three analytics methods for the weapon levels, so AddUpgradeLayer must have run
	/// before any of them.
	/// </summary>
	UpgradeLayer mUpgradeLayer;

	/// <summary>
	/// Two effect instances parented to the skill button. RefreshSkillBtn creates them stopped, and
	/// they play once the skill is charged.
	/// </summary>
	private GameObject mSkillEffectIdle;
	private GameObject mSkillEffectReady;
	/// <summary>
	/// The time scale saved by PauseGame and restored by ResumeGame.
	/// </summary>
	private float TimeScaleWhenPause;
	private float tempGameTime;
	/// <summary>
	/// True only between the end of a charge and the next skill use. The touch handlers ignore
	/// skill input while it is false.
	/// </summary>
	private bool SkillCanUse;
	/// <summary>
	/// Set once a touch has moved far enough, so releasing that touch does not fire the skill.
	/// </summary>
	bool IsDragSkillBtn = false;
	/// <summary>
	/// While true, Update asks the weapon helper to show hint targets every frame.
	/// </summary>
	bool ShowSkillTarget = false;
	/// <summary>
	/// True while a fired skill drains its progress ring. ClearSkillCD does nothing during that
	/// time.
	/// </summary>
	private bool SkillIsEffect;

	/// <summary>
	/// Whether the trial weapon is in use this level. It is read when the finish layer closes to
	/// decide whether to offer the trial again.
	/// </summary>
	private bool IsUseTrialWeapon;
	private StoreTemplate mTrialWeaponTemplate;
	/// <summary>
	/// Destroyed when play starts. Later checks use Unity's bool conversion, which is false once it
	/// is destroyed.
	/// </summary>
	private GameSceneAirdropGiftbox mAirdropGiftbox;
	/// <summary>
	/// Created only when the level has an UrgentTask; ExcuteUrgentTask and TakeUrgentTaskRewards
	/// skip when it is absent.
	/// </summary>
	private UrgentTaskPanel mUrgentTaskPanel;

	/// <summary>
	/// Screen position of the previous pointer event. Drag steering uses the delta from it, not
	/// from the touch start.
	/// </summary>
	private Vector2 mLastTouchScreenPoint = Vector2.zero;
	/// <summary>
	/// Screen position where the current touch began; used to tell a tap from a drag on the skill
	/// button.
	/// </summary>
	private Vector2 mBeginTouchScreenPoint = Vector2.zero;
	/// <summary>
	/// World units the car's target X moves for a drag across the full screen width. 5 is the
	/// default before Awake reads the configured value.
	/// </summary>
	private float car_horizontal_move = 5f;
	/// <summary>
	/// Main camera pose captured in Awake before any view tween runs.
	/// </summary>
	private Vector3 mInitCameraLocalPosition = Vector3.zero;
	private Vector3 mInitCameraLocalRotation = Vector3.zero;
}

public partial class GameScene : SceneBase
{
    /// <summary>
    /// Resolves through ccAdLayer, which is declared in the first partial declaration, and caches
    /// into the field declared there.
    /// </summary>
    public RectTransform ccAdLayer_RectTransform 
    {
        get 
        {
            if(mAdLayer_RectTransform == null)
            {
                mAdLayer_RectTransform = ccAdLayer.GetComponent<RectTransform>();
            }
            return mAdLayer_RectTransform;
        }
    }
    /// <summary>
    /// Uses gameObject without the this prefix; it is the same object as this.gameObject.
    /// </summary>
    public GameObject ccImage 
    {
        get 
        {
            if(!mImage)
            {
                mImage = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Image");
            }
            return mImage;
        }
    }
    
    public Transform ccImageTransform 
    {
        get 
        {
            if(!mImageTransform)
            {
                mImageTransform = ccImage.transform;
            }
            return mImageTransform;
        }
    }
    
    public RectTransform ccImage_RectTransform 
    {
        get 
        {
            if(mImage_RectTransform == null)
            {
                mImage_RectTransform = ccImage.GetComponent<RectTransform>();
            }
            return mImage_RectTransform;
        }
    }
    
    public CanvasRenderer ccImage_CanvasRenderer 
    {
        get 
        {
            if(mImage_CanvasRenderer == null)
            {
                mImage_CanvasRenderer = ccImage.GetComponent<CanvasRenderer>();
            }
            return mImage_CanvasRenderer;
        }
    }
    
    /// <summary>
    /// Image here is UnityEngine.UI.Image through the using directive, the same type as the backing
    /// field.
    /// </summary>
    public Image ccImage_Image 
    {
        get 
        {
            if(mImage_Image == null)
            {
                mImage_Image = ccImage.GetComponent<Image>();
            }
            return mImage_Image;
        }
    }
    /// <summary>
    /// Cached so HideUIs and ShowUIs can toggle this layer on every popup without searching again.
    /// </summary>
    public GameObject ccStaticLayer 
    {
        get 
        {
            if(!mStaticLayer)
            {
                mStaticLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StaticLayer");
            }
            return mStaticLayer;
        }
    }
    
    public Transform ccStaticLayerTransform 
    {
        get 
        {
            if(!mStaticLayerTransform)
            {
                mStaticLayerTransform = ccStaticLayer.transform;
            }
            return mStaticLayerTransform;
        }
    }
    
    public RectTransform ccStaticLayer_RectTransform 
    {
        get 
        {
            if(mStaticLayer_RectTransform == null)
            {
                mStaticLayer_RectTransform = ccStaticLayer.GetComponent<RectTransform>();
            }
            return mStaticLayer_RectTransform;
        }
    }
    
    /// <summary>
    /// The CanvasGroup that ShowUIs resets to alpha 0 and fades to 1 over 0.5 s.
    /// </summary>
    public CanvasGroup ccStaticLayer_CanvasGroup 
    {
        get 
        {
            if(mStaticLayer_CanvasGroup == null)
            {
                mStaticLayer_CanvasGroup = ccStaticLayer.GetComponent<CanvasGroup>();
            }
            return mStaticLayer_CanvasGroup;
        }
    }
    /// <summary>
    /// Awake sets this button's anchored position and click handler, so this node must exist when
    /// Awake runs.
    /// </summary>
    public GameObject ccGameSettingBtn 
    {
        get 
        {
            if(!mGameSettingBtn)
            {
                mGameSettingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameSettingBtn");
            }
            return mGameSettingBtn;
        }
    }
    
    public Transform ccGameSettingBtnTransform 
    {
        get 
        {
            if(!mGameSettingBtnTransform)
            {
                mGameSettingBtnTransform = ccGameSettingBtn.transform;
            }
            return mGameSettingBtnTransform;
        }
    }
    
    public RectTransform ccGameSettingBtn_RectTransform 
    {
        get 
        {
            if(mGameSettingBtn_RectTransform == null)
            {
                mGameSettingBtn_RectTransform = ccGameSettingBtn.GetComponent<RectTransform>();
            }
            return mGameSettingBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccGameSettingBtn_CanvasRenderer 
    {
        get 
        {
            if(mGameSettingBtn_CanvasRenderer == null)
            {
                mGameSettingBtn_CanvasRenderer = ccGameSettingBtn.GetComponent<CanvasRenderer>();
            }
            return mGameSettingBtn_CanvasRenderer;
        }
    }
    
    public Image ccGameSettingBtn_Image 
    {
        get 
        {
            if(mGameSettingBtn_Image == null)
            {
                mGameSettingBtn_Image = ccGameSettingBtn.GetComponent<Image>();
            }
            return mGameSettingBtn_Image;
        }
    }
    
    /// <summary>
    /// Awake adds OnGameSettingBtnClicked to onClick with +=, which keeps any handler already
    /// attached.
    /// </summary>
    public CustomButton ccGameSettingBtn_CustomButton 
    {
        get 
        {
            if(mGameSettingBtn_CustomButton == null)
            {
                mGameSettingBtn_CustomButton = ccGameSettingBtn.GetComponent<CustomButton>();
            }
            return mGameSettingBtn_CustomButton;
        }
    }
    
    /// <summary>
    /// DoGameFinishUIAction fades this CanvasGroup to 0 over 0.5 s when a level is won.
    /// </summary>
    public CanvasGroup ccGameSettingBtn_CanvasGroup 
    {
        get 
        {
            if(mGameSettingBtn_CanvasGroup == null)
            {
                mGameSettingBtn_CanvasGroup = ccGameSettingBtn.GetComponent<CanvasGroup>();
            }
            return mGameSettingBtn_CanvasGroup;
        }
    }
    /// <summary>
    /// The home settings button, resolved by name like its in-play counterpart.
    /// </summary>
    public GameObject ccHomeSettingBtn 
    {
        get 
        {
            if(!mHomeSettingBtn)
            {
                mHomeSettingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeSettingBtn");
            }
            return mHomeSettingBtn;
        }
    }
    
    public Transform ccHomeSettingBtnTransform 
    {
        get 
        {
            if(!mHomeSettingBtnTransform)
            {
                mHomeSettingBtnTransform = ccHomeSettingBtn.transform;
            }
            return mHomeSettingBtnTransform;
        }
    }
    
    /// <summary>
    /// PlayingGame tweens this anchored X from 0 to -130 over 0.25 s on unscaled time.
    /// </summary>
    public RectTransform ccHomeSettingBtn_RectTransform 
    {
        get 
        {
            if(mHomeSettingBtn_RectTransform == null)
            {
                mHomeSettingBtn_RectTransform = ccHomeSettingBtn.GetComponent<RectTransform>();
            }
            return mHomeSettingBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccHomeSettingBtn_CanvasRenderer 
    {
        get 
        {
            if(mHomeSettingBtn_CanvasRenderer == null)
            {
                mHomeSettingBtn_CanvasRenderer = ccHomeSettingBtn.GetComponent<CanvasRenderer>();
            }
            return mHomeSettingBtn_CanvasRenderer;
        }
    }
    
    public Image ccHomeSettingBtn_Image 
    {
        get 
        {
            if(mHomeSettingBtn_Image == null)
            {
                mHomeSettingBtn_Image = ccHomeSettingBtn.GetComponent<Image>();
            }
            return mHomeSettingBtn_Image;
        }
    }
    
    public CustomButton ccHomeSettingBtn_CustomButton 
    {
        get 
        {
            if(mHomeSettingBtn_CustomButton == null)
            {
                mHomeSettingBtn_CustomButton = ccHomeSettingBtn.GetComponent<CustomButton>();
            }
            return mHomeSettingBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccHomeSettingBtn_CanvasGroup 
    {
        get 
        {
            if(mHomeSettingBtn_CanvasGroup == null)
            {
                mHomeSettingBtn_CanvasGroup = ccHomeSettingBtn.GetComponent<CanvasGroup>();
            }
            return mHomeSettingBtn_CanvasGroup;
        }
    }
    /// <summary>
    /// Container under the static layer, resolved by name.
    /// </summary>
    public GameObject ccStaticBottom 
    {
        get 
        {
            if(!mStaticBottom)
            {
                mStaticBottom = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StaticBottom");
            }
            return mStaticBottom;
        }
    }
    
    public Transform ccStaticBottomTransform 
    {
        get 
        {
            if(!mStaticBottomTransform)
            {
                mStaticBottomTransform = ccStaticBottom.transform;
            }
            return mStaticBottomTransform;
        }
    }
    
    public RectTransform ccStaticBottom_RectTransform 
    {
        get 
        {
            if(mStaticBottom_RectTransform == null)
            {
                mStaticBottom_RectTransform = ccStaticBottom.GetComponent<RectTransform>();
            }
            return mStaticBottom_RectTransform;
        }
    }
    /// <summary>
    /// The drag hint's parent node; only its CanvasGroup alpha is animated, and the node stays
    /// active.
    /// </summary>
    public GameObject ccdrag2Play 
    {
        get 
        {
            if(!mdrag2Play)
            {
                mdrag2Play = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "drag2Play");
            }
            return mdrag2Play;
        }
    }
    
    public Transform ccdrag2PlayTransform 
    {
        get 
        {
            if(!mdrag2PlayTransform)
            {
                mdrag2PlayTransform = ccdrag2Play.transform;
            }
            return mdrag2PlayTransform;
        }
    }
    
    public RectTransform ccdrag2Play_RectTransform 
    {
        get 
        {
            if(mdrag2Play_RectTransform == null)
            {
                mdrag2Play_RectTransform = ccdrag2Play.GetComponent<RectTransform>();
            }
            return mdrag2Play_RectTransform;
        }
    }
    
    public CanvasRenderer ccdrag2Play_CanvasRenderer 
    {
        get 
        {
            if(mdrag2Play_CanvasRenderer == null)
            {
                mdrag2Play_CanvasRenderer = ccdrag2Play.GetComponent<CanvasRenderer>();
            }
            return mdrag2Play_CanvasRenderer;
        }
    }
    
    public Image ccdrag2Play_Image 
    {
        get 
        {
            if(mdrag2Play_Image == null)
            {
                mdrag2Play_Image = ccdrag2Play.GetComponent<Image>();
            }
            return mdrag2Play_Image;
        }
    }
    
    /// <summary>
    /// Faded to 0 at play start and after reborn; RebornGame sets it back to 1 directly, without a
    /// tween.
    /// </summary>
    public CanvasGroup ccdrag2Play_CanvasGroup 
    {
        get 
        {
            if(mdrag2Play_CanvasGroup == null)
            {
                mdrag2Play_CanvasGroup = ccdrag2Play.GetComponent<CanvasGroup>();
            }
            return mdrag2Play_CanvasGroup;
        }
    }
    /// <summary>
    /// The hint label, whose text Awake fills from StringTemplate.
    /// </summary>
    public GameObject ccdrag2PlayLabel 
    {
        get 
        {
            if(!mdrag2PlayLabel)
            {
                mdrag2PlayLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "drag2PlayLabel");
            }
            return mdrag2PlayLabel;
        }
    }
    
    public Transform ccdrag2PlayLabelTransform 
    {
        get 
        {
            if(!mdrag2PlayLabelTransform)
            {
                mdrag2PlayLabelTransform = ccdrag2PlayLabel.transform;
            }
            return mdrag2PlayLabelTransform;
        }
    }
    
    public RectTransform ccdrag2PlayLabel_RectTransform 
    {
        get 
        {
            if(mdrag2PlayLabel_RectTransform == null)
            {
                mdrag2PlayLabel_RectTransform = ccdrag2PlayLabel.GetComponent<RectTransform>();
            }
            return mdrag2PlayLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccdrag2PlayLabel_CanvasRenderer 
    {
        get 
        {
            if(mdrag2PlayLabel_CanvasRenderer == null)
            {
                mdrag2PlayLabel_CanvasRenderer = ccdrag2PlayLabel.GetComponent<CanvasRenderer>();
            }
            return mdrag2PlayLabel_CanvasRenderer;
        }
    }
    
    public Text ccdrag2PlayLabel_Text 
    {
        get 
        {
            if(mdrag2PlayLabel_Text == null)
            {
                mdrag2PlayLabel_Text = ccdrag2PlayLabel.GetComponent<Text>();
            }
            return mdrag2PlayLabel_Text;
        }
    }
    
    public Outline ccdrag2PlayLabel_Outline 
    {
        get 
        {
            if(mdrag2PlayLabel_Outline == null)
            {
                mdrag2PlayLabel_Outline = ccdrag2PlayLabel.GetComponent<Outline>();
            }
            return mdrag2PlayLabel_Outline;
        }
    }
    
    /// <summary>
    /// Caches a DOTweenAnimation component placed on the label in the scene.
    /// </summary>
    public DOTweenAnimation ccdrag2PlayLabel_DOTweenAnimation 
    {
        get 
        {
            if(mdrag2PlayLabel_DOTweenAnimation == null)
            {
                mdrag2PlayLabel_DOTweenAnimation = ccdrag2PlayLabel.GetComponent<DOTweenAnimation>();
            }
            return mdrag2PlayLabel_DOTweenAnimation;
        }
    }
    /// <summary>
    /// HomeLayer is toggled by PlayingGame, HideUIs and ShowUIs.
    /// </summary>
    public GameObject ccHomeLayer 
    {
        get 
        {
            if(!mHomeLayer)
            {
                mHomeLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeLayer");
            }
            return mHomeLayer;
        }
    }
    
    public Transform ccHomeLayerTransform 
    {
        get 
        {
            if(!mHomeLayerTransform)
            {
                mHomeLayerTransform = ccHomeLayer.transform;
            }
            return mHomeLayerTransform;
        }
    }
    
    public RectTransform ccHomeLayer_RectTransform 
    {
        get 
        {
            if(mHomeLayer_RectTransform == null)
            {
                mHomeLayer_RectTransform = ccHomeLayer.GetComponent<RectTransform>();
            }
            return mHomeLayer_RectTransform;
        }
    }
    
    /// <summary>
    /// PlayingGame fades this to 0 over 0.3 s and deactivates the layer in OnComplete, so the layer
    /// stays clickable until the fade ends.
    /// </summary>
    public CanvasGroup ccHomeLayer_CanvasGroup 
    {
        get 
        {
            if(mHomeLayer_CanvasGroup == null)
            {
                mHomeLayer_CanvasGroup = ccHomeLayer.GetComponent<CanvasGroup>();
            }
            return mHomeLayer_CanvasGroup;
        }
    }
    /// <summary>
    /// Header image of the home screen.
    /// </summary>
    public GameObject ccHomeTop 
    {
        get 
        {
            if(!mHomeTop)
            {
                mHomeTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeTop");
            }
            return mHomeTop;
        }
    }
    
    public Transform ccHomeTopTransform 
    {
        get 
        {
            if(!mHomeTopTransform)
            {
                mHomeTopTransform = ccHomeTop.transform;
            }
            return mHomeTopTransform;
        }
    }
    
    public RectTransform ccHomeTop_RectTransform 
    {
        get 
        {
            if(mHomeTop_RectTransform == null)
            {
                mHomeTop_RectTransform = ccHomeTop.GetComponent<RectTransform>();
            }
            return mHomeTop_RectTransform;
        }
    }
    
    public CanvasRenderer ccHomeTop_CanvasRenderer 
    {
        get 
        {
            if(mHomeTop_CanvasRenderer == null)
            {
                mHomeTop_CanvasRenderer = ccHomeTop.GetComponent<CanvasRenderer>();
            }
            return mHomeTop_CanvasRenderer;
        }
    }
    
    public Image ccHomeTop_Image 
    {
        get 
        {
            if(mHomeTop_Image == null)
            {
                mHomeTop_Image = ccHomeTop.GetComponent<Image>();
            }
            return mHomeTop_Image;
        }
    }
    /// <summary>
    /// The level-name label; Awake writes the formatted text once.
    /// </summary>
    public GameObject ccLevelNameLabel 
    {
        get 
        {
            if(!mLevelNameLabel)
            {
                mLevelNameLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelNameLabel");
            }
            return mLevelNameLabel;
        }
    }
    
    public Transform ccLevelNameLabelTransform 
    {
        get 
        {
            if(!mLevelNameLabelTransform)
            {
                mLevelNameLabelTransform = ccLevelNameLabel.transform;
            }
            return mLevelNameLabelTransform;
        }
    }
    
    public RectTransform ccLevelNameLabel_RectTransform 
    {
        get 
        {
            if(mLevelNameLabel_RectTransform == null)
            {
                mLevelNameLabel_RectTransform = ccLevelNameLabel.GetComponent<RectTransform>();
            }
            return mLevelNameLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccLevelNameLabel_CanvasRenderer 
    {
        get 
        {
            if(mLevelNameLabel_CanvasRenderer == null)
            {
                mLevelNameLabel_CanvasRenderer = ccLevelNameLabel.GetComponent<CanvasRenderer>();
            }
            return mLevelNameLabel_CanvasRenderer;
        }
    }
    
    public Text ccLevelNameLabel_Text 
    {
        get 
        {
            if(mLevelNameLabel_Text == null)
            {
                mLevelNameLabel_Text = ccLevelNameLabel.GetComponent<Text>();
            }
            return mLevelNameLabel_Text;
        }
    }
    
    public Outline ccLevelNameLabel_Outline 
    {
        get 
        {
            if(mLevelNameLabel_Outline == null)
            {
                mLevelNameLabel_Outline = ccLevelNameLabel.GetComponent<Outline>();
            }
            return mLevelNameLabel_Outline;
        }
    }
    /// <summary>
    /// Parent passed to LevelMarkLayer.Create in AddLevelMarkLayer.
    /// </summary>
    public GameObject ccLevelMark 
    {
        get 
        {
            if(!mLevelMark)
            {
                mLevelMark = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelMark");
            }
            return mLevelMark;
        }
    }
    
    public Transform ccLevelMarkTransform 
    {
        get 
        {
            if(!mLevelMarkTransform)
            {
                mLevelMarkTransform = ccLevelMark.transform;
            }
            return mLevelMarkTransform;
        }
    }
    
    public RectTransform ccLevelMark_RectTransform 
    {
        get 
        {
            if(mLevelMark_RectTransform == null)
            {
                mLevelMark_RectTransform = ccLevelMark.GetComponent<RectTransform>();
            }
            return mLevelMark_RectTransform;
        }
    }
    /// <summary>
    /// RefreshCheatingSelectLevel sets this active only when GameManager.IsCheatingSelectLevel is
    /// true.
    /// </summary>
    public GameObject ccCheatingSelectLevel 
    {
        get 
        {
            if(!mCheatingSelectLevel)
            {
                mCheatingSelectLevel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CheatingSelectLevel");
            }
            return mCheatingSelectLevel;
        }
    }
    
    public Transform ccCheatingSelectLevelTransform 
    {
        get 
        {
            if(!mCheatingSelectLevelTransform)
            {
                mCheatingSelectLevelTransform = ccCheatingSelectLevel.transform;
            }
            return mCheatingSelectLevelTransform;
        }
    }
    
    public RectTransform ccCheatingSelectLevel_RectTransform 
    {
        get 
        {
            if(mCheatingSelectLevel_RectTransform == null)
            {
                mCheatingSelectLevel_RectTransform = ccCheatingSelectLevel.GetComponent<RectTransform>();
            }
            return mCheatingSelectLevel_RectTransform;
        }
    }
    /// <summary>
    /// Level-select button that adds 1.
    /// </summary>
    public GameObject ccCSL_Next1 
    {
        get 
        {
            if(!mCSL_Next1)
            {
                mCSL_Next1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CSL_Next1");
            }
            return mCSL_Next1;
        }
    }
    
    public Transform ccCSL_Next1Transform 
    {
        get 
        {
            if(!mCSL_Next1Transform)
            {
                mCSL_Next1Transform = ccCSL_Next1.transform;
            }
            return mCSL_Next1Transform;
        }
    }
    
    public RectTransform ccCSL_Next1_RectTransform 
    {
        get 
        {
            if(mCSL_Next1_RectTransform == null)
            {
                mCSL_Next1_RectTransform = ccCSL_Next1.GetComponent<RectTransform>();
            }
            return mCSL_Next1_RectTransform;
        }
    }
    
    public CanvasRenderer ccCSL_Next1_CanvasRenderer 
    {
        get 
        {
            if(mCSL_Next1_CanvasRenderer == null)
            {
                mCSL_Next1_CanvasRenderer = ccCSL_Next1.GetComponent<CanvasRenderer>();
            }
            return mCSL_Next1_CanvasRenderer;
        }
    }
    
    public Text ccCSL_Next1_Text 
    {
        get 
        {
            if(mCSL_Next1_Text == null)
            {
                mCSL_Next1_Text = ccCSL_Next1.GetComponent<Text>();
            }
            return mCSL_Next1_Text;
        }
    }
    
    /// <summary>
    /// RefreshCheatingSelectLevel assigns onClick with =, replacing any earlier handler, so
    /// repeated refreshes leave exactly one handler.
    /// </summary>
    public CustomButton ccCSL_Next1_CustomButton 
    {
        get 
        {
            if(mCSL_Next1_CustomButton == null)
            {
                mCSL_Next1_CustomButton = ccCSL_Next1.GetComponent<CustomButton>();
            }
            return mCSL_Next1_CustomButton;
        }
    }
    
    public CanvasGroup ccCSL_Next1_CanvasGroup 
    {
        get 
        {
            if(mCSL_Next1_CanvasGroup == null)
            {
                mCSL_Next1_CanvasGroup = ccCSL_Next1.GetComponent<CanvasGroup>();
            }
            return mCSL_Next1_CanvasGroup;
        }
    }
    /// <summary>
    /// Level-select button that adds 10.
    /// </summary>
    public GameObject ccCSL_Next10 
    {
        get 
        {
            if(!mCSL_Next10)
            {
                mCSL_Next10 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CSL_Next10");
            }
            return mCSL_Next10;
        }
    }
    
    public Transform ccCSL_Next10Transform 
    {
        get 
        {
            if(!mCSL_Next10Transform)
            {
                mCSL_Next10Transform = ccCSL_Next10.transform;
            }
            return mCSL_Next10Transform;
        }
    }
    
    public RectTransform ccCSL_Next10_RectTransform 
    {
        get 
        {
            if(mCSL_Next10_RectTransform == null)
            {
                mCSL_Next10_RectTransform = ccCSL_Next10.GetComponent<RectTransform>();
            }
            return mCSL_Next10_RectTransform;
        }
    }
    
    public CanvasRenderer ccCSL_Next10_CanvasRenderer 
    {
        get 
        {
            if(mCSL_Next10_CanvasRenderer == null)
            {
                mCSL_Next10_CanvasRenderer = ccCSL_Next10.GetComponent<CanvasRenderer>();
            }
            return mCSL_Next10_CanvasRenderer;
        }
    }
    
    public Text ccCSL_Next10_Text 
    {
        get 
        {
            if(mCSL_Next10_Text == null)
            {
                mCSL_Next10_Text = ccCSL_Next10.GetComponent<Text>();
            }
            return mCSL_Next10_Text;
        }
    }
    
    public CustomButton ccCSL_Next10_CustomButton 
    {
        get 
        {
            if(mCSL_Next10_CustomButton == null)
            {
                mCSL_Next10_CustomButton = ccCSL_Next10.GetComponent<CustomButton>();
            }
            return mCSL_Next10_CustomButton;
        }
    }
    
    public CanvasGroup ccCSL_Next10_CanvasGroup 
    {
        get 
        {
            if(mCSL_Next10_CanvasGroup == null)
            {
                mCSL_Next10_CanvasGroup = ccCSL_Next10.GetComponent<CanvasGroup>();
            }
            return mCSL_Next10_CanvasGroup;
        }
    }
    /// <summary>
    /// Level-select button that subtracts 1.
    /// </summary>
    public GameObject ccCSL_Pre1 
    {
        get 
        {
            if(!mCSL_Pre1)
            {
                mCSL_Pre1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CSL_Pre1");
            }
            return mCSL_Pre1;
        }
    }
    
    public Transform ccCSL_Pre1Transform 
    {
        get 
        {
            if(!mCSL_Pre1Transform)
            {
                mCSL_Pre1Transform = ccCSL_Pre1.transform;
            }
            return mCSL_Pre1Transform;
        }
    }
    
    public RectTransform ccCSL_Pre1_RectTransform 
    {
        get 
        {
            if(mCSL_Pre1_RectTransform == null)
            {
                mCSL_Pre1_RectTransform = ccCSL_Pre1.GetComponent<RectTransform>();
            }
            return mCSL_Pre1_RectTransform;
        }
    }
    
    public CanvasRenderer ccCSL_Pre1_CanvasRenderer 
    {
        get 
        {
            if(mCSL_Pre1_CanvasRenderer == null)
            {
                mCSL_Pre1_CanvasRenderer = ccCSL_Pre1.GetComponent<CanvasRenderer>();
            }
            return mCSL_Pre1_CanvasRenderer;
        }
    }
    
    public Text ccCSL_Pre1_Text 
    {
        get 
        {
            if(mCSL_Pre1_Text == null)
            {
                mCSL_Pre1_Text = ccCSL_Pre1.GetComponent<Text>();
            }
            return mCSL_Pre1_Text;
        }
    }
    
    public CustomButton ccCSL_Pre1_CustomButton 
    {
        get 
        {
            if(mCSL_Pre1_CustomButton == null)
            {
                mCSL_Pre1_CustomButton = ccCSL_Pre1.GetComponent<CustomButton>();
            }
            return mCSL_Pre1_CustomButton;
        }
    }
    
    public CanvasGroup ccCSL_Pre1_CanvasGroup 
    {
        get 
        {
            if(mCSL_Pre1_CanvasGroup == null)
            {
                mCSL_Pre1_CanvasGroup = ccCSL_Pre1.GetComponent<CanvasGroup>();
            }
            return mCSL_Pre1_CanvasGroup;
        }
    }
    /// <summary>
    /// Level-select button that subtracts 10; CheatingLevel clamps the result at 1.
    /// </summary>
    public GameObject ccCSL_Pre10 
    {
        get 
        {
            if(!mCSL_Pre10)
            {
                mCSL_Pre10 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CSL_Pre10");
            }
            return mCSL_Pre10;
        }
    }
    
    public Transform ccCSL_Pre10Transform 
    {
        get 
        {
            if(!mCSL_Pre10Transform)
            {
                mCSL_Pre10Transform = ccCSL_Pre10.transform;
            }
            return mCSL_Pre10Transform;
        }
    }
    
    public RectTransform ccCSL_Pre10_RectTransform 
    {
        get 
        {
            if(mCSL_Pre10_RectTransform == null)
            {
                mCSL_Pre10_RectTransform = ccCSL_Pre10.GetComponent<RectTransform>();
            }
            return mCSL_Pre10_RectTransform;
        }
    }
    
    public CanvasRenderer ccCSL_Pre10_CanvasRenderer 
    {
        get 
        {
            if(mCSL_Pre10_CanvasRenderer == null)
            {
                mCSL_Pre10_CanvasRenderer = ccCSL_Pre10.GetComponent<CanvasRenderer>();
            }
            return mCSL_Pre10_CanvasRenderer;
        }
    }
    
    public Text ccCSL_Pre10_Text 
    {
        get 
        {
            if(mCSL_Pre10_Text == null)
            {
                mCSL_Pre10_Text = ccCSL_Pre10.GetComponent<Text>();
            }
            return mCSL_Pre10_Text;
        }
    }
    
    public CustomButton ccCSL_Pre10_CustomButton 
    {
        get 
        {
            if(mCSL_Pre10_CustomButton == null)
            {
                mCSL_Pre10_CustomButton = ccCSL_Pre10.GetComponent<CustomButton>();
            }
            return mCSL_Pre10_CustomButton;
        }
    }
    
    public CanvasGroup ccCSL_Pre10_CanvasGroup 
    {
        get 
        {
            if(mCSL_Pre10_CanvasGroup == null)
            {
                mCSL_Pre10_CanvasGroup = ccCSL_Pre10.GetComponent<CanvasGroup>();
            }
            return mCSL_Pre10_CanvasGroup;
        }
    }
    /// <summary>
    /// Middle area of the home screen.
    /// </summary>
    public GameObject ccHomeMid 
    {
        get 
        {
            if(!mHomeMid)
            {
                mHomeMid = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeMid");
            }
            return mHomeMid;
        }
    }
    
    public Transform ccHomeMidTransform 
    {
        get 
        {
            if(!mHomeMidTransform)
            {
                mHomeMidTransform = ccHomeMid.transform;
            }
            return mHomeMidTransform;
        }
    }
    
    public RectTransform ccHomeMid_RectTransform 
    {
        get 
        {
            if(mHomeMid_RectTransform == null)
            {
                mHomeMid_RectTransform = ccHomeMid.GetComponent<RectTransform>();
            }
            return mHomeMid_RectTransform;
        }
    }
    
    /// <summary>
    /// Its label and CustomButton accessors appear in the last partial declaration of this file.
    /// </summary>
    public GameObject ccCarSceneBtn 
    {
        get 
        {
            if(!mCarSceneBtn)
            {
                mCarSceneBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CarSceneBtn");
            }
            return mCarSceneBtn;
        }
    }
}

/// <summary>
/// 游戏主场景
/// </summary>
public partial class GameScene : SceneBase
{
    #region Pro.Component Property
    /// <summary>
    /// Resolves through ccHPBase, whose GameObject accessor is declared in the last partial
    /// declaration.
    /// </summary>
    public Image ccHPBase_Image
    {
        get
        {
            if (mHPBase_Image == null)
            {
                mHPBase_Image = ccHPBase.GetComponent<Image>();
            }
            return mHPBase_Image;
        }
    }
    /// <summary>
    /// The HP fill image; InitHP and DoHPHeartAction set its fillAmount to HP divided by TotalHP.
    /// </summary>
    public GameObject ccHPProgress
    {
        get
        {
            if (!mHPProgress)
            {
                mHPProgress = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPProgress");
            }
            return mHPProgress;
        }
    }

    public Transform ccHPProgressTransform
    {
        get
        {
            if (!mHPProgressTransform)
            {
                mHPProgressTransform = ccHPProgress.transform;
            }
            return mHPProgressTransform;
        }
    }

    public RectTransform ccHPProgress_RectTransform
    {
        get
        {
            if (mHPProgress_RectTransform == null)
            {
                mHPProgress_RectTransform = ccHPProgress.GetComponent<RectTransform>();
            }
            return mHPProgress_RectTransform;
        }
    }

    public CanvasRenderer ccHPProgress_CanvasRenderer
    {
        get
        {
            if (mHPProgress_CanvasRenderer == null)
            {
                mHPProgress_CanvasRenderer = ccHPProgress.GetComponent<CanvasRenderer>();
            }
            return mHPProgress_CanvasRenderer;
        }
    }

    /// <summary>
    /// DoHPHeartAction calls DOKill on this image before starting a new fill tween, so rapid hits
    /// do not stack fill animations.
    /// </summary>
    public Image ccHPProgress_Image
    {
        get
        {
            if (mHPProgress_Image == null)
            {
                mHPProgress_Image = ccHPProgress.GetComponent<Image>();
            }
            return mHPProgress_Image;
        }
    }
    /// <summary>
    /// The HP label must always hold an integer string, because DoHPHeartAction parses it with
    /// int.Parse.
    /// </summary>
    public GameObject ccHPLabel
    {
        get
        {
            if (!mHPLabel)
            {
                mHPLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPLabel");
            }
            return mHPLabel;
        }
    }

    public Transform ccHPLabelTransform
    {
        get
        {
            if (!mHPLabelTransform)
            {
                mHPLabelTransform = ccHPLabel.transform;
            }
            return mHPLabelTransform;
        }
    }

    public RectTransform ccHPLabel_RectTransform
    {
        get
        {
            if (mHPLabel_RectTransform == null)
            {
                mHPLabel_RectTransform = ccHPLabel.GetComponent<RectTransform>();
            }
            return mHPLabel_RectTransform;
        }
    }

    public CanvasRenderer ccHPLabel_CanvasRenderer
    {
        get
        {
            if (mHPLabel_CanvasRenderer == null)
            {
                mHPLabel_CanvasRenderer = ccHPLabel.GetComponent<CanvasRenderer>();
            }
            return mHPLabel_CanvasRenderer;
        }
    }

    public Text ccHPLabel_Text
    {
        get
        {
            if (mHPLabel_Text == null)
            {
                mHPLabel_Text = ccHPLabel.GetComponent<Text>();
            }
            return mHPLabel_Text;
        }
    }

    public Outline ccHPLabel_Outline
    {
        get
        {
            if (mHPLabel_Outline == null)
            {
                mHPLabel_Outline = ccHPLabel.GetComponent<Outline>();
            }
            return mHPLabel_Outline;
        }
    }
    /// <summary>
    /// Bottom area of the in-play HUD that holds the skill button.
    /// </summary>
    public GameObject ccGameBottom
    {
        get
        {
            if (!mGameBottom)
            {
                mGameBottom = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GameBottom");
            }
            return mGameBottom;
        }
    }

    public Transform ccGameBottomTransform
    {
        get
        {
            if (!mGameBottomTransform)
            {
                mGameBottomTransform = ccGameBottom.transform;
            }
            return mGameBottomTransform;
        }
    }

    public RectTransform ccGameBottom_RectTransform
    {
        get
        {
            if (mGameBottom_RectTransform == null)
            {
                mGameBottom_RectTransform = ccGameBottom.GetComponent<RectTransform>();
            }
            return mGameBottom_RectTransform;
        }
    }
    /// <summary>
    /// RefreshSkillBtn activates this only when the host has a top weapon helper, and
    /// StopProgressSkillBtn hides it at finish or death.
    /// </summary>
    public GameObject ccSkillBtn
    {
        get
        {
            if (!mSkillBtn)
            {
                mSkillBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SkillBtn");
            }
            return mSkillBtn;
        }
    }

    /// <summary>
    /// Scaled to 1.05 on press and back to 1 on drag or release. Each scale tween is preceded by
    /// DOTween.Kill on this transform.
    /// </summary>
    public Transform ccSkillBtnTransform
    {
        get
        {
            if (!mSkillBtnTransform)
            {
                mSkillBtnTransform = ccSkillBtn.transform;
            }
            return mSkillBtnTransform;
        }
    }

    public RectTransform ccSkillBtn_RectTransform
    {
        get
        {
            if (mSkillBtn_RectTransform == null)
            {
                mSkillBtn_RectTransform = ccSkillBtn.GetComponent<RectTransform>();
            }
            return mSkillBtn_RectTransform;
        }
    }

    public CanvasRenderer ccSkillBtn_CanvasRenderer
    {
        get
        {
            if (mSkillBtn_CanvasRenderer == null)
            {
                mSkillBtn_CanvasRenderer = ccSkillBtn.GetComponent<CanvasRenderer>();
            }
            return mSkillBtn_CanvasRenderer;
        }
    }

    public Image ccSkillBtn_Image
    {
        get
        {
            if (mSkillBtn_Image == null)
            {
                mSkillBtn_Image = ccSkillBtn.GetComponent<Image>();
            }
            return mSkillBtn_Image;
        }
    }
    /// <summary>
    /// The idle face, spun 360 degrees when the skill fires and faded in or out against BtnImage2.
    /// </summary>
    public GameObject ccBtnImage1
    {
        get
        {
            if (!mBtnImage1)
            {
                mBtnImage1 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "BtnImage1");
            }
            return mBtnImage1;
        }
    }

    public Transform ccBtnImage1Transform
    {
        get
        {
            if (!mBtnImage1Transform)
            {
                mBtnImage1Transform = ccBtnImage1.transform;
            }
            return mBtnImage1Transform;
        }
    }

    public RectTransform ccBtnImage1_RectTransform
    {
        get
        {
            if (mBtnImage1_RectTransform == null)
            {
                mBtnImage1_RectTransform = ccBtnImage1.GetComponent<RectTransform>();
            }
            return mBtnImage1_RectTransform;
        }
    }

    public CanvasRenderer ccBtnImage1_CanvasRenderer
    {
        get
        {
            if (mBtnImage1_CanvasRenderer == null)
            {
                mBtnImage1_CanvasRenderer = ccBtnImage1.GetComponent<CanvasRenderer>();
            }
            return mBtnImage1_CanvasRenderer;
        }
    }

    public Image ccBtnImage1_Image
    {
        get
        {
            if (mBtnImage1_Image == null)
            {
                mBtnImage1_Image = ccBtnImage1.GetComponent<Image>();
            }
            return mBtnImage1_Image;
        }
    }
    /// <summary>
    /// The radial charge ring. It is hidden while the skill is ready and shown again while a fired
    /// skill drains it.
    /// </summary>
    public GameObject ccSkillBtnProgress
    {
        get
        {
            if (!mSkillBtnProgress)
            {
                mSkillBtnProgress = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SkillBtnProgress");
            }
            return mSkillBtnProgress;
        }
    }

    public Transform ccSkillBtnProgressTransform
    {
        get
        {
            if (!mSkillBtnProgressTransform)
            {
                mSkillBtnProgressTransform = ccSkillBtnProgress.transform;
            }
            return mSkillBtnProgressTransform;
        }
    }

    public RectTransform ccSkillBtnProgress_RectTransform
    {
        get
        {
            if (mSkillBtnProgress_RectTransform == null)
            {
                mSkillBtnProgress_RectTransform = ccSkillBtnProgress.GetComponent<RectTransform>();
            }
            return mSkillBtnProgress_RectTransform;
        }
    }

    public CanvasRenderer ccSkillBtnProgress_CanvasRenderer
    {
        get
        {
            if (mSkillBtnProgress_CanvasRenderer == null)
            {
                mSkillBtnProgress_CanvasRenderer = ccSkillBtnProgress.GetComponent<CanvasRenderer>();
            }
            return mSkillBtnProgress_CanvasRenderer;
        }
    }

    /// <summary>
    /// fillClockwise is false while the ring drains and set back to true before recharging, so
    /// charge and drain sweep in opposite directions.
    /// </summary>
    public Image ccSkillBtnProgress_Image
    {
        get
        {
            if (mSkillBtnProgress_Image == null)
            {
                mSkillBtnProgress_Image = ccSkillBtnProgress.GetComponent<Image>();
            }
            return mSkillBtnProgress_Image;
        }
    }
    /// <summary>
    /// The ready face, at alpha 0 while charging and white when the skill is usable.
    /// </summary>
    public GameObject ccBtnImage2
    {
        get
        {
            if (!mBtnImage2)
            {
                mBtnImage2 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "BtnImage2");
            }
            return mBtnImage2;
        }
    }

    public Transform ccBtnImage2Transform
    {
        get
        {
            if (!mBtnImage2Transform)
            {
                mBtnImage2Transform = ccBtnImage2.transform;
            }
            return mBtnImage2Transform;
        }
    }

    public RectTransform ccBtnImage2_RectTransform
    {
        get
        {
            if (mBtnImage2_RectTransform == null)
            {
                mBtnImage2_RectTransform = ccBtnImage2.GetComponent<RectTransform>();
            }
            return mBtnImage2_RectTransform;
        }
    }

    public CanvasRenderer ccBtnImage2_CanvasRenderer
    {
        get
        {
            if (mBtnImage2_CanvasRenderer == null)
            {
                mBtnImage2_CanvasRenderer = ccBtnImage2.GetComponent<CanvasRenderer>();
            }
            return mBtnImage2_CanvasRenderer;
        }
    }

    public Image ccBtnImage2_Image
    {
        get
        {
            if (mBtnImage2_Image == null)
            {
                mBtnImage2_Image = ccBtnImage2.GetComponent<Image>();
            }
            return mBtnImage2_Image;
        }
    }
    /// <summary>
    /// State image under the HUD, resolved by name.
    /// </summary>
    public GameObject ccStateLabel
    {
        get
        {
            if (!mStateLabel)
            {
                mStateLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "StateLabel");
            }
            return mStateLabel;
        }
    }

    public Transform ccStateLabelTransform
    {
        get
        {
            if (!mStateLabelTransform)
            {
                mStateLabelTransform = ccStateLabel.transform;
            }
            return mStateLabelTransform;
        }
    }

    public RectTransform ccStateLabel_RectTransform
    {
        get
        {
            if (mStateLabel_RectTransform == null)
            {
                mStateLabel_RectTransform = ccStateLabel.GetComponent<RectTransform>();
            }
            return mStateLabel_RectTransform;
        }
    }

    public CanvasRenderer ccStateLabel_CanvasRenderer
    {
        get
        {
            if (mStateLabel_CanvasRenderer == null)
            {
                mStateLabel_CanvasRenderer = ccStateLabel.GetComponent<CanvasRenderer>();
            }
            return mStateLabel_CanvasRenderer;
        }
    }

    public Image ccStateLabel_Image
    {
        get
        {
            if (mStateLabel_Image == null)
            {
                mStateLabel_Image = ccStateLabel.GetComponent<Image>();
            }
            return mStateLabel_Image;
        }
    }
    /// <summary>
    /// Looks up a node named "Text"; with such a generic name, the node found depends on the
    /// lookup's search order.
    /// </summary>
    public GameObject ccText
    {
        get
        {
            if (!mText)
            {
                mText = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Text");
            }
            return mText;
        }
    }

    public Transform ccTextTransform
    {
        get
        {
            if (!mTextTransform)
            {
                mTextTransform = ccText.transform;
            }
            return mTextTransform;
        }
    }

    public RectTransform ccText_RectTransform
    {
        get
        {
            if (mText_RectTransform == null)
            {
                mText_RectTransform = ccText.GetComponent<RectTransform>();
            }
            return mText_RectTransform;
        }
    }

    public CanvasRenderer ccText_CanvasRenderer
    {
        get
        {
            if (mText_CanvasRenderer == null)
            {
                mText_CanvasRenderer = ccText.GetComponent<CanvasRenderer>();
            }
            return mText_CanvasRenderer;
        }
    }

    public Text ccText_Text
    {
        get
        {
            if (mText_Text == null)
            {
                mText_Text = ccText.GetComponent<Text>();
            }
            return mText_Text;
        }
    }

    public Shadow ccText_Shadow
    {
        get
        {
            if (mText_Shadow == null)
            {
                mText_Shadow = ccText.GetComponent<Shadow>();
            }
            return mText_Shadow;
        }
    }
    /// <summary>
    /// The red hit overlay, whose alpha HostBeAttacked animates.
    /// </summary>
    public GameObject cchurtEffect
    {
        get
        {
            if (!mhurtEffect)
            {
                mhurtEffect = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "hurtEffect");
            }
            return mhurtEffect;
        }
    }

    public Transform cchurtEffectTransform
    {
        get
        {
            if (!mhurtEffectTransform)
            {
                mhurtEffectTransform = cchurtEffect.transform;
            }
            return mhurtEffectTransform;
        }
    }

    public RectTransform cchurtEffect_RectTransform
    {
        get
        {
            if (mhurtEffect_RectTransform == null)
            {
                mhurtEffect_RectTransform = cchurtEffect.GetComponent<RectTransform>();
            }
            return mhurtEffect_RectTransform;
        }
    }

    public CanvasRenderer cchurtEffect_CanvasRenderer
    {
        get
        {
            if (mhurtEffect_CanvasRenderer == null)
            {
                mhurtEffect_CanvasRenderer = cchurtEffect.GetComponent<CanvasRenderer>();
            }
            return mhurtEffect_CanvasRenderer;
        }
    }

    public Image cchurtEffect_Image
    {
        get
        {
            if (mhurtEffect_Image == null)
            {
                mhurtEffect_Image = cchurtEffect.GetComponent<Image>();
            }
            return mhurtEffect_Image;
        }
    }
    /// <summary>
    /// Combo banner, slid in from x 100 to x -30 by ShowCombKill.
    /// </summary>
    public GameObject cccombKill
    {
        get
        {
            if (!mcombKill)
            {
                mcombKill = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "combKill");
            }
            return mcombKill;
        }
    }

    public Transform cccombKillTransform
    {
        get
        {
            if (!mcombKillTransform)
            {
                mcombKillTransform = cccombKill.transform;
            }
            return mcombKillTransform;
        }
    }

    public RectTransform cccombKill_RectTransform
    {
        get
        {
            if (mcombKill_RectTransform == null)
            {
                mcombKill_RectTransform = cccombKill.GetComponent<RectTransform>();
            }
            return mcombKill_RectTransform;
        }
    }

    public CanvasRenderer cccombKill_CanvasRenderer
    {
        get
        {
            if (mcombKill_CanvasRenderer == null)
            {
                mcombKill_CanvasRenderer = cccombKill.GetComponent<CanvasRenderer>();
            }
            return mcombKill_CanvasRenderer;
        }
    }

    public Image cccombKill_Image
    {
        get
        {
            if (mcombKill_Image == null)
            {
                mcombKill_Image = cccombKill.GetComponent<Image>();
            }
            return mcombKill_Image;
        }
    }
    /// <summary>
    /// Combo count image, squashed to scale (3, 0, 1) and bounced back to 1 by ShowCombKill.
    /// </summary>
    public GameObject cccombKillCount
    {
        get
        {
            if (!mcombKillCount)
            {
                mcombKillCount = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "combKillCount");
            }
            return mcombKillCount;
        }
    }

    public Transform cccombKillCountTransform
    {
        get
        {
            if (!mcombKillCountTransform)
            {
                mcombKillCountTransform = cccombKillCount.transform;
            }
            return mcombKillCountTransform;
        }
    }

    public RectTransform cccombKillCount_RectTransform
    {
        get
        {
            if (mcombKillCount_RectTransform == null)
            {
                mcombKillCount_RectTransform = cccombKillCount.GetComponent<RectTransform>();
            }
            return mcombKillCount_RectTransform;
        }
    }

    public CanvasRenderer cccombKillCount_CanvasRenderer
    {
        get
        {
            if (mcombKillCount_CanvasRenderer == null)
            {
                mcombKillCount_CanvasRenderer = cccombKillCount.GetComponent<CanvasRenderer>();
            }
            return mcombKillCount_CanvasRenderer;
        }
    }

    public Image cccombKillCount_Image
    {
        get
        {
            if (mcombKillCount_Image == null)
            {
                mcombKillCount_Image = cccombKillCount.GetComponent<Image>();
            }
            return mcombKillCount_Image;
        }
    }
    /// <summary>
    /// Parent of the finish layer.
    /// </summary>
    public GameObject ccPopLayer
    {
        get
        {
            if (!mPopLayer)
            {
                mPopLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "PopLayer");
            }
            return mPopLayer;
        }
    }

    public Transform ccPopLayerTransform
    {
        get
        {
            if (!mPopLayerTransform)
            {
                mPopLayerTransform = ccPopLayer.transform;
            }
            return mPopLayerTransform;
        }
    }

    public RectTransform ccPopLayer_RectTransform
    {
        get
        {
            if (mPopLayer_RectTransform == null)
            {
                mPopLayer_RectTransform = ccPopLayer.GetComponent<RectTransform>();
            }
            return mPopLayer_RectTransform;
        }
    }

    public CanvasGroup ccPopLayer_CanvasGroup
    {
        get
        {
            if (mPopLayer_CanvasGroup == null)
            {
                mPopLayer_CanvasGroup = ccPopLayer.GetComponent<CanvasGroup>();
            }
            return mPopLayer_CanvasGroup;
        }
    }
    /// <summary>
    /// Parent of trial and new-weapon popups; its CanvasGroup is faded by PlayingGame and
    /// GameFinish.
    /// </summary>
    public GameObject ccTopLayer
    {
        get
        {
            if (!mTopLayer)
            {
                mTopLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TopLayer");
            }
            return mTopLayer;
        }
    }

    public Transform ccTopLayerTransform
    {
        get
        {
            if (!mTopLayerTransform)
            {
                mTopLayerTransform = ccTopLayer.transform;
            }
            return mTopLayerTransform;
        }
    }

    public RectTransform ccTopLayer_RectTransform
    {
        get
        {
            if (mTopLayer_RectTransform == null)
            {
                mTopLayer_RectTransform = ccTopLayer.GetComponent<RectTransform>();
            }
            return mTopLayer_RectTransform;
        }
    }

    public CanvasGroup ccTopLayer_CanvasGroup
    {
        get
        {
            if (mTopLayer_CanvasGroup == null)
            {
                mTopLayer_CanvasGroup = ccTopLayer.GetComponent<CanvasGroup>();
            }
            return mTopLayer_CanvasGroup;
        }
    }
    /// <summary>
    /// Header image of the top layer.
    /// </summary>
    public GameObject ccTopTop
    {
        get
        {
            if (!mTopTop)
            {
                mTopTop = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TopTop");
            }
            return mTopTop;
        }
    }

    public Transform ccTopTopTransform
    {
        get
        {
            if (!mTopTopTransform)
            {
                mTopTopTransform = ccTopTop.transform;
            }
            return mTopTopTransform;
        }
    }

    public RectTransform ccTopTop_RectTransform
    {
        get
        {
            if (mTopTop_RectTransform == null)
            {
                mTopTop_RectTransform = ccTopTop.GetComponent<RectTransform>();
            }
            return mTopTop_RectTransform;
        }
    }

    public CanvasRenderer ccTopTop_CanvasRenderer
    {
        get
        {
            if (mTopTop_CanvasRenderer == null)
            {
                mTopTop_CanvasRenderer = ccTopTop.GetComponent<CanvasRenderer>();
            }
            return mTopTop_CanvasRenderer;
        }
    }

    public Image ccTopTop_Image
    {
        get
        {
            if (mTopTop_Image == null)
            {
                mTopTop_Image = ccTopTop.GetComponent<Image>();
            }
            return mTopTop_Image;
        }
    }
    /// <summary>
    /// Cash background image.
    /// </summary>
    public GameObject ccCashBg
    {
        get
        {
            if (!mCashBg)
            {
                mCashBg = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CashBg");
            }
            return mCashBg;
        }
    }

    public Transform ccCashBgTransform
    {
        get
        {
            if (!mCashBgTransform)
            {
                mCashBgTransform = ccCashBg.transform;
            }
            return mCashBgTransform;
        }
    }

    public RectTransform ccCashBg_RectTransform
    {
        get
        {
            if (mCashBg_RectTransform == null)
            {
                mCashBg_RectTransform = ccCashBg.GetComponent<RectTransform>();
            }
            return mCashBg_RectTransform;
        }
    }

    public CanvasRenderer ccCashBg_CanvasRenderer
    {
        get
        {
            if (mCashBg_CanvasRenderer == null)
            {
                mCashBg_CanvasRenderer = ccCashBg.GetComponent<CanvasRenderer>();
            }
            return mCashBg_CanvasRenderer;
        }
    }

    public Image ccCashBg_Image
    {
        get
        {
            if (mCashBg_Image == null)
            {
                mCashBg_Image = ccCashBg.GetComponent<Image>();
            }
            return mCashBg_Image;
        }
    }
    /// <summary>
    /// Cash label, written by RefreshCurrencyCount and RefreshCash.
    /// </summary>
    public GameObject ccCashLabel
    {
        get
        {
            if (!mCashLabel)
            {
                mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CashLabel");
            }
            return mCashLabel;
        }
    }

    public Transform ccCashLabelTransform
    {
        get
        {
            if (!mCashLabelTransform)
            {
                mCashLabelTransform = ccCashLabel.transform;
            }
            return mCashLabelTransform;
        }
    }

    public RectTransform ccCashLabel_RectTransform
    {
        get
        {
            if (mCashLabel_RectTransform == null)
            {
                mCashLabel_RectTransform = ccCashLabel.GetComponent<RectTransform>();
            }
            return mCashLabel_RectTransform;
        }
    }

    public CanvasRenderer ccCashLabel_CanvasRenderer
    {
        get
        {
            if (mCashLabel_CanvasRenderer == null)
            {
                mCashLabel_CanvasRenderer = ccCashLabel.GetComponent<CanvasRenderer>();
            }
            return mCashLabel_CanvasRenderer;
        }
    }

    public Text ccCashLabel_Text
    {
        get
        {
            if (mCashLabel_Text == null)
            {
                mCashLabel_Text = ccCashLabel.GetComponent<Text>();
            }
            return mCashLabel_Text;
        }
    }
    /// <summary>
    /// Diamond background image.
    /// </summary>
    public GameObject ccDiamondBg
    {
        get
        {
            if (!mDiamondBg)
            {
                mDiamondBg = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "DiamondBg");
            }
            return mDiamondBg;
        }
    }

    public Transform ccDiamondBgTransform
    {
        get
        {
            if (!mDiamondBgTransform)
            {
                mDiamondBgTransform = ccDiamondBg.transform;
            }
            return mDiamondBgTransform;
        }
    }

    public RectTransform ccDiamondBg_RectTransform
    {
        get
        {
            if (mDiamondBg_RectTransform == null)
            {
                mDiamondBg_RectTransform = ccDiamondBg.GetComponent<RectTransform>();
            }
            return mDiamondBg_RectTransform;
        }
    }

    public CanvasRenderer ccDiamondBg_CanvasRenderer
    {
        get
        {
            if (mDiamondBg_CanvasRenderer == null)
            {
                mDiamondBg_CanvasRenderer = ccDiamondBg.GetComponent<CanvasRenderer>();
            }
            return mDiamondBg_CanvasRenderer;
        }
    }

    public Image ccDiamondBg_Image
    {
        get
        {
            if (mDiamondBg_Image == null)
            {
                mDiamondBg_Image = ccDiamondBg.GetComponent<Image>();
            }
            return mDiamondBg_Image;
        }
    }
    /// <summary>
    /// Diamond label, written by RefreshCurrencyCount and RefreshDiamond.
    /// </summary>
    public GameObject ccDiamondLabel
    {
        get
        {
            if (!mDiamondLabel)
            {
                mDiamondLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "DiamondLabel");
            }
            return mDiamondLabel;
        }
    }

    public Transform ccDiamondLabelTransform
    {
        get
        {
            if (!mDiamondLabelTransform)
            {
                mDiamondLabelTransform = ccDiamondLabel.transform;
            }
            return mDiamondLabelTransform;
        }
    }

    public RectTransform ccDiamondLabel_RectTransform
    {
        get
        {
            if (mDiamondLabel_RectTransform == null)
            {
                mDiamondLabel_RectTransform = ccDiamondLabel.GetComponent<RectTransform>();
            }
            return mDiamondLabel_RectTransform;
        }
    }

    public CanvasRenderer ccDiamondLabel_CanvasRenderer
    {
        get
        {
            if (mDiamondLabel_CanvasRenderer == null)
            {
                mDiamondLabel_CanvasRenderer = ccDiamondLabel.GetComponent<CanvasRenderer>();
            }
            return mDiamondLabel_CanvasRenderer;
        }
    }

    public Text ccDiamondLabel_Text
    {
        get
        {
            if (mDiamondLabel_Text == null)
            {
                mDiamondLabel_Text = ccDiamondLabel.GetComponent<Text>();
            }
            return mDiamondLabel_Text;
        }
    }
    /// <summary>
    /// Velocity label, resolved by name like the other labels.
    /// </summary>
    public GameObject ccVelocityLabel
    {
        get
        {
            if (!mVelocityLabel)
            {
                mVelocityLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "VelocityLabel");
            }
            return mVelocityLabel;
        }
    }

    public Transform ccVelocityLabelTransform
    {
        get
        {
            if (!mVelocityLabelTransform)
            {
                mVelocityLabelTransform = ccVelocityLabel.transform;
            }
            return mVelocityLabelTransform;
        }
    }

    public RectTransform ccVelocityLabel_RectTransform
    {
        get
        {
            if (mVelocityLabel_RectTransform == null)
            {
                mVelocityLabel_RectTransform = ccVelocityLabel.GetComponent<RectTransform>();
            }
            return mVelocityLabel_RectTransform;
        }
    }

    public CanvasRenderer ccVelocityLabel_CanvasRenderer
    {
        get
        {
            if (mVelocityLabel_CanvasRenderer == null)
            {
                mVelocityLabel_CanvasRenderer = ccVelocityLabel.GetComponent<CanvasRenderer>();
            }
            return mVelocityLabel_CanvasRenderer;
        }
    }

    public Text ccVelocityLabel_Text
    {
        get
        {
            if (mVelocityLabel_Text == null)
            {
                mVelocityLabel_Text = ccVelocityLabel.GetComponent<Text>();
            }
            return mVelocityLabel_Text;
        }
    }
    /// <summary>
    /// Root of the 3D art, resolved by name.
    /// </summary>
    public GameObject ccArt3D
    {
        get
        {
            if (!mArt3D)
            {
                mArt3D = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Art3D");
            }
            return mArt3D;
        }
    }
    #endregion
}

public partial class GameScene : SceneBase
{
    /// <summary>
    /// Chains through ccArt3D, so Art3D must exist when this is first read.
    /// </summary>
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

	/// <summary>
	/// Holds the FollowCamera component whose Target points at the current host.
	/// </summary>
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

	/// <summary>
	/// AddCar writes Target on this component for each new host, and SetCameraNearView clears it
	/// after the near-view move.
	/// </summary>
	public FollowCamera ccFollowCamera_FollowCamera
	{
	    get
        {
	        if (mFollowCamera_FollowCamera == null) { mFollowCamera_FollowCamera = ccFollowCamera.GetComponent<FollowCamera>(); }
            return mFollowCamera_FollowCamera;
        }
	}

	/// <summary>
	/// Camera rig node with a DOTweenAnimation component.
	/// </summary>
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

	/// <summary>
	/// Camera rig node, resolved by name.
	/// </summary>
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

	/// <summary>
	/// The rendering camera, whose transform the view methods tween and whose depth texture mode
	/// Awake sets.
	/// </summary>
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

	/// <summary>
	/// Awake reads this to set depthTextureMode, so a Camera component must be on the MainCamera
	/// node.
	/// </summary>
	public Camera ccMainCamera_Camera
	{
	    get
        {
	        if (mMainCamera_Camera == null) { mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); }
            return mMainCamera_Camera;
        }
	}

	/// <summary>
	/// Root of the map. Its transform becomes GameManager.RootParent3D in Awake.
	/// </summary>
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

	/// <summary>
	/// Awake calls Serialize, InitPlayers and InitAIAttribute on this component in that order,
	/// around AddCar.
	/// </summary>
	public GameWorldMap ccMapRoot_GameWorldMap
	{
	    get
        {
	        if (mMapRoot_GameWorldMap == null) { mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); }
            return mMapRoot_GameWorldMap;
        }
	}

	/// <summary>
	/// Parent of the shared colliders.
	/// </summary>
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

	/// <summary>
	/// Road node with a BoxCollider.
	/// </summary>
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

	/// <summary>
	/// Left boundary node with a BoxCollider.
	/// </summary>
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

	/// <summary>
	/// Right boundary node with a BoxCollider.
	/// </summary>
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

	/// <summary>
	/// Second left boundary node, distinct from lboundary by name.
	/// </summary>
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

	/// <summary>
	/// Second right boundary node, distinct from rboundary by name.
	/// </summary>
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

	/// <summary>
	/// Camera that renders the canvas.
	/// </summary>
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

	/// <summary>
	/// The scene's EventSystem and its StandaloneInputModule.
	/// </summary>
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

    /// <summary>
    /// Builds the whole level before the first frame. It registers the scene with GameManager, then
    /// sets sound, labels, input and buttons, loads level data into the map, spawns the car and
    /// overlay layers, and picks the opening popup. The order matters: Serialize and InitPlayers
    /// run before AddCar, InitAIAttribute runs after it, and AddUpgradeLayer receives mHost, so
    /// AddCar must precede it.
    /// </summary>
    protected override void Awake()
    {
        // Base setup runs first, before this scene registers itself.
        base.Awake();

        // Makes this the scene GameManager calls back into and clears the car-scene reference.
        GameManager.getInstance().SetGameScene(this);
        GameManager.getInstance().SetCarScene(null);

        SampleSound2D.StopAllEffect();

        // Asks the main camera to render a depth texture, which shaders can then sample.
        ccMainCamera_Camera.depthTextureMode = DepthTextureMode.Depth;

        SampleSound2D.PlayBackground("1001");

        // Replaces the default steering factor with the configured value. OnScreenDrag multiplies
        // every drag delta by it.
        car_horizontal_move = GlobalTemplate.Tem("Car_horizontal_move").value;

        // Stores the main camera's starting local pose.
        mInitCameraLocalPosition = ccMainCameraTransform.localPosition;
        mInitCameraLocalRotation = ccMainCameraTransform.localEulerAngles;

        // The template text acts as a format string, with the current level number substituted for
        // its first placeholder.
        ccLevelNameLabel_Text.text = string.Format(StringTemplate.Tem("@3001").text, GameManager.getInstance().CurrentLevel);
        ccLevelNumLabel_Text.text = GameManager.getInstance().CurrentLevel.ToString();
        ccdrag2PlayLabel_Text.text = StringTemplate.Tem("@3007").text;
        ccCarSceneBtnLabel_Text.text = StringTemplate.Tem("@3002").text;
        ccSigninBtnBtnLabel_Text.text = StringTemplate.Tem("@5001").text;

        // All steering comes from these three callbacks on the full-screen touch node. Each
        // returns early once the level is finished or the player is dead.
        ccFullScreenEvent_UGUIEvent.onPointerDown += OnScreenTouchBegin;
        ccFullScreenEvent_UGUIEvent.onDrag += OnScreenDrag;
        ccFullScreenEvent_UGUIEvent.onPointerUp += OnScreenTouchEnd;

        // Uses +=, so any handler already on these buttons is kept; the level-select buttons
        // instead have onClick assigned outright.
        ccCarSceneBtn_CustomButton.onClick += OnCarSceneBtnClicked;
        ccSigninBtn_CustomButton.onClick += OnSigninBtnClicked;
        ccHomeSettingBtn_CustomButton.onClick += OnHomeSettingBtnClicked;
        ccGameSettingBtn_CustomButton.onClick += OnGameSettingBtnClicked;

        // Home settings starts at x 0 and game settings at x -130. PlayingGame tweens them to x
        // -130 and x 0 respectively.
        ccHomeSettingBtn_RectTransform.anchoredPosition = new Vector2(0f, -137f);
        ccGameSettingBtn_RectTransform.anchoredPosition = new Vector2(-130f, -137f);

        // Shows or hides the level-select strip and wires its buttons.
        RefreshCheatingSelectLevel();

        // Takes a trial set through SetTrialWeapon and clears it in GameManager at once. It
        // therefore applies only to this scene load, and the next load starts without a trial
        // unless one is set again.
        if (GameManager.getInstance().TrialUse && GameManager.getInstance().TrialTemplate != null)
        {
            IsUseTrialWeapon = GameManager.getInstance().TrialUse;
            mTrialWeaponTemplate = GameManager.getInstance().TrialTemplate;

            GameManager.getInstance().TrialUse = false;
            GameManager.getInstance().TrialTemplate = null;
        }

        // Hides the car-scene button when a trial index is active.
        RefreshCarSceneBtn();

        // Home and top layers start visible and opaque, and the game layer starts hidden and
        // transparent until PlayingGame swaps them.
        ccHomeLayer.SetActive(true);
        ccHomeLayer_CanvasGroup.alpha = 1f;
        ccTopLayer.SetActive(true);
        ccTopLayer_CanvasGroup.alpha = 1f;

        ccGameLayer.SetActive(false);
        ccGameLayer_CanvasGroup.alpha = 0f;

        // Progress bar starts at width 0 and height 30; RefreshGameProgress keeps the height at
        // 30.
        ccGameProgress_RectTransform.sizeDelta = new Vector2(0f, 30f);

        // Red at alpha 0, so the overlay is invisible until HostBeAttacked raises the alpha.
        cchurtEffect_Image.color = new Color(1f, 0f, 0f, 0f);

        // The previous level is null on the first level, and only the current one is required.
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

        // Level data must be loaded into the map before players, the car and AIs are created from
        // it.
        ccMapRoot_GameWorldMap.Serialize(mLevelInfoCur);
        ccMapRoot_GameWorldMap.onGameCompleted += OnGameCompleted;

        // The skybox material is loaded by the level's SkyBox name under a fixed Resources folder.
        // Resources.Load returns null when no material exists at that path.
        RenderSettings.skybox = Resources.Load<Material>("Entities/Map/Skybox/" + mLevelInfoCur.SkyBox);
        // Fog color is parsed from the level's string value by ZJHelper.
        Color fogColor = ZJHelper.GetColorByString(mLevelInfoCur.FogColor);

        RenderSettings.fogColor = fogColor;

        // AIs are created from the level's AI lists before the player car is added.
        ccMapRoot_GameWorldMap.InitPlayers(mLevelInfoCur.AIs, mLevelInfoCur.AIsDirection, mLevelInfoCur.SpecificType);

        // The player car always starts at the world origin on a fresh level.
        AddCar(Vector3.zero);

        // AI attributes are set after the host exists.
        ccMapRoot_GameWorldMap.InitAIAttribute();

        // Other code can parent 3D objects under the map root through GameManager.RootParent3D.
        GameManager.getInstance().RootParent3D = ccMapRootTransform;

        // The tutorial bubble stays hidden unless one of the three tutorials is unfinished. It is
        // then activated at scale zero, so ShowTutorialBoard can grow it from nothing.
        ccTutorial1.SetActive(false);

        if (!TutorialHelper.GetLRState() || !TutorialHelper.GetTState() || !TutorialHelper.GetTrapState())
        {
            ccTutorial1.SetActive(true);
            ccTutorial1Transform.localScale = Vector3.zero;
        }

        // Shows the banner ad.
        GameManager.getInstance().ShowBanner();

        ShowMoreGame();

        // The gift box lives under UIRoot and is destroyed when play starts.
        mAirdropGiftbox = GameSceneAirdropGiftbox.Create(ccUIRootTransform);
        mAirdropGiftbox.onClick += OnClickAirdropGiftBox;

        // The reward box is shown only when tracking transparency is enabled, the gift pack is
        // enabled, its reward has not been taken, and it has been displayed at least once.
        // Otherwise the rate prompt gets a chance, with HideUIs and ShowUIs as its hooks.
        if (GameApplication.Instance.appTrackingTransparencyEnable && GameManager.getInstance().attGiftpackEnable && !GameManager.getInstance().attGiftpackRewardsGetted && GameManager.getInstance().attGiftpackDisplayTimes > 0)
        {
            HideUIs();
            // Closing the reward box marks the reward as taken, so this branch is not taken on
            // later loads.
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

        // The progress bar background is hidden for LevelType "2" and "3" and shown for all other
        // types.
        ccLevelProgressBg.SetActive(mLevelInfoCur.LevelType != "3" && mLevelInfoCur.LevelType != "2");

        // The level mark, kill list and upgrade layers are built last, after mHost and the map
        // exist.
        AddLevelMarkLayer();
        AddKillLayer();
        AddUpgradeLayer();

        RefreshCurrencyCount();

        // Runs last, so the trial popup opens over a fully built home screen.
        CheckTrialWeapon();
    }

    /// <summary>
    /// Spawns the player's car at pos from the currently used car index. It points the follow
    /// camera at the car, hooks the hit callback, parks the car idle and resets the skill button
    /// for its weapon. Awake calls it with the origin and RebornGame with the death position.
    /// </summary>
    private void AddCar(Vector3 pos)
    {
        int carIndex = CarIndexHelper.GetUsed();
        // The index is zero-padded to four digits to form the template key, e.g. 7 becomes "0007"
        // and 123 becomes "0123"; five or more digits pass through unchanged.
        mHost = CarHost.Create(HostTemplate.Tem(string.Format("{0:D4}", carIndex)), ccMapRoot_GameWorldMap);

        mHost.transform.position = pos;

        ccFollowCamera_FollowCamera.Target = mHost.transform;


        // Each new host gets its own subscription, so a reborn car also flashes the hit overlay.
        mHost.HostBeAttacked += HostBeAttacked;


        // The car stays static and plays its idle action until the first touch calls StartDrive
        // and PlayingGame calls StopIdleAction.
        mHost.ToStatic();
        mHost.DoIdleAction();

        // Must follow the mHost assignment, because RefreshSkillBtn reads mHost.TopWeaponHelper.
        RefreshSkillBtn();
    }

    /// <summary>
    /// Writes the host's HP straight into the label and fill bar without animation. It first kills
    /// any running label tween, so that tween cannot overwrite the fresh value.
    /// </summary>
    private void InitHP()
    {
        DOTween.Kill("HPLabelChange");
        // F0 rounds to a whole number, e.g. 87.6 shows as "88". This keeps the label parseable by
        // int.Parse in DoHPHeartAction.
        ccHPLabel_Text.text = string.Format("{0:F0}", mHost.HP);
        ccHPProgress_Image.fillAmount = mHost.HP / mHost.TotalHP;
    }

    /// <summary>
    /// Flashes the red overlay after a hit and animates the HP display down.
    /// </summary>
    private void HostBeAttacked()
    {
        // Killing the running fade first makes a second hit restart from full red instead of
        // continuing the old fade.
        cchurtEffect_Image.DOKill();

        cchurtEffect_Image.color = new Color(1f, 0f, 0f, 1f);

        // Fades from alpha 1 to 0 over 0.6 s on an InSine curve.
        cchurtEffect_Image.DOFade(0f, 0.6f).SetEase(Ease.InSine);
        DoHPHeartAction();
    }

    /// <summary>
    /// Animates the HP label and bar from their shown values to the host's current HP over 0.25 s.
    /// </summary>
    private void DoHPHeartAction()
    {
        // The label tween carries the id "HPLabelChange", so killing by id here stops an earlier
        // count that is still running.
        DOTween.Kill("HPLabelChange");

        // The start value is read back from the label, so the count continues from whatever number
        // is currently displayed.
        int curNum = int.Parse(ccHPLabel_Text.text);
        // Negative HP shows as 0; otherwise the cast truncates, e.g. 37.9 counts to 37.
        int toNum = mHost.HP < 0 ? 0 : ((int)(mHost.HP));

        // SetUpdate(true) runs the count on unscaled time, so it still finishes while time is
        // paused or slowed.
        DOTween.To(() => { return curNum; }, (a) => { curNum = a; ccHPLabel_Text.text = curNum.ToString(); }, toNum, 0.25f).SetUpdate(true).SetEase(Ease.Linear).SetId("HPLabelChange");
        ccHPProgress_Image.DOKill();
        // Uses the same clamp as the label: negative HP drains the bar to 0, and otherwise the
        // fill goes to the HP ratio.
        ccHPProgress_Image.DOFillAmount(mHost.HP < 0 ? 0 : (mHost.HP / mHost.TotalHP), 0.25f).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Starts charging the skill ring when the host has a top weapon helper. The fill goes from its
    /// current amount to 1 over the helper's resume time, and then SkillActiveAction runs.
    /// </summary>
    private void StartProgressSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            float resumeTime = mHost.GetActivityWeaponResumeTime();
            // DOFillAmount starts from the current fill, so after a drain to 0 the charge covers
            // the full ring over resumeTime.
            ccSkillBtnProgress_Image.DOFillAmount(1.0f, resumeTime).SetEase(Ease.Linear).OnComplete(SkillActiveAction);
        }
    }

    /// <summary>
    /// Turns a finished charge into a usable skill. It plays the sound, turns on target hints and,
    /// on unscaled time, plays the ready effects and hides the ring after 0.1 s. Only after a
    /// further 0.1 s does it set SkillCanUse and activate the helper.
    /// </summary>
    private void SkillActiveAction()
    {
        SampleSound2D.PlayEffect("9037");

        ShowSkillTarget = true;

        // The sequence uses SetUpdate(true), so the 0.1 s steps run on real time even under slow
        // motion.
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
        // The faces swap over 0.2 s after a 0.1 s delay. These two tweens run on scaled time,
        // unlike the sequence above.
        ccBtnImage1_Image.DOColor(new Color(1f,1f,1f,0f),0.2f).SetDelay(0.1f);
        ccBtnImage2_Image.DOColor(Color.white, 0.2f).SetDelay(0.1f);
    }

    /// <summary>
    /// Ends all skill-ring activity when the level finishes or the player dies. It kills both the
    /// charge tween and the "SkillProgress" drain sequence, whose callback would otherwise start a
    /// new charge, and hides the button.
    /// </summary>
    private void StopProgressSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            ccSkillBtnProgress_Image.DOKill();
            DOTween.Kill("SkillProgress");
            ccSkillBtn.SetActive(false);
        }
    }

    /// <summary>
    /// The instant form of SkillActiveAction: no delays, the ring is set to full, the faces are
    /// swapped and the skill is made usable at once. RebornGame and ClearSkillCD use it.
    /// </summary>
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

    /// <summary>
    /// Rebuilds the skill button for the current host's weapon. The button is visible only when a
    /// top weapon helper exists. It resets the faces to idle and the ring to empty, and replaces
    /// the two effect instances with fresh stopped ones.
    /// </summary>
    private void RefreshSkillBtn()
    {
        if (mHost.TopWeaponHelper)
        {
            ccSkillBtn.SetActive(true);

            // Searches only under the skill button for its "Image" child and sets that child's
            // sprite from the weapon's store icon.
            Image skillIcon = YHUtils.FindGameObjectByName(ccSkillBtn, "Image").GetComponent<Image>();
            skillIcon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, mHost.TopWeaponHelper.mTemplate.StoreIcon);

            // Charging must begin again from zero, because SkillCanUse goes false and the ring
            // empties.
            SkillCanUse = false;
            ccSkillBtnProgress_Image.fillAmount = 0f;

            ccBtnImage1.SetActive(true);
            ccBtnImage1_Image.color = Color.white;
            ccBtnImage2.SetActive(true);
            ccBtnImage2_Image.color = new Color(1f, 1f, 1f, 0f);

            // Both effects are created together below, so checking the idle one decides whether
            // the pair already exists and must be destroyed before new copies are made.
            if (mSkillEffectIdle)
            {
                Destroy(mSkillEffectIdle);
                Destroy(mSkillEffectReady);
            }
            mSkillEffectIdle = YHUtils.Instantiate("Effect/ITO/UltimateSkill_idle", ccSkillBtnTransform);
            mSkillEffectReady = YHUtils.Instantiate("Effect/ITO/UltimateSkill_ready", ccSkillBtnTransform);

            // New effects start stopped and are played by SkillActiveAction or ChargeFullSkillBtn.
            GameManager.getInstance().StopEffects(mSkillEffectIdle);
            GameManager.getInstance().StopEffects(mSkillEffectReady);
        }
        else
        {
            ccSkillBtn.SetActive(false);
        }
    }
}

public partial class GameScene : SceneBase
{
    /// <summary>
    /// Fires the charged skill. For HintType 0 it requires a nearest AI car and otherwise only
    /// shows a tip. It then clears the ready state, spins the button, lets the host attack and
    /// drains the ring. After the drain it recharges and turns the hints off.
    /// </summary>
    void OnSkillBtnClicked()
    {
        if (mHost)
        {
            // mHost.TopWeaponHelper is dereferenced without a check here; the caller
            // OnSkillBtnTouchEnd checks it and SkillCanUse first.
            if (mHost.TopWeaponHelper.HintType == 0 && !ccMapRoot_GameWorldMap.GetNearestCarAI())
            {
                Tips.Show(StringTemplate.Tem("@3009").text);
                return;
            }

            SkillIsEffect = true;
            SkillCanUse = false;
            GameManager.getInstance().StopEffects(mSkillEffectIdle);
            GameManager.getInstance().StopEffects(mSkillEffectReady);
            ccBtnImage1_Image.DOColor(Color.white, 0.2f).SetDelay(0);
            ccBtnImage2_Image.DOColor(new Color(1, 1, 1, 0), 0.2f).SetDelay(0);
            // FastBeyond360 makes a full 360-degree turn over 1.25 s, where the shortest path to
            // the same angle would be no turn at all.
            ccBtnImage1Transform.DOLocalRotate(new Vector3(0, 0, 360), 1.25f, RotateMode.FastBeyond360).SetEase(Ease.OutBack).SetDelay(0);
            ccSkillBtnProgressTransform.DOLocalRotate(new Vector3(0, 0, 360), 1.25f, RotateMode.FastBeyond360).SetEase(Ease.OutBack).SetDelay(0);

            float FireRatio = 0f;
            float time = 0f;
            // Both values are filled by the host through ref. Only time is used below, as the
            // drain duration.
            mHost.ActivityWeaponAttack(ref FireRatio, ref time);

            ccSkillBtnProgress.SetActive(true);
            ccSkillBtnProgress_Image.fillClockwise = false;

            // Waits 1.25 s for the spin, then drains the ring counter-clockwise to 0 over time.
            // The id "SkillProgress" lets StopProgressSkillBtn and ClearSkillCD kill the whole
            // sequence.
            DOTween.Sequence().SetId("SkillProgress").AppendInterval(1.25f).Append(ccSkillBtnProgress_Image.DOFillAmount(0, time).SetEase(Ease.Linear)).AppendCallback(() => 
            {
                // Restores clockwise fill before recharging, then clears the hint and active flags
                // that were kept on during the skill.
                ccSkillBtnProgress_Image.fillClockwise = true;
                StartProgressSkillBtn();
                ShowSkillTarget = false;
                SkillIsEffect = false;
                mHost.TopWeaponHelper.SetHintTargets(false);
            });
        }
    }

    /// <summary>
    /// Press feedback: the whole screen routes touches here, so any touch while the skill is ready
    /// grows the button to 1.05.
    /// </summary>
    void OnSkillBtnTouchBegin()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            // Clears the drag flag left from the previous touch, so each touch starts as a
            // possible tap.
            IsDragSkillBtn = false;
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one * 1.05f, 0.1f).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// Called from OnScreenDrag once a touch has moved far enough; it marks the touch as a drag and
    /// shrinks the button back.
    /// </summary>
    void OnSkillBtnDrag()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            IsDragSkillBtn = true;
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// A touch that began and ended without crossing the drag threshold counts as a tap and fires
    /// the skill. A tap anywhere on the screen therefore uses a ready skill.
    /// </summary>
    void OnSkillBtnTouchEnd()
    {
        if (mHost.TopWeaponHelper && SkillCanUse)
        {
            DOTween.Kill(ccSkillBtnTransform, false);
            ccSkillBtnTransform.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
            if (!IsDragSkillBtn)
            {
                OnSkillBtnClicked();
            }
        }
    }

    /// <summary>
    /// Completes the current charge at once, unless the skill is running. It kills the charge tween
    /// and any drain sequence, then calls ChargeFullSkillBtn.
    /// </summary>
    public void ClearSkillCD()
    {
        if (mHost.TopWeaponHelper && !SkillIsEffect)
        {
            ccSkillBtnProgress_Image.DOKill(false);
            DOTween.Kill("SkillProgress", false);
            ChargeFullSkillBtn();
        }
    }

    /// <summary>
    /// Passes 0.3f to the host's AddHealth, then animates the HP display to the new value.
    /// </summary>
    public void AddHealth()
    {
        mHost.AddHealth(0.3f);
        DoHPHeartAction();
    }

    /// <summary>
    /// Stores the trial in GameManager only; the next Awake takes it and clears it there.
    /// </summary>
    public void SetTrialWeapon(StoreTemplate t)
    {
        GameManager.getInstance().TrialUse = true;
        GameManager.getInstance().TrialTemplate = t;
    }

    /// <summary>
    /// Offers a trial weapon on LevelType "1" when WeaponTrialHelper allows a popup and returns a
    /// weapon. Accepting equips it for this level, and the other close path just restores the UI.
    /// </summary>
    void CheckTrialWeapon()
    {
        if (mLevelInfoCur.LevelType == "1" && WeaponTrialHelper.GetCanPop())
        {
            mTrialWeaponTemplate = WeaponTrialHelper.GetWepaon();
            if (mTrialWeaponTemplate != null)
            {
                HideUIs();
                // Records this level as the last popup level before the panel opens.
                WeaponTrialHelper.SetLastPopLevelIndex();
                TrialLayer trialLayer = TrialLayer.Create(
                    ccTopLayerTransform,
                    mTrialWeaponTemplate,
                    1,
                    new Action(() =>
                    {
                        // Marks the trial as used, stores it as the trial for its slot, and
                        // refreshes the upgrade panel and the host's weapon in that slot.
                        IsUseTrialWeapon = true;
                        CarStuffsHelper.SetTrial(mTrialWeaponTemplate.Slot, mTrialWeaponTemplate.Index);
                        if (mUpgradeLayer)
                        {
                            mUpgradeLayer.UpdatePanel();
                        }
                        mHost.RefreshWeapon(mTrialWeaponTemplate.Slot, mTrialWeaponTemplate.Index);
                        // Only a slot 2 trial rebuilds the skill button here. HP is then reset,
                        // because the new weapon can change the host's values.
                        if (mTrialWeaponTemplate.Slot == 2)
                        {
                            RefreshSkillBtn();
                        }
                        InitHP();
                        RefreshCarSceneBtn();
                        ShowUIs();
                    }),
                    new Action(() =>
                    {
                    }),
                    new Action(() =>
                    {
                        ShowUIs();
                    }));
                trialLayer.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
            }
        }
    }

    /// <summary>
    /// Hides the gift box and switches off the static and home layers instantly, before a popup
    /// opens.
    /// </summary>
    void HideUIs()
    {
        if (mAirdropGiftbox)
        {
            mAirdropGiftbox.Hide();
        }
        ccStaticLayer.SetActive(false);
        ccHomeLayer.SetActive(false);
    }

    /// <summary>
    /// The counterpart of HideUIs: it reactivates both layers and fades them in from alpha 0 over
    /// 0.5 s.
    /// </summary>
    void ShowUIs()
    {
        if (mAirdropGiftbox)
        {
            mAirdropGiftbox.Show();
        }
        ccStaticLayer.SetActive(true);
        ccStaticLayer_CanvasGroup.alpha = 0;
        ccStaticLayer_CanvasGroup.DOFade(1, 0.5f);
        ccHomeLayer.SetActive(true);
        ccHomeLayer_CanvasGroup.alpha = 0;
        ccHomeLayer_CanvasGroup.DOFade(1, 0.5f);
    }

    /// <summary>
    /// The first touch starts the level, and later touches only matter after a reborn. Once
    /// mIsPlayingGame is set, the first branch never runs again for this scene.
    /// </summary>
    void PlayingGame()
    {
        if (!mIsPlayingGame)
        {
            mIsPlayingGame = true;
            SampleSound2D.PlayBackground("1001_b", 1.0f, 1.0f);
            if (mAirdropGiftbox)
            {
                // The gift box is gone for the rest of the level; the later Unity bool checks on
                // it are false.
                Destroy(mAirdropGiftbox.gameObject);
            }
            // HP display is set from the host before the HUD fades in.
            InitHP();
            SetCameraFarView();
            // Home and top layers fade out over 0.3 s while the game layer fades in over 0.3 s
            // after a 0.15 s delay.
            ccHomeLayer_CanvasGroup.DOFade(0, 0.3f).OnComplete(() => { ccHomeLayer.SetActive(false); });
            ccTopLayer_CanvasGroup.DOFade(0, 0.3f);
            ccGameLayer.SetActive(true);
            ccGameLayer_CanvasGroup.DOFade(1, 0.3f).SetDelay(0.15f);
            ccdrag2Play_CanvasGroup.DOFade(0, 0.3f);
            // The home button leaves first and the game button arrives 0.25 s later. Both run on
            // unscaled time.
            ccHomeSettingBtn_RectTransform.DOAnchorPosX(-130, 0.25f).SetUpdate(true).SetEase(Ease.Linear);
            ccGameSettingBtn_RectTransform.DOAnchorPosX(0, 0.25f).SetUpdate(true).SetEase(Ease.Linear).SetDelay(0.25f);
            // The map starts, then the LR tutorial, the skill charge, the start analytics event
            // and the bonus tip follow.
            ccMapRoot_GameWorldMap.Play();
            ShowTutorialBoard("LR");
            StartProgressSkillBtn();
            LevelStartEvent();
            ShowBonusTip();
            mHost.StopIdleAction();
            // The urgent-task panel exists only for levels that define an UrgentTask.
            if (mLevelInfoCur.UrgentTask != null)
            {
                mUrgentTaskPanel = UrgentTaskPanel.Create(mLevelInfoCur.UrgentTask);
            }
        }
        else if (mIsStandForReborn)
        {
            // After a reborn, the map restarts through StartByReborn and the host accelerates with
            // the values 2 and 1.
            mIsStandForReborn = false;
            ccMapRoot_GameWorldMap.StartByReborn();
            ccdrag2Play_CanvasGroup.DOFade(0, 0.3f);
            mHost.StartAccelerate(2f, 1f);
            mHost.StopIdleAction();
        }
    }

    /// <summary>
    /// Fades out the game HUD over 0.5 s and only then plays the two win sounds and spawns the
    /// victory effect under the main camera.
    /// </summary>
    void DoGameFinishUIAction()
    {
        ccGameSettingBtn_CanvasGroup.DOFade(0, 0.5f);
        ccGameLayer_CanvasGroup.DOFade(0, 0.5f).OnComplete(() =>
        {
            SampleSound2D.PlayEffect("1004");
            SampleSound2D.PlayEffect("1005");
            YHUtils.Instantiate("Effect/ITO/victory", ccMainCameraTransform);
        });
    }

    void RefreshGameProgress()
    {
        // Runs every frame from Update. The width is 336 times progress, e.g. 0.5 gives 168 and 1
        // gives 336, with the height fixed at 30.
        if (mIsPlayingGame && ccMapRoot_GameWorldMap)
        {
            ccGameProgress_RectTransform.sizeDelta = new Vector2(336 * ccMapRoot_GameWorldMap.gameProgress, 30);
        }
    }

    /// <summary>
    /// Called when the map reports completion. It asks GameManager to finish the game with a 1.25 s
    /// delay, moves the camera to the near view and stops the map.
    /// </summary>
    void OnGameCompleted()
    {
        GameManager.getInstance().GameFinish(1.25f);
        SetCameraNearView();
        ccMapRoot_GameWorldMap.Stop();
    }

    /// <summary>
    /// Ends a won level. It stops the skill, logs the end event, fades the HUD, clears trial car
    /// and weapon state and collects urgent-task rewards. After delay seconds it opens the finish
    /// layer, whose close path may offer the trial weapon again and then shows an interstitial
    /// before loading the next level.
    /// </summary>
    public void GameFinish(float delay)
    {
        StopProgressSkillBtn();
        LevelEndEvent();
        DoGameFinishUIAction();
        // Trials are cleared before the result panel, so the next level starts without them
        // whichever path the player takes.
        CarStuffsHelper.ClearTrial();
        CarIndexHelper.ClearTrial();
        TakeUrgentTaskRewards();
        Sequence sequence = DOTween.Sequence().AppendInterval(delay);
        sequence.AppendCallback(() =>
        {
            int gainDiamondCount = GameManager.getInstance().GainDiamondCount;
            // A bonus level with no diamonds gained still shows 10, e.g. 0 becomes 10; a positive
            // count is kept as it is.
            if (gainDiamondCount <= 0)
            {
                if (LevelInfoHelper.IsBonus(mLevelInfoCur))
                {
                    gainDiamondCount = 10;
                }
            }
            FinishLayer finishLayer = FinishLayer.Create(ccPopLayerTransform, mLevelInfoPre, mLevelInfoCur, gainDiamondCount,
                new Action(NextLevel), 
                new Action(() =>
                {
                    // The trial offer is shown only once: IsUseTrialWeapon is cleared before the
                    // panel opens.
                    if (mTrialWeaponTemplate != null && IsUseTrialWeapon)
                    {
                        IsUseTrialWeapon = false;
                        TrialLayer trialLayer = TrialLayer.Create(
                            ccTopLayerTransform,
                            mTrialWeaponTemplate,
                            2,
                            new Action(() =>
                            {
                            }),
                            new Action(() =>
                            {
                                // This path advances the level and resets data, then opens the car
                                // scene instead of the next level.
                                GameManager.getInstance().NextLevel();
                                GameManager.getInstance().ResetGameData(true);
                                OnCarSceneBtnClicked();
                            }),
                            new Action(() =>
                            {
                                // The other path shows an end-of-level interstitial when allowed,
                                // then loads the next level.
                                ShowInterstitial(GameManager.eAdsTag.inter_end, new Action(() =>
                                {
                                    NextLevel();
                                }));
                            }));
                        trialLayer.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
                    }
                    else
                    {
                        ShowInterstitial(GameManager.eAdsTag.inter_end, new Action(() =>
                        {
                            NextLevel();
                        }));
                    }
                }));
            finishLayer.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
            ccTopLayer_CanvasGroup.DOFade(1, 0.3f);
        });
    }

    /// <summary>
    /// Advances the level, fully resets game data and reloads this scene through the loading scene.
    /// </summary>
    void NextLevel()
    {
        GameManager.getInstance().NextLevel();
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    public void ExcuteUrgentTask(UrgentTaskType type)
    {
        if (mUrgentTaskPanel)
        {
            mUrgentTaskPanel.Excute(type);
        }
    }
    public void TakeUrgentTaskRewards()
    {
        if (mUrgentTaskPanel)
        {
            mUrgentTaskPanel.TakeRewards();
        }
    }

    /// <summary>
    /// Shows an interstitial for adsTag when GameManager allows it and one is available, and
    /// otherwise continues at once. When the ad is not allowed or not available, callback runs
    /// immediately. In the ad branch it runs from the delegate given to ShowInterstitialAd, after
    /// the next cooldown has been set.
    /// </summary>
    void ShowInterstitial(GameManager.eAdsTag adsTag, Action callback)
    {
        string defaultName = GameManager.getInstance().GetInterstitialAdsDefault();
        string ABName = GameManager.getInstance().GetInterstitialAdsNameWithABT();
        bool canShow = GameManager.getInstance().GetCanInterstitialAds(adsTag, ABName, defaultName);
        if (!canShow)
        {
            callback.Invoke();
            return;
        }

        // The ad attempt is tracked before availability is checked, so unavailable ads are counted
        // too and reported through SendInterstitialAdsFail.
        GameManager.getInstance().TrackAdShow(adsTag);
        if (GameApplication.Instance.IsInterstitialAdAvailable())
        {
            GameManager.getInstance().SendInterstitialAdsSuccess(adsTag);
            GameApplication.Instance.ShowInterstitialAd(()=>
            {
                GameManager.getInstance().SetInterstitialAdsNextCD(defaultName);
                callback.Invoke();
            });
        }
        else
        {
            GameManager.getInstance().SendInterstitialAdsFail(adsTag);
            callback.Invoke();
        }

    }

    /// <summary>
    /// Handles the player's death. It stops the skill, logs the fail event, stops the map and opens
    /// the die layer after delay seconds.
    /// </summary>
    public void GameDie(float delay, string dieType)
    {
        StopProgressSkillBtn();
        // SetUpdate(false) counts the delay on scaled time, so slow motion stretches it.
        DOTween.Sequence().AppendInterval(delay).SetUpdate(false).AppendCallback(PopDieLayer);
        LevelFailEvent(dieType);
        ccMapRoot_GameWorldMap.StopByHostDie();
    }

    /// <summary>
    /// Shows the die layer under UIRoot with reborn and restart as its two choices.
    /// </summary>
    void PopDieLayer()
    {
        DieLayer dieLayer = DieLayer.Create(
            ccUIRootTransform,
            new Action(RebornGame),
            new Action(RestartGameByDie)
            );
        dieLayer.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
    }

    /// <summary>
    /// Brings the player back where it died. It removes the old host's body parts and object, takes
    /// it out of the map, spawns a new host at the same spot and refills the skill. The map
    /// restarts only on the next touch.
    /// </summary>
    void RebornGame()
    {
        // The death position must be read before the old host is destroyed.
        Vector3 diePosition = mHost.DiePosition;
        CarBody carBody = mHost.GetComponent<CarBody>();
        carBody.RemoveCarBodys();
        Destroy(mHost.gameObject);
        ccMapRoot_GameWorldMap.RemoveCar(mHost);
        AddCar(diePosition);
        InitHP();
        // Resets game data with false, unlike the true passed on a restart or a next level.
        GameManager.getInstance().ResetGameData(false);
        mIsStandForReborn = true;
        ccdrag2Play_CanvasGroup.alpha = 1;
        ChargeFullSkillBtn();
    }

    /// <summary>
    /// Resets data with true and reloads this scene; the settings panel calls it after ResumeGame
    /// restores time.
    /// </summary>
    void RestartGameByPause()
    {
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    /// <summary>
    /// Clears trial car and weapon before the death interstitial, then resets data and reloads this
    /// scene.
    /// </summary>
    void RestartGameByDie()
    {
        CarStuffsHelper.ClearTrial();
        CarIndexHelper.ClearTrial();
        
        ShowInterstitial(GameManager.eAdsTag.inter_die, new Action(()=>
        {
            GameManager.getInstance().ResetGameData(true);
            LoadingScene.GotoScene("GameScene", "LoadingScene");
        }));
    }

    #region 玩家操作相关
    /// <summary>
    /// Starts or resumes driving on any touch: it starts the host, calls PlayingGame, moves the
    /// camera to the drive view and records the touch for steering and tap detection.
    /// </summary>
    private void OnScreenTouchBegin(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        mHost.StartDrive();
        PlayingGame();
        SetCameraDrive();
        OnSkillBtnTouchBegin();
        mLastTouchScreenPoint = ped.position;
        mBeginTouchScreenPoint = ped.position;
        // The steering target starts at the car's current X, so drags move it relative to where it
        // already is.
        mHost.targetX = mHost.transform.position.x;
        mHost.idlingDrive = false;
    }

    private void OnScreenDrag(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        // Steering is scaled by screen width, so a full-width swipe always moves the target by
        // car_horizontal_move units. E.g. with 5 on a 1080-pixel screen, a 216-pixel move gives
        // 216 * 5 / 1080 = 1.0 units.
        float offsetX = (ped.position.x - mLastTouchScreenPoint.x) * car_horizontal_move / Screen.width;
        mLastTouchScreenPoint = ped.position;
        // Updating the last point each event makes the next delta incremental rather than
        // cumulative.
        mHost.targetX += offsetX;

        if (!IsDragSkillBtn)
        {
            Vector2 dragOffset = mLastTouchScreenPoint - mBeginTouchScreenPoint;
            float sqrMagnitude = dragOffset.sqrMagnitude;
            // A squared distance of 1500 is about 38.7 pixels from the touch start; past that the
            // touch counts as a drag and cannot fire the skill.
            if (sqrMagnitude > 1500)
            {
                OnSkillBtnDrag();
            }
        }
    }

    /// <summary>
    /// On release the host switches to idle driving, the camera returns to the idle view and a
    /// pending tap fires the skill.
    /// </summary>
    private void OnScreenTouchEnd(PointerEventData ped)
    {
        if (GameManager.getInstance().IsFinish || GameManager.getInstance().IsDie)
        {
            return;
        }
        mHost.idlingDrive = true;
        SetCameraIdle();
        OnSkillBtnTouchEnd();
    }
    #endregion

    #region 摄像机移动
    /// <summary>
    /// Swings the camera to a close side view over 1 s and then drops the follow target, so the
    /// camera stays put after a completed level.
    /// </summary>
    void SetCameraNearView()
    {
        ccMainCameraTransform.DOKill(false);
        ccMainCameraTransform.DOLocalRotate(new Vector3(0.0f, 15.0f, -4f), 1.0f).SetEase(Ease.InOutSine);
        ccMainCameraTransform.DOLocalMove(new Vector3(-6f, 0.0f, -5f), 1.0f).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            ccFollowCamera_FollowCamera.Target = null;
        });
    }
    /// <summary>
    /// Returns the camera to its zero local pose over 1 s. CameraSpeedFix stays true until the
    /// rotation finishes, so drive and idle moves cannot interrupt it.
    /// </summary>
    void SetCameraFarView()
    {
        CameraSpeedFix = true;
        ccMainCameraTransform.DOKill(false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine);
        ccMainCameraTransform.DOLocalRotate(new Vector3(0.0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            CameraSpeedFix = false;
        });
    }
    /// <summary>
    /// Pulls the camera back to z -6 and plays speed lines. CameraSpeedFix stays set until
    /// SetCameraRunningView's tween completes.
    /// </summary>
    public void SetCameraSprintView()
    {
        if (!mAccEffect)
        {
            // The effect is created once under the main camera and kept for reuse.
            mAccEffect = GameManager.getInstance().PlayITOEffect("suduxian", ccMainCameraTransform).GetComponent<ParticleSystem>();
        }
        mAccEffect.Play();
        CameraSpeedFix = true;
        DOTween.Kill("CameraSmooth", false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -6f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
    }
    /// <summary>
    /// Stops the speed lines and moves the camera to z -2. Drive and idle moves are allowed again
    /// only when that tween finishes.
    /// </summary>
    public void SetCameraRunningView()
    {
        if (mAccEffect)
        {
            mAccEffect.Stop();
        }
        DOTween.Kill("CameraSmooth", false);
        ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -2f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth").OnComplete(() =>
        {
            CameraSpeedFix = false;
        });
    }
    /// <summary>
    /// Moves the camera to z -2 while a finger is down, unless a fixed view is running. Killing
    /// "CameraSmooth" first cancels an idle move still in progress.
    /// </summary>
    void SetCameraDrive()
    {
        if (!CameraSpeedFix)
        {
            DOTween.Kill("CameraSmooth", false);
            ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, -2f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
        }
    }

    /// <summary>
    /// Returns the camera to z 0 on release, under the same CameraSpeedFix rule.
    /// </summary>
    void SetCameraIdle()
    {
        if (!CameraSpeedFix)
        {
            DOTween.Kill("CameraSmooth", false);
            ccMainCameraTransform.DOLocalMove(new Vector3(0f, 0.0f, 0f), 1.0f).SetEase(Ease.InOutSine).SetId("CameraSmooth");
        }
    }
    #endregion

    #region 界面刷新
    /// <summary>
    /// Reads both counts from GameManager and formats them with KMHelper.KM.
    /// </summary>
    public void RefreshCurrencyCount()
    {
        ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
        ccDiamondLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetDiamondCount());
    }

    public void RefreshCash(int c)
    {
        ccCashLabel_Text.text = KMHelper.KM(c);
    }
    public void RefreshDiamond(int d)
    {
        ccDiamondLabel_Text.text = KMHelper.KM(d);
    }
    #endregion

    #region 升级界面

    /// <summary>
    /// Creates the upgrade panel under the home bottom with the current host and two callbacks: the
    /// level-up effect and the tap on a maxed weapon.
    /// </summary>
    void AddUpgradeLayer()
    {
        mUpgradeLayer = UpgradeLayer.Create(this, ccHomeBottomTransform, mHost, new Action(WeaponLevelUpEffectCallback), OnClickMaxWeaponItem);
        mUpgradeLayer.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade);
    }

    /// <summary>
    /// Plays the level-up sound and a 3-second effect under the host's parent, at the host's X and
    /// Z with Y set to 0.001 and scale 0.94.
    /// </summary>
    void WeaponLevelUpEffectCallback()
    {
        SampleSound2D.PlayEffect("1012");
        Transform theTransform = GameManager.getInstance().PlayITOEffect("levelup", mHost.transform.parent, 3.0f);
        theTransform.position = new Vector3(mHost.transform.position.x, 0.001f, mHost.transform.position.z);
        theTransform.localScale = Vector3.one * 0.94f;
    }

    /// <summary>
    /// Opens the new-weapon popup when CarStuffsHelper has a weapon of that type that is open but
    /// locked. Its action leads to the car scene, and nothing happens when no such weapon exists.
    /// </summary>
    void OnClickMaxWeaponItem(string type)
    {
        StoreTemplate storeTemplate = CarStuffsHelper.GetOpenButLock(type);
        if (storeTemplate != null)
        {
            NewWeaponLayer newWeaponLayer = NewWeaponLayer.Create(
            ccTopLayerTransform,
            storeTemplate,
            new Action(() =>
            {
                OnCarSceneBtnClicked();
            }));
            newWeaponLayer.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
        }
    }
    #endregion

    #region 关数
    /// <summary>
    /// Creates the level mark display under the LevelMark node.
    /// </summary>
    void AddLevelMarkLayer()
    {
        LevelMarkLayer.Create(ccLevelMarkTransform);
    }
    #endregion

    #region 击杀列表
    void AddKillLayer()
    {
        // The kill list is sized from the map's AI count, so the map's players must already exist.
        m_KillLayer = KillLayer.Create(ccKillLayerTransform, ccMapRoot_GameWorldMap.AICount);
    }
    /// <summary>
    /// Forwards a kill of the given vehicle type to the kill list; AddKillLayer must have run
    /// first.
    /// </summary>
    public void RefreshKillLayer(string vehicleType)
    {
        m_KillLayer.RefreshKillLayer(vehicleType);
    }
    #endregion

    #region 玩家AI伤害文字表现
    /// <summary>
    /// Spawns a floating damage or heal number above a world position. The number drifts upward,
    /// fades after delay and is destroyed 0.5 s after creation whatever the delay is.
    /// </summary>
    public void ShowDeduct(bool isHost, Vector3 pos, string t, float delay, bool isAdd = false)
    {
        Text tText = YHUtils.Instantiate("UI/Prefabs/GameScene/Deduct", ccGameLayerTransform).GetComponent<Text>();
        // The world position is converted into the game layer's UI space and raised 80 units.
        tText.transform.localPosition = GameManager.getInstance().GetUGUIPosition(ccGameLayer_RectTransform, pos) + new Vector2(0, 80);
        tText.text = t;
        // Heals are green; otherwise damage to the host is red and damage to others is white.
        tText.color = isAdd ? Color.green : isHost ? Color.red : Color.white;
        // Integer Random.Range excludes its upper bound, so the relative drift is -32 to 31 on X
        // and 40 to 59 on Y over 0.3 s.
        tText.transform.DOLocalMove(new Vector3(UnityEngine.Random.Range(-32, 32), UnityEngine.Random.Range(40, 60), 0), 0.3f).SetEase(Ease.OutSine).SetRelative();
        tText.DOFade(0, 0.15f).SetDelay(delay);
        Destroy(tText.gameObject, 0.5f);
    }
    #endregion

    #region 引导
    void RefreshCarSceneBtn()
    {
        // The button is visible only when both trial indices are at most 0, e.g. a trial weapon
        // index of 3 hides it.
        ccCarSceneBtn.SetActive(GameManager.getInstance().TrialWeaponIndex <= 0 && !(GameManager.getInstance().TrialCarIndex > 0));
    }

    /// <summary>
    /// Loads the car scene through the loading scene.
    /// </summary>
    void OnCarSceneBtnClicked()
    {
        LoadingScene.GotoScene("CarScene", "LoadingScene");
    }
    #endregion

    #region 签到
    /// <summary>
    /// Hides the home UI while the sign-in panel is open and restores it when the panel's action
    /// runs.
    /// </summary>
    void OnSigninBtnClicked()
    {
        HideUIs();
        SigninPanel signinPanel = SigninPanel.Create(ccUIRootTransform, new Action(() =>
        {
            ShowUIs();
        }));
        signinPanel.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }
    #endregion

    #region 设置
    /// <summary>
    /// Opens the home settings panel. Its action frees all items, stores a flag in PlayerPrefs,
    /// adds 99999 cash and 99999 diamonds, and turns on the level-select strip.
    /// </summary>
    void OnHomeSettingBtnClicked()
    {
        HomeSetting homeSetting = HomeSetting.Create(ccUIRootTransform, new Action(()=>
            {
                GameManager.getInstance().IsFreeAll = true;
                PlayerPrefs.SetInt("cheatingState", 1);
                GameManager.getInstance().AddCashCount(99999, "Cheating");
                GameManager.getInstance().AddDiamondCount(99999, "Cheating");
                RefreshCurrencyCount();

                GameManager.getInstance().IsCheatingSelectLevel = true;
                RefreshCheatingSelectLevel();
            }));
        homeSetting.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }

    /// <summary>
    /// Pauses time for the game settings panel. One action resumes and restarts the level, and the
    /// other only resumes.
    /// </summary>
    void OnGameSettingBtnClicked()
    {
        PauseGame();
        GameSetting gameSetting = GameSetting.Create(ccUIRootTransform, new Action(() =>
        {
            ResumeGame();
            RestartGameByPause();
        }), new Action(() =>
        {
            ResumeGame();
        }));
        gameSetting.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
    }

    /// <summary>
    /// Saves the current time scale and sets it to 0, pausing tweens with id "SetTimeScale". It
    /// expects to be paired with one ResumeGame call, which restores the saved value.
    /// </summary>
    void PauseGame()
    {
        TimeScaleWhenPause = Time.timeScale;
        Time.timeScale = 0;
        DOTween.Pause("SetTimeScale");
    }
    /// <summary>
    /// Restores the time scale saved by PauseGame and resumes the "SetTimeScale" tweens.
    /// </summary>
    void ResumeGame()
    {
        Time.timeScale = TimeScaleWhenPause;
        DOTween.Play("SetTimeScale");
    }
    #endregion

    #region 引导

    /// <summary>
    /// Stores the LR tutorial as done and shrinks the bubble away over 0.5 s.
    /// </summary>
    public void FinishTutorialLR()
    {
        TutorialHelper.SetLRState();
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);
    }
    /// <summary>
    /// Stores the T tutorial as done and slows time with the values 0.15 and 2. After the bubble
    /// shrinks it shows the LR board, which appears only if LR is still unfinished.
    /// </summary>
    public void FinishTutorialT()
    {
        TutorialHelper.SetTState();
        GameManager.getInstance().SlowTime(0.15f, 2);
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack).OnComplete(() =>
        {
            ShowTutorialBoard("LR");
        });
    }
    /// <summary>
    /// Stores the Trap tutorial as done and shrinks the bubble.
    /// </summary>
    public void FinishTutorialTrap()
    {
        TutorialHelper.SetTrapState();
        ccTutorial1Transform.DOKill(false);
        ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);
    }

    #endregion
}

public partial class GameScene : SceneBase
{
	/// <summary>
	/// Shows the bubble for tutorial t only if that tutorial is unfinished, with the matching
	/// StringTemplate text. Other values of t, or finished tutorials, do nothing.
	/// </summary>
	public void ShowTutorialBoard(string t)
	{
       
        if (TutorialHelper.GetLRState() == false && t == "LR")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9007").text;
            
            // Killing first stops a running shrink, so the grow tween is not fighting it.
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
        else if (TutorialHelper.GetTState() == false && t == "T")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9008").text;
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
        else if (TutorialHelper.GetTrapState() == false && t == "Trap")
        {
            SampleSound2D.PlayEffect("1003");
            ccTutorial1Label_Text.text = StringTemplate.Tem("@9009").text;
            ccTutorial1Transform.DOKill();
            ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
        }
    }

	/// <summary>
	/// On bonus levels, shows the bonus text in the tutorial bubble. The bubble grows over 0.5 s
	/// and shrinks again after 5 s.
	/// </summary>
	void ShowBonusTip()
	{
		if(LevelInfoHelper.IsBonus(mLevelInfoCur))
		{
			ccTutorial1.SetActive(true);
			ccTutorial1Transform.localScale = Vector3.zero;
			ccTutorial1Label_Text.text = StringTemplate.Tem("@9010").text;
			ccTutorial1Transform.DOKill();
			ccTutorial1Transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
			ccTutorial1Transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack).SetDelay(5f);
		}
	}

	/// <summary>
	/// Shows the combo banner for a combo count. The template index is comb - 1 clamped to the
	/// list, e.g. comb 1 uses entry 0 and comb 99 with 5 entries uses entry 4. The list needs at
	/// least one entry.
	/// </summary>
	public void ShowCombKill(int comb)
	{
		List<CombKillTemplate> list = CombKillTemplate.Lis();
		CombKillTemplate template = list[Mathf.Clamp (comb - 1, 0, list.Count - 1)];

        SampleSound2D.PlayEffect(template.soundKey);

		cccombKill_Image.color = Color.white;
		cccombKill_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, template.icon);
		cccombKill_Image.SetNativeSize();

		// Kills any running slide first, so a new combo restarts the slide-in from x 100 to x -30
		// on unscaled time.
		cccombKill_RectTransform.DOKill();
		cccombKill_RectTransform.anchoredPosition = new Vector2(100f, cccombKill_RectTransform.anchoredPosition.y);
		cccombKill_RectTransform.DOAnchorPosX(-30f, 0.6f).SetEase(Ease.OutBounce).SetUpdate(true);

		cccombKillCount_Image.color = Color.white;
		cccombKillCount_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, template.numbericon);
		cccombKillCount_Image.SetNativeSize();

		// The count pops from a flat, wide scale to 1 with a bounce over 0.6 s.
		cccombKillCountTransform.localScale = new Vector3(3f, 0f, 1f);
		cccombKillCountTransform.DOKill();
		cccombKillCountTransform.DOScale(1f, 0.6f).SetEase(Ease.OutBounce).SetUpdate(true);

		// Killing earlier fades stops a previous combo's fade from hiding the new one. Both images
		// then fade out over 0.15 s after 3 s.
		cccombKill_Image.DOKill();
		cccombKillCount_Image.DOKill();
		cccombKill_Image.DOFade(0f, 0.15f).SetEase(Ease.Linear).SetUpdate(true).SetDelay(3f);
		cccombKillCount_Image.DOFade(0f, 0.15f).SetEase(Ease.Linear).SetUpdate(true).SetDelay(3f);
	}

	/// <summary>
	/// Shows the level-select strip according to GameManager.IsCheatingSelectLevel. When it is on,
	/// each button's onClick is assigned, replacing any previous handler.
	/// </summary>
	void RefreshCheatingSelectLevel()
	{
		ccCheatingSelectLevel.SetActive(GameManager.getInstance().IsCheatingSelectLevel);
		if(GameManager.getInstance().IsCheatingSelectLevel)
		{
			ccCSL_Next1_CustomButton.onClick = OnCSLNext1BtnClicked;
			ccCSL_Next10_CustomButton.onClick = OnCSLNext10BtnClicked;
			ccCSL_Pre1_CustomButton.onClick = OnCSLPre1BtnClicked;
			ccCSL_Pre10_CustomButton.onClick = OnCSLPre10BtnClicked;
		}
	}

	void OnCSLNext1BtnClicked()
	{
		CheatingLevel(1);
	}

	void OnCSLNext10BtnClicked()
	{
		CheatingLevel(10);
	}

	void OnCSLPre1BtnClicked()
	{
		CheatingLevel(-1);
	}

	void OnCSLPre10BtnClicked()
	{
		CheatingLevel(-10);
	}

	/// <summary>
	/// Moves the current level by num with a floor of 1, resets game data and reloads the scene.
	/// E.g. level 5 with -10 gives -5, which is clamped to 1.
	/// </summary>
	void CheatingLevel(int num)
	{
		GameManager.getInstance().CurrentLevel += num;
		if(GameManager.getInstance().CurrentLevel < 1)
		{
			GameManager.getInstance().CurrentLevel = 1;
		}
		GameManager.getInstance().ResetGameData(true);

		LoadingScene.GotoScene("GameScene", "LoadingScene");
		int levelIndex = PlayerPrefs.GetInt("LevelIndex", GameManager.getInstance().CurrentLevel);
	}

    /// <summary>
    /// Starts the level timer and sends the start event. The fields are sceneresult 0, zero
    /// duration, kills and progress, and "None" as the fail type.
    /// </summary>
    void LevelStartEvent()
    {
        GameTimeManager.getInstance().StartTimer();

		// Weapon levels are joined as front_left_top style text, e.g. "2_1_3", from the upgrade
		// panel.
		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 0;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= 0;
		parameters["continueTimes"]			= 0;
		parameters["levelKillAI"]			= 0;
		parameters["failtype"]				= "None";
		parameters["levelProcess"]			= 0;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);
	}

	/// <summary>
	/// Sends the win event with sceneresult 1, progress 1, the timer's level time, the reborn count
	/// and the total AI kills, then stops the timer. The time must be read before EndTimer.
	/// </summary>
	void LevelEndEvent()
	{
		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 1;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= GameTimeManager.getInstance().GetLevelTime();
		parameters["continueTimes"]			= GameManager.getInstance().mRebornCount;
		parameters["levelKillAI"]			= GameManager.getInstance().KillAICountTotal;
		parameters["failtype"]				= "None";
		parameters["levelProcess"]			= 1;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);

		GameTimeManager.getInstance().EndTimer();
	}

	/// <summary>
	/// Sends the fail event with sceneresult 2, the given death type and the map's progress at the
	/// moment of death; duration and kill fields are sent as 0.
	/// </summary>
	void LevelFailEvent(string dieType)
	{
		string playerWeaponLevel = string.Format("{0}_{1}_{2}", mUpgradeLayer.WeaponLevelFR, mUpgradeLayer.WeaponLevelLR, mUpgradeLayer.WeaponLevelT);
		bool isBonus = LevelInfoHelper.IsBonus(mLevelInfoCur);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["scenetype"]				= isBonus? "bonus":"normal";
		parameters["sceneresult"]			= 2;
		parameters["playerCar"]				= mHost.mCarTemplate.key;
		parameters["playerWeapon"]			= CarStuffsHelper.GetUsedAll();
		parameters["playerWeaponLevel"]		= playerWeaponLevel;
		parameters["gameDuration"]			= 0;
		parameters["continueTimes"]			= 0;
		parameters["levelKillAI"]			= 0;
		parameters["failtype"]				= dieType;
		parameters["levelProcess"]			= ccMapRoot_GameWorldMap.gameProgress;
		GameManager.getInstance().Track("melravan_game_scenemap", parameters);
	}
		
	/// <summary>
	/// Shows the more-games widget for any level above 0. The if governs the single call after the
	/// blank line.
	/// </summary>
	void ShowMoreGame()
	{
		if (GameManager.getInstance().CurrentLevel > 0)

			MoreGameManager.Instance.ShowWithSite("Moregame_home", "UI/Prefabs/MoreGame", ccMoreGameNodeTransform);
	}

	/// <summary>
	/// Counts a display, marks today's gift pack as shown and opens the info box; its first action
	/// opens the app settings and its second restores the UI.
	/// </summary>
	void ShowATTGiftpack() {
		GameManager.getInstance().attGiftpackDisplayTimes++;

		GameManager.getInstance().dailyAirdropATTGiftpackShowed = true;

		HideUIs();
		var cip = ContentInfoBox.Create(GameManager.getInstance().attGiftpackRewardCount,
			StringTemplate.Tem("@30001").text,
			StringTemplate.Tem("@30002").text,
			StringTemplate.Tem("@30003").text,
			() => {
				GameApplication.Instance.GotoAppSettings();
            }, () => {
				ShowUIs();
			}
		);
		cip.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
	}

	/// <summary>
	/// Opens the diamond ads layer with the value 2 and refreshes currency and UI when it closes.
	/// </summary>
	void ShowAirdropGiftpack() {
		HideUIs();
		var dal = DiamondAdsLayer.Create(2, ccUIRootTransform, ()=>{
			RefreshCurrencyCount();
			ShowUIs();
        });
        dal.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale);
	}

	/// <summary>
	/// Opens the tracking gift pack only while it is enabled and under its display limit, tracking
	/// is not yet enabled, the reward is untaken and it has not been shown today. Otherwise the
	/// airdrop diamond layer opens.
	/// </summary>
	void OnClickAirdropGiftBox() {
		if (GameManager.getInstance().attGiftpackEnable &&
			GameManager.getInstance().attGiftpackDisplayTimes <= GameManager.getInstance().attGiftpackMaxDisplayTimes &&
			!GameApplication.Instance.appTrackingTransparencyEnable &&
			!GameManager.getInstance().attGiftpackRewardsGetted &&
			!GameManager.getInstance().dailyAirdropATTGiftpackShowed) {
			ShowATTGiftpack();
		}
		else {
			ShowAirdropGiftpack();
		}
	}

	/// <summary>
	/// Refreshes target hints and the progress bar every frame. While ShowSkillTarget is true,
	/// mHost.TopWeaponHelper must exist, because it is dereferenced without a check.
	/// </summary>
	void Update()
	{
		if(ShowSkillTarget)
		{
            mHost.TopWeaponHelper.SetHintTargets(true);
		}

		RefreshGameProgress();
    }

}

// Accessors of the further scene objects that the code above uses
public partial class GameScene : SceneBase
{
    /// <summary>
    /// Resolves through ccCarSceneBtnLabel, declared below, and feeds the label text Awake writes.
    /// </summary>
    public UnityEngine.UI.Text ccCarSceneBtnLabel_Text {
	    get {
		    if(mCarSceneBtnLabel_Text == null)
		    {
			    mCarSceneBtnLabel_Text = this.ccCarSceneBtnLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCarSceneBtnLabel_Text;
	    } 
    }

    /// <summary>
    /// Awake subscribes OnCarSceneBtnClicked to this button.
    /// </summary>
    public CustomButton ccCarSceneBtn_CustomButton {
	    get {
		    if(mCarSceneBtn_CustomButton == null)
		    {
			    mCarSceneBtn_CustomButton = this.ccCarSceneBtn.GetComponent<CustomButton>();
		    }
		    return mCarSceneBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// GameLayer is resolved on first use, which is Awake's SetActive(false).
    /// </summary>
    public GameObject ccGameLayer {
	    get {
		    if(!mGameLayer)
		    {
			    mGameLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GameLayer");
		    }
		    return mGameLayer;
	    } 
    }

    public Transform ccGameLayerTransform {
	    get {
		    if(!mGameLayerTransform)
		    {
			    mGameLayerTransform = this.ccGameLayer.transform;
		    }
		    return mGameLayerTransform;
	    } 
    }

    /// <summary>
    /// The CanvasGroup that Awake zeroes, PlayingGame fades in and DoGameFinishUIAction fades out.
    /// </summary>
    public CanvasGroup ccGameLayer_CanvasGroup {
	    get {
		    if(mGameLayer_CanvasGroup == null)
		    {
			    mGameLayer_CanvasGroup = this.ccGameLayer.GetComponent<CanvasGroup>();
		    }
		    return mGameLayer_CanvasGroup;
	    } 
    }

    /// <summary>
    /// ShowDeduct converts world positions into this RectTransform's space.
    /// </summary>
    public RectTransform ccGameLayer_RectTransform {
	    get {
		    if(mGameLayer_RectTransform == null)
		    {
			    mGameLayer_RectTransform = this.ccGameLayer.GetComponent<RectTransform>();
		    }
		    return mGameLayer_RectTransform;
	    } 
    }

    /// <summary>
    /// Awake zeroes this width, and RefreshGameProgress sets it each frame during play.
    /// </summary>
    public RectTransform ccGameProgress_RectTransform {
	    get {
		    if(mGameProgress_RectTransform == null)
		    {
			    mGameProgress_RectTransform = this.ccGameProgress.GetComponent<RectTransform>();
		    }
		    return mGameProgress_RectTransform;
	    } 
    }

    /// <summary>
    /// GameObject behind ccHPBase_Image, which is declared earlier in this file.
    /// </summary>
    public GameObject ccHPBase {
	    get {
		    if(!mHPBase)
		    {
			    mHPBase = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPBase");
		    }
		    return mHPBase;
	    } 
    }

    /// <summary>
    /// Parent passed to the upgrade panel in AddUpgradeLayer.
    /// </summary>
    public Transform ccHomeBottomTransform {
	    get {
		    if(!mHomeBottomTransform)
		    {
			    mHomeBottomTransform = this.ccHomeBottom.transform;
		    }
		    return mHomeBottomTransform;
	    } 
    }

    /// <summary>
    /// Parent passed to the kill list in AddKillLayer.
    /// </summary>
    public Transform ccKillLayerTransform {
	    get {
		    if(!mKillLayerTransform)
		    {
			    mKillLayerTransform = this.ccKillLayer.transform;
		    }
		    return mKillLayerTransform;
	    } 
    }

    public UnityEngine.UI.Text ccLevelNumLabel_Text {
	    get {
		    if(mLevelNumLabel_Text == null)
		    {
			    mLevelNumLabel_Text = this.ccLevelNumLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mLevelNumLabel_Text;
	    } 
    }

    /// <summary>
    /// Awake shows or hides this by level type.
    /// </summary>
    public GameObject ccLevelProgressBg {
	    get {
		    if(!mLevelProgressBg)
		    {
			    mLevelProgressBg = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LevelProgressBg");
		    }
		    return mLevelProgressBg;
	    } 
    }

    /// <summary>
    /// Parent passed to the more-games widget.
    /// </summary>
    public Transform ccMoreGameNodeTransform {
	    get {
		    if(!mMoreGameNodeTransform)
		    {
			    mMoreGameNodeTransform = this.ccMoreGameNode.transform;
		    }
		    return mMoreGameNodeTransform;
	    } 
    }

    public UnityEngine.UI.Text ccSigninBtnBtnLabel_Text {
	    get {
		    if(mSigninBtnBtnLabel_Text == null)
		    {
			    mSigninBtnBtnLabel_Text = this.ccSigninBtnBtnLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mSigninBtnBtnLabel_Text;
	    } 
    }

    /// <summary>
    /// Awake subscribes OnSigninBtnClicked to this button.
    /// </summary>
    public CustomButton ccSigninBtn_CustomButton {
	    get {
		    if(mSigninBtn_CustomButton == null)
		    {
			    mSigninBtn_CustomButton = this.ccSigninBtn.GetComponent<CustomButton>();
		    }
		    return mSigninBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// Resolved in Awake, where it is first hidden and then possibly shown at scale zero.
    /// </summary>
    public GameObject ccTutorial1 {
	    get {
		    if(!mTutorial1)
		    {
			    mTutorial1 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Tutorial1");
		    }
		    return mTutorial1;
	    } 
    }

    /// <summary>
    /// The label text is replaced by ShowTutorialBoard and ShowBonusTip.
    /// </summary>
    public UnityEngine.UI.Text ccTutorial1Label_Text {
	    get {
		    if(mTutorial1Label_Text == null)
		    {
			    mTutorial1Label_Text = this.ccTutorial1Label.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mTutorial1Label_Text;
	    } 
    }

    public Transform ccTutorial1Transform {
	    get {
		    if(!mTutorial1Transform)
		    {
			    mTutorial1Transform = this.ccTutorial1.transform;
		    }
		    return mTutorial1Transform;
	    } 
    }
    /// <summary>
    /// Resolved by name for the car-scene label accessor above.
    /// </summary>
    public GameObject ccCarSceneBtnLabel {
	    get {
		    if(!mCarSceneBtnLabel)
		    {
			    mCarSceneBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CarSceneBtnLabel");
		    }
		    return mCarSceneBtnLabel;
	    } 
    }

    /// <summary>
    /// Resolved by name for ccGameProgress_RectTransform above.
    /// </summary>
    public GameObject ccGameProgress {
	    get {
		    if(!mGameProgress)
		    {
			    mGameProgress = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GameProgress");
		    }
		    return mGameProgress;
	    } 
    }

    public GameObject ccHomeBottom {
	    get {
		    if(!mHomeBottom)
		    {
			    mHomeBottom = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HomeBottom");
		    }
		    return mHomeBottom;
	    } 
    }

    /// <summary>
    /// Resolved by name for ccKillLayerTransform above.
    /// </summary>
    public GameObject ccKillLayer {
	    get {
		    if(!mKillLayer)
		    {
			    mKillLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "KillLayer");
		    }
		    return mKillLayer;
	    } 
    }

    public GameObject ccLevelNumLabel {
	    get {
		    if(!mLevelNumLabel)
		    {
			    mLevelNumLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LevelNumLabel");
		    }
		    return mLevelNumLabel;
	    } 
    }

    public GameObject ccMoreGameNode {
	    get {
		    if(!mMoreGameNode)
		    {
			    mMoreGameNode = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "MoreGameNode");
		    }
		    return mMoreGameNode;
	    } 
    }

    /// <summary>
    /// Resolved by name for ccSigninBtn_CustomButton above.
    /// </summary>
    public GameObject ccSigninBtn {
	    get {
		    if(!mSigninBtn)
		    {
			    mSigninBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SigninBtn");
		    }
		    return mSigninBtn;
	    } 
    }

    public GameObject ccSigninBtnBtnLabel {
	    get {
		    if(!mSigninBtnBtnLabel)
		    {
			    mSigninBtnBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SigninBtnBtnLabel");
		    }
		    return mSigninBtnBtnLabel;
	    } 
    }

    /// <summary>
    /// Resolved by name for ccTutorial1Label_Text above.
    /// </summary>
    public GameObject ccTutorial1Label {
	    get {
		    if(!mTutorial1Label)
		    {
			    mTutorial1Label = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Tutorial1Label");
		    }
		    return mTutorial1Label;
	    } 
    }
}
