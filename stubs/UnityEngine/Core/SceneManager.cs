// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes by name, single and
// additive loads, async operations, unloads and the active scene. Scene files are not written:
// the host registers a builder for each scene name, run when the scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	internal sealed class SceneData
	{
		private static int nextHandle;
		internal readonly int handle = ++nextHandle;
		internal readonly List<GameObject> roots = new List<GameObject>();
		internal string name;
		internal bool loaded;
	}

	public struct Scene
	{
		internal readonly SceneData data;

		internal Scene(SceneData data) { this.data = data; }

		public string name => data?.name;
		public bool isLoaded => data != null && data.loaded;
		public int handle => data?.handle ?? 0;
		public int rootCount => data?.roots.Count ?? 0;
		public bool IsValid() => data != null;
		public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? new GameObject[0];

		public static bool operator ==(Scene a, Scene b) => a.data == b.data;
		public static bool operator !=(Scene a, Scene b) => a.data != b.data;
		public override bool Equals(object other) => other is Scene s && s.data == data;
		public override int GetHashCode() => handle;
	}

	public static class SceneManager
	{
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static SceneData activeScene = new SceneData { name = "", loaded = true };
		private static readonly List<SceneData> scenes = new List<SceneData> { activeScene };
		private static readonly List<Action> pending = new List<Action>();
		private static SceneData building;
		private static bool buildingAsset;

		internal static readonly SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", loaded = true };

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;

		/// <summary>Where a new GameObject goes: the scene being built, nowhere while an asset
		/// (a prefab) is being built, else the active scene.</summary>
		internal static SceneData CreationScene => buildingAsset ? null : building ?? activeScene;

		/// <summary>Registers what a scene holds: the builder makes its objects when it loads.</summary>
		public static void RegisterBuilder(string sceneName, Action builder) => builders[sceneName] = builder;

		/// <summary>Builds objects outside every scene, as an asset (a prefab): they never wake.</summary>
		public static T BuildAsset<T>(Func<T> build)
		{
			bool was = buildingAsset;
			buildingAsset = true;
			try { return build(); }
			finally { buildingAsset = was; }
		}

		public static int sceneCount => scenes.Count;
		public static Scene GetSceneAt(int index) => new Scene(scenes[index]);
		public static Scene GetActiveScene() => new Scene(activeScene);
		public static Scene GetSceneByName(string name) => new Scene(scenes.FirstOrDefault(s => s.name == name));

		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded) return false;
			activeScene = scene.data;
			return true;
		}

		public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.MoveToScene(scene.data);

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

		public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			var operation = new AsyncOperation();
			pending.Add(() => Load(sceneName, mode, operation));
			return operation;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			// Any valid scene is queued for unloading here, even the only loaded one, which Unity
			// refuses with an error. Unloading the last scene in this stub leaves the active scene
			// null, so GetActiveScene gives an invalid Scene until the next load.
			if (!scene.IsValid()) return null;
			var operation = new AsyncOperation();
			pending.Add(() =>
			{
				Unload(scene.data);
				operation.Complete();
			});
			return operation;
		}

		internal static void Reset()
		{
			pending.Clear();
			foreach (SceneData scene in scenes.ToArray()) Unload(scene);
			foreach (GameObject kept in DontDestroyScene.roots.ToArray()) kept.DestroyHierarchy();
			activeScene = new SceneData { name = "", loaded = true };
			scenes.Add(activeScene);
		}

		internal static IEnumerable<SceneData> LoadedScenes()
		{
			foreach (SceneData scene in scenes.ToArray())
			{
				if (scene.loaded) yield return scene;
			}
			yield return DontDestroyScene;
		}

		/// <summary>Carries out the loads and unloads asked for since the last frame.</summary>
		internal static void ProcessPending()
		{
			Action[] now = pending.ToArray();
			pending.Clear();
			foreach (Action next in now) next();
		}

		private static void Load(string sceneName, LoadSceneMode mode, AsyncOperation operation)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (SceneData old in scenes.ToArray()) Unload(old);
			}
			var scene = new SceneData { name = sceneName };
			scenes.Add(scene);
			SceneData previous = building;
			building = scene;
			try
			{
				builders[sceneName]();
			}
			finally
			{
				building = previous;
			}
			scene.loaded = true;
			if (activeScene == null || mode == LoadSceneMode.Single) activeScene = scene;
			foreach (GameObject root in scene.roots.ToArray()) EngineLoop.Reconcile(root);
			Debug.Log("[SceneManager] Loaded " + sceneName + " (" + mode + ")");
			sceneLoaded?.Invoke(new Scene(scene), mode);
			operation.Complete();
		}

		private static void Unload(SceneData scene)
		{
			if (!scenes.Contains(scene)) return;
			foreach (GameObject root in scene.roots.ToArray()) root.DestroyHierarchy();
			scene.loaded = false;
			scenes.Remove(scene);
			if (activeScene == scene) activeScene = scenes.FirstOrDefault(s => s.loaded);
			sceneUnloaded?.Invoke(new Scene(scene));
		}
	}
}
