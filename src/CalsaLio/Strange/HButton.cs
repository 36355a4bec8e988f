/*
 * Wraps a Unity Button as a Strange view. It forwards the button's clicks as OnClick, animates its
 * scale with DOTween to show, hide and react to presses, and fires OnShow when a show animation
 * finishes. The click listener is added in OnEnable and removed in OnDisable. All tweens use
 * SetUpdate(true), so they run on unscaled time even when the time scale is 0.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// CalsaLio implementation of Unity button
    /// </summary>
    [RequireComponent( typeof( UnityEngine.UI.Button ) )]
    public class HButton : View, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Intended interactable state, kept apart from the Button's own flag because Hide turns
        /// the Button off temporarily; OnShowCompletedHandler copies it back.
        /// </summary>
        private bool isInteractable = false;
        
        private UnityEngine.UI.Button myButton;
        /// <summary>
        /// Fetched lazily on first access and then cached; RequireComponent guarantees the object
        /// has a Button.
        /// </summary>
        public Button MyButton => myButton == null ? (myButton = GetComponent<Button>()) : myButton;
        
        [SerializeField]
        protected float fadeAnimationTime = .5f;
        [SerializeField]
        private float holdAnimationTime = .15f;
        [SerializeField]
        private float holdAnimationScale = 1.1f;

        public event UnityAction OnClick;
        public event UnityAction OnShow;

        protected override void Awake()
        {
            // Records the inspector value, so a button set non-interactable stays non-interactable
            // after Show completes.
            isInteractable = MyButton.interactable;
            base.Awake();
        }
        
        protected virtual void OnEnable()
        {
            MyButton.onClick.AddListener(TriggerClick);
        }

        protected virtual void OnDisable()
        {
            MyButton.onClick.RemoveListener(TriggerClick);
        }

        /// <summary>
        /// Disables button interaction
        /// </summary>
        public virtual void DisableButton()
        {
            isInteractable = false;
            MyButton.interactable = false;
        }

        /// <summary>
        /// Enables button interaction
        /// </summary>
        public virtual void EnableButton()
        {
            isInteractable = true;
            MyButton.interactable = true;
        }
        
        /// <summary>
        /// Sets button colors
        /// </summary>
        public void SetButtonColors(ColorBlock colors)
        {
            MyButton.colors = colors;
        }

        /// <summary>
        /// Triggers onClick event.
        /// </summary>
        public void TriggerClick()
        {
            // Dispatches only for zero or one touch, so a multi-finger tap is ignored, while zero
            // touches covers mouse clicks.
            if (Input.touchCount <= 1)
            {
                OnClick.Dispatch();                
            }
        }

        /// <summary>
        /// Animates scale of button
        /// </summary>
        public virtual float Show(float delay = 0)
        {
            gameObject.SetActive( true );

            // DOKill(false) stops any running tween on the transform without completing it, so the
            // new animation starts from the current scale.
            transform.DOKill( false );
            return ScaleAnimating( Vector3.one, fadeAnimationTime )
                .SetDelay( delay )
                .OnComplete( OnShowCompletedHandler )
                .SetEase( Ease.OutBack ).SetUpdate( true ).Duration( true );
        }
        
        /// <summary>
        /// Animates scale of button
        /// </summary>
        public float Hide(bool shouldAnimate) => Hide(0, shouldAnimate);

        /// <summary>
        /// Animates scale of button
        /// </summary>
        public virtual float Hide(float delay = 0, bool shouldAnimate = true)
        {
            // Only the Button's flag is cleared; isInteractable is left unchanged, so a later Show
            // restores it.
            MyButton.interactable = false;
            transform.DOKill( false );
            
            Tween tween = ScaleAnimating( Vector3.zero, fadeAnimationTime )
                .SetDelay( delay )
                .OnComplete( () => { gameObject.SetActive( false ); })
                .SetEase( Ease.InBack ).SetUpdate( true );
            
            // Complete jumps straight to the end and runs the OnComplete callback, which
            // deactivates the object at once.
            if (!shouldAnimate)
            {
                tween.Complete();
            }
            
            return tween.Duration( true );
        }
        
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if( MyButton.interactable ) 
            {
                // Scales the button up while it is pressed, by default to 1.1 over 0.15 seconds;
                // non-interactable buttons do not react.
                ScaleAnimating( Vector3.one * holdAnimationScale, holdAnimationTime ).SetEase(Ease.OutBack);
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if( MyButton.interactable ) 
            {
                ScaleAnimating( Vector3.one, holdAnimationTime ).SetEase( Ease.InBack );
            }
        }
        
        private Tween ScaleAnimating(Vector3 scale, float duration)
        {
            return transform.DOScale( scale, duration ).SetUpdate( true );
        }
        
        protected void OnShowCompletedHandler()
        {
            MyButton.interactable = isInteractable;
            OnShow.Dispatch();
        }
    }
}
