// Stand-in for UnityEngine.UI selectables (Selectable, Button, Toggle, InputField, ColorBlock):
// a pointer click on an active, interactable Button invokes onClick; on a Toggle it flips isOn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// Transition colours are not modelled: nothing is drawn.
	[Serializable]
	public struct ColorBlock
	{
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField]
		private bool isInteractable = true;
		[SerializeField]
		private ColorBlock colorBlock;

		public bool interactable
		{
			get { return isInteractable; }
			set { isInteractable = value; }
		}

		public ColorBlock colors
		{
			get { return colorBlock; }
			set { colorBlock = value; }
		}

		// Like Unity: active and enabled, interactable, and no enabled parent CanvasGroup forbids it.
		internal bool AcceptsInput()
		{
			if (!isActiveAndEnabled || !isInteractable)
			{
				return false;
			}
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
				{
					if (group.enabled && !group.interactable)
					{
						return false;
					}
				}
			}
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField]
		private ButtonClickedEvent clickEvent = new ButtonClickedEvent();

		public ButtonClickedEvent onClick => clickEvent;

		/// <summary>
		/// eventData is ignored in this stub, so any click counts; Unity's Button reacts only to a
		/// left-button click.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (AcceptsInput())
			{
				clickEvent.Invoke();
			}
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		[SerializeField]
		private bool on;
		[SerializeField]
		private ToggleEvent valueChanged = new ToggleEvent();

		public ToggleEvent onValueChanged => valueChanged;

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value)
				{
					return;
				}
				on = value;
				valueChanged.Invoke(value);
			}
		}

		/// <summary>
		/// Like Button, this stub accepts any button, whereas Unity's Toggle flips only on a left
		/// click.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (AcceptsInput())
			{
				isOn = !isOn;
			}
		}
	}

	public class InputField : Selectable
	{
		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[SerializeField]
		private string textValue = "";
		[SerializeField]
		private SubmitEvent endEdit = new SubmitEvent();

		public string text
		{
			get { return textValue; }
			set { textValue = value ?? ""; }
		}

		public SubmitEvent onEndEdit => endEdit;
	}
}
