/*
 * Window subtype with no members of its own beyond the Window base.
 */
using CalsaLio.Core;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Quit
{
    public class QuitWindow : Window
    {}
}
