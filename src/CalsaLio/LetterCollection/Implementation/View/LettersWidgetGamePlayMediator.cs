/*
 * Adapts the letters widget mediator for gameplay. The widget is hidden on register, shown when a
 * letter is collected, and hidden again GameplayWidgetShowTime seconds after the latest letter.
 * Each letter cancels the pending hide and starts a fresh one, so a quick run of letters keeps the
 * widget on screen.
 */
using System.Collections;
using CalsaLio.LetterCollection.API;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View {
    /// <summary>
    /// The in-game widget stays hidden and shows for GameplayWidgetShowTime seconds after each
    /// collected letter.
    /// </summary>
    public class LettersWidgetGamePlayMediator : LettersWidgetUIMediator {
        private Coroutine hiding;

        public override void OnRegister() {
            base.OnRegister();
            gameObject.SetActive(false);
        }

        public override void OnRemove() {
            // Stops a pending hide so it does not run against an object that has been removed.
            StopHiding();
            base.OnRemove();
        }

        protected override void OnLetterCollectedHandler(char c) {
            gameObject.SetActive(true);
            base.OnLetterCollectedHandler(c);

            // With a show time of 2 and letters at 0 and 1.5 seconds, the first hide is stopped
            // and the widget hides at 3.5.
            StopHiding();
            hiding = CoroutineManager.StartCoroutine(HideAfterShowTime());
        }

        private IEnumerator HideAfterShowTime() {
            // WaitForSeconds counts scaled time, and the show time is read from config each time a
            // hide starts.
            yield return new WaitForSeconds(configService.GetConfig<LetterQuestConfig>().GameplayWidgetShowTime);
            // Cleared before hiding so a later StopHiding does not try to stop a finished
            // coroutine.
            hiding = null;
            gameObject.SetActive(false);
        }

        private void StopHiding() {
            if (hiding != null) {
                CoroutineManager.StopCoroutine(hiding);
                hiding = null;
            }
        }
    }
}
