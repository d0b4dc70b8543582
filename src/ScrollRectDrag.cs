/*
 * Lets a pressable item inside a ScrollRect still scroll it, because pointer and drag events are
 * also passed to the nearest ScrollRect on this object or its parents. Pointer down starts a drag
 * on that ScrollRect and plays press feedback; pointer up, if the press was not cancelled, ends
 * the drag and fires the click callback. Beginning a real drag calls Untouch, which clears the
 * touched flag, so a drag never ends as a click. Separately, StartTrackState arms a one-second
 * timer after which Update reports an ad button show for the assigned tag.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



/// <summary>
/// The CanvasGroup is needed because Fade mode tweens its alpha.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
    public class ScrollRectDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum DragAction
        {
            Fade = 0,
            Scale = 1,
        }

        public DragAction dragAction = DragAction.Fade;

        public delegate void onClickEvent(PointerEventData eventData);

		/// <summary>
		/// Invoked on pointer up only when onClick has no subscribers.
		/// </summary>
		public onClickEvent onClickedEvent;
        
        /// <summary>
        /// True between a press and its release or cancellation; guards Touch and Untouch so each
        /// runs once per press.
        /// </summary>
        private bool mTouched = false;
        private bool mClickable = true;
        private bool mFadeable = true;

        private CanvasGroup mCanvasGroup;
        private Transform mTransform;

        /// <summary>
        /// Rest scale for Scale mode; read once in Start, so changes made after Start are not
        /// picked up.
        /// </summary>
        public float ShowScale = 1;
        private Vector3 mSavedScale = Vector3.one;

        private ScrollRect mMainScrollRect;

		public event Action onClick;
		public event Action<PointerEventData> onBeginDrag;
		public event Action<PointerEventData> onDrag;
		public event Action<PointerEventData> onEndDrag;

		public GameManager.eAdsTag adTrack;
		private bool mOpenTrackTimer = false;
		private float mDelayTrackAd = 1;
		public bool NeedClickUpSound = true;

        protected virtual void Start()
        {
            mCanvasGroup = gameObject.GetComponent<CanvasGroup>();
            mMainScrollRect = this.GetComponentInParent<ScrollRect>();
            if (mTransform == null)
            {
                mTransform = gameObject.GetComponent<Transform>();
                mSavedScale = Vector3.one * ShowScale;
            }
        }

        public void SetClickAble(bool enable)
        {
            mClickable = enable;
        }

        public void SetFadeAble(bool enable)
        {
            mFadeable = enable;
        }

        private void Touch()
        {
            if (mTouched == false)
            {
                if (mClickable && mFadeable)
                {
                    if (dragAction == DragAction.Fade)
                    {
						// Killing by id stops any fade still running on this group first;
						// SetUpdate(true) runs the tween on unscaled time, so it plays while the
						// game is paused.
						DOTween.Kill(mCanvasGroup);
						DOTween.To(() => mCanvasGroup.alpha, a => mCanvasGroup.alpha = a, 0.3f, 0.1f).SetUpdate(true).SetEase(Ease.Linear).SetId(mCanvasGroup);

                    }
                    else if (dragAction == DragAction.Scale)
                    {
						DOTween.Kill(mTransform);
						// Grows to 5% above the rest scale, e.g. 1.05 when ShowScale is 1.
						DOTween.To(() => mTransform.localScale, a => mTransform.localScale = a, mSavedScale * 1.05f, 0.1f).SetUpdate(true).SetEase(Ease.Linear).SetId(mTransform);
                    }
                }
				// The sound plays on every new press, even when the item is not clickable or
				// fadeable.
				if (NeedClickUpSound)
					SampleSound2D.PlayEffect("1002");
                mTouched = true;
            }
        }

        private void Untouch()
        {
            if (mTouched == true)
            {
                if (mClickable && mFadeable)
                {
                    if (dragAction == DragAction.Fade)
                    {
						DOTween.Kill(mCanvasGroup);
						// Back to full alpha, or in Scale mode back to the rest scale.
						DOTween.To(() => mCanvasGroup.alpha, a => mCanvasGroup.alpha = a, 1, 0.1f).SetUpdate(true).SetEase(Ease.Linear).SetId(mCanvasGroup);
                    }
                    else if (dragAction == DragAction.Scale)
                    {
						DOTween.Kill(mTransform);
						DOTween.To(() => mTransform.localScale, a => mTransform.localScale = a, mSavedScale, 0.1f).SetUpdate(true).SetEase(Ease.Linear).SetId(mTransform);
                    }
                }
                mTouched = false;
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            Untouch();
     
            // Untouch runs first so the later pointer up sees mTouched false and skips the click.
            mMainScrollRect.OnBeginDrag(eventData);
			if (onBeginDrag != null) onBeginDrag(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            mMainScrollRect.OnDrag(eventData);
			if (onDrag != null) onDrag(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            mMainScrollRect.OnEndDrag(eventData);
			if (onEndDrag != null) onEndDrag(eventData);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
		
            // The drag on the ScrollRect begins already at press time.
            mMainScrollRect.OnBeginDrag(eventData);
            Touch();

        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // After a real drag began, mTouched is already false, and the ScrollRect's drag end
            // comes through OnEndDrag instead.
            if (mTouched == true)
            {
                mMainScrollRect.OnEndDrag(eventData);
				// onClick takes priority; onClickedEvent fires only when onClick is null, and
				// neither fires while not clickable.
				if (onClick != null && mClickable == true)
				{
					onClick();
				}
				else
				{
					if (onClickedEvent != null && mClickable == true)
					{
						onClickedEvent(eventData);
					}
				}
                Untouch();
            }
        }

        void Update()
        {
            if (mOpenTrackTimer)
            {
                // Counts down in unscaled time, so the delay still runs when the time scale is
                // zero.
                mDelayTrackAd -= Time.unscaledDeltaTime;
                if (mDelayTrackAd < 0)
                {
                    mOpenTrackTimer = false;
                    // The timer disarms even when no tag is set, so it reports at most once per
                    // StartTrackState.
                    if (adTrack != GameManager.eAdsTag.none)
                    {
                        GameManager.getInstance().TrackAd(GameManager.eTrackAdBehavior.melravan_game_button_show, adTrack);
                    }

                }

            }
               
        }

        public void StartTrackState()
        {
            // Restarts the full one-second delay, also when a countdown is already running.
            mDelayTrackAd = 1;
            mOpenTrackTimer = true;
        }

		public void SetTrackTag(GameManager.eAdsTag tag)
		{
			adTrack = tag;
		}
    }
