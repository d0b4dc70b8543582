/*
 * Runs the car selection screen. Awake wires the buttons, fills three weapon grids, picks the car
 * index and builds the page dots before AddCar spawns the model; weapon selection and tab layout
 * wait for the first LateUpdate. Arrow taps and horizontal swipes go through ChangeCarPage, which
 * clamps mShowCarIndex, rebuilds the model and reselects the equipped weapons.
 * RefreshCarUnlockInfo sets IsOpenCar and IsUnlockCar, which gate the weapon panels, slot flags
 * and unlock panels; the diamond and ad-count routes both end in OnCGotBtnClicked. Selecting a
 * weapon previews it against an HP and Power baseline that equipping resets. The cc properties
 * find nodes on first read and cache them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using TelvoNexUtilities;
using TelvoNexServices;
using YHUtilitiesLib;
using Template;

public partial class CarScene : SceneBase
{
	/// <summary>
	/// The m-prefixed GameObject, Transform and component fields in this block are caches for scene
	/// nodes. Where a matching cc property is shown, that property fills its field on first read
	/// and returns the stored reference afterwards. Until then the field holds its default null.
	/// </summary>
	private GameObject mCarScene;
	private Transform mCarSceneTransform;
	private Transform mCarScene_Transform;
	private CarScene mCarScene_CarScene;
	/// <summary>
	/// The Canvas RectTransform cached here is read by GetOffset, which multiplies drag distances
	/// by the canvas width divided by Screen.width so that a swipe covers the same share of the
	/// screen at any resolution.
	/// </summary>
	private GameObject mCanvas;
	private Transform mCanvasTransform;
	private RectTransform mCanvas_RectTransform;
	private Canvas mCanvas_Canvas;
	private CanvasScaler mCanvas_CanvasScaler;
	private GraphicRaycaster mCanvas_GraphicRaycaster;
	/// <summary>
	/// FullScreenEvent carries the UGUIEvent whose pointer-down, drag and pointer-up events drive
	/// swipe paging between cars.
	/// </summary>
	private GameObject mFullScreenEvent;
	private Transform mFullScreenEventTransform;
	private RectTransform mFullScreenEvent_RectTransform;
	private CanvasRenderer mFullScreenEvent_CanvasRenderer;
	private Image mFullScreenEvent_Image;
	private UGUIEvent mFullScreenEvent_UGUIEvent;
	private GameObject mUIRoot;
	private Transform mUIRootTransform;
	private RectTransform mUIRoot_RectTransform;
	private GameObject mrefer;
	private Transform mreferTransform;
	private RectTransform mrefer_RectTransform;
	private CanvasRenderer mrefer_CanvasRenderer;
	private Image mrefer_Image;
	/// <summary>
	/// TopLayer is the parent that RefreshFlag searches for the FRFlag, LRFlag and TFlag nodes.
	/// Each of those has an Icon child and a DefaultIcon child, and exactly one of the two is
	/// active at a time.
	/// </summary>
	private GameObject mTopLayer;
	private Transform mTopLayerTransform;
	private RectTransform mTopLayer_RectTransform;
	private CanvasRenderer mTopLayer_CanvasRenderer;
	/// <summary>
	/// BackBtn's CustomButton is subscribed to OnBackBtnClicked in Awake.
	/// </summary>
	private GameObject mBackBtn;
	private Transform mBackBtnTransform;
	private RectTransform mBackBtn_RectTransform;
	private CanvasRenderer mBackBtn_CanvasRenderer;
	private Image mBackBtn_Image;
	private CustomButton mBackBtn_CustomButton;
	private CanvasGroup mBackBtn_CanvasGroup;
	private GameObject mImage;
	private Transform mImageTransform;
	private RectTransform mImage_RectTransform;
	private CanvasRenderer mImage_CanvasRenderer;
	private Image mImage_Image;
	/// <summary>
	/// The cash and diamond labels in this group are rewritten by RefreshCurrencyCount, which
	/// formats the counts through KMHelper.KM.
	/// </summary>
	private GameObject mCashBg;
	private Transform mCashBgTransform;
	private RectTransform mCashBg_RectTransform;
	private CanvasRenderer mCashBg_CanvasRenderer;
	private Image mCashBg_Image;
	private GameObject mCashLabel;
	private Transform mCashLabelTransform;
	private RectTransform mCashLabel_RectTransform;
	private CanvasRenderer mCashLabel_CanvasRenderer;
	private Text mCashLabel_Text;
	private GameObject mDiamondBg;
	private Transform mDiamondBgTransform;
	private RectTransform mDiamondBg_RectTransform;
	private CanvasRenderer mDiamondBg_CanvasRenderer;
	private Image mDiamondBg_Image;
	private GameObject mDiamondLabel;
	private Transform mDiamondLabelTransform;
	private RectTransform mDiamondLabel_RectTransform;
	private CanvasRenderer mDiamondLabel_CanvasRenderer;
	private Text mDiamondLabel_Text;
	private GameObject mFRFlag;
	private Transform mFRFlagTransform;
	private RectTransform mFRFlag_RectTransform;
	private CanvasRenderer mFRFlag_CanvasRenderer;
	private Image mFRFlag_Image;
	private GameObject mDefaultIcon;
	private Transform mDefaultIconTransform;
	private RectTransform mDefaultIcon_RectTransform;
	private CanvasRenderer mDefaultIcon_CanvasRenderer;
	private Image mDefaultIcon_Image;
	private GameObject mIcon;
	private Transform mIconTransform;
	private RectTransform mIcon_RectTransform;
	private CanvasRenderer mIcon_CanvasRenderer;
	private Image mIcon_Image;
	private GameObject mLRFlag;
	private Transform mLRFlagTransform;
	private RectTransform mLRFlag_RectTransform;
	private CanvasRenderer mLRFlag_CanvasRenderer;
	private Image mLRFlag_Image;
	private GameObject mTFlag;
	private Transform mTFlagTransform;
	private RectTransform mTFlag_RectTransform;
	private CanvasRenderer mTFlag_CanvasRenderer;
	private Image mTFlag_Image;
	/// <summary>
	/// AttributeLayer is the panel that ReinitAttributeLayer(true) slides out and back. It holds
	/// the star row and the HP and Power bar groups.
	/// </summary>
	private GameObject mAttributeLayer;
	private Transform mAttributeLayerTransform;
	private RectTransform mAttributeLayer_RectTransform;
	private CanvasRenderer mAttributeLayer_CanvasRenderer;
	private Image mAttributeLayer_Image;
	private GameObject mStarLabel;
	private Transform mStarLabelTransform;
	private RectTransform mStarLabel_RectTransform;
	private CanvasRenderer mStarLabel_CanvasRenderer;
	private Text mStarLabel_Text;
	private Outline mStarLabel_Outline;
	/// <summary>
	/// StarLayer is searched by ReinitAttributeLayer for children named Star1 to Star5, so the loop
	/// there depends on these five names.
	/// </summary>
	private GameObject mStarLayer;
	private Transform mStarLayerTransform;
	private RectTransform mStarLayer_RectTransform;
	private GameObject mStar1;
	private Transform mStar1Transform;
	private RectTransform mStar1_RectTransform;
	private CanvasRenderer mStar1_CanvasRenderer;
	private Image mStar1_Image;
	private GameObject mStar2;
	private Transform mStar2Transform;
	private RectTransform mStar2_RectTransform;
	private CanvasRenderer mStar2_CanvasRenderer;
	private Image mStar2_Image;
	private GameObject mStar3;
	private Transform mStar3Transform;
	private RectTransform mStar3_RectTransform;
	private CanvasRenderer mStar3_CanvasRenderer;
	private Image mStar3_Image;
	private GameObject mStar4;
	private Transform mStar4Transform;
	private RectTransform mStar4_RectTransform;
	private CanvasRenderer mStar4_CanvasRenderer;
	private Image mStar4_Image;
	private GameObject mStar5;
	private Transform mStar5Transform;
	private RectTransform mStar5_RectTransform;
	private CanvasRenderer mStar5_CanvasRenderer;
	private Image mStar5_Image;
	/// <summary>
	/// The GS group shows Power with three stacked fills (Up, Cur and Down) and an up/down icon.
	/// RefreshAttributeLayer and ReinitAttributeLayer set their fillAmount values as fractions of
	/// AttributeMaxPower.
	/// </summary>
	private GameObject mGSLayer;
	private Transform mGSLayerTransform;
	private RectTransform mGSLayer_RectTransform;
	private GameObject mGSNameLabel;
	private Transform mGSNameLabelTransform;
	private RectTransform mGSNameLabel_RectTransform;
	private CanvasRenderer mGSNameLabel_CanvasRenderer;
	private Text mGSNameLabel_Text;
	private Outline mGSNameLabel_Outline;
	private GameObject mGSUpIcon;
	private Transform mGSUpIconTransform;
	private RectTransform mGSUpIcon_RectTransform;
	private CanvasRenderer mGSUpIcon_CanvasRenderer;
	private Image mGSUpIcon_Image;
	private GameObject mGSCountLabel;
	private Transform mGSCountLabelTransform;
	private RectTransform mGSCountLabel_RectTransform;
	private CanvasRenderer mGSCountLabel_CanvasRenderer;
	private Text mGSCountLabel_Text;
	private Outline mGSCountLabel_Outline;
	private GameObject mGSBarBG;
	private Transform mGSBarBGTransform;
	private RectTransform mGSBarBG_RectTransform;
	private CanvasRenderer mGSBarBG_CanvasRenderer;
	private Image mGSBarBG_Image;
	private GameObject mGSUpPro;
	private Transform mGSUpProTransform;
	private RectTransform mGSUpPro_RectTransform;
	private CanvasRenderer mGSUpPro_CanvasRenderer;
	private Image mGSUpPro_Image;
	private GameObject mGSDownPro;
	private Transform mGSDownProTransform;
	private RectTransform mGSDownPro_RectTransform;
	private CanvasRenderer mGSDownPro_CanvasRenderer;
	private Image mGSDownPro_Image;
	private GameObject mGSCurPro;
	private Transform mGSCurProTransform;
	private RectTransform mGSCurPro_RectTransform;
	private CanvasRenderer mGSCurPro_CanvasRenderer;
	private Image mGSCurPro_Image;
	/// <summary>
	/// The HP group mirrors the GS group with the same three fills, here measured against
	/// AttributeMaxHP.
	/// </summary>
	private GameObject mHPLayer;
	private Transform mHPLayerTransform;
	private RectTransform mHPLayer_RectTransform;
	private GameObject mHPNameLabel;
	private Transform mHPNameLabelTransform;
	private RectTransform mHPNameLabel_RectTransform;
	private CanvasRenderer mHPNameLabel_CanvasRenderer;
	private Text mHPNameLabel_Text;
	private Outline mHPNameLabel_Outline;
	private GameObject mHPUpIcon;
	private Transform mHPUpIconTransform;
	private RectTransform mHPUpIcon_RectTransform;
	private CanvasRenderer mHPUpIcon_CanvasRenderer;
	private Image mHPUpIcon_Image;
	private GameObject mHPCountLabel;
	private Transform mHPCountLabelTransform;
	private RectTransform mHPCountLabel_RectTransform;
	private CanvasRenderer mHPCountLabel_CanvasRenderer;
	private Text mHPCountLabel_Text;
	private Outline mHPCountLabel_Outline;
	private GameObject mHPBarBG;
	private Transform mHPBarBGTransform;
	private RectTransform mHPBarBG_RectTransform;
	private CanvasRenderer mHPBarBG_CanvasRenderer;
	private Image mHPBarBG_Image;
	private GameObject mHPUpPro;
	private Transform mHPUpProTransform;
	private RectTransform mHPUpPro_RectTransform;
	private CanvasRenderer mHPUpPro_CanvasRenderer;
	private Image mHPUpPro_Image;
	private GameObject mHPDownPro;
	private Transform mHPDownProTransform;
	private RectTransform mHPDownPro_RectTransform;
	private CanvasRenderer mHPDownPro_CanvasRenderer;
	private Image mHPDownPro_Image;
	private GameObject mHPCurPro;
	private Transform mHPCurProTransform;
	private RectTransform mHPCurPro_RectTransform;
	private CanvasRenderer mHPCurPro_CanvasRenderer;
	private Image mHPCurPro_Image;
	/// <summary>
	/// NameBg is spun once around X whenever a car is shown with the drop action. NameLabel shows
	/// the car name, or "???" for a car that is not open.
	/// </summary>
	private GameObject mNameBg;
	private Transform mNameBgTransform;
	private RectTransform mNameBg_RectTransform;
	private CanvasRenderer mNameBg_CanvasRenderer;
	private Image mNameBg_Image;
	private GameObject mNameLabel;
	private Transform mNameLabelTransform;
	private RectTransform mNameLabel_RectTransform;
	private CanvasRenderer mNameLabel_CanvasRenderer;
	private Text mNameLabel_Text;
	private Outline mNameLabel_Outline;
	private GameObject mBottomLayer;
	private Transform mBottomLayerTransform;
	private RectTransform mBottomLayer_RectTransform;
	private CanvasRenderer mBottomLayer_CanvasRenderer;
	private Image mBottomLayer_Image;
	private GameObject mSelectWeapon;
	private Transform mSelectWeaponTransform;
	private RectTransform mSelectWeapon_RectTransform;
	private CanvasRenderer mSelectWeapon_CanvasRenderer;
	private Image mSelectWeapon_Image;
	private CanvasGroup mSelectWeapon_CanvasGroup;
	private GameObject mbg;
	private Transform mbgTransform;
	private RectTransform mbg_RectTransform;
	private CanvasRenderer mbg_CanvasRenderer;
	private Image mbg_Image;
	private GameObject mbgTop;
	private Transform mbgTopTransform;
	private RectTransform mbgTop_RectTransform;
	private CanvasRenderer mbgTop_CanvasRenderer;
	private Image mbgTop_Image;
	/// <summary>
	/// PageBtnLayer holds the LR, T and FR tab buttons. RefreshCarUnlockInfo hides it together with
	/// WeaponLayer while the shown car is locked.
	/// </summary>
	private GameObject mPageBtnLayer;
	private Transform mPageBtnLayerTransform;
	private RectTransform mPageBtnLayer_RectTransform;
	private GameObject mLRBtn;
	private Transform mLRBtnTransform;
	private RectTransform mLRBtn_RectTransform;
	private CanvasRenderer mLRBtn_CanvasRenderer;
	private Image mLRBtn_Image;
	private CustomButton mLRBtn_CustomButton;
	private CanvasGroup mLRBtn_CanvasGroup;
	private GameObject mTBtn;
	private Transform mTBtnTransform;
	private RectTransform mTBtn_RectTransform;
	private CanvasRenderer mTBtn_CanvasRenderer;
	private Image mTBtn_Image;
	private CustomButton mTBtn_CustomButton;
	private CanvasGroup mTBtn_CanvasGroup;
	private GameObject mFRBtn;
	private Transform mFRBtnTransform;
	private RectTransform mFRBtn_RectTransform;
	private CanvasRenderer mFRBtn_CanvasRenderer;
	private Image mFRBtn_Image;
	private CustomButton mFRBtn_CustomButton;
	private CanvasGroup mFRBtn_CanvasGroup;
	private GameObject mWeaponLayer;
	private Transform mWeaponLayerTransform;
	private RectTransform mWeaponLayer_RectTransform;
	private GameObject mLeftTarget;
	private Transform mLeftTargetTransform;
	private RectTransform mLeftTarget_RectTransform;
	private GameObject mscrollBg;
	private Transform mscrollBgTransform;
	private RectTransform mscrollBg_RectTransform;
	private CanvasRenderer mscrollBg_CanvasRenderer;
	private Image mscrollBg_Image;
	/// <summary>
	/// Each weapon slot type (FR, LR, T) has its own scroll layer, view, ScrollRectSwapperGrid and
	/// content node. SwitchPages keeps only the current page's layer active.
	/// </summary>
	private GameObject mFRScrollLayer;
	private Transform mFRScrollLayerTransform;
	private RectTransform mFRScrollLayer_RectTransform;
	private CanvasRenderer mFRScrollLayer_CanvasRenderer;
	private GameObject mFRScrollView;
	private Transform mFRScrollViewTransform;
	private RectTransform mFRScrollView_RectTransform;
	private CanvasRenderer mFRScrollView_CanvasRenderer;
	private Image mFRScrollView_Image;
	private Mask mFRScrollView_Mask;
	private ScrollRect mFRScrollView_ScrollRect;
	private ScrollRectSwapperGrid mFRScrollView_ScrollRectSwapperGrid;
	private GameObject mFRContent;
	private Transform mFRContentTransform;
	private RectTransform mFRContent_RectTransform;
	private GameObject mLRScrollLayer;
	private Transform mLRScrollLayerTransform;
	private RectTransform mLRScrollLayer_RectTransform;
	private CanvasRenderer mLRScrollLayer_CanvasRenderer;
	private GameObject mLRScrollView;
	private Transform mLRScrollViewTransform;
	private RectTransform mLRScrollView_RectTransform;
	private ScrollRect mLRScrollView_ScrollRect;
	private CanvasRenderer mLRScrollView_CanvasRenderer;
	private Image mLRScrollView_Image;
	private Mask mLRScrollView_Mask;
	private ScrollRectSwapperGrid mLRScrollView_ScrollRectSwapperGrid;
	private GameObject mLRContent;
	private Transform mLRContentTransform;
	private RectTransform mLRContent_RectTransform;
	private GameObject mTScrollLayer;
	private Transform mTScrollLayerTransform;
	private RectTransform mTScrollLayer_RectTransform;
	private CanvasRenderer mTScrollLayer_CanvasRenderer;
	private GameObject mTScrollView;
	private Transform mTScrollViewTransform;
	private RectTransform mTScrollView_RectTransform;
	private ScrollRect mTScrollView_ScrollRect;
	private CanvasRenderer mTScrollView_CanvasRenderer;
	private Image mTScrollView_Image;
	private Mask mTScrollView_Mask;
	private ScrollRectSwapperGrid mTScrollView_ScrollRectSwapperGrid;
	private GameObject mTContent;
	private Transform mTContentTransform;
	private RectTransform mTContent_RectTransform;
	/// <summary>
	/// The CUnlockLevel and CUnlockAds groups, with their diamond, ads and got buttons, form the
	/// two unlock panels that RefreshCarUnlockInfo switches between.
	/// </summary>
	private GameObject mCUnlockLevel;
	private Transform mCUnlockLevelTransform;
	private RectTransform mCUnlockLevel_RectTransform;
	private GameObject mCUnlockLevelLabel;
	private Transform mCUnlockLevelLabelTransform;
	private RectTransform mCUnlockLevelLabel_RectTransform;
	private CanvasRenderer mCUnlockLevelLabel_CanvasRenderer;
	private Text mCUnlockLevelLabel_Text;
	private Outline mCUnlockLevelLabel_Outline;
	private GameObject mCUnlockAds;
	private Transform mCUnlockAdsTransform;
	private RectTransform mCUnlockAds_RectTransform;
	private GameObject mCUnlockAdsLabel;
	private Transform mCUnlockAdsLabelTransform;
	private RectTransform mCUnlockAdsLabel_RectTransform;
	private CanvasRenderer mCUnlockAdsLabel_CanvasRenderer;
	private Text mCUnlockAdsLabel_Text;
	private Outline mCUnlockAdsLabel_Outline;
	private GameObject mGotLabel;
	private Transform mGotLabelTransform;
	private RectTransform mGotLabel_RectTransform;
	private CanvasRenderer mGotLabel_CanvasRenderer;
	private Text mGotLabel_Text;
	private Outline mGotLabel_Outline;
	private GameObject mCDiamondBtn;
	private Transform mCDiamondBtnTransform;
	private RectTransform mCDiamondBtn_RectTransform;
	private CanvasRenderer mCDiamondBtn_CanvasRenderer;
	private Image mCDiamondBtn_Image;
	private CustomButton mCDiamondBtn_CustomButton;
	private CanvasGroup mCDiamondBtn_CanvasGroup;
	private GameObject mCDiamondBtnLabel;
	private Transform mCDiamondBtnLabelTransform;
	private RectTransform mCDiamondBtnLabel_RectTransform;
	private CanvasRenderer mCDiamondBtnLabel_CanvasRenderer;
	private Text mCDiamondBtnLabel_Text;
	private Outline mCDiamondBtnLabel_Outline;
	private GameObject mCAdsBtn;
	private Transform mCAdsBtnTransform;
	private RectTransform mCAdsBtn_RectTransform;
	private CanvasRenderer mCAdsBtn_CanvasRenderer;
	private Image mCAdsBtn_Image;
	private CustomButton mCAdsBtn_CustomButton;
	private CanvasGroup mCAdsBtn_CanvasGroup;
	private GameObject mCAdsBtnLabel;
	private Transform mCAdsBtnLabelTransform;
	private RectTransform mCAdsBtnLabel_RectTransform;
	private CanvasRenderer mCAdsBtnLabel_CanvasRenderer;
	private Text mCAdsBtnLabel_Text;
	private Outline mCAdsBtnLabel_Outline;
	private GameObject mCGotBtn;
	private Transform mCGotBtnTransform;
	private RectTransform mCGotBtn_RectTransform;
	private CanvasRenderer mCGotBtn_CanvasRenderer;
	private Image mCGotBtn_Image;
	private CustomButton mCGotBtn_CustomButton;
	private CanvasGroup mCGotBtn_CanvasGroup;
	private GameObject mCGotBtnLabel;
	private Transform mCGotBtnLabelTransform;
	private RectTransform mCGotBtnLabel_RectTransform;
	private CanvasRenderer mCGotBtnLabel_CanvasRenderer;
	private Text mCGotBtnLabel_Text;
	private Outline mCGotBtnLabel_Outline;
	private GameObject mTrialTag;
	private Transform mTrialTagTransform;
	private RectTransform mTrialTag_RectTransform;
	private CanvasRenderer mTrialTag_CanvasRenderer;
	private Image mTrialTag_Image;
	private DG.Tweening.DOTweenAnimation mTrialTag_DOTweenAnimation;
	private GameObject mTrialLabel;
	private Transform mTrialLabelTransform;
	private RectTransform mTrialLabel_RectTransform;
	private CanvasRenderer mTrialLabel_CanvasRenderer;
	private Text mTrialLabel_Text;
	private Outline mTrialLabel_Outline;
	/// <summary>
	/// CarPageLayer is the parent that InitCarPageLayer fills with the left arrow, one dot per car
	/// and the right arrow, in that sibling order.
	/// </summary>
	private GameObject mCarPageLayer;
	private Transform mCarPageLayerTransform;
	private RectTransform mCarPageLayer_RectTransform;
	private HorizontalLayoutGroup mCarPageLayer_HorizontalLayoutGroup;
	private GameObject mPanel;
	private Transform mPanelTransform;
	private RectTransform mPanel_RectTransform;
	private CanvasRenderer mPanel_CanvasRenderer;
	private Image mPanel_Image;
	/// <summary>
	/// Of this 3D group, the shown code uses Cylinder001: Awake stores its local position, and
	/// AddCar pauses and replays its DOTweenAnimation around each car drop.
	/// </summary>
	private GameObject mArt3D;
	private Transform mArt3DTransform;
	private Transform mArt3D_Transform;
	private GameObject mScene;
	private Transform mSceneTransform;
	private Transform mScene_Transform;
	private GameObject mFloor;
	private Transform mFloorTransform;
	private Transform mFloor_Transform;
	private MeshFilter mFloor_MeshFilter;
	private MeshRenderer mFloor_MeshRenderer;
	private GameObject mWalls;
	private Transform mWallsTransform;
	private Transform mWalls_Transform;
	private GameObject mWall;
	private Transform mWallTransform;
	private Transform mWall_Transform;
	private MeshFilter mWall_MeshFilter;
	private MeshRenderer mWall_MeshRenderer;
	private GameObject mSM_Prop_Tire_01;
	private Transform mSM_Prop_Tire_01Transform;
	private Transform mSM_Prop_Tire_01_Transform;
	private MeshFilter mSM_Prop_Tire_01_MeshFilter;
	private MeshRenderer mSM_Prop_Tire_01_MeshRenderer;
	private GameObject mGameObject;
	private Transform mGameObjectTransform;
	private Transform mGameObject_Transform;
	private GameObject mBox002;
	private Transform mBox002Transform;
	private Transform mBox002_Transform;
	private MeshFilter mBox002_MeshFilter;
	private MeshRenderer mBox002_MeshRenderer;
	private GameObject mPartA_attack_1;
	private Transform mPartA_attack_1Transform;
	private Transform mPartA_attack_1_Transform;
	private MeshFilter mPartA_attack_1_MeshFilter;
	private MeshRenderer mPartA_attack_1_MeshRenderer;
	private GameObject mBox001;
	private Transform mBox001Transform;
	private Transform mBox001_Transform;
	private MeshFilter mBox001_MeshFilter;
	private MeshRenderer mBox001_MeshRenderer;
	private GameObject mSM_Prop_Shelf_Preset_01;
	private Transform mSM_Prop_Shelf_Preset_01Transform;
	private Transform mSM_Prop_Shelf_Preset_01_Transform;
	private MeshFilter mSM_Prop_Shelf_Preset_01_MeshFilter;
	private MeshRenderer mSM_Prop_Shelf_Preset_01_MeshRenderer;
	private GameObject mchilun;
	private Transform mchilunTransform;
	private Transform mchilun_Transform;
	private GameObject mchilun01;
	private Transform mchilun01Transform;
	private Transform mchilun01_Transform;
	private MeshFilter mchilun01_MeshFilter;
	private MeshRenderer mchilun01_MeshRenderer;
	private GameObject mchilun02;
	private Transform mchilun02Transform;
	private Transform mchilun02_Transform;
	private MeshFilter mchilun02_MeshFilter;
	private MeshRenderer mchilun02_MeshRenderer;
	private GameObject mdianju;
	private Transform mdianjuTransform;
	private Transform mdianju_Transform;
	private MeshFilter mdianju_MeshFilter;
	private MeshRenderer mdianju_MeshRenderer;
	private GameObject mSciFi_Modular_Storage_Crate_White_01;
	private Transform mSciFi_Modular_Storage_Crate_White_01Transform;
	private Transform mSciFi_Modular_Storage_Crate_White_01_Transform;
	private MeshFilter mSciFi_Modular_Storage_Crate_White_01_MeshFilter;
	private MeshRenderer mSciFi_Modular_Storage_Crate_White_01_MeshRenderer;
	private GameObject mSM_Prop_WoodenPath_01;
	private Transform mSM_Prop_WoodenPath_01Transform;
	private Transform mSM_Prop_WoodenPath_01_Transform;
	private MeshFilter mSM_Prop_WoodenPath_01_MeshFilter;
	private MeshRenderer mSM_Prop_WoodenPath_01_MeshRenderer;
	private GameObject mCylinder001;
	private Transform mCylinder001Transform;
	private Transform mCylinder001_Transform;
	private MeshFilter mCylinder001_MeshFilter;
	private MeshRenderer mCylinder001_MeshRenderer;
	private MeshCollider mCylinder001_MeshCollider;
	/// <summary>
	/// mCar is the CarHost built by AddCar for an open car. AddCar removes it from the CarRoot
	/// GameWorldMap and destroys it before another car is built. Weapon previews, level-ups and
	/// attribute reads all go through it.
	/// </summary>
	private CarHost mCar;
	/// <summary>
	/// mCarDefault is the car_00 placeholder model that AddCar instantiates when the shown car is
	/// not open yet. AddCar destroys it on the next call.
	/// </summary>
	private GameObject mCarDefault;
	/// <summary>
	/// OnCDiamondBtnClicked sets this flag just before calling OnCGotBtnClicked, which reads it to
	/// choose the purchase branch (reset the ad count to 0, track "buy") and then clears it.
	/// </summary>
	bool UnlockCarByDiamond;
	/// <summary>
	/// Stays false until the first LateUpdate, which flips it so that the deferred selection and
	/// page setup run once.
	/// </summary>
	bool UpdateComplete;
	/// <summary>
	/// The Select fields hold the item currently previewed on the car model in each slot. The Equip
	/// fields hold the item saved through CarStuffsHelper. The two differ while the player browses
	/// without equipping.
	/// </summary>
	WeaponItem CurSelectFRItem;
	WeaponItem CurSelectLRItem;
	WeaponItem CurSelectTItem;
	WeaponItem CurEquipFRItem;
	WeaponItem CurEquipLRItem;
	WeaponItem CurEquipTItem;
	/// <summary>
	/// mHostTemplate is looked up by AddCar from the four-digit car key, and mCarTemplate is its
	/// car entry. The unlock checks, name, stars and tracking read them.
	/// </summary>
	CarTemplate mCarTemplate;
	HostTemplate mHostTemplate;
	/// <summary>
	/// Baseline stats captured by ReinitAttributeLayer from mCar. RefreshAttributeLayer compares
	/// the previewed values against them to choose the up or down bar display.
	/// </summary>
	float EquipedHP;
	float EquipedPower;
	/// <summary>
	/// Set in RefreshCarUnlockInfo to AdsPrice times the ads still missing. For example, a price of
	/// 10 with 5 needed and 2 watched gives 30. It keeps its last value in the other unlock states.
	/// </summary>
	int DiamondCost;
	int AdsNeedCount;//广告次数上限
	/// <summary>
	/// Read from CarUnlockHelper.GetAdsCount. When a car is exchanged, OnCGotBtnClicked stores
	/// AdsGotCount minus AdsNeedCount, so 7 watched against 5 needed leaves 2 for the next car.
	/// </summary>
	int AdsGotCount;//已播放的广告次数
	/// <summary>
	/// Recorded on pointer-down and not moved during the drag, so GetOffset measures the whole
	/// distance from the touch start.
	/// </summary>
	float mLastTouchScreenPosX;
	/// <summary>
	/// True only when the car is both open and unlocked. RefreshFlag shows the default slot icons
	/// while it is false.
	/// </summary>
	bool IsUnlockCar;
	bool IsOpenCar;
	/// <summary>
	/// A car index handed over through GameManager.NewOpenCarIndex. A manual page turn clears it,
	/// and the diamond purchase or a successful ad consumes it.
	/// </summary>
	int EnterByLocateCarIndex;

}

// THIS FILE IS AUTO GENERATED //
public partial class CarScene : SceneBase
{

    //LRScrollView | ScrollRectSwapperGrid
    public UnityEngine.UI.Image ccLRScrollView_Image {
	    // Fetches the Image on LRScrollView with GetComponent on first read and returns the cached
	    // reference after that. Unity's overloaded == treats a destroyed component as null, so a
	    // destroyed one is fetched again.
	    get {
		    if(mLRScrollView_Image == null)
		    {
			    mLRScrollView_Image = this.ccLRScrollView.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mLRScrollView_Image;
	    } 
    }

    /// <summary>
    /// Same lazy GetComponent pattern for the Mask. Reading it also resolves ccLRScrollView, which
    /// runs the name search if that node is not cached yet.
    /// </summary>
    public UnityEngine.UI.Mask ccLRScrollView_Mask {
	    get {
		    if(mLRScrollView_Mask == null)
		    {
			    mLRScrollView_Mask = this.ccLRScrollView.GetComponent<UnityEngine.UI.Mask>();
		    }
		    return mLRScrollView_Mask;
	    } 
    }

    /// <summary>
    /// The LR weapon grid. Awake adds every ItemManager wlrInfos entry to it, hooks CreateLRItem to
    /// onCreateCellItem, then calls ExcuteUpdate.
    /// </summary>
    public ScrollRectSwapperGrid ccLRScrollView_ScrollRectSwapperGrid {
	    get {
		    if(mLRScrollView_ScrollRectSwapperGrid == null)
		    {
			    mLRScrollView_ScrollRectSwapperGrid = this.ccLRScrollView.GetComponent<ScrollRectSwapperGrid>();
		    }
		    return mLRScrollView_ScrollRectSwapperGrid;
	    } 
    }


    //LRContent
    public UnityEngine.GameObject ccLRContent { 
	    // Searches for the node named "LRContent" under this object only while the cache is empty
	    // or holds a destroyed object. Unity's bool conversion in !mLRContent covers both cases.
	    get {
		    if(!mLRContent)
		    {
			    mLRContent = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LRContent");
		    }
		    return mLRContent;
	    } 
    }

    /// <summary>
    /// Reads .transform from the ccLRContent property, so the first access may also trigger that
    /// property's name search.
    /// </summary>
    public UnityEngine.Transform ccLRContentTransform { 
	    get {
		    if(!mLRContentTransform)
		    {
			    mLRContentTransform = this.ccLRContent.transform;
		    }
		    return mLRContentTransform;
	    } 
    }

    /// <summary>
    /// RectTransform of LRContent, fetched by GetComponent and cached.
    /// </summary>
    public UnityEngine.RectTransform ccLRContent_RectTransform {
	    get {
		    if(mLRContent_RectTransform == null)
		    {
			    mLRContent_RectTransform = this.ccLRContent.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mLRContent_RectTransform;
	    } 
    }


    //TScrollLayer
    public UnityEngine.GameObject ccTScrollLayer { 
	    // TScrollLayer is the T-slot page. SwitchPages makes it active exactly when PageIndexCur
	    // is 2.
	    get {
		    if(!mTScrollLayer)
		    {
			    mTScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TScrollLayer");
		    }
		    return mTScrollLayer;
	    } 
    }

    /// <summary>
    /// Transform of TScrollLayer, taken from the GameObject property and cached.
    /// </summary>
    public UnityEngine.Transform ccTScrollLayerTransform { 
	    get {
		    if(!mTScrollLayerTransform)
		    {
			    mTScrollLayerTransform = this.ccTScrollLayer.transform;
		    }
		    return mTScrollLayerTransform;
	    } 
    }

    public UnityEngine.RectTransform ccTScrollLayer_RectTransform {
	    get {
		    if(mTScrollLayer_RectTransform == null)
		    {
			    mTScrollLayer_RectTransform = this.ccTScrollLayer.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mTScrollLayer_RectTransform;
	    } 
    }

    /// <summary>
    /// CanvasRenderer of TScrollLayer, fetched once and cached under the same null-check rule as
    /// the other components.
    /// </summary>
    public UnityEngine.CanvasRenderer ccTScrollLayer_CanvasRenderer {
	    get {
		    if(mTScrollLayer_CanvasRenderer == null)
		    {
			    mTScrollLayer_CanvasRenderer = this.ccTScrollLayer.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mTScrollLayer_CanvasRenderer;
	    } 
    }


    //TScrollView | ScrollRectSwapperGrid
    public UnityEngine.GameObject ccTScrollView { 
	    // Looks up the node named "TScrollView". The Transform and component properties below read
	    // from it.
	    get {
		    if(!mTScrollView)
		    {
			    mTScrollView = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TScrollView");
		    }
		    return mTScrollView;
	    } 
    }

    public UnityEngine.Transform ccTScrollViewTransform { 
	    get {
		    if(!mTScrollViewTransform)
		    {
			    mTScrollViewTransform = this.ccTScrollView.transform;
		    }
		    return mTScrollViewTransform;
	    } 
    }

    public UnityEngine.RectTransform ccTScrollView_RectTransform {
	    get {
		    if(mTScrollView_RectTransform == null)
		    {
			    mTScrollView_RectTransform = this.ccTScrollView.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mTScrollView_RectTransform;
	    } 
    }

    /// <summary>
    /// ScrollRect on TScrollView, cached after the first GetComponent.
    /// </summary>
    public UnityEngine.UI.ScrollRect ccTScrollView_ScrollRect {
	    get {
		    if(mTScrollView_ScrollRect == null)
		    {
			    mTScrollView_ScrollRect = this.ccTScrollView.GetComponent<UnityEngine.UI.ScrollRect>();
		    }
		    return mTScrollView_ScrollRect;
	    } 
    }

    public UnityEngine.CanvasRenderer ccTScrollView_CanvasRenderer {
	    get {
		    if(mTScrollView_CanvasRenderer == null)
		    {
			    mTScrollView_CanvasRenderer = this.ccTScrollView.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mTScrollView_CanvasRenderer;
	    } 
    }

    /// <summary>
    /// Image on TScrollView, resolved lazily like the other component accessors.
    /// </summary>
    public UnityEngine.UI.Image ccTScrollView_Image {
	    get {
		    if(mTScrollView_Image == null)
		    {
			    mTScrollView_Image = this.ccTScrollView.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mTScrollView_Image;
	    } 
    }

    /// <summary>
    /// Mask on TScrollView, resolved lazily.
    /// </summary>
    public UnityEngine.UI.Mask ccTScrollView_Mask {
	    get {
		    if(mTScrollView_Mask == null)
		    {
			    mTScrollView_Mask = this.ccTScrollView.GetComponent<UnityEngine.UI.Mask>();
		    }
		    return mTScrollView_Mask;
	    } 
    }

    /// <summary>
    /// The T weapon grid. Awake fills it from ItemManager wtInfos with CreateTItem as its cell
    /// factory.
    /// </summary>
    public ScrollRectSwapperGrid ccTScrollView_ScrollRectSwapperGrid {
	    get {
		    if(mTScrollView_ScrollRectSwapperGrid == null)
		    {
			    mTScrollView_ScrollRectSwapperGrid = this.ccTScrollView.GetComponent<ScrollRectSwapperGrid>();
		    }
		    return mTScrollView_ScrollRectSwapperGrid;
	    } 
    }


    //TContent
    public UnityEngine.GameObject ccTContent { 
	    // Looks up the node named "TContent" under this object on first read.
	    get {
		    if(!mTContent)
		    {
			    mTContent = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TContent");
		    }
		    return mTContent;
	    } 
    }

    public UnityEngine.Transform ccTContentTransform { 
	    get {
		    if(!mTContentTransform)
		    {
			    mTContentTransform = this.ccTContent.transform;
		    }
		    return mTContentTransform;
	    } 
    }

    /// <summary>
    /// RectTransform of TContent, fetched by GetComponent and cached.
    /// </summary>
    public UnityEngine.RectTransform ccTContent_RectTransform {
	    get {
		    if(mTContent_RectTransform == null)
		    {
			    mTContent_RectTransform = this.ccTContent.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mTContent_RectTransform;
	    } 
    }


    //CUnlockLevel
    public UnityEngine.GameObject ccCUnlockLevel { 
	    // CUnlockLevel is the panel RefreshCarUnlockInfo shows for a car that is locked and not
	    // open yet.
	    get {
		    if(!mCUnlockLevel)
		    {
			    mCUnlockLevel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CUnlockLevel");
		    }
		    return mCUnlockLevel;
	    } 
    }

    public UnityEngine.Transform ccCUnlockLevelTransform { 
	    get {
		    if(!mCUnlockLevelTransform)
		    {
			    mCUnlockLevelTransform = this.ccCUnlockLevel.transform;
		    }
		    return mCUnlockLevelTransform;
	    } 
    }

    /// <summary>
    /// RectTransform of CUnlockLevel, cached.
    /// </summary>
    public UnityEngine.RectTransform ccCUnlockLevel_RectTransform {
	    get {
		    if(mCUnlockLevel_RectTransform == null)
		    {
			    mCUnlockLevel_RectTransform = this.ccCUnlockLevel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCUnlockLevel_RectTransform;
	    } 
    }


    //CUnlockLevelLabel
    public UnityEngine.GameObject ccCUnlockLevelLabel { 
	    // Looks up the node named "CUnlockLevelLabel", whose Text is written with the car's
	    // required level.
	    get {
		    if(!mCUnlockLevelLabel)
		    {
			    mCUnlockLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CUnlockLevelLabel");
		    }
		    return mCUnlockLevelLabel;
	    } 
    }

    public UnityEngine.Transform ccCUnlockLevelLabelTransform { 
	    get {
		    if(!mCUnlockLevelLabelTransform)
		    {
			    mCUnlockLevelLabelTransform = this.ccCUnlockLevelLabel.transform;
		    }
		    return mCUnlockLevelLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCUnlockLevelLabel_RectTransform {
	    get {
		    if(mCUnlockLevelLabel_RectTransform == null)
		    {
			    mCUnlockLevelLabel_RectTransform = this.ccCUnlockLevelLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCUnlockLevelLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCUnlockLevelLabel_CanvasRenderer {
	    get {
		    if(mCUnlockLevelLabel_CanvasRenderer == null)
		    {
			    mCUnlockLevelLabel_CanvasRenderer = this.ccCUnlockLevelLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCUnlockLevelLabel_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Text ccCUnlockLevelLabel_Text {
	    get {
		    if(mCUnlockLevelLabel_Text == null)
		    {
			    mCUnlockLevelLabel_Text = this.ccCUnlockLevelLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCUnlockLevelLabel_Text;
	    } 
    }

    /// <summary>
    /// Outline on the level label, fetched lazily.
    /// </summary>
    public UnityEngine.UI.Outline ccCUnlockLevelLabel_Outline {
	    get {
		    if(mCUnlockLevelLabel_Outline == null)
		    {
			    mCUnlockLevelLabel_Outline = this.ccCUnlockLevelLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mCUnlockLevelLabel_Outline;
	    } 
    }


    //CUnlockAds
    public UnityEngine.GameObject ccCUnlockAds { 
	    // CUnlockAds is the panel RefreshCarUnlockInfo shows when a car is open but still locked.
	    get {
		    if(!mCUnlockAds)
		    {
			    mCUnlockAds = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CUnlockAds");
		    }
		    return mCUnlockAds;
	    } 
    }

    public UnityEngine.Transform ccCUnlockAdsTransform { 
	    get {
		    if(!mCUnlockAdsTransform)
		    {
			    mCUnlockAdsTransform = this.ccCUnlockAds.transform;
		    }
		    return mCUnlockAdsTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCUnlockAds_RectTransform {
	    get {
		    if(mCUnlockAds_RectTransform == null)
		    {
			    mCUnlockAds_RectTransform = this.ccCUnlockAds.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCUnlockAds_RectTransform;
	    } 
    }


    //CUnlockAdsLabel
    public UnityEngine.GameObject ccCUnlockAdsLabel { 
	    // CUnlockAdsLabel is visible only while the ad count is still short of the requirement.
	    get {
		    if(!mCUnlockAdsLabel)
		    {
			    mCUnlockAdsLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CUnlockAdsLabel");
		    }
		    return mCUnlockAdsLabel;
	    } 
    }

    public UnityEngine.Transform ccCUnlockAdsLabelTransform { 
	    get {
		    if(!mCUnlockAdsLabelTransform)
		    {
			    mCUnlockAdsLabelTransform = this.ccCUnlockAdsLabel.transform;
		    }
		    return mCUnlockAdsLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCUnlockAdsLabel_RectTransform {
	    get {
		    if(mCUnlockAdsLabel_RectTransform == null)
		    {
			    mCUnlockAdsLabel_RectTransform = this.ccCUnlockAdsLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCUnlockAdsLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCUnlockAdsLabel_CanvasRenderer {
	    get {
		    if(mCUnlockAdsLabel_CanvasRenderer == null)
		    {
			    mCUnlockAdsLabel_CanvasRenderer = this.ccCUnlockAdsLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCUnlockAdsLabel_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Text ccCUnlockAdsLabel_Text {
	    get {
		    if(mCUnlockAdsLabel_Text == null)
		    {
			    mCUnlockAdsLabel_Text = this.ccCUnlockAdsLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCUnlockAdsLabel_Text;
	    } 
    }

    public UnityEngine.UI.Outline ccCUnlockAdsLabel_Outline {
	    get {
		    if(mCUnlockAdsLabel_Outline == null)
		    {
			    mCUnlockAdsLabel_Outline = this.ccCUnlockAdsLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mCUnlockAdsLabel_Outline;
	    } 
    }


    //GotLabel
    public UnityEngine.GameObject ccGotLabel { 
	    // GotLabel replaces CUnlockAdsLabel once enough ads have been counted.
	    get {
		    if(!mGotLabel)
		    {
			    mGotLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GotLabel");
		    }
		    return mGotLabel;
	    } 
    }

    public UnityEngine.Transform ccGotLabelTransform { 
	    get {
		    if(!mGotLabelTransform)
		    {
			    mGotLabelTransform = this.ccGotLabel.transform;
		    }
		    return mGotLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccGotLabel_RectTransform {
	    get {
		    if(mGotLabel_RectTransform == null)
		    {
			    mGotLabel_RectTransform = this.ccGotLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mGotLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccGotLabel_CanvasRenderer {
	    get {
		    if(mGotLabel_CanvasRenderer == null)
		    {
			    mGotLabel_CanvasRenderer = this.ccGotLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mGotLabel_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Text ccGotLabel_Text {
	    get {
		    if(mGotLabel_Text == null)
		    {
			    mGotLabel_Text = this.ccGotLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mGotLabel_Text;
	    } 
    }

    public UnityEngine.UI.Outline ccGotLabel_Outline {
	    get {
		    if(mGotLabel_Outline == null)
		    {
			    mGotLabel_Outline = this.ccGotLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mGotLabel_Outline;
	    } 
    }


    //CDiamondBtn | CustomButton
    public UnityEngine.GameObject ccCDiamondBtn { 
	    // Looks up the diamond purchase button, which is visible only while ads are still missing.
	    get {
		    if(!mCDiamondBtn)
		    {
			    mCDiamondBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CDiamondBtn");
		    }
		    return mCDiamondBtn;
	    } 
    }

    public UnityEngine.Transform ccCDiamondBtnTransform { 
	    get {
		    if(!mCDiamondBtnTransform)
		    {
			    mCDiamondBtnTransform = this.ccCDiamondBtn.transform;
		    }
		    return mCDiamondBtnTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCDiamondBtn_RectTransform {
	    get {
		    if(mCDiamondBtn_RectTransform == null)
		    {
			    mCDiamondBtn_RectTransform = this.ccCDiamondBtn.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCDiamondBtn_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCDiamondBtn_CanvasRenderer {
	    get {
		    if(mCDiamondBtn_CanvasRenderer == null)
		    {
			    mCDiamondBtn_CanvasRenderer = this.ccCDiamondBtn.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCDiamondBtn_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Image ccCDiamondBtn_Image {
	    get {
		    if(mCDiamondBtn_Image == null)
		    {
			    mCDiamondBtn_Image = this.ccCDiamondBtn.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mCDiamondBtn_Image;
	    } 
    }

    /// <summary>
    /// This CustomButton's onClick is bound to OnCDiamondBtnClicked in Awake.
    /// </summary>
    public CustomButton ccCDiamondBtn_CustomButton {
	    get {
		    if(mCDiamondBtn_CustomButton == null)
		    {
			    mCDiamondBtn_CustomButton = this.ccCDiamondBtn.GetComponent<CustomButton>();
		    }
		    return mCDiamondBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// CanvasGroup on CDiamondBtn, fetched once.
    /// </summary>
    public UnityEngine.CanvasGroup ccCDiamondBtn_CanvasGroup {
	    get {
		    if(mCDiamondBtn_CanvasGroup == null)
		    {
			    mCDiamondBtn_CanvasGroup = this.ccCDiamondBtn.GetComponent<UnityEngine.CanvasGroup>();
		    }
		    return mCDiamondBtn_CanvasGroup;
	    } 
    }


    //CDiamondBtnLabel
    public UnityEngine.GameObject ccCDiamondBtnLabel { 
	    // Looks up the node named "CDiamondBtnLabel".
	    get {
		    if(!mCDiamondBtnLabel)
		    {
			    mCDiamondBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CDiamondBtnLabel");
		    }
		    return mCDiamondBtnLabel;
	    } 
    }

    public UnityEngine.Transform ccCDiamondBtnLabelTransform { 
	    get {
		    if(!mCDiamondBtnLabelTransform)
		    {
			    mCDiamondBtnLabelTransform = this.ccCDiamondBtnLabel.transform;
		    }
		    return mCDiamondBtnLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCDiamondBtnLabel_RectTransform {
	    get {
		    if(mCDiamondBtnLabel_RectTransform == null)
		    {
			    mCDiamondBtnLabel_RectTransform = this.ccCDiamondBtnLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCDiamondBtnLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCDiamondBtnLabel_CanvasRenderer {
	    get {
		    if(mCDiamondBtnLabel_CanvasRenderer == null)
		    {
			    mCDiamondBtnLabel_CanvasRenderer = this.ccCDiamondBtnLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCDiamondBtnLabel_CanvasRenderer;
	    } 
    }

    /// <summary>
    /// Shows DiamondCost as a plain number, written by RefreshCarUnlockInfo.
    /// </summary>
    public UnityEngine.UI.Text ccCDiamondBtnLabel_Text {
	    get {
		    if(mCDiamondBtnLabel_Text == null)
		    {
			    mCDiamondBtnLabel_Text = this.ccCDiamondBtnLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCDiamondBtnLabel_Text;
	    } 
    }

    public UnityEngine.UI.Outline ccCDiamondBtnLabel_Outline {
	    get {
		    if(mCDiamondBtnLabel_Outline == null)
		    {
			    mCDiamondBtnLabel_Outline = this.ccCDiamondBtnLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mCDiamondBtnLabel_Outline;
	    } 
    }


    //CAdsBtn | CustomButton
    public UnityEngine.GameObject ccCAdsBtn { 
	    // Looks up the ad button. It shares visibility with the diamond button.
	    get {
		    if(!mCAdsBtn)
		    {
			    mCAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CAdsBtn");
		    }
		    return mCAdsBtn;
	    } 
    }

    public UnityEngine.Transform ccCAdsBtnTransform { 
	    get {
		    if(!mCAdsBtnTransform)
		    {
			    mCAdsBtnTransform = this.ccCAdsBtn.transform;
		    }
		    return mCAdsBtnTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCAdsBtn_RectTransform {
	    get {
		    if(mCAdsBtn_RectTransform == null)
		    {
			    mCAdsBtn_RectTransform = this.ccCAdsBtn.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCAdsBtn_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCAdsBtn_CanvasRenderer {
	    get {
		    if(mCAdsBtn_CanvasRenderer == null)
		    {
			    mCAdsBtn_CanvasRenderer = this.ccCAdsBtn.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCAdsBtn_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Image ccCAdsBtn_Image {
	    get {
		    if(mCAdsBtn_Image == null)
		    {
			    mCAdsBtn_Image = this.ccCAdsBtn.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mCAdsBtn_Image;
	    } 
    }

    /// <summary>
    /// Bound to onCAdsBtnClicked in Awake. StartTrackState is called on it each time the ads-short
    /// state is drawn.
    /// </summary>
    public CustomButton ccCAdsBtn_CustomButton {
	    get {
		    if(mCAdsBtn_CustomButton == null)
		    {
			    mCAdsBtn_CustomButton = this.ccCAdsBtn.GetComponent<CustomButton>();
		    }
		    return mCAdsBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// CanvasGroup on CAdsBtn, cached.
    /// </summary>
    public UnityEngine.CanvasGroup ccCAdsBtn_CanvasGroup {
	    get {
		    if(mCAdsBtn_CanvasGroup == null)
		    {
			    mCAdsBtn_CanvasGroup = this.ccCAdsBtn.GetComponent<UnityEngine.CanvasGroup>();
		    }
		    return mCAdsBtn_CanvasGroup;
	    } 
    }


    //CAdsBtnLabel
    public UnityEngine.GameObject ccCAdsBtnLabel { 
	    // Looks up the node named "CAdsBtnLabel".
	    get {
		    if(!mCAdsBtnLabel)
		    {
			    mCAdsBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CAdsBtnLabel");
		    }
		    return mCAdsBtnLabel;
	    } 
    }

    public UnityEngine.Transform ccCAdsBtnLabelTransform { 
	    get {
		    if(!mCAdsBtnLabelTransform)
		    {
			    mCAdsBtnLabelTransform = this.ccCAdsBtnLabel.transform;
		    }
		    return mCAdsBtnLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCAdsBtnLabel_RectTransform {
	    get {
		    if(mCAdsBtnLabel_RectTransform == null)
		    {
			    mCAdsBtnLabel_RectTransform = this.ccCAdsBtnLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCAdsBtnLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCAdsBtnLabel_CanvasRenderer {
	    get {
		    if(mCAdsBtnLabel_CanvasRenderer == null)
		    {
			    mCAdsBtnLabel_CanvasRenderer = this.ccCAdsBtnLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCAdsBtnLabel_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Text ccCAdsBtnLabel_Text {
	    get {
		    if(mCAdsBtnLabel_Text == null)
		    {
			    mCAdsBtnLabel_Text = this.ccCAdsBtnLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCAdsBtnLabel_Text;
	    } 
    }

    public UnityEngine.UI.Outline ccCAdsBtnLabel_Outline {
	    get {
		    if(mCAdsBtnLabel_Outline == null)
		    {
			    mCAdsBtnLabel_Outline = this.ccCAdsBtnLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mCAdsBtnLabel_Outline;
	    } 
    }


    //CGotBtn | CustomButton
    public UnityEngine.GameObject ccCGotBtn { 
	    // Looks up the exchange button, shown only when AdsGotCount has reached AdsNeedCount.
	    get {
		    if(!mCGotBtn)
		    {
			    mCGotBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CGotBtn");
		    }
		    return mCGotBtn;
	    } 
    }

    public UnityEngine.Transform ccCGotBtnTransform { 
	    get {
		    if(!mCGotBtnTransform)
		    {
			    mCGotBtnTransform = this.ccCGotBtn.transform;
		    }
		    return mCGotBtnTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCGotBtn_RectTransform {
	    get {
		    if(mCGotBtn_RectTransform == null)
		    {
			    mCGotBtn_RectTransform = this.ccCGotBtn.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCGotBtn_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCGotBtn_CanvasRenderer {
	    get {
		    if(mCGotBtn_CanvasRenderer == null)
		    {
			    mCGotBtn_CanvasRenderer = this.ccCGotBtn.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCGotBtn_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Image ccCGotBtn_Image {
	    get {
		    if(mCGotBtn_Image == null)
		    {
			    mCGotBtn_Image = this.ccCGotBtn.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mCGotBtn_Image;
	    } 
    }

    /// <summary>
    /// Bound to OnCGotBtnClicked in Awake. The diamond purchase also calls that handler directly.
    /// </summary>
    public CustomButton ccCGotBtn_CustomButton {
	    get {
		    if(mCGotBtn_CustomButton == null)
		    {
			    mCGotBtn_CustomButton = this.ccCGotBtn.GetComponent<CustomButton>();
		    }
		    return mCGotBtn_CustomButton;
	    } 
    }

    public UnityEngine.CanvasGroup ccCGotBtn_CanvasGroup {
	    get {
		    if(mCGotBtn_CanvasGroup == null)
		    {
			    mCGotBtn_CanvasGroup = this.ccCGotBtn.GetComponent<UnityEngine.CanvasGroup>();
		    }
		    return mCGotBtn_CanvasGroup;
	    } 
    }


    //CGotBtnLabel
    public UnityEngine.GameObject ccCGotBtnLabel { 
	    // Looks up the node named "CGotBtnLabel".
	    get {
		    if(!mCGotBtnLabel)
		    {
			    mCGotBtnLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CGotBtnLabel");
		    }
		    return mCGotBtnLabel;
	    } 
    }

    public UnityEngine.Transform ccCGotBtnLabelTransform { 
	    get {
		    if(!mCGotBtnLabelTransform)
		    {
			    mCGotBtnLabelTransform = this.ccCGotBtnLabel.transform;
		    }
		    return mCGotBtnLabelTransform;
	    } 
    }

    public UnityEngine.RectTransform ccCGotBtnLabel_RectTransform {
	    get {
		    if(mCGotBtnLabel_RectTransform == null)
		    {
			    mCGotBtnLabel_RectTransform = this.ccCGotBtnLabel.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mCGotBtnLabel_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccCGotBtnLabel_CanvasRenderer {
	    get {
		    if(mCGotBtnLabel_CanvasRenderer == null)
		    {
			    mCGotBtnLabel_CanvasRenderer = this.ccCGotBtnLabel.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mCGotBtnLabel_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Text ccCGotBtnLabel_Text {
	    get {
		    if(mCGotBtnLabel_Text == null)
		    {
			    mCGotBtnLabel_Text = this.ccCGotBtnLabel.GetComponent<UnityEngine.UI.Text>();
		    }
		    return mCGotBtnLabel_Text;
	    } 
    }

    public UnityEngine.UI.Outline ccCGotBtnLabel_Outline {
	    get {
		    if(mCGotBtnLabel_Outline == null)
		    {
			    mCGotBtnLabel_Outline = this.ccCGotBtnLabel.GetComponent<UnityEngine.UI.Outline>();
		    }
		    return mCGotBtnLabel_Outline;
	    } 
    }


    //TrialTag
    public UnityEngine.GameObject ccTrialTag { 
	    // Looks up the node named "TrialTag" under this object on first read.
	    get {
		    if(!mTrialTag)
		    {
			    mTrialTag = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TrialTag");
		    }
		    return mTrialTag;
	    } 
    }

    public UnityEngine.Transform ccTrialTagTransform { 
	    get {
		    if(!mTrialTagTransform)
		    {
			    mTrialTagTransform = this.ccTrialTag.transform;
		    }
		    return mTrialTagTransform;
	    } 
    }

    public UnityEngine.RectTransform ccTrialTag_RectTransform {
	    get {
		    if(mTrialTag_RectTransform == null)
		    {
			    mTrialTag_RectTransform = this.ccTrialTag.GetComponent<UnityEngine.RectTransform>();
		    }
		    return mTrialTag_RectTransform;
	    } 
    }

    public UnityEngine.CanvasRenderer ccTrialTag_CanvasRenderer {
	    get {
		    if(mTrialTag_CanvasRenderer == null)
		    {
			    mTrialTag_CanvasRenderer = this.ccTrialTag.GetComponent<UnityEngine.CanvasRenderer>();
		    }
		    return mTrialTag_CanvasRenderer;
	    } 
    }

    public UnityEngine.UI.Image ccTrialTag_Image {
	    get {
		    if(mTrialTag_Image == null)
		    {
			    mTrialTag_Image = this.ccTrialTag.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mTrialTag_Image;
	    } 
    }

    /// <summary>
    /// DOTweenAnimation here is the DG.Tweening type brought in by the using directive, the same
    /// type as the fully qualified field it fills.
    /// </summary>
    public DOTweenAnimation ccTrialTag_DOTweenAnimation {
	    get {
		    if(mTrialTag_DOTweenAnimation == null)
		    {
			    mTrialTag_DOTweenAnimation = this.ccTrialTag.GetComponent<DOTweenAnimation>();
		    }
		    return mTrialTag_DOTweenAnimation;
	    } 
    }


    //TrialLabel
    public UnityEngine.GameObject ccTrialLabel { 
	    // Looks up the node named "TrialLabel". Its Text is reached through ccTrialLabel_Text.
	    get {
		    if(!mTrialLabel)
		    {
			    mTrialLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TrialLabel");
		    }
		    return mTrialLabel;
	    } 
    }
}

//此场景显示车的信息，可供玩家自由选择车的配置（如：武器、子弹等）
public partial class CarScene : SceneBase
{
    /// <summary>
    /// Read from GlobalTemplate "CarCount". Car indices run from 1 to this value, and
    /// InitCarPageLayer creates that many page dots.
    /// </summary>
    int mCarCount;
    /// <summary>
    /// Written to CarIndexHelper.SetUsed whenever the shown car turns out to be unlocked.
    /// </summary>
    int mTrueUseIndex;//实际使用的编号
    /// <summary>
    /// 1-based and clamped to 1..mCarCount by ChangeCarPage. AddCar formats it with four digits for
    /// the HostTemplate key.
    /// </summary>
    int mShowCarIndex;//显示的编号
    /// <summary>
    /// Dot i stands for car i + 1. RefreshCarPageLayer toggles each dot's "cover" child.
    /// </summary>
    List<Image> mCarPageIndexImages = new List<Image>();//底部页码
    /// <summary>
    /// Arrow buttons placed on either side of the dots. RefreshCarPageLayer hides the one that
    /// would lead past the first or last car.
    /// </summary>
    GameObject LeftArrow;
    GameObject RightArrow;
    /// <summary>
    /// Each list collects every WeaponItem the matching grid's cell factory has created.
    /// FindDefaultSelectedItem and RefreshPanel iterate them.
    /// </summary>
    List<WeaponItem> FRItems = new List<WeaponItem>();
    List<WeaponItem> LRItems = new List<WeaponItem>();
    List<WeaponItem> TItems = new List<WeaponItem>();
    /// <summary>
    /// Cached DOTweenAnimation of Cylinder001, paused and played again by AddCar around each drop.
    /// </summary>
    DOTweenAnimation mCylinder001_DOTweenAnimation = null; public DOTweenAnimation ccCylinder001_DOTweenAnimation { get { if (mCylinder001_DOTweenAnimation == null) { mCylinder001_DOTweenAnimation = ccCylinder001.GetComponent<DOTweenAnimation>(); } return mCylinder001_DOTweenAnimation; } }
    /// <summary>
    /// Looks up the node named "MainCamera" under this object. The transform and Camera accessors
    /// that follow read from it.
    /// </summary>
    GameObject mMainCamera = null; public GameObject ccMainCamera { get { if (!mMainCamera) { mMainCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MainCamera"); } return mMainCamera; } }
    Transform mMainCameraTransform = null; public Transform ccMainCameraTransform { get { if (!mMainCameraTransform) { mMainCameraTransform = ccMainCamera.transform; } return mMainCameraTransform; } }
    Transform mMainCamera_Transform = null; public Transform ccMainCamera_Transform { get { if (mMainCamera_Transform == null) { mMainCamera_Transform = ccMainCamera.GetComponent<Transform>(); } return mMainCamera_Transform; } }
    Camera mMainCamera_Camera = null; public Camera ccMainCamera_Camera { get { if (mMainCamera_Camera == null) { mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); } return mMainCamera_Camera; } }
    /// <summary>
    /// CarRoot is the parent of every car model. Its GameWorldMap is handed to CarHost.Create and
    /// RemoveCar, and its DOTweenAnimation is restarted after each drop.
    /// </summary>
    GameObject mCarRoot = null; public GameObject ccCarRoot { get { if (!mCarRoot) { mCarRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CarRoot"); } return mCarRoot; } }
    Transform mCarRootTransform = null; public Transform ccCarRootTransform { get { if (!mCarRootTransform) { mCarRootTransform = ccCarRoot.transform; } return mCarRootTransform; } }
    Transform mCarRoot_Transform = null; public Transform ccCarRoot_Transform { get { if (mCarRoot_Transform == null) { mCarRoot_Transform = ccCarRoot.GetComponent<Transform>(); } return mCarRoot_Transform; } }
    GameWorldMap mCarRoot_GameWorldMap = null; public GameWorldMap ccCarRoot_GameWorldMap { get { if (mCarRoot_GameWorldMap == null) { mCarRoot_GameWorldMap = ccCarRoot.GetComponent<GameWorldMap>(); } return mCarRoot_GameWorldMap; } }
    DOTweenAnimation mCarRoot_DOTweenAnimation = null; public DOTweenAnimation ccCarRoot_DOTweenAnimation { get { if (mCarRoot_DOTweenAnimation == null) { mCarRoot_DOTweenAnimation = ccCarRoot.GetComponent<DOTweenAnimation>(); } return mCarRoot_DOTweenAnimation; } }
    /// <summary>
    /// ParticlePos marks where WeaponLevelUpCallback plays the "levelup" effect.
    /// </summary>
    GameObject mParticlePos = null; public GameObject ccParticlePos { get { if (!mParticlePos) { mParticlePos = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ParticlePos"); } return mParticlePos; } }
    Transform mParticlePosTransform = null; public Transform ccParticlePosTransform { get { if (!mParticlePosTransform) { mParticlePosTransform = ccParticlePos.transform; } return mParticlePosTransform; } }
    Transform mParticlePos_Transform = null; public Transform ccParticlePos_Transform { get { if (mParticlePos_Transform == null) { mParticlePos_Transform = ccParticlePos.GetComponent<Transform>(); } return mParticlePos_Transform; } }
    /// <summary>
    /// Looks up the node named "EventSystem". Its EventSystem and StandaloneInputModule components
    /// are reachable through the accessors below.
    /// </summary>
    GameObject mEventSystem = null; public GameObject ccEventSystem { get { if (!mEventSystem) { mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EventSystem"); } return mEventSystem; } }
    Transform mEventSystemTransform = null; public Transform ccEventSystemTransform { get { if (!mEventSystemTransform) { mEventSystemTransform = ccEventSystem.transform; } return mEventSystemTransform; } }
    Transform mEventSystem_Transform = null; public Transform ccEventSystem_Transform { get { if (mEventSystem_Transform == null) { mEventSystem_Transform = ccEventSystem.GetComponent<Transform>(); } return mEventSystem_Transform; } }
    EventSystem mEventSystem_EventSystem = null; public EventSystem ccEventSystem_EventSystem { get { if (mEventSystem_EventSystem == null) { mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>(); } return mEventSystem_EventSystem; } }
    StandaloneInputModule mEventSystem_StandaloneInputModule = null; public StandaloneInputModule ccEventSystem_StandaloneInputModule { get { if (mEventSystem_StandaloneInputModule == null) { mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>(); } return mEventSystem_StandaloneInputModule; } }

    protected override void Awake()
    {
        // base.Awake runs first so that SceneBase setup is done before this scene registers itself
        // with GameManager.
        base.Awake();
        // Registers this screen as the active car scene and clears the game scene reference.
        GameManager.getInstance().SetCarScene(this);
        GameManager.getInstance().SetGameScene(null);
        // Stops every playing sound effect before the background track starts.
        SampleSound2D.StopAllEffect();
        SampleSound2D.PlayBackground("1001", 1f, 1f);//进来都播放界面1的背景音乐【车】
        // Localizes every Text whose object name starts with "@" by using that name as the
        // StringTemplate key; for example, a Text named "@2007" receives
        // StringTemplate.Tem("@2007").text. GetComponentsInChildren without includeInactive skips
        // Texts on inactive objects.
        Text[] textArr = GetComponentsInChildren<Text>();
        for (int i = 0; i < textArr.Length; i++)
        {
            if (textArr[i].name.StartsWith("@"))
            {
                textArr[i].text = StringTemplate.Tem(textArr[i].name).text;
            }
        }
        // CarRootPosition is the home point that swipes offset from and that OnTouchScreenEnd and
        // ChangeCarPage return to. Both positions are captured before anything moves.
        StateSavePosition = ccCylinder001Transform.localPosition;
        CarRootPosition = ccCarRootTransform.localPosition;
        // These maxima are the denominators of every bar fill; for example, an HP of 300 against a
        // maximum of 1000 fills 0.3.
        AttributeMaxHP = GlobalTemplate.Tem("AttributeMaxHP").value;
        AttributeMaxPower = GlobalTemplate.Tem("AttributeMaxPower").value;
        mCarCount = (int)GlobalTemplate.Tem("CarCount").value;//车辆个数
        // Only pointer-down is subscribed here. OnTouchScreenBegin attaches the drag and
        // pointer-up handlers for each new touch.
        ccFullScreenEvent_UGUIEvent.onPointerDown += OnTouchScreenBegin;
        // Each tab and action button is bound to its handler once, here.
        ccFRBtn_CustomButton.onClick += OnFRBtnClicked;
        ccLRBtn_CustomButton.onClick += OnLRBtnClicked;
        ccTBtn_CustomButton.onClick += OnTBtnClicked;
        ccBackBtn_CustomButton.onClick += OnBackBtnClicked;
        ccCDiamondBtn_CustomButton.onClick += OnCDiamondBtnClicked;
        ccCAdsBtn_CustomButton.onClick += onCAdsBtnClicked;
        ccCGotBtn_CustomButton.onClick += OnCGotBtnClicked;
        // The three attribute captions come from fixed StringTemplate keys.
        ccGSNameLabel_Text.text = StringTemplate.Tem("@2007").text;
        ccHPNameLabel_Text.text = StringTemplate.Tem("@2008").text;
        ccStarLabel_Text.text = StringTemplate.Tem("@2009").text;
        RefreshCurrencyCount();
        PageIndexCur = 1;//初始化、默认进来显示的是【1左右装备】界面
        PageIndexPre = 1;
        // For each grid, the info list is added first, then the cell factory is attached, then
        // ExcuteUpdate runs. Any cell the grid builds after that goes through Create*Item and
        // lands in FRItems, LRItems or TItems.
        foreach (var info in ItemManager.Instance.wfrInfos)
            ccFRScrollView_ScrollRectSwapperGrid.Add(info, true);
        ccFRScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateFRItem;
        ccFRScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        // The LR grid is filled from wlrInfos with the same steps.
        foreach (var info in ItemManager.Instance.wlrInfos)
            ccLRScrollView_ScrollRectSwapperGrid.Add(info, true);
        ccLRScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateLRItem;
        ccLRScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        // The T grid is filled from wtInfos with the same steps.
        foreach (var info in ItemManager.Instance.wtInfos)
            ccTScrollView_ScrollRectSwapperGrid.Add(info, true);
        ccTScrollView_ScrollRectSwapperGrid.onCreateCellItem += CreateTItem;
        ccTScrollView_ScrollRectSwapperGrid.ExcuteUpdate();
        // The saved car index is the default car to show.
        mTrueUseIndex = CarIndexHelper.GetUsed(false);
        // A positive NewOpenCarIndex overrides the saved index. It is reset to 0 here so that it
        // applies to a single entry only.
        if (GameManager.getInstance().NewOpenCarIndex > 0)
        {
            EnterByLocateCarIndex = GameManager.getInstance().NewOpenCarIndex;//买新车时，进入的车编号，非试用
            mShowCarIndex = EnterByLocateCarIndex;
            GameManager.getInstance().NewOpenCarIndex = 0;
        }
        else
            mShowCarIndex = mTrueUseIndex;
        // A pending weapon trial opens the page of its slot: slot 0 opens page 3 (FR), slot 1
        // opens page 1 (LR) and slot 2 opens page 2 (T). Any other slot keeps page 1. The request
        // is cleared afterwards.
        if (GameManager.getInstance().NewWeaponTrial != null)
        {
            if (GameManager.getInstance().NewWeaponTrial.Slot == 0)
                PageIndexCur = 3;
            else if (GameManager.getInstance().NewWeaponTrial.Slot == 1)
                PageIndexCur = 1;
            else if (GameManager.getInstance().NewWeaponTrial.Slot == 2)
                PageIndexCur = 2;
            GameManager.getInstance().NewWeaponTrial = null;
        }
        // The arrows and dots must exist before RefreshCarPageLayer reads them. AddCar(false)
        // builds the model without drop effects, and selection waits for LateUpdate.
        InitCarPageLayer();
        RefreshCarPageLayer(false);
        AddCar(false);
        // Shows the banner ad once setup is complete.
        GameManager.getInstance().ShowBanner();
    }

    //初始化，构建箭头、页索引点、按钮
    void InitCarPageLayer()
    {
        // Instantiation order sets the sibling order: left arrow, mCarCount dots, then right
        // arrow. Both arrows share one prefab and differ only in sprite and handler.
        LeftArrow = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageArrow", ccCarPageLayerTransform);
        LeftArrow.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_slide_left");
        LeftArrow.GetComponent<CustomButton>().onClick += OnLeftArrowClicked;
        Image tImg = null;
        // One dot per car, added to mCarPageIndexImages in the same order as the car indices.
        for (int i = 0; i < mCarCount; i++)
        {
            tImg = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageIndex", ccCarPageLayerTransform).GetComponent<Image>();
            mCarPageIndexImages.Add(tImg);
        }
        RightArrow = YHUtils.Instantiate("UI/Prefabs/CarScene/CarPageArrow", ccCarPageLayerTransform);
        RightArrow.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_slide_right");
        RightArrow.GetComponent<CustomButton>().onClick += OnRightArrowClicked;
    }

    //初始化、重置、切换车辆时会调用
    void RefreshCarPageLayer(bool isManual)
    {
        // Only the dot for the shown car shows its cover; for example, mShowCarIndex 3 activates
        // the cover on the third dot.
        for (int i = 0; i < mCarPageIndexImages.Count; i++)
        {
            YHUtils.FindGameObjectByName(mCarPageIndexImages[i].gameObject, "cover").SetActive(mShowCarIndex == i + 1);
        }
        // A hidden arrow gets alpha 0 and loses raycastTarget, so it cannot be tapped. At index 1
        // the left arrow goes away, and at mCarCount the right one does.
        LeftArrow.GetComponent<CanvasGroup>().alpha = mShowCarIndex > 1 ? 1 : 0;
        LeftArrow.GetComponent<Image>().raycastTarget = mShowCarIndex > 1;
        RightArrow.GetComponent<CanvasGroup>().alpha = mShowCarIndex < mCarCount ? 1 : 0;
        RightArrow.GetComponent<Image>().raycastTarget = mShowCarIndex < mCarCount;
        // A manual page turn drops the car index the scene was entered for, so a later purchase or
        // ad no longer targets it.
        if (isManual && EnterByLocateCarIndex > 0)
        {
            EnterByLocateCarIndex = 0;
        }
    }

    /// <summary>
    /// The decrement is not bounded here; ChangeCarPage clamps the value.
    /// </summary>
    void OnLeftArrowClicked()
    {
        mShowCarIndex--;
        ChangeCarPage();
    }

    /// <summary>
    /// As with the left arrow, the upper bound is enforced in ChangeCarPage.
    /// </summary>
    void OnRightArrowClicked()
    {
        mShowCarIndex++;
        ChangeCarPage();
    }

    /// <summary>
    /// Cell factory for the FR grid: creates a WeaponItem owned by this scene, binds its select,
    /// equip and level-up callbacks, records it in FRItems and returns its GameObject to the grid.
    /// </summary>
    GameObject CreateFRItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        FRItems.Add(item);
        return item.gameObject;
    }

    /// <summary>
    /// Cell factory for the LR grid. It follows the same steps and records the item in LRItems.
    /// </summary>
    GameObject CreateLRItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        LRItems.Add(item);
        return item.gameObject;
    }

    /// <summary>
    /// Cell factory for the T grid. It follows the same steps and records the item in TItems.
    /// </summary>
    GameObject CreateTItem()
    {
        WeaponItem item = WeaponItem.Create(this);
        item.SelecteCallback += OnWeaponItemSelected;//选择
        item.EquipCallback += OnWeaponItemEquiped;//装备
        item.LevelUpCallback += WeaponLevelUpCallback;//升级
        TItems.Add(item);
        return item.gameObject;
    }

    //显示武器标记
    void RefreshFlag(WeaponItem item, string name)
    {
        // The flag node is named from the slot type, so "LR" finds "LRFlag" under TopLayer.
        // Callers pass either the item's mType or a literal fallback.
        var flagObj = YHUtils.FindGameObjectByName(ccTopLayer, string.Format("{0}Flag", name));
        var sIcon = YHUtils.FindGameObjectByName(flagObj, "Icon");
        var sDefaultIcon = YHUtils.FindGameObjectByName(flagObj, "DefaultIcon");
        // The default icon is shown when there is no item (Unity's !item also covers a destroyed
        // one) or when the car is locked.
        bool showDefault = (!item || !IsUnlockCar);
        sDefaultIcon.SetActive(showDefault);
        sIcon.SetActive(!showDefault);
        if (!showDefault)
        {
            sIcon.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, item.IconName);//显示武器图标
        }
    }

    //默认装备
    void FindDefaultSelectedItem(bool refreshAll)
    {
        // refreshAll is true on a car change and after an unlock, and false on the first
        // LateUpdate. When true, the old selections are cleared so that nothing from the previous
        // car stays highlighted.
        if (refreshAll)
        {
            //换车的时候会调用
            //取消选中状态
            if (CurSelectFRItem) CurSelectFRItem.SetSelected(false);
            if (CurSelectLRItem) CurSelectLRItem.SetSelected(false);
            if (CurSelectTItem) CurSelectTItem.SetSelected(false);
            CurSelectFRItem = null;
            CurSelectLRItem = null;
            CurSelectTItem = null;
            CurEquipFRItem = null;
            CurEquipLRItem = null;
            CurEquipTItem = null;
        }
        // Each item is refreshed before its IsEquip is read. If several items report IsEquip, each
        // one is marked selected and the last in list order ends up in both Cur fields.
        for (int i = 0; i < FRItems.Count; i++)
        {
            if (refreshAll)
            {
                FRItems[i].RefreshItem();
            }
            if (FRItems[i].IsEquip)
            {
                CurSelectFRItem = FRItems[i];
                CurEquipFRItem = FRItems[i];
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
        }
        // Same scan for the LR items.
        for (int i = 0; i < LRItems.Count; i++)
        {
            if (refreshAll)
            {
                LRItems[i].RefreshItem();
            }
            if (LRItems[i].IsEquip)
            {
                CurSelectLRItem = LRItems[i];
                CurEquipLRItem = LRItems[i];
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
        }
        // Same scan for the T items.
        for (int i = 0; i < TItems.Count; i++)
        {
            if (refreshAll)
            {
                TItems[i].RefreshItem();
            }
            if (TItems[i].IsEquip)
            {
                CurSelectTItem = TItems[i];
                CurEquipTItem = TItems[i];
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
        }
        // When a slot has nothing equipped, the literal type keeps the flag lookup working, and
        // RefreshFlag then shows that flag's default icon.
        RefreshFlag(CurEquipFRItem, CurEquipFRItem ? CurEquipFRItem.mType : "FR");
        RefreshFlag(CurEquipLRItem, CurEquipLRItem ? CurEquipLRItem.mType : "LR");
        RefreshFlag(CurEquipTItem, CurEquipTItem ? CurEquipTItem.mType : "T");
    }

    //选中一个武器(回调)
    void OnWeaponItemSelected(WeaponItem item, string type, bool needSound)
    {
        // The type string chooses the slot. An unmatched type changes no selection and only runs
        // RefreshAttributeLayer.
        if (type == "FR")
        {
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            // The previous selection is unselected and redrawn before the new item takes its
            // place. Selecting the same item again turns it off and then on.
            if (CurSelectFRItem)
            {
                CurSelectFRItem.SetSelected(false);
                CurSelectFRItem.RefreshItem();
                CurSelectFRItem = item;
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
            else
            {
                CurSelectFRItem = item;
                CurSelectFRItem.SetSelected(true);
                CurSelectFRItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectFRItem.mIndex, CurSelectFRItem.mType);//刷新武器
        }
        else if (type == "LR")
        {
            // The LR branch follows the same steps with CurSelectLRItem.
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            if (CurSelectLRItem)
            {
                CurSelectLRItem.SetSelected(false);
                CurSelectLRItem.RefreshItem();
                CurSelectLRItem = item;
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
            else
            {
                CurSelectLRItem = item;
                CurSelectLRItem.SetSelected(true);
                CurSelectLRItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectLRItem.mIndex, CurSelectLRItem.mType);//刷新武器
        }
        else if (type == "T")
        {
            // The T branch follows the same steps with CurSelectTItem.
            if (needSound)
            {
                SampleSound2D.PlayEffect("1011");
            }
            if (CurSelectTItem)
            {
                CurSelectTItem.SetSelected(false);
                CurSelectTItem.RefreshItem();
                CurSelectTItem = item;
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
            else
            {
                CurSelectTItem = item;
                CurSelectTItem.SetSelected(true);
                CurSelectTItem.RefreshItem();
            }
            mCar.RefreshWeapon(CurSelectTItem.mIndex, CurSelectTItem.mType);//刷新武器
        }
        // Compares the car's stats with the new weapon against the equipped baseline; the baseline
        // itself is not changed.
        RefreshAttributeLayer();
    }

    //装备武器(回调)
    void OnWeaponItemEquiped(WeaponItem item, string type, bool needSound)
    {
        // With needSound, "1011_b" plays first and "1011" plays at the end.
        if (needSound)
        {
            SampleSound2D.PlayEffect("1011_b");
        }
        if (type == "FR")
        {
            // The choice is saved through CarStuffsHelper before the old and new items redraw, so
            // both redraw against the saved state.
            CarStuffsHelper.SetUsedFR(item.mIndex);
            if (CurEquipFRItem) CurEquipFRItem.RefreshItem();
            CurEquipFRItem = item;
            CurEquipFRItem.RefreshItem();
            RefreshFlag(CurEquipFRItem, CurEquipFRItem.mType);
        }
        else if (type == "LR")
        {
            CarStuffsHelper.SetUsedLR(item.mIndex);
            if (CurEquipLRItem) CurEquipLRItem.RefreshItem();
            CurEquipLRItem = item;
            CurEquipLRItem.RefreshItem();
            RefreshFlag(CurEquipLRItem, CurEquipLRItem.mType);
        }
        else if (type == "T")
        {
            CarStuffsHelper.SetUsedT(item.mIndex);
            if (CurEquipTItem) CurEquipTItem.RefreshItem();
            CurEquipTItem = item;
            CurEquipTItem.RefreshItem();
            RefreshFlag(CurEquipTItem, CurEquipTItem.mType);
        }
        // Sends the show-tracking event for the current page's equipped item.
        ItemsButtonShowTrack();
        // Captures the car's current HP and Power as the new baseline, so the up and down markers
        // clear.
        ReinitAttributeLayer(false);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1011");
        }
    }

    void OnFRBtnClicked()
    {
        // Tapping the tab that is already open does nothing. Otherwise the page being left is kept
        // in PageIndexPre for SwitchPages. Page 3 is FR.
        if (PageIndexCur != 3)
        {
            SampleSound2D.PlayEffect("1010_c");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 3;
            SwitchPages(true);
        }
    }

    void OnLRBtnClicked()
    {
        // Page 1 is LR and plays "1010" before switching.
        if (PageIndexCur != 1)
        {
            SampleSound2D.PlayEffect("1010");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 1;
            SwitchPages(true);
        }
    }

    void OnTBtnClicked()
    {
        // Page 2 is T and plays "1010_b" before switching.
        if (PageIndexCur != 2)
        {
            SampleSound2D.PlayEffect("1010_b");
            PageIndexPre = PageIndexCur;
            PageIndexCur = 2;
            SwitchPages(true);
        }
    }

    //装备提升等级(回调)
    void WeaponLevelUpCallback(WeaponItem item, string type, bool needSound)
    {
        // An FR level-up raises both front and rear weapons, LR raises left and right, and T
        // raises only the top weapon.
        if (type == "FR")
        {
            mCar.AddWeaponLevelFront();
            mCar.AddWeaponLevelRear();
        }
        else if (type == "LR")
        {
            mCar.AddWeaponLevelLeft();
            mCar.AddWeaponLevelRight();
        }
        else if (type == "T")
        {
            mCar.AddWeaponLevelTop();
        }
        // The baseline is reset so that the bars show the upgraded values as current.
        ReinitAttributeLayer(false);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1012");
        }
        // Plays the "levelup" effect at ParticlePos, passing 3f.
        GameManager.getInstance().PlayITOEffect("levelup", ccParticlePosTransform, 3f);
    }

    void SwitchPages(bool needSound)
    {
        // The open tab gets "store_select_1" and the others get "store_select_2". SetNativeSize
        // resizes each button to its new sprite.
        ccFRBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 3 ? "store_select_1" : "store_select_2");
        ccFRBtn_Image.SetNativeSize();
        ccLRBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 1 ? "store_select_1" : "store_select_2");
        ccLRBtn_Image.SetNativeSize();
        ccTBtn_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, PageIndexCur == 2 ? "store_select_1" : "store_select_2");
        ccTBtn_Image.SetNativeSize();
        // Exactly one weapon scroll layer is active: page 3 is FR, page 1 is LR and page 2 is T.
        ccFRScrollLayer.SetActive(PageIndexCur == 3);
        ccLRScrollLayer.SetActive(PageIndexCur == 1);
        ccTScrollLayer.SetActive(PageIndexCur == 2);
        if (needSound)
        {
            SampleSound2D.PlayEffect("1010");
        }
        // Runs only when the page actually changed and ResetSelectedItemToEquipItem is true. It
        // then reselects, without sound, the equipped item of the page being left, so that slot's
        // preview goes back to what is equipped.
        if (PageIndexCur != PageIndexPre && ResetSelectedItemToEquipItem)
        {
            //切换界面的时候保证装备始终处于被选中状态
            Debug.Log(PageIndexPre);
            if (PageIndexPre == 3 && CurEquipFRItem)
            {
                OnWeaponItemSelected(CurEquipFRItem, "FR", false);
            }
            else if (PageIndexPre == 1 && CurEquipLRItem)
            {
                OnWeaponItemSelected(CurEquipLRItem, "LR", false);
            }
            else if (PageIndexPre == 2 && CurEquipTItem)
            {
                OnWeaponItemSelected(CurEquipTItem, "T", false);
            }
        }
        ItemsButtonShowTrack();
    }

    //购物车按钮显示埋点
    void ItemsButtonShowTrack()
    {
        // Only the current page's equipped item sends the tracking call. Nothing is sent if that
        // slot has no equipped item.
        if (PageIndexCur == 3 && CurEquipFRItem)
        {
            CurEquipFRItem.SendButtonShow();
        }
        else if (PageIndexCur == 1 && CurEquipLRItem)
        {
            CurEquipLRItem.SendButtonShow();
        }
        else if (PageIndexCur == 2 && CurEquipTItem)
        {
            CurEquipTItem.SendButtonShow();
        }
    }

    //刷新解锁信息
    void RefreshCarUnlockInfo()
    {
        // A car counts as unlocked only when it is also open, so an unlock flag on a car that is
        // not open still leaves it locked here.
        IsOpenCar = CarUnlockHelper.GetIsOpen(mCarTemplate);
        IsUnlockCar = (CarUnlockHelper.GetIsUnlock(mCarTemplate) && IsOpenCar);
        if (IsUnlockCar)
        {
            ccPageBtnLayer.SetActive(true);
            ccWeaponLayer.SetActive(true);
            ccCUnlockLevel.SetActive(false);
            ccCUnlockAds.SetActive(false);
        }
        else
        {
            // A locked car hides its tabs and weapons and shows either the level panel (not open)
            // or the ads panel (open).
            ccPageBtnLayer.SetActive(false);
            ccWeaponLayer.SetActive(false);
            ccCUnlockLevel.SetActive(!IsOpenCar);
            ccCUnlockAds.SetActive(IsOpenCar);
            if (!IsOpenCar)
            {
                ccCUnlockLevelLabel_Text.text = string.Format(StringTemplate.Tem("@2013").text, mCarTemplate.OpenLevel);
            }
            else
            {
                // Example: with 5 ads needed and 2 counted, the label shows 3 missing, the ads
                // button shows 2 and 5, and DiamondCost is AdsPrice times 3. Once 5 or more are
                // counted, only the exchange button and GotLabel remain.
                AdsNeedCount = mCarTemplate.UnlockAds;
                AdsGotCount = CarUnlockHelper.GetAdsCount();
                if (AdsGotCount >= AdsNeedCount)
                {
                    ccCGotBtn.SetActive(true);
                    ccCDiamondBtn.SetActive(false);
                    ccCAdsBtn.SetActive(false);
                    ccGotLabel.SetActive(true);
                    ccGotLabel_Text.text = StringTemplate.Tem("@2015").text;
                    ccCUnlockAdsLabel.SetActive(false);
                    ccCGotBtnLabel_Text.text = StringTemplate.Tem("@2017").text;
                    ccTrialLabel_Text.text = StringTemplate.Tem("@2018").text;
                }
                else
                {
                    ccCGotBtn.SetActive(false);
                    ccCDiamondBtn.SetActive(true);
                    ccCAdsBtn.SetActive(true);
                    ccCAdsBtn_CustomButton.StartTrackState();
                    ccGotLabel.SetActive(false);
                    ccCUnlockAdsLabel.SetActive(true);
                    ccCUnlockAdsLabel_Text.text = string.Format(StringTemplate.Tem("@2014").text, AdsNeedCount - AdsGotCount);
                    int ads_price = (int)GlobalTemplate.Tem("AdsPrice").value;
                    DiamondCost = ads_price * (AdsNeedCount - AdsGotCount);
                    ccCDiamondBtnLabel_Text.text = DiamondCost.ToString();
                    ccCAdsBtnLabel_Text.text = string.Format(StringTemplate.Tem("@2016").text, AdsGotCount, AdsNeedCount);
                }
            }
        }
    }

    //买车
    void OnCDiamondBtnClicked()
    {
        // Compares the diamond balance against the DiamondCost drawn by the last
        // RefreshCarUnlockInfo.
        int diamondCount = GameManager.getInstance().GetDiamondCount();
        if (diamondCount >= DiamondCost)
        {
            // A pending entry index is moved into mTrueUseIndex and cleared. OnCGotBtnClicked then
            // sets mTrueUseIndex to mShowCarIndex.
            if (EnterByLocateCarIndex > 0)
            {
                mTrueUseIndex = EnterByLocateCarIndex;
                EnterByLocateCarIndex = 0;
            }
            // Deducts the cost with the "BuyCar" reason. The flag makes OnCGotBtnClicked take the
            // purchase branch, and RefreshPanel redraws the currency and items.
            GameManager.getInstance().AddDiamondCount(-DiamondCost, "BuyCar");
            UnlockCarByDiamond = true;
            OnCGotBtnClicked();
            RefreshPanel();
        }
        else
        {
            Tips.Show(StringTemplate.Tem("@10003").text);
        }
    }

    //看广告
    void onCAdsBtnClicked()
    {
        //广告
        var adsTag = GameManager.eAdsTag.ad_reward_game_gotAdsCount;
        // The click is tracked first. An ad is shown only if one is available and GetCanRewardAds
        // allows this tag; otherwise it is tracked as "failed" and a tip appears.
        GameManager.getInstance().TrackAdButtonClick(adsTag);
        bool bReward = GameManager.getInstance().GetCanRewardAds(adsTag);
        if (GameApplication.Instance.IsIncentivizedAdAvailable() && bReward)
        {
            GameManager.getInstance().TrackAdShow(adsTag);
            GameApplication.Instance.ShowIncentivizedAd((bool success) =>
            {
                // A completed ad adds one to the shared ad count but does not unlock the car. It
                // starts a trial of the shown car, or of the pending entry car, and loads
                // GameScene through LoadingScene.
                if (success)
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                    CarUnlockHelper.AddAdsCount();
                    int trialCarIndex = mShowCarIndex;
                    if (EnterByLocateCarIndex > 0)
                    {
                        trialCarIndex = EnterByLocateCarIndex;
                        EnterByLocateCarIndex = 0;
                    }
                    EventTrial();
                    GameManager.getInstance().TrialCarIndex = trialCarIndex;
                    LoadingScene.GotoScene("GameScene", "LoadingScene");
                }
                else
                {
                    // An interrupted ad is tracked as "interrupt", shows a tip and adds no count.
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");
                    Tips.Show(StringTemplate.Tem("@10002").text);
                }
            }, 5f);
        }
        else
        {
            GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");
            Tips.Show(StringTemplate.Tem("@10001").text);
        }
    }

    //解锁
    void OnCGotBtnClicked()
    {
        // Stores the unlock first, so that the following RefreshCarUnlockInfo sees the car as
        // unlocked.
        SampleSound2D.PlayEffect("1006");
        CarUnlockHelper.SetIsUnlock(mCarTemplate);
        // After a purchase the ad count is reset to 0. After an exchange the surplus carries over;
        // for example, 7 counted with 5 needed stores 2.
        if (UnlockCarByDiamond)
        {
            CarUnlockHelper.SetAdsCount(0);
            UnlockCarByDiamond = false;
            GameManager.getInstance().TrackItemsUnlock("buy", mCarTemplate.key, DiamondCost);
        }
        else
        {
            CarUnlockHelper.SetAdsCount(AdsGotCount - AdsNeedCount);
            GameManager.getInstance().TrackItemsUnlock("exchange", mCarTemplate.key, 0);
        }
        // Redraws the panels, makes this car the used one and refreshes every item so the flags
        // and weapons appear for the newly unlocked car.
        RefreshCarUnlockInfo();
        mTrueUseIndex = mShowCarIndex;
        CarIndexHelper.SetUsed(mTrueUseIndex);
        FindDefaultSelectedItem(true);
    }
}

public partial class CarScene : SceneBase
{		
		private void AddCar(bool dropAction)
		{  
				
				// The old host is removed from the CarRoot map before its GameObject is destroyed.
				// Any placeholder model goes as well.
				if (mCar)
				{
						ccCarRoot_GameWorldMap.RemoveCar(mCar);
						Object.Destroy(mCar.gameObject);
				}
				
				if (mCarDefault)
				{
						Object.Destroy(mCarDefault);
				}
				
				// The key is the index with four zero-padded digits, so index 12 looks up "0012".
				mHostTemplate = HostTemplate.Tem(string.Format("{0:D4}", mShowCarIndex));                                                  
				mCarTemplate = mHostTemplate.car;     
				// Sets IsOpenCar and IsUnlockCar, which every branch below depends on.
				RefreshCarUnlockInfo();
				
				// Viewing an unlocked car makes it the used car right away. An open but locked car
				// is passed through GameManager.mShowCarIndex.
				if (IsUnlockCar)
					{  
						mTrueUseIndex = mShowCarIndex;
						CarIndexHelper.SetUsed(mTrueUseIndex);
				}
				else if (IsOpenCar)
				{
						GameManager.getInstance().mShowCarIndex = mShowCarIndex;
				}
				
				// A car that is not open gets the car_00 placeholder, dropped from y 0.6 to 0 over
				// 0.6 seconds with OutBounce. Its sound plays only with the drop action.
				if (!IsOpenCar)
				{	
						if (dropAction)
						{
								SampleSound2D.PlayEffect("1009_b");
						}
						mCarDefault = YHUtils.Instantiate("Entities/Car/car_00", ccCarRootTransform);
						mCarDefault.transform.localPosition = new Vector3(0, 0.6f, 0);
						mCarDefault.transform.DOLocalMove(Vector3.zero, 0.6f).SetEase(Ease.OutBounce);
				}
				else
				{
						// An open car is built as a display-only host on the CarRoot map.
						mCar = CarHost.Create(mHostTemplate, ccCarRoot_GameWorldMap);
						mCar.JustShow = true;         
						GameObject wheelColliders = YHUtils.FindGameObjectByName(mCar.CarWheels, "WheelColliders");
						WheelCollider wheelCollider = null;
						JointSpring spring;
						// Every WheelCollider under "WheelColliders" gets spring 100000 and damper
						// 2500. suspensionSpring returns a JointSpring struct copy, so the edited
						// copy has to be assigned back.
						foreach (Transform t in wheelColliders.transform)
						{
								wheelCollider = t.GetComponent<WheelCollider>();
								spring = wheelCollider.suspensionSpring;
								spring.spring = 100000;
								spring.damper = 2500;
								wheelCollider.suspensionSpring = spring;
						}
				}
				
				// Shows "???" in place of the name until the car is open.
				ccNameLabel_Text.text = IsOpenCar ? StringTemplate.Tem(mHostTemplate.car.Name).text : "???";    
				
				// The drop action lifts the new car to y 0.5 and spins the name banner one full
				// turn around X in 0.75 seconds. DOKill and the rotation reset stop a spin that is
				// still running.
				if (dropAction)
				{
						if (mCar)
						{
								mCar.transform.localPosition = new Vector3(0, 0.5f, 0);
						}
						ccNameBgTransform.DOKill();
						ccNameBgTransform.localRotation = Quaternion.Euler(0, 0, 0);
						ccNameBgTransform.DOLocalRotate(new Vector3(360, 0, 0), 0.75f, RotateMode.FastBeyond360).SetEase(Ease.OutQuad);
				}
				
				// With the drop action the attribute panel slides out, updates and slides back.
				// Without it, the panel updates in place.
				ReinitAttributeLayer(dropAction);
				
				// The Cylinder001 and CarRoot tweens are paused and the CarRoot rotation is
				// zeroed. The "CarSceneDrop" id is killed first, so rapid paging leaves only one
				// pending sequence; 0.75 seconds later it restarts CarRoot and resumes
				// Cylinder001.
				if (IsOpenCar)
				{
						if (dropAction)
						{
								SampleSound2D.PlayEffect("1009");
						}
						ccCylinder001_DOTweenAnimation.DOPause();
						ccCarRoot_DOTweenAnimation.DOPause();
						ccCarRootTransform.eulerAngles = Vector3.zero;
						DOTween.Kill("CarSceneDrop");
						DOTween.Sequence().SetId("CarSceneDrop").AppendInterval(0.75f).AppendCallback(delegate
						{
								ccCarRoot_DOTweenAnimation.DORestart();
								ccCylinder001_DOTweenAnimation.DOPlay();
						});
				}
				
				// Cleared at the end, so GameManager.mShowCarIndex holds the index only while this
				// call builds the car.
				GameManager.getInstance().mShowCarIndex = 0;	
		}
		
		private void ReinitAttributeLayer(bool action)
		{
				// Kills any running "AttributeLayerAction" and then moves the panel to x -225 in
				// 0.25 seconds. Values are rewritten at that point, and the panel returns to x 0,
				// 0.5 seconds in total with y fixed at -335.
				if(action)
				{
						DOTween.Kill("AttributeLayerAction");
						DOTween.Sequence().SetId("AttributeLayerAction")
						.Append(ccAttributeLayer_RectTransform.DOAnchorPos(new Vector2(-225, -335), 0.25f).SetEase(Ease.OutSine))
						.AppendCallback(ReinitAttributeLayer)
						.Append(ccAttributeLayer_RectTransform.DOAnchorPos(new Vector2(0, -335), 0.25f).SetEase(Ease.OutSine));
				}
				else
				{
						ReinitAttributeLayer();
				}
		}
		
		private void ReinitAttributeLayer()
		{
				// Star
				int starCount = mHostTemplate.car.Star;
				GameObject starGameObject = null;
				// Activates the first Star-count of the five star nodes; for example, a Star value
				// of 3 shows Star1 to Star3. Values above 5 show all five.
				for (int i = 0; i < 5; ++i)
				{
						starGameObject = YHUtils.FindGameObjectByName(ccStarLayer, string.Format("Star{0}", i + 1));
						starGameObject.SetActive(starCount > i);
				}
				// HP
				ccHPUpIcon.SetActive(false);
				// Stores the car's current HP as the baseline. For a car that is not open the
				// label reads "???" while the bar is still filled.
				EquipedHP = mCar.HP;
				
				ccHPCountLabel_Text.text = IsOpenCar ? EquipedHP.ToString() : "???";
				// Only the current fill is drawn after a reinit, at baseline divided by the
				// maximum.
				ccHPUpPro_Image.fillAmount = 0;
				ccHPCurPro_Image.fillAmount = EquipedHP / AttributeMaxHP;
				ccHPDownPro_Image.fillAmount = 0;
				
				// Power
				ccGSUpIcon.SetActive(false);
				// Power gets the same baseline, label and fill treatment as HP.
				EquipedPower = mCar.Power;
				ccGSCountLabel_Text.text = IsOpenCar ? EquipedPower.ToString() : "???";
				
				ccGSUpPro_Image.fillAmount = 0;
				ccGSCurPro_Image.fillAmount = EquipedPower / AttributeMaxPower;
				ccGSDownPro_Image.fillAmount = 0;
		}

		private void RefreshAttributeLayer()
		{
				// HP
				float newHP = mCar.HP;
				// With max 1000, a baseline of 400 and a new value of 500, the up fill is 0.5 over
				// a current fill of 0.4, so the visible gap shows the gain.
				if (newHP > EquipedHP)
				{
						ccHPUpIcon.SetActive(true);
						ccHPUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_up");
						ccHPUpPro_Image.fillAmount = newHP / AttributeMaxHP;
						ccHPCurPro_Image.fillAmount = EquipedHP / AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = 0;
				}
				else if (newHP < EquipedHP)
				{
						// For a drop from 400 to 300, the current fill is 0.3 and the down fill
						// stays at 0.4, showing the loss.
						ccHPUpIcon.SetActive(true);
						ccHPUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_down");
						ccHPUpPro_Image.fillAmount = 0;
						ccHPCurPro_Image.fillAmount = newHP / AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = EquipedHP / AttributeMaxHP;
				}
				else
				{
						// Equal values hide the marker and show only the baseline fill.
						ccHPUpIcon.SetActive(false);
						ccHPUpPro_Image.fillAmount = 0;
						ccHPCurPro_Image.fillAmount = EquipedHP / AttributeMaxHP;
						ccHPDownPro_Image.fillAmount = 0;
				}
				// The label shows the previewed value, not the baseline.
				ccHPCountLabel_Text.text = newHP.ToString();
				
				// Power
				float newPower = mCar.Power;
				// Power uses the same up, down and equal cases against AttributeMaxPower.
				if (newPower > EquipedPower)
				{
						ccGSUpIcon.SetActive(true);
						ccGSUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_up");
						ccGSUpPro_Image.fillAmount = newPower / AttributeMaxPower;
						ccGSCurPro_Image.fillAmount = EquipedPower / AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = 0;
				}
				else if (newPower < EquipedPower)
				{
						ccGSUpIcon.SetActive(true);
						ccGSUpIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "store_attribute_down");
						ccGSUpPro_Image.fillAmount = 0;
						ccGSCurPro_Image.fillAmount = newPower / AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = EquipedPower / AttributeMaxPower;
				}
				else
				{
						ccGSUpIcon.SetActive(false);
						ccGSUpPro_Image.fillAmount = 0;
						ccGSCurPro_Image.fillAmount = EquipedPower / AttributeMaxPower;
						ccGSDownPro_Image.fillAmount = 0;
				}
				ccGSCountLabel_Text.text = newPower.ToString();
		}
		
		private float GetOffset(PointerEventData ped)
		{ 
				
				// Converts the horizontal pixel distance since touch-down into canvas units and
				// scales it by 0.003; at a 1:1 canvas-to-screen ratio, 100 pixels gives 0.3.
				float offset = (ped.position.x - mLastTouchScreenPosX) * (ccCanvas_RectTransform.rect.width / Screen.width) * 0.003f;   
				float sign = offset < 0 ? -1 : 1;
				float baseScale = 0.15f;
				float factor = 0.15f;       
				// Magnitudes up to 0.15 pass unchanged. Larger ones become 0.3 − 0.15/(1 + x −
				// 0.15), which approaches 0.3; for example, 0.3 maps to about 0.17 and 0.6 to
				// about 0.197. The sign is restored afterwards, and zero counts as positive.
				offset = Mathf.Abs(offset);
				if (offset > baseScale)     
				{       
						offset = baseScale + factor - factor / (1 + offset - baseScale);       
				}     
				return offset * sign;
		}
		
		private void OnTouchScreenBegin(PointerEventData ped)                    
		{       
				// Removing before adding keeps at most one copy of each handler across repeated
				// touches; removing a delegate that is not subscribed changes nothing.
				mLastTouchScreenPosX = ped.position.x; 
				ccFullScreenEvent_UGUIEvent.onDrag-= OnDragScreen;
				ccFullScreenEvent_UGUIEvent.onPointerUp-= OnTouchScreenEnd;
				ccFullScreenEvent_UGUIEvent.onDrag += OnDragScreen;
				ccFullScreenEvent_UGUIEvent.onPointerUp += OnTouchScreenEnd;
		}
		
		private void OnDragScreen(PointerEventData ped)                   
		{       
				float offset = GetOffset(ped);
				
				// Running tweens on CarRoot are killed so the finger sets the position directly.
				// The offset moves the car along local Z from its home point.
				ccCarRootTransform.DOKill();
				ccCarRootTransform.localPosition = CarRootPosition + new Vector3(0, 0, offset);           
				
				// A page turn needs a magnitude above 0.2 (about 217 pixels at a 1:1 ratio, from
				// GetOffset's curve) and a neighbour in that direction. A positive offset goes to
				// the previous car and a negative one to the next.
				bool turnPage = Mathf.Abs(offset) > 0.2f && 
					(offset > 0 && mShowCarIndex > 1||
					offset < 0 && mShowCarIndex < mCarCount);
				if (turnPage)       
				{  
						// Unsubscribing means one gesture turns at most one page and skips the
						// snap-back. ChangeCarPage resets the position itself.
						ccFullScreenEvent_UGUIEvent.onDrag -= OnDragScreen;
						ccFullScreenEvent_UGUIEvent.onPointerUp -= OnTouchScreenEnd;
    				    
						GameApplication.Instance.TapticImpact(YHApplication.TapticImpactType.Medium); 
    			       
						mShowCarIndex += offset > 0 ? -1 : 1;
						ChangeCarPage();         
		   
				}   
		
		}
		
		private void OnTouchScreenEnd(PointerEventData ped)                      
		{
				// Bounces the car back to its home point over 0.3 seconds. The handlers stay
				// attached until the next pointer-down replaces them.
				ccCarRootTransform.DOKill();
				ccCarRootTransform.DOLocalMove(CarRootPosition, 0.3f).SetEase(Ease.OutBounce);  
		}
		
		private void ChangeCarPage()
		{		
				// Clamps the index to 1..mCarCount; for example, 0 becomes 1 and mCarCount + 1
				// becomes mCarCount.
				if (mShowCarIndex < 1)
				{
						mShowCarIndex = 1;
				}
				else if (mShowCarIndex > mCarCount)
				{
						mShowCarIndex = mCarCount;
				}

				// A manual refresh clears EnterByLocateCarIndex. AddCar runs before
				// FindDefaultSelectedItem so that IsUnlockCar and mCar refer to the new car when
				// the flags and selections are rebuilt.
				RefreshCarPageLayer(true);   
				ccCarRootTransform.DOKill();
				ccCarRootTransform.localPosition = CarRootPosition;
				AddCar(true);
				
				FindDefaultSelectedItem(true);
				
		}
		
		public Transform GetUIRoot()
		{
				// Returns the UIRoot transform, for example as a parent for UI created by other
				// code.
				return ccUIRootTransform;
		}
		
		public void RefreshPanel()
		{
				// Redraws both currency labels and every created weapon item in all three lists.
				// The diamond purchase calls it.
				RefreshCurrencyCount();
				foreach (WeaponItem item in FRItems)
				{
						item.RefreshItem();
				}
				foreach (WeaponItem item in LRItems)
				{
						item.RefreshItem();
				}
				foreach (WeaponItem item in TItems)
				{
						item.RefreshItem();
				}
		}
		
		private void LateUpdate()
		{
				// One-shot step run on the first LateUpdate after Awake. It selects the equipped
				// items without a full refresh and lays out the tabs for PageIndexCur without
				// sound.
				if (UpdateComplete == false)
				{ 
						UpdateComplete = true;
						FindDefaultSelectedItem(false);
						SwitchPages(false);
				}
		}
		
		private void OnBackBtnClicked()
		{
				// Goes back to GameScene through LoadingScene without saving anything else.
				LoadingScene.GotoScene("GameScene", "LoadingScene");
		}
		
		
		public void RefreshCurrencyCount()
		{
				// Both counts come from GameManager and are formatted with KMHelper.KM.
				ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
				ccDiamondLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetDiamondCount());
		}
		
		/// <summary>
		/// Track
		/// </summary>
		
		private void EventTrial()
		{
				// Tracks "UEvent_TrialCar" with the shown car's key. The ad-success path calls it
				// right before the trial scene loads.
				Dictionary<string, object> values = new Dictionary<string, object>();
				values["key"] = mHostTemplate.car.key;
				GameManager.getInstance().Track("UEvent_TrialCar", values, null);
		}
}

// The garage's saved positions, attribute maxima and page state, and the accessors of the nodes its code uses
public partial class CarScene : SceneBase
{
    /// <summary>
    /// StateSavePosition and CarRootPosition are captured in Awake. CarRootPosition is the rest
    /// point for every swipe and page change.
    /// </summary>
    Vector3 StateSavePosition;
    Vector3 CarRootPosition;
    /// <summary>
    /// Read from GlobalTemplate in Awake. Every fill amount divides by these values.
    /// </summary>
    float AttributeMaxHP;
    float AttributeMaxPower;
    /// <summary>
    /// Page numbers: 1 is LR, 2 is T and 3 is FR. PageIndexPre keeps the page left by the last tab
    /// tap.
    /// </summary>
    int PageIndexCur;
    int PageIndexPre;
    /// <summary>
    /// Gates SwitchPages' reselection of the equipped item on the page being left; as a bool field
    /// it starts false.
    /// </summary>
    bool ResetSelectedItemToEquipItem;

    /// <summary>
    /// BackBtn's CustomButton, bound to OnBackBtnClicked in Awake.
    /// </summary>
    public CustomButton ccBackBtn_CustomButton {
	    get {
		    if(mBackBtn_CustomButton == null)
		    {
			    mBackBtn_CustomButton = this.ccBackBtn.GetComponent<CustomButton>();
		    }
		    return mBackBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// The FR tab's CustomButton. Its first read also resolves ccFRBtn by name.
    /// </summary>
    public CustomButton ccFRBtn_CustomButton {
	    get {
		    if(mFRBtn_CustomButton == null)
		    {
			    mFRBtn_CustomButton = this.ccFRBtn.GetComponent<CustomButton>();
		    }
		    return mFRBtn_CustomButton;
	    } 
    }

    public CustomButton ccLRBtn_CustomButton {
	    get {
		    if(mLRBtn_CustomButton == null)
		    {
			    mLRBtn_CustomButton = this.ccLRBtn.GetComponent<CustomButton>();
		    }
		    return mLRBtn_CustomButton;
	    } 
    }

    public CustomButton ccTBtn_CustomButton {
	    get {
		    if(mTBtn_CustomButton == null)
		    {
			    mTBtn_CustomButton = this.ccTBtn.GetComponent<CustomButton>();
		    }
		    return mTBtn_CustomButton;
	    } 
    }

    /// <summary>
    /// Looks up Cylinder001 by name under this object. Awake reads its transform and AddCar drives
    /// its tween.
    /// </summary>
    public GameObject ccCylinder001 {
	    get {
		    if(!mCylinder001)
		    {
			    mCylinder001 = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Cylinder001");
		    }
		    return mCylinder001;
	    } 
    }

    /// <summary>
    /// The FR page layer that SwitchPages activates only on page 3.
    /// </summary>
    public GameObject ccFRScrollLayer {
	    get {
		    if(!mFRScrollLayer)
		    {
			    mFRScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FRScrollLayer");
		    }
		    return mFRScrollLayer;
	    } 
    }

    /// <summary>
    /// The Power up/down marker that RefreshAttributeLayer shows and hides.
    /// </summary>
    public GameObject ccGSUpIcon {
	    get {
		    if(!mGSUpIcon)
		    {
			    mGSUpIcon = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSUpIcon");
		    }
		    return mGSUpIcon;
	    } 
    }

    /// <summary>
    /// The HP up/down marker that RefreshAttributeLayer shows and hides.
    /// </summary>
    public GameObject ccHPUpIcon {
	    get {
		    if(!mHPUpIcon)
		    {
			    mHPUpIcon = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPUpIcon");
		    }
		    return mHPUpIcon;
	    } 
    }

    /// <summary>
    /// The LR page layer, active only on page 1.
    /// </summary>
    public GameObject ccLRScrollLayer {
	    get {
		    if(!mLRScrollLayer)
		    {
			    mLRScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LRScrollLayer");
		    }
		    return mLRScrollLayer;
	    } 
    }

    public GameObject ccLRScrollView {
	    get {
		    if(!mLRScrollView)
		    {
			    mLRScrollView = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LRScrollView");
		    }
		    return mLRScrollView;
	    } 
    }

    /// <summary>
    /// Tab row hidden by RefreshCarUnlockInfo for locked cars.
    /// </summary>
    public GameObject ccPageBtnLayer {
	    get {
		    if(!mPageBtnLayer)
		    {
			    mPageBtnLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "PageBtnLayer");
		    }
		    return mPageBtnLayer;
	    } 
    }

    /// <summary>
    /// Parent that ReinitAttributeLayer searches for Star1 to Star5.
    /// </summary>
    public GameObject ccStarLayer {
	    get {
		    if(!mStarLayer)
		    {
			    mStarLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "StarLayer");
		    }
		    return mStarLayer;
	    } 
    }

    /// <summary>
    /// Parent that RefreshFlag searches for the slot flags.
    /// </summary>
    public GameObject ccTopLayer {
	    get {
		    if(!mTopLayer)
		    {
			    mTopLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TopLayer");
		    }
		    return mTopLayer;
	    } 
    }

    /// <summary>
    /// Weapon area shown only when IsUnlockCar is true.
    /// </summary>
    public GameObject ccWeaponLayer {
	    get {
		    if(!mWeaponLayer)
		    {
			    mWeaponLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "WeaponLayer");
		    }
		    return mWeaponLayer;
	    } 
    }

    /// <summary>
    /// Image whose sprite SwitchPages swaps when the FR tab is selected or deselected.
    /// </summary>
    public Image ccFRBtn_Image {
	    get {
		    if(mFRBtn_Image == null)
		    {
			    mFRBtn_Image = this.ccFRBtn.GetComponent<Image>();
		    }
		    return mFRBtn_Image;
	    } 
    }

    /// <summary>
    /// The Power current-value fill, set from EquipedPower or the new value divided by
    /// AttributeMaxPower.
    /// </summary>
    public Image ccGSCurPro_Image {
	    get {
		    if(mGSCurPro_Image == null)
		    {
			    mGSCurPro_Image = this.ccGSCurPro.GetComponent<Image>();
		    }
		    return mGSCurPro_Image;
	    } 
    }

    public Image ccGSDownPro_Image {
	    get {
		    if(mGSDownPro_Image == null)
		    {
			    mGSDownPro_Image = this.ccGSDownPro.GetComponent<Image>();
		    }
		    return mGSDownPro_Image;
	    } 
    }

    /// <summary>
    /// Receives "store_attribute_up" or "store_attribute_down" for the Power marker.
    /// </summary>
    public Image ccGSUpIcon_Image {
	    get {
		    if(mGSUpIcon_Image == null)
		    {
			    mGSUpIcon_Image = this.ccGSUpIcon.GetComponent<Image>();
		    }
		    return mGSUpIcon_Image;
	    } 
    }

    public Image ccGSUpPro_Image {
	    get {
		    if(mGSUpPro_Image == null)
		    {
			    mGSUpPro_Image = this.ccGSUpPro.GetComponent<Image>();
		    }
		    return mGSUpPro_Image;
	    } 
    }

    /// <summary>
    /// The HP current-value fill. It shows the lower of baseline and preview while a change is
    /// shown.
    /// </summary>
    public Image ccHPCurPro_Image {
	    get {
		    if(mHPCurPro_Image == null)
		    {
			    mHPCurPro_Image = this.ccHPCurPro.GetComponent<Image>();
		    }
		    return mHPCurPro_Image;
	    } 
    }

    public Image ccHPDownPro_Image {
	    get {
		    if(mHPDownPro_Image == null)
		    {
			    mHPDownPro_Image = this.ccHPDownPro.GetComponent<Image>();
		    }
		    return mHPDownPro_Image;
	    } 
    }

    /// <summary>
    /// Receives the up or down sprite for the HP marker.
    /// </summary>
    public Image ccHPUpIcon_Image {
	    get {
		    if(mHPUpIcon_Image == null)
		    {
			    mHPUpIcon_Image = this.ccHPUpIcon.GetComponent<Image>();
		    }
		    return mHPUpIcon_Image;
	    } 
    }

    public Image ccHPUpPro_Image {
	    get {
		    if(mHPUpPro_Image == null)
		    {
			    mHPUpPro_Image = this.ccHPUpPro.GetComponent<Image>();
		    }
		    return mHPUpPro_Image;
	    } 
    }

    public Image ccLRBtn_Image {
	    get {
		    if(mLRBtn_Image == null)
		    {
			    mLRBtn_Image = this.ccLRBtn.GetComponent<Image>();
		    }
		    return mLRBtn_Image;
	    } 
    }

    public Image ccTBtn_Image {
	    get {
		    if(mTBtn_Image == null)
		    {
			    mTBtn_Image = this.ccTBtn.GetComponent<Image>();
		    }
		    return mTBtn_Image;
	    } 
    }

    /// <summary>
    /// The RectTransform whose anchoredPosition the attribute slide tweens.
    /// </summary>
    public RectTransform ccAttributeLayer_RectTransform {
	    get {
		    if(mAttributeLayer_RectTransform == null)
		    {
			    mAttributeLayer_RectTransform = this.ccAttributeLayer.GetComponent<RectTransform>();
		    }
		    return mAttributeLayer_RectTransform;
	    } 
    }

    /// <summary>
    /// Canvas RectTransform whose rect width GetOffset divides by Screen.width.
    /// </summary>
    public RectTransform ccCanvas_RectTransform {
	    get {
		    if(mCanvas_RectTransform == null)
		    {
			    mCanvas_RectTransform = this.ccCanvas.GetComponent<RectTransform>();
		    }
		    return mCanvas_RectTransform;
	    } 
    }

    /// <summary>
    /// The FR weapon grid, filled from wfrInfos in Awake with CreateFRItem.
    /// </summary>
    public ScrollRectSwapperGrid ccFRScrollView_ScrollRectSwapperGrid {
	    get {
		    if(mFRScrollView_ScrollRectSwapperGrid == null)
		    {
			    mFRScrollView_ScrollRectSwapperGrid = this.ccFRScrollView.GetComponent<ScrollRectSwapperGrid>();
		    }
		    return mFRScrollView_ScrollRectSwapperGrid;
	    } 
    }

    public Text ccCashLabel_Text {
	    get {
		    if(mCashLabel_Text == null)
		    {
			    mCashLabel_Text = this.ccCashLabel.GetComponent<Text>();
		    }
		    return mCashLabel_Text;
	    } 
    }

    public Text ccDiamondLabel_Text {
	    get {
		    if(mDiamondLabel_Text == null)
		    {
			    mDiamondLabel_Text = this.ccDiamondLabel.GetComponent<Text>();
		    }
		    return mDiamondLabel_Text;
	    } 
    }

    public Text ccGSCountLabel_Text {
	    get {
		    if(mGSCountLabel_Text == null)
		    {
			    mGSCountLabel_Text = this.ccGSCountLabel.GetComponent<Text>();
		    }
		    return mGSCountLabel_Text;
	    } 
    }

    public Text ccGSNameLabel_Text {
	    get {
		    if(mGSNameLabel_Text == null)
		    {
			    mGSNameLabel_Text = this.ccGSNameLabel.GetComponent<Text>();
		    }
		    return mGSNameLabel_Text;
	    } 
    }

    public Text ccHPCountLabel_Text {
	    get {
		    if(mHPCountLabel_Text == null)
		    {
			    mHPCountLabel_Text = this.ccHPCountLabel.GetComponent<Text>();
		    }
		    return mHPCountLabel_Text;
	    } 
    }

    public Text ccHPNameLabel_Text {
	    get {
		    if(mHPNameLabel_Text == null)
		    {
			    mHPNameLabel_Text = this.ccHPNameLabel.GetComponent<Text>();
		    }
		    return mHPNameLabel_Text;
	    } 
    }

    /// <summary>
    /// Text receiving the localized car name or "???".
    /// </summary>
    public Text ccNameLabel_Text {
	    get {
		    if(mNameLabel_Text == null)
		    {
			    mNameLabel_Text = this.ccNameLabel.GetComponent<Text>();
		    }
		    return mNameLabel_Text;
	    } 
    }

    public Text ccStarLabel_Text {
	    get {
		    if(mStarLabel_Text == null)
		    {
			    mStarLabel_Text = this.ccStarLabel.GetComponent<Text>();
		    }
		    return mStarLabel_Text;
	    } 
    }

    public Text ccTrialLabel_Text {
	    get {
		    if(mTrialLabel_Text == null)
		    {
			    mTrialLabel_Text = this.ccTrialLabel.GetComponent<Text>();
		    }
		    return mTrialLabel_Text;
	    } 
    }

    /// <summary>
    /// Parent transform for the arrows and dots instantiated by InitCarPageLayer.
    /// </summary>
    public Transform ccCarPageLayerTransform {
	    get {
		    if(!mCarPageLayerTransform)
		    {
			    mCarPageLayerTransform = this.ccCarPageLayer.transform;
		    }
		    return mCarPageLayerTransform;
	    } 
    }

    public Transform ccCylinder001Transform {
	    get {
		    if(!mCylinder001Transform)
		    {
			    mCylinder001Transform = this.ccCylinder001.transform;
		    }
		    return mCylinder001Transform;
	    } 
    }

    /// <summary>
    /// Transform that AddCar spins during the drop action.
    /// </summary>
    public Transform ccNameBgTransform {
	    get {
		    if(!mNameBgTransform)
		    {
			    mNameBgTransform = this.ccNameBg.transform;
		    }
		    return mNameBgTransform;
	    } 
    }

    /// <summary>
    /// Returned by GetUIRoot.
    /// </summary>
    public Transform ccUIRootTransform {
	    get {
		    if(!mUIRootTransform)
		    {
			    mUIRootTransform = this.ccUIRoot.transform;
		    }
		    return mUIRootTransform;
	    } 
    }

    /// <summary>
    /// UGUIEvent whose onPointerDown, onDrag and onPointerUp handlers drive swiping.
    /// </summary>
    public UGUIEvent ccFullScreenEvent_UGUIEvent {
	    get {
		    if(mFullScreenEvent_UGUIEvent == null)
		    {
			    mFullScreenEvent_UGUIEvent = this.ccFullScreenEvent.GetComponent<UGUIEvent>();
		    }
		    return mFullScreenEvent_UGUIEvent;
	    } 
    }
    /// <summary>
    /// Looks up the node named "AttributeLayer".
    /// </summary>
    public GameObject ccAttributeLayer {
	    get {
		    if(!mAttributeLayer)
		    {
			    mAttributeLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "AttributeLayer");
		    }
		    return mAttributeLayer;
	    } 
    }

    public GameObject ccBackBtn {
	    get {
		    if(!mBackBtn)
		    {
			    mBackBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "BackBtn");
		    }
		    return mBackBtn;
	    } 
    }

    /// <summary>
    /// Looks up the node named "Canvas" under this object.
    /// </summary>
    public GameObject ccCanvas {
	    get {
		    if(!mCanvas)
		    {
			    mCanvas = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Canvas");
		    }
		    return mCanvas;
	    } 
    }

    public GameObject ccCarPageLayer {
	    get {
		    if(!mCarPageLayer)
		    {
			    mCarPageLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CarPageLayer");
		    }
		    return mCarPageLayer;
	    } 
    }

    public GameObject ccCashLabel {
	    get {
		    if(!mCashLabel)
		    {
			    mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "CashLabel");
		    }
		    return mCashLabel;
	    } 
    }

    public GameObject ccDiamondLabel {
	    get {
		    if(!mDiamondLabel)
		    {
			    mDiamondLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "DiamondLabel");
		    }
		    return mDiamondLabel;
	    } 
    }

    public GameObject ccFRBtn {
	    get {
		    if(!mFRBtn)
		    {
			    mFRBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FRBtn");
		    }
		    return mFRBtn;
	    } 
    }

    public GameObject ccFRScrollView {
	    get {
		    if(!mFRScrollView)
		    {
			    mFRScrollView = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FRScrollView");
		    }
		    return mFRScrollView;
	    } 
    }

    /// <summary>
    /// Looks up the node named "FullScreenEvent".
    /// </summary>
    public GameObject ccFullScreenEvent {
	    get {
		    if(!mFullScreenEvent)
		    {
			    mFullScreenEvent = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "FullScreenEvent");
		    }
		    return mFullScreenEvent;
	    } 
    }

    public GameObject ccGSCountLabel {
	    get {
		    if(!mGSCountLabel)
		    {
			    mGSCountLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSCountLabel");
		    }
		    return mGSCountLabel;
	    } 
    }

    public GameObject ccGSCurPro {
	    get {
		    if(!mGSCurPro)
		    {
			    mGSCurPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSCurPro");
		    }
		    return mGSCurPro;
	    } 
    }

    public GameObject ccGSDownPro {
	    get {
		    if(!mGSDownPro)
		    {
			    mGSDownPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSDownPro");
		    }
		    return mGSDownPro;
	    } 
    }

    public GameObject ccGSNameLabel {
	    get {
		    if(!mGSNameLabel)
		    {
			    mGSNameLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSNameLabel");
		    }
		    return mGSNameLabel;
	    } 
    }

    public GameObject ccGSUpPro {
	    get {
		    if(!mGSUpPro)
		    {
			    mGSUpPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GSUpPro");
		    }
		    return mGSUpPro;
	    } 
    }

    public GameObject ccHPCountLabel {
	    get {
		    if(!mHPCountLabel)
		    {
			    mHPCountLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPCountLabel");
		    }
		    return mHPCountLabel;
	    } 
    }

    public GameObject ccHPCurPro {
	    get {
		    if(!mHPCurPro)
		    {
			    mHPCurPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPCurPro");
		    }
		    return mHPCurPro;
	    } 
    }

    public GameObject ccHPDownPro {
	    get {
		    if(!mHPDownPro)
		    {
			    mHPDownPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPDownPro");
		    }
		    return mHPDownPro;
	    } 
    }

    public GameObject ccHPNameLabel {
	    get {
		    if(!mHPNameLabel)
		    {
			    mHPNameLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPNameLabel");
		    }
		    return mHPNameLabel;
	    } 
    }

    public GameObject ccHPUpPro {
	    get {
		    if(!mHPUpPro)
		    {
			    mHPUpPro = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "HPUpPro");
		    }
		    return mHPUpPro;
	    } 
    }

    public GameObject ccLRBtn {
	    get {
		    if(!mLRBtn)
		    {
			    mLRBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LRBtn");
		    }
		    return mLRBtn;
	    } 
    }

    /// <summary>
    /// Looks up the node named "NameBg".
    /// </summary>
    public GameObject ccNameBg {
	    get {
		    if(!mNameBg)
		    {
			    mNameBg = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "NameBg");
		    }
		    return mNameBg;
	    } 
    }

    public GameObject ccNameLabel {
	    get {
		    if(!mNameLabel)
		    {
			    mNameLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "NameLabel");
		    }
		    return mNameLabel;
	    } 
    }

    public GameObject ccStarLabel {
	    get {
		    if(!mStarLabel)
		    {
			    mStarLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "StarLabel");
		    }
		    return mStarLabel;
	    } 
    }

    public GameObject ccTBtn {
	    get {
		    if(!mTBtn)
		    {
			    mTBtn = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TBtn");
		    }
		    return mTBtn;
	    } 
    }

    /// <summary>
    /// Looks up the node named "UIRoot", exposed through ccUIRootTransform and GetUIRoot.
    /// </summary>
    public GameObject ccUIRoot {
	    get {
		    if(!mUIRoot)
		    {
			    mUIRoot = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "UIRoot");
		    }
		    return mUIRoot;
	    } 
    }
}
