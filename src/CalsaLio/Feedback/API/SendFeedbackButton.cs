/*
 * Empty HButton subclass that gives the send-feedback button a bindable view type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Feedback.API
{
    public class SendFeedbackButton : HButton
    {
    }
}
