using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

// THIS FILE IS AUTO GENERATED //
public partial class CarScene : SceneBase
{

    //LRScrollView | ScrollRectSwapperGrid
    public UnityEngine.UI.Image ccLRScrollView_Image {
	    get {
		    if(mLRScrollView_Image == null)
		    {
			    mLRScrollView_Image = this.ccLRScrollView.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mLRScrollView_Image;
	    } 
    }

    public UnityEngine.UI.Mask ccLRScrollView_Mask {
	    get {
		    if(mLRScrollView_Mask == null)
		    {
			    mLRScrollView_Mask = this.ccLRScrollView.GetComponent<UnityEngine.UI.Mask>();
		    }
		    return mLRScrollView_Mask;
	    } 
    }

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
	    get {
		    if(!mLRContent)
		    {
			    mLRContent = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "LRContent");
		    }
		    return mLRContent;
	    } 
    }

    public UnityEngine.Transform ccLRContentTransform { 
	    get {
		    if(!mLRContentTransform)
		    {
			    mLRContentTransform = this.ccLRContent.transform;
		    }
		    return mLRContentTransform;
	    } 
    }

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
	    get {
		    if(!mTScrollLayer)
		    {
			    mTScrollLayer = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TScrollLayer");
		    }
		    return mTScrollLayer;
	    } 
    }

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

    public UnityEngine.UI.Image ccTScrollView_Image {
	    get {
		    if(mTScrollView_Image == null)
		    {
			    mTScrollView_Image = this.ccTScrollView.GetComponent<UnityEngine.UI.Image>();
		    }
		    return mTScrollView_Image;
	    } 
    }

    public UnityEngine.UI.Mask ccTScrollView_Mask {
	    get {
		    if(mTScrollView_Mask == null)
		    {
			    mTScrollView_Mask = this.ccTScrollView.GetComponent<UnityEngine.UI.Mask>();
		    }
		    return mTScrollView_Mask;
	    } 
    }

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

    public CustomButton ccCDiamondBtn_CustomButton {
	    get {
		    if(mCDiamondBtn_CustomButton == null)
		    {
			    mCDiamondBtn_CustomButton = this.ccCDiamondBtn.GetComponent<CustomButton>();
		    }
		    return mCDiamondBtn_CustomButton;
	    } 
    }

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

    public CustomButton ccCAdsBtn_CustomButton {
	    get {
		    if(mCAdsBtn_CustomButton == null)
		    {
			    mCAdsBtn_CustomButton = this.ccCAdsBtn.GetComponent<CustomButton>();
		    }
		    return mCAdsBtn_CustomButton;
	    } 
    }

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
	    get {
		    if(!mTrialLabel)
		    {
			    mTrialLabel = YHUtils.FindGameObjectByNameInAllChildren(this.gameObject, "TrialLabel");
		    }
		    return mTrialLabel;
	    } 
    }
}
