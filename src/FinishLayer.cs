/*
 * Runs the end-of-level result popup. Create builds one shared instance from a prefab, and
 * UpdatePanel decides the mode: a diamond bonus, a box progress bar or a car progress bar.
 * UpdatePanel also grants the kill cash and shards at once and starts a timed DOTween chain. That
 * chain runs a count-up, then GiftActionStart fills the bar, then GiftActionDone opens the reward
 * or pops the buttons in, and GiftLayerAction shows the gift offer. Child nodes are found by name
 * on first use and cached by the cc accessors. Button handlers grant the base reward or the ad
 * reward multiplied by GiftAdsTimes, send tracking events, and end with a callback and Hide. A
 * looping arrow over a coloured strip sets GiftAdsTimes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spine.Unity;

using DG.Tweening;

/// <summary>
/// Every exit path except the car Next button ends by calling mNextCallback or mAdsCallback and
/// then Hide from PopupPanel. The car Next button leaves by loading another scene instead.
/// </summary>
public class FinishLayer : PopupPanel
{
    private Transform mParent;

    /// <summary>
    /// Level info before and after this level. Both are passed to LevelInfoHelper.GetBoxTag, which
    /// derives the progress ratios and the reward tag from them.
    /// </summary>
    private LevelInfoTemplate mLevelInfoPre;
    private LevelInfoTemplate mLevelInfoCur;
	
	/// <summary>
	/// Called after an ad reward is granted, or after the first free trial weapon is taken, just
	/// before Hide.
	/// </summary>
	System.Action mAdsCallback;
    /// <summary>
    /// Called on the paths that grant no ad reward: the Next button, both No Thanks buttons, and
    /// the car or weapon No Thanks path.
    /// </summary>
    System.Action mNextCallback;
    
    /// <summary>
    /// Base cash added to every finish outside diamond mode. UpdatePanel adds CashPerKill for each
    /// kill on top, so 3 kills give 30*3+80 = 170.
    /// </summary>
    private int LowCashCount = 80; 
    private int CashPerKill = 30;
    /// <summary>
    /// Diamond amount passed to Create. Any value above zero turns on diamond mode (IsDiamond). In
    /// that mode kill cash is not granted; the player instead gets this amount, or this amount
    /// times GiftAdsTimes after an ad.
    /// </summary>
    private int GainDiamond = 0;
    
    /// <summary>
    /// Ad reward multiplier. It starts at 4, so the first labels read "x4". Once the arrow moves,
    /// RefreshArrowState overwrites it with the DTNumbers value (2 to 5) of the segment under the
    /// arrow. The value at click time is what the ad handlers multiply by.
    /// </summary>
    private int GiftAdsTimes = 4;
    /// <summary>
    /// Diamonds granted by No Thanks when BoxTag is "diamond". The ad path grants this times
    /// GiftAdsTimes, for example 30*4 = 120.
    /// </summary>
    private int GiftDiamondCount = 30;
    /// <summary>
    /// Cash granted by No Thanks when BoxTag is "cash". The ad path grants this times GiftAdsTimes,
    /// for example 100*4 = 400.
    /// </summary>
    private int GiftCashCount = 100;
    
    /// <summary>
    /// Reward kind filled by GetBoxTag. The values compared in this class are "car", "WT", "WLR",
    /// "WFR", "cash" and "diamond". UpdatePanel rewrites a car or weapon tag to "cash" when nothing
    /// can be opened.
    /// </summary>
    private string BoxTag = string.Empty;

    private bool IsDiamond = false;
    /// <summary>
    /// True when GameManager reports at least one type-1 AI kill. It adds the shard row and delays
    /// the cash row and the main count-up by 0.15 s.
    /// </summary>
    private bool IsKillAIType1 = false;
    
    /// <summary>
    /// Cash granted at finish outside diamond mode: CashPerKill * total kills + LowCashCount.
    /// </summary>
    private int GotCash = 0;

    /// <summary>
    /// Progress before and after this level on a 0-100 scale, written by GetBoxTag through ref.
    /// Both are divided by 100 when used as an Image fillAmount, so 40 becomes 0.4.
    /// </summary>
    private float CurRatio = 0;
    private float NextRatio = 0;
    /// <summary>
    /// GetBoxTag's return value. When true, filling the bar opens the box or car and leads to the
    /// gift layer. When false, the flow stops at the Next button or the diamond ad buttons.
    /// </summary>
    private bool IsFull = false;
    /// <summary>
    /// False only when a car was actually found. It selects the box layer and Spine box animation
    /// rather than the car layer and its shake.
    /// </summary>
    private bool IsBox = false;

	/// <summary>
	/// Set by UpdateGiftLayer for the first full weapon reward seen on this device. While it is
	/// set, the ads button grants the trial weapon without showing an ad, and the No Thanks button
	/// is hidden.
	/// </summary>
	private bool IsFirstFree = false;
	
    /// <summary>
    /// Car that can be opened, if any, when BoxTag was "car". A non-null value also drives the car
    /// icon, the car exits and the NewOpenCarIndex update.
    /// </summary>
    private CarTemplate GotCarInfo;
    /// <summary>
    /// Weapon that can be opened, if any, for a "WT", "WLR" or "WFR" tag. A non-null value switches
    /// the ads button to the trial-weapon offer.
    /// </summary>
    private StoreTemplate GotWeaponInfo;
    
    #region Component Attribute
    
    /// <summary>
    /// Root object of the popup. The test !mFinishLayer uses Unity's object check, so a destroyed
    /// cached object also counts as missing and is fetched again.
    /// </summary>
    public GameObject ccFinishLayer
    {
        get
        {
            if (!mFinishLayer)
            {
                mFinishLayer = base.gameObject;
            }

            return mFinishLayer;
        }
    }
    
    public Transform ccFinishLayerTransform
    {
        get
        {
            if (!mFinishLayerTransform)
            {
                mFinishLayerTransform = ccFinishLayer.transform;
            }

            return mFinishLayerTransform;
        }
    }
    
    /// <summary>
    /// Component getters compare with Unity's overloaded == null and call GetComponent on the
    /// cached object. If the node has no such component the field stays null, and the lookup is
    /// repeated on every access.
    /// </summary>
    public RectTransform ccFinishLayer_RectTransform
    {
        get
        {
            if (mFinishLayer_RectTransform == null)
            {
                mFinishLayer_RectTransform = ccFinishLayer.GetComponent<RectTransform>();
            }

            return mFinishLayer_RectTransform;
        }
    }
    
    public CanvasRenderer ccFinishLayer_CanvasRenderer
    {
        get
        {
            if (mFinishLayer_CanvasRenderer == null)
            {
                mFinishLayer_CanvasRenderer = ccFinishLayer.GetComponent<CanvasRenderer>();
            }

            return mFinishLayer_CanvasRenderer;
        }
    }
    
    public Image ccFinishLayer_Image
    {
        get
        {
            if (mFinishLayer_Image == null)
            {
                mFinishLayer_Image = ccFinishLayer.GetComponent<Image>();
            }

            return mFinishLayer_Image;
        }
    }

    /// <summary>
    /// Child named "BG", found anywhere below this object by
    /// YHUtils.FindGameObjectByNameInAllChildren on first access and then cached. Every named child
    /// accessor below works the same way, so renaming a prefab node changes what its accessor
    /// finds.
    /// </summary>
    public GameObject ccBG
    {
        get
        {
            if (!mBG)
            {
                mBG = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BG");
            }
            
            return mBG;
        }
    }
    
    public Transform ccBGTransform
    {
        get
        {
            if (!mBGTransform)
            {
                mBGTransform = ccBG.transform;
            }
            
            return mBGTransform;
        }
    }
    
    public RectTransform ccBG_RectTransform
    {
        get
        {
            if (mBG_RectTransform == null)
            {
                mBG_RectTransform = ccBG.GetComponent<RectTransform>();
            }
            
            return mBG_RectTransform;
        }
    }
    
    public CanvasRenderer ccBG_CanvasRenderer
    {
        get
        {
            if (mBG_CanvasRenderer == null)
            {
                mBG_CanvasRenderer = ccBG.GetComponent<CanvasRenderer>();
            }
            
            return mBG_CanvasRenderer;
        }
    }
    
    public Image ccBG_Image
    {
        get
        {
            if (mBG_Image == null)
            {
                mBG_Image = ccBG.GetComponent<Image>();
            }
            
            return mBG_Image;
        }
    }
    
    /// <summary>
    /// Child named "Node", looked up by name and cached like the others.
    /// </summary>
    public GameObject ccNode
    {
        get
        {
            if (!mNode)
            {
                mNode = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Node");
            }
            
            return mNode;
        }
    }
    
    public Transform ccNodeTransform
    {
        get
        {
            if (!mNodeTransform)
            {
                mNodeTransform = ccNode.transform;
            }
            
            return mNodeTransform;
        }
    }
    
    public RectTransform ccNode_RectTransform
    {
        get
        {
            if (mNode_RectTransform == null)
            {
                mNode_RectTransform = ccNode.GetComponent<RectTransform>();
            }
            
            return mNode_RectTransform;
        }
    }
    
    public CanvasGroup ccNode_CanvasGroup
    {
        get
        {
            if (mNode_CanvasGroup == null)
            {
                mNode_CanvasGroup = ccNode.GetComponent<CanvasGroup>();
            }
            
            return mNode_CanvasGroup;
        }
    }
    
    /// <summary>
    /// Container for diamond mode. UpdatePanel sets it active exactly when IsDiamond.
    /// </summary>
    public GameObject ccDiamondLayer
    {
        get
        {
            if (!mDiamondLayer)
            {
                mDiamondLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DiamondLayer");
            }
            
            return mDiamondLayer;
        }
    }
    
    public Transform ccDiamondLayerTransform
    {
        get
        {
            if (!mDiamondLayerTransform)
            {
                mDiamondLayerTransform = ccDiamondLayer.transform;
            }
            
            return mDiamondLayerTransform;
        }
    }
    
    public RectTransform ccDiamondLayer_RectTransform
    {
        get
        {
            if (mDiamondLayer_RectTransform == null)
            {
                mDiamondLayer_RectTransform = ccDiamondLayer.GetComponent<RectTransform>();
            }
            
            return mDiamondLayer_RectTransform;
        }
    }
    
    public GameObject ccLight2
    {
        get
        {
            if (!mLight2)
            {
                mLight2 = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Light2");
            }

            return mLight2;
        }
    }
    
    public Transform ccLight2Transform
    {
        get
        {
            if (!mLight2Transform)
            {
                mLight2Transform = ccLight2.transform;
            }

            return mLight2Transform;
        }
    }
    
    public RectTransform ccLight2_RectTransform
    {
        get
        {
            if (mLight2_RectTransform == null)
            {
                mLight2_RectTransform = ccLight2.GetComponent<RectTransform>();
            }

            return mLight2_RectTransform;
        }
    }
    
    public CanvasRenderer ccLight2_CanvasRenderer
    {
        get
        {
            if (mLight2_CanvasRenderer == null)
            {
                mLight2_CanvasRenderer = ccLight2.GetComponent<CanvasRenderer>();
            }

            return mLight2_CanvasRenderer;
        }
    }
    
    public Image ccLight2_Image
    {
        get
        {
            if (mLight2_Image == null)
            {
                mLight2_Image = ccLight2.GetComponent<Image>();
            }

            return mLight2_Image;
        }
    }
    
    /// <summary>
    /// DOTweenAnimation component placed on the node in the prefab, fetched with GetComponent like
    /// the other component getters.
    /// </summary>
    public DG.Tweening.DOTweenAnimation ccLight2_DOTweenAnimation
    {
        get
        {
            if (mLight2_DOTweenAnimation == null)
            {
                mLight2_DOTweenAnimation = ccLight2.GetComponent<DG.Tweening.DOTweenAnimation>();
            }

            return mLight2_DOTweenAnimation;
        }
    }

    public GameObject ccLight
    {
        get
        {
            if (!mLight)
            {
                mLight = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Light");
            }

            return mLight;
        }
    }
    
    public Transform ccLightTransform
    {
        get
        {
            if (!mLightTransform)
            {
                mLightTransform = ccLight.transform;
            }

            return mLightTransform;
        }
    }
    
    public RectTransform ccLight_RectTransform
    {
        get
        {
            if (mLight_RectTransform == null)
            {
                mLight_RectTransform = ccLight.GetComponent<RectTransform>();
            }

            return mLight_RectTransform;
        }
    }
    
    public CanvasRenderer ccLight_CanvasRenderer
    {
        get
        {
            if (mLight_CanvasRenderer == null)
            {
                mLight_CanvasRenderer = ccLight.GetComponent<CanvasRenderer>();
            }

            return mLight_CanvasRenderer;
        }
    }
    
    public Image ccLight_Image
    {
        get
        {
            if (mLight_Image == null)
            {
                mLight_Image = ccLight.GetComponent<Image>();
            }

            return mLight_Image;
        }
    }
    
    public DG.Tweening.DOTweenAnimation ccLight_DOTweenAnimation
    {
        get
        {
            if (mLight_DOTweenAnimation == null)
            {
                mLight_DOTweenAnimation = ccLight.GetComponent<DG.Tweening.DOTweenAnimation>();
            }

            return mLight_DOTweenAnimation;
        }
    }

    public GameObject ccAniStar
    {
        get
        {
            if (!mAniStar)
            {
                mAniStar = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AniStar");
            }

            return mAniStar;
        }
    }
    
    public Transform ccAniStarTransform
    {
        get
        {
            if (!mAniStarTransform)
            {
                mAniStarTransform = ccAniStar.transform;
            }

            return mAniStarTransform;
        }
    }
    
    public RectTransform ccAniStar_RectTransform
    {
        get
        {
            if (mAniStar_RectTransform == null)
            {
                mAniStar_RectTransform = ccAniStar.GetComponent<RectTransform>();
            }

            return mAniStar_RectTransform;
        }
    }
    
    public CanvasRenderer ccAniStar_CanvasRenderer
    {
        get
        {
            if (mAniStar_CanvasRenderer == null)
            {
                mAniStar_CanvasRenderer = ccAniStar.GetComponent<CanvasRenderer>();
            }

            return mAniStar_CanvasRenderer;
        }
    }
    
    /// <summary>
    /// Spine SkeletonGraphic on the "AniStar" node. It is null if the prefab node has no such
    /// component.
    /// </summary>
    public Spine.Unity.SkeletonGraphic ccAniStar_SkeletonGraphic
    {
        get
        {
            if (mAniStar_SkeletonGraphic == null)
            {
                mAniStar_SkeletonGraphic = ccAniStar.GetComponent<Spine.Unity.SkeletonGraphic>();
            }

            return mAniStar_SkeletonGraphic;
        }
    }

    /// <summary>
    /// Its transform is the start point passed to GameManager.FlyDiamond by both diamond-mode
    /// buttons when they grant diamonds.
    /// </summary>
    public GameObject ccBDiamondIcon
    {
        get
        {
            if (!mBDiamondIcon)
            {
                mBDiamondIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BDiamondIcon");
            }

            return mBDiamondIcon;
        }
    }
    
    public Transform ccBDiamondIconTransform
    {
        get
        {
            if (!mBDiamondIconTransform)
            {
                mBDiamondIconTransform = ccBDiamondIcon.transform;
            }

            return mBDiamondIconTransform;
        }
    }
    
    public RectTransform ccBDiamondIcon_RectTransform
    {
        get
        {
            if (mBDiamondIcon_RectTransform == null)
            {
                mBDiamondIcon_RectTransform = ccBDiamondIcon.GetComponent<RectTransform>();
            }

            return mBDiamondIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccBDiamondIcon_CanvasRenderer
    {
        get
        {
            if (mBDiamondIcon_CanvasRenderer == null)
            {
                mBDiamondIcon_CanvasRenderer = ccBDiamondIcon.GetComponent<CanvasRenderer>();
            }

            return mBDiamondIcon_CanvasRenderer;
        }
    }
    
    public Image ccBDiamondIcon_Image
    {
        get
        {
            if (mBDiamondIcon_Image == null)
            {
                mBDiamondIcon_Image = ccBDiamondIcon.GetComponent<Image>();
            }

            return mBDiamondIcon_Image;
        }
    }

    /// <summary>
    /// Box progress container. It is active when IsBox is true and diamond mode is off. It is
    /// switched off when the "ani_boom" animation completes in GiftActionDone.
    /// </summary>
    public GameObject ccBoxLayer
    {
        get
        {
            if (!mBoxLayer)
            {
                mBoxLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BoxLayer");
            }

            return mBoxLayer;
        }
    }
    
    public Transform ccBoxLayerTransform
    {
        get
        {
            if (!mBoxLayerTransform)
            {
                mBoxLayerTransform = ccBoxLayer.transform;
            }

            return mBoxLayerTransform;
        }
    }
    
    public RectTransform ccBoxLayer_RectTransform
    {
        get
        {
            if (mBoxLayer_RectTransform == null)
            {
                mBoxLayer_RectTransform = ccBoxLayer.GetComponent<RectTransform>();
            }

            return mBoxLayer_RectTransform;
        }
    }

    public GameObject ccBLBack
    {
        get
        {
            if (!mBLBack)
            {
                mBLBack = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BLBack");
            }

            return mBLBack;
        }
    }
    
    public Transform ccBLBackTransform
    {
        get
        {
            if (!mBLBackTransform)
            {
                mBLBackTransform = ccBLBack.transform;
            }

            return mBLBackTransform;
        }
    }
    
    public RectTransform ccBLBack_RectTransform
    {
        get
        {
            if (mBLBack_RectTransform == null)
            {
                mBLBack_RectTransform = ccBLBack.GetComponent<RectTransform>();
            }

            return mBLBack_RectTransform;
        }
    }
    
    public CanvasRenderer ccBLBack_CanvasRenderer
    {
        get
        {
            if (mBLBack_CanvasRenderer == null)
            {
                mBLBack_CanvasRenderer = ccBLBack.GetComponent<CanvasRenderer>();
            }

            return mBLBack_CanvasRenderer;
        }
    }
    
    public Image ccBLBack_Image
    {
        get
        {
            if (mBLBack_Image == null)
            {
                mBLBack_Image = ccBLBack.GetComponent<Image>();
            }

            return mBLBack_Image;
        }
    }

    /// <summary>
    /// Its Image fillAmount is the box progress bar. It starts at CurRatio/100 in UpdatePanel and
    /// is tweened to NextRatio/100 in GiftActionStart, whose completion calls GiftActionDone.
    /// </summary>
    public GameObject ccBLCharge
    {
        get
        {
            if (!mBLCharge)
            {
                mBLCharge = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BLCharge");
            }

            return mBLCharge;
        }
    }
    
    public Transform ccBLChargeTransform
    {
        get
        {
            if (!mBLChargeTransform)
            {
                mBLChargeTransform = ccBLCharge.transform;
            }

            return mBLChargeTransform;
        }
    }
    
    public RectTransform ccBLCharge_RectTransform
    {
        get
        {
            if (mBLCharge_RectTransform == null)
            {
                mBLCharge_RectTransform = ccBLCharge.GetComponent<RectTransform>();
            }

            return mBLCharge_RectTransform;
        }
    }
    
    public CanvasRenderer ccBLCharge_CanvasRenderer
    {
        get
        {
            if (mBLCharge_CanvasRenderer == null)
            {
                mBLCharge_CanvasRenderer = ccBLCharge.GetComponent<CanvasRenderer>();
            }

            return mBLCharge_CanvasRenderer;
        }
    }
    
    public Image ccBLCharge_Image
    {
        get
        {
            if (mBLCharge_Image == null)
            {
                mBLCharge_Image = ccBLCharge.GetComponent<Image>();
            }

            return mBLCharge_Image;
        }
    }

    /// <summary>
    /// Percent text for the box bar, formatted with "{0:F0}%", so 37.6 shows as "38%".
    /// </summary>
    public GameObject ccBLLabel
    {
        get
        {
            if (!mBLLabel)
            {
                mBLLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BLLabel");
            }

            return mBLLabel;
        }
    }
    
    public Transform ccBLLabelTransform
    {
        get
        {
            if (!mBLLabelTransform)
            {
                mBLLabelTransform = ccBLLabel.transform;
            }

            return mBLLabelTransform;
        }
    }
    
    public RectTransform ccBLLabel_RectTransform
    {
        get
        {
            if (mBLLabel_RectTransform == null)
            {
                mBLLabel_RectTransform = ccBLLabel.GetComponent<RectTransform>();
            }

            return mBLLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccBLLabel_CanvasRenderer
    {
        get
        {
            if (mBLLabel_CanvasRenderer == null)
            {
                mBLLabel_CanvasRenderer = ccBLLabel.GetComponent<CanvasRenderer>();
            }

            return mBLLabel_CanvasRenderer;
        }
    }
    
    public Text ccBLLabel_Text
    {
        get
        {
            if (mBLLabel_Text == null)
            {
                mBLLabel_Text = ccBLLabel.GetComponent<Text>();
            }

            return mBLLabel_Text;
        }
    }

    /// <summary>
    /// Spine box animation. It plays "ani_idle" in a loop at start, "ani_lightIdle" in a loop while
    /// the bar fills, and "ani_boom" once when the bar is full.
    /// </summary>
    public GameObject ccBLAniBox
    {
        get
        {
            if (!mBLAniBox)
            {
                mBLAniBox = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "BLAniBox");
            }

            return mBLAniBox;
        }
    }
    
    public Transform ccBLAniBoxTransform
    {
        get
        {
            if (!mBLAniBoxTransform)
            {
                mBLAniBoxTransform = ccBLAniBox.transform;
            }

            return mBLAniBoxTransform;
        }
    }
    
    public RectTransform ccBLAniBox_RectTransform
    {
        get
        {
            if (mBLAniBox_RectTransform == null)
            {
                mBLAniBox_RectTransform = ccBLAniBox.GetComponent<RectTransform>();
            }

            return mBLAniBox_RectTransform;
        }
    }
    
    public CanvasRenderer ccBLAniBox_CanvasRenderer
    {
        get
        {
            if (mBLAniBox_CanvasRenderer == null)
            {
                mBLAniBox_CanvasRenderer = ccBLAniBox.GetComponent<CanvasRenderer>();
            }

            return mBLAniBox_CanvasRenderer;
        }
    }
    
    public Spine.Unity.SkeletonGraphic ccBLAniBox_SkeletonGraphic
    {
        get
        {
            if (mBLAniBox_SkeletonGraphic == null)
            {
                mBLAniBox_SkeletonGraphic = ccBLAniBox.GetComponent<Spine.Unity.SkeletonGraphic>();
            }

            return mBLAniBox_SkeletonGraphic;
        }
    }

    /// <summary>
    /// Car progress container. It is active only for a real car reward outside diamond mode. When
    /// full it is shaken, then replaced by the explode effect and hidden.
    /// </summary>
    public GameObject ccCarLayer
    {
        get
        {
            if (!mCarLayer)
            {
                mCarLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "CarLayer");
            }

            return mCarLayer;
        }
    }
    
    public Transform ccCarLayerTransform
    {
        get
        {
            if (!mCarLayerTransform)
            {
                mCarLayerTransform = ccCarLayer.transform;
            }

            return mCarLayerTransform;
        }
    }
    
    public RectTransform ccCarLayer_RectTransform
    {
        get
        {
            if (mCarLayer_RectTransform == null)
            {
                mCarLayer_RectTransform = ccCarLayer.GetComponent<RectTransform>();
            }

            return mCarLayer_RectTransform;
        }
    }

    public GameObject ccCLBack
    {
        get
        {
            if (!mCLBack)
            {
                mCLBack = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "CLBack");
            }

            return mCLBack;
        }
    }
    
    public Transform ccCLBackTransform
    {
        get
        {
            if (!mCLBackTransform)
            {
                mCLBackTransform = ccCLBack.transform;
            }

            return mCLBackTransform;
        }
    }
    
    public RectTransform ccCLBack_RectTransform
    {
        get
        {
            if (mCLBack_RectTransform == null)
            {
                mCLBack_RectTransform = ccCLBack.GetComponent<RectTransform>();
            }

            return mCLBack_RectTransform;
        }
    }
    
    public CanvasRenderer ccCLBack_CanvasRenderer
    {
        get
        {
            if (mCLBack_CanvasRenderer == null)
            {
                mCLBack_CanvasRenderer = ccCLBack.GetComponent<CanvasRenderer>();
            }

            return mCLBack_CanvasRenderer;
        }
    }
    
    public Image ccCLBack_Image
    {
        get
        {
            if (mCLBack_Image == null)
            {
                mCLBack_Image = ccCLBack.GetComponent<Image>();
            }

            return mCLBack_Image;
        }
    }

    /// <summary>
    /// Its Image fillAmount is the car progress bar, driven from CurRatio to NextRatio just like
    /// the box bar.
    /// </summary>
    public GameObject ccCLCharge
    {
        get
        {
            if (!mCLCharge)
            {
                mCLCharge = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "CLCharge");
            }

            return mCLCharge;
        }
    }
    
    public Transform ccCLChargeTransform
    {
        get
        {
            if (!mCLChargeTransform)
            {
                mCLChargeTransform = ccCLCharge.transform;
            }

            return mCLChargeTransform;
        }
    }
    
    public RectTransform ccCLCharge_RectTransform
    {
        get
        {
            if (mCLCharge_RectTransform == null)
            {
                mCLCharge_RectTransform = ccCLCharge.GetComponent<RectTransform>();
            }

            return mCLCharge_RectTransform;
        }
    }
    
    public CanvasRenderer ccCLCharge_CanvasRenderer
    {
        get
        {
            if (mCLCharge_CanvasRenderer == null)
            {
                mCLCharge_CanvasRenderer = ccCLCharge.GetComponent<CanvasRenderer>();
            }

            return mCLCharge_CanvasRenderer;
        }
    }
    
    public Image ccCLCharge_Image
    {
        get
        {
            if (mCLCharge_Image == null)
            {
                mCLCharge_Image = ccCLCharge.GetComponent<Image>();
            }

            return mCLCharge_Image;
        }
    }

    /// <summary>
    /// Percent text for the car bar, using the same "{0:F0}%" format as the box label.
    /// </summary>
    public GameObject ccCLLabel
    {
        get
        {
            if (!mCLLabel)
            {
                mCLLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "CLLabel");
            }

            return mCLLabel;
        }
    }
    
    public Transform ccCLLabelTransform
    {
        get
        {
            if (!mCLLabelTransform)
            {
                mCLLabelTransform = ccCLLabel.transform;
            }

            return mCLLabelTransform;
        }
    }
    
    public RectTransform ccCLLabel_RectTransform
    {
        get
        {
            if (mCLLabel_RectTransform == null)
            {
                mCLLabel_RectTransform = ccCLLabel.GetComponent<RectTransform>();
            }

            return mCLLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccCLLabel_CanvasRenderer
    {
        get
        {
            if (mCLLabel_CanvasRenderer == null)
            {
                mCLLabel_CanvasRenderer = ccCLLabel.GetComponent<CanvasRenderer>();
            }

            return mCLLabel_CanvasRenderer;
        }
    }
    
    public Text ccCLLabel_Text
    {
        get
        {
            if (mCLLabel_Text == null)
            {
                mCLLabel_Text = ccCLLabel.GetComponent<Text>();
            }

            return mCLLabel_Text;
        }
    }

    /// <summary>
    /// Summary block that UpdatePanel always activates. Its CanvasGroup fades to alpha 0 over 0.5 s
    /// once a full bar opens the reward.
    /// </summary>
    public GameObject ccNormalLayer
    {
        get
        {
            if (!mNormalLayer)
            {
                mNormalLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NormalLayer");
            }

            return mNormalLayer;
        }
    }
    
    public Transform ccNormalLayerTransform
    {
        get
        {
            if (!mNormalLayerTransform)
            {
                mNormalLayerTransform = ccNormalLayer.transform;
            }

            return mNormalLayerTransform;
        }
    }
    
    public RectTransform ccNormalLayer_RectTransform
    {
        get
        {
            if (mNormalLayer_RectTransform == null)
            {
                mNormalLayer_RectTransform = ccNormalLayer.GetComponent<RectTransform>();
            }

            return mNormalLayer_RectTransform;
        }
    }
    
    /// <summary>
    /// Alpha source for the summary block fade in GiftActionDone. It is null if the prefab node has
    /// no CanvasGroup.
    /// </summary>
    public CanvasGroup ccNormalLayer_CanvasGroup
    {
        get
        {
            if (mNormalLayer_CanvasGroup == null)
            {
                mNormalLayer_CanvasGroup = ccNormalLayer.GetComponent<CanvasGroup>();
            }

            return mNormalLayer_CanvasGroup;
        }
    }

    /// <summary>
    /// Title group. It is scaled from zero to one with an OutBack ease after 0.35 s.
    /// </summary>
    public GameObject ccNLabelNode
    {
        get
        {
            if (!mNLabelNode)
            {
                mNLabelNode = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NLabelNode");
            }

            return mNLabelNode;
        }
    }
    
    public Transform ccNLabelNodeTransform
    {
        get
        {
            if (!mNLabelNodeTransform)
            {
                mNLabelNodeTransform = ccNLabelNode.transform;
            }

            return mNLabelNodeTransform;
        }
    }
    
    public RectTransform ccNLabelNode_RectTransform
    {
        get
        {
            if (mNLabelNode_RectTransform == null)
            {
                mNLabelNode_RectTransform = ccNLabelNode.GetComponent<RectTransform>();
            }

            return mNLabelNode_RectTransform;
        }
    }

    public GameObject ccLevelLabel
    {
        get
        {
            if (!mLevelLabel)
            {
                mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "LevelLabel");
            }

            return mLevelLabel;
        }
    }
    
    public Transform ccLevelLabelTransform
    {
        get
        {
            if (!mLevelLabelTransform)
            {
                mLevelLabelTransform = ccLevelLabel.transform;
            }

            return mLevelLabelTransform;
        }
    }
    
    public RectTransform ccLevelLabel_RectTransform
    {
        get
        {
            if (mLevelLabel_RectTransform == null)
            {
                mLevelLabel_RectTransform = ccLevelLabel.GetComponent<RectTransform>();
            }

            return mLevelLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccLevelLabel_CanvasRenderer
    {
        get
        {
            if (mLevelLabel_CanvasRenderer == null)
            {
                mLevelLabel_CanvasRenderer = ccLevelLabel.GetComponent<CanvasRenderer>();
            }

            return mLevelLabel_CanvasRenderer;
        }
    }
    
    public Text ccLevelLabel_Text
    {
        get
        {
            if (mLevelLabel_Text == null)
            {
                mLevelLabel_Text = ccLevelLabel.GetComponent<Text>();
            }

            return mLevelLabel_Text;
        }
    }
    
    public Shadow ccLevelLabel_Shadow
    {
        get
        {
            if (mLevelLabel_Shadow == null)
            {
                mLevelLabel_Shadow = ccLevelLabel.GetComponent<Shadow>();
            }

            return mLevelLabel_Shadow;
        }
    }

    public GameObject ccCompleteLabel
    {
        get
        {
            if (!mCompleteLabel)
            {
                mCompleteLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "CompleteLabel");
            }

            return mCompleteLabel;
        }
    }
    
    public Transform ccCompleteLabelTransform
    {
        get
        {
            if (!mCompleteLabelTransform)
            {
                mCompleteLabelTransform = ccCompleteLabel.transform;
            }

            return mCompleteLabelTransform;
        }
    }
    
    public RectTransform ccCompleteLabel_RectTransform
    {
        get
        {
            if (mCompleteLabel_RectTransform == null)
            {
                mCompleteLabel_RectTransform = ccCompleteLabel.GetComponent<RectTransform>();
            }

            return mCompleteLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccCompleteLabel_CanvasRenderer
    {
        get
        {
            if (mCompleteLabel_CanvasRenderer == null)
            {
                mCompleteLabel_CanvasRenderer = ccCompleteLabel.GetComponent<CanvasRenderer>();
            }

            return mCompleteLabel_CanvasRenderer;
        }
    }
    
    public Text ccCompleteLabel_Text
    {
        get
        {
            if (mCompleteLabel_Text == null)
            {
                mCompleteLabel_Text = ccCompleteLabel.GetComponent<Text>();
            }

            return mCompleteLabel_Text;
        }
    }
    
    public Shadow ccCompleteLabel_Shadow
    {
        get
        {
            if (mCompleteLabel_Shadow == null)
            {
                mCompleteLabel_Shadow = ccCompleteLabel.GetComponent<Shadow>();
            }

            return mCompleteLabel_Shadow;
        }
    }

    /// <summary>
    /// Shard row. It stays at zero scale unless IsKillAIType1 is true, in which case it pops in at
    /// 0.5 s.
    /// </summary>
    public GameObject ccNDiamondBG
    {
        get
        {
            if (!mNDiamondBG)
            {
                mNDiamondBG = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NDiamondBG");
            }

            return mNDiamondBG;
        }
    }
    
    public Transform ccNDiamondBGTransform
    {
        get
        {
            if (!mNDiamondBGTransform)
            {
                mNDiamondBGTransform = ccNDiamondBG.transform;
            }

            return mNDiamondBGTransform;
        }
    }
    
    public RectTransform ccNDiamondBG_RectTransform
    {
        get
        {
            if (mNDiamondBG_RectTransform == null)
            {
                mNDiamondBG_RectTransform = ccNDiamondBG.GetComponent<RectTransform>();
            }

            return mNDiamondBG_RectTransform;
        }
    }
    
    public CanvasRenderer ccNDiamondBG_CanvasRenderer
    {
        get
        {
            if (mNDiamondBG_CanvasRenderer == null)
            {
                mNDiamondBG_CanvasRenderer = ccNDiamondBG.GetComponent<CanvasRenderer>();
            }

            return mNDiamondBG_CanvasRenderer;
        }
    }
    
    public Image ccNDiamondBG_Image
    {
        get
        {
            if (mNDiamondBG_Image == null)
            {
                mNDiamondBG_Image = ccNDiamondBG.GetComponent<Image>();
            }

            return mNDiamondBG_Image;
        }
    }

    public GameObject ccNDKillIcon
    {
        get
        {
            if (!mNDKillIcon)
            {
                mNDKillIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NDKillIcon");
            }

            return mNDKillIcon;
        }
    }
    
    public Transform ccNDKillIconTransform
    {
        get
        {
            if (!mNDKillIconTransform)
            {
                mNDKillIconTransform = ccNDKillIcon.transform;
            }

            return mNDKillIconTransform;
        }
    }
    
    public RectTransform ccNDKillIcon_RectTransform
    {
        get
        {
            if (mNDKillIcon_RectTransform == null)
            {
                mNDKillIcon_RectTransform = ccNDKillIcon.GetComponent<RectTransform>();
            }

            return mNDKillIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccNDKillIcon_CanvasRenderer
    {
        get
        {
            if (mNDKillIcon_CanvasRenderer == null)
            {
                mNDKillIcon_CanvasRenderer = ccNDKillIcon.GetComponent<CanvasRenderer>();
            }

            return mNDKillIcon_CanvasRenderer;
        }
    }
    
    public Image ccNDKillIcon_Image
    {
        get
        {
            if (mNDKillIcon_Image == null)
            {
                mNDKillIcon_Image = ccNDKillIcon.GetComponent<Image>();
            }

            return mNDKillIcon_Image;
        }
    }

    /// <summary>
    /// Shows the type-1 kill count as "×N" when shards are granted.
    /// </summary>
    public GameObject ccNDKillCountLabel
    {
        get
        {
            if (!mNDKillCountLabel)
            {
                mNDKillCountLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NDKillCountLabel");
            }

            return mNDKillCountLabel;
        }
    }
    
    public Transform ccNDKillCountLabelTransform
    {
        get
        {
            if (!mNDKillCountLabelTransform)
            {
                mNDKillCountLabelTransform = ccNDKillCountLabel.transform;
            }

            return mNDKillCountLabelTransform;
        }
    }
    
    public RectTransform ccNDKillCountLabel_RectTransform
    {
        get
        {
            if (mNDKillCountLabel_RectTransform == null)
            {
                mNDKillCountLabel_RectTransform = ccNDKillCountLabel.GetComponent<RectTransform>();
            }

            return mNDKillCountLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccNDKillCountLabel_CanvasRenderer
    {
        get
        {
            if (mNDKillCountLabel_CanvasRenderer == null)
            {
                mNDKillCountLabel_CanvasRenderer = ccNDKillCountLabel.GetComponent<CanvasRenderer>();
            }

            return mNDKillCountLabel_CanvasRenderer;
        }
    }
    
    public Text ccNDKillCountLabel_Text
    {
        get
        {
            if (mNDKillCountLabel_Text == null)
            {
                mNDKillCountLabel_Text = ccNDKillCountLabel.GetComponent<Text>();
            }

            return mNDKillCountLabel_Text;
        }
    }
    
    public Outline ccNDKillCountLabel_Outline
    {
        get
        {
            if (mNDKillCountLabel_Outline == null)
            {
                mNDKillCountLabel_Outline = ccNDKillCountLabel.GetComponent<Outline>();
            }

            return mNDKillCountLabel_Outline;
        }
    }

    public GameObject ccNDDiamondIcon
    {
        get
        {
            if (!mNDDiamondIcon)
            {
                mNDDiamondIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NDDiamondIcon");
            }

            return mNDDiamondIcon;
        }
    }
    
    public Transform ccNDDiamondIconTransform
    {
        get
        {
            if (!mNDDiamondIconTransform)
            {
                mNDDiamondIconTransform = ccNDDiamondIcon.transform;
            }

            return mNDDiamondIconTransform;
        }
    }
    
    public RectTransform ccNDDiamondIcon_RectTransform
    {
        get
        {
            if (mNDDiamondIcon_RectTransform == null)
            {
                mNDDiamondIcon_RectTransform = ccNDDiamondIcon.GetComponent<RectTransform>();
            }

            return mNDDiamondIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccNDDiamondIcon_CanvasRenderer
    {
        get
        {
            if (mNDDiamondIcon_CanvasRenderer == null)
            {
                mNDDiamondIcon_CanvasRenderer = ccNDDiamondIcon.GetComponent<CanvasRenderer>();
            }

            return mNDDiamondIcon_CanvasRenderer;
        }
    }
    
    public Image ccNDDiamondIcon_Image
    {
        get
        {
            if (mNDDiamondIcon_Image == null)
            {
                mNDDiamondIcon_Image = ccNDDiamondIcon.GetComponent<Image>();
            }

            return mNDDiamondIcon_Image;
        }
    }

    /// <summary>
    /// Shard count-up label. It is set to "+0" and then counted to the shard total by its own
    /// tween.
    /// </summary>
    public GameObject ccNDGotDiamondLabel
    {
        get
        {
            if (!mNDGotDiamondLabel)
            {
                mNDGotDiamondLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NDGotDiamondLabel");
            }

            return mNDGotDiamondLabel;
        }
    }
    
    public Transform ccNDGotDiamondLabelTransform
    {
        get
        {
            if (!mNDGotDiamondLabelTransform)
            {
                mNDGotDiamondLabelTransform = ccNDGotDiamondLabel.transform;
            }

            return mNDGotDiamondLabelTransform;
        }
    }
    
    public RectTransform ccNDGotDiamondLabel_RectTransform
    {
        get
        {
            if (mNDGotDiamondLabel_RectTransform == null)
            {
                mNDGotDiamondLabel_RectTransform = ccNDGotDiamondLabel.GetComponent<RectTransform>();
            }

            return mNDGotDiamondLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccNDGotDiamondLabel_CanvasRenderer
    {
        get
        {
            if (mNDGotDiamondLabel_CanvasRenderer == null)
            {
                mNDGotDiamondLabel_CanvasRenderer = ccNDGotDiamondLabel.GetComponent<CanvasRenderer>();
            }

            return mNDGotDiamondLabel_CanvasRenderer;
        }
    }
    
    public Text ccNDGotDiamondLabel_Text
    {
        get
        {
            if (mNDGotDiamondLabel_Text == null)
            {
                mNDGotDiamondLabel_Text = ccNDGotDiamondLabel.GetComponent<Text>();
            }

            return mNDGotDiamondLabel_Text;
        }
    }
    
    public Outline ccNDGotDiamondLabel_Outline
    {
        get
        {
            if (mNDGotDiamondLabel_Outline == null)
            {
                mNDGotDiamondLabel_Outline = ccNDGotDiamondLabel.GetComponent<Outline>();
            }

            return mNDGotDiamondLabel_Outline;
        }
    }

    /// <summary>
    /// Cash row. It pops in at 0.5 s, or 0.65 s with type-1 kills. In diamond mode it is moved up
    /// 180 units.
    /// </summary>
    public GameObject ccNCashBG
    {
        get
        {
            if (!mNCashBG)
            {
                mNCashBG = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NCashBG");
            }

            return mNCashBG;
        }
    }
    
    public Transform ccNCashBGTransform
    {
        get
        {
            if (!mNCashBGTransform)
            {
                mNCashBGTransform = ccNCashBG.transform;
            }

            return mNCashBGTransform;
        }
    }
    
    public RectTransform ccNCashBG_RectTransform
    {
        get
        {
            if (mNCashBG_RectTransform == null)
            {
                mNCashBG_RectTransform = ccNCashBG.GetComponent<RectTransform>();
            }

            return mNCashBG_RectTransform;
        }
    }
    
    public CanvasRenderer ccNCashBG_CanvasRenderer
    {
        get
        {
            if (mNCashBG_CanvasRenderer == null)
            {
                mNCashBG_CanvasRenderer = ccNCashBG.GetComponent<CanvasRenderer>();
            }

            return mNCashBG_CanvasRenderer;
        }
    }
    
    public Image ccNCashBG_Image
    {
        get
        {
            if (mNCashBG_Image == null)
            {
                mNCashBG_Image = ccNCashBG.GetComponent<Image>();
            }

            return mNCashBG_Image;
        }
    }

    /// <summary>
    /// The N1 nodes (kill icon, kill count, cash icon and cash label) are active only outside
    /// diamond mode.
    /// </summary>
    public GameObject ccN1KillIcon
    {
        get
        {
            if (!mN1KillIcon)
            {
                mN1KillIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N1KillIcon");
            }

            return mN1KillIcon;
        }
    }
    
    public Transform ccN1KillIconTransform
    {
        get
        {
            if (!mN1KillIconTransform)
            {
                mN1KillIconTransform = ccN1KillIcon.transform;
            }

            return mN1KillIconTransform;
        }
    }
    
    public RectTransform ccN1KillIcon_RectTransform
    {
        get
        {
            if (mN1KillIcon_RectTransform == null)
            {
                mN1KillIcon_RectTransform = ccN1KillIcon.GetComponent<RectTransform>();
            }

            return mN1KillIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccN1KillIcon_CanvasRenderer
    {
        get
        {
            if (mN1KillIcon_CanvasRenderer == null)
            {
                mN1KillIcon_CanvasRenderer = ccN1KillIcon.GetComponent<CanvasRenderer>();
            }

            return mN1KillIcon_CanvasRenderer;
        }
    }
    
    public Image ccN1KillIcon_Image
    {
        get
        {
            if (mN1KillIcon_Image == null)
            {
                mN1KillIcon_Image = ccN1KillIcon.GetComponent<Image>();
            }

            return mN1KillIcon_Image;
        }
    }

    public GameObject ccN1KillCountLabel
    {
        get
        {
            if (!mN1KillCountLabel)
            {
                mN1KillCountLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N1KillCountLabel");
            }

            return mN1KillCountLabel;
        }
    }
    
    public Transform ccN1KillCountLabelTransform
    {
        get
        {
            if (!mN1KillCountLabelTransform)
            {
                mN1KillCountLabelTransform = ccN1KillCountLabel.transform;
            }

            return mN1KillCountLabelTransform;
        }
    }
    
    public RectTransform ccN1KillCountLabel_RectTransform
    {
        get
        {
            if (mN1KillCountLabel_RectTransform == null)
            {
                mN1KillCountLabel_RectTransform = ccN1KillCountLabel.GetComponent<RectTransform>();
            }

            return mN1KillCountLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccN1KillCountLabel_CanvasRenderer
    {
        get
        {
            if (mN1KillCountLabel_CanvasRenderer == null)
            {
                mN1KillCountLabel_CanvasRenderer = ccN1KillCountLabel.GetComponent<CanvasRenderer>();
            }

            return mN1KillCountLabel_CanvasRenderer;
        }
    }
    
    /// <summary>
    /// Shows the total kill count as "×N".
    /// </summary>
    public Text ccN1KillCountLabel_Text
    {
        get
        {
            if (mN1KillCountLabel_Text == null)
            {
                mN1KillCountLabel_Text = ccN1KillCountLabel.GetComponent<Text>();
            }

            return mN1KillCountLabel_Text;
        }
    }
    
    public Outline ccN1KillCountLabel_Outline
    {
        get
        {
            if (mN1KillCountLabel_Outline == null)
            {
                mN1KillCountLabel_Outline = ccN1KillCountLabel.GetComponent<Outline>();
            }

            return mN1KillCountLabel_Outline;
        }
    }

    public GameObject ccN1CashIcon
    {
        get
        {
            if (!mN1CashIcon)
            {
                mN1CashIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N1CashIcon");
            }

            return mN1CashIcon;
        }
    }
    
    public Transform ccN1CashIconTransform
    {
        get
        {
            if (!mN1CashIconTransform)
            {
                mN1CashIconTransform = ccN1CashIcon.transform;
            }

            return mN1CashIconTransform;
        }
    }
    
    public RectTransform ccN1CashIcon_RectTransform
    {
        get
        {
            if (mN1CashIcon_RectTransform == null)
            {
                mN1CashIcon_RectTransform = ccN1CashIcon.GetComponent<RectTransform>();
            }

            return mN1CashIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccN1CashIcon_CanvasRenderer
    {
        get
        {
            if (mN1CashIcon_CanvasRenderer == null)
            {
                mN1CashIcon_CanvasRenderer = ccN1CashIcon.GetComponent<CanvasRenderer>();
            }

            return mN1CashIcon_CanvasRenderer;
        }
    }
    
    public Image ccN1CashIcon_Image
    {
        get
        {
            if (mN1CashIcon_Image == null)
            {
                mN1CashIcon_Image = ccN1CashIcon.GetComponent<Image>();
            }

            return mN1CashIcon_Image;
        }
    }

    public GameObject ccN1GotCashLabel
    {
        get
        {
            if (!mN1GotCashLabel)
            {
                mN1GotCashLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N1GotCashLabel");
            }

            return mN1GotCashLabel;
        }
    }
    
    public Transform ccN1GotCashLabelTransform
    {
        get
        {
            if (!mN1GotCashLabelTransform)
            {
                mN1GotCashLabelTransform = ccN1GotCashLabel.transform;
            }

            return mN1GotCashLabelTransform;
        }
    }
    
    public RectTransform ccN1GotCashLabel_RectTransform
    {
        get
        {
            if (mN1GotCashLabel_RectTransform == null)
            {
                mN1GotCashLabel_RectTransform = ccN1GotCashLabel.GetComponent<RectTransform>();
            }

            return mN1GotCashLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccN1GotCashLabel_CanvasRenderer
    {
        get
        {
            if (mN1GotCashLabel_CanvasRenderer == null)
            {
                mN1GotCashLabel_CanvasRenderer = ccN1GotCashLabel.GetComponent<CanvasRenderer>();
            }

            return mN1GotCashLabel_CanvasRenderer;
        }
    }
    
    /// <summary>
    /// Count-up target for the cash total. The main tween rewrites it as "+N" each step.
    /// </summary>
    public Text ccN1GotCashLabel_Text
    {
        get
        {
            if (mN1GotCashLabel_Text == null)
            {
                mN1GotCashLabel_Text = ccN1GotCashLabel.GetComponent<Text>();
            }

            return mN1GotCashLabel_Text;
        }
    }
    
    public Outline ccN1GotCashLabel_Outline
    {
        get
        {
            if (mN1GotCashLabel_Outline == null)
            {
                mN1GotCashLabel_Outline = ccN1GotCashLabel.GetComponent<Outline>();
            }

            return mN1GotCashLabel_Outline;
        }
    }

    /// <summary>
    /// The N2 nodes (two intro labels, diamond icon and diamond label) are active only in diamond
    /// mode.
    /// </summary>
    public GameObject ccN2IntroLabel1
    {
        get
        {
            if (!mN2IntroLabel1)
            {
                mN2IntroLabel1 = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N2IntroLabel1");
            }

            return mN2IntroLabel1;
        }
    }
    
    public Transform ccN2IntroLabel1Transform
    {
        get
        {
            if (!mN2IntroLabel1Transform)
            {
                mN2IntroLabel1Transform = ccN2IntroLabel1.transform;
            }

            return mN2IntroLabel1Transform;
        }
    }
    
    public RectTransform ccN2IntroLabel1_RectTransform
    {
        get
        {
            if (mN2IntroLabel1_RectTransform == null)
            {
                mN2IntroLabel1_RectTransform = ccN2IntroLabel1.GetComponent<RectTransform>();
            }

            return mN2IntroLabel1_RectTransform;
        }
    }
    
    public CanvasRenderer ccN2IntroLabel1_CanvasRenderer
    {
        get
        {
            if (mN2IntroLabel1_CanvasRenderer == null)
            {
                mN2IntroLabel1_CanvasRenderer = ccN2IntroLabel1.GetComponent<CanvasRenderer>();
            }

            return mN2IntroLabel1_CanvasRenderer;
        }
    }
    
    public Text ccN2IntroLabel1_Text
    {
        get
        {
            if (mN2IntroLabel1_Text == null)
            {
                mN2IntroLabel1_Text = ccN2IntroLabel1.GetComponent<Text>();
            }

            return mN2IntroLabel1_Text;
        }
    }

    public GameObject ccN2IntroLabel2
    {
        get
        {
            if (!mN2IntroLabel2)
            {
                mN2IntroLabel2 = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N2IntroLabel2");
            }

            return mN2IntroLabel2;
        }
    }
    
    public Transform ccN2IntroLabel2Transform
    {
        get
        {
            if (!mN2IntroLabel2Transform)
            {
                mN2IntroLabel2Transform = ccN2IntroLabel2.transform;
            }

            return mN2IntroLabel2Transform;
        }
    }
    
    public RectTransform ccN2IntroLabel2_RectTransform
    {
        get
        {
            if (mN2IntroLabel2_RectTransform == null)
            {
                mN2IntroLabel2_RectTransform = ccN2IntroLabel2.GetComponent<RectTransform>();
            }

            return mN2IntroLabel2_RectTransform;
        }
    }
    
    public CanvasRenderer ccN2IntroLabel2_CanvasRenderer
    {
        get
        {
            if (mN2IntroLabel2_CanvasRenderer == null)
            {
                mN2IntroLabel2_CanvasRenderer = ccN2IntroLabel2.GetComponent<CanvasRenderer>();
            }

            return mN2IntroLabel2_CanvasRenderer;
        }
    }
    
    public Text ccN2IntroLabel2_Text
    {
        get
        {
            if (mN2IntroLabel2_Text == null)
            {
                mN2IntroLabel2_Text = ccN2IntroLabel2.GetComponent<Text>();
            }

            return mN2IntroLabel2_Text;
        }
    }
    
    public Outline ccN2IntroLabel2_Outline
    {
        get
        {
            if (mN2IntroLabel2_Outline == null)
            {
                mN2IntroLabel2_Outline = ccN2IntroLabel2.GetComponent<Outline>();
            }

            return mN2IntroLabel2_Outline;
        }
    }

    public GameObject ccN2DiamondIcon
    {
        get
        {
            if (!mN2DiamondIcon)
            {
                mN2DiamondIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N2DiamondIcon");
            }

            return mN2DiamondIcon;
        }
    }
    
    public Transform ccN2DiamondIconTransform
    {
        get
        {
            if (!mN2DiamondIconTransform)
            {
                mN2DiamondIconTransform = ccN2DiamondIcon.transform;
            }

            return mN2DiamondIconTransform;
        }
    }
    
    public RectTransform ccN2DiamondIcon_RectTransform
    {
        get
        {
            if (mN2DiamondIcon_RectTransform == null)
            {
                mN2DiamondIcon_RectTransform = ccN2DiamondIcon.GetComponent<RectTransform>();
            }

            return mN2DiamondIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccN2DiamondIcon_CanvasRenderer
    {
        get
        {
            if (mN2DiamondIcon_CanvasRenderer == null)
            {
                mN2DiamondIcon_CanvasRenderer = ccN2DiamondIcon.GetComponent<CanvasRenderer>();
            }

            return mN2DiamondIcon_CanvasRenderer;
        }
    }
    
    public Image ccN2DiamondIcon_Image
    {
        get
        {
            if (mN2DiamondIcon_Image == null)
            {
                mN2DiamondIcon_Image = ccN2DiamondIcon.GetComponent<Image>();
            }

            return mN2DiamondIcon_Image;
        }
    }

    public GameObject ccN2DiamondLabel
    {
        get
        {
            if (!mN2DiamondLabel)
            {
                mN2DiamondLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "N2DiamondLabel");
            }

            return mN2DiamondLabel;
        }
    }
    
    public Transform ccN2DiamondLabelTransform
    {
        get
        {
            if (!mN2DiamondLabelTransform)
            {
                mN2DiamondLabelTransform = ccN2DiamondLabel.transform;
            }

            return mN2DiamondLabelTransform;
        }
    }
    
    public RectTransform ccN2DiamondLabel_RectTransform
    {
        get
        {
            if (mN2DiamondLabel_RectTransform == null)
            {
                mN2DiamondLabel_RectTransform = ccN2DiamondLabel.GetComponent<RectTransform>();
            }

            return mN2DiamondLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccN2DiamondLabel_CanvasRenderer
    {
        get
        {
            if (mN2DiamondLabel_CanvasRenderer == null)
            {
                mN2DiamondLabel_CanvasRenderer = ccN2DiamondLabel.GetComponent<CanvasRenderer>();
            }

            return mN2DiamondLabel_CanvasRenderer;
        }
    }
    
    /// <summary>
    /// Count-up target in diamond mode. It starts at "+0" and rises to GainDiamond.
    /// </summary>
    public Text ccN2DiamondLabel_Text
    {
        get
        {
            if (mN2DiamondLabel_Text == null)
            {
                mN2DiamondLabel_Text = ccN2DiamondLabel.GetComponent<Text>();
            }

            return mN2DiamondLabel_Text;
        }
    }
    
    public Outline ccN2DiamondLabel_Outline
    {
        get
        {
            if (mN2DiamondLabel_Outline == null)
            {
                mN2DiamondLabel_Outline = ccN2DiamondLabel.GetComponent<Outline>();
            }

            return mN2DiamondLabel_Outline;
        }
    }

    /// <summary>
    /// Parent under which Awake creates LevelMarkLayer.
    /// </summary>
    public GameObject ccLevelMark
    {
        get
        {
            if (!mLevelMark)
            {
                mLevelMark = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "LevelMark");
            }

            return mLevelMark;
        }
    }
    
    public Transform ccLevelMarkTransform
    {
        get
        {
            if (!mLevelMarkTransform)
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
            if (mLevelMark_RectTransform == null)
            {
                mLevelMark_RectTransform = ccLevelMark.GetComponent<RectTransform>();
            }

            return mLevelMark_RectTransform;
        }
    }

    /// <summary>
    /// Next button used when the bar is not full and diamond mode is off. It starts at zero scale
    /// with setEnable(false) and is popped in and enabled by GiftActionDone.
    /// </summary>
    public GameObject ccNextBtn
    {
        get
        {
            if (!mNextBtn)
            {
                mNextBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NextBtn");
            }

            return mNextBtn;
        }
    }
    
    public Transform ccNextBtnTransform
    {
        get
        {
            if (!mNextBtnTransform)
            {
                mNextBtnTransform = ccNextBtn.transform;
            }

            return mNextBtnTransform;
        }
    }
    
    public RectTransform ccNextBtn_RectTransform
    {
        get
        {
            if (mNextBtn_RectTransform == null)
            {
                mNextBtn_RectTransform = ccNextBtn.GetComponent<RectTransform>();
            }

            return mNextBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccNextBtn_CanvasRenderer
    {
        get
        {
            if (mNextBtn_CanvasRenderer == null)
            {
                mNextBtn_CanvasRenderer = ccNextBtn.GetComponent<CanvasRenderer>();
            }

            return mNextBtn_CanvasRenderer;
        }
    }
    
    public Image ccNextBtn_Image
    {
        get
        {
            if (mNextBtn_Image == null)
            {
                mNextBtn_Image = ccNextBtn.GetComponent<Image>();
            }

            return mNextBtn_Image;
        }
    }
    
    public CustomButton ccNextBtn_CustomButton
    {
        get
        {
            if (mNextBtn_CustomButton == null)
            {
                mNextBtn_CustomButton = ccNextBtn.GetComponent<CustomButton>();
            }

            return mNextBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccNextBtn_CanvasGroup
    {
        get
        {
            if (mNextBtn_CanvasGroup == null)
            {
                mNextBtn_CanvasGroup = ccNextBtn.GetComponent<CanvasGroup>();
            }

            return mNextBtn_CanvasGroup;
        }
    }

    public GameObject ccNextLabel
    {
        get
        {
            if (!mNextLabel)
            {
                mNextLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NextLabel");
            }

            return mNextLabel;
        }
    }
    
    public Transform ccNextLabelTransform
    {
        get
        {
            if (!mNextLabelTransform)
            {
                mNextLabelTransform = ccNextLabel.transform;
            }

            return mNextLabelTransform;
        }
    }
    
    public RectTransform ccNextLabel_RectTransform
    {
        get
        {
            if (mNextLabel_RectTransform == null)
            {
                mNextLabel_RectTransform = ccNextLabel.GetComponent<RectTransform>();
            }

            return mNextLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccNextLabel_CanvasRenderer
    {
        get
        {
            if (mNextLabel_CanvasRenderer == null)
            {
                mNextLabel_CanvasRenderer = ccNextLabel.GetComponent<CanvasRenderer>();
            }

            return mNextLabel_CanvasRenderer;
        }
    }
    
    public Text ccNextLabel_Text
    {
        get
        {
            if (mNextLabel_Text == null)
            {
                mNextLabel_Text = ccNextLabel.GetComponent<Text>();
            }

            return mNextLabel_Text;
        }
    }
    
    public Outline ccNextLabel_Outline
    {
        get
        {
            if (mNextLabel_Outline == null)
            {
                mNextLabel_Outline = ccNextLabel.GetComponent<Outline>();
            }

            return mNextLabel_Outline;
        }
    }

    /// <summary>
    /// Diamond-mode ad button. GiftActionDone pops it in and starts its track state. When the
    /// pop-in completes, this button and the diamond No Thanks button both get setEnable(true).
    /// </summary>
    public GameObject ccDiamondAdsBtn
    {
        get
        {
            if (!mDiamondAdsBtn)
            {
                mDiamondAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DiamondAdsBtn");
            }

            return mDiamondAdsBtn;
        }
    }
    
    public Transform ccDiamondAdsBtnTransform
    {
        get
        {
            if (!mDiamondAdsBtnTransform)
            {
                mDiamondAdsBtnTransform = ccDiamondAdsBtn.transform;
            }

            return mDiamondAdsBtnTransform;
        }
    }
    
    public RectTransform ccDiamondAdsBtn_RectTransform
    {
        get
        {
            if (mDiamondAdsBtn_RectTransform == null)
            {
                mDiamondAdsBtn_RectTransform = ccDiamondAdsBtn.GetComponent<RectTransform>();
            }

            return mDiamondAdsBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccDiamondAdsBtn_CanvasRenderer
    {
        get
        {
            if (mDiamondAdsBtn_CanvasRenderer == null)
            {
                mDiamondAdsBtn_CanvasRenderer = ccDiamondAdsBtn.GetComponent<CanvasRenderer>();
            }

            return mDiamondAdsBtn_CanvasRenderer;
        }
    }
    
    public Image ccDiamondAdsBtn_Image
    {
        get
        {
            if (mDiamondAdsBtn_Image == null)
            {
                mDiamondAdsBtn_Image = ccDiamondAdsBtn.GetComponent<Image>();
            }

            return mDiamondAdsBtn_Image;
        }
    }
    
    public CustomButton ccDiamondAdsBtn_CustomButton
    {
        get
        {
            if (mDiamondAdsBtn_CustomButton == null)
            {
                mDiamondAdsBtn_CustomButton = ccDiamondAdsBtn.GetComponent<CustomButton>();
            }

            return mDiamondAdsBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccDiamondAdsBtn_CanvasGroup
    {
        get
        {
            if (mDiamondAdsBtn_CanvasGroup == null)
            {
                mDiamondAdsBtn_CanvasGroup = ccDiamondAdsBtn.GetComponent<CanvasGroup>();
            }

            return mDiamondAdsBtn_CanvasGroup;
        }
    }

    public GameObject ccDAdsIcon
    {
        get
        {
            if (!mDAdsIcon)
            {
                mDAdsIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DAdsIcon");
            }

            return mDAdsIcon;
        }
    }
    
    public Transform ccDAdsIconTransform
    {
        get
        {
            if (!mDAdsIconTransform)
            {
                mDAdsIconTransform = ccDAdsIcon.transform;
            }

            return mDAdsIconTransform;
        }
    }
    
    public RectTransform ccDAdsIcon_RectTransform
    {
        get
        {
            if (mDAdsIcon_RectTransform == null)
            {
                mDAdsIcon_RectTransform = ccDAdsIcon.GetComponent<RectTransform>();
            }

            return mDAdsIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccDAdsIcon_CanvasRenderer
    {
        get
        {
            if (mDAdsIcon_CanvasRenderer == null)
            {
                mDAdsIcon_CanvasRenderer = ccDAdsIcon.GetComponent<CanvasRenderer>();
            }

            return mDAdsIcon_CanvasRenderer;
        }
    }
    
    public Image ccDAdsIcon_Image
    {
        get
        {
            if (mDAdsIcon_Image == null)
            {
                mDAdsIcon_Image = ccDAdsIcon.GetComponent<Image>();
            }

            return mDAdsIcon_Image;
        }
    }

    /// <summary>
    /// Preview of the diamond ad reward, GainDiamond * GiftAdsTimes formatted by KMHelper.KM.
    /// RefreshArrowState rewrites it whenever the multiplier changes.
    /// </summary>
    public GameObject ccDAdsCountLabel
    {
        get
        {
            if (!mDAdsCountLabel)
            {
                mDAdsCountLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DAdsCountLabel");
            }

            return mDAdsCountLabel;
        }
    }
    
    public Transform ccDAdsCountLabelTransform
    {
        get
        {
            if (!mDAdsCountLabelTransform)
            {
                mDAdsCountLabelTransform = ccDAdsCountLabel.transform;
            }

            return mDAdsCountLabelTransform;
        }
    }
    
    public RectTransform ccDAdsCountLabel_RectTransform
    {
        get
        {
            if (mDAdsCountLabel_RectTransform == null)
            {
                mDAdsCountLabel_RectTransform = ccDAdsCountLabel.GetComponent<RectTransform>();
            }

            return mDAdsCountLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccDAdsCountLabel_CanvasRenderer
    {
        get
        {
            if (mDAdsCountLabel_CanvasRenderer == null)
            {
                mDAdsCountLabel_CanvasRenderer = ccDAdsCountLabel.GetComponent<CanvasRenderer>();
            }

            return mDAdsCountLabel_CanvasRenderer;
        }
    }
    
    public Text ccDAdsCountLabel_Text
    {
        get
        {
            if (mDAdsCountLabel_Text == null)
            {
                mDAdsCountLabel_Text = ccDAdsCountLabel.GetComponent<Text>();
            }

            return mDAdsCountLabel_Text;
        }
    }
    
    public Outline ccDAdsCountLabel_Outline
    {
        get
        {
            if (mDAdsCountLabel_Outline == null)
            {
                mDAdsCountLabel_Outline = ccDAdsCountLabel.GetComponent<Outline>();
            }

            return mDAdsCountLabel_Outline;
        }
    }

    public GameObject ccDAdsCurrencyIcon
    {
        get
        {
            if (!mDAdsCurrencyIcon)
            {
                mDAdsCurrencyIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DAdsCurrencyIcon");
            }

            return mDAdsCurrencyIcon;
        }
    }
    
    public Transform ccDAdsCurrencyIconTransform
    {
        get
        {
            if (!mDAdsCurrencyIconTransform)
            {
                mDAdsCurrencyIconTransform = ccDAdsCurrencyIcon.transform;
            }

            return mDAdsCurrencyIconTransform;
        }
    }
    
    public RectTransform ccDAdsCurrencyIcon_RectTransform
    {
        get
        {
            if (mDAdsCurrencyIcon_RectTransform == null)
            {
                mDAdsCurrencyIcon_RectTransform = ccDAdsCurrencyIcon.GetComponent<RectTransform>();
            }

            return mDAdsCurrencyIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccDAdsCurrencyIcon_CanvasRenderer
    {
        get
        {
            if (mDAdsCurrencyIcon_CanvasRenderer == null)
            {
                mDAdsCurrencyIcon_CanvasRenderer = ccDAdsCurrencyIcon.GetComponent<CanvasRenderer>();
            }

            return mDAdsCurrencyIcon_CanvasRenderer;
        }
    }
    
    public Image ccDAdsCurrencyIcon_Image
    {
        get
        {
            if (mDAdsCurrencyIcon_Image == null)
            {
                mDAdsCurrencyIcon_Image = ccDAdsCurrencyIcon.GetComponent<Image>();
            }

            return mDAdsCurrencyIcon_Image;
        }
    }

    public GameObject ccDAdsTimesBG
    {
        get
        {
            if (!mDAdsTimesBG)
            {
                mDAdsTimesBG = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DAdsTimesBG");
            }

            return mDAdsTimesBG;
        }
    }
    
    public Transform ccDAdsTimesBGTransform
    {
        get
        {
            if (!mDAdsTimesBGTransform)
            {
                mDAdsTimesBGTransform = ccDAdsTimesBG.transform;
            }

            return mDAdsTimesBGTransform;
        }
    }
    
    public RectTransform ccDAdsTimesBG_RectTransform
    {
        get
        {
            if (mDAdsTimesBG_RectTransform == null)
            {
                mDAdsTimesBG_RectTransform = ccDAdsTimesBG.GetComponent<RectTransform>();
            }

            return mDAdsTimesBG_RectTransform;
        }
    }
    
    public CanvasRenderer ccDAdsTimesBG_CanvasRenderer
    {
        get
        {
            if (mDAdsTimesBG_CanvasRenderer == null)
            {
                mDAdsTimesBG_CanvasRenderer = ccDAdsTimesBG.GetComponent<CanvasRenderer>();
            }

            return mDAdsTimesBG_CanvasRenderer;
        }
    }
    
    public Image ccDAdsTimesBG_Image
    {
        get
        {
            if (mDAdsTimesBG_Image == null)
            {
                mDAdsTimesBG_Image = ccDAdsTimesBG.GetComponent<Image>();
            }

            return mDAdsTimesBG_Image;
        }
    }
    
    public DG.Tweening.DOTweenAnimation ccDAdsTimesBG_DOTweenAnimation
    {
        get
        {
            if (mDAdsTimesBG_DOTweenAnimation == null)
            {
                mDAdsTimesBG_DOTweenAnimation = ccDAdsTimesBG.GetComponent<DG.Tweening.DOTweenAnimation>();
            }

            return mDAdsTimesBG_DOTweenAnimation;
        }
    }

    /// <summary>
    /// Shows the current multiplier as "x4", "x5" and so on in diamond mode.
    /// </summary>
    public GameObject ccDAdsTimesLabel
    {
        get
        {
            if (!mDAdsTimesLabel)
            {
                mDAdsTimesLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DAdsTimesLabel");
            }

            return mDAdsTimesLabel;
        }
    }
    
    public Transform ccDAdsTimesLabelTransform
    {
        get
        {
            if (!mDAdsTimesLabelTransform)
            {
                mDAdsTimesLabelTransform = ccDAdsTimesLabel.transform;
            }

            return mDAdsTimesLabelTransform;
        }
    }
    
    public RectTransform ccDAdsTimesLabel_RectTransform
    {
        get
        {
            if (mDAdsTimesLabel_RectTransform == null)
            {
                mDAdsTimesLabel_RectTransform = ccDAdsTimesLabel.GetComponent<RectTransform>();
            }

            return mDAdsTimesLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccDAdsTimesLabel_CanvasRenderer
    {
        get
        {
            if (mDAdsTimesLabel_CanvasRenderer == null)
            {
                mDAdsTimesLabel_CanvasRenderer = ccDAdsTimesLabel.GetComponent<CanvasRenderer>();
            }

            return mDAdsTimesLabel_CanvasRenderer;
        }
    }
    
    public Text ccDAdsTimesLabel_Text
    {
        get
        {
            if (mDAdsTimesLabel_Text == null)
            {
                mDAdsTimesLabel_Text = ccDAdsTimesLabel.GetComponent<Text>();
            }

            return mDAdsTimesLabel_Text;
        }
    }
    
    public Outline ccDAdsTimesLabel_Outline
    {
        get
        {
            if (mDAdsTimesLabel_Outline == null)
            {
                mDAdsTimesLabel_Outline = ccDAdsTimesLabel.GetComponent<Outline>();
            }

            return mDAdsTimesLabel_Outline;
        }
    }

    /// <summary>
    /// Diamond-mode No Thanks button. It gets setEnable(true) together with the ad button after
    /// 0.25 s, but only scales in after a 1.75 s delay.
    /// </summary>
    public GameObject ccDiamondNoThanksBtn
    {
        get
        {
            if (!mDiamondNoThanksBtn)
            {
                mDiamondNoThanksBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DiamondNoThanksBtn");
            }

            return mDiamondNoThanksBtn;
        }
    }
    
    public Transform ccDiamondNoThanksBtnTransform
    {
        get
        {
            if (!mDiamondNoThanksBtnTransform)
            {
                mDiamondNoThanksBtnTransform = ccDiamondNoThanksBtn.transform;
            }

            return mDiamondNoThanksBtnTransform;
        }
    }
    
    public RectTransform ccDiamondNoThanksBtn_RectTransform
    {
        get
        {
            if (mDiamondNoThanksBtn_RectTransform == null)
            {
                mDiamondNoThanksBtn_RectTransform = ccDiamondNoThanksBtn.GetComponent<RectTransform>();
            }

            return mDiamondNoThanksBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccDiamondNoThanksBtn_CanvasRenderer
    {
        get
        {
            if (mDiamondNoThanksBtn_CanvasRenderer == null)
            {
                mDiamondNoThanksBtn_CanvasRenderer = ccDiamondNoThanksBtn.GetComponent<CanvasRenderer>();
            }

            return mDiamondNoThanksBtn_CanvasRenderer;
        }
    }
    
    public Text ccDiamondNoThanksBtn_Text
    {
        get
        {
            if (mDiamondNoThanksBtn_Text == null)
            {
                mDiamondNoThanksBtn_Text = ccDiamondNoThanksBtn.GetComponent<Text>();
            }

            return mDiamondNoThanksBtn_Text;
        }
    }
    
    public CustomButton ccDiamondNoThanksBtn_CustomButton
    {
        get
        {
            if (mDiamondNoThanksBtn_CustomButton == null)
            {
                mDiamondNoThanksBtn_CustomButton = ccDiamondNoThanksBtn.GetComponent<CustomButton>();
            }

            return mDiamondNoThanksBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccDiamondNoThanksBtn_CanvasGroup
    {
        get
        {
            if (mDiamondNoThanksBtn_CanvasGroup == null)
            {
                mDiamondNoThanksBtn_CanvasGroup = ccDiamondNoThanksBtn.GetComponent<CanvasGroup>();
            }

            return mDiamondNoThanksBtn_CanvasGroup;
        }
    }

    /// <summary>
    /// Reward reveal layer. UpdateGiftLayer activates it at zero scale, and GiftLayerAction scales
    /// it in after the box or car explodes.
    /// </summary>
    public GameObject ccGiftLayer
    {
        get
        {
            if (!mGiftLayer)
            {
                mGiftLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "GiftLayer");
            }

            return mGiftLayer;
        }
    }
    
    public Transform ccGiftLayerTransform
    {
        get
        {
            if (!mGiftLayerTransform)
            {
                mGiftLayerTransform = ccGiftLayer.transform;
            }

            return mGiftLayerTransform;
        }
    }
    
    public RectTransform ccGiftLayer_RectTransform
    {
        get
        {
            if (mGiftLayer_RectTransform == null)
            {
                mGiftLayer_RectTransform = ccGiftLayer.GetComponent<RectTransform>();
            }

            return mGiftLayer_RectTransform;
        }
    }

    /// <summary>
    /// Weapon gift icon, shown when GotWeaponInfo is set. Its sprite comes from the weapon's
    /// GiftIcon in the Icons atlas.
    /// </summary>
    public GameObject ccGift_weapon
    {
        get
        {
            if (!mGift_weapon)
            {
                mGift_weapon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Gift_weapon");
            }

            return mGift_weapon;
        }
    }
    
    public Transform ccGift_weaponTransform
    {
        get
        {
            if (!mGift_weaponTransform)
            {
                mGift_weaponTransform = ccGift_weapon.transform;
            }

            return mGift_weaponTransform;
        }
    }
    
    public RectTransform ccGift_weapon_RectTransform
    {
        get
        {
            if (mGift_weapon_RectTransform == null)
            {
                mGift_weapon_RectTransform = ccGift_weapon.GetComponent<RectTransform>();
            }

            return mGift_weapon_RectTransform;
        }
    }
    
    public CanvasRenderer ccGift_weapon_CanvasRenderer
    {
        get
        {
            if (mGift_weapon_CanvasRenderer == null)
            {
                mGift_weapon_CanvasRenderer = ccGift_weapon.GetComponent<CanvasRenderer>();
            }

            return mGift_weapon_CanvasRenderer;
        }
    }
    
    public Image ccGift_weapon_Image
    {
        get
        {
            if (mGift_weapon_Image == null)
            {
                mGift_weapon_Image = ccGift_weapon.GetComponent<Image>();
            }

            return mGift_weapon_Image;
        }
    }

    /// <summary>
    /// Cash gift icon, shown when BoxTag is "cash". Its transform is where FlyCash starts.
    /// </summary>
    public GameObject ccGift_cash
    {
        get
        {
            if (!mGift_cash)
            {
                mGift_cash = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Gift_cash");
            }

            return mGift_cash;
        }
    }
    
    public Transform ccGift_cashTransform
    {
        get
        {
            if (!mGift_cashTransform)
            {
                mGift_cashTransform = ccGift_cash.transform;
            }

            return mGift_cashTransform;
        }
    }
    
    public RectTransform ccGift_cash_RectTransform
    {
        get
        {
            if (mGift_cash_RectTransform == null)
            {
                mGift_cash_RectTransform = ccGift_cash.GetComponent<RectTransform>();
            }

            return mGift_cash_RectTransform;
        }
    }
    
    public CanvasRenderer ccGift_cash_CanvasRenderer
    {
        get
        {
            if (mGift_cash_CanvasRenderer == null)
            {
                mGift_cash_CanvasRenderer = ccGift_cash.GetComponent<CanvasRenderer>();
            }

            return mGift_cash_CanvasRenderer;
        }
    }
    
    public Image ccGift_cash_Image
    {
        get
        {
            if (mGift_cash_Image == null)
            {
                mGift_cash_Image = ccGift_cash.GetComponent<Image>();
            }

            return mGift_cash_Image;
        }
    }

    /// <summary>
    /// Diamond gift icon, shown when BoxTag is "diamond". Its transform is where FlyDiamond starts
    /// for gift rewards.
    /// </summary>
    public GameObject ccGift_diamond
    {
        get
        {
            if (!mGift_diamond)
            {
                mGift_diamond = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Gift_diamond");
            }

            return mGift_diamond;
        }
    }
    
    public Transform ccGift_diamondTransform
    {
        get
        {
            if (!mGift_diamondTransform)
            {
                mGift_diamondTransform = ccGift_diamond.transform;
            }

            return mGift_diamondTransform;
        }
    }
    
    public RectTransform ccGift_diamond_RectTransform
    {
        get
        {
            if (mGift_diamond_RectTransform == null)
            {
                mGift_diamond_RectTransform = ccGift_diamond.GetComponent<RectTransform>();
            }

            return mGift_diamond_RectTransform;
        }
    }
    
    public CanvasRenderer ccGift_diamond_CanvasRenderer
    {
        get
        {
            if (mGift_diamond_CanvasRenderer == null)
            {
                mGift_diamond_CanvasRenderer = ccGift_diamond.GetComponent<CanvasRenderer>();
            }

            return mGift_diamond_CanvasRenderer;
        }
    }
    
    public Image ccGift_diamond_Image
    {
        get
        {
            if (mGift_diamond_Image == null)
            {
                mGift_diamond_Image = ccGift_diamond.GetComponent<Image>();
            }

            return mGift_diamond_Image;
        }
    }

    /// <summary>
    /// Car gift icon, shown when GotCarInfo is set. Its sprite comes from the car's Icon in the
    /// Icons atlas.
    /// </summary>
    public GameObject ccGift_car
    {
        get
        {
            if (!mGift_car)
            {
                mGift_car = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "Gift_car");
            }

            return mGift_car;
        }
    }
    
    public Transform ccGift_carTransform
    {
        get
        {
            if (!mGift_carTransform)
            {
                mGift_carTransform = ccGift_car.transform;
            }

            return mGift_carTransform;
        }
    }
    
    public RectTransform ccGift_car_RectTransform
    {
        get
        {
            if (mGift_car_RectTransform == null)
            {
                mGift_car_RectTransform = ccGift_car.GetComponent<RectTransform>();
            }

            return mGift_car_RectTransform;
        }
    }
    
    public CanvasRenderer ccGift_car_CanvasRenderer
    {
        get
        {
            if (mGift_car_CanvasRenderer == null)
            {
                mGift_car_CanvasRenderer = ccGift_car.GetComponent<CanvasRenderer>();
            }

            return mGift_car_CanvasRenderer;
        }
    }
    
    public Image ccGift_car_Image
    {
        get
        {
            if (mGift_car_Image == null)
            {
                mGift_car_Image = ccGift_car.GetComponent<Image>();
            }

            return mGift_car_Image;
        }
    }

    public GameObject ccGotGiftLabel
    {
        get
        {
            if (!mGotGiftLabel)
            {
                mGotGiftLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "GotGiftLabel");
            }

            return mGotGiftLabel;
        }
    }
    
    public Transform ccGotGiftLabelTransform
    {
        get
        {
            if (!mGotGiftLabelTransform)
            {
                mGotGiftLabelTransform = ccGotGiftLabel.transform;
            }

            return mGotGiftLabelTransform;
        }
    }
    
    public RectTransform ccGotGiftLabel_RectTransform
    {
        get
        {
            if (mGotGiftLabel_RectTransform == null)
            {
                mGotGiftLabel_RectTransform = ccGotGiftLabel.GetComponent<RectTransform>();
            }

            return mGotGiftLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccGotGiftLabel_CanvasRenderer
    {
        get
        {
            if (mGotGiftLabel_CanvasRenderer == null)
            {
                mGotGiftLabel_CanvasRenderer = ccGotGiftLabel.GetComponent<CanvasRenderer>();
            }

            return mGotGiftLabel_CanvasRenderer;
        }
    }
    
    public Text ccGotGiftLabel_Text
    {
        get
        {
            if (mGotGiftLabel_Text == null)
            {
                mGotGiftLabel_Text = ccGotGiftLabel.GetComponent<Text>();
            }

            return mGotGiftLabel_Text;
        }
    }
    
    public Shadow ccGotGiftLabel_Shadow
    {
        get
        {
            if (mGotGiftLabel_Shadow == null)
            {
                mGotGiftLabel_Shadow = ccGotGiftLabel.GetComponent<Shadow>();
            }

            return mGotGiftLabel_Shadow;
        }
    }

    /// <summary>
    /// Car gift button, used only when the reward is a car. Clicking it opens the car and loads the
    /// car scene.
    /// </summary>
    public GameObject ccGNextBtn
    {
        get
        {
            if (!mGNextBtn)
            {
                mGNextBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "GNextBtn");
            }

            return mGNextBtn;
        }
    }
    
    public Transform ccGNextBtnTransform
    {
        get
        {
            if (!mGNextBtnTransform)
            {
                mGNextBtnTransform = ccGNextBtn.transform;
            }

            return mGNextBtnTransform;
        }
    }
    
    public RectTransform ccGNextBtn_RectTransform
    {
        get
        {
            if (mGNextBtn_RectTransform == null)
            {
                mGNextBtn_RectTransform = ccGNextBtn.GetComponent<RectTransform>();
            }

            return mGNextBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccGNextBtn_CanvasRenderer
    {
        get
        {
            if (mGNextBtn_CanvasRenderer == null)
            {
                mGNextBtn_CanvasRenderer = ccGNextBtn.GetComponent<CanvasRenderer>();
            }

            return mGNextBtn_CanvasRenderer;
        }
    }
    
    public Image ccGNextBtn_Image
    {
        get
        {
            if (mGNextBtn_Image == null)
            {
                mGNextBtn_Image = ccGNextBtn.GetComponent<Image>();
            }

            return mGNextBtn_Image;
        }
    }
    
    public CustomButton ccGNextBtn_CustomButton
    {
        get
        {
            if (mGNextBtn_CustomButton == null)
            {
                mGNextBtn_CustomButton = ccGNextBtn.GetComponent<CustomButton>();
            }

            return mGNextBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccGNextBtn_CanvasGroup
    {
        get
        {
            if (mGNextBtn_CanvasGroup == null)
            {
                mGNextBtn_CanvasGroup = ccGNextBtn.GetComponent<CanvasGroup>();
            }

            return mGNextBtn_CanvasGroup;
        }
    }

    public GameObject ccGNextLabel
    {
        get
        {
            if (!mGNextLabel)
            {
                mGNextLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "GNextLabel");
            }

            return mGNextLabel;
        }
    }
    
    public Transform ccGNextLabelTransform
    {
        get
        {
            if (!mGNextLabelTransform)
            {
                mGNextLabelTransform = ccGNextLabel.transform;
            }

            return mGNextLabelTransform;
        }
    }
    
    public RectTransform ccGNextLabel_RectTransform
    {
        get
        {
            if (mGNextLabel_RectTransform == null)
            {
                mGNextLabel_RectTransform = ccGNextLabel.GetComponent<RectTransform>();
            }

            return mGNextLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccGNextLabel_CanvasRenderer
    {
        get
        {
            if (mGNextLabel_CanvasRenderer == null)
            {
                mGNextLabel_CanvasRenderer = ccGNextLabel.GetComponent<CanvasRenderer>();
            }

            return mGNextLabel_CanvasRenderer;
        }
    }
    
    public Text ccGNextLabel_Text
    {
        get
        {
            if (mGNextLabel_Text == null)
            {
                mGNextLabel_Text = ccGNextLabel.GetComponent<Text>();
            }

            return mGNextLabel_Text;
        }
    }
    
    public Outline ccGNextLabel_Outline
    {
        get
        {
            if (mGNextLabel_Outline == null)
            {
                mGNextLabel_Outline = ccGNextLabel.GetComponent<Outline>();
            }

            return mGNextLabel_Outline;
        }
    }

    /// <summary>
    /// Gift ads button for box rewards. GiftLayerAction pops it in after 0.75 s and then sets its
    /// ad tracking tag and enables it.
    /// </summary>
    public GameObject ccAdsBtn
    {
        get
        {
            if (!mAdsBtn)
            {
                mAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsBtn");
            }

            return mAdsBtn;
        }
    }
    
    public Transform ccAdsBtnTransform
    {
        get
        {
            if (!mAdsBtnTransform)
            {
                mAdsBtnTransform = ccAdsBtn.transform;
            }

            return mAdsBtnTransform;
        }
    }
    
    public RectTransform ccAdsBtn_RectTransform
    {
        get
        {
            if (mAdsBtn_RectTransform == null)
            {
                mAdsBtn_RectTransform = ccAdsBtn.GetComponent<RectTransform>();
            }

            return mAdsBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsBtn_CanvasRenderer
    {
        get
        {
            if (mAdsBtn_CanvasRenderer == null)
            {
                mAdsBtn_CanvasRenderer = ccAdsBtn.GetComponent<CanvasRenderer>();
            }

            return mAdsBtn_CanvasRenderer;
        }
    }
    
    public Image ccAdsBtn_Image
    {
        get
        {
            if (mAdsBtn_Image == null)
            {
                mAdsBtn_Image = ccAdsBtn.GetComponent<Image>();
            }

            return mAdsBtn_Image;
        }
    }
    
    public CustomButton ccAdsBtn_CustomButton
    {
        get
        {
            if (mAdsBtn_CustomButton == null)
            {
                mAdsBtn_CustomButton = ccAdsBtn.GetComponent<CustomButton>();
            }

            return mAdsBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccAdsBtn_CanvasGroup
    {
        get
        {
            if (mAdsBtn_CanvasGroup == null)
            {
                mAdsBtn_CanvasGroup = ccAdsBtn.GetComponent<CanvasGroup>();
            }

            return mAdsBtn_CanvasGroup;
        }
    }

    /// <summary>
    /// Ad icon on the gift ads button. It is hidden for the first free weapon, since no ad is shown
    /// then.
    /// </summary>
    public GameObject ccAdsIcon
    {
        get
        {
            if (!mAdsIcon)
            {
                mAdsIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsIcon");
            }

            return mAdsIcon;
        }
    }
    
    public Transform ccAdsIconTransform
    {
        get
        {
            if (!mAdsIconTransform)
            {
                mAdsIconTransform = ccAdsIcon.transform;
            }

            return mAdsIconTransform;
        }
    }
    
    public RectTransform ccAdsIcon_RectTransform
    {
        get
        {
            if (mAdsIcon_RectTransform == null)
            {
                mAdsIcon_RectTransform = ccAdsIcon.GetComponent<RectTransform>();
            }

            return mAdsIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsIcon_CanvasRenderer
    {
        get
        {
            if (mAdsIcon_CanvasRenderer == null)
            {
                mAdsIcon_CanvasRenderer = ccAdsIcon.GetComponent<CanvasRenderer>();
            }

            return mAdsIcon_CanvasRenderer;
        }
    }
    
    public Image ccAdsIcon_Image
    {
        get
        {
            if (mAdsIcon_Image == null)
            {
                mAdsIcon_Image = ccAdsIcon.GetComponent<Image>();
            }

            return mAdsIcon_Image;
        }
    }

    /// <summary>
    /// Text on the gift ads button used for weapon offers. For the first free weapon it is also
    /// moved to the button centre.
    /// </summary>
    public GameObject ccAdsIntroLabel
    {
        get
        {
            if (!mAdsIntroLabel)
            {
                mAdsIntroLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsIntroLabel");
            }

            return mAdsIntroLabel;
        }
    }
    
    public Transform ccAdsIntroLabelTransform
    {
        get
        {
            if (!mAdsIntroLabelTransform)
            {
                mAdsIntroLabelTransform = ccAdsIntroLabel.transform;
            }

            return mAdsIntroLabelTransform;
        }
    }
    
    public RectTransform ccAdsIntroLabel_RectTransform
    {
        get
        {
            if (mAdsIntroLabel_RectTransform == null)
            {
                mAdsIntroLabel_RectTransform = ccAdsIntroLabel.GetComponent<RectTransform>();
            }

            return mAdsIntroLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsIntroLabel_CanvasRenderer
    {
        get
        {
            if (mAdsIntroLabel_CanvasRenderer == null)
            {
                mAdsIntroLabel_CanvasRenderer = ccAdsIntroLabel.GetComponent<CanvasRenderer>();
            }

            return mAdsIntroLabel_CanvasRenderer;
        }
    }
    
    public Text ccAdsIntroLabel_Text
    {
        get
        {
            if (mAdsIntroLabel_Text == null)
            {
                mAdsIntroLabel_Text = ccAdsIntroLabel.GetComponent<Text>();
            }

            return mAdsIntroLabel_Text;
        }
    }
    
    public Outline ccAdsIntroLabel_Outline
    {
        get
        {
            if (mAdsIntroLabel_Outline == null)
            {
                mAdsIntroLabel_Outline = ccAdsIntroLabel.GetComponent<Outline>();
            }

            return mAdsIntroLabel_Outline;
        }
    }

    /// <summary>
    /// Preview of the gift ad reward amount, GiftCashCount or GiftDiamondCount times GiftAdsTimes.
    /// </summary>
    public GameObject ccAdsCountLabel
    {
        get
        {
            if (!mAdsCountLabel)
            {
                mAdsCountLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsCountLabel");
            }

            return mAdsCountLabel;
        }
    }
    
    public Transform ccAdsCountLabelTransform
    {
        get
        {
            if (!mAdsCountLabelTransform)
            {
                mAdsCountLabelTransform = ccAdsCountLabel.transform;
            }

            return mAdsCountLabelTransform;
        }
    }
    
    public RectTransform ccAdsCountLabel_RectTransform
    {
        get
        {
            if (mAdsCountLabel_RectTransform == null)
            {
                mAdsCountLabel_RectTransform = ccAdsCountLabel.GetComponent<RectTransform>();
            }

            return mAdsCountLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsCountLabel_CanvasRenderer
    {
        get
        {
            if (mAdsCountLabel_CanvasRenderer == null)
            {
                mAdsCountLabel_CanvasRenderer = ccAdsCountLabel.GetComponent<CanvasRenderer>();
            }

            return mAdsCountLabel_CanvasRenderer;
        }
    }
    
    public Text ccAdsCountLabel_Text
    {
        get
        {
            if (mAdsCountLabel_Text == null)
            {
                mAdsCountLabel_Text = ccAdsCountLabel.GetComponent<Text>();
            }

            return mAdsCountLabel_Text;
        }
    }
    
    public Outline ccAdsCountLabel_Outline
    {
        get
        {
            if (mAdsCountLabel_Outline == null)
            {
                mAdsCountLabel_Outline = ccAdsCountLabel.GetComponent<Outline>();
            }

            return mAdsCountLabel_Outline;
        }
    }

    /// <summary>
    /// Currency icon beside the ad amount. Its sprite is swapped between "home_diamond" and
    /// "home_money" and then resized with SetNativeSize.
    /// </summary>
    public GameObject ccAdsCurrencyIcon
    {
        get
        {
            if (!mAdsCurrencyIcon)
            {
                mAdsCurrencyIcon = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsCurrencyIcon");
            }

            return mAdsCurrencyIcon;
        }
    }
    
    public Transform ccAdsCurrencyIconTransform
    {
        get
        {
            if (!mAdsCurrencyIconTransform)
            {
                mAdsCurrencyIconTransform = ccAdsCurrencyIcon.transform;
            }

            return mAdsCurrencyIconTransform;
        }
    }
    
    public RectTransform ccAdsCurrencyIcon_RectTransform
    {
        get
        {
            if (mAdsCurrencyIcon_RectTransform == null)
            {
                mAdsCurrencyIcon_RectTransform = ccAdsCurrencyIcon.GetComponent<RectTransform>();
            }

            return mAdsCurrencyIcon_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsCurrencyIcon_CanvasRenderer
    {
        get
        {
            if (mAdsCurrencyIcon_CanvasRenderer == null)
            {
                mAdsCurrencyIcon_CanvasRenderer = ccAdsCurrencyIcon.GetComponent<CanvasRenderer>();
            }

            return mAdsCurrencyIcon_CanvasRenderer;
        }
    }
    
    public Image ccAdsCurrencyIcon_Image
    {
        get
        {
            if (mAdsCurrencyIcon_Image == null)
            {
                mAdsCurrencyIcon_Image = ccAdsCurrencyIcon.GetComponent<Image>();
            }

            return mAdsCurrencyIcon_Image;
        }
    }

    /// <summary>
    /// Multiplier badge on the gift ads button. It is hidden for weapon offers.
    /// </summary>
    public GameObject ccAdsTimesBG
    {
        get
        {
            if (!mAdsTimesBG)
            {
                mAdsTimesBG = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsTimesBG");
            }

            return mAdsTimesBG;
        }
    }
    
    public Transform ccAdsTimesBGTransform
    {
        get
        {
            if (!mAdsTimesBGTransform)
            {
                mAdsTimesBGTransform = ccAdsTimesBG.transform;
            }

            return mAdsTimesBGTransform;
        }
    }
    
    public RectTransform ccAdsTimesBG_RectTransform
    {
        get
        {
            if (mAdsTimesBG_RectTransform == null)
            {
                mAdsTimesBG_RectTransform = ccAdsTimesBG.GetComponent<RectTransform>();
            }

            return mAdsTimesBG_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsTimesBG_CanvasRenderer
    {
        get
        {
            if (mAdsTimesBG_CanvasRenderer == null)
            {
                mAdsTimesBG_CanvasRenderer = ccAdsTimesBG.GetComponent<CanvasRenderer>();
            }

            return mAdsTimesBG_CanvasRenderer;
        }
    }
    
    public Image ccAdsTimesBG_Image
    {
        get
        {
            if (mAdsTimesBG_Image == null)
            {
                mAdsTimesBG_Image = ccAdsTimesBG.GetComponent<Image>();
            }

            return mAdsTimesBG_Image;
        }
    }
    
    public DG.Tweening.DOTweenAnimation ccAdsTimesBG_DOTweenAnimation
    {
        get
        {
            if (mAdsTimesBG_DOTweenAnimation == null)
            {
                mAdsTimesBG_DOTweenAnimation = ccAdsTimesBG.GetComponent<DG.Tweening.DOTweenAnimation>();
            }

            return mAdsTimesBG_DOTweenAnimation;
        }
    }

    public GameObject ccAdsTimesLabel
    {
        get
        {
            if (!mAdsTimesLabel)
            {
                mAdsTimesLabel = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "AdsTimesLabel");
            }

            return mAdsTimesLabel;
        }
    }
    
    public Transform ccAdsTimesLabelTransform
    {
        get
        {
            if (!mAdsTimesLabelTransform)
            {
                mAdsTimesLabelTransform = ccAdsTimesLabel.transform;
            }

            return mAdsTimesLabelTransform;
        }
    }
    
    public RectTransform ccAdsTimesLabel_RectTransform
    {
        get
        {
            if (mAdsTimesLabel_RectTransform == null)
            {
                mAdsTimesLabel_RectTransform = ccAdsTimesLabel.GetComponent<RectTransform>();
            }

            return mAdsTimesLabel_RectTransform;
        }
    }
    
    public CanvasRenderer ccAdsTimesLabel_CanvasRenderer
    {
        get
        {
            if (mAdsTimesLabel_CanvasRenderer == null)
            {
                mAdsTimesLabel_CanvasRenderer = ccAdsTimesLabel.GetComponent<CanvasRenderer>();
            }

            return mAdsTimesLabel_CanvasRenderer;
        }
    }
    
    public Text ccAdsTimesLabel_Text
    {
        get
        {
            if (mAdsTimesLabel_Text == null)
            {
                mAdsTimesLabel_Text = ccAdsTimesLabel.GetComponent<Text>();
            }

            return mAdsTimesLabel_Text;
        }
    }
    
    public Outline ccAdsTimesLabel_Outline
    {
        get
        {
            if (mAdsTimesLabel_Outline == null)
            {
                mAdsTimesLabel_Outline = ccAdsTimesLabel.GetComponent<Outline>();
            }

            return mAdsTimesLabel_Outline;
        }
    }

    /// <summary>
    /// Gift No Thanks button. It is scaled in after 2.25 s and grants the base gift or takes the
    /// car or weapon without a trial.
    /// </summary>
    public GameObject ccNoThanksBtn
    {
        get
        {
            if (!mNoThanksBtn)
            {
                mNoThanksBtn = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "NoThanksBtn");
            }

            return mNoThanksBtn;
        }
    }
    
    public Transform ccNoThanksBtnTransform
    {
        get
        {
            if (!mNoThanksBtnTransform)
            {
                mNoThanksBtnTransform = ccNoThanksBtn.transform;
            }

            return mNoThanksBtnTransform;
        }
    }
    
    public RectTransform ccNoThanksBtn_RectTransform
    {
        get
        {
            if (mNoThanksBtn_RectTransform == null)
            {
                mNoThanksBtn_RectTransform = ccNoThanksBtn.GetComponent<RectTransform>();
            }

            return mNoThanksBtn_RectTransform;
        }
    }
    
    public CanvasRenderer ccNoThanksBtn_CanvasRenderer
    {
        get
        {
            if (mNoThanksBtn_CanvasRenderer == null)
            {
                mNoThanksBtn_CanvasRenderer = ccNoThanksBtn.GetComponent<CanvasRenderer>();
            }

            return mNoThanksBtn_CanvasRenderer;
        }
    }
    
    public Text ccNoThanksBtn_Text
    {
        get
        {
            if (mNoThanksBtn_Text == null)
            {
                mNoThanksBtn_Text = ccNoThanksBtn.GetComponent<Text>();
            }

            return mNoThanksBtn_Text;
        }
    }
    
    public CustomButton ccNoThanksBtn_CustomButton
    {
        get
        {
            if (mNoThanksBtn_CustomButton == null)
            {
                mNoThanksBtn_CustomButton = ccNoThanksBtn.GetComponent<CustomButton>();
            }

            return mNoThanksBtn_CustomButton;
        }
    }
    
    public CanvasGroup ccNoThanksBtn_CanvasGroup
    {
        get
        {
            if (mNoThanksBtn_CanvasGroup == null)
            {
                mNoThanksBtn_CanvasGroup = ccNoThanksBtn.GetComponent<CanvasGroup>();
            }

            return mNoThanksBtn_CanvasGroup;
        }
    }

    /// <summary>
    /// Parent for the "Effect/Explode/ExplodeUI" prefab spawned when the box or car opens.
    /// </summary>
    public GameObject ccExplodeUI
    {
        get
        {
            if (!mExplodeUI)
            {
                mExplodeUI = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "ExplodeUI");
            }

            return mExplodeUI;
        }
    }
    
    public Transform ccExplodeUITransform
    {
        get
        {
            if (!mExplodeUITransform)
            {
                mExplodeUITransform = ccExplodeUI.transform;
            }

            return mExplodeUITransform;
        }
    }
    
    public RectTransform ccExplodeUI_RectTransform
    {
        get
        {
            if (mExplodeUI_RectTransform == null)
            {
                mExplodeUI_RectTransform = ccExplodeUI.GetComponent<RectTransform>();
            }

            return mExplodeUI_RectTransform;
        }
    }

    /// <summary>
    /// Multiplier strip. InitDynamicTimesLayer builds and activates it at zero scale, and it is
    /// popped in only for diamond mode or for cash and diamond gifts.
    /// </summary>
    public GameObject ccDynamicTimesLayer
    {
        get
        {
            if (!mDynamicTimesLayer)
            {
                mDynamicTimesLayer = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DynamicTimesLayer");
            }

            return mDynamicTimesLayer;
        }
    }
    
    public Transform ccDynamicTimesLayerTransform
    {
        get
        {
            if (!mDynamicTimesLayerTransform)
            {
                mDynamicTimesLayerTransform = ccDynamicTimesLayer.transform;
            }

            return mDynamicTimesLayerTransform;
        }
    }
    
    public RectTransform ccDynamicTimesLayer_RectTransform
    {
        get
        {
            if (mDynamicTimesLayer_RectTransform == null)
            {
                mDynamicTimesLayer_RectTransform = ccDynamicTimesLayer.GetComponent<RectTransform>();
            }

            return mDynamicTimesLayer_RectTransform;
        }
    }

    /// <summary>
    /// Parent for the "xN" labels drawn above each strip segment.
    /// </summary>
    public GameObject ccDTBg1
    {
        get
        {
            if (!mDTBg1)
            {
                mDTBg1 = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DTBg1");
            }

            return mDTBg1;
        }
    }
    
    public Transform ccDTBg1Transform
    {
        get
        {
            if (!mDTBg1Transform)
            {
                mDTBg1Transform = ccDTBg1.transform;
            }

            return mDTBg1Transform;
        }
    }
    
    public RectTransform ccDTBg1_RectTransform
    {
        get
        {
            if (mDTBg1_RectTransform == null)
            {
                mDTBg1_RectTransform = ccDTBg1.GetComponent<RectTransform>();
            }

            return mDTBg1_RectTransform;
        }
    }
    
    public CanvasRenderer ccDTBg1_CanvasRenderer
    {
        get
        {
            if (mDTBg1_CanvasRenderer == null)
            {
                mDTBg1_CanvasRenderer = ccDTBg1.GetComponent<CanvasRenderer>();
            }

            return mDTBg1_CanvasRenderer;
        }
    }
    
    public Image ccDTBg1_Image
    {
        get
        {
            if (mDTBg1_Image == null)
            {
                mDTBg1_Image = ccDTBg1.GetComponent<Image>();
            }

            return mDTBg1_Image;
        }
    }

    /// <summary>
    /// Parent of the coloured strip segments. Its rect width sets each segment's width, and
    /// RefreshArrowState maps the arrow's x against its sizeDelta width.
    /// </summary>
    public GameObject ccDTBg
    {
        get
        {
            if (!mDTBg)
            {
                mDTBg = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DTBg");
            }

            return mDTBg;
        }
    }
    
    public Transform ccDTBgTransform
    {
        get
        {
            if (!mDTBgTransform)
            {
                mDTBgTransform = ccDTBg.transform;
            }

            return mDTBgTransform;
        }
    }
    
    public RectTransform ccDTBg_RectTransform
    {
        get
        {
            if (mDTBg_RectTransform == null)
            {
                mDTBg_RectTransform = ccDTBg.GetComponent<RectTransform>();
            }

            return mDTBg_RectTransform;
        }
    }
    
    public CanvasRenderer ccDTBg_CanvasRenderer
    {
        get
        {
            if (mDTBg_CanvasRenderer == null)
            {
                mDTBg_CanvasRenderer = ccDTBg.GetComponent<CanvasRenderer>();
            }

            return mDTBg_CanvasRenderer;
        }
    }
    
    public Image ccDTBg_Image
    {
        get
        {
            if (mDTBg_Image == null)
            {
                mDTBg_Image = ccDTBg.GetComponent<Image>();
            }

            return mDTBg_Image;
        }
    }
    
    public Mask ccDTBg_Mask
    {
        get
        {
            if (mDTBg_Mask == null)
            {
                mDTBg_Mask = ccDTBg.GetComponent<Mask>();
            }

            return mDTBg_Mask;
        }
    }

    /// <summary>
    /// Arrow that sweeps across the strip. Its x position picks GiftAdsTimes.
    /// </summary>
    public GameObject ccDTArrow
    {
        get
        {
            if (!mDTArrow)
            {
                mDTArrow = YHUtils.FindGameObjectByNameInAllChildren(base.gameObject, "DTArrow");
            }

            return mDTArrow;
        }
    }
    
    public Transform ccDTArrowTransform
    {
        get
        {
            if (!mDTArrowTransform)
            {
                mDTArrowTransform = ccDTArrow.transform;
            }

            return mDTArrowTransform;
        }
    }
    
    public RectTransform ccDTArrow_RectTransform
    {
        get
        {
            if (mDTArrow_RectTransform == null)
            {
                mDTArrow_RectTransform = ccDTArrow.GetComponent<RectTransform>();
            }

            return mDTArrow_RectTransform;
        }
    }
    
    public CanvasRenderer ccDTArrow_CanvasRenderer
    {
        get
        {
            if (mDTArrow_CanvasRenderer == null)
            {
                mDTArrow_CanvasRenderer = ccDTArrow.GetComponent<CanvasRenderer>();
            }

            return mDTArrow_CanvasRenderer;
        }
    }
    
    public Image ccDTArrow_Image
    {
        get
        {
            if (mDTArrow_Image == null)
            {
                mDTArrow_Image = ccDTArrow.GetComponent<Image>();
            }

            return mDTArrow_Image;
        }
    }


    /// <summary>
    /// Backing caches for the cc accessors. Each starts null and is filled on first access.
    /// </summary>
    private GameObject mFinishLayer;
    private Transform mFinishLayerTransform;
    private RectTransform mFinishLayer_RectTransform;
    private CanvasRenderer mFinishLayer_CanvasRenderer;
    private Image mFinishLayer_Image;
    private GameObject mBG;
    private Transform mBGTransform;
    private RectTransform mBG_RectTransform;
    private CanvasRenderer mBG_CanvasRenderer;
    private Image mBG_Image;
    private GameObject mNode;
    private Transform mNodeTransform;
    private RectTransform mNode_RectTransform;
    private CanvasGroup mNode_CanvasGroup;
    private GameObject mDiamondLayer;
    private Transform mDiamondLayerTransform;
    private RectTransform mDiamondLayer_RectTransform;
    private GameObject mLight2;
    private Transform mLight2Transform;
    private RectTransform mLight2_RectTransform;
    private CanvasRenderer mLight2_CanvasRenderer;
    private Image mLight2_Image;
    private DG.Tweening.DOTweenAnimation mLight2_DOTweenAnimation;
    private GameObject mLight;
    private Transform mLightTransform;
    private RectTransform mLight_RectTransform;
    private CanvasRenderer mLight_CanvasRenderer;
    private Image mLight_Image;
    private DG.Tweening.DOTweenAnimation mLight_DOTweenAnimation;
    private GameObject mAniStar;
    private Transform mAniStarTransform;
    private RectTransform mAniStar_RectTransform;
    private CanvasRenderer mAniStar_CanvasRenderer;
    private Spine.Unity.SkeletonGraphic mAniStar_SkeletonGraphic;
    private GameObject mBDiamondIcon;
    private Transform mBDiamondIconTransform;
    private RectTransform mBDiamondIcon_RectTransform;
    private CanvasRenderer mBDiamondIcon_CanvasRenderer;
    private Image mBDiamondIcon_Image;
    private GameObject mBoxLayer;
    private Transform mBoxLayerTransform;
    private RectTransform mBoxLayer_RectTransform;
    private GameObject mBLBack;
    private Transform mBLBackTransform;
    private RectTransform mBLBack_RectTransform;
    private CanvasRenderer mBLBack_CanvasRenderer;
    private Image mBLBack_Image;
    private GameObject mBLCharge;
    private Transform mBLChargeTransform;
    private RectTransform mBLCharge_RectTransform;
    private CanvasRenderer mBLCharge_CanvasRenderer;
    private Image mBLCharge_Image;
    private GameObject mBLLabel;
    private Transform mBLLabelTransform;
    private RectTransform mBLLabel_RectTransform;
    private CanvasRenderer mBLLabel_CanvasRenderer;
    private Text mBLLabel_Text;
    private GameObject mBLAniBox;
    private Transform mBLAniBoxTransform;
    private RectTransform mBLAniBox_RectTransform;
    private CanvasRenderer mBLAniBox_CanvasRenderer;
    private Spine.Unity.SkeletonGraphic mBLAniBox_SkeletonGraphic;
    private GameObject mCarLayer;
    private Transform mCarLayerTransform;
    private RectTransform mCarLayer_RectTransform;
    private GameObject mCLBack;
    private Transform mCLBackTransform;
    private RectTransform mCLBack_RectTransform;
    private CanvasRenderer mCLBack_CanvasRenderer;
    private Image mCLBack_Image;
    private GameObject mCLCharge;
    private Transform mCLChargeTransform;
    private RectTransform mCLCharge_RectTransform;
    private CanvasRenderer mCLCharge_CanvasRenderer;
    private Image mCLCharge_Image;
    private GameObject mCLLabel;
    private Transform mCLLabelTransform;
    private RectTransform mCLLabel_RectTransform;
    private CanvasRenderer mCLLabel_CanvasRenderer;
    private Text mCLLabel_Text;
    private GameObject mNormalLayer;
    private Transform mNormalLayerTransform;
    private RectTransform mNormalLayer_RectTransform;
    private CanvasGroup mNormalLayer_CanvasGroup;
    private GameObject mNLabelNode;
    private Transform mNLabelNodeTransform;
    private RectTransform mNLabelNode_RectTransform;
    private GameObject mLevelLabel;
    private Transform mLevelLabelTransform;
    private RectTransform mLevelLabel_RectTransform;
    private CanvasRenderer mLevelLabel_CanvasRenderer;
    private Text mLevelLabel_Text;
    private Shadow mLevelLabel_Shadow;
    private GameObject mCompleteLabel;
    private Transform mCompleteLabelTransform;
    private RectTransform mCompleteLabel_RectTransform;
    private CanvasRenderer mCompleteLabel_CanvasRenderer;
    private Text mCompleteLabel_Text;
    private Shadow mCompleteLabel_Shadow;
    private GameObject mNDiamondBG;
    private Transform mNDiamondBGTransform;
    private RectTransform mNDiamondBG_RectTransform;
    private CanvasRenderer mNDiamondBG_CanvasRenderer;
    private Image mNDiamondBG_Image;
    private GameObject mNDKillIcon;
    private Transform mNDKillIconTransform;
    private RectTransform mNDKillIcon_RectTransform;
    private CanvasRenderer mNDKillIcon_CanvasRenderer;
    private Image mNDKillIcon_Image;
    private GameObject mNDKillCountLabel;
    private Transform mNDKillCountLabelTransform;
    private RectTransform mNDKillCountLabel_RectTransform;
    private CanvasRenderer mNDKillCountLabel_CanvasRenderer;
    private Text mNDKillCountLabel_Text;
    private Outline mNDKillCountLabel_Outline;
    private GameObject mNDDiamondIcon;
    private Transform mNDDiamondIconTransform;
    private RectTransform mNDDiamondIcon_RectTransform;
    private CanvasRenderer mNDDiamondIcon_CanvasRenderer;
    private Image mNDDiamondIcon_Image;
    private GameObject mNDGotDiamondLabel;
    private Transform mNDGotDiamondLabelTransform;
    private RectTransform mNDGotDiamondLabel_RectTransform;
    private CanvasRenderer mNDGotDiamondLabel_CanvasRenderer;
    private Text mNDGotDiamondLabel_Text;
    private Outline mNDGotDiamondLabel_Outline;
    private GameObject mNCashBG;
    private Transform mNCashBGTransform;
    private RectTransform mNCashBG_RectTransform;
    private CanvasRenderer mNCashBG_CanvasRenderer;
    private Image mNCashBG_Image;
    private GameObject mN1KillIcon;
    private Transform mN1KillIconTransform;
    private RectTransform mN1KillIcon_RectTransform;
    private CanvasRenderer mN1KillIcon_CanvasRenderer;
    private Image mN1KillIcon_Image;
    private GameObject mN1KillCountLabel;
    private Transform mN1KillCountLabelTransform;
    private RectTransform mN1KillCountLabel_RectTransform;
    private CanvasRenderer mN1KillCountLabel_CanvasRenderer;
    private Text mN1KillCountLabel_Text;
    private Outline mN1KillCountLabel_Outline;
    private GameObject mN1CashIcon;
    private Transform mN1CashIconTransform;
    private RectTransform mN1CashIcon_RectTransform;
    private CanvasRenderer mN1CashIcon_CanvasRenderer;
    private Image mN1CashIcon_Image;
    private GameObject mN1GotCashLabel;
    private Transform mN1GotCashLabelTransform;
    private RectTransform mN1GotCashLabel_RectTransform;
    private CanvasRenderer mN1GotCashLabel_CanvasRenderer;
    private Text mN1GotCashLabel_Text;
    private Outline mN1GotCashLabel_Outline;
    private GameObject mN2IntroLabel1;
    private Transform mN2IntroLabel1Transform;
    private RectTransform mN2IntroLabel1_RectTransform;
    private CanvasRenderer mN2IntroLabel1_CanvasRenderer;
    private Text mN2IntroLabel1_Text;
    private GameObject mN2IntroLabel2;
    private Transform mN2IntroLabel2Transform;
    private RectTransform mN2IntroLabel2_RectTransform;
    private CanvasRenderer mN2IntroLabel2_CanvasRenderer;
    private Text mN2IntroLabel2_Text;
    private Outline mN2IntroLabel2_Outline;
    private GameObject mN2DiamondIcon;
    private Transform mN2DiamondIconTransform;
    private RectTransform mN2DiamondIcon_RectTransform;
    private CanvasRenderer mN2DiamondIcon_CanvasRenderer;
    private Image mN2DiamondIcon_Image;
    private GameObject mN2DiamondLabel;
    private Transform mN2DiamondLabelTransform;
    private RectTransform mN2DiamondLabel_RectTransform;
    private CanvasRenderer mN2DiamondLabel_CanvasRenderer;
    private Text mN2DiamondLabel_Text;
    private Outline mN2DiamondLabel_Outline;
    private GameObject mLevelMark;
    private Transform mLevelMarkTransform;
    private RectTransform mLevelMark_RectTransform;
    private GameObject mNextBtn;
    private Transform mNextBtnTransform;
    private RectTransform mNextBtn_RectTransform;
    private CanvasRenderer mNextBtn_CanvasRenderer;
    private Image mNextBtn_Image;
    private CustomButton mNextBtn_CustomButton;
    private CanvasGroup mNextBtn_CanvasGroup;
    private GameObject mNextLabel;
    private Transform mNextLabelTransform;
    private RectTransform mNextLabel_RectTransform;
    private CanvasRenderer mNextLabel_CanvasRenderer;
    private Text mNextLabel_Text;
    private Outline mNextLabel_Outline;
    private GameObject mDiamondAdsBtn;
    private Transform mDiamondAdsBtnTransform;
    private RectTransform mDiamondAdsBtn_RectTransform;
    private CanvasRenderer mDiamondAdsBtn_CanvasRenderer;
    private Image mDiamondAdsBtn_Image;
    private CustomButton mDiamondAdsBtn_CustomButton;
    private CanvasGroup mDiamondAdsBtn_CanvasGroup;
    private GameObject mDAdsIcon;
    private Transform mDAdsIconTransform;
    private RectTransform mDAdsIcon_RectTransform;
    private CanvasRenderer mDAdsIcon_CanvasRenderer;
    private Image mDAdsIcon_Image;
    private GameObject mDAdsCountLabel;
    private Transform mDAdsCountLabelTransform;
    private RectTransform mDAdsCountLabel_RectTransform;
    private CanvasRenderer mDAdsCountLabel_CanvasRenderer;
    private Text mDAdsCountLabel_Text;
    private Outline mDAdsCountLabel_Outline;
    private GameObject mDAdsCurrencyIcon;
    private Transform mDAdsCurrencyIconTransform;
    private RectTransform mDAdsCurrencyIcon_RectTransform;
    private CanvasRenderer mDAdsCurrencyIcon_CanvasRenderer;
    private Image mDAdsCurrencyIcon_Image;
    private GameObject mDAdsTimesBG;
    private Transform mDAdsTimesBGTransform;
    private RectTransform mDAdsTimesBG_RectTransform;
    private CanvasRenderer mDAdsTimesBG_CanvasRenderer;
    private Image mDAdsTimesBG_Image;
    private DG.Tweening.DOTweenAnimation mDAdsTimesBG_DOTweenAnimation;
    private GameObject mDAdsTimesLabel;
    private Transform mDAdsTimesLabelTransform;
    private RectTransform mDAdsTimesLabel_RectTransform;
    private CanvasRenderer mDAdsTimesLabel_CanvasRenderer;
    private Text mDAdsTimesLabel_Text;
    private Outline mDAdsTimesLabel_Outline;
    private GameObject mDiamondNoThanksBtn;
    private Transform mDiamondNoThanksBtnTransform;
    private RectTransform mDiamondNoThanksBtn_RectTransform;
    private CanvasRenderer mDiamondNoThanksBtn_CanvasRenderer;
    private Text mDiamondNoThanksBtn_Text;
    private CustomButton mDiamondNoThanksBtn_CustomButton;
    private CanvasGroup mDiamondNoThanksBtn_CanvasGroup;
    private GameObject mGiftLayer;
    private Transform mGiftLayerTransform;
    private RectTransform mGiftLayer_RectTransform;
    private GameObject mGift_weapon;
    private Transform mGift_weaponTransform;
    private RectTransform mGift_weapon_RectTransform;
    private CanvasRenderer mGift_weapon_CanvasRenderer;
    private Image mGift_weapon_Image;
    private GameObject mGift_cash;
    private Transform mGift_cashTransform;
    private RectTransform mGift_cash_RectTransform;
    private CanvasRenderer mGift_cash_CanvasRenderer;
    private Image mGift_cash_Image;
    private GameObject mGift_diamond;
    private Transform mGift_diamondTransform;
    private RectTransform mGift_diamond_RectTransform;
    private CanvasRenderer mGift_diamond_CanvasRenderer;
    private Image mGift_diamond_Image;
    private GameObject mGift_car;
    private Transform mGift_carTransform;
    private RectTransform mGift_car_RectTransform;
    private CanvasRenderer mGift_car_CanvasRenderer;
    private Image mGift_car_Image;
    private GameObject mGotGiftLabel;
    private Transform mGotGiftLabelTransform;
    private RectTransform mGotGiftLabel_RectTransform;
    private CanvasRenderer mGotGiftLabel_CanvasRenderer;
    private Text mGotGiftLabel_Text;
    private Shadow mGotGiftLabel_Shadow;
    private GameObject mGNextBtn;
    private Transform mGNextBtnTransform;
    private RectTransform mGNextBtn_RectTransform;
    private CanvasRenderer mGNextBtn_CanvasRenderer;
    private Image mGNextBtn_Image;
    private CustomButton mGNextBtn_CustomButton;
    private CanvasGroup mGNextBtn_CanvasGroup;
    private GameObject mGNextLabel;
    private Transform mGNextLabelTransform;
    private RectTransform mGNextLabel_RectTransform;
    private CanvasRenderer mGNextLabel_CanvasRenderer;
    private Text mGNextLabel_Text;
    private Outline mGNextLabel_Outline;
    private GameObject mAdsBtn;
    private Transform mAdsBtnTransform;
    private RectTransform mAdsBtn_RectTransform;
    private CanvasRenderer mAdsBtn_CanvasRenderer;
    private Image mAdsBtn_Image;
    private CustomButton mAdsBtn_CustomButton;
    private CanvasGroup mAdsBtn_CanvasGroup;
    private GameObject mAdsIcon;
    private Transform mAdsIconTransform;
    private RectTransform mAdsIcon_RectTransform;
    private CanvasRenderer mAdsIcon_CanvasRenderer;
    private Image mAdsIcon_Image;
    private GameObject mAdsIntroLabel;
    private Transform mAdsIntroLabelTransform;
    private RectTransform mAdsIntroLabel_RectTransform;
    private CanvasRenderer mAdsIntroLabel_CanvasRenderer;
    private Text mAdsIntroLabel_Text;
    private Outline mAdsIntroLabel_Outline;
    private GameObject mAdsCountLabel;
    private Transform mAdsCountLabelTransform;
    private RectTransform mAdsCountLabel_RectTransform;
    private CanvasRenderer mAdsCountLabel_CanvasRenderer;
    private Text mAdsCountLabel_Text;
    private Outline mAdsCountLabel_Outline;
    private GameObject mAdsCurrencyIcon;
    private Transform mAdsCurrencyIconTransform;
    private RectTransform mAdsCurrencyIcon_RectTransform;
    private CanvasRenderer mAdsCurrencyIcon_CanvasRenderer;
    private Image mAdsCurrencyIcon_Image;
    private GameObject mAdsTimesBG;
    private Transform mAdsTimesBGTransform;
    private RectTransform mAdsTimesBG_RectTransform;
    private CanvasRenderer mAdsTimesBG_CanvasRenderer;
    private Image mAdsTimesBG_Image;
    private DG.Tweening.DOTweenAnimation mAdsTimesBG_DOTweenAnimation;
    private GameObject mAdsTimesLabel;
    private Transform mAdsTimesLabelTransform;
    private RectTransform mAdsTimesLabel_RectTransform;
    private CanvasRenderer mAdsTimesLabel_CanvasRenderer;
    private Text mAdsTimesLabel_Text;
    private Outline mAdsTimesLabel_Outline;
    private GameObject mNoThanksBtn;
    private Transform mNoThanksBtnTransform;
    private RectTransform mNoThanksBtn_RectTransform;
    private CanvasRenderer mNoThanksBtn_CanvasRenderer;
    private Text mNoThanksBtn_Text;
    private CustomButton mNoThanksBtn_CustomButton;
    private CanvasGroup mNoThanksBtn_CanvasGroup;
    private GameObject mExplodeUI;
    private Transform mExplodeUITransform;
    private RectTransform mExplodeUI_RectTransform;
    private GameObject mDynamicTimesLayer;
    private Transform mDynamicTimesLayerTransform;
    private RectTransform mDynamicTimesLayer_RectTransform;
    private GameObject mDTBg1;
    private Transform mDTBg1Transform;
    private RectTransform mDTBg1_RectTransform;
    private CanvasRenderer mDTBg1_CanvasRenderer;
    private Image mDTBg1_Image;
    private GameObject mDTBg;
    private Transform mDTBgTransform;
    private RectTransform mDTBg_RectTransform;
    private CanvasRenderer mDTBg_CanvasRenderer;
    private Image mDTBg_Image;
    private Mask mDTBg_Mask;
    private GameObject mDTArrow;
    private Transform mDTArrowTransform;
    private RectTransform mDTArrow_RectTransform;
    private CanvasRenderer mDTArrow_CanvasRenderer;
    private Image mDTArrow_Image;


    #endregion

    private static FinishLayer sInstance = null;
    /// <summary>
    /// Returns the live instance if there is one. Only the first call instantiates the prefab,
    /// stores the arguments and runs UpdatePanel; a call made while an instance exists ignores its
    /// own arguments.
    /// </summary>
    public static FinishLayer Create(Transform parent, LevelInfoTemplate p, LevelInfoTemplate c, int diamond, System.Action adsCb, System.Action nextCb)
    {
        if (!sInstance)
        {
            // Awake wires buttons and localizes text but reads none of the fields set below.
            // UpdatePanel has to run after these assignments because it reads GainDiamond, the
            // level infos and the callbacks' owners.
            sInstance = YHUtils.Instantiate("UI/Prefabs/GameScene/FinishLayer", parent).AddComponent<FinishLayer>();
            sInstance.mParent = parent;
            sInstance.GainDiamond = diamond;
            sInstance.mLevelInfoPre = p;
            sInstance.mLevelInfoCur = c;
            sInstance.mAdsCallback = adsCb;
            sInstance.mNextCallback = nextCb;
            
            sInstance.UpdatePanel();
        }
        
        return sInstance;
    }
    
    /// <summary>
    /// Localizes text, hooks the six button handlers, and builds the level marker. It depends on
    /// the prefab hierarchy already being present.
    /// </summary>
    private void Awake()
    {
        Text[] texts = base.GetComponentsInChildren<Text>();
        foreach (Text text in texts)
        {
            // A Text whose object name starts with "@" uses that name as a StringTemplate key, and
            // the key's text replaces the label.
            if (text.name.StartsWith("@"))
            {
                text.text = StringTemplate.Tem(text.name).text;
            }
        }

        // Handlers are added with +=, so they stay subscribed for the life of this component.
        this.ccNextBtn_CustomButton.onClick += OnNextBtnClicked;
        this.ccDiamondAdsBtn_CustomButton.onClick += OnDiamondAdsBtnClicked;
        this.ccDiamondNoThanksBtn_CustomButton.onClick += OnDiamondNoThanksBtnClicked;

        this.ccAdsBtn_CustomButton.onClick += OnAdsBtnClicked;
        this.ccGNextBtn_CustomButton.onClick += OnGNextBtnClicked;
        this.ccNoThanksBtn_CustomButton.onClick += OnNoThanksBtnClicked;

        LevelMarkLayer.Create(this.ccLevelMarkTransform);
    }

    /// <summary>
    /// Sets the mode and layout, grants the base rewards at once, and starts the timeline. The
    /// title pops in at 0.35 s and the rows at 0.5 s. The count-up starts at 1.25 s, or 1.4 s with
    /// type-1 kills, and runs for 0.75 s; its completion calls GiftActionStart.
    /// </summary>
    private void UpdatePanel()
    {
        IsDiamond = GainDiamond > 0;
        IsKillAIType1 = GameManager.getInstance().KillAICountType1 > 0;

        // Diamond mode uses a fixed title; otherwise the template is formatted with GameManager's
        // CurrentLevel.
        this.ccLevelLabel_Text.text = IsDiamond ? StringTemplate.Tem("@4013").text : string.Format(StringTemplate.Tem("@4001").text, GameManager.getInstance().CurrentLevel);
        this.ccCompleteLabel_Text.text = StringTemplate.Tem("@4002").text;

        this.ccNoThanksBtn_Text.text = StringTemplate.Tem("@4005").text;
        this.ccNextLabel_Text.text = StringTemplate.Tem("@4004").text;

        // Cleared so that GetBoxTag, which writes them by ref, starts from zero ratios and an
        // empty tag.
        CurRatio = 0.0f;
        NextRatio = 0.0f;

        BoxTag = string.Empty;

        // Fills CurRatio, NextRatio and BoxTag. The bool result tells whether this level fills the
        // bar.
        IsFull = LevelInfoHelper.GetBoxTag(mLevelInfoPre, mLevelInfoCur, ref CurRatio, ref NextRatio, ref BoxTag);

        // A car or weapon tag falls back to "cash" when the helper finds nothing that can be
        // opened, so the gift layer still has a reward. GotCarInfo or GotWeaponInfo stays non-null
        // only when something was found.
        if (BoxTag == "car")
        {
            GotCarInfo = CarUnlockHelper.GetCanOpenCar();
            if (GotCarInfo == null)
            {
                BoxTag = "cash";
            }
        }
        else if (BoxTag == "WT")
        {
            GotWeaponInfo = CarStuffsHelper.GetCanOpenWeapon("WT");
            if (GotWeaponInfo == null)
            {
                BoxTag = "cash";
            }
        }
        else if (BoxTag == "WLR")
        {
            GotWeaponInfo = CarStuffsHelper.GetCanOpenWeapon("WLR");
            if (GotWeaponInfo == null)
            {
                BoxTag = "cash";
            }
        }
        else if (BoxTag == "WFR")
        {
            GotWeaponInfo = CarStuffsHelper.GetCanOpenWeapon("WFR");
            if (GotWeaponInfo == null)
            {
                BoxTag = "cash";
            }
        }

        // Only a found car uses the car layer. A "car" tag that fell back to "cash" takes the box
        // path.
        IsBox = BoxTag != "car";

        ccNormalLayer.SetActive(true);

        // Diamond mode hides both progress layers, and the diamond layer takes their place.
        ccBoxLayer.SetActive(IsBox && !IsDiamond);
        ccCarLayer.SetActive(!IsBox && !IsDiamond);

        ccDiamondLayer.SetActive(IsDiamond);

        // Buttons are activated but held at zero scale with setEnable(false), so GiftActionDone or
        // GiftLayerAction can pop them in and enable them later.
        ccNextBtn.SetActive(true);
        ccNextBtnTransform.localScale = Vector3.zero;
        this.ccNextBtn_CustomButton.setEnable(false);

        ccDiamondAdsBtn.SetActive(true);
        ccDiamondAdsBtnTransform.localScale = Vector3.zero;
        this.ccDiamondAdsBtn_CustomButton.setEnable(false);

        ccDiamondNoThanksBtn.SetActive(true);
        ccDiamondNoThanksBtnTransform.localScale = Vector3.zero;
        this.ccDiamondNoThanksBtn_CustomButton.setEnable(false);

        // Runs after the "cash" fallback above, because the gift content depends on the final
        // BoxTag and on which info object is set.
        UpdateGiftLayer();

        // Both bars get the same start value, and only the visible one is animated later. For
        // example, CurRatio 40 shows "40%" with fill 0.4.
        this.ccBLLabel_Text.text = string.Format("{0:F0}%", CurRatio);
        this.ccBLCharge_Image.fillAmount = CurRatio / 100.0f;

        this.ccCLLabel_Text.text = string.Format("{0:F0}%", CurRatio);
        this.ccCLCharge_Image.fillAmount = CurRatio / 100.0f;

        if (IsBox)
        {
            // Track 0 loops the idle box animation until GiftActionStart replaces it.
            ccBLAniBox_SkeletonGraphic.AnimationState.SetAnimation(0, "ani_idle", true);
        }

        ccNLabelNodeTransform.localScale = Vector3.zero;
        // SetUpdate(true) makes the tween use unscaled time, so the pop-in runs even when
        // Time.timeScale is 0.
        ccNLabelNodeTransform.DOScale(Vector3.one, 0.3f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(0.35f);

        ccNCashBGTransform.localScale = Vector3.zero;
        // With type-1 kills the shard row takes the 0.5 s slot, so the cash row and the main
        // count-up move 0.15 s later.
        float delayDiamond = IsKillAIType1 ? 0.15f : 0.0f;
        ccNCashBGTransform.DOScale(Vector3.one, 0.3f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(0.5f + delayDiamond);

        ccNDiamondBGTransform.localScale = Vector3.zero;
        // Without type-1 kills the shard row keeps zero scale and stays invisible.
        if (IsKillAIType1)
        {
            ccNDiamondBGTransform.DOScale(Vector3.one, 0.3f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(0.5f);
        }

        ccN1KillIcon.SetActive(!IsDiamond);
        ccN1KillCountLabel.SetActive(!IsDiamond);
        ccN1CashIcon.SetActive(!IsDiamond);
        ccN1GotCashLabel.SetActive(!IsDiamond);
        ccN2IntroLabel1.SetActive(IsDiamond);
        ccN2IntroLabel2.SetActive(IsDiamond);
        ccN2DiamondIcon.SetActive(IsDiamond);
        ccN2DiamondLabel.SetActive(IsDiamond);

        // Target values for the count-up labels. tempToGain is the diamond or cash total, and
        // tempToGainShard is the shard total.
        int tempToGain = 0;
        int tempToGainShard = 0;
        if (IsDiamond)
        {
            tempToGain = GainDiamond;
            ccN2IntroLabel1_Text.text = StringTemplate.Tem("@4014").text;
            ccN2IntroLabel2_Text.text = StringTemplate.Tem("@4015").text;

            ccN2DiamondLabel_Text.text = string.Format("+{0}", 0);

            // Diamond ad preview at the default multiplier. For example, GainDiamond 25 shows
            // KM(100) and "x4".
            ccDAdsCountLabel_Text.text = KMHelper.KM(tempToGain * GiftAdsTimes);
            ccDAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());

            ccDiamondNoThanksBtn_Text.text = StringTemplate.Tem("@4005").text;

            // In diamond mode the cash row is moved up 180 units.
            ccNCashBGTransform.localPosition += new Vector3(0, 180f, 0);
        }
        else
        {
            // For example, 5 kills give 30*5 + 80 = 230 cash.
            GotCash = CashPerKill * GameManager.getInstance().KillAICountTotal + LowCashCount;
            tempToGain = GotCash;

            // The cash is added to the balance now, before the count-up plays. The display action
            // gets the same delay as the count-up, 1.25 s plus delayDiamond.
            GameManager.getInstance().ShowCashAddtionAction(tempToGain, 0.8f, (1.25f + delayDiamond));
            GameManager.getInstance().AddCashCount(tempToGain, "Finish");

            ccN1KillCountLabel_Text.text = string.Format("×{0}", GameManager.getInstance().KillAICountTotal);
            ccN1GotCashLabel_Text.text = string.Format("+{0}", 0);

            // Diamond
            if (IsKillAIType1)
            {
                // Shards per type-1 kill come from the global template "SpecificCar1Award",
                // truncated to int. For example, a value of 5 with 2 kills grants 10 shards at
                // once.
                int shardPerKill = (int)GlobalTemplate.Tem("SpecificCar1Award").value;
                tempToGainShard = GameManager.getInstance().KillAICountType1 * shardPerKill;
                GameManager.getInstance().ShowDiamondAddtionAction(tempToGainShard, 0.8f, (1.25f));
                GameManager.getInstance().AddDiamondCount(tempToGainShard, "Finish");

                ccNDKillCountLabel_Text.text = string.Format("×{0}", GameManager.getInstance().KillAICountType1);
                ccNDGotDiamondLabel_Text.text = string.Format("+{0}", 0);
            }
        }

        int tmpCurrency = 0;
        float tPeriod = 0;
        // Counts an int from 0 to tempToGain over 0.75 s with linear easing, and writes "+N" to
        // the diamond or cash label each step. Its OnComplete calls GiftActionStart, so the rest
        // of the popup waits on this tween.
        DOTween.To(() => tmpCurrency, (a) =>
        {
            tmpCurrency = a;
            if (IsDiamond)
            {
                ccN2DiamondLabel_Text.text = string.Format("+{0}", tmpCurrency);
            }
            else
            {
                ccN1GotCashLabel_Text.text = string.Format("+{0}", tmpCurrency);
            }
        }, tempToGain, 0.75f).SetUpdate(true).SetEase(Ease.Linear).SetDelay(1.25f + delayDiamond).OnComplete(GiftActionStart).OnUpdate(() =>
        {
            // tPeriod adds up scaled frame time. Sound "1008" plays once per 0.1 s of it, and the
            // surplus is carried over so the rhythm holds at uneven frame rates.
            tPeriod += Time.deltaTime;
            if (tPeriod >= 0.1f)
            {
                tPeriod -= 0.1f;
                SampleSound2D.PlayEffect("1008");
            }
        });

        // The shard count-up runs in parallel with a fixed 1.25 s delay. It has no OnComplete, so
        // the timeline continues only from the main count-up.
        if (IsKillAIType1)
        {
            int tmpShard = 0;
            tPeriod = 0;
            DOTween.To(() => tmpShard, (a) =>
            {
                tmpShard = a;
                ccNDGotDiamondLabel_Text.text = string.Format("+{0}", tmpShard);
            }, tempToGainShard, 0.75f).SetUpdate(true).SetEase(Ease.Linear).SetDelay(1.25f).OnUpdate(() =>
            {
            });
        }

        // Builds the multiplier strip now, at zero scale. It is revealed later by GiftActionDone
        // or GiftLayerAction.
        InitDynamicTimesLayer();
    }
	
	/// <summary>
	/// Unlocks the found car or weapon when IsFull is true, checking the car first. The gift exits
	/// call it; the trial paths then also mark the weapon as a trial.
	/// </summary>
	private void OpenCarOrWeapon()
    {
		if(IsFull)
		{
			if(GotCarInfo != null)
			{
				CarUnlockHelper.SetOpen(GotCarInfo);
			}
			else if(GotWeaponInfo != null)
			{
				CarStuffsHelper.SetOpen(GotWeaponInfo.Weapon);
			}
		}
	}

    /// <summary>
    /// Puts the gift layer into its hidden zero-scale state and fills its content from BoxTag,
    /// GotCarInfo and GotWeaponInfo. All three buttons start with setEnable(false).
    /// </summary>
    private void UpdateGiftLayer()
    {
        ccGiftLayer.SetActive(true);
        ccGiftLayerTransform.localScale = Vector3.zero;
        ccGNextBtn.SetActive(true);
        ccGNextBtnTransform.localScale = Vector3.zero;
        this.ccGNextBtn_CustomButton.setEnable(false);
        ccAdsBtn.SetActive(true);
        ccAdsBtnTransform.localScale = Vector3.zero;
        this.ccAdsBtn_CustomButton.setEnable(false);

        ccNoThanksBtn.SetActive(true);
        ccNoThanksBtnTransform.localScale = Vector3.zero;
        this.ccNoThanksBtn_CustomButton.setEnable(false);

        // Icon visibility follows whichever reward was found. A weapon tag that fell back to
        // "cash" shows the cash icon.
        ccGift_car.SetActive(GotCarInfo != null);
        ccGift_weapon.SetActive(GotWeaponInfo != null);
        ccGift_cash.SetActive(BoxTag == "cash");
        ccGift_diamond.SetActive(BoxTag == "diamond");

		// The first full weapon reward ever triggers the free trial. The PlayerPrefs key
		// "TrialWeaponFirstFree" is set to 1 as soon as the offer is shown, before the player
		// clicks.
		if(GotWeaponInfo != null && PlayerPrefs.GetInt("TrialWeaponFirstFree", 0) == 0 && IsFull)
		{
			IsFirstFree = true;
			PlayerPrefs.SetInt("TrialWeaponFirstFree", 1);
			
			// The free offer has no ad, so No Thanks, the ad icon and the amount widgets are
			// hidden, and the intro label is centred on the button.
			ccNoThanksBtn.SetActive(false);
			ccAdsIcon.SetActive(false);
            ccAdsIntroLabel.SetActive(true);
            ccAdsIntroLabel_Text.text = StringTemplate.Tem("@TrialPop05").text;
            ccAdsIntroLabelTransform.localPosition = Vector2.zero;
            ccAdsCountLabel.SetActive(false);
            ccAdsCurrencyIcon.SetActive(false);
            ccAdsTimesBG.SetActive(false);
		}

        // Diamond gift offer. The ad amount is GiftDiamondCount * GiftAdsTimes, 30*4 = 120 until
        // the arrow changes the multiplier.
        if (BoxTag == "diamond")
        {
            // bonus layer
            ccGotGiftLabel_Text.text = string.Format(StringTemplate.Tem("@4010").text, GiftDiamondCount);

            ccAdsIntroLabel.SetActive(false);
            ccAdsCountLabel.SetActive(true);
            ccAdsCountLabel_Text.text = KMHelper.KM(GiftDiamondCount * GiftAdsTimes);
            ccAdsCurrencyIcon.SetActive(true);
            ccAdsCurrencyIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "home_diamond");
            ccAdsCurrencyIcon_Image.SetNativeSize();
            ccAdsTimesBG.SetActive(true);
            ccAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());
        }
        else if (BoxTag == "cash")
        {
            //bonus layer
            ccGotGiftLabel_Text.text = string.Format(StringTemplate.Tem("@4009").text, GiftCashCount);

            // Cash gift offer. The ad amount is GiftCashCount * GiftAdsTimes, 100*4 = 400 until
            // the arrow changes the multiplier.
            ccAdsIntroLabel.SetActive(false);
            ccAdsCountLabel.SetActive(true);
            ccAdsCountLabel_Text.text = KMHelper.KM(GiftCashCount * GiftAdsTimes);
            ccAdsCurrencyIcon.SetActive(true);
            ccAdsCurrencyIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "home_money");
            ccAdsCurrencyIcon_Image.SetNativeSize();
            ccAdsTimesBG.SetActive(true);
            ccAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());
        }

        if (GotCarInfo != null)
        {
            // A car reward keeps BoxTag "car", so neither currency branch above ran. Only the car
            // icon, headline and button text are set.
            ccGift_car_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, GotCarInfo.Icon);
            ccGift_car_Image.SetNativeSize();

            ccGotGiftLabel_Text.text = StringTemplate.Tem("@4008").text;

            ccGNextLabel_Text.text = StringTemplate.Tem("@4012").text;
        }
        else if (GotWeaponInfo != null)
        {
            // A weapon reward shows intro text in place of an amount. "@TrialPop05" is used for
            // the free offer and "@4011" otherwise.
            ccGift_weapon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, GotWeaponInfo.Weapon.GiftIcon);
            ccGift_weapon_Image.SetNativeSize();

            ccGotGiftLabel_Text.text = StringTemplate.Tem("@4007").text;

            ccAdsIntroLabel.SetActive(true);
            ccAdsIntroLabel_Text.text = StringTemplate.Tem(IsFirstFree ? "@TrialPop05" : "@4011").text;
            ccAdsCountLabel.SetActive(false);
            ccAdsCurrencyIcon.SetActive(false);
            ccAdsTimesBG.SetActive(false);
        }
    }

    /// <summary>
    /// Called when the count-up completes. The visible percent label and fill go from CurRatio to
    /// NextRatio over 0.75 s after 0.25 s. Only the fill tween has OnComplete(GiftActionDone). For
    /// example, 40 to 100 moves the fill from 0.4 to 1.0.
    /// </summary>
    private void GiftActionStart()
    {
        if (IsBox)
        {
            // A local copy of the start value, so the tween's getter and setter don't change
            // CurRatio.
            float shownRatio = CurRatio;
            DOTween.To(() => shownRatio, (a) =>
            {
                shownRatio = a;
                this.ccBLLabel_Text.text = string.Format("{0:F0}%", shownRatio);
            }, NextRatio, 0.75f).SetUpdate(true).SetEase(Ease.OutSine).SetDelay(0.25f);

            float fillAmount = NextRatio / 100.0f;
            this.ccBLCharge_Image.DOFillAmount(fillAmount, 0.75f).SetUpdate(true).SetEase(Ease.OutSine).OnComplete(GiftActionDone).SetDelay(0.25f);

            if (!IsDiamond)
            {
                // Sound "9033" plays outside diamond mode.
                SampleSound2D.PlayEffect("9033");
            }

            // The track is cleared so the looping idle animation stops before the brighter idle
            // loop starts.
            ccBLAniBox_SkeletonGraphic.AnimationState.ClearTrack(0);

            ccBLAniBox_SkeletonGraphic.AnimationState.SetAnimation(0, "ani_lightIdle", true);
        }
        else
        {
            float shownRatio = CurRatio;
            DOTween.To(() => shownRatio, (a) =>
            {
                shownRatio = a;
                this.ccCLLabel_Text.text = string.Format("{0:F0}%", shownRatio);
            }, NextRatio, 0.75f).SetUpdate(true).SetEase(Ease.OutSine).SetDelay(0.25f);

            float fillAmount = NextRatio / 100.0f;

            if (!IsDiamond)
            {
                SampleSound2D.PlayEffect("9033");
            }

            this.ccCLCharge_Image.DOFillAmount(fillAmount, 0.75f).SetUpdate(true).SetEase(Ease.OutSine).OnComplete(GiftActionDone).SetDelay(0.25f);
        }
    }

    /// <summary>
    /// Runs when the bar fill finishes. A full bar opens the box or car. Otherwise diamond mode
    /// pops the ad, No Thanks and strip, and the normal path pops the Next button.
    /// </summary>
    private void GiftActionDone()
    {
        if (IsFull)
        {
            // The summary fades out so the reveal takes the screen.
            this.ccNormalLayer_CanvasGroup.DOFade(0.0f, 0.5f).SetUpdate(true);

            if (IsBox)
            {
                if (!IsDiamond)
                {
                    SampleSound2D.PlayEffect("9035");
                }

                ccBLAniBox_SkeletonGraphic.AnimationState.ClearTrack(0);

                // "ani_boom" plays once. Its Complete event spawns the explode effect, hides the
                // box layer and calls GiftLayerAction.
                ccBLAniBox_SkeletonGraphic.AnimationState.SetAnimation(0, "ani_boom", false).Complete += delegate (Spine.TrackEntry t)
                {
                    YHUtils.Instantiate("Effect/Explode/ExplodeUI", ccExplodeUITransform);
                    ccBoxLayer.SetActive(false);
                    GiftLayerAction();
                };
            }
            else
            {
                // Shakes the car layer's scale for 0.5 s with strength 1, vibrato 10 and
                // randomness 90, fading out. Completion spawns the explode effect, hides the layer
                // and calls GiftLayerAction.
                ccCarLayerTransform.DOShakeScale(0.5f, 1.0f, 10, 90.0f, true).OnComplete(() =>
                {
                    YHUtils.Instantiate("Effect/Explode/ExplodeUI", ccExplodeUITransform);
                    ccCarLayer.SetActive(false);
                    GiftLayerAction();
                });
            }
        }
        else if (IsDiamond)
        {
            // The ad button's track state starts before its pop-in; both diamond buttons are
            // enabled when the pop-in completes.
            this.ccDiamondAdsBtn_CustomButton.StartTrackState();
            ccDiamondAdsBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
            {
                this.ccDiamondAdsBtn_CustomButton.setEnable(true);
                this.ccDiamondNoThanksBtn_CustomButton.setEnable(true);
            });
            // dynamic times layer
            ccDynamicTimesLayerTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(DoDTArrowAction);

            ccDiamondNoThanksBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(1.75f);
        }
        else
        {
            // The Next button gets setEnable(true) only after it has finished scaling in.
            ccNextBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
            {
                this.ccNextBtn_CustomButton.setEnable(true);
            });
        }
    }

    /// <summary>
    /// Shows the gift layer at once. After 0.75 s it pops the ads button or the car button. No
    /// Thanks follows at 2.25 s.
    /// </summary>
    private void GiftLayerAction()
    {
        ccGiftLayerTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(0.0f);

        if (IsBox)
        {
            // After the pop-in, the ad tracking tag is set to match the reward, and both buttons
            // are enabled.
            ccAdsBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
            {
                if (GotWeaponInfo != null)
                {
					// The free weapon offer shows no ad, so it sets no trial tracking tag and
					// starts no track state.
					if(!IsFirstFree)
					{
						this.ccAdsBtn_CustomButton.SetTrackTag(GameManager.eAdsTag.ad_reward_game_trial);
						this.ccAdsBtn_CustomButton.StartTrackState();
					}
                }
                else if (BoxTag == "cash")
                {
                    this.ccAdsBtn_CustomButton.SetTrackTag(GameManager.eAdsTag.ad_reward_game_finish);
                    this.ccAdsBtn_CustomButton.StartTrackState();
                }
                else if (BoxTag == "diamond")
                {
                    this.ccAdsBtn_CustomButton.SetTrackTag(GameManager.eAdsTag.ad_reward_game_finish);
                    this.ccAdsBtn_CustomButton.StartTrackState();
                }
                
                this.ccAdsBtn_CustomButton.setEnable(true);
                this.ccNoThanksBtn_CustomButton.setEnable(true);
            }).SetDelay(0.75f);

            // The strip is shown only for currency gifts, since the weapon and car rewards are not
            // multiplied.
            if (BoxTag == "cash" || BoxTag == "diamond")
            {
                ccDynamicTimesLayerTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(DoDTArrowAction).SetDelay(0.75f);
            }

            // For the first free weapon, No Thanks was deactivated in UpdateGiftLayer, so this
            // scale tween has no visible effect.
            ccNoThanksBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(2.25f);
        }
        else
        {
            // Car path: the gift button and No Thanks are enabled together once the gift button
            // has popped in.
            ccGNextBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
            {
                this.ccGNextBtn_CustomButton.setEnable(true);
                this.ccNoThanksBtn_CustomButton.setEnable(true);
            }).SetDelay(0.75f);

            ccNoThanksBtnTransform.DOScale(Vector3.one, 0.25f).SetUpdate(true).SetEase(Ease.OutBack).SetDelay(2.25f);
        }
    }

    /// <summary>
    /// The button is turned off first so repeated clicks do nothing. The next callback and Hide
    /// follow after 0.5 s of unscaled time.
    /// </summary>
    private void OnNextBtnClicked()
    {
        this.ccNextBtn_CustomButton.setEnable(false);
        DOTween.Sequence().SetUpdate(true).AppendInterval(0.5f).AppendCallback(() =>
        {
            mNextCallback();
            Hide();
        });
    }

    /// <summary>
    /// Both diamond buttons are turned off while the ad is requested. They are turned on again when
    /// the ad is unavailable or interrupted.
    /// </summary>
    private void OnDiamondAdsBtnClicked()
    {
        this.ccDiamondAdsBtn_CustomButton.setEnable(false);
        this.ccDiamondNoThanksBtn_CustomButton.setEnable(false);

        GameManager.eAdsTag adsTag = GameManager.eAdsTag.ad_reward_bonus;

        GameManager.getInstance().TrackAdButtonClick(adsTag);
        // An ad is shown only when one is available and GameManager allows a reward for this tag.
        bool can = GameManager.getInstance().GetCanRewardAds(adsTag);
        if (GameApplication.Instance.IsIncentivizedAdAvailable() && can)
        {
            // Killing the arrow tween freezes GiftAdsTimes at the segment the player stopped on.
            StopDTArrowAction();

            GameManager.getInstance().TrackAdShow(adsTag);

            GameApplication.Instance.ShowIncentivizedAd((b) =>
            {
                if (b)
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                    // Grants GainDiamond times the frozen multiplier. For example, 25 at x5 gives
                    // 125.
                    GameManager.getInstance().ShowDiamondAddtionAction(GainDiamond * GiftAdsTimes, 0.8f, 0.25f);
                    SampleSound2D.PlayEffect("1007");
                    GameManager.getInstance().AddDiamondCount(GainDiamond * GiftAdsTimes, "BonusAds");
                    GameManager.getInstance().FlyDiamond(ccBDiamondIconTransform, false);
                    CloseEvent("adsBonus");

                    // Waits 2 s for the fly-out before the ads callback and Hide.
                    DOTween.Sequence().AppendInterval(2.0f).AppendCallback(() =>
                    {
                        mAdsCallback();
                        Hide();
                    });
                }
                else
                {
                    // After an interrupted ad, the arrow restarts from its saved start position
                    // and both buttons work again.
                    DoDTArrowAction();
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");

                    Tips.Show(StringTemplate.Tem("@10002").text);
                    this.ccDiamondAdsBtn_CustomButton.setEnable(true);
                    this.ccDiamondNoThanksBtn_CustomButton.setEnable(true);
                }
            }, 5f);
        }
        else
        {
            // No ad is available or allowed. The buttons are turned back on, a "failed" result is
            // tracked and a tip is shown.
            this.ccDiamondAdsBtn_CustomButton.setEnable(true);
            this.ccDiamondNoThanksBtn_CustomButton.setEnable(true);

            GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");

            Tips.Show(StringTemplate.Tem("@10001").text);
        }
    }
    /// <summary>
    /// Grants the plain GainDiamond with no multiplier. It then waits 2 s of unscaled time before
    /// the next callback and Hide.
    /// </summary>
    private void OnDiamondNoThanksBtnClicked()
    {
        this.ccDiamondAdsBtn_CustomButton.setEnable(false);
        this.ccDiamondNoThanksBtn_CustomButton.setEnable(false);

        GameManager.getInstance().ShowDiamondAddtionAction(GainDiamond, 0.8f, 0.25f);
        GameManager.getInstance().AddDiamondCount(GainDiamond, "BonusNoThanks");
        GameManager.getInstance().FlyDiamond(ccBDiamondIconTransform, false);
        CloseEvent("nothanksBonus");

        DOTween.Sequence().SetUpdate(true).AppendInterval(2.0f).AppendCallback(() =>
        {
            mNextCallback();
            Hide();
        });
    }

    /// <summary>
    /// Car path. It opens the car, advances the level and resets game data. It records
    /// NewOpenCarIndex and loads "CarScene" through "LoadingScene" instead of calling a callback.
    /// </summary>
    private void OnGNextBtnClicked()
    {
		OpenCarOrWeapon();
		
        GameManager.getInstance().NextLevel();
        GameManager.getInstance().ResetGameData(true);

        CloseEvent("gotoStore");

        if (GotCarInfo != null)
        {
            GameManager.getInstance().NewOpenCarIndex = GotCarInfo.Index;
            GiftLayerCloseEvent(GotCarInfo.key, "gotoStore");
        }

        LoadingScene.GotoScene("CarScene", "LoadingScene");
    }
    /// <summary>
    /// Grants the gift ad reward. For the first free weapon it grants the trial at once and
    /// returns. Otherwise it shows an ad tagged for a trial weapon or for the finish gift.
    /// </summary>
    private void OnAdsBtnClicked()
    {
		if(IsFirstFree)
		{
			OpenCarOrWeapon();
			GameManager.getInstance().GetGameScene().SetTrialWeapon(GotWeaponInfo);
			// Marks the weapon's slot and index as on trial, after the scene has been given the
			// weapon.
			CarStuffsHelper.SetTrial(GotWeaponInfo.Slot, GotWeaponInfo.Index);
			
			CloseEvent("adsWeaponFree");
			
			GiftLayerCloseEvent(GotWeaponInfo.key, "adsFree");
			
			mAdsCallback();
			Hide();
			return;
		}
		
        GameManager.eAdsTag adsTag = GameManager.eAdsTag.ad_reward_game_finish;
        if (GotWeaponInfo != null)
        {
            adsTag = GameManager.eAdsTag.ad_reward_game_trial;
        }
        
        // Availability is checked before the click is tracked, but both results gate whether an ad
        // is shown.
        bool can = GameManager.getInstance().GetCanRewardAds(adsTag);

        GameManager.getInstance().TrackAdButtonClick(adsTag);
        if (GameApplication.Instance.IsIncentivizedAdAvailable() && can)
        {
            StopDTArrowAction();

            GameManager.getInstance().TrackAdShow(adsTag);
            GameApplication.Instance.ShowIncentivizedAd((b) =>
            {
                if (b)
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                    if (GotWeaponInfo != null)
                    {
						// On ad success the weapon is opened and set as a trial, the same steps as
						// the free branch above.
						OpenCarOrWeapon();
						
                        GameManager.getInstance().GetGameScene().SetTrialWeapon(GotWeaponInfo);
						CarStuffsHelper.SetTrial(GotWeaponInfo.Slot, GotWeaponInfo.Index);

                        CloseEvent("adsWeapon");

                        GiftLayerCloseEvent(GotWeaponInfo.key, "ads");
                    }
                    else if (BoxTag == "cash")
                    {
                        SampleSound2D.PlayEffect("1007");
                        // The gift is multiplied by the frozen GiftAdsTimes. For example, 100 cash
                        // at x3 gives 300.
                        GameManager.getInstance().AddCashCount(GiftCashCount * GiftAdsTimes, "GiftCashAds");
                        GameManager.getInstance().FlyCash(ccGift_cashTransform);

                        CloseEvent("adsCash");
                    }
                    else if (BoxTag == "diamond")
                    {
                        SampleSound2D.PlayEffect("1007");
                        GameManager.getInstance().AddDiamondCount(GiftDiamondCount * GiftAdsTimes, "GiftDiamondAds");
                        GameManager.getInstance().FlyDiamond(ccGift_diamondTransform, true);

                        CloseEvent("adsDiamond");
                    }

                    // Both buttons are turned off only after a successful ad. Until then they stay
                    // usable, and an interrupt leaves them on.
                    this.ccNoThanksBtn_CustomButton.setEnable(false);
                    this.ccAdsBtn_CustomButton.setEnable(false);

                    // Currency gifts wait 2 s for the fly-out. Weapon rewards close at once.
                    DOTween.Sequence().AppendInterval((BoxTag == "cash" || BoxTag == "diamond") ? 2.0f : 0.0f).AppendCallback(() =>
                    {
                        mAdsCallback();
                        Hide();
                    });
                }
                else
                {
                    // After an interrupted ad the arrow restarts and a tip is shown. The buttons
                    // were never turned off, so nothing needs re-enabling.
                    DoDTArrowAction();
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
    /// <summary>
    /// Car and weapon: the reward is still opened, without a trial, after 0.5 s. Currency: the base
    /// gift is granted with no multiplier and the popup closes after 2 s.
    /// </summary>
    private void OnNoThanksBtnClicked()
    {
        if (GotCarInfo != null)
        {
            this.ccNoThanksBtn_CustomButton.setEnable(false);
            this.ccAdsBtn_CustomButton.setEnable(false);

            DOTween.Sequence().AppendInterval(0.5f).AppendCallback(() =>
            {
                // OpenCarOrWeapon unlocks only when IsFull. The gift layer is reached only after a
                // full bar, so here it unlocks.
                OpenCarOrWeapon();
                CloseEvent("nothanksCar");
                GiftLayerCloseEvent(GotCarInfo.key, "close");
                mNextCallback();
                Hide();
            });
        }
        else if (GotWeaponInfo != null)
        {
            this.ccNoThanksBtn_CustomButton.setEnable(false);
            this.ccAdsBtn_CustomButton.setEnable(false);

            DOTween.Sequence().AppendInterval(0.5f).AppendCallback(() =>
            {
                OpenCarOrWeapon();
                CloseEvent("nothanksWeapon");
                GiftLayerCloseEvent(GotWeaponInfo.key, "nothanks");
                mNextCallback();
                Hide();
            });
        }
        else
        {
            if (BoxTag == "cash")
            {
                // Base cash gift, GiftCashCount with no multiplier, flown from the cash icon.
                GameManager.getInstance().AddCashCount(GiftCashCount, "GiftCashNormal");
                GameManager.getInstance().FlyCash(ccGift_cashTransform);

                CloseEvent("nothanksCash");
            }
            else if (BoxTag == "diamond")
            {
                GameManager.getInstance().AddDiamondCount(GiftDiamondCount, "GiftDiamondNormal");
                GameManager.getInstance().FlyDiamond(ccGift_diamondTransform, true);

                CloseEvent("nothanksDiamond");
            }

            this.ccNoThanksBtn_CustomButton.setEnable(false);
            this.ccAdsBtn_CustomButton.setEnable(false);

            DOTween.Sequence().AppendInterval(2.0f).AppendCallback(() =>
            {
                mNextCallback();
                Hide();
            });
        }
    }
    
    // Dynamic Times Layer
    
    private int[] DTNumbers = new int[] { 2, 3, 4, 5, 4, 3, 2 };
    /// <summary>
    /// Segment widths as fractions of the strip, index-aligned with DTNumbers 2,3,4,5,4,3,2. They
    /// sum to 1.0: six of 0.15 plus the narrower 0.1 middle x5 segment.
    /// </summary>
    private float[] DTPercentages = new float[] { 0.15f, 0.15f, 0.15f, 0.1f, 0.15f, 0.15f, 0.15f };
    /// <summary>
    /// Left edge of each segment as a fraction of strip width, which is the running sum of
    /// DTPercentages. RefreshArrowState searches these from the right.
    /// </summary>
    private float[] DTDegree = new float[] {
        0.0f,   // 2
        0.15f,  // - 3
        0.3f,   // - 4
        0.45f,  // - 5
        0.55f,  // - 4
        0.7f,   // - 3
        0.85f   //- 2
    };
    /// <summary>
    /// Segment and label colours, index-aligned with DTNumbers and mirrored around the middle
    /// segment.
    /// </summary>
    private Color[] DTColors = new Color[] {
        new Color(0.901f, 0.223f, 0.333f),  // red
        new Color(0.952f, 0.447f, 0.192f),  // orange
        new Color(1.0f, 0.866f, 0.2f),      // yellow
        new Color(0.18f, 0.901f, 0.18f),    // green
        new Color(1.0f, 0.866f, 0.2f),      // yellow
        new Color(0.952f, 0.447f, 0.192f),  // orange
        new Color(0.901f, 0.223f, 0.333f)   // red
    };
    /// <summary>
    /// Label scales, largest for the x5 middle segment and mirrored on both sides.
    /// </summary>
    private float[] DTTextScales = new float[] {
        0.85f,
        0.95f,
        1.0f,
        1.1f,
        1.0f,
        0.95f,
        0.85f
    };
    /// <summary>
    /// Arrow start position, the centre of the first segment. Each DoDTArrowAction restarts from
    /// it.
    /// </summary>
    private Vector2 SavedArrowPosition = Vector2.zero;

    /// <summary>
    /// Creates one coloured Image segment under DTBg and one "xN" label under DTBg1 for each
    /// DTNumbers entry. Segments are laid left to right by width fraction. The layer is then hidden
    /// by zero scale.
    /// </summary>
    private void InitDynamicTimesLayer()
    {
        int length = DTNumbers.Length;

        GameObject go;
        RectTransform rt;
        Image img;
        float tmpWidth = 0;

        // Strip size from the rect. Its width sets every segment's width, and its height sets the
        // segment height and the label height.
        Vector2 bgSize = ccDTBg_RectTransform.rect.size;
        float height = bgSize.y;
        float left = -bgSize.x * 0.5f;

        GameObject lblGo;
        Text lbl;

        Vector2 pos = ccDTArrow_RectTransform.localPosition;
        // Centres the arrow on segment 0. For a 600-wide strip that is -300 + 600*0.15*0.5 = -255.
        pos.x = left + bgSize.x * DTPercentages[0] * 0.5f;
        ccDTArrow_RectTransform.localPosition = pos;
        
        for (int i = 0; i < length; i++)
        {
            // Bg Layer 1
            go = new GameObject();
            go.transform.parent = ccDTBgTransform;
            rt = go.AddComponent<RectTransform>();
            rt.localScale = Vector2.one;
            img = go.AddComponent<Image>();
            img.color = DTColors[i];

            tmpWidth = bgSize.x * DTPercentages[i];
            rt.sizeDelta = new Vector2(tmpWidth, height);
            // left moves by half a width to the segment centre, then by the other half to the next
            // edge. For width 600: centres at -255, -165, -75, 0 for the x5 segment, then 75, 165,
            // 255.
            left += tmpWidth * 0.5f;
            rt.localPosition = new Vector2(left, 0);

            // Bg Label 1

            lblGo = YHUtils.Instantiate("UI/Prefabs/GameScene/LabelMode1", ccDTBg1Transform);
            lbl = lblGo.GetComponent<Text>();
            // Each label sits above its segment's centre at height minus 20, with colour and scale
            // taken from the same index.
            lbl.transform.localPosition = new Vector2(left, height - 20f);
            lbl.text = string.Format("x{0}", DTNumbers[i]);
            lbl.color = DTColors[i];
            lbl.transform.localScale = Vector2.one * DTTextScales[i];
            left += tmpWidth * 0.5f;
        }
        
        // Moves the arrow to the end of its parent's child list so it draws over its siblings.
        ccDTArrow_RectTransform.SetAsLastSibling();
        
        ccDynamicTimesLayer.SetActive(true);
        // The layer is active but at zero scale. GiftActionDone or GiftLayerAction scales it to
        // one before starting the arrow.
        ccDynamicTimesLayerTransform.localScale = Vector2.zero;
        SavedArrowPosition = ccDTArrow_RectTransform.localPosition;
    }
    
    /// <summary>
    /// Puts the arrow back at its saved start and moves it to the mirrored x (-255 to 255 in the
    /// example) over 1.5 s with InOutSine. It loops back and forth without end. Each update calls
    /// RefreshArrowState.
    /// </summary>
    private void DoDTArrowAction()
    {
        ccDTArrow_RectTransform.localPosition = SavedArrowPosition;
        // The "DTArrowAction" id lets StopDTArrowAction find and kill this tween.
        ccDTArrow_RectTransform.DOLocalMoveX(-SavedArrowPosition.x, 1.5f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).SetId("DTArrowAction").OnUpdate(RefreshArrowState);
    }

    /// <summary>
    /// Kills the tween without completing it, so the arrow stays where it is and GiftAdsTimes keeps
    /// its last value.
    /// </summary>
    private void StopDTArrowAction()
    {
        DOTween.Kill("DTArrowAction", false);
    }
    
    /// <summary>
    /// Maps the arrow's x to a fraction of the strip width, picks the matching DTNumbers value into
    /// GiftAdsTimes, and rewrites the visible amount labels when the value changes.
    /// </summary>
    private void RefreshArrowState()
    {
        // detect new state
        float width = ccDTBg_RectTransform.sizeDelta.x;
        // For a 600-wide strip, x 0 gives 300/600 = 0.5, which lands in the x5 segment (0.45 to
        // 0.55); x -255 gives 0.075, which lands in x2.
        float currantWidth = ccDTArrow_RectTransform.localPosition.x + width * 0.5f;
        float degree = currantWidth / width;

        // If degree is below 0, no edge matches and the current multiplier is kept.
        int tmpAdsTimes = GiftAdsTimes;
        // get new state
        for (int i = DTDegree.Length - 1; i >= 0; i--)
        {
            if (degree >= DTDegree[i])
            {
                tmpAdsTimes = DTNumbers[i];
                break;
            }
        }

        // Labels are rewritten only when the segment changes, not on every frame of the sweep.
        if (tmpAdsTimes != GiftAdsTimes)
        {
            GiftAdsTimes = tmpAdsTimes;
            // Diamond mode previews GainDiamond times the multiplier. The gift branches preview
            // GiftDiamondCount or GiftCashCount times it, for example 30*5 = 150.
            if (IsDiamond)
            {
                ccDAdsCountLabel_Text.text = KMHelper.KM(GainDiamond * GiftAdsTimes);
                ccDAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());
            }
            else if (BoxTag == "diamond")
            {
                ccAdsCountLabel_Text.text = KMHelper.KM(GiftDiamondCount * GiftAdsTimes);
                ccAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());
            }
            else if (BoxTag == "cash")
            {
                ccAdsCountLabel_Text.text = KMHelper.KM(GiftCashCount * GiftAdsTimes);
                ccAdsTimesLabel_Text.text = string.Format("x{0}", GiftAdsTimes.ToString());
            }
        }
    }
    
    
	/// <summary>
	/// Sends "UEvent_CloseFinishLayer" through GameManager.Track, with the exit route under "way".
	/// </summary>
	private void CloseEvent(string way)
	{
		Dictionary<string, object> mapEvent = new Dictionary<string, object>();
		mapEvent["way"] = way;
		GameManager.getInstance().Track("UEvent_CloseFinishLayer", mapEvent);
	}

	/// <summary>
	/// Sends "UEvent_GiftLayerClose" with the gift's key under "name" and the exit route under
	/// "way".
	/// </summary>
	private void GiftLayerCloseEvent(string name, string way)
	{
		Dictionary<string, object> mapEvent = new Dictionary<string, object>();
		mapEvent["name"] = name;
		mapEvent["way"] = way;
		GameManager.getInstance().Track("UEvent_GiftLayerClose", mapEvent);
	}
}
