// Stand-in for UnityEngine.UI graphics (Graphic, MaskableGraphic, Image, Text): nothing is drawn,
// the components only keep the state scripts set and read.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField]
		private Color graphicColor = Color.white;
		[SerializeField]
		private bool isRaycastTarget = true;

		public virtual Color color
		{
			get { return graphicColor; }
			// Only stores the colour in this stub; Unity's Graphic also marks its vertices dirty
			// so the change is redrawn.
			set { graphicColor = value; }
		}

		public virtual bool raycastTarget
		{
			get { return isRaycastTarget; }
			set { isRaycastTarget = value; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		[SerializeField]
		private Sprite imageSprite;
		[SerializeField]
		private float imageFillAmount = 1f;

		public Sprite sprite
		{
			get { return imageSprite; }
			set { imageSprite = value; }
		}

		public float fillAmount
		{
			get { return imageFillAmount; }
			set { imageFillAmount = Mathf.Clamp01(value); }
		}
	}

	public class Text : MaskableGraphic
	{
		[SerializeField]
		private string textValue = "";
		[SerializeField]
		private Font textFont;

		public virtual string text
		{
			get { return textValue; }
			set { textValue = value ?? ""; }
		}

		public Font font
		{
			get { return textFont; }
			set { textFont = value; }
		}
	}
}
