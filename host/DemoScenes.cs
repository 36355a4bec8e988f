// The Vectrosity demo scenes and a scene for DrawCurve, built in code (blank textures), for Scenes.Register.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vectrosity.Demos.Scripts.Curve;
using Vectrosity.Demos.Scripts.Ellipse;

namespace Host
{
	public static class DemoScenes
	{
		/// <summary>Anchor, control, anchor, control, in screen points.</summary>
		private static readonly Vector2[] CURVE = { new Vector2(200, 600), new Vector2(200, 1400), new Vector2(880, 600), new Vector2(880, 1400) };

		public static void Register()
		{
			SceneManager.RegisterBuilder("SimpleCurve", () => new GameObject("SimpleCurve", typeof(SimpleCurve)).GetComponent<SimpleCurve>().curvePoints = (Vector2[])CURVE.Clone());
			SceneManager.RegisterBuilder("Curve", BuildCurve);
			SceneManager.RegisterBuilder("Ellipse", () => new GameObject("Ellipse", typeof(Ellipse2)).GetComponent<Ellipse2>().lineTexture = Blank("lineTexture"));
			SceneManager.RegisterBuilder("DrawCurve", BuildDrawCurve);
		}

		private static Texture Blank(string name) => new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = name };

		/// <summary>The curve and its four points, placed in viewport space as the points' script
		/// places them; the camera sends the mouse drags.</summary>
		private static void BuildCurve()
		{
			Camera camera = PlanesScene.MainCamera();
			camera.gameObject.AddComponent<MouseDrag>();
			new GameObject("BackupDrawCurve", typeof(BackupDrawCurve)).GetComponent<BackupDrawCurve>().curvePoints = (Vector2[])CURVE.Clone();
			for (int i = 0; i < CURVE.Length; i++)
			{
				var point = new GameObject("CurvePoint" + i, typeof(RectTransform), typeof(CurvePointControl));
				point.GetComponent<CurvePointControl>().objectNumber = i;
				point.transform.position = camera.ScreenToViewportPoint(CURVE[i]);
			}
		}

		/// <summary>minPixelMove is compared with world distances: 0.05 is about 10 screen points.</summary>
		private static void BuildDrawCurve()
		{
			PlanesScene.MainCamera();
			var drawer = new GameObject("DrawCurve", typeof(DrawCurve)).GetComponent<DrawCurve>();
			drawer.lineTexture = Blank("lineTexture");
			drawer.finishedLineTexture = Blank("finishedLineTexture");
			drawer.minPixelMove = 0.05f;
		}

		/// <summary>The engine's mouse events for screen-space elements: the curve point pressed
		/// (within RADIUS points) gets OnMouseDrag each frame the button stays down.</summary>
		public class MouseDrag : MonoBehaviour
		{
			private const float RADIUS = 40f;
			private CurvePointControl pressed;

			private void Update()
			{
				if (Input.GetMouseButtonDown(0))
				{
					pressed = FindObjectsOfType<CurvePointControl>().FirstOrDefault(p => Vector2.Distance(Camera.main.ViewportToScreenPoint(p.transform.position), Input.mousePosition) < RADIUS);
				}
				if (!Input.GetMouseButton(0)) pressed = null;
				if (pressed != null) pressed.SendMessage("OnMouseDrag");
			}
		}
	}
}
