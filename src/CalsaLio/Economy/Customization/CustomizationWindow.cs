/*
 * Window that exposes a line prefab, a category view prefab and a list transform as fields set in
 * the editor; it has no behaviour of its own.
 */
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindow : Window
    {
        public GameObject breakingLinePrefab;

        public CustomizationCategoryView itemsCategoryPrefab;

        public Transform listTransform;
    }
}
