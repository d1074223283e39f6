// Stand-in for Unity's UI (UnityEngine.UI) and its event system (UnityEngine.EventSystems): the
// components the scripts read and write, holding their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }

	public class GraphicRaycaster : Behaviour { }

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
	}

	/// <summary>The value stays between minValue and maxValue, as Unity's slider keeps it.</summary>
	public class Slider : Behaviour
	{
		public float minValue;
		public float maxValue = 1f;
		float current;

		public float value
		{
			get => current;
			set => current = Mathf.Clamp(value, minValue, maxValue);
		}
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
