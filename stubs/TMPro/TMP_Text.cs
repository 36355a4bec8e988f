// Stand-in for TextMesh Pro (TMPro): the text components keep their text and colour; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField]
		private string textValue = "";

		public virtual string text
		{
			get { return textValue; }
			set { textValue = value; }
		}
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
