using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class GameScene : SceneBase
{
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
