/*
 * Window subtype with no members of its own; the About button opens it.
 */
using CalsaLio.Core;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Settings.About
{
    public class AboutWindow : Window
    { }
}
