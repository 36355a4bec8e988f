// The Gameplay scene and the game's prefabs, built in code with blank art, for Scenes.Register.
using System;
using System.Collections.Generic;
using System.Reflection;
using CalsaLio.Loader;
using Planes.Animations;
using Planes.CoreModules;
using Planes.Game;
using Planes.Game.Aircrafts;
using Planes.Game.Aircrafts.Collisions;
using Planes.Game.Bounduary;
using Planes.Game.Customisation;
using Planes.Game.Landing;
using Planes.Game.Landing.Indicator;
using Planes.Game.SoftCurrency;
using Planes.GameInput;
using Planes.Levels;
using Planes.Map;
using Planes.Particles;
using Planes.Screenshots;
using Planes.Sound;
using Planes.Trajectory;
using Planes.Tutorial;
using Planes.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vectrosity;
using static Host.GameplayUIScenes;

namespace Host
{
	/// <summary>
	/// Builds the game's aircraft, strip, coin and indicator prefabs in code, and builds the
	/// Gameplay scene that loads them back by path. Register must run before that scene loads,
	/// because Build only loads prefabs through the paths Register set up.
	/// </summary>
	public static class PlanesScene
	{
		/// <summary>
		/// Register adds this prefix to every prefab path and Prefab&lt;T&gt; adds it again on
		/// load, so the two sides must use the same suffix. For example, "Strip" +
		/// LandStripType.PlaneBig becomes "Planes/Prefabs/StripPlaneBig".
		/// </summary>
		public const string PREFABS = "Planes/Prefabs/";
		public const int TOUCHABLE_LAYER = 8;

		public static void Register()
		{
			// Register is the only place that registers the aircraft builders, so the layer is
			// named before any aircraft is built and put on it.
			LayerMask.SetLayerName(TOUCHABLE_LAYER, "Touchable");
			foreach (LandStripType type in Enum.GetValues(typeof(LandStripType)))
			{
				// Each lambda captures its own copy of the type, so each path builds the aircraft
				// or strip of that type and not the loop's last value.
				LandStripType t = type;
				Resources.Register(PREFABS + "Aircraft" + t, () => BuildAircraft(t));
				Resources.Register(PREFABS + "Strip" + t, () => BuildStrip(t));
			}
			Resources.Register(PREFABS + "Scenery", () => new GameObject("Scenery", typeof(EnvironmentObject)));
			Resources.Register(PREFABS + "CoinParticles", () => new GameObject("CoinParticles", typeof(ParticleSystem), typeof(ParticleDestroyer)));
			Resources.Register(PREFABS + "Coin", BuildCoin);
			Resources.Register(PREFABS + "OffscreenIndicator", BuildIndicator);
			// Build later loads the paths registered above. Those builders are lambdas, so each
			// prefab is made when its path is first loaded, not here.
			SceneManager.RegisterBuilder(SceneName.GAMEPLAY, Build);
		}

		/// <summary>
		/// The name is the part of the path after PREFABS, such as "Aircraft" + type. It must match
		/// a path that Register set up.
		/// </summary>
		public static T Prefab<T>(string name) where T : Component => Resources.Load<T>(PREFABS + name);

		/// <summary>A child object of the game world (no RectTransform).</summary>
		public static GameObject Child(GameObject parent, string name, params Type[] types)
		{
			var go = new GameObject(name, types);
			// Passing false keeps the new object's default local position and rotation, so the
			// child sits at its parent's origin.
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		/// <summary>The main camera, looking at the world's origin.</summary>
		public static Camera MainCamera()
		{
			var camera = new GameObject("Main Camera", typeof(Camera));
			// The MainCamera tag is what lets Camera.main find this camera.
			camera.tag = "MainCamera";
			// The camera is 10 units back on z, so the world at z = 0 is in front of it.
			camera.transform.position = new Vector3(0f, 0f, -10f);
			return camera.GetComponent<Camera>();
		}

		/// <summary>Anchors the rect to fill its parent (the screen, for a canvas).</summary>
		private static void Stretch(GameObject go)
		{
			var rect = go.GetComponent<RectTransform>();
			// Anchors set to 0 and 1 with a zero sizeDelta make the rect exactly as large as its
			// parent. A zero anchoredPosition then centres it.
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
			rect.anchoredPosition = Vector2.zero;
		}

		private static GameObject BuildAircraft(LandStripType type)
		{
			var root = new GameObject("Aircraft" + type, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Aircraft), typeof(AutoPilot));
			// Only the aircraft root goes on the Touchable layer. Its child colliders stay on the
			// default layer.
			root.layer = TOUCHABLE_LAYER;
			root.GetComponent<CircleCollider2D>().radius = 0.3f;
			// Writing the type into the Aircraft ties the aircraft to the landing strip built with
			// the same type in BuildStrip.
			Set(root.GetComponent<Aircraft>(), "targetStripType", type);

			var skin = Child(root, "Skin", typeof(SpriteRenderer), typeof(SkinChanger), typeof(SkinOrderChanger), typeof(OnLandAlphaFade));
			skin.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "Skin" + type };
			// The direct-path skin is a new blank sprite. The indirect-path skin at the next line
			// reuses the renderer's own sprite, so the two are different objects.
			Set(skin.GetComponent<SkinChanger>(), "directPathSkin", new Sprite());
			Set(skin.GetComponent<SkinChanger>(), "indirectPathSkin", skin.GetComponent<SpriteRenderer>().sprite);
			Child(root, "Trail", typeof(ParticleSystem), typeof(ParticlesColorChanger), typeof(OnLandParticlesKill), typeof(ParticlesPauser));

			// This trigger has radius 1, larger than the body's 0.3, so it overlaps other objects
			// before the bodies themselves touch.
			var warning = Child(root, "CollisionIndicator", typeof(CircleCollider2D), typeof(CollisionIncidator));
			warning.GetComponent<CircleCollider2D>().isTrigger = true;
			warning.GetComponent<CircleCollider2D>().radius = 1f;
			var graphic = Child(warning, "Graphic", typeof(SpriteRenderer), typeof(CollisionIndicatorGraphic));
			Set(warning.GetComponent<CollisionIncidator>(), "indicator", graphic.GetComponent<CollisionIndicatorGraphic>());

			// The bouncer's radius matches the root collider's 0.3.
			Child(root, "Bouncer", typeof(CircleCollider2D), typeof(BounduaryBouncer)).GetComponent<CircleCollider2D>().radius = 0.3f;
			// The shadow follows the Skin child's transform, not the root's.
			Set(Child(root, "Shadow", typeof(SpriteRenderer), typeof(Planes.Game.Aircrafts.Shadow)).GetComponent<Planes.Game.Aircrafts.Shadow>(), "target", skin.transform);
			return root;
		}

		private static GameObject BuildStrip(LandStripType type)
		{
			var root = new GameObject("Strip" + type, typeof(EnvironmentObject), typeof(LandingStrip));
			Set(root.GetComponent<LandingStrip>(), "type", type);

			var snapper = Child(root, "Snapper", typeof(BoxCollider2D), typeof(Snapper));
			snapper.GetComponent<BoxCollider2D>().isTrigger = true;
			// A maximum snap angle of 180 accepts an aircraft arriving from any direction.
			Set(snapper.GetComponent<Snapper>(), "maxSnapAngle", 180f);

			var lights = Child(root, "Lights", typeof(Lights));
			var lightList = new List<LandingLight>();
			// Four lights, Light0 to Light3, each with an empty Glow child. They are listed in
			// this order on the Lights component.
			for (int i = 0; i < 4; i++)
			{
				var light = Child(lights, "Light" + i, typeof(LandingLight));
				Child(light, "Glow");
				lightList.Add(light.GetComponent<LandingLight>());
			}
			Set(lights.GetComponent<Lights>(), "lights", lightList);

			var indicator = Child(root, "Indicator", typeof(RectTransform), typeof(CanvasGroup));
			var arrow = Child(indicator, "Arrow", typeof(RectTransform), typeof(Image));
			// Helicopter strips get a HelipadIndicator whose one arrow is raised one unit. Every
			// other strip type gets a PlaneStripIndicator with the arrow and a second Inside
			// image.
			if (type == LandStripType.Helicopter)
			{
				Set(indicator.AddComponent<HelipadIndicator>(), "indicatorGraphics", new List<Image> { arrow.GetComponent<Image>() });
				arrow.transform.localPosition = new Vector3(0f, 1f, 0f);
			}
			else
			{
				var strip = indicator.AddComponent<PlaneStripIndicator>();
				Set(strip, "indicatorGraphic", arrow.GetComponent<Image>());
				Set(strip, "insideGraphic", Child(indicator, "Inside", typeof(RectTransform), typeof(Image)).GetComponent<Image>());
			}
			return root;
		}

		private static GameObject BuildCoin()
		{
			var coin = new GameObject("Coin", typeof(Animator), typeof(CircleCollider2D), typeof(Collectible));
			coin.GetComponent<CircleCollider2D>().isTrigger = true;
			coin.GetComponent<CircleCollider2D>().radius = 0.3f;
			var collectible = coin.GetComponent<Collectible>();
			// The coin's lifetime is 6 and its collect velocity is 10. The second value is passed
			// as an int, so the field it is written to must accept that type.
			Set(collectible, "lifeTime", 6f);
			Set(collectible, "collectVelocity", 10);
			// The particles prefab is loaded by its registered path when a coin is built, so that
			// path must be registered by then. Register always does this.
			Set(collectible, "showParticles", Resources.Load<GameObject>(PREFABS + "CoinParticles"));
			return coin;
		}

		private static GameObject BuildIndicator()
		{
			var go = new GameObject("OffscreenIndicator", typeof(RectTransform), typeof(OffscreenIndicator));
			Set(go.GetComponent<OffscreenIndicator>(), "backgroundGraphic", Child(go, "Background", typeof(RectTransform), typeof(Image)).GetComponent<Image>());
			Set(go.GetComponent<OffscreenIndicator>(), "foregroundGraphic", Child(go, "Foreground", typeof(RectTransform), typeof(Image)).GetComponent<Image>());
			return go;
		}

		private static void Build()
		{
			// The camera is created first because the bounds below are sized from its
			// orthographicSize and aspect.
			Camera view = MainCamera();

			new GameObject("ScreenshotMaker", typeof(ScreenshotMaker));
			var pool = new GameObject("ObjectPool", typeof(Planes.ObjectPool.ObjectPool));
			var aircrafts = new List<Aircraft>();
			// The list holds one aircraft prefab per LandStripType, in the enum's order.
			foreach (LandStripType type in Enum.GetValues(typeof(LandStripType)))
				aircrafts.Add(Prefab<Aircraft>("Aircraft" + type));
			Set(new GameObject("Customisation", typeof(CustomisationController)).GetComponent<CustomisationController>(), "aircrafts", aircrafts);

			var spawner = new GameObject("PlanesSpawner", typeof(PlanesSpawner)).GetComponent<PlanesSpawner>();
			var areas = new List<SpawnArea>();
			// Each strip type gets its own spawn area, each at distance 1 from the screen with a
			// spawn size of 0.5.
			foreach (LandStripType type in Enum.GetValues(typeof(LandStripType)))
			{
				var area = new SpawnArea();
				Set(area, "landstripType", type);
				Set(area, "distanceFromScreen", 1f);
				Set(area, "spawnSize", 0.5f);
				areas.Add(area);
			}
			Set(spawner, "spawnAreas", areas);

			var game = new GameObject("GameMaster", typeof(GameMaster)).GetComponent<GameMaster>();
			Set(game, "spawner", spawner);

			var levelSpawner = new GameObject("LevelSpawner", typeof(LevelSpawner)).GetComponent<LevelSpawner>();
			var levelPrefabs = new List<LevelPrefabs>();
			var scenery = Prefab<EnvironmentObject>("Scenery");
			// Each EnvironmentType gets an entry with the same three strips. The single blank
			// Scenery prefab is used as the tower, the background and the only tree.
			foreach (EnvironmentType environment in Enum.GetValues(typeof(EnvironmentType)))
			{
				levelPrefabs.Add(new LevelPrefabs
				{
					environmentType = environment,
					bigLanding = Prefab<EnvironmentObject>("Strip" + LandStripType.PlaneBig),
					smallLanding = Prefab<EnvironmentObject>("Strip" + LandStripType.PlaneSmall),
					heliPad = Prefab<EnvironmentObject>("Strip" + LandStripType.Helicopter),
					tower = scenery,
					background = scenery,
					trees = new List<EnvironmentObject> { scenery }
				});
			}
			Set(levelSpawner, "levelPrefabs", levelPrefabs);

			var tutorial = new GameObject("Tutorial", typeof(TutorialController)).GetComponent<TutorialController>();
			var hints = Child(tutorial.gameObject, "Hints", typeof(Animation));
			// The hints object starts inactive, with a one-second clip and the hand image as its
			// only tutorial graphic.
			hints.SetActive(false);
			var clip = new AnimationClip();
			Set(clip, "clipLength", 1f);
			hints.GetComponent<Animation>().clip = clip;
			var hand = Child(hints, "Hand", typeof(RectTransform), typeof(Image));
			Set(hints.AddComponent<TutorialBehaviour>(), "tutorialComponents", new List<MaskableGraphic> { hand.GetComponent<Image>() });
			Set(tutorial, "aircraftPrefab", Prefab<Aircraft>("Aircraft" + LandStripType.PlaneBig));
			// The tutorial spawns aircraft at (-1.5, 3) and (1.5, 3), mirrored about x = 0.
			Set(tutorial, "spawnPositions", new List<Vector3> { new Vector3(-1.5f, 3f, 0f), new Vector3(1.5f, 3f, 0f) });
			Set(tutorial, "tutorialBehaviour", hints.GetComponent<TutorialBehaviour>());

			new GameObject("EventSystem", typeof(EventSystem));
			var canvas = new GameObject("GameplayCanvas", typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster));
			Stretch(canvas);
			// The canvas is placed at the screen's centre. On a 1080 by 1920 screen this is (540,
			// 960), the same point BuildTravelMap uses for its own canvas.
			canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			var input = Child(canvas, "Input", typeof(RectTransform), typeof(Image), typeof(InputController)).GetComponent<InputController>();
			Stretch(input.gameObject);
			var finger = new GameObject("Finger", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Finger));
			// The finger is a kinematic trigger with radius 0.2. It starts at (100, 100) rather
			// than at the origin.
			finger.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			finger.GetComponent<CircleCollider2D>().isTrigger = true;
			finger.GetComponent<CircleCollider2D>().radius = 0.2f;
			finger.transform.position = new Vector3(100f, 100f, 0f);

			// The height is the camera's full vertical view in world units, and the width is that
			// height times the aspect. For example, orthographicSize 5 and aspect 0.5625 give 10
			// by 5.625. Each bound is 0.2 thick.
			float height = 2f * view.orthographicSize;
			foreach (string side in new[] { "Right", "Left", "Top", "Bottom" })
			{
				var bound = new GameObject("Bound" + side, typeof(BoxCollider2D), typeof(Bound));
				bool vertical = side == "Right" || side == "Left";
				// As long as the screen edge, so an aircraft crossing one border beyond a corner is still outside the other.
				bound.GetComponent<BoxCollider2D>().size = vertical ? new Vector2(0.2f, height) : new Vector2(height * view.aspect, 0.2f);
				// BoundType is a nested non-public enum reached by reflection. Enum.Parse needs
				// members named exactly Right, Left, Top and Bottom, and throws if one is missing.
				var boundType = typeof(Bound).GetNestedType("BoundType", BindingFlags.NonPublic);
				Set(bound.GetComponent<Bound>(), "boundType", Enum.Parse(boundType, side));
			}

			var core = new GameObject("Core", typeof(Core)).GetComponent<Core>();
			Set(core, "game", game);
			Set(core, "gameInput", input);
			Set(core, "tutorial", tutorial);
			Set(core, "levelSpawner", levelSpawner);
			// These two assets are loaded from paths under "Planes/", outside the PREFABS folder.
			Set(core, "levelsAsset", Resources.Load<LevelsAsset>("Planes/LevelsAsset"));
			Set(core, "pathData", Resources.Load<PathData>("Planes/PathData"));

			BuildSound();
			// BuildUI puts its views on the gameplay canvas made above, so it has to run after
			// that canvas exists.
			BuildUI(canvas);
			BuildTravelMap();
		}

		private static void BuildSound()
		{
			var sound = new GameObject("Sound", typeof(SoundController)).GetComponent<SoundController>();
			Set(sound, "gameplayMusicSource", Child(sound.gameObject, "GameplayMusic", typeof(AudioSource)).GetComponent<AudioSource>());
			Set(sound, "menuMusicSource", Child(sound.gameObject, "MenuMusic", typeof(AudioSource)).GetComponent<AudioSource>());
			var sounds = new List<SoundData>();
			// Each SoundType gets one SoundData holding a single clip, loaded from "Planes/Sound/"
			// followed by the type's name.
			foreach (SoundType type in Enum.GetValues(typeof(SoundType)))
			{
				var data = new SoundData();
				Set(data, "type", type);
				Set(data, "clips", new List<AudioClip> { Resources.Load<AudioClip>("Planes/Sound/" + type) });
				sounds.Add(data);
			}
			Set(sound, "sounds", sounds);
		}

		private static Button Button(GameObject parent, string name)
		{
			return Child(parent, name, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();
		}

		private static TextAnimation TextAnimation(GameObject parent, string name)
		{
			return Child(parent, name, typeof(RectTransform), typeof(Text), typeof(TextAnimation)).GetComponent<TextAnimation>();
		}

		private static void BuildUI(GameObject canvas)
		{
			Child(canvas, "Overlay", typeof(RectTransform), typeof(Image), typeof(Overlay));
			Child(canvas, "Score", typeof(RectTransform), typeof(Text), typeof(ScoreText));
			Child(canvas, "ScoreIcon", typeof(RectTransform), typeof(Image), typeof(ScoreIcon));

			var indicators = Child(canvas, "Indicators", typeof(RectTransform), typeof(IndicatorsController)).GetComponent<IndicatorsController>();
			Set(indicators, "indicatorPrefab", Prefab<OffscreenIndicator>("OffscreenIndicator"));
			var sets = new List<IndicatorSet>();
			foreach (LandStripType type in Enum.GetValues(typeof(LandStripType)))
			{
				// The set is written through an object reference and then cast back. This keeps
				// the written type in the value added to the list even if IndicatorSet is a
				// struct.
				object set = new IndicatorSet();
				Set(set, "landstripType", type);
				sets.Add((IndicatorSet)set);
			}
			Set(indicators, "indicatorSetList", sets);

			var coins = new GameObject("SoftCurrencySpawner", typeof(SoftCurrencySpawner)).GetComponent<SoftCurrencySpawner>();
			Set(coins, "collectible", Prefab<Collectible>("Coin"));
			// The coin prefab is the Coin path registered in Register, with a bounds offset of
			// 0.5.
			Set(coins, "boundsOffset", 0.5f);

			var start = Child(canvas, "StartView", typeof(RectTransform), typeof(StartView));
			// Views are built inactive, and ViewController at the end receives all three of them.
			start.SetActive(false);
			var startButton = Button(start, "StartGameButton");
			// The listener is a method on a StartGameButton added to the same object, so the click
			// is handled there.
			startButton.onClick.AddListener(startButton.gameObject.AddComponent<StartGameButton>().OnStartGameClicked);
			var skip = Button(start, "SkipLevelButton");
			// The skip button starts hidden. It also gets a PlanesButton, which is what StartView
			// holds for it.
			skip.gameObject.SetActive(false);
			skip.onClick.AddListener(skip.gameObject.AddComponent<SkipLevelButton>().OnSkipLevelClicked);
			Set(start.GetComponent<StartView>(), "skipLevelButton", skip.gameObject.AddComponent<PlanesButton>());

			var finished = Child(canvas, "LevelFinishedView", typeof(RectTransform), typeof(LevelFinishedView));
			finished.SetActive(false);
			// The finished view gets three animated texts for the level number, score and bonus.
			// The failed view below reuses the LevelScore name for its single text.
			Set(finished.GetComponent<LevelFinishedView>(), "levelNumberText", TextAnimation(finished, "LevelNumber"));
			Set(finished.GetComponent<LevelFinishedView>(), "levelScoreText", TextAnimation(finished, "LevelScore"));
			Set(finished.GetComponent<LevelFinishedView>(), "levelBonusText", TextAnimation(finished, "LevelBonus"));
			Child(finished, "TotalScore", typeof(RectTransform), typeof(Text), typeof(TotalScoreText));
			var next = Button(finished, "NextLevelButton");
			next.onClick.AddListener(next.gameObject.AddComponent<NextLevelButton>().OnNextLevelClicked);

			var failed = Child(canvas, "LevelFailedView", typeof(RectTransform), typeof(LevelFailedView));
			failed.SetActive(false);
			Set(failed.GetComponent<LevelFailedView>(), "levelScoreText", TextAnimation(failed, "LevelScore"));

			var views = Child(canvas, "Views", typeof(RectTransform), typeof(ViewController)).GetComponent<ViewController>();
			Set(views, "resultScreen", finished.GetComponent<LevelFinishedView>());
			Set(views, "levelFailedView", failed.GetComponent<LevelFailedView>());
			Set(views, "startView", start.GetComponent<StartView>());
		}

		private static void BuildTravelMap()
		{
			// The travel map has its own canvas, separate from the gameplay canvas, placed at the
			// fixed point (540, 960).
			var map = new GameObject("TravelMap", typeof(RectTransform), typeof(Canvas), typeof(CanvasGroup), typeof(GraphicRaycaster), typeof(TravelMap));
			map.transform.position = new Vector3(540f, 960f, 0f);
			var travel = map.GetComponent<TravelMap>();
			var scroll = Child(map, "Scroll", typeof(RectTransform), typeof(ScrollRect)).GetComponent<ScrollRect>();
			var content = Child(scroll.gameObject, "Content", typeof(RectTransform));
			// Pointing content at the Content rect is what lets the ScrollRect move the pins,
			// airplane and route together.
			scroll.content = content.GetComponent<RectTransform>();
			var pins = Child(content, "Pins", typeof(RectTransform), typeof(MapPinsController));
			var pinList = new List<MapPin>();
			int idx = 0;
			foreach (EnvironmentType environment in Enum.GetValues(typeof(EnvironmentType)))
			{
				var pin = Child(pins, "Pin" + environment, typeof(RectTransform));
				Child(pin, "Image", typeof(RectTransform), typeof(Image)).SetActive(false);
				var mapPin = pin.AddComponent<MapPin>();
				// Idx is assigned before idx is incremented on the position line, so a pin's Idx
				// equals its position index.
				mapPin.Idx = idx;
				Set(mapPin, "enviroType", environment);
				// The pins sit 400 apart at a height of 300: index 0 at x 200, index 1 at x 600,
				// index 2 at x 1000.
				pin.GetComponent<RectTransform>().anchoredPosition = new Vector2(200f + 400f * idx++, 300f);
				pinList.Add(mapPin);
			}
			Set(pins.GetComponent<MapPinsController>(), "mapPins", pinList);
			Set(travel, "pinsController", pins.GetComponent<MapPinsController>());
			Set(travel, "scrollRect", scroll);
			var airplane = Child(content, "Airplane", typeof(RectTransform), typeof(Image), typeof(MapAirplane));
			Set(airplane.GetComponent<MapAirplane>(), "targetObject", scroll);
			Set(travel, "airplane", airplane.GetComponent<RectTransform>());
			Set(travel, "vectorObjectLine", Child(content, "Route", typeof(RectTransform), typeof(VectorObject2D)).GetComponent<VectorObject2D>());
			var firstPoint = Child(content, "FirstPoint", typeof(RectTransform)).GetComponent<RectTransform>();
			// The first point is placed at (100, 150), to the left of the first pin at x 200.
			firstPoint.anchoredPosition = new Vector2(100f, 150f);
			Set(travel, "firstUserExperiencePoint", firstPoint);
			// The curve's two keys are both 1, so it gives 1 over the whole range from 0 to 1.
			Set(travel, "animationCurve", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f)));
		}
	}
}
