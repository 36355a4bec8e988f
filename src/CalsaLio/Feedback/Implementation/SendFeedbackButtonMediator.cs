/*
 * Turns a send-feedback click into a mailto link and hands it to Application.OpenURL. The link has
 * a fixed recipient, a subject ending in the game name from GameName.FromBundleID, and a prefilled
 * body.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Feedback.Implementation
{
    public class SendFeedbackButtonMediator : HButtonMediator<SendFeedbackButton>
    {
        private const string EMAIL_ADRESS = "feedback@studio.example";

        private const string SUBJECT = "Feedback to ";

        private const string BODY =
            "We always strive to make perfect games, so if there’s anything that bothers you, or any bugs that have impacted your experience, be sure to describe it in as much detail as possible here: \n\n";

        protected override void OnClick()
        {
            SendEmail(EMAIL_ADRESS, SUBJECT + GameName.FromBundleID, BODY);
        }

        private static void SendEmail(string emailAdress = "", string subject = "", string body = "")
        {
            // Only the subject and body are escaped; the address is inserted as is.
            subject = EscapeURL(subject);
            body = EscapeURL(body);
            var url = $"mailto:{emailAdress}?subject={subject}&body={body}";
            Application.OpenURL(url);
        }

        private static string EscapeURL(string text)
        {
            return WWW.EscapeURL(text).Replace("+", "%20");
        }
    }
}
