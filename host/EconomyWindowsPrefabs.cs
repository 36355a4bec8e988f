// The customization (shop) and bonus windows, built in code and registered under their
// "Windows/<Type>" paths over the generic ones, for Scenes.Register.
using CalsaLio.Economy.Bonuses;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Host.GameplayUIScenes;

namespace Host
{
	public static class EconomyWindowsPrefabs
	{
		public static void Register()
		{
			Resources.Register("Windows/CustomizationWindow", CustomizationWindow);
			Resources.Register("Windows/BonusWindow", BonusWindow);
		}

		/// <summary>The shop: the balance, the retention bonus, a category per config entry with
		/// its item buttons, the remove-ads and restore buttons, and a close button.</summary>
		private static GameObject CustomizationWindow()
		{
			GameObject window = Window<CustomizationWindow>();
			var customization = window.GetComponent<CustomizationWindow>();
			GameObject currency = Child(window, "SoftCurrency", typeof(SoftCurrencyIcon));
			Set(currency.GetComponent<SoftCurrencyIcon>(), "iconImage", Child(currency, "Icon", typeof(Image)).GetComponent<Image>());
			Set(currency.GetComponent<SoftCurrencyIcon>(), "amountText", Label(currency, "Amount", "0"));
			GameObject retention = Button<RetentionBonusButton>(window, "RetentionBonusButton");
			Set(retention.GetComponent<RetentionBonusButton>(), "iconImage", Child(retention, "Icon", typeof(Image)).GetComponent<Image>());
			Set(retention.GetComponent<RetentionBonusButton>(), "timerText", Label(retention, "Timer", ""));
			customization.listTransform = Child(window, "List").transform;
			customization.breakingLinePrefab = SceneManager.BuildAsset(() => new GameObject("BreakingLine", typeof(RectTransform), typeof(Image)));
			customization.itemsCategoryPrefab = SceneManager.BuildAsset(() =>
			{
				var category = new GameObject("Category", typeof(RectTransform), typeof(CustomizationCategoryView));
				var view = category.GetComponent<CustomizationCategoryView>();
				Set(view, "titleText", Label(category, "Title", ""));
				Set(view, "itemButtonPrefab", SceneManager.BuildAsset(ItemButton));
				Set(view, "itemsContainer", Child(category, "Items").transform);
				return view;
			});
			Label(Button<RemoveAdsButton>(window, "RemoveAdsButton"), "Label", "Remove ads");
			Label(Button<RestorePurchasesButton>(window, "RestorePurchasesButton"), "Label", "Restore purchases");
			CloseButton<CloseWindowButton>(window, "CloseCustomization");
			return window;
		}

		/// <summary>An item (Item0, Item1... by its place): its icon, its price (the only text,
		/// empty once unlocked), the lock and the frame of the active item.</summary>
		private static CustomizationItemButton ItemButton()
		{
			GameObject item = new GameObject("CustomizationItem", typeof(RectTransform), typeof(Image), typeof(CustomizationItemButton), typeof(NameBySibling));
			item.GetComponent<NameBySibling>().prefix = "Item";
			var button = item.GetComponent<CustomizationItemButton>();
			Set(button, "iconImage", Child(item, "Icon", typeof(Image)).GetComponent<Image>());
			Set(button, "priceText", Label(item, "Price", ""));
			Set(button, "lockObject", Child(item, "Lock", typeof(Image)));
			Set(button, "activeFrame", Child(item, "Frame", typeof(Image)));
			return button;
		}

		/// <summary>The reward just received, closed by its button or a tap on the backdrop.</summary>
		private static GameObject BonusWindow()
		{
			GameObject window = Window<BonusWindow>();
			window.GetComponent<BonusWindow>().hideOnFadeClick = true;
			Set(window.GetComponent<BonusWindow>(), "rewardImage", Child(window, "Reward", typeof(Image)).GetComponent<Image>());
			Set(window.GetComponent<BonusWindow>(), "amountText", Label(window, "Amount", ""));
			Label(CloseButton<CloseWindowButton>(window, "CloseBonus"), "Label", "OK");
			return window;
		}
	}

	/// <summary>Names a copy of a prefab after its place among its siblings (prefix and index),
	/// so that each can be tapped by name.</summary>
	public class NameBySibling : MonoBehaviour
	{
		public string prefix;

		private void Start() => name = prefix + transform.GetSiblingIndex();
	}
}
