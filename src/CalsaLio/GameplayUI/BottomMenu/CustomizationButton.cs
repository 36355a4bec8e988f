/*
 * Bottom-menu button that switches its background color and icon between a default look and a
 * retention-bonus look. Awake records the default color and icon, and keeps the color current
 * through an optional UIColor component. A switch happens only when the requested state differs
 * from isBonusToCollect, and runs as a shrink, swap, grow animation during which the button is not
 * clickable. Enabling the object raises OnEnableView so a listener can refresh it.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.BottomMenu
{
    [RequireComponent(typeof(Button), typeof(Image))]
    public class CustomizationButton : BottomMenuButton
    {
        [SerializeField] private Image customizationIcon;
        
        private Sprite defaultIcon;
        private Color defaultColor;
        
        [Header("Retention bonus")]
        [SerializeField] private Color retentionBonusColor;
        [SerializeField] private Sprite retentionBonusIcon;
        [SerializeField] private float changingStateAnimationDuration = 0.5f;
        private Sequence changingStateAnimationSequence;

        public event UnityAction OnEnableView;

        private Image buttonImage;

        /// <summary>
        /// Starts false, matching the default look captured in Awake; it makes repeated requests
        /// for the same state do nothing.
        /// </summary>
        private bool isBonusToCollect;

        private Image ButtonImage
        {
            get
            {
                if (buttonImage == null)
                {
                    buttonImage = GetComponent<Image>();
                }
                return buttonImage;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            SetDefaultColor(ButtonImage.color);
            var uiColor = GetComponent<UIColor>();
            if (uiColor != null)
            {
                // Theme color changes only update the stored default; while the bonus look is
                // shown they take effect when the bonus ends.
                uiColor.OnChangeColor += SetDefaultColor;
            }
            defaultIcon = customizationIcon.sprite;
        }
        
        private void SetDefaultColor(Color color)
        {
            defaultColor = color;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            OnEnableView.Dispatch();
        }

        public void SetBonusSecondsLeft(int seconds)
        {
            // Only an exact zero counts as ready: ticks of 2, 1, 0 switch to the bonus look on 0,
            // and any later non-zero value switches back.
            TrySetBonusToCollect(seconds == 0);
        }

        public void TrySetBonusToCollect(bool isToCollect)
        {
            if (isToCollect && !isBonusToCollect)
            {
                isBonusToCollect = true;
                PlayChangingStateAnimation(retentionBonusColor, retentionBonusIcon);
            }
            else if (!isToCollect && isBonusToCollect)
            {
                isBonusToCollect = false;
                PlayChangingStateAnimation(defaultColor, defaultIcon);
            }
        }

        private void PlayChangingStateAnimation(Color color, Sprite icon)
        {
            // Kill(true) completes a running change first, so it ends at its final scale rather
            // than halfway.
            StopChangingStateAnimation();
            // Each half takes half the duration: with 0.5 the button shrinks for 0.25 s and grows
            // for 0.25 s, and the look is swapped at zero scale where it cannot be seen.
            float durationPart = changingStateAnimationDuration / 2;
            
            MyButton.interactable = false;
            changingStateAnimationSequence = DOTween.Sequence();
            changingStateAnimationSequence.Append(transform
                .DOScale(Vector3.zero, durationPart).SetEase(Ease.InBack).OnComplete(() =>
                {
                    SetView(color, icon);
                }));
            changingStateAnimationSequence.Append(transform
                .DOScale(Vector3.one, durationPart).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    MyButton.interactable = true;
                }));
            changingStateAnimationSequence.Play();
        }

        private void SetView(Color color, Sprite icon)
        {
            ButtonImage.color = color;
            customizationIcon.sprite = icon;
        }

        private void StopChangingStateAnimation()
        {
            if(changingStateAnimationSequence != null)
            {
                changingStateAnimationSequence.Kill(true);
                changingStateAnimationSequence = null;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            var uiColor = GetComponent<UIColor>();
            if (uiColor != null)
            {
                uiColor.OnChangeColor -= SetDefaultColor;
            }
        }
    }
}
