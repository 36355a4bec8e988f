// Stand-in for UnityEngine.EventSystems: the event system component, pointer event data and
// the pointer handler interfaces. The host delivers pointer events by calling the handlers.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		private static readonly List<EventSystem> systems = new List<EventSystem>();

		[SerializeField]
		private int dragThreshold = 10;

		public static EventSystem current => systems.Count > 0 ? systems[0] : null;

		public int pixelDragThreshold
		{
			get { return dragThreshold; }
			set { dragThreshold = value; }
		}

		internal override void OnEngineEnable()
		{
			base.OnEngineEnable();
			systems.Add(this);
		}

		internal override void OnEngineDisable()
		{
			base.OnEngineDisable();
			systems.Remove(this);
		}
	}

	public class BaseEventData
	{
		/// <summary>
		/// The event system argument is dropped in this stub; Unity's BaseEventData keeps it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	/// <summary>
	/// Holds none of Unity's pointer data (position, button, click count) in this stub.
	/// </summary>
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}
