// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): stored values only.
// The host calls the pointer handlers as the event system would.
namespace UnityEngine.UI {
	public abstract class Graphic : MonoBehaviour {
		public bool raycastTarget = true;
	}

	public class Text : Graphic {
		public string text;
	}

	public class Image : Graphic { }

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public int pointerId;
		public Vector2 position, pressPosition, delta;
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}
}
