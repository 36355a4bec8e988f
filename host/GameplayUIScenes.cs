// The GameplayUI HUD, the GDPRScene, the settings and GDPR windows and the Core scene's debug
// tools, built in code for Scenes.Register.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalsaLio.Back;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Development.Context;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.GameplayUI;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Context;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Score;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.GDPR.Implementation.Context;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Settings;
using CalsaLio.Settings.About;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using RoboRyanTron.Unite2017.Variables;
using SRDebugger.Services;
using SRF.Service;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ColorType = CalsaLio.GameplayUI.Config.GameplayUIColorType;

namespace Host
{
	public static class GameplayUIScenes
	{
		/// <summary>The GameplayUI scene: the HUD under its context view, each bottom menu button alone under its anchor.</summary>
		public static void BuildGameplayUI()
		{
			// The root carries the Canvas and the context view, and every object made below
			// through Child also gets a RectTransform, so the whole HUD lies in this one canvas.
			GameObject root = new GameObject("GameplayUIContext", typeof(RectTransform), typeof(Canvas), typeof(GameplayUIContextView));

			GameObject topBar = Child(root, "TopBar", typeof(Image), typeof(UIColor), typeof(TopBarView));
			// UIColor's type is a serialized field, so it is written through Set by name rather
			// than through a property; the same holds for every other Set call here.
			Set(topBar.GetComponent<UIColor>(), "type", ColorType.TopBar);
			Child(topBar, "CurrentScore", typeof(CurrentScoreView), typeof(UIFont));
			Child(topBar, "BestScore", typeof(GameplayBestScoreView), typeof(UIFont));
			Child(topBar, "LettersButton", typeof(LettersButton));
			// LettersWidget hangs from the root, not from the top bar, even though its button sits
			// in the bar.
			Child(root, "LettersWidget", typeof(LettersWidget));
			Child(topBar, "ChallengesButton", typeof(ChallengesButton));
			GameObject currencyBonus = Child(topBar, "CurrencyBonusButton", typeof(CurrencyBonusButton));
			// The bonus button's amount Text is its own child named Amount, wired into the
			// button's amountText field.
			Set(currencyBonus.GetComponent<CurrencyBonusButton>(), "amountText", Child(currencyBonus, "Amount", typeof(Text)).GetComponent<Text>());

			GameObject menu = Child(root, "BottomMenu", typeof(BottomMenuView));
			var settings = MenuButton<SettingsButton>(menu, "SettingsButton");
			var customization = MenuButton<CustomizationButton>(menu, "CustomizationButton");
			Set(customization, "customizationIcon", Child(customization.gameObject, "Icon", typeof(Image)).GetComponent<Image>());
			Child(customization.gameObject, "RetentionBonusTimer", typeof(RetentionBonusTimerView));
			var removeAds = MenuButton<RemoveAdsBottomButton>(menu, "RemoveAdsButton");
			var leaderboard = MenuButton<LeaderboardButton>(menu, "LeaderboardButton");
			var rater = MenuButton<RaterButton>(menu, "RaterButton");
			var pause = MenuButton<PauseButton>(menu, "PauseButton");
			var restart = MenuButton<RestartButton>(menu, "RestartButton");
			var replay = MenuButton<ReplayButton>(menu, "ReplayButton");
			var quit = MenuButton<QuitButton>(menu, "QuitButton");
			var bottomMenu = menu.GetComponent<BottomMenuView>();
			// The one start array is handed to both startButtons and restartButtons, so those two
			// fields share a single array instance.
			BottomMenuButton[] start = { settings, customization, removeAds, leaderboard, rater };
			// A button may belong to several states: settings appears in the start, pause and
			// result lists, and customization, leaderboard and rater appear in both start and
			// result.
			Set(bottomMenu, "startButtons", start);
			Set(bottomMenu, "gameplayButtons", new BottomMenuButton[] { pause });
			Set(bottomMenu, "pauseButtons", new BottomMenuButton[] { restart, settings, quit });
			Set(bottomMenu, "resultButtons", new BottomMenuButton[] { replay, settings, customization, leaderboard, rater });
			Set(bottomMenu, "restartButtons", start);
			// Continue gets an empty array, so that state shows no bottom menu buttons.
			Set(bottomMenu, "continueButtons", new BottomMenuButton[0]);

			Child(root, "ResumeButton", typeof(Image), typeof(UIColor), typeof(ResumeButton));
			// The resume button is found again by name because Child's return was not kept;
			// Transform.Find returns the first direct child called ResumeButton.
			Set(root.transform.Find("ResumeButton").GetComponent<UIColor>(), "type", ColorType.ResumeButton);
			Child(root, "ContinueButton", typeof(ContinueButton));
			Child(root, "SkipContinueButton", typeof(SkipContinueButton));

			GameObject links = Child(root, "RedirectLinks", typeof(RedirectLinksView));
			// The link button is built as an asset, and RedirectLinksView gets its
			// RedirectLinkButton component as the prefab.
			Set(links.GetComponent<RedirectLinksView>(), "buttonPrefab", SceneManager.BuildAsset(() =>
			{
				// NamedAfterLabel renames each spawned link after its Type when it starts, since
				// these buttons have no Label child.
				var button = new GameObject("RedirectLinkButton", typeof(RectTransform), typeof(RedirectLinkButton), typeof(NamedAfterLabel));
				Set(button.GetComponent<RedirectLinkButton>(), "iconImage", Child(button, "Icon", typeof(Image)).GetComponent<Image>());
				return button.GetComponent<RedirectLinkButton>();
			}));
			// The cross promo button gets a fixed promoted game name through its serialized field.
			Set(Button<CrossPromoButton>(root, "CrossPromoButton").GetComponent<CrossPromoButton>(), "promotedGameName", "promoted_game");
		}

		private static T MenuButton<T>(GameObject menu, string name) where T : BottomMenuButton
		{
			// Each button sits alone under a wrapper named after it plus "Anchor": for example,
			// "SettingsButton" gives BottomMenu/SettingsButtonAnchor/SettingsButton, which carries
			// an Image and the SettingsButton component.
			return Child(Child(menu, name + "Anchor"), name, typeof(Image), typeof(T)).GetComponent<T>();
		}

		/// <summary>The GDPRScene: its context view over the window canvas, backdrop and factory.</summary>
		public static void BuildGDPR()
		{
			// The window canvas, backdrop and factory are made by Scenes.WindowStack under the
			// context's transform.
			Scenes.WindowStack(new GameObject("GDPRContext", typeof(RectTransform), typeof(GDPRContextView)).transform);
		}

		/// <summary>The window prefabs of settings and GDPR, found by WindowFactory in Resources.</summary>
		public static void RegisterWindows()
		{
			// Each path is paired with a builder that makes a fresh window object when it runs;
			// the two scroll windows differ only in their type and text asset.
			Resources.Register("Windows/TermsUpdateWindow", () => ScrollWindow<TermsUpdateWindow>("GDPR/TermsText"));
			Resources.Register("Windows/AdsPolicyWindow", () => ScrollWindow<AdsPolicyWindow>("GDPR/AdsPolicyText"));
			Resources.Register("Windows/ConsentWindow", () =>
			{
				GameObject window = GDPRWindow<ConsentWindow>();
				// The consent window's message is fixed text on a plain Text child, not a field of
				// the window.
				Child(window, "Text", typeof(Text)).GetComponent<Text>().text = "You need to agree to the Terms of Use and Privacy Policy to play.";
				return window;
			});
			Resources.Register("Windows/InfoWindow", () =>
			{
				GameObject window = Window<InfoWindow>();
				var info = window.GetComponent<InfoWindow>();
				Set(info, "titleText", Label(window, "Title", ""));
				Set(info, "messageText", Label(window, "Message", ""));
				// Label returns the Text it makes, so the close button's Label child becomes the
				// window's closingButtonText.
				Set(info, "closingButtonText", Label(CloseButton<CloseWindowButton>(window, "Close"), "Label", ""));
				return window;
			});
			Resources.Register("Windows/ClearDataWindow", () =>
			{
				GameObject window = Window<ClearDataWindow>();
				var clearData = window.GetComponent<ClearDataWindow>();
				// These two strings are the texts the window can put in place of the top and
				// bottom texts set below.
				Set(clearData, "topTextReplacement", "You are offline.");
				Set(clearData, "bottomTextReplacement", "Connect to the internet to clear your data.");
				Set(clearData, "topText", Label(window, "TopText", "All your progress and data will be erased."));
				Set(clearData, "bottomText", Label(window, "BottomText", "This can't be undone."));
				// confirmButton is given the child GameObject, not its ConfirmClearDataButton
				// component.
				Set(clearData, "confirmButton", Child(window, "ConfirmClearDataButton", typeof(ConfirmClearDataButton)));
				Set(clearData, "closeButtonText", Label(CloseButton<CloseWindowButton>(window, "CloseButton"), "Label", "Cancel"));
				return window;
			});
			Resources.Register("Windows/SettingsWindow", () =>
			{
				GameObject window = Window<SettingsWindow>();
				CloseButton<CloseWindowButton>(window, "CloseButton");
				GameObject options = Child(window, "Options", typeof(SettingsOptionsContentSpawner));
				var spawner = options.GetComponent<SettingsOptionsContentSpawner>();
				Set(spawner, "toggleOptionPrefab", SceneManager.BuildAsset(ToggleOption));
				// The separator prefab is a bare SettingOptionBase with no children.
				Set(spawner, "separator", SceneManager.BuildAsset(() => new GameObject("Separator", typeof(RectTransform), typeof(SettingOptionBase)).GetComponent<SettingOptionBase>()));
				GameObject buttons = Child(window, "Buttons", typeof(SettingsButtonsCreator));
				// The buttons creator receives four prefab Transforms, each a labelled button from
				// ButtonPrefab.
				Set(buttons.GetComponent<SettingsButtonsCreator>(), "buttonsPrefabs", new List<Transform>
				{
					ButtonPrefab<AboutButton>("AboutButton"),
					ButtonPrefab<PrivacyPolicyButton>("PrivacyPolicyButton"),
					ButtonPrefab<ContactButton>("ContactButton"),
					ButtonPrefab<ClearDataButton>("ClearDataButton")
				});
				return window;
			});
		}

		/// <summary>
		/// This builds the option prefab: the option holds an Icon, a Label and a Toggle whose
		/// Handle has On and Off children, and toggleTransform points at the Toggle.
		/// </summary>
		private static ToggleOption ToggleOption()
		{
			var option = new GameObject("ToggleOption", typeof(RectTransform), typeof(ToggleOption));
			GameObject toggle = Child(option, "Toggle", typeof(Toggle));
			GameObject handle = Child(toggle, "Handle");
			Child(handle, "On");
			Child(handle, "Off");
			var view = option.GetComponent<ToggleOption>();
			Set(view, "toggleTransform", toggle.transform);
			Set(view, "image", Child(option, "Icon", typeof(Image)).GetComponent<Image>());
			Set(view, "text", Label(option, "Label", ""));
			// The toggle has no Label child of its own, so NamedAfterLabel falls back to the
			// option's Label; an option labelled "MUSIC" turns its toggle into "MUSIC Toggle".
			toggle.AddComponent<NamedAfterLabel>();
			return view;
		}

		/// <summary>
		/// The label text equals the object's name, so AboutButton shows "AboutButton".
		/// </summary>
		private static Transform ButtonPrefab<T>(string name) where T : Component
		{
			return SceneManager.BuildAsset(() =>
			{
				var button = new GameObject(name, typeof(RectTransform), typeof(T));
				Label(button, "Label", name);
				return button.transform;
			});
		}

		/// <summary>
		/// The window object takes its type's name, such as InfoWindow, and always carries a
		/// WindowSound next to the window component.
		/// </summary>
		public static GameObject Window<T>() where T : Window
		{
			return new GameObject(typeof(T).Name, typeof(RectTransform), typeof(T), typeof(WindowSound));
		}

		private static GameObject GDPRWindow<T>() where T : GDPRWindow
		{
			GameObject window = Window<T>();
			// The spawner's container is its own Buttons object, so spawned GDPR buttons become
			// its children.
			GameObject buttons = Child(window, "Buttons", typeof(GDPRButtonsSpawner));
			var spawner = buttons.GetComponent<GDPRButtonsSpawner>();
			Set(spawner, "prefab", SceneManager.BuildAsset(() =>
			{
				// The spawned button has its own Label child, so NamedAfterLabel yields names such
				// as "Agree GDPRButton" once "(Clone)" is removed.
				var button = new GameObject("GDPRButton", typeof(RectTransform), typeof(GDPRButton), typeof(NamedAfterLabel));
				Set(button.GetComponent<GDPRButton>(), "label", Label(button, "Label", ""));
				return button.GetComponent<GDPRButton>();
			}));
			Set(spawner, "container", buttons.transform);
			// The window's buttonsSpawner field is wired to the spawner made just above, which
			// links the window to its buttons.
			Set(window.GetComponent<T>(), "buttonsSpawner", spawner);
			return window;
		}

		private static GameObject ScrollWindow<T>(string textAsset) where T : ScrollGDPRWindow
		{
			GameObject window = GDPRWindow<T>();
			var view = window.GetComponent<T>();
			// The scroll text is a TextMeshPro, the world-space text component, rather than a UI
			// Text.
			Set(view, "textField", Child(window, "Text", typeof(TextMeshPro)).GetComponent<TextMeshPro>());
			// The text comes from the StringVariable loaded at the given path, for example
			// "GDPR/TermsText" for the terms window.
			Set(view, "text", Resources.Load<StringVariable>(textAsset));
			return window;
		}

		public static Text Label(GameObject parent, string name, string text)
		{
			Text label = Child(parent, name, typeof(Text)).GetComponent<Text>();
			label.text = text;
			return label;
		}

		public static GameObject Button<T>(GameObject parent, string name) where T : HButton
		{
			return Child(parent, name, typeof(Image), typeof(T));
		}

		/// <summary>A window's close button, which the back key clicks.</summary>
		public static GameObject CloseButton<T>(GameObject window, string name) where T : HButton
		{
			// BackHandler sits on the same object as the close button, which lets the back key
			// trigger it.
			return Child(window, name, typeof(Image), typeof(T), typeof(BackHandler));
		}
		/// <summary>
		/// The debug tools of the Core scene: a DevelopmentContextView that Core starts, spawning
		/// the FPS text and the configs window under itself.
		/// </summary>
		public static GameObject BuildDevelopment(GameObject parent)
		{
			GameObject root = Child(parent, "DevelopmentContext", typeof(DevelopmentContextView));
			var view = root.GetComponent<DevelopmentContextView>();
			// Switching off autoStartContext leaves the start to Core and keeps the view from
			// starting its context on its own.
			Set(view, "autoStartContext", false);
			Child(root, "DebugMenu", typeof(DebugMenu));
			// SetSpawner reaches into the view's private spawner field and gives it this prefab
			// and the root as parent, so the FPS text is spawned under DevelopmentContext.
			SetSpawner(view, "fpsTextSpawner", root.transform, SceneManager.BuildAsset(() =>
			{
				var fps = new GameObject("FPSCounter", typeof(RectTransform), typeof(FPSCounterText));
				Set(fps.GetComponent<FPSCounterText>(), "uiText", Child(fps, "Text", typeof(Text)).GetComponent<Text>());
				return fps.GetComponent<FPSCounterText>();
			}));
			SetSpawner(view, "configsWindowSpawner", root.transform, SceneManager.BuildAsset(() =>
			{
				var window = new GameObject("ConfigsWindow", typeof(RectTransform), typeof(ConfigsWindow));
				// The prefab is stored inactive, so copies made from it start hidden, because
				// Unity keeps the active state when it instantiates.
				window.SetActive(false);
				var configs = window.GetComponent<ConfigsWindow>();
				Set(configs, "lastFetchText", Child(window, "LastFetch", typeof(Text)).GetComponent<Text>());
				// Both pools live on Content and use its transform as their container, so config
				// buttons and texts end up as siblings.
				GameObject content = Child(window, "Content", typeof(ConfigButtonsPool), typeof(UITextsPool));
				var buttons = content.GetComponent<ConfigButtonsPool>();
				Set(buttons, "prefab", SceneManager.BuildAsset(() =>
				{
					var button = new GameObject("ConfigButton", typeof(RectTransform), typeof(ConfigButton), typeof(NamedAfterLabel));
					Child(button, "Label", typeof(Text));
					return button.GetComponent<ConfigButton>();
				}));
				Set(buttons, "container", content.transform);
				var texts = content.GetComponent<UITextsPool>();
				Set(texts, "prefab", SceneManager.BuildAsset(() => new GameObject("ConfigText", typeof(RectTransform), typeof(Text)).GetComponent<Text>()));
				Set(texts, "container", content.transform);
				Set(configs, "buttonsPool", buttons);
				Set(configs, "textsPool", texts);
				return configs;
			}));
			return root;
		}

		/// <summary>Puts the label before the name of a spawned toggle or button ("MUSIC Toggle",
		/// "Agree GDPRButton") or a redirect link before its name ("FacebookEvbeTia RedirectLinkButton"),
		/// so each can be tapped.</summary>
		public class NamedAfterLabel : MonoBehaviour
		{
			/// <summary>
			/// Name order: a redirect link's Type comes first, then its own Label child's text,
			/// then its parent's Label text; for example, "GDPRButton(Clone)" labelled "Agree"
			/// becomes "Agree GDPRButton".
			/// </summary>
			private void Start() => name = (GetComponent<RedirectLinkButton>()?.Type.ToString()
				?? (transform.Find("Label") ?? transform.parent.Find("Label")).GetComponent<Text>().text) + " " + name.Replace("(Clone)", "");
		}

		/// <summary>The debug panel, in place of SRDebugger's (not drawn): a button for each action
		/// option, named after it, and NAME+ / NAME- buttons for each float option of a container.</summary>
		public class DebugMenu : MonoBehaviour
		{
			private void Update()
			{
				// Update runs every frame and does nothing until the options service is an
				// HOptionsService.
				if (!(SRServiceManager.GetService<IOptionsService>() is HOptionsService options)) return;
				// Add skips names that already exist, so repeating this every frame creates each
				// action button only once.
				foreach (var action in options.Actions) Add(action.Key, action.Value.Action);
				foreach (object container in options.Containers)
				{
					foreach (PropertyInfo p in container.GetType().GetProperties().Where(p => p.PropertyType == typeof(float)))
					{
						// Each float property keeps a Text child named after it; finding that
						// child means its buttons were already made.
						Transform value = transform.Find(p.Name);
						if (value == null)
						{
							value = Child(gameObject, p.Name, typeof(Text)).transform;
							// The step is the property's IncrementAttribute, or 1 when it has
							// none; with a step of 0.5 and a value of 2, NAME+ sets 2.5 and NAME-
							// sets 1.5.
							float step = (float)(p.GetCustomAttribute<SROptions.IncrementAttribute>()?.Increment ?? 1);
							Add(p.Name + "+", () => p.SetValue(container, (float)p.GetValue(container) + step));
							Add(p.Name + "-", () => p.SetValue(container, (float)p.GetValue(container) - step));
						}
						// The value text is refreshed every frame, so changes made by the buttons
						// show up on the next Update.
						value.GetComponent<Text>().text = p.GetValue(container).ToString();
					}
				}
			}

			private void Add(string name, UnityEngine.Events.UnityAction action)
			{
				// The button is named after the action and gets the action as a click listener; a
				// name that already exists is left alone.
				if (transform.Find(name) == null) Child(gameObject, name, typeof(Button)).GetComponent<Button>().onClick.AddListener(action);
			}
		}

		private static void SetSpawner(object view, string field, Transform parent, object prefab)
		{
			// The spawner is read from a private instance field of the view's runtime type, and
			// its prefab and parent are then set on that object.
			object spawner = view.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
			Set(spawner, "prefab", prefab);
			Set(spawner, "parent", parent);
		}

		public static GameObject Child(GameObject parent, string name, params Type[] components)
		{
			// Every child gets a RectTransform and is parented with worldPositionStays false,
			// which keeps its local values; the requested components are then added in the given
			// order.
			var child = new GameObject(name, typeof(RectTransform));
			child.transform.SetParent(parent.transform, false);
			foreach (Type type in components)
			{
				child.AddComponent(type);
			}
			return child;
		}

		/// <summary>Sets a serialized field, as the scene file would.</summary>
		public static void Set(object target, string field, object value) => target.Set(field, value);
	}
}
