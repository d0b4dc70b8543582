using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏主场景
/// </summary>
public partial class GameScene : SceneBase
{
    #region Pro.Component Property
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
