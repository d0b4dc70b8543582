/*
 * Shows a popup for one weapon taken from a store template: its icon, intro text and one stat bar
 * for either HP or Power, plus a close button and a go-to-store button. Create builds a single
 * shared instance from a prefab, attaches this component, stores the parent, template and store
 * callback, then calls UpdatePanel to fill the weapon-specific widgets. Awake fills localized
 * static text and subscribes both buttons. It runs inside AddComponent on an active object, before
 * Create assigns the template, so it must not read mStoreTemplate. Either button sends the same
 * tracking event through EventClose, tagged with how the popup was closed, and then calls Hide.
 * The QuickAccess region caches lookups of named children and their components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Globalization;

/// <summary>
/// The component is added at runtime by Create and has no serialized fields, so every reference to
/// a child widget goes through the lazy getters below.
/// </summary>
public class NewWeaponLayer : PopupPanel {
	#region QuickAccess
	/// <summary>
	/// Each QuickAccess pair works the same way: a private cache field plus a public getter that
	/// fills it on first read. GameObject and Transform caches are tested with Unity's bool
	/// conversion, which is false both for null and for a destroyed object, so a destroyed
	/// reference is fetched again. The root entry needs no search because it is this component's
	/// own GameObject.
	/// </summary>
	GameObject mNewWeaponLayer;
	public GameObject ccNewWeaponLayer{
		get{
			if (!mNewWeaponLayer) {
				mNewWeaponLayer = this.gameObject;
			}
			return mNewWeaponLayer;
		}
	}
	Transform mNewWeaponLayerTransform;
	public Transform ccNewWeaponLayerTransform{
		get{
			if (!mNewWeaponLayerTransform) {
				mNewWeaponLayerTransform = ccNewWeaponLayer.transform;
			}
			return mNewWeaponLayerTransform;
		}
	}
	RectTransform mNewWeaponLayer_RectTransform;
	public RectTransform ccNewWeaponLayer_RectTransform{
		get{
			// Component caches use Unity's overloaded == null, which also treats a destroyed
			// component as null. GetComponent returns null when the object lacks that component,
			// so in that case the getter calls GetComponent again on every read and returns null
			// each time.
			if (mNewWeaponLayer_RectTransform == null) {
				mNewWeaponLayer_RectTransform = ccNewWeaponLayer.GetComponent<RectTransform> ();
			}
			return mNewWeaponLayer_RectTransform;
		}
	}
	CanvasRenderer mNewWeaponLayer_CanvasRenderer;
	public CanvasRenderer ccNewWeaponLayer_CanvasRenderer{
		get{
			if (mNewWeaponLayer_CanvasRenderer == null) {
				mNewWeaponLayer_CanvasRenderer = ccNewWeaponLayer.GetComponent<CanvasRenderer> ();
			}
			return mNewWeaponLayer_CanvasRenderer;
		}
	}
	Image mNewWeaponLayer_Image;
	public Image ccNewWeaponLayer_Image{
		get{
			if (mNewWeaponLayer_Image == null) {
				mNewWeaponLayer_Image = ccNewWeaponLayer.GetComponent<Image> ();
			}
			return mNewWeaponLayer_Image;
		}
	}
	CanvasGroup mNewWeaponLayer_CanvasGroup;
	public CanvasGroup ccNewWeaponLayer_CanvasGroup{
		get{
			if (mNewWeaponLayer_CanvasGroup == null) {
				mNewWeaponLayer_CanvasGroup = ccNewWeaponLayer.GetComponent<CanvasGroup> ();
			}
			return mNewWeaponLayer_CanvasGroup;
		}
	}
	/// <summary>
	/// The string passed to YHUtils must equal the child's name in the prefab. The search runs only
	/// while the cache is empty, so repeated reads after a successful lookup do no search.
	/// </summary>
	GameObject mBG;
	public GameObject ccBG{
		get{
			if (!mBG) {
				mBG = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "BG");
			}
			return mBG;
		}
	}
	Transform mBGTransform;
	/// <summary>
	/// Every Transform and component getter reads its GameObject getter first, so the first read of
	/// any of them also triggers the name search for that child.
	/// </summary>
	public Transform ccBGTransform{
		get{
			if (!mBGTransform) {
				mBGTransform = ccBG.transform;
			}
			return mBGTransform;
		}
	}
	RectTransform mBG_RectTransform;
	public RectTransform ccBG_RectTransform{
		get{
			if (mBG_RectTransform == null) {
				mBG_RectTransform = ccBG.GetComponent<RectTransform> ();
			}
			return mBG_RectTransform;
		}
	}
	CanvasRenderer mBG_CanvasRenderer;
	public CanvasRenderer ccBG_CanvasRenderer{
		get{
			if (mBG_CanvasRenderer == null) {
				mBG_CanvasRenderer = ccBG.GetComponent<CanvasRenderer> ();
			}
			return mBG_CanvasRenderer;
		}
	}
	Image mBG_Image;
	public Image ccBG_Image{
		get{
			if (mBG_Image == null) {
				mBG_Image = ccBG.GetComponent<Image> ();
			}
			return mBG_Image;
		}
	}
	GameObject mNode;
	public GameObject ccNode{
		get{
			if (!mNode) {
				mNode = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Node");
			}
			return mNode;
		}
	}
	Transform mNodeTransform;
	public Transform ccNodeTransform{
		get{
			if (!mNodeTransform) {
				mNodeTransform = ccNode.transform;
			}
			return mNodeTransform;
		}
	}
	RectTransform mNode_RectTransform;
	public RectTransform ccNode_RectTransform{
		get{
			if (mNode_RectTransform == null) {
				mNode_RectTransform = ccNode.GetComponent<RectTransform> ();
			}
			return mNode_RectTransform;
		}
	}
	CanvasRenderer mNode_CanvasRenderer;
	public CanvasRenderer ccNode_CanvasRenderer{
		get{
			if (mNode_CanvasRenderer == null) {
				mNode_CanvasRenderer = ccNode.GetComponent<CanvasRenderer> ();
			}
			return mNode_CanvasRenderer;
		}
	}
	Image mNode_Image;
	public Image ccNode_Image{
		get{
			if (mNode_Image == null) {
				mNode_Image = ccNode.GetComponent<Image> ();
			}
			return mNode_Image;
		}
	}
	GameObject mTitleLabel;
	public GameObject ccTitleLabel{
		get{
			if (!mTitleLabel) {
				mTitleLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "TitleLabel");
			}
			return mTitleLabel;
		}
	}
	Transform mTitleLabelTransform;
	public Transform ccTitleLabelTransform{
		get{
			if (!mTitleLabelTransform) {
				mTitleLabelTransform = ccTitleLabel.transform;
			}
			return mTitleLabelTransform;
		}
	}
	RectTransform mTitleLabel_RectTransform;
	public RectTransform ccTitleLabel_RectTransform{
		get{
			if (mTitleLabel_RectTransform == null) {
				mTitleLabel_RectTransform = ccTitleLabel.GetComponent<RectTransform> ();
			}
			return mTitleLabel_RectTransform;
		}
	}
	CanvasRenderer mTitleLabel_CanvasRenderer;
	public CanvasRenderer ccTitleLabel_CanvasRenderer{
		get{
			if (mTitleLabel_CanvasRenderer == null) {
				mTitleLabel_CanvasRenderer = ccTitleLabel.GetComponent<CanvasRenderer> ();
			}
			return mTitleLabel_CanvasRenderer;
		}
	}
	Text mTitleLabel_Text;
	/// <summary>
	/// Awake writes the localized title into this Text, and nothing else in this class changes it
	/// afterwards.
	/// </summary>
	public Text ccTitleLabel_Text{
		get{
			if (mTitleLabel_Text == null) {
				mTitleLabel_Text = ccTitleLabel.GetComponent<Text> ();
			}
			return mTitleLabel_Text;
		}
	}
	CanvasGroup mTitleLabel_CanvasGroup;
	public CanvasGroup ccTitleLabel_CanvasGroup{
		get{
			if (mTitleLabel_CanvasGroup == null) {
				mTitleLabel_CanvasGroup = ccTitleLabel.GetComponent<CanvasGroup> ();
			}
			return mTitleLabel_CanvasGroup;
		}
	}
	GameObject mLight;
	public GameObject ccLight{
		get{
			if (!mLight) {
				mLight = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Light");
			}
			return mLight;
		}
	}
	Transform mLightTransform;
	public Transform ccLightTransform{
		get{
			if (!mLightTransform) {
				mLightTransform = ccLight.transform;
			}
			return mLightTransform;
		}
	}
	RectTransform mLight_RectTransform;
	public RectTransform ccLight_RectTransform{
		get{
			if (mLight_RectTransform == null) {
				mLight_RectTransform = ccLight.GetComponent<RectTransform> ();
			}
			return mLight_RectTransform;
		}
	}
	CanvasRenderer mLight_CanvasRenderer;
	public CanvasRenderer ccLight_CanvasRenderer{
		get{
			if (mLight_CanvasRenderer == null) {
				mLight_CanvasRenderer = ccLight.GetComponent<CanvasRenderer> ();
			}
			return mLight_CanvasRenderer;
		}
	}
	Image mLight_Image;
	public Image ccLight_Image{
		get{
			if (mLight_Image == null) {
				mLight_Image = ccLight.GetComponent<Image> ();
			}
			return mLight_Image;
		}
	}
	DOTweenAnimation mLight_DOTweenAnimation;
	public DOTweenAnimation ccLight_DOTweenAnimation{
		get{
			if (mLight_DOTweenAnimation == null) {
				mLight_DOTweenAnimation = ccLight.GetComponent<DOTweenAnimation> ();
			}
			return mLight_DOTweenAnimation;
		}
	}
	GameObject mWeaponIcon;
	public GameObject ccWeaponIcon{
		get{
			if (!mWeaponIcon) {
				mWeaponIcon = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "WeaponIcon");
			}
			return mWeaponIcon;
		}
	}
	Transform mWeaponIconTransform;
	public Transform ccWeaponIconTransform{
		get{
			if (!mWeaponIconTransform) {
				mWeaponIconTransform = ccWeaponIcon.transform;
			}
			return mWeaponIconTransform;
		}
	}
	RectTransform mWeaponIcon_RectTransform;
	public RectTransform ccWeaponIcon_RectTransform{
		get{
			if (mWeaponIcon_RectTransform == null) {
				mWeaponIcon_RectTransform = ccWeaponIcon.GetComponent<RectTransform> ();
			}
			return mWeaponIcon_RectTransform;
		}
	}
	CanvasRenderer mWeaponIcon_CanvasRenderer;
	public CanvasRenderer ccWeaponIcon_CanvasRenderer{
		get{
			if (mWeaponIcon_CanvasRenderer == null) {
				mWeaponIcon_CanvasRenderer = ccWeaponIcon.GetComponent<CanvasRenderer> ();
			}
			return mWeaponIcon_CanvasRenderer;
		}
	}
	Image mWeaponIcon_Image;
	/// <summary>
	/// UpdatePanel replaces this Image's sprite with the weapon's gift icon. It then calls
	/// SetNativeSize, so the icon's size in the prefab is overwritten by the sprite's own pixel
	/// size.
	/// </summary>
	public Image ccWeaponIcon_Image{
		get{
			if (mWeaponIcon_Image == null) {
				mWeaponIcon_Image = ccWeaponIcon.GetComponent<Image> ();
			}
			return mWeaponIcon_Image;
		}
	}
	DOTweenAnimation mWeaponIcon_DOTweenAnimation;
	public DOTweenAnimation ccWeaponIcon_DOTweenAnimation{
		get{
			if (mWeaponIcon_DOTweenAnimation == null) {
				mWeaponIcon_DOTweenAnimation = ccWeaponIcon.GetComponent<DOTweenAnimation> ();
			}
			return mWeaponIcon_DOTweenAnimation;
		}
	}
	GameObject mCloseBtn;
	public GameObject ccCloseBtn{
		get{
			if (!mCloseBtn) {
				mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "CloseBtn");
			}
			return mCloseBtn;
		}
	}
	Transform mCloseBtnTransform;
	public Transform ccCloseBtnTransform{
		get{
			if (!mCloseBtnTransform) {
				mCloseBtnTransform = ccCloseBtn.transform;
			}
			return mCloseBtnTransform;
		}
	}
	RectTransform mCloseBtn_RectTransform;
	public RectTransform ccCloseBtn_RectTransform{
		get{
			if (mCloseBtn_RectTransform == null) {
				mCloseBtn_RectTransform = ccCloseBtn.GetComponent<RectTransform> ();
			}
			return mCloseBtn_RectTransform;
		}
	}
	CanvasRenderer mCloseBtn_CanvasRenderer;
	public CanvasRenderer ccCloseBtn_CanvasRenderer{
		get{
			if (mCloseBtn_CanvasRenderer == null) {
				mCloseBtn_CanvasRenderer = ccCloseBtn.GetComponent<CanvasRenderer> ();
			}
			return mCloseBtn_CanvasRenderer;
		}
	}
	Image mCloseBtn_Image;
	public Image ccCloseBtn_Image{
		get{
			if (mCloseBtn_Image == null) {
				mCloseBtn_Image = ccCloseBtn.GetComponent<Image> ();
			}
			return mCloseBtn_Image;
		}
	}
	CustomButton mCloseBtn_CustomButton;
	/// <summary>
	/// Awake subscribes OnCloseBtnClicked through this getter. The prefab's CloseBtn must therefore
	/// carry a CustomButton, or the += in Awake dereferences null.
	/// </summary>
	public CustomButton ccCloseBtn_CustomButton{
		get{
			if (mCloseBtn_CustomButton == null) {
				mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton> ();
			}
			return mCloseBtn_CustomButton;
		}
	}
	CanvasGroup mCloseBtn_CanvasGroup;
	public CanvasGroup ccCloseBtn_CanvasGroup{
		get{
			if (mCloseBtn_CanvasGroup == null) {
				mCloseBtn_CanvasGroup = ccCloseBtn.GetComponent<CanvasGroup> ();
			}
			return mCloseBtn_CanvasGroup;
		}
	}
	GameObject mIntroLayer;
	public GameObject ccIntroLayer{
		get{
			if (!mIntroLayer) {
				mIntroLayer = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "IntroLayer");
			}
			return mIntroLayer;
		}
	}
	Transform mIntroLayerTransform;
	public Transform ccIntroLayerTransform{
		get{
			if (!mIntroLayerTransform) {
				mIntroLayerTransform = ccIntroLayer.transform;
			}
			return mIntroLayerTransform;
		}
	}
	RectTransform mIntroLayer_RectTransform;
	public RectTransform ccIntroLayer_RectTransform{
		get{
			if (mIntroLayer_RectTransform == null) {
				mIntroLayer_RectTransform = ccIntroLayer.GetComponent<RectTransform> ();
			}
			return mIntroLayer_RectTransform;
		}
	}
	GameObject mIntroLabel;
	public GameObject ccIntroLabel{
		get{
			if (!mIntroLabel) {
				mIntroLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "IntroLabel");
			}
			return mIntroLabel;
		}
	}
	Transform mIntroLabelTransform;
	public Transform ccIntroLabelTransform{
		get{
			if (!mIntroLabelTransform) {
				mIntroLabelTransform = ccIntroLabel.transform;
			}
			return mIntroLabelTransform;
		}
	}
	RectTransform mIntroLabel_RectTransform;
	public RectTransform ccIntroLabel_RectTransform{
		get{
			if (mIntroLabel_RectTransform == null) {
				mIntroLabel_RectTransform = ccIntroLabel.GetComponent<RectTransform> ();
			}
			return mIntroLabel_RectTransform;
		}
	}
	CanvasRenderer mIntroLabel_CanvasRenderer;
	public CanvasRenderer ccIntroLabel_CanvasRenderer{
		get{
			if (mIntroLabel_CanvasRenderer == null) {
				mIntroLabel_CanvasRenderer = ccIntroLabel.GetComponent<CanvasRenderer> ();
			}
			return mIntroLabel_CanvasRenderer;
		}
	}
	Text mIntroLabel_Text;
	/// <summary>
	/// Awake sets this label to a fixed localized string. When Awake has already run, as it does
	/// inside AddComponent on an active object, UpdatePanel later replaces it with the weapon's own
	/// intro text.
	/// </summary>
	public Text ccIntroLabel_Text{
		get{
			if (mIntroLabel_Text == null) {
				mIntroLabel_Text = ccIntroLabel.GetComponent<Text> ();
			}
			return mIntroLabel_Text;
		}
	}
	CanvasGroup mIntroLabel_CanvasGroup;
	public CanvasGroup ccIntroLabel_CanvasGroup{
		get{
			if (mIntroLabel_CanvasGroup == null) {
				mIntroLabel_CanvasGroup = ccIntroLabel.GetComponent<CanvasGroup> ();
			}
			return mIntroLabel_CanvasGroup;
		}
	}
	GameObject mBarBG;
	public GameObject ccBarBG{
		get{
			if (!mBarBG) {
				mBarBG = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "BarBG");
			}
			return mBarBG;
		}
	}
	Transform mBarBGTransform;
	public Transform ccBarBGTransform{
		get{
			if (!mBarBGTransform) {
				mBarBGTransform = ccBarBG.transform;
			}
			return mBarBGTransform;
		}
	}
	RectTransform mBarBG_RectTransform;
	public RectTransform ccBarBG_RectTransform{
		get{
			if (mBarBG_RectTransform == null) {
				mBarBG_RectTransform = ccBarBG.GetComponent<RectTransform> ();
			}
			return mBarBG_RectTransform;
		}
	}
	CanvasRenderer mBarBG_CanvasRenderer;
	public CanvasRenderer ccBarBG_CanvasRenderer{
		get{
			if (mBarBG_CanvasRenderer == null) {
				mBarBG_CanvasRenderer = ccBarBG.GetComponent<CanvasRenderer> ();
			}
			return mBarBG_CanvasRenderer;
		}
	}
	Image mBarBG_Image;
	public Image ccBarBG_Image{
		get{
			if (mBarBG_Image == null) {
				mBarBG_Image = ccBarBG.GetComponent<Image> ();
			}
			return mBarBG_Image;
		}
	}
	GameObject mBarPro;
	public GameObject ccBarPro{
		get{
			if (!mBarPro) {
				mBarPro = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "BarPro");
			}
			return mBarPro;
		}
	}
	Transform mBarProTransform;
	public Transform ccBarProTransform{
		get{
			if (!mBarProTransform) {
				mBarProTransform = ccBarPro.transform;
			}
			return mBarProTransform;
		}
	}
	RectTransform mBarPro_RectTransform;
	public RectTransform ccBarPro_RectTransform{
		get{
			if (mBarPro_RectTransform == null) {
				mBarPro_RectTransform = ccBarPro.GetComponent<RectTransform> ();
			}
			return mBarPro_RectTransform;
		}
	}
	CanvasRenderer mBarPro_CanvasRenderer;
	public CanvasRenderer ccBarPro_CanvasRenderer{
		get{
			if (mBarPro_CanvasRenderer == null) {
				mBarPro_CanvasRenderer = ccBarPro.GetComponent<CanvasRenderer> ();
			}
			return mBarPro_CanvasRenderer;
		}
	}
	Image mBarPro_Image;
	/// <summary>
	/// UpdatePanel writes the stat ratio into this Image's fillAmount. The bar only shrinks visibly
	/// if the Image uses the Filled image type, and Unity clamps the value to the range 0 to 1.
	/// </summary>
	public Image ccBarPro_Image{
		get{
			if (mBarPro_Image == null) {
				mBarPro_Image = ccBarPro.GetComponent<Image> ();
			}
			return mBarPro_Image;
		}
	}
	GameObject mBarNameLabel;
	public GameObject ccBarNameLabel{
		get{
			if (!mBarNameLabel) {
				mBarNameLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "BarNameLabel");
			}
			return mBarNameLabel;
		}
	}
	Transform mBarNameLabelTransform;
	public Transform ccBarNameLabelTransform{
		get{
			if (!mBarNameLabelTransform) {
				mBarNameLabelTransform = ccBarNameLabel.transform;
			}
			return mBarNameLabelTransform;
		}
	}
	RectTransform mBarNameLabel_RectTransform;
	public RectTransform ccBarNameLabel_RectTransform{
		get{
			if (mBarNameLabel_RectTransform == null) {
				mBarNameLabel_RectTransform = ccBarNameLabel.GetComponent<RectTransform> ();
			}
			return mBarNameLabel_RectTransform;
		}
	}
	CanvasRenderer mBarNameLabel_CanvasRenderer;
	public CanvasRenderer ccBarNameLabel_CanvasRenderer{
		get{
			if (mBarNameLabel_CanvasRenderer == null) {
				mBarNameLabel_CanvasRenderer = ccBarNameLabel.GetComponent<CanvasRenderer> ();
			}
			return mBarNameLabel_CanvasRenderer;
		}
	}
	Text mBarNameLabel_Text;
	/// <summary>
	/// UpdatePanel fills this label with the HP or Power caption, chosen by the template's slot.
	/// </summary>
	public Text ccBarNameLabel_Text{
		get{
			if (mBarNameLabel_Text == null) {
				mBarNameLabel_Text = ccBarNameLabel.GetComponent<Text> ();
			}
			return mBarNameLabel_Text;
		}
	}
	CanvasGroup mBarNameLabel_CanvasGroup;
	public CanvasGroup ccBarNameLabel_CanvasGroup{
		get{
			if (mBarNameLabel_CanvasGroup == null) {
				mBarNameLabel_CanvasGroup = ccBarNameLabel.GetComponent<CanvasGroup> ();
			}
			return mBarNameLabel_CanvasGroup;
		}
	}
	GameObject mBarNumLabel;
	public GameObject ccBarNumLabel{
		get{
			if (!mBarNumLabel) {
				mBarNumLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "BarNumLabel");
			}
			return mBarNumLabel;
		}
	}
	Transform mBarNumLabelTransform;
	public Transform ccBarNumLabelTransform{
		get{
			if (!mBarNumLabelTransform) {
				mBarNumLabelTransform = ccBarNumLabel.transform;
			}
			return mBarNumLabelTransform;
		}
	}
	RectTransform mBarNumLabel_RectTransform;
	public RectTransform ccBarNumLabel_RectTransform{
		get{
			if (mBarNumLabel_RectTransform == null) {
				mBarNumLabel_RectTransform = ccBarNumLabel.GetComponent<RectTransform> ();
			}
			return mBarNumLabel_RectTransform;
		}
	}
	CanvasRenderer mBarNumLabel_CanvasRenderer;
	public CanvasRenderer ccBarNumLabel_CanvasRenderer{
		get{
			if (mBarNumLabel_CanvasRenderer == null) {
				mBarNumLabel_CanvasRenderer = ccBarNumLabel.GetComponent<CanvasRenderer> ();
			}
			return mBarNumLabel_CanvasRenderer;
		}
	}
	Text mBarNumLabel_Text;
	/// <summary>
	/// UpdatePanel fills this label with the raw stat value rounded to a whole number, not with the
	/// ratio the bar shows.
	/// </summary>
	public Text ccBarNumLabel_Text{
		get{
			if (mBarNumLabel_Text == null) {
				mBarNumLabel_Text = ccBarNumLabel.GetComponent<Text> ();
			}
			return mBarNumLabel_Text;
		}
	}
	CanvasGroup mBarNumLabel_CanvasGroup;
	public CanvasGroup ccBarNumLabel_CanvasGroup{
		get{
			if (mBarNumLabel_CanvasGroup == null) {
				mBarNumLabel_CanvasGroup = ccBarNumLabel.GetComponent<CanvasGroup> ();
			}
			return mBarNumLabel_CanvasGroup;
		}
	}
	GameObject mUpArrow;
	public GameObject ccUpArrow{
		get{
			if (!mUpArrow) {
				mUpArrow = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "UpArrow");
			}
			return mUpArrow;
		}
	}
	Transform mUpArrowTransform;
	public Transform ccUpArrowTransform{
		get{
			if (!mUpArrowTransform) {
				mUpArrowTransform = ccUpArrow.transform;
			}
			return mUpArrowTransform;
		}
	}
	RectTransform mUpArrow_RectTransform;
	public RectTransform ccUpArrow_RectTransform{
		get{
			if (mUpArrow_RectTransform == null) {
				mUpArrow_RectTransform = ccUpArrow.GetComponent<RectTransform> ();
			}
			return mUpArrow_RectTransform;
		}
	}
	CanvasRenderer mUpArrow_CanvasRenderer;
	public CanvasRenderer ccUpArrow_CanvasRenderer{
		get{
			if (mUpArrow_CanvasRenderer == null) {
				mUpArrow_CanvasRenderer = ccUpArrow.GetComponent<CanvasRenderer> ();
			}
			return mUpArrow_CanvasRenderer;
		}
	}
	Image mUpArrow_Image;
	public Image ccUpArrow_Image{
		get{
			if (mUpArrow_Image == null) {
				mUpArrow_Image = ccUpArrow.GetComponent<Image> ();
			}
			return mUpArrow_Image;
		}
	}
	GameObject mTag;
	public GameObject ccTag{
		get{
			if (!mTag) {
				mTag = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "Tag");
			}
			return mTag;
		}
	}
	Transform mTagTransform;
	public Transform ccTagTransform{
		get{
			if (!mTagTransform) {
				mTagTransform = ccTag.transform;
			}
			return mTagTransform;
		}
	}
	RectTransform mTag_RectTransform;
	public RectTransform ccTag_RectTransform{
		get{
			if (mTag_RectTransform == null) {
				mTag_RectTransform = ccTag.GetComponent<RectTransform> ();
			}
			return mTag_RectTransform;
		}
	}
	CanvasRenderer mTag_CanvasRenderer;
	public CanvasRenderer ccTag_CanvasRenderer{
		get{
			if (mTag_CanvasRenderer == null) {
				mTag_CanvasRenderer = ccTag.GetComponent<CanvasRenderer> ();
			}
			return mTag_CanvasRenderer;
		}
	}
	Image mTag_Image;
	public Image ccTag_Image{
		get{
			if (mTag_Image == null) {
				mTag_Image = ccTag.GetComponent<Image> ();
			}
			return mTag_Image;
		}
	}
	DOTweenAnimation mTag_DOTweenAnimation;
	public DOTweenAnimation ccTag_DOTweenAnimation{
		get{
			if (mTag_DOTweenAnimation == null) {
				mTag_DOTweenAnimation = ccTag.GetComponent<DOTweenAnimation> ();
			}
			return mTag_DOTweenAnimation;
		}
	}
	GameObject mTagLabel;
	public GameObject ccTagLabel{
		get{
			if (!mTagLabel) {
				mTagLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "TagLabel");
			}
			return mTagLabel;
		}
	}
	Transform mTagLabelTransform;
	public Transform ccTagLabelTransform{
		get{
			if (!mTagLabelTransform) {
				mTagLabelTransform = ccTagLabel.transform;
			}
			return mTagLabelTransform;
		}
	}
	RectTransform mTagLabel_RectTransform;
	public RectTransform ccTagLabel_RectTransform{
		get{
			if (mTagLabel_RectTransform == null) {
				mTagLabel_RectTransform = ccTagLabel.GetComponent<RectTransform> ();
			}
			return mTagLabel_RectTransform;
		}
	}
	CanvasRenderer mTagLabel_CanvasRenderer;
	public CanvasRenderer ccTagLabel_CanvasRenderer{
		get{
			if (mTagLabel_CanvasRenderer == null) {
				mTagLabel_CanvasRenderer = ccTagLabel.GetComponent<CanvasRenderer> ();
			}
			return mTagLabel_CanvasRenderer;
		}
	}
	Text mTagLabel_Text;
	public Text ccTagLabel_Text{
		get{
			if (mTagLabel_Text == null) {
				mTagLabel_Text = ccTagLabel.GetComponent<Text> ();
			}
			return mTagLabel_Text;
		}
	}
	Outline mTagLabel_Outline;
	public Outline ccTagLabel_Outline{
		get{
			if (mTagLabel_Outline == null) {
				mTagLabel_Outline = ccTagLabel.GetComponent<Outline> ();
			}
			return mTagLabel_Outline;
		}
	}
	GameObject mStoreBtn;
	public GameObject ccStoreBtn{
		get{
			if (!mStoreBtn) {
				mStoreBtn = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "StoreBtn");
			}
			return mStoreBtn;
		}
	}
	Transform mStoreBtnTransform;
	public Transform ccStoreBtnTransform{
		get{
			if (!mStoreBtnTransform) {
				mStoreBtnTransform = ccStoreBtn.transform;
			}
			return mStoreBtnTransform;
		}
	}
	RectTransform mStoreBtn_RectTransform;
	public RectTransform ccStoreBtn_RectTransform{
		get{
			if (mStoreBtn_RectTransform == null) {
				mStoreBtn_RectTransform = ccStoreBtn.GetComponent<RectTransform> ();
			}
			return mStoreBtn_RectTransform;
		}
	}
	CanvasRenderer mStoreBtn_CanvasRenderer;
	public CanvasRenderer ccStoreBtn_CanvasRenderer{
		get{
			if (mStoreBtn_CanvasRenderer == null) {
				mStoreBtn_CanvasRenderer = ccStoreBtn.GetComponent<CanvasRenderer> ();
			}
			return mStoreBtn_CanvasRenderer;
		}
	}
	Image mStoreBtn_Image;
	public Image ccStoreBtn_Image{
		get{
			if (mStoreBtn_Image == null) {
				mStoreBtn_Image = ccStoreBtn.GetComponent<Image> ();
			}
			return mStoreBtn_Image;
		}
	}
	CustomButton mStoreBtn_CustomButton;
	/// <summary>
	/// Awake subscribes OnStoreBtnClicked here, so the prefab's StoreBtn must carry a CustomButton.
	/// </summary>
	public CustomButton ccStoreBtn_CustomButton{
		get{
			if (mStoreBtn_CustomButton == null) {
				mStoreBtn_CustomButton = ccStoreBtn.GetComponent<CustomButton> ();
			}
			return mStoreBtn_CustomButton;
		}
	}
	CanvasGroup mStoreBtn_CanvasGroup;
	public CanvasGroup ccStoreBtn_CanvasGroup{
		get{
			if (mStoreBtn_CanvasGroup == null) {
				mStoreBtn_CanvasGroup = ccStoreBtn.GetComponent<CanvasGroup> ();
			}
			return mStoreBtn_CanvasGroup;
		}
	}
	GameObject mStoreBtnLabel;
	public GameObject ccStoreBtnLabel{
		get{
			if (!mStoreBtnLabel) {
				mStoreBtnLabel = YHUtils.FindGameObjectByNameInAllChildren (this.gameObject, "StoreBtnLabel");
			}
			return mStoreBtnLabel;
		}
	}
	Transform mStoreBtnLabelTransform;
	public Transform ccStoreBtnLabelTransform{
		get{
			if (!mStoreBtnLabelTransform) {
				mStoreBtnLabelTransform = ccStoreBtnLabel.transform;
			}
			return mStoreBtnLabelTransform;
		}
	}
	RectTransform mStoreBtnLabel_RectTransform;
	public RectTransform ccStoreBtnLabel_RectTransform{
		get{
			if (mStoreBtnLabel_RectTransform == null) {
				mStoreBtnLabel_RectTransform = ccStoreBtnLabel.GetComponent<RectTransform> ();
			}
			return mStoreBtnLabel_RectTransform;
		}
	}
	CanvasRenderer mStoreBtnLabel_CanvasRenderer;
	public CanvasRenderer ccStoreBtnLabel_CanvasRenderer{
		get{
			if (mStoreBtnLabel_CanvasRenderer == null) {
				mStoreBtnLabel_CanvasRenderer = ccStoreBtnLabel.GetComponent<CanvasRenderer> ();
			}
			return mStoreBtnLabel_CanvasRenderer;
		}
	}
	Text mStoreBtnLabel_Text;
	public Text ccStoreBtnLabel_Text{
		get{
			if (mStoreBtnLabel_Text == null) {
				mStoreBtnLabel_Text = ccStoreBtnLabel.GetComponent<Text> ();
			}
			return mStoreBtnLabel_Text;
		}
	}
	CanvasGroup mStoreBtnLabel_CanvasGroup;
	public CanvasGroup ccStoreBtnLabel_CanvasGroup{
		get{
			if (mStoreBtnLabel_CanvasGroup == null) {
				mStoreBtnLabel_CanvasGroup = ccStoreBtnLabel.GetComponent<CanvasGroup> ();
			}
			return mStoreBtnLabel_CanvasGroup;
		}
	}
	Outline mStoreBtnLabel_Outline;
	public Outline ccStoreBtnLabel_Outline{
		get{
			if (mStoreBtnLabel_Outline == null) {
				mStoreBtnLabel_Outline = ccStoreBtnLabel.GetComponent<Outline> ();
			}
			return mStoreBtnLabel_Outline;
		}
	}
	#endregion
	/// <summary>
	/// Holds the one shared popup. Create builds a new one only while this reads as null under
	/// Unity's overloaded check, which includes a destroyed instance.
	/// </summary>
	static NewWeaponLayer sInstance = null;
	/// <summary>
	/// Returns the shared popup and builds it on the first call. If an instance already exists, the
	/// given template and callback are ignored, and the caller gets the popup still showing the
	/// data from the call that built it.
	/// </summary>
	public static NewWeaponLayer Create(Transform parent, StoreTemplate t, Action storeCb) {
		if (sInstance == null) {
			// Awake runs inside AddComponent when the instantiated object is active, so at that
			// point the fields below are still unset. Awake therefore only does work that needs no
			// template.
			sInstance = YHUtils.Instantiate ("UI/Prefabs/GameScene/NewWeaponLayer", parent).AddComponent<NewWeaponLayer>();
			sInstance.mParent = parent;
			sInstance.mStoreTemplate = t;
			sInstance.mStoreBtnCallback = storeCb;
			// UpdatePanel must come after mStoreTemplate is assigned, because every line of it
			// reads the template.
			sInstance.UpdatePanel ();
		}
		return sInstance;
	}
	Transform mParent;
	/// <summary>
	/// This template is read by UpdatePanel for display and by EventClose for the tracked weapon
	/// key. Both assume it is non-null with a non-null Weapon.
	/// </summary>
	StoreTemplate mStoreTemplate;
	/// <summary>
	/// The store button invokes this callback with no null check, so Create's storeCb must not be
	/// null.
	/// </summary>
	Action mStoreBtnCallback;
	/// <summary>
	/// Unity calls this once per component, so the two button subscriptions are added only once.
	/// Localized text is filled first, and then the four fixed labels are set by key.
	/// </summary>
	void Awake() {
		foreach (Text label in GetComponentsInChildren<Text>()) {
			// A label whose GameObject name begins with "@" is treated as its own string key. For
			// example, a label named "@Foo" gets the text StringTemplate returns for "@Foo".
			if(label.name.StartsWith("@")) {
				label.text = StringTemplate.Tem(label.name).text;
			}
		}
		ccCloseBtn_CustomButton.onClick += OnCloseBtnClicked;
		ccStoreBtn_CustomButton.onClick += OnStoreBtnClicked;
		// These four assignments run after the prefix loop, so they win over any text that loop
		// gave the same labels.
		ccTitleLabel_Text.text = StringTemplate.Tem ("@Trial2Pop01").text;
		ccTagLabel_Text.text = StringTemplate.Tem ("@Trial2Pop02").text;
		ccIntroLabel_Text.text = StringTemplate.Tem ("@Trial2Pop03").text;
		ccStoreBtnLabel_Text.text = StringTemplate.Tem ("@Trial2Pop04").text;
	}

	/// <summary>
	/// Fills the weapon-specific widgets from mStoreTemplate. It is called only from Create, after
	/// the template is set.
	/// </summary>
	void UpdatePanel() {
		ccWeaponIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icons, mStoreTemplate.Weapon.GiftIcon);
		ccWeaponIcon_Image.SetNativeSize ();
		// Slot 0 selects the HP stat and any other slot selects Power. The same flag picks the
		// global maximum, the weapon's value list and the caption key, so all three always
		// describe the same stat.
		bool isHP = mStoreTemplate.Slot == 0;
		// The global cap for the chosen stat becomes the bar's denominator.
		float max = GlobalTemplate.Tem (isHP ? "AttributeMaxHP" : "AttributeMaxPower").value;
		// The weapon's stat is stored as a comma-separated string, and only its last entry is
		// shown, via GetMaxFloat.
		float current = isHP ? GetMaxFloat(mStoreTemplate.Weapon.HP) : GetMaxFloat(mStoreTemplate.Weapon.Power);
		ccIntroLabel_Text.text = StringTemplate.Tem (mStoreTemplate.Weapon.Intro).text;
		// F0 rounds to a whole number: 249.6 is shown as "250".
		ccBarNumLabel_Text.text = string.Format("{0:F0}", current);
		// Example: with max 500 and current 250 the bar is half full (0.5). A value above max
		// gives a ratio over 1, which the Image clamps to a full bar.
		ccBarPro_Image.fillAmount = current / max;
		ccBarNameLabel_Text.text = StringTemplate.Tem(isHP ? "@2008" : "@2007").text;
	}

	/// <summary>
	/// Returns the last comma-separated entry of str as a float. For example, "10,20,35.5" splits
	/// into three parts and yields 35.5. A string with no comma is parsed whole, so "80" yields 80.
	/// A trailing comma leaves an empty last part, and float.Parse throws FormatException on it.
	/// </summary>
	float GetMaxFloat(string str) {
		string[] subs = str.Split (',');
		// Parsing uses the invariant culture, so "." is always the decimal mark. This way "35.5"
		// reads the same on a device whose locale writes decimals with a comma.
		return float.Parse (subs [subs.Length - 1], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The event is tracked with way "close" before Hide, while the template is still in hand.
	/// </summary>
	void OnCloseBtnClicked() {
		EventClose ("close");
		Hide ();
	}

	/// <summary>
	/// Order: track the "gotoStore" event, run the caller's store callback, then Hide. If the
	/// callback throws, Hide is not reached and the popup stays.
	/// </summary>
	void OnStoreBtnClicked() {
		EventClose ("gotoStore");
		mStoreBtnCallback();
		Hide ();
	}

	/// <summary>
	/// Builds the tracking payload, which pairs the weapon's key with how the popup was dismissed
	/// ("close" or "gotoStore"). It is sent through GameManager under one event name for both
	/// buttons.
	/// </summary>
	void EventClose(string way) {
		Dictionary<string, object> args = new Dictionary<string, object> ();
		args ["key"] = mStoreTemplate.Weapon.key;
		args ["way"] = way;
		// Both dismiss paths share this event name, so the "way" entry is the only thing that
		// tells them apart in the tracked data.
		GameManager.getInstance().Track ("UEvent_NewWeaponClose", args, null);
	}
}
