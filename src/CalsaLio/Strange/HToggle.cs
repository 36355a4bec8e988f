/*
 * Animated on/off switch view over a Unity Toggle. Each Toggle value change slides a handle
 * between horizontal anchors 0.05 and 0.95 and raises OnClick. While a touch is held after a press
 * on the handle, a coroutine flips the Toggle whenever the touch is outside the toggle and on the
 * other side of its center, so dragging switches it. The inverted flag mirrors which side counts
 * as on. Every tween runs in unscaled time, so it still plays when Time.timeScale is zero.
 */
using System.Collections;
using DG.Tweening;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{    
    [RequireComponent(typeof(Toggle))]
    public class HToggle : View, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Raised through Dispatch, so having no subscriber is not an error.
        /// </summary>
        public event UnityAction<bool> OnClick;

        [SerializeField] 
        private RectTransform handle;
        [SerializeField] 
        private bool inverted;

        /// <summary>
        /// Slide length in seconds; ScaleSequence splits the same span into 15, 70 and 15 percent.
        /// </summary>
        private float handleMoveDuration = 0.2f;
        
        private Toggle toggle;
        
        private Coroutine inputCoroutine;

        private bool isInputInsideToggle;

        private Toggle Toggle => toggle ? toggle : toggle = GetComponent<Toggle>();
        
        
        protected override void Awake()
        {
            if (handle == null)
            {
                // The handle must exist and be a RectTransform, because the lines below use it
                // without a check.
                handle = transform.FindDeepChild("Handle") as RectTransform;
            }
            // Both horizontal anchors are pinned to one value, so MoveSequence can slide the
            // handle by tweening only anchor x; the y anchors are kept.
            handle.anchorMin = new Vector2(0.5f, handle.anchorMin.y);
            handle.anchorMax = new Vector2(0.5f, handle.anchorMax.y);

            base.Awake();
        }
        
        public void Setup (bool value)
        {
            // If this changes isOn while enabled, onValueChanged calls ClickHandler, which raises
            // OnClick and starts an animated move.
            Toggle.isOn = value;
            // Completing the tweens at once puts the handle in place without animation.
            MoveToggle(value, false);
        }
        
        private void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable means a change made while disabled
            // neither animates nor raises OnClick.
            Toggle.onValueChanged.AddListener(ClickHandler);
        }

        private void OnDisable()
        {
            Toggle.onValueChanged.RemoveListener(ClickHandler);
        }
        
        private void ClickHandler(bool value)
        {
            // Listeners are told before the slide starts.
            OnClick.Dispatch(value);
            
            MoveToggle(value, true);
        }
        
        void IPointerDownHandler.OnPointerDown (PointerEventData eventData)
        {
            // The handle grows to 1.3 times its size while pressed, and OnPointerUp scales it back
            // to 1.
            handle.DOScale(1.3f, 0.2f).SetUpdate(true);
            StartInputCoroutine();
        }

        void IPointerUpHandler.OnPointerUp (PointerEventData eventData)
        {
            handle.DOScale(1f, 0.2f).SetUpdate(true);
            StopInputCoroutine();
        }
        
        private void StartInputCoroutine()
        {
            // Any earlier tracking loop is stopped first, so at most one runs.
            StopInputCoroutine();
            inputCoroutine = StartCoroutine(ProcessInput());
        }
        
        void IPointerEnterHandler.OnPointerEnter (PointerEventData eventData)
        {
            isInputInsideToggle = true;
        }
        
        void IPointerExitHandler.OnPointerExit (PointerEventData eventData)
        {
            isInputInsideToggle = false;
        }
        
        private IEnumerator ProcessInput()
        {
            var toggleTransform = transform;

            while (HInput.IsInputPressed())
            {
                // The loop only acts after the touch leaves the toggle; inside it, the Toggle's
                // own click handling applies.
                if (!isInputInsideToggle)
                {
                    // This compares "touch is right of center" with "shown as on". For example,
                    // not inverted, with isOn false, touch x 300 and center x 200: true differs
                    // from false, so the toggle flips on. When inverted, on is drawn on the left,
                    // so the test uses !isOn.
                    if ((HInput.GetInputPosition().x >= toggleTransform.position.x) != (inverted ? !toggle.isOn : toggle.isOn))
                    {
                        // Setting isOn raises onValueChanged, so ClickHandler animates the handle
                        // and raises OnClick.
                        toggle.isOn = !toggle.isOn;
                    }
                }

                yield return null;
            }

            // The handle is cleared when the loop ends by itself, so StopInputCoroutine skips a
            // finished coroutine.
            inputCoroutine = null;
        }

        private void StopInputCoroutine()
        {
            if (inputCoroutine != null)
            {
                StopCoroutine(inputCoroutine);
                inputCoroutine = null;
            }
        }
        
        private void MoveToggle (bool value, bool useAnimation)
        {
            var isEnable = value;
            
            if (inverted)
            {
                // When inverted, on is drawn on the left and off on the right.
                isEnable = !isEnable;
            }

            // Example: value true and not inverted gives 0.95, near the right edge; inverted gives
            // 0.05.
            var endValue = isEnable ? 0.95f : 0.05f;

            // MoveComplete swaps the handle's two child icons after the slide.
            var toggleSequence = MoveSequence(endValue).SetEase(Ease.InCubic).OnComplete(() => MoveComplete(value)).Play();

            // The handle squashes to 0.7 and back during the slide.
            var scaleSequence = ScaleSequence();
            
            if (!useAnimation)
            {
                // Both tweens jump straight to their end state.
                toggleSequence.Complete();
                scaleSequence.Complete();
            }
            else
            {
                toggleSequence.Play();
                scaleSequence.Play();
            }
        }

        private void MoveComplete (bool value)
        {
            // Child 0 shows when value is true and child 1 when it is false, regardless of
            // inverted; the handle needs at least two children.
            handle.GetChild (0).gameObject.SetActive (value);
            handle.GetChild (1).gameObject.SetActive (!value);
        }

        private Sequence MoveSequence (float endValue)
        {
            Sequence sequence = DOTween.Sequence();

            // Both anchors move together, so anchorMin.x stays equal to anchorMax.x as set in
            // Awake.
            sequence.Insert (0f, handle.DOAnchorMin (new Vector2 (endValue, handle.anchorMin.y), handleMoveDuration, false));
            sequence.Insert (0f, handle.DOAnchorMax (new Vector2 (endValue, handle.anchorMax.y), handleMoveDuration, false));

            // Unscaled time lets the slide play while the game is paused.
            sequence.SetUpdate(true);
            return sequence;
        }

        private Sequence ScaleSequence()
        {
            Sequence sequence = DOTween.Sequence();
            
            // With 0.2 s, this takes 0.03 s down to 0.7, holds 0.14 s, then takes 0.03 s back to
            // 1, which matches the slide's length.
            sequence.Append (handle.DOScale (0.7f, handleMoveDuration * 0.15f));
            sequence.Append (handle.DOScale (0.7f, handleMoveDuration * 0.7f));
            sequence.Append (handle.DOScale (1f, handleMoveDuration * 0.15f));

            sequence.SetUpdate(true);
            return sequence;
        }
    }
}
