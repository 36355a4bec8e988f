/*
 * Base for every popup button. It holds the challenge id that the content container assigns. In
 * Awake it finds the first child text, so subclasses can set their label in Start.
 */
using CalsaLio.Strange;
using TMPro;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public class ChallengePopupButtonBase : HButton
    {
        protected TMP_Text text;
        
        public string ChallengeId { get; private set; }

        public void SetId(string challengeId)
        {
            ChallengeId = challengeId;
        }

        protected override void Awake()
        {
            base.Awake();
            text = gameObject.GetComponentInChildren<TMP_Text>();
        }
    }
}
