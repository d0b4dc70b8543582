/*
 * Shows a short floating text message that fades in, drifts up, fades out and destroys itself. The
 * static Show creates the instance from a prefab under the root canvas and keeps it in sLastTips.
 * Only one tip exists at a time: further calls return without effect while it lives. OnDestroy
 * clears the static slot so the next message can appear.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{

    /// <summary>
    /// Same lazy cached lookups as elsewhere: each cc getter finds its child or component by name
    /// on first use and re-queries it if it was destroyed.
    /// </summary>
    private GameObject mTips = null; public GameObject ccTips { get { if (!mTips) { mTips = gameObject; } return mTips; } }
    private Transform mTipsTransform = null; public Transform ccTipsTransform { get { if (!mTipsTransform) { mTipsTransform = ccTips.transform; } return mTipsTransform; } }
    private RectTransform mTips_RectTransform = null; public RectTransform ccTips_RectTransform { get { if (mTips_RectTransform == null) { mTips_RectTransform = ccTips.GetComponent<RectTransform>(); } return mTips_RectTransform; } }
    private CanvasRenderer mTips_CanvasRenderer = null; public CanvasRenderer ccTips_CanvasRenderer { get { if (mTips_CanvasRenderer == null) { mTips_CanvasRenderer = ccTips.GetComponent<CanvasRenderer>(); } return mTips_CanvasRenderer; } }
    private CanvasGroup mTips_CanvasGroup = null; public CanvasGroup ccTips_CanvasGroup { get { if (mTips_CanvasGroup == null) { mTips_CanvasGroup = ccTips.GetComponent<CanvasGroup>(); } return mTips_CanvasGroup; } }
    private Canvas mTips_Canvas = null; public Canvas ccTips_Canvas { get { if (mTips_Canvas == null) { mTips_Canvas = ccTips.GetComponent<Canvas>(); } return mTips_Canvas; } }

    private GameObject mBG1 = null; public GameObject ccBG1 { get { if (!mBG1) { mBG1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG1"); } return mBG1; } }
    private Transform mBG1Transform = null; public Transform ccBG1Transform { get { if (!mBG1Transform) { mBG1Transform = ccBG1.transform; } return mBG1Transform; } }
    private RectTransform mBG1_RectTransform = null; public RectTransform ccBG1_RectTransform { get { if (mBG1_RectTransform == null) { mBG1_RectTransform = ccBG1.GetComponent<RectTransform>(); } return mBG1_RectTransform; } }
    private CanvasRenderer mBG1_CanvasRenderer = null; public CanvasRenderer ccBG1_CanvasRenderer { get { if (mBG1_CanvasRenderer == null) { mBG1_CanvasRenderer = ccBG1.GetComponent<CanvasRenderer>(); } return mBG1_CanvasRenderer; } }
    private Image mBG1_Image = null; public Image ccBG1_Image { get { if (mBG1_Image == null) { mBG1_Image = ccBG1.GetComponent<Image>(); } return mBG1_Image; } }

    private GameObject mBG2 = null; public GameObject ccBG2 { get { if (!mBG2) { mBG2 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG2"); } return mBG2; } }
    private Transform mBG2Transform = null; public Transform ccBG2Transform { get { if (!mBG2Transform) { mBG2Transform = ccBG2.transform; } return mBG2Transform; } }
    private RectTransform mBG2_RectTransform = null; public RectTransform ccBG2_RectTransform { get { if (mBG2_RectTransform == null) { mBG2_RectTransform = ccBG2.GetComponent<RectTransform>(); } return mBG2_RectTransform; } }
    private CanvasRenderer mBG2_CanvasRenderer = null; public CanvasRenderer ccBG2_CanvasRenderer { get { if (mBG2_CanvasRenderer == null) { mBG2_CanvasRenderer = ccBG2.GetComponent<CanvasRenderer>(); } return mBG2_CanvasRenderer; } }
    private Image mBG2_Image = null; public Image ccBG2_Image { get { if (mBG2_Image == null) { mBG2_Image = ccBG2.GetComponent<Image>(); } return mBG2_Image; } }

    private GameObject mText = null; public GameObject ccText { get { if (!mText) { mText = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Text"); } return mText; } }
    private Transform mTextTransform = null; public Transform ccTextTransform { get { if (!mTextTransform) { mTextTransform = ccText.transform; } return mTextTransform; } }
    private RectTransform mText_RectTransform = null; public RectTransform ccText_RectTransform { get { if (mText_RectTransform == null) { mText_RectTransform = ccText.GetComponent<RectTransform>(); } return mText_RectTransform; } }
    private CanvasRenderer mText_CanvasRenderer = null; public CanvasRenderer ccText_CanvasRenderer { get { if (mText_CanvasRenderer == null) { mText_CanvasRenderer = ccText.GetComponent<CanvasRenderer>(); } return mText_CanvasRenderer; } }
    private Text mText_Text = null; public Text ccText_Text { get { if (mText_Text == null) { mText_Text = ccText.GetComponent<Text>(); } return mText_Text; } }


    /// <summary>
    /// 显示Tips
    /// </summary>
    /// <param name="text">文本内容</param>
    public static void Show(string text)
    {

        // The Unity null check treats a destroyed tip as absent, so a new one is created once the
        // previous one is gone.
        if (!sLastTips)
        {
            // The prefab is loaded by path and parented to the root canvas, and a Tips component
            // is added at runtime.
            sLastTips = YHUtils.Instantiate("UI/Prefabs/tips", YHUtils.RootCanvas.transform).AddComponent<Tips>();
            sLastTips.ccTips_CanvasGroup.alpha = 0;
            // Starts transparent at local y 400 so the first fade and the upward move start from a
            // known state.
            sLastTips.ccTips_RectTransform.localPosition = new Vector3(0, 400, 0);
        }
        else
        {
            // While a tip is on screen, new text is dropped rather than queued or replacing the
            // current text.
            return;
        }


        sLastTips.ccText_Text.text = text;
        // Clears any tweens on the group and transform before starting new ones, so no earlier
        // fade or move competes with these.
        sLastTips.ccTips_CanvasGroup.DOKill();
        // SetUpdate(true) uses unscaled time, so the tip still animates while Time.timeScale is 0.
        sLastTips.ccTips_CanvasGroup.DOFade(1, 0.35f).SetUpdate(true);
        sLastTips.transform.DOKill();
        // Trace: fade in from 0 to 0.35s, hold until 1.5s, then move from y 400 to 450 and fade
        // out over 0.5s. The tip is destroyed at about 2.0s.
        sLastTips.ccTips_RectTransform.DOLocalMove(new Vector3(0, 450, 0), 0.5f, false).SetEase(Ease.Linear).SetDelay(1.5f).SetUpdate<Tweener>(true);
        sLastTips.ccTips_CanvasGroup.DOFade(0, 0.5f).SetDelay(1.5f).SetUpdate(true).OnComplete(() => {
            // Destroying the tip triggers OnDestroy, which frees the static slot for the next
            // message.
            Destroy(sLastTips.gameObject);
        });
    }

    /// <summary>
    /// The single live tip instance, or null when none is showing.
    /// </summary>
    public static Tips sLastTips = null;

    void OnDestroy()
    {
        // Clearing the slot here, rather than in Show, also covers tips destroyed by other means,
        // such as the root canvas being destroyed.
        sLastTips = null;
    }

}
