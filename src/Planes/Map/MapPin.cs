/*
 * Map marker that belongs to one environment type. When activated, it drops its first child's
 * image in from 80 units above with a fade and a squash bounce; deactivating it just hides that
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector;
using Planes.Levels;

namespace Planes.Map
{
    [System.Serializable]
    public class MapPin : MonoBehaviour
    {
        [SerializeField]
        private int idx;
        public int Idx
        {
            get
            {
                return idx;
            }
            set
            {
                idx = value;
            }
        }
        [SerializeField]
        private EnvironmentType enviroType;
        public EnvironmentType EnviroType
        {
            get
            {
                return enviroType;
            }
        }

        private Image pinImg;

        /// <summary>
        /// The pin graphic must be the first child and carry an Image; both pin methods use it, so
        /// they need Awake to have run first.
        /// </summary>
        private void Awake()
        {
            pinImg = transform.GetChild(0).GetComponent<Image>();
        }

        [Button(ButtonSizes.Small)]
        public void SetAsActivePin()
        {
            pinImg.gameObject.SetActive(true);
            var rect = pinImg.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y + 80);
            // The steps run one after another, 0.6 s in all: fade in, fall to local y 0, squash to
            // half height, then spring back.
            Sequence seq = DOTween.Sequence();
            seq.Append(pinImg.DOFade(1f, 0.2f));
            seq.Append(rect.DOLocalMoveY(0, 0.1f).SetEase(Ease.Linear));
            seq.Append(rect.DOScaleY(0.5f, 0.1f));
            seq.Append(rect.DOScaleY(1f, 0.2f));
        }

        public void SetAsInactivePin()
        {
            pinImg.gameObject.SetActive(false);
        }
    }
}
