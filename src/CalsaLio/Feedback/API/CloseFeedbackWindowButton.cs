/*
 * Marker subclass that lets the feedback window's close button get its own mediator bindings.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class CloseFeedbackWindowButton : CloseWindowButton
    {
    }
}
