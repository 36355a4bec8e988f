/*
 * Empty Window subclass that gives the feedback window a distinct view type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Feedback.API
{
    public class FeedbackWindow : Window
    {
    }
}
