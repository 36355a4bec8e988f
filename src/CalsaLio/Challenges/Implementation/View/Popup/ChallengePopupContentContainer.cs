/*
 * The body of one popup state: a description text, plus a container whose popup buttons all get
 * the challenge id.
 */
using TMPro;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public class ChallengePopupContentContainer : strange.extensions.mediation.impl.View
    {
        [SerializeField] private TMP_Text description;
        [SerializeField] private GameObject buttonsContainer;

        public void SetDescription(string descriptionText)
        {
            description.text = descriptionText;
        }

        public void InitializeButtons(string challengeId)
        {
            // GetComponentsInChildren leaves out inactive objects by default, so a disabled button
            // would not get the id.
            var buttons = buttonsContainer.GetComponentsInChildren<ChallengePopupButtonBase>();
            foreach (var button in buttons)
            {
                button.SetId(challengeId);
            }
        }
    }
}
