/*
 * Window subclass that marks the rating window for the window system; it adds no behaviour of its
 * own.
 */
using CalsaLio.Windows;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class RateWindow : Window
    {
    }
}
