/*
 * Plays the startup splash sequence and then hands control back to the caller through a stored
 * callback. Show resets the att node and health-tip text, then runs a DOTween timeline for the
 * logo. When that finishes, the chain moves through DoActionHealthTip and DoActionByRemote.
 * Depending on channel, app tag and remote flags, it ends in one of three ways: calling the
 * callback directly, handing it to GameApplication's tracking-authorization request, or first
 * showing the att node. That node leads to the same request either on click or after a countdown.
 * Child objects are reached through lazily cached getters.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;

public class SplashNode : MonoBehaviour
{
	/// <summary>
	/// Each cc getter looks its object or component up on first use and caches it. Both the
	/// `!field` and `== null` checks use Unity's overloaded null test, so a destroyed object is
	/// looked up again. Child objects are matched by exact name under this object, so renaming a
	/// child in the prefab breaks the matching getter.
	/// </summary>
	private GameObject mSplashNode = null;	public GameObject ccSplashNode {get{if(!mSplashNode){mSplashNode = gameObject;}return mSplashNode;}}
	private Transform mSplashNodeTransform = null;	public Transform ccSplashNodeTransform{get{if(!mSplashNodeTransform){mSplashNodeTransform = ccSplashNode.transform;}return mSplashNodeTransform;}}

	private Transform mSplashNode_Transform = null;	public Transform ccSplashNode_Transform {get{if(mSplashNode_Transform == null){mSplashNode_Transform = ccSplashNode.GetComponent<Transform>();}return mSplashNode_Transform;}}
	private SplashNode mSplashNode_SplashNode = null;	public SplashNode ccSplashNode_SplashNode {get{if(mSplashNode_SplashNode == null){mSplashNode_SplashNode = ccSplashNode.GetComponent<SplashNode>();}return mSplashNode_SplashNode;}}

	private GameObject mCamera = null;	public GameObject ccCamera {get{if(!mCamera){mCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"Camera");}return mCamera;}}
	private Transform mCameraTransform = null;	public Transform ccCameraTransform{get{if(!mCameraTransform){mCameraTransform = ccCamera.transform;}return mCameraTransform;}}

	private Transform mCamera_Transform = null;	public Transform ccCamera_Transform {get{if(mCamera_Transform == null){mCamera_Transform = ccCamera.GetComponent<Transform>();}return mCamera_Transform;}}
	private Camera mCamera_Camera = null;	public Camera ccCamera_Camera {get{if(mCamera_Camera == null){mCamera_Camera = ccCamera.GetComponent<Camera>();}return mCamera_Camera;}}

	private GameObject mCanvas = null;	public GameObject ccCanvas {get{if(!mCanvas){mCanvas = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"Canvas");}return mCanvas;}}
	private Transform mCanvasTransform = null;	public Transform ccCanvasTransform{get{if(!mCanvasTransform){mCanvasTransform = ccCanvas.transform;}return mCanvasTransform;}}

	private RectTransform mCanvas_RectTransform = null;	public RectTransform ccCanvas_RectTransform {get{if(mCanvas_RectTransform == null){mCanvas_RectTransform = ccCanvas.GetComponent<RectTransform>();}return mCanvas_RectTransform;}}
	private Canvas mCanvas_Canvas = null;	public Canvas ccCanvas_Canvas {get{if(mCanvas_Canvas == null){mCanvas_Canvas = ccCanvas.GetComponent<Canvas>();}return mCanvas_Canvas;}}
	private CanvasScaler mCanvas_CanvasScaler = null;	public CanvasScaler ccCanvas_CanvasScaler {get{if(mCanvas_CanvasScaler == null){mCanvas_CanvasScaler = ccCanvas.GetComponent<CanvasScaler>();}return mCanvas_CanvasScaler;}}
	private GraphicRaycaster mCanvas_GraphicRaycaster = null;	public GraphicRaycaster ccCanvas_GraphicRaycaster {get{if(mCanvas_GraphicRaycaster == null){mCanvas_GraphicRaycaster = ccCanvas.GetComponent<GraphicRaycaster>();}return mCanvas_GraphicRaycaster;}}

	private GameObject mlogoNode = null;	public GameObject cclogoNode {get{if(!mlogoNode){mlogoNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"logoNode");}return mlogoNode;}}
	private Transform mlogoNodeTransform = null;	public Transform cclogoNodeTransform{get{if(!mlogoNodeTransform){mlogoNodeTransform = cclogoNode.transform;}return mlogoNodeTransform;}}

	private RectTransform mlogoNode_RectTransform = null;	public RectTransform cclogoNode_RectTransform {get{if(mlogoNode_RectTransform == null){mlogoNode_RectTransform = cclogoNode.GetComponent<RectTransform>();}return mlogoNode_RectTransform;}}
	private CanvasGroup mlogoNode_CanvasGroup = null;	public CanvasGroup cclogoNode_CanvasGroup {get{if(mlogoNode_CanvasGroup == null){mlogoNode_CanvasGroup = cclogoNode.GetComponent<CanvasGroup>();}return mlogoNode_CanvasGroup;}}

	private GameObject mhelloGamesLogo = null;	public GameObject cchelloGamesLogo {get{if(!mhelloGamesLogo){mhelloGamesLogo = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"helloGamesLogo");}return mhelloGamesLogo;}}
	private Transform mhelloGamesLogoTransform = null;	public Transform cchelloGamesLogoTransform{get{if(!mhelloGamesLogoTransform){mhelloGamesLogoTransform = cchelloGamesLogo.transform;}return mhelloGamesLogoTransform;}}

	private RectTransform mhelloGamesLogo_RectTransform = null;	public RectTransform cchelloGamesLogo_RectTransform {get{if(mhelloGamesLogo_RectTransform == null){mhelloGamesLogo_RectTransform = cchelloGamesLogo.GetComponent<RectTransform>();}return mhelloGamesLogo_RectTransform;}}
	private CanvasRenderer mhelloGamesLogo_CanvasRenderer = null;	public CanvasRenderer cchelloGamesLogo_CanvasRenderer {get{if(mhelloGamesLogo_CanvasRenderer == null){mhelloGamesLogo_CanvasRenderer = cchelloGamesLogo.GetComponent<CanvasRenderer>();}return mhelloGamesLogo_CanvasRenderer;}}
	private Image mhelloGamesLogo_Image = null;	public Image cchelloGamesLogo_Image {get{if(mhelloGamesLogo_Image == null){mhelloGamesLogo_Image = cchelloGamesLogo.GetComponent<Image>();}return mhelloGamesLogo_Image;}}

	private GameObject mattNode = null;	public GameObject ccattNode {get{if(!mattNode){mattNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"attNode");}return mattNode;}}
	private Transform mattNodeTransform = null;	public Transform ccattNodeTransform{get{if(!mattNodeTransform){mattNodeTransform = ccattNode.transform;}return mattNodeTransform;}}

	private RectTransform mattNode_RectTransform = null;	public RectTransform ccattNode_RectTransform {get{if(mattNode_RectTransform == null){mattNode_RectTransform = ccattNode.GetComponent<RectTransform>();}return mattNode_RectTransform;}}
	private CanvasGroup mattNode_CanvasGroup = null;	public CanvasGroup ccattNode_CanvasGroup {get{if(mattNode_CanvasGroup == null){mattNode_CanvasGroup = ccattNode.GetComponent<CanvasGroup>();}return mattNode_CanvasGroup;}}
	private CanvasRenderer mattNode_CanvasRenderer = null;	public CanvasRenderer ccattNode_CanvasRenderer {get{if(mattNode_CanvasRenderer == null){mattNode_CanvasRenderer = ccattNode.GetComponent<CanvasRenderer>();}return mattNode_CanvasRenderer;}}
	private CustomButton mattNode_CustomButton = null;	public CustomButton ccattNode_CustomButton {get{if(mattNode_CustomButton == null){mattNode_CustomButton = ccattNode.GetComponent<CustomButton>();}return mattNode_CustomButton;}}
	private Image mattNode_Image = null;	public Image ccattNode_Image {get{if(mattNode_Image == null){mattNode_Image = ccattNode.GetComponent<Image>();}return mattNode_Image;}}

	private GameObject mattImg = null;	public GameObject ccattImg {get{if(!mattImg){mattImg = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"attImg");}return mattImg;}}
	private Transform mattImgTransform = null;	public Transform ccattImgTransform{get{if(!mattImgTransform){mattImgTransform = ccattImg.transform;}return mattImgTransform;}}

	private RectTransform mattImg_RectTransform = null;	public RectTransform ccattImg_RectTransform {get{if(mattImg_RectTransform == null){mattImg_RectTransform = ccattImg.GetComponent<RectTransform>();}return mattImg_RectTransform;}}
	private CanvasRenderer mattImg_CanvasRenderer = null;	public CanvasRenderer ccattImg_CanvasRenderer {get{if(mattImg_CanvasRenderer == null){mattImg_CanvasRenderer = ccattImg.GetComponent<CanvasRenderer>();}return mattImg_CanvasRenderer;}}
	private Image mattImg_Image = null;	public Image ccattImg_Image {get{if(mattImg_Image == null){mattImg_Image = ccattImg.GetComponent<Image>();}return mattImg_Image;}}

	private GameObject mattText = null;	public GameObject ccattText {get{if(!mattText){mattText = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"attText");}return mattText;}}
	private Transform mattTextTransform = null;	public Transform ccattTextTransform{get{if(!mattTextTransform){mattTextTransform = ccattText.transform;}return mattTextTransform;}}

	private RectTransform mattText_RectTransform = null;	public RectTransform ccattText_RectTransform {get{if(mattText_RectTransform == null){mattText_RectTransform = ccattText.GetComponent<RectTransform>();}return mattText_RectTransform;}}
	private CanvasRenderer mattText_CanvasRenderer = null;	public CanvasRenderer ccattText_CanvasRenderer {get{if(mattText_CanvasRenderer == null){mattText_CanvasRenderer = ccattText.GetComponent<CanvasRenderer>();}return mattText_CanvasRenderer;}}
	private Text mattText_Text = null;	public Text ccattText_Text {get{if(mattText_Text == null){mattText_Text = ccattText.GetComponent<Text>();}return mattText_Text;}}

	private GameObject mhealthTips = null;	public GameObject cchealthTips {get{if(!mhealthTips){mhealthTips = YHUtils.FindGameObjectByNameInAllChildren(gameObject,"healthTips");}return mhealthTips;}}
	private Transform mhealthTipsTransform = null;	public Transform cchealthTipsTransform{get{if(!mhealthTipsTransform){mhealthTipsTransform = cchealthTips.transform;}return mhealthTipsTransform;}}

	private RectTransform mhealthTips_RectTransform = null;	public RectTransform cchealthTips_RectTransform {get{if(mhealthTips_RectTransform == null){mhealthTips_RectTransform = cchealthTips.GetComponent<RectTransform>();}return mhealthTips_RectTransform;}}
	private CanvasRenderer mhealthTips_CanvasRenderer = null;	public CanvasRenderer cchealthTips_CanvasRenderer {get{if(mhealthTips_CanvasRenderer == null){mhealthTips_CanvasRenderer = cchealthTips.GetComponent<CanvasRenderer>();}return mhealthTips_CanvasRenderer;}}
	private Text mhealthTips_Text = null;	public Text cchealthTips_Text {get{if(mhealthTips_Text == null){mhealthTips_Text = cchealthTips.GetComponent<Text>();}return mhealthTips_Text;}}

    /// <summary>
    /// Set by Show and invoked at the end of whichever branch finishes the flow, either directly or
    /// by passing it to the authorization request.
    /// </summary>
    Action GotoGameSceneCallback;

    /// <summary>
    /// Seconds the sequence waits after starting the logo tweens before fading the logo out. The
    /// 3-second scale tween is started independently and does not read this value.
    /// </summary>
    private float SplashActionTime = 3f;
    /// <summary>
    /// Seconds the att node stays fully visible before OnAttNodeClicked fires by itself.
    /// </summary>
    private float CountDownTime = 3f;

    /// <summary>
    /// Entry point: stores the callback and starts the timeline; everything after it is driven by
    /// tween completions and Invoke.
    /// </summary>
    public void Show(Action callback)
    {
        GotoGameSceneCallback = callback;
        //logo 动画
        ccattNode.SetActive(false);
        ccattNode_CanvasGroup.alpha = 0f;
        ccattNode_CustomButton.setEnable(false);
        ccattNode_CustomButton.onClick += OnAttNodeClicked;

        // The label text comes from a StringTemplate lookup by key rather than from the prefab.
        ccattText_Text.text = StringTemplate.Tem("@30018").text;

        cchealthTips.SetActive(true);
        // The tip stays active but with alpha 0, so the later DOFade starts from invisible.
        cchealthTips_Text.color = new Color(1f, 1f, 1f, 0f);

        // Timeline: at t=0 the scale runs to 1.06 over 3s and the logo fades in from 0.3s to 0.6s.
        // At t=3.0 the logo fades out over 0.3s. At t=3.3 DoActionHealthTip runs.
        DOTween.Sequence()
        .AppendCallback(()=> 
        {
            // AppendCallback fires instantly, so these tweens run alongside the following interval
            // rather than extending the sequence.
            cclogoNodeTransform.DOScale(1.06f, 3f);
            cclogoNode_CanvasGroup.DOFade(1f, 0.3f).SetDelay(0.3f);
        })
        .AppendInterval(SplashActionTime)
        .AppendCallback(()=> 
        {
            cclogoNode_CanvasGroup.DOFade(0f, 0.3f);
        })
        .AppendInterval(0.3f)
        .AppendCallback(DoActionHealthTip);
    }

    /// <summary>
    /// Shows the health tip only for a fixed set of channel values and two app tag strings;
    /// otherwise it goes straight to DoActionByRemote.
    /// </summary>
    void DoActionHealthTip()
    {
        YHApplication.Channel channel = GameApplication.Instance.channel;
        string appTag =  GameApplication.Instance.appTag;
        var needsHealthTips = channel == YHApplication.Channel.android_xiaomi || channel == YHApplication.Channel.android_vivo || channel == YHApplication.Channel.android_oppo || appTag == "GU_an_hykb" || appTag == "GU_an_4399";
        if (needsHealthTips)
        {
            
                cchealthTips_Text.DOFade(1f,0.3f).SetDelay(0.3f);
                // A zero-length fade to the already reached alpha with a 2s delay acts as a timer.
                // The tip fades in from 0.3s to 0.6s, stays until 2s, and then DoActionByRemote
                // runs.
                cchealthTips_Text.DOFade(1f, 0f).SetDelay(2f).OnComplete(()=> {
                    DoActionByRemote();
                });

         
        }
        else
        {
            DoActionByRemote();
        }
    }

    /// <summary>
    /// Picks the last step from two remote flags, each falling back to GameManager's default for
    /// the same key when no remote value is used.
    /// </summary>
    void DoActionByRemote()
    {
            var isAttDialog = GameApplication.Instance.GetRemoteBool("attDialogState", GameManager.getInstance().GetDefaultBool("attDialogState"));
        var isAttImage = GameApplication.Instance.GetRemoteBool("attPictureState", GameManager.getInstance().GetDefaultBool("attPictureState"));

        // When this returns false, no dialog or image is shown and the flow ends at once in the
        // callback.
        if (GameApplication.Instance.NeedRequestAppTrackingTransparencyAuthorization(isAttDialog))
        {
            if (isAttImage)
            {
                // The att node fades in over 0.5s. Only after that is the button enabled and the
                // CountDownTime auto-advance scheduled, so the user can act on it before the timer
                // runs out.
                ccattNode.SetActive(true);
                ccattNode_CanvasGroup.DOFade(1f, 0.5f).OnComplete(() =>
                {
                    // Invoke and CancelInvoke look the method up by its string name, so renaming
                    // OnAttNodeClicked silently breaks both.
                    Invoke("OnAttNodeClicked", CountDownTime);
                    ccattNode_CustomButton.setEnable(true);
                });
            }
            else
            {
                // With the image flag off, the request is made immediately without showing the att
                // node.
                PopAttDialog();
            }
        }
        else
        {
            GotoGameSceneCallback();
        }
    }

    /// <summary>
    /// Passes the stored callback on, so the flow continues only when the authorization request
    /// invokes it.
    /// </summary>
    void PopAttDialog()
    {
        GameApplication.Instance.RequestAppTrackingTransparencyAuthorization(GotoGameSceneCallback);
    }

    void OnAttNodeClicked()
    {
        // Cancels the pending timed call, so a manual click does not trigger a second request when
        // the countdown ends.
        CancelInvoke("OnAttNodeClicked");
        PopAttDialog();
    }
}
