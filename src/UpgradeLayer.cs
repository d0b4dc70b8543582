/*
 * Builds and drives a single upgrade popup with three weapon items, FR, LR and T, each tied to the
 * store template that CarStuffsHelper reports as in use. Create instantiates the prefab once and
 * calls UpdatePanel. UpdatePanel hides items that have no template, and hides all of them on level
 * 1; it fills the rest through their Refresh methods. A Refresh method works out the level, max
 * and trial flags, the next cost and whether cash falls short, and stores them in fields that the
 * click handlers read later, so an item must be refreshed before it is clicked. A click either
 * spends cash or plays a rewarded ad, then raises the stored level, updates the CarHost and fires
 * the level-up callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cc-prefixed properties below resolve named children of the prefab and their components on
/// first read, caching each in the matching m-prefixed field.
/// </summary>
public class UpgradeLayer : PopupPanel
{
    /// <summary>
    /// Cache fields behind the cc properties; each stays null until its property is first read, and
    /// every named child repeats the same pattern of GameObject, Transform, then one field per
    /// component.
    /// </summary>
    private GameObject mUpgradeLayer;
    private Transform mUpgradeLayerTransform;
    private RectTransform mUpgradeLayer_RectTransform;
    private HorizontalLayoutGroup mUpgradeLayer_HorizontalLayoutGroup;
    private CanvasGroup mUpgradeLayer_CanvasGroup;
    private GameObject mFRItem;
    private Transform mFRItemTransform;
    private RectTransform mFRItem_RectTransform;
    private CanvasRenderer mFRItem_CanvasRenderer;
    private Image mFRItem_Image;
    private CustomButton mFRItem_CustomButton;
    private CanvasGroup mFRItem_CanvasGroup;
    private GameObject mLevelLabel;
    private Transform mLevelLabelTransform;
    private RectTransform mLevelLabel_RectTransform;
    private CanvasRenderer mLevelLabel_CanvasRenderer;
    private Text mLevelLabel_Text;
    private Outline mLevelLabel_Outline;
    private GameObject mIcon;
    private Transform mIconTransform;
    private RectTransform mIcon_RectTransform;
    private CanvasRenderer mIcon_CanvasRenderer;
    private Image mIcon_Image;
    private GameObject mLevelUpLayer;
    private Transform mLevelUpLayerTransform;
    private RectTransform mLevelUpLayer_RectTransform;
    private GameObject mLevelUpLabel;
    private Transform mLevelUpLabelTransform;
    private RectTransform mLevelUpLabel_RectTransform;
    private CanvasRenderer mLevelUpLabel_CanvasRenderer;
    private Text mLevelUpLabel_Text;
    private GameObject mCostBg1;
    private Transform mCostBg1Transform;
    private RectTransform mCostBg1_RectTransform;
    private CanvasRenderer mCostBg1_CanvasRenderer;
    private Image mCostBg1_Image;
    private GameObject mCostBg2;
    private Transform mCostBg2Transform;
    private RectTransform mCostBg2_RectTransform;
    private CanvasRenderer mCostBg2_CanvasRenderer;
    private Image mCostBg2_Image;
    private GameObject mCostLabel;
    private Transform mCostLabelTransform;
    private RectTransform mCostLabel_RectTransform;
    private CanvasRenderer mCostLabel_CanvasRenderer;
    private Text mCostLabel_Text;
    private GameObject mMaxLabel;
    private Transform mMaxLabelTransform;
    private RectTransform mMaxLabel_RectTransform;
    private CanvasRenderer mMaxLabel_CanvasRenderer;
    private Text mMaxLabel_Text;
    private GameObject mLRItem;
    private Transform mLRItemTransform;
    private RectTransform mLRItem_RectTransform;
    private CanvasRenderer mLRItem_CanvasRenderer;
    private Image mLRItem_Image;
    private CustomButton mLRItem_CustomButton;
    private CanvasGroup mLRItem_CanvasGroup;
    private GameObject mTItem;
    private Transform mTItemTransform;
    private RectTransform mTItem_RectTransform;
    private CanvasRenderer mTItem_CanvasRenderer;
    private Image mTItem_Image;
    private CustomButton mTItem_CustomButton;
    private CanvasGroup mTItem_CanvasGroup;

    /// <summary>
    /// Set only by Create: the scene whose currency display is refreshed after a cash spend, the
    /// parent the prefab was instantiated under, and the host whose weapon levels rise after an
    /// upgrade.
    /// </summary>
    private GameScene mGameScene;
    private Transform mParent;
    private CarHost mHost;

    public GameObject ccUpgradeLayer
    {
        get
        {
            // The root is this component's own GameObject; the implicit bool test on a Unity
            // object is false for both null and a destroyed object, so a destroyed reference is
            // looked up again rather than returned.
            if (!mUpgradeLayer)
            {
                mUpgradeLayer = gameObject;
            }
            return mUpgradeLayer;
        }
    }

    public Transform ccUpgradeLayerTransform
    {
        get
        {
            if (!mUpgradeLayerTransform)
            {
                mUpgradeLayerTransform = ccUpgradeLayer.transform;
            }
            return mUpgradeLayerTransform;
        }
    }

    public RectTransform ccUpgradeLayer_RectTransform
    {
        get
        {
            // Component caches use ==, which Unity overloads so a destroyed component also
            // compares equal to null; if the component is absent, GetComponent returns null and
            // the lookup repeats on every read.
            if (mUpgradeLayer_RectTransform == null)
            {
                mUpgradeLayer_RectTransform = ccUpgradeLayer.GetComponent<RectTransform>();
            }
            return mUpgradeLayer_RectTransform;
        }
    }

    public HorizontalLayoutGroup ccUpgradeLayer_HorizontalLayoutGroup
    {
        get
        {
            if (mUpgradeLayer_HorizontalLayoutGroup == null)
            {
                mUpgradeLayer_HorizontalLayoutGroup = ccUpgradeLayer.GetComponent<HorizontalLayoutGroup>();
            }
            return mUpgradeLayer_HorizontalLayoutGroup;
        }
    }

    public CanvasGroup ccUpgradeLayer_CanvasGroup
    {
        get
        {
            if (mUpgradeLayer_CanvasGroup == null)
            {
                mUpgradeLayer_CanvasGroup = ccUpgradeLayer.GetComponent<CanvasGroup>();
            }
            return mUpgradeLayer_CanvasGroup;
        }
    }

    public GameObject ccFRItem
    {
        get
        {
            if (!mFRItem)
            {
                // Children are found by name anywhere below this layer rather than by a fixed
                // path.
                mFRItem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FRItem");
            }
            return mFRItem;
        }
    }

    public Transform ccFRItemTransform
    {
        get
        {
            if (!mFRItemTransform)
            {
                // Transform getters go through the GameObject getter, so their first read also
                // triggers its name search when that has not happened yet.
                mFRItemTransform = ccFRItem.transform;
            }
            return mFRItemTransform;
        }
    }

    public RectTransform ccFRItem_RectTransform
    {
        get
        {
            if (mFRItem_RectTransform == null)
            {
                mFRItem_RectTransform = ccFRItem.GetComponent<RectTransform>();
            }
            return mFRItem_RectTransform;
        }
    }

    public CanvasRenderer ccFRItem_CanvasRenderer
    {
        get
        {
            if (mFRItem_CanvasRenderer == null)
            {
                mFRItem_CanvasRenderer = ccFRItem.GetComponent<CanvasRenderer>();
            }
            return mFRItem_CanvasRenderer;
        }
    }

    public Image ccFRItem_Image
    {
        get
        {
            if (mFRItem_Image == null)
            {
                mFRItem_Image = ccFRItem.GetComponent<Image>();
            }
            return mFRItem_Image;
        }
    }

    public CustomButton ccFRItem_CustomButton
    {
        get
        {
            if (mFRItem_CustomButton == null)
            {
                // A null result here makes the += in Awake throw, so the prefab's FRItem needs a
                // CustomButton.
                mFRItem_CustomButton = ccFRItem.GetComponent<CustomButton>();
            }
            return mFRItem_CustomButton;
        }
    }

    public CanvasGroup ccFRItem_CanvasGroup
    {
        get
        {
            if (mFRItem_CanvasGroup == null)
            {
                mFRItem_CanvasGroup = ccFRItem.GetComponent<CanvasGroup>();
            }
            return mFRItem_CanvasGroup;
        }
    }

    public GameObject ccLevelLabel
    {
        get
        {
            if (!mLevelLabel)
            {
                // LevelLabel, Icon, LevelUpLayer, CostLabel, CostBg2 and MaxLabel also exist
                // inside each item, where the Refresh methods look them up per item, so these
                // layer-wide getters resolve a single object with that name rather than one per
                // item.
                mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLabel");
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

    public Outline ccLevelLabel_Outline
    {
        get
        {
            if (mLevelLabel_Outline == null)
            {
                mLevelLabel_Outline = ccLevelLabel.GetComponent<Outline>();
            }
            return mLevelLabel_Outline;
        }
    }

    public GameObject ccIcon
    {
        get
        {
            if (!mIcon)
            {
                mIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Icon");
            }
            return mIcon;
        }
    }

    public Transform ccIconTransform
    {
        get
        {
            if (!mIconTransform)
            {
                mIconTransform = ccIcon.transform;
            }
            return mIconTransform;
        }
    }

    public RectTransform ccIcon_RectTransform
    {
        get
        {
            if (mIcon_RectTransform == null)
            {
                mIcon_RectTransform = ccIcon.GetComponent<RectTransform>();
            }
            return mIcon_RectTransform;
        }
    }

    public CanvasRenderer ccIcon_CanvasRenderer
    {
        get
        {
            if (mIcon_CanvasRenderer == null)
            {
                mIcon_CanvasRenderer = ccIcon.GetComponent<CanvasRenderer>();
            }
            return mIcon_CanvasRenderer;
        }
    }

    public Image ccIcon_Image
    {
        get
        {
            if (mIcon_Image == null)
            {
                mIcon_Image = ccIcon.GetComponent<Image>();
            }
            return mIcon_Image;
        }
    }

    public GameObject ccLevelUpLayer
    {
        get
        {
            if (!mLevelUpLayer)
            {
                mLevelUpLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelUpLayer");
            }
            return mLevelUpLayer;
        }
    }

    public Transform ccLevelUpLayerTransform
    {
        get
        {
            if (!mLevelUpLayerTransform)
            {
                mLevelUpLayerTransform = ccLevelUpLayer.transform;
            }
            return mLevelUpLayerTransform;
        }
    }

    public RectTransform ccLevelUpLayer_RectTransform
    {
        get
        {
            if (mLevelUpLayer_RectTransform == null)
            {
                mLevelUpLayer_RectTransform = ccLevelUpLayer.GetComponent<RectTransform>();
            }
            return mLevelUpLayer_RectTransform;
        }
    }

    public GameObject ccLevelUpLabel
    {
        get
        {
            if (!mLevelUpLabel)
            {
                mLevelUpLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelUpLabel");
            }
            return mLevelUpLabel;
        }
    }

    public Transform ccLevelUpLabelTransform
    {
        get
        {
            if (!mLevelUpLabelTransform)
            {
                mLevelUpLabelTransform = ccLevelUpLabel.transform;
            }
            return mLevelUpLabelTransform;
        }
    }

    public RectTransform ccLevelUpLabel_RectTransform
    {
        get
        {
            if (mLevelUpLabel_RectTransform == null)
            {
                mLevelUpLabel_RectTransform = ccLevelUpLabel.GetComponent<RectTransform>();
            }
            return mLevelUpLabel_RectTransform;
        }
    }

    public CanvasRenderer ccLevelUpLabel_CanvasRenderer
    {
        get
        {
            if (mLevelUpLabel_CanvasRenderer == null)
            {
                mLevelUpLabel_CanvasRenderer = ccLevelUpLabel.GetComponent<CanvasRenderer>();
            }
            return mLevelUpLabel_CanvasRenderer;
        }
    }

    public Text ccLevelUpLabel_Text
    {
        get
        {
            if (mLevelUpLabel_Text == null)
            {
                mLevelUpLabel_Text = ccLevelUpLabel.GetComponent<Text>();
            }
            return mLevelUpLabel_Text;
        }
    }

    public GameObject ccCostBg1
    {
        get
        {
            if (!mCostBg1)
            {
                mCostBg1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CostBg1");
            }
            return mCostBg1;
        }
    }

    public Transform ccCostBg1Transform
    {
        get
        {
            if (!mCostBg1Transform)
            {
                mCostBg1Transform = ccCostBg1.transform;
            }
            return mCostBg1Transform;
        }
    }

    public RectTransform ccCostBg1_RectTransform
    {
        get
        {
            if (mCostBg1_RectTransform == null)
            {
                mCostBg1_RectTransform = ccCostBg1.GetComponent<RectTransform>();
            }
            return mCostBg1_RectTransform;
        }
    }

    public CanvasRenderer ccCostBg1_CanvasRenderer
    {
        get
        {
            if (mCostBg1_CanvasRenderer == null)
            {
                mCostBg1_CanvasRenderer = ccCostBg1.GetComponent<CanvasRenderer>();
            }
            return mCostBg1_CanvasRenderer;
        }
    }

    public Image ccCostBg1_Image
    {
        get
        {
            if (mCostBg1_Image == null)
            {
                mCostBg1_Image = ccCostBg1.GetComponent<Image>();
            }
            return mCostBg1_Image;
        }
    }

    public GameObject ccCostBg2
    {
        get
        {
            if (!mCostBg2)
            {
                mCostBg2 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CostBg2");
            }
            return mCostBg2;
        }
    }

    public Transform ccCostBg2Transform
    {
        get
        {
            if (!mCostBg2Transform)
            {
                mCostBg2Transform = ccCostBg2.transform;
            }
            return mCostBg2Transform;
        }
    }

    public RectTransform ccCostBg2_RectTransform
    {
        get
        {
            if (mCostBg2_RectTransform == null)
            {
                mCostBg2_RectTransform = ccCostBg2.GetComponent<RectTransform>();
            }
            return mCostBg2_RectTransform;
        }
    }

    public CanvasRenderer ccCostBg2_CanvasRenderer
    {
        get
        {
            if (mCostBg2_CanvasRenderer == null)
            {
                mCostBg2_CanvasRenderer = ccCostBg2.GetComponent<CanvasRenderer>();
            }
            return mCostBg2_CanvasRenderer;
        }
    }

    public Image ccCostBg2_Image
    {
        get
        {
            if (mCostBg2_Image == null)
            {
                mCostBg2_Image = ccCostBg2.GetComponent<Image>();
            }
            return mCostBg2_Image;
        }
    }

    public GameObject ccCostLabel
    {
        get
        {
            if (!mCostLabel)
            {
                mCostLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CostLabel");
            }
            return mCostLabel;
        }
    }

    public Transform ccCostLabelTransform
    {
        get
        {
            if (!mCostLabelTransform)
            {
                mCostLabelTransform = ccCostLabel.transform;
            }
            return mCostLabelTransform;
        }
    }

    public RectTransform ccCostLabel_RectTransform
    {
        get
        {
            if (mCostLabel_RectTransform == null)
            {
                mCostLabel_RectTransform = ccCostLabel.GetComponent<RectTransform>();
            }
            return mCostLabel_RectTransform;
        }
    }

    public CanvasRenderer ccCostLabel_CanvasRenderer
    {
        get
        {
            if (mCostLabel_CanvasRenderer == null)
            {
                mCostLabel_CanvasRenderer = ccCostLabel.GetComponent<CanvasRenderer>();
            }
            return mCostLabel_CanvasRenderer;
        }
    }

    public Text ccCostLabel_Text
    {
        get
        {
            if (mCostLabel_Text == null)
            {
                mCostLabel_Text = ccCostLabel.GetComponent<Text>();
            }
            return mCostLabel_Text;
        }
    }

    public GameObject ccMaxLabel
    {
        get
        {
            if (!mMaxLabel)
            {
                mMaxLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MaxLabel");
            }
            return mMaxLabel;
        }
    }

    public Transform ccMaxLabelTransform
    {
        get
        {
            if (!mMaxLabelTransform)
            {
                mMaxLabelTransform = ccMaxLabel.transform;
            }
            return mMaxLabelTransform;
        }
    }

    public RectTransform ccMaxLabel_RectTransform
    {
        get
        {
            if (mMaxLabel_RectTransform == null)
            {
                mMaxLabel_RectTransform = ccMaxLabel.GetComponent<RectTransform>();
            }
            return mMaxLabel_RectTransform;
        }
    }

    public CanvasRenderer ccMaxLabel_CanvasRenderer
    {
        get
        {
            if (mMaxLabel_CanvasRenderer == null)
            {
                mMaxLabel_CanvasRenderer = ccMaxLabel.GetComponent<CanvasRenderer>();
            }
            return mMaxLabel_CanvasRenderer;
        }
    }

    public Text ccMaxLabel_Text
    {
        get
        {
            if (mMaxLabel_Text == null)
            {
                mMaxLabel_Text = ccMaxLabel.GetComponent<Text>();
            }
            return mMaxLabel_Text;
        }
    }

    public GameObject ccLRItem
    {
        get
        {
            if (!mLRItem)
            {
                mLRItem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LRItem");
            }
            return mLRItem;
        }
    }

    public Transform ccLRItemTransform
    {
        get
        {
            if (!mLRItemTransform)
            {
                mLRItemTransform = ccLRItem.transform;
            }
            return mLRItemTransform;
        }
    }

    public RectTransform ccLRItem_RectTransform
    {
        get
        {
            if (mLRItem_RectTransform == null)
            {
                mLRItem_RectTransform = ccLRItem.GetComponent<RectTransform>();
            }
            return mLRItem_RectTransform;
        }
    }

    public CanvasRenderer ccLRItem_CanvasRenderer
    {
        get
        {
            if (mLRItem_CanvasRenderer == null)
            {
                mLRItem_CanvasRenderer = ccLRItem.GetComponent<CanvasRenderer>();
            }
            return mLRItem_CanvasRenderer;
        }
    }

    public Image ccLRItem_Image
    {
        get
        {
            if (mLRItem_Image == null)
            {
                mLRItem_Image = ccLRItem.GetComponent<Image>();
            }
            return mLRItem_Image;
        }
    }

    public CustomButton ccLRItem_CustomButton
    {
        get
        {
            if (mLRItem_CustomButton == null)
            {
                mLRItem_CustomButton = ccLRItem.GetComponent<CustomButton>();
            }
            return mLRItem_CustomButton;
        }
    }

    public CanvasGroup ccLRItem_CanvasGroup
    {
        get
        {
            if (mLRItem_CanvasGroup == null)
            {
                mLRItem_CanvasGroup = ccLRItem.GetComponent<CanvasGroup>();
            }
            return mLRItem_CanvasGroup;
        }
    }

    public GameObject ccTItem
    {
        get
        {
            if (!mTItem)
            {
                // The three item getters are the ones the rest of the class relies on: Awake reads
                // their buttons and UpdatePanel hides their objects.
                mTItem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TItem");
            }
            return mTItem;
        }
    }

    public Transform ccTItemTransform
    {
        get
        {
            if (!mTItemTransform)
            {
                mTItemTransform = ccTItem.transform;
            }
            return mTItemTransform;
        }
    }

    public RectTransform ccTItem_RectTransform
    {
        get
        {
            if (mTItem_RectTransform == null)
            {
                mTItem_RectTransform = ccTItem.GetComponent<RectTransform>();
            }
            return mTItem_RectTransform;
        }
    }

    public CanvasRenderer ccTItem_CanvasRenderer
    {
        get
        {
            if (mTItem_CanvasRenderer == null)
            {
                mTItem_CanvasRenderer = ccTItem.GetComponent<CanvasRenderer>();
            }
            return mTItem_CanvasRenderer;
        }
    }

    public Image ccTItem_Image
    {
        get
        {
            if (mTItem_Image == null)
            {
                mTItem_Image = ccTItem.GetComponent<Image>();
            }
            return mTItem_Image;
        }
    }

    public CustomButton ccTItem_CustomButton
    {
        get
        {
            if (mTItem_CustomButton == null)
            {
                mTItem_CustomButton = ccTItem.GetComponent<CustomButton>();
            }
            return mTItem_CustomButton;
        }
    }

    public CanvasGroup ccTItem_CanvasGroup
    {
        get
        {
            if (mTItem_CanvasGroup == null)
            {
                mTItem_CanvasGroup = ccTItem.GetComponent<CanvasGroup>();
            }
            return mTItem_CanvasGroup;
        }
    }

    /// <summary>
    /// Holds the one instance Create hands out; Unity's overloaded == makes a destroyed instance
    /// count as null, so Create builds a fresh popup after the old one is destroyed.
    /// </summary>
    private static UpgradeLayer sInstance = null;
    /// <summary>
    /// While an instance is alive this returns it unchanged: the scene, parent, host and callbacks
    /// passed on later calls are ignored and UpdatePanel is not run again. Only the first call, or
    /// the first after destruction, sets those values and fills the panel.
    /// </summary>
    public static UpgradeLayer Create(GameScene gs, Transform parent, CarHost host, Action levelUpEffCallback, DelegateHelper.DelegateString maxLevelCb)
    {
        if (sInstance == null)
        {
            // If the instantiated object is active, AddComponent runs Awake immediately, so text
            // setup and click wiring happen before the fields below are assigned; Awake must not
            // read mGameScene, mHost or the callbacks.
            sInstance = YHUtils.Instantiate("UI/Prefabs/GameScene/UpgradeLayer", parent).AddComponent<UpgradeLayer>();
            sInstance.mGameScene = gs;
            sInstance.mParent = parent;
            sInstance.mHost = host;
            sInstance.LevelUpEffCallback = levelUpEffCallback;
            sInstance.MaxLevelCallback = maxLevelCb;
            // Filling every item here makes the cost and flag fields valid before the first click
            // can arrive.
            sInstance.UpdatePanel();
        }
        return sInstance;
    }

    // 不使用OnEnable, 因为界面OnDisable隐藏了，Enable等到下次显示的时候才执行
    private void Awake()
    {
        // Each Text under the layer whose GameObject name begins with "@" is treated as a
        // string-template key: the name goes to StringTemplate.Tem and the result replaces the
        // text, while other Texts keep their prefab content. GetComponentsInChildren without an
        // argument skips inactive children, so those are not filled.
        var allTexts = this.GetComponentsInChildren<Text>();
        for (var i = 0; i < allTexts.Length; ++i)
        {
            var n = allTexts[i].name;
            if (n.StartsWith("@"))
            {
                allTexts[i].text = StringTemplate.Tem(n).text;
            }
        }

        // Handlers are added once, since Awake runs once per component; each line throws if the
        // item or its CustomButton is missing from the prefab.
        ccFRItem_CustomButton.onClick += OnFRItemClicked;
        ccLRItem_CustomButton.onClick += OnLRItemClicked;
        ccTItem_CustomButton.onClick += OnTItemClicked;
    }

    /// <summary>
    /// Can be called again to rebuild all three items from the current templates, levels and cash;
    /// it never calls SetActive(true) on an item, so an item it hid stays hidden.
    /// </summary>
    public void UpdatePanel()
    {
        // On level 1 every item is hidden whatever its template.
        bool isFirstLevel = (GameManager.getInstance().CurrentLevel == 1);

        FRTemplate = CarStuffsHelper.GetUsedFRTemplate();
        if (FRTemplate == null || isFirstLevel)
        {
            // A hidden item reports level 0 through the public field; its Refresh method is not
            // called, and a hidden button receives no clicks.
            WeaponLevelFR = 0;
            ccFRItem.SetActive(false);
        }
        else
        {
            // The Icon inside this item, not the layer-wide ccIcon, gets the sprite named by the
            // weapon's StoreIcon from the Icons atlas.
            Image iconSprite = YHUtils.FindGameObjectByName(ccFRItem, "Icon").GetComponent<Image>();
            iconSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, FRTemplate.Weapon.StoreIcon);
            RefreshFRItem();
        }

        // Same show-or-hide rule as the FR item, using the LR template.
        LRTemplate = CarStuffsHelper.GetUsedLRTemplate();
        if (LRTemplate == null || isFirstLevel)
        {
            WeaponLevelLR = 0;
            ccLRItem.SetActive(false);
        }
        else
        {
            Image iconSprite = YHUtils.FindGameObjectByName(ccLRItem, "Icon").GetComponent<Image>();
            iconSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, LRTemplate.Weapon.StoreIcon);
            RefreshLRItem();
        }

        // Same show-or-hide rule again, using the T template.
        TTemplate = CarStuffsHelper.GetUsedTTemplate();
        if (TTemplate == null || isFirstLevel)
        {
            WeaponLevelT = 0;
            ccTItem.SetActive(false);
        }
        else
        {
            Image iconSprite = YHUtils.FindGameObjectByName(ccTItem, "Icon").GetComponent<Image>();
            iconSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, TTemplate.Weapon.StoreIcon);
            RefreshTItem();
        }


        // Runs after all three items are filled, so each flag reflects the cash balance read
        // during this call; StartTrackState is called only for items whose cost is above the
        // balance.
        if (LevelUpNeedAdsFR)
        {
            ccFRItem_CustomButton.StartTrackState();
        }
        if (LevelUpNeedAdsLR)
        {
            ccLRItem_CustomButton.StartTrackState();
        }
        if (LevelUpNeedAdsT)
        {
            ccTItem_CustomButton.StartTrackState();
        }
        
    }

    /// <summary>
    /// Recomputes the FR item's display and the fields its click handler depends on: trial flag,
    /// stored level, max flag, next cost and ad flag. Without a template it returns at once and
    /// leaves all of those as they were.
    /// </summary>
    private void RefreshFRItem()
    {
        if (FRTemplate == null)
        {
            return;
        }
        // Cleared first so only the cash-short branch below can leave it true; trial and max items
        // always end with it false.
        LevelUpNeedAdsFR = false;

        // The item counts as a trial when GameManager's trial slot and trial index both match this
        // template.
        IsTrialFR = GameManager.getInstance().TrialWeaponSlot == FRTemplate.Slot && GameManager.getInstance().TrialWeaponIndex == FRTemplate.Index;

        WeaponLevelFR = CarStuffsHelper.GetLevel(FRTemplate);
        Text levelLabel = YHUtils.FindGameObjectByName(ccFRItem, "LevelLabel").GetComponent<Text>();
        // UpgradeCost is a comma-separated list with one cost per level step, and level N pays
        // entry N-1. Example: "100,250,600" has three entries, so levels 1 to 3 cost 100, 250 and
        // 600, and level 4 exceeds the count and counts as max.
        string[] upCost = FRTemplate.Weapon.UpgradeCost.Split(',');
        IsMaxLevelFR = WeaponLevelFR > upCost.Length;
        // Max items show a fixed template string; other items pass the level into a template
        // through string.Format.
        levelLabel.text = IsMaxLevelFR ? StringTemplate.Tem("@3005").text : string.Format(StringTemplate.Tem("@3003").text, WeaponLevelFR);

        GameObject levelUpLayer = YHUtils.FindGameObjectByName(ccFRItem, "LevelUpLayer");
        Text maxLabel = YHUtils.FindGameObjectByName(ccFRItem, "MaxLabel").GetComponent<Text>();
        // Trial takes precedence over max: a trial item shows the same level text as a max item
        // but a different message, and no cost is computed.
        if (IsTrialFR)
        {
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            levelLabel.text = StringTemplate.Tem("@3005").text;
            maxLabel.text = StringTemplate.Tem("@3008").text;
        }
        else if (IsMaxLevelFR)
        {
            // Max items hide the cost layer and show the max label instead.
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            maxLabel.text = StringTemplate.Tem("@3006").text;
        }
        else
        {
            // Only this branch sets the cost, so UpgradeCostFR keeps an older value while the item
            // is trial or max; the click handler does not read it in those states.
            levelUpLayer.SetActive(true);
            maxLabel.gameObject.SetActive(false);
            Text costLabel = YHUtils.FindGameObjectByName(levelUpLayer, "CostLabel").GetComponent<Text>();
            Text levelUpLabel = YHUtils.FindGameObjectByName(levelUpLayer, "LevelUpLabel").GetComponent<Text>();
            // Requires a stored level of at least 1, since level 0 would index -1; int.Parse
            // accepts surrounding spaces but throws on any other non-integer entry.
            UpgradeCostFR = int.Parse(upCost[WeaponLevelFR - 1]);
            Image cost2BgSprite = YHUtils.FindGameObjectByName(levelUpLayer, "CostBg2").GetComponent<Image>();
            levelUpLabel.text = StringTemplate.Tem("@3004").text;
            // Cash equal to the cost counts as affordable. An affordable item shows the cost
            // through KMHelper.KM on the end_money sprite; otherwise the label shows a template
            // string on the end_video sprite and the ad flag is set. SetNativeSize resizes the
            // image to fit the new sprite.
            if (GameManager.getInstance().GetCashCount() >= UpgradeCostFR)
            {
                costLabel.text = KMHelper.KM(UpgradeCostFR);
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_money");
                cost2BgSprite.SetNativeSize();
            }
            else
            {
                LevelUpNeedAdsFR = true;
                costLabel.text = StringTemplate.Tem("@3010").text;
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_video");
                cost2BgSprite.SetNativeSize();
            }
        }
    }

    /// <summary>
    /// Same rules as RefreshFRItem, applied to the LR template, fields and child objects. The FR
    /// and T cash paths also call it, because a lower balance can switch this item from a cash
    /// price to the ad option.
    /// </summary>
    private void RefreshLRItem()
    {
        if (LRTemplate == null)
        {
            return;
        }
        LevelUpNeedAdsLR = false;

        IsTrialLR = GameManager.getInstance().TrialWeaponSlot == LRTemplate.Slot && GameManager.getInstance().TrialWeaponIndex == LRTemplate.Index;

        WeaponLevelLR = CarStuffsHelper.GetLevel(LRTemplate);
        Text levelLabel = YHUtils.FindGameObjectByName(ccLRItem, "LevelLabel").GetComponent<Text>();
        string[] upCost = LRTemplate.Weapon.UpgradeCost.Split(',');
        // Example: with five cost entries and a stored level of 5, the cost is the entry at index
        // 4; at level 6 the level exceeds the count and the item is max.
        IsMaxLevelLR = WeaponLevelLR > upCost.Length;
        levelLabel.text = IsMaxLevelLR ? StringTemplate.Tem("@3005").text : string.Format(StringTemplate.Tem("@3003").text, WeaponLevelLR);

        GameObject levelUpLayer = YHUtils.FindGameObjectByName(ccLRItem, "LevelUpLayer");
        Text maxLabel = YHUtils.FindGameObjectByName(ccLRItem, "MaxLabel").GetComponent<Text>();
        if (IsTrialLR)
        {
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            levelLabel.text = StringTemplate.Tem("@3005").text;
            maxLabel.text = StringTemplate.Tem("@3008").text;
        }
        else if (IsMaxLevelLR)
        {
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            maxLabel.text = StringTemplate.Tem("@3006").text;
        }
        else
        {
            levelUpLayer.SetActive(true);
            maxLabel.gameObject.SetActive(false);
            Text costLabel = YHUtils.FindGameObjectByName(levelUpLayer, "CostLabel").GetComponent<Text>();
            Text levelUpLabel = YHUtils.FindGameObjectByName(levelUpLayer, "LevelUpLabel").GetComponent<Text>();
            UpgradeCostLR = int.Parse(upCost[WeaponLevelLR - 1]);
            Image cost2BgSprite = YHUtils.FindGameObjectByName(levelUpLayer, "CostBg2").GetComponent<Image>();
            levelUpLabel.text = StringTemplate.Tem("@3004").text;
            // Compares against the balance at refresh time only; the click handler checks the
            // balance again, so a change between refresh and click affects only the label and
            // sprite shown.
            if (GameManager.getInstance().GetCashCount() >= UpgradeCostLR)
            {
                costLabel.text = KMHelper.KM(UpgradeCostLR);
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_money");
                cost2BgSprite.SetNativeSize();
            }
            else
            {
                LevelUpNeedAdsLR = true;
                costLabel.text = StringTemplate.Tem("@3010").text;
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_video");
                cost2BgSprite.SetNativeSize();
            }
        }
    }

    /// <summary>
    /// T counterpart of RefreshFRItem; the other two cash paths refresh it too, so after any cash
    /// upgrade all three items match the new balance.
    /// </summary>
    private void RefreshTItem()
    {
        if (TTemplate == null)
        {
            return;
        }
        LevelUpNeedAdsT = false;

        IsTrialT = GameManager.getInstance().TrialWeaponSlot == TTemplate.Slot && GameManager.getInstance().TrialWeaponIndex == TTemplate.Index;

        WeaponLevelT = CarStuffsHelper.GetLevel(TTemplate);
        Text levelLabel = YHUtils.FindGameObjectByName(ccTItem, "LevelLabel").GetComponent<Text>();
        string[] upCost = TTemplate.Weapon.UpgradeCost.Split(',');
        // A single cost entry allows exactly one paid step: level 1 pays that entry and level 2 is
        // max.
        IsMaxLevelT = WeaponLevelT > upCost.Length;
        levelLabel.text = IsMaxLevelT ? StringTemplate.Tem("@3005").text : string.Format(StringTemplate.Tem("@3003").text, WeaponLevelT);

        GameObject levelUpLayer = YHUtils.FindGameObjectByName(ccTItem, "LevelUpLayer");
        Text maxLabel = YHUtils.FindGameObjectByName(ccTItem, "MaxLabel").GetComponent<Text>();
        if (IsTrialT)
        {
            // Trial items hide the cost layer even when the stored level would allow another step.
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            levelLabel.text = StringTemplate.Tem("@3005").text;
            maxLabel.text = StringTemplate.Tem("@3008").text;
        }
        else if (IsMaxLevelT)
        {
            levelUpLayer.SetActive(false);
            maxLabel.gameObject.SetActive(true);
            maxLabel.text = StringTemplate.Tem("@3006").text;
        }
        else
        {
            levelUpLayer.SetActive(true);
            maxLabel.gameObject.SetActive(false);
            Text costLabel = YHUtils.FindGameObjectByName(levelUpLayer, "CostLabel").GetComponent<Text>();
            Text levelUpLabel = YHUtils.FindGameObjectByName(levelUpLayer, "LevelUpLabel").GetComponent<Text>();
            UpgradeCostT = int.Parse(upCost[WeaponLevelT - 1]);
            Image cost2BgSprite = YHUtils.FindGameObjectByName(levelUpLayer, "CostBg2").GetComponent<Image>();
            levelUpLabel.text = StringTemplate.Tem("@3004").text;
            if (GameManager.getInstance().GetCashCount() >= UpgradeCostT)
            {
                costLabel.text = KMHelper.KM(UpgradeCostT);
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_money");
                cost2BgSprite.SetNativeSize();
            }
            else
            {
                LevelUpNeedAdsT = true;
                costLabel.text = StringTemplate.Tem("@3010").text;
                cost2BgSprite.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Game, "end_video");
                cost2BgSprite.SetNativeSize();
            }
        }
    }

    /// <summary>
    /// Acts only on state cached by the last RefreshFRItem: a trial item ignores the click, a max
    /// item reports itself through MaxLevelCallback, and any other item either pays with cash or
    /// offers a rewarded ad.
    /// </summary>
    private void OnFRItemClicked()
    {
        if (!IsMaxLevelFR && !IsTrialFR)
        {
            // The balance is read again here instead of trusting LevelUpNeedAdsFR, so the choice
            // between cash and ad follows the current balance.
            if (GameManager.getInstance().GetCashCount() < UpgradeCostFR)
            {
                // All three items use the same ad tag. The click is tracked first, and the attempt
                // then reports success, interrupt or failed through TrackAdShowEnd.
                var adsTag = GameManager.eAdsTag.ad_reward_weapon_levelup;
                GameManager.getInstance().TrackAdButtonClick(adsTag);

                // Both the reward permission and ad availability must hold for the ad to be shown.
                var allowed = GameManager.getInstance().GetCanRewardAds(adsTag);

                // 广告可用 展示激励视频 提升武器等级
                if (GameApplication.Instance.IsIncentivizedAdAvailable() && allowed)
                {
                    GameManager.getInstance().TrackAdShow(adsTag);
                    // The upgrade happens inside the completion callback and only when it reports
                    // true. The tracked levels come from WeaponLevelFR, which still holds the
                    // level before the upgrade. No cash changes on this path, so the other two
                    // items are not refreshed.
                    GameApplication.Instance.ShowIncentivizedAd(b => 
                    {
                        if (b)
                        {
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                            GameManager.getInstance().TrackWeaponLevelUp("homePage", FRTemplate.Weapon.key, WeaponLevelFR, WeaponLevelFR + 1, "ads", 0);
                            UpgradeFRItem();

                        }
                        else
                        {
                            // A false result upgrades nothing and shows a tip.
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");
                            Tips.Show(StringTemplate.Tem("@10002").text);
                        }
                    },5f);
                    
                }
                else// 广告不可用
                {
                    // Reached when ads are unavailable or the tag is not allowed; both cases are
                    // tracked as failed.
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");
                    Tips.Show(StringTemplate.Tem("@10001").text);
                }
            }
            else
            {
                // Cash is deducted and the scene's currency display refreshed before the upgrade,
                // and the event records the level before the upgrade and the amount paid. Example:
                // cash 500 and cost 300 at level 2 leave 200 and record a step from 2 to 3.
                GameManager.getInstance().AddCashCount(-UpgradeCostFR, "UpgradeWeapon");
                mGameScene.RefreshCurrencyCount();
                GameManager.getInstance().TrackWeaponLevelUp("homePage", FRTemplate.Weapon.key, WeaponLevelFR, WeaponLevelFR + 1, "cash", UpgradeCostFR);
                UpgradeFRItem();
                // The other two items are refreshed because whether they are affordable depends on
                // the reduced balance; this item is refreshed inside UpgradeFRItem.
                RefreshLRItem();
                RefreshTItem();
            }
        }
        else if (IsMaxLevelFR && !IsTrialFR)
        {
            // Passes a fixed identifier for this item to the owner's callback.
            MaxLevelCallback.Invoke("WFR");
        }
    }

    /// <summary>
    /// Shared by the cash and ad paths: it stores one more level through CarStuffsHelper and reads
    /// it back in RefreshFRItem. It then raises the host's weapon levels and fires the level-up
    /// effect callback. Callers reach it only when the last refresh found the item neither max nor
    /// trial.
    /// </summary>
    private void UpgradeFRItem()
    {
        CarStuffsHelper.AddLevel(FRTemplate);
        RefreshFRItem();
        // One FR step raises two host weapon levels, front and rear.
        mHost.AddWeaponLevelFront();
        mHost.AddWeaponLevelRear();
        LevelUpEffCallback.Invoke();
    }

    /// <summary>
    /// Mirrors OnFRItemClicked for LR, reading UpgradeCostLR, IsMaxLevelLR and IsTrialLR as the
    /// last RefreshLRItem left them.
    /// </summary>
    private void OnLRItemClicked()
    {
        if (!IsMaxLevelLR && !IsTrialLR)
        {
            // The ad branch is taken only when the balance is strictly below the cost.
            if (GameManager.getInstance().GetCashCount() < UpgradeCostLR)
            {
                var adsTag = GameManager.eAdsTag.ad_reward_weapon_levelup;
                GameManager.getInstance().TrackAdButtonClick(adsTag);

                var allowed = GameManager.getInstance().GetCanRewardAds(adsTag);

                // 广告可用 展示激励视频 提升武器等级
                if (GameApplication.Instance.IsIncentivizedAdAvailable() && allowed)
                {
                    GameManager.getInstance().TrackAdShow(adsTag);
                    GameApplication.Instance.ShowIncentivizedAd(b =>
                    {
                        if (b)
                        {
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                            // Ad upgrades are tracked with the source "ads" and a cost of 0,
                            // unlike the "cash" event below, which records the amount paid.
                            GameManager.getInstance().TrackWeaponLevelUp("homePage", LRTemplate.Weapon.key, WeaponLevelLR, WeaponLevelLR + 1, "ads", 0);
                            UpgradeLRItem();
                        }
                        else
                        {
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");
                            Tips.Show(StringTemplate.Tem("@10002").text);
                        }
                    },5f);

                }
                else// 广告不可用
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");
                    Tips.Show(StringTemplate.Tem("@10001").text);
                }
            }
            else
            {
                // Same order as the FR cash path; after UpgradeLRItem the FR and T items are
                // refreshed against the new balance.
                GameManager.getInstance().AddCashCount(-UpgradeCostLR, "UpgradeWeapon");
                mGameScene.RefreshCurrencyCount();
                GameManager.getInstance().TrackWeaponLevelUp("homePage", LRTemplate.Weapon.key, WeaponLevelLR, WeaponLevelLR + 1, "cash", UpgradeCostLR);
                UpgradeLRItem();
                RefreshFRItem();
                RefreshTItem();
            }
        }
        else if (IsMaxLevelLR && !IsTrialLR)
        {
            // "WLR" identifies this item to MaxLevelCallback.
            MaxLevelCallback.Invoke("WLR");
        }
    }

    /// <summary>
    /// One LR step raises two host weapon levels, left and right.
    /// </summary>
    private void UpgradeLRItem()
    {
        CarStuffsHelper.AddLevel(LRTemplate);
        RefreshLRItem();
        mHost.AddWeaponLevelLeft();
        mHost.AddWeaponLevelRight();
        LevelUpEffCallback.Invoke();
    }

    /// <summary>
    /// T version of the click handler, driven by UpgradeCostT and the T flags from the last
    /// RefreshTItem.
    /// </summary>
    private void OnTItemClicked()
    {
        if (!IsMaxLevelT && !IsTrialT)
        {
            if (GameManager.getInstance().GetCashCount() < UpgradeCostT)
            {
                var adsTag = GameManager.eAdsTag.ad_reward_weapon_levelup;
                GameManager.getInstance().TrackAdButtonClick(adsTag);

                var allowed = GameManager.getInstance().GetCanRewardAds(adsTag);

                // 广告可用 展示激励视频 提升武器等级
                if (GameApplication.Instance.IsIncentivizedAdAvailable() && allowed)
                {
                    GameManager.getInstance().TrackAdShow(adsTag);
                    GameApplication.Instance.ShowIncentivizedAd(b =>
                    {
                        if (b)
                        {
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "success");
                            // The recorded step uses WeaponLevelT before UpgradeTItem raises it.
                            GameManager.getInstance().TrackWeaponLevelUp("homePage", TTemplate.Weapon.key, WeaponLevelT, WeaponLevelT + 1, "ads", 0);
                            UpgradeTItem();
                        }
                        else
                        {
                            GameManager.getInstance().TrackAdShowEnd(adsTag, "interrupt");
                            Tips.Show(StringTemplate.Tem("@10002").text);
                        }
                    },5f);

                }
                else// 广告不可用
                {
                    GameManager.getInstance().TrackAdShowEnd(adsTag, "failed");
                    Tips.Show(StringTemplate.Tem("@10001").text);
                }
            }
            else
            {
                // Cash path for T; the FR and LR items are refreshed afterward so their prices or
                // ad options match the new balance.
                GameManager.getInstance().AddCashCount(-UpgradeCostT, "UpgradeWeapon");
                mGameScene.RefreshCurrencyCount();
                GameManager.getInstance().TrackWeaponLevelUp("homePage", TTemplate.Weapon.key, WeaponLevelT, WeaponLevelT + 1, "cash", UpgradeCostT);
                UpgradeTItem();
                RefreshFRItem();
                RefreshLRItem();
            }
        }
        else if (IsMaxLevelT && !IsTrialT)
        {
            // "WT" identifies this item to MaxLevelCallback.
            MaxLevelCallback.Invoke("WT");
        }
    }

    /// <summary>
    /// Unlike the other two upgrade methods, a T step raises a single host weapon level, the top
    /// one.
    /// </summary>
    private void UpgradeTItem()
    {
        CarStuffsHelper.AddLevel(TTemplate);
        RefreshTItem();
        mHost.AddWeaponLevelTop();
        LevelUpEffCallback.Invoke();
    }

    /// <summary>
    /// Callbacks supplied to Create. LevelUpEffCallback runs after every upgrade from either path,
    /// and MaxLevelCallback receives WFR, WLR or WT when a max item is clicked. Both are invoked
    /// directly, so Create needs non-null delegates.
    /// </summary>
    private Action LevelUpEffCallback;
    private DelegateHelper.DelegateString MaxLevelCallback;
    /// <summary>
    /// Templates of the weapons in use, read in UpdatePanel; a null template hides its item and
    /// makes its Refresh method return early.
    /// </summary>
    private StoreTemplate FRTemplate;
    private StoreTemplate LRTemplate;
    private StoreTemplate TTemplate;
    /// <summary>
    /// Next-step costs parsed by the Refresh methods; they hold a current value only while their
    /// item is neither trial nor max.
    /// </summary>
    private int UpgradeCostFR;
    private int UpgradeCostLR;
    private int UpgradeCostT;

    /// <summary>
    /// Flags from the last refresh of each item, read by the click handlers; trial takes precedence
    /// over max both in the display and on click.
    /// </summary>
    private bool IsMaxLevelFR;
    private bool IsMaxLevelLR;
    private bool IsMaxLevelT;
    private bool IsTrialFR;
    private bool IsTrialLR;
    private bool IsTrialT;


    /// <summary>
    /// Public levels as CarStuffsHelper stored them at the last refresh, or 0 when UpdatePanel hid
    /// the item.
    /// </summary>
    public int WeaponLevelFR;
    public int WeaponLevelLR;
    public int WeaponLevelT;
    /// <summary>
    /// True when the last refresh found the balance below the next cost; UpdatePanel uses them to
    /// decide which buttons get StartTrackState.
    /// </summary>
    private bool LevelUpNeedAdsFR;
    private bool LevelUpNeedAdsLR;
    private bool LevelUpNeedAdsT;
}
