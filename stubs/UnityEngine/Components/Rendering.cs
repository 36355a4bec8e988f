// Stand-in for the UnityEngine rendering types (Renderer, SpriteRenderer, MeshRenderer, Material,
// Shader, Sprite, Font, SortingLayer): nothing is drawn, the objects keep the state scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField]
		private Material sharedMaterial;
		[SerializeField]
		private int order;
		[SerializeField]
		private int layerId;

		private bool materialInstanced;

		// Like Unity, the first read gives this renderer its own copy of the shared material (an empty
		// material when it has none).
		public Material material
		{
			get
			{
				if (!materialInstanced)
				{
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null);
					materialInstanced = true;
				}
				return sharedMaterial;
			}
		}

		public int sortingOrder
		{
			get { return order; }
			set { order = value; }
		}

		public int sortingLayerID
		{
			get { return layerId; }
			set { layerId = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		[SerializeField]
		private Sprite spriteAsset;
		[SerializeField]
		private Color tint = Color.white;

		public Sprite sprite
		{
			get { return spriteAsset; }
			set { spriteAsset = value; }
		}

		public Color color
		{
			get { return tint; }
			set { tint = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			foreach (KeyValuePair<string, Color> pair in source.colors)
			{
				colors[pair.Key] = pair.Value;
			}
		}

		public Shader shader { get; set; }

		public void SetColor(string name, Color value) => colors[name] = value;
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// No shader files exist here, so every shader the game names counts as built in.
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader shader))
			{
				shaders[name] = shader = new Shader { name = name };
			}
			return shader;
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public static class SortingLayer
	{
		private static readonly List<string> names = new List<string> { "Default" };

		// Layers are not read from project settings: each new name becomes the next layer.
		public static int NameToID(string name)
		{
			int id = names.IndexOf(name);
			if (id < 0)
			{
				names.Add(name);
				id = names.Count - 1;
			}
			return id;
		}
	}
}
