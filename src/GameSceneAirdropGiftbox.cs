/*
 * Runs a clickable gift box that falls across the game scene UI. Create instantiates the prefab
 * and attaches this component, whose Awake hooks pointer-down input, starts endless pulse and spin
 * tweens on child parts and schedules the first fall. Each fall drops the box from a random point
 * above the screen to a fixed spot, delayed until a static next-show time that all instances
 * share. A touch pushes that time a full interval ahead, restarts the fall and then calls onClick.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameSceneAirdropGiftbox : MonoBehaviour {
	/// <summary>
	/// Each cc property looks up its object or component on first read and caches it in the paired
	/// field; the named children are searched for anywhere under this object.
	/// </summary>
	GameObject mGameSceneAirdropGiftbox;					public	GameObject			ccGameSceneAirdropGiftbox { get { if(!mGameSceneAirdropGiftbox) { mGameSceneAirdropGiftbox = gameObject; } return mGameSceneAirdropGiftbox; } }
	Transform mGameSceneAirdropGiftboxTransform;			public	Transform			ccGameSceneAirdropGiftboxTransform { get { if(!mGameSceneAirdropGiftboxTransform) { mGameSceneAirdropGiftboxTransform = ccGameSceneAirdropGiftbox.transform; } return mGameSceneAirdropGiftboxTransform; } }
	RectTransform mGameSceneAirdropGiftbox_RectTransform;	public 	RectTransform		ccGameSceneAirdropGiftbox_RectTransform { get { if(mGameSceneAirdropGiftbox_RectTransform == null) { mGameSceneAirdropGiftbox_RectTransform = ccGameSceneAirdropGiftbox.GetComponent<RectTransform>(); } return mGameSceneAirdropGiftbox_RectTransform; } }
	CanvasGroup mGameSceneAirdropGiftbox_CanvasGroup;		public 	CanvasGroup			ccGameSceneAirdropGiftbox_CanvasGroup { get { if(mGameSceneAirdropGiftbox_CanvasGroup == null) { mGameSceneAirdropGiftbox_CanvasGroup = ccGameSceneAirdropGiftbox.GetComponent<CanvasGroup>(); } return mGameSceneAirdropGiftbox_CanvasGroup; } }

	GameObject mlight;														public	GameObject		cclight { get { if(!mlight) { mlight = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "light"); } return mlight; } }
	Transform mlightTransform;												public	Transform		cclightTransform { get { if(!mlightTransform) { mlightTransform = cclight.transform; } return mlightTransform; } }
	RectTransform mlight_RectTransform;										public 	RectTransform	cclight_RectTransform { get { if(mlight_RectTransform == null) { mlight_RectTransform = cclight.GetComponent<RectTransform>(); } return mlight_RectTransform; } }
	CanvasRenderer mlight_CanvasRenderer;									public 	CanvasRenderer	cclight_CanvasRenderer { get { if(mlight_CanvasRenderer == null) { mlight_CanvasRenderer = cclight.GetComponent<CanvasRenderer>(); } return mlight_CanvasRenderer; } }
	Image mlight_Image;														public 	Image			cclight_Image { get { if(mlight_Image == null) { mlight_Image = cclight.GetComponent<Image>(); } return mlight_Image; } }

	GameObject mgiftTop;												public	GameObject		ccgiftTop { get { if(!mgiftTop) { mgiftTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "giftTop"); } return mgiftTop; } }
	Transform mgiftTopTransform;										public	Transform		ccgiftTopTransform { get { if(!mgiftTopTransform) { mgiftTopTransform = ccgiftTop.transform; } return mgiftTopTransform; } }
	RectTransform mgiftTop_RectTransform;								public 	RectTransform	ccgiftTop_RectTransform { get { if(mgiftTop_RectTransform == null) { mgiftTop_RectTransform = ccgiftTop.GetComponent<RectTransform>(); } return mgiftTop_RectTransform; } }
	CanvasRenderer mgiftTop_CanvasRenderer;								public 	CanvasRenderer	ccgiftTop_CanvasRenderer { get { if(mgiftTop_CanvasRenderer == null) { mgiftTop_CanvasRenderer = ccgiftTop.GetComponent<CanvasRenderer>(); } return mgiftTop_CanvasRenderer; } }
	Image mgiftTop_Image;												public 	Image			ccgiftTop_Image { get { if(mgiftTop_Image == null) { mgiftTop_Image = ccgiftTop.GetComponent<Image>(); } return mgiftTop_Image; } }

	GameObject mgiftbox;												public	GameObject		ccgiftbox { get { if(!mgiftbox) { mgiftbox = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "giftbox"); } return mgiftbox; } }
	Transform mgiftboxTransform;										public	Transform		ccgiftboxTransform { get { if(!mgiftboxTransform) { mgiftboxTransform = ccgiftbox.transform; } return mgiftboxTransform; } }
	RectTransform mgiftbox_RectTransform;								public 	RectTransform	ccgiftbox_RectTransform { get { if(mgiftbox_RectTransform == null) { mgiftbox_RectTransform = ccgiftbox.GetComponent<RectTransform>(); } return mgiftbox_RectTransform; } }
	CanvasRenderer mgiftbox_CanvasRenderer;								public 	CanvasRenderer	ccgiftbox_CanvasRenderer { get { if(mgiftbox_CanvasRenderer == null) { mgiftbox_CanvasRenderer = ccgiftbox.GetComponent<CanvasRenderer>(); } return mgiftbox_CanvasRenderer; } }
	Image mgiftbox_Image;												public 	Image			ccgiftbox_Image { get { if(mgiftbox_Image == null) { mgiftbox_Image = ccgiftbox.GetComponent<Image>(); } return mgiftbox_Image; } }

	public System.Action onClick;

	/// <summary>
	/// Seconds between appearances; because sNextShowTime starts at this value, the first fall
	/// begins about 120 seconds after startup.
	/// </summary>
	const float cDisplayInterval = 120f;//出现间隔。
	/// <summary>
	/// Static, so every instance waits for the same moment, measured in real time since startup.
	/// </summary>
	static float sNextShowTime = cDisplayInterval;

	public static GameSceneAirdropGiftbox Create(Transform parent) {
		// Awake runs as soon as the component is added if the instantiated object is active.
		return YHUtils.Instantiate("UI/Prefabs/GameScene/GameSceneAirdropGiftbox", parent).AddComponent<GameSceneAirdropGiftbox>();
	}

	void Awake() {
		gameObject.AddComponent<UGUIEvent>().onPointerDown += OnTouchBegin;
		ccgiftboxTransform.DOPunchScale(Vector3.one * 0.15f, 1f, 10, 1f).SetLoops(-1);
		cclightTransform.DOLocalRotate(new Vector3(0f, 0f, 360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
		ResetState();
	}

	void ResetState() {
		ccgiftTop.SetActive(true);
		// Stops the earlier fall tween on this transform, so a reset started by a touch replaces
		// it instead of running alongside it.
		transform.DOKill();
		// Random.Range with ints gives x from -300 to 299; y of 1000 starts the box above view.
		transform.localPosition = new Vector3(Random.Range(-300, 300), 1000f, 0f);
		// The giftTop is hidden when the box lands. Delay example: at 30 seconds real time with
		// sNextShowTime 120, the delay is 90; just after a touch it is 120; once the show time has
		// passed, it is clamped up to 1 second.
		transform.DOLocalMove(new Vector2(285f, -190f), 6f).SetEase(Ease.Linear).OnComplete(() => {
			ccgiftTop.SetActive(false);
		}).SetDelay(Mathf.Clamp(sNextShowTime - Time.realtimeSinceStartup, 1f, cDisplayInterval));
	}

	void OnTouchBegin(PointerEventData ped) {
		// Real time ignores Time.timeScale, so slowing the game does not stretch this interval.
		sNextShowTime = Time.realtimeSinceStartup + cDisplayInterval;
		ResetState();
		// Invoked after ResetState, so listeners see the box already back above the screen with
		// its next fall queued.
		onClick?.Invoke();
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
