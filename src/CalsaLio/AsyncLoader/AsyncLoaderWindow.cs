/*
 * Loader window whose show and hide animation fades its required CanvasGroup.
 */
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    [RequireComponent(typeof(CanvasGroup))]
    public class AsyncLoaderWindow : Window
    {
        protected override IWindowAnimation GetAnimation()
        {
            return new AsyncLoaderWindowAnimation(GetComponent<CanvasGroup>());
        }
    }
}
