// Stand-in for UnityEngine.Camera: orthographic mapping between screen, viewport and world space
// from the camera transform (position and rotation); Render draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private static readonly List<Camera> enabledCameras = new List<Camera>();

		public bool orthographic = true;
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture;

		/// <summary>The first enabled camera tagged MainCamera, else the first enabled camera.</summary>
		public static Camera main => enabledCameras.Find(c => c.CompareTag("MainCamera")) ?? (enabledCameras.Count > 0 ? enabledCameras[0] : null);

		public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		public float aspect => (float)pixelWidth / pixelHeight;

		public void Render()
		{
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
		public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z);

		// Viewport (0..1, z = distance along the view) to world: the view spans 2*size high, 2*size*aspect wide.
		public Vector3 ViewportToWorldPoint(Vector3 p)
			=> transform.position + transform.rotation * new Vector3((p.x - 0.5f) * 2f * orthographicSize * aspect, (p.y - 0.5f) * 2f * orthographicSize, p.z);

		public Vector3 WorldToViewportPoint(Vector3 world)
		{
			var local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3(local.x / (2f * orthographicSize * aspect) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
		public Vector3 WorldToScreenPoint(Vector3 world) => ViewportToScreenPoint(WorldToViewportPoint(world));

		internal override void OnEngineEnable() => enabledCameras.Add(this);
		internal override void OnEngineDisable() => enabledCameras.Remove(this);
	}
}
