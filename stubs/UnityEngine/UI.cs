// Stand-in for the Unity engine: UI widgets, the event system and the advertisements namespace.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		public int pixelDragThreshold { get; set; } = 10;
	}

	public class BaseEventData
	{
		/// <summary>
		/// The event system passed in is dropped here, while Unity's BaseEventData keeps it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;
	}

	public class Text : MaskableGraphic
	{
		string uText = "";
		public string text { get { return uText; } set { uText = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		/// <summary>
		/// This is a fixed estimate of half the font size per character, so 10 characters at size
		/// 14 give 70; Unity instead measures the laid-out glyphs of the font.
		/// </summary>
		public float preferredWidth { get { return uText.Length * fontSize * 0.5f; } }
	}

	public class Selectable : UIBehaviour
	{
		Graphic uTarget;
		public bool interactable { get; set; } = true;
		/// <summary>When unset: the Image on the same object, added if there is none.</summary>
		public Graphic targetGraphic
		{
			get
			{
				// Unity's getter returns null until a graphic is assigned and never adds an Image.
				if (uTarget == null) uTarget = GetComponent<Image>() ?? gameObject.AddComponent<Image>();
				return uTarget;
			}
			set { uTarget = value; }
		}
		public Image image { get { return targetGraphic as Image; } set { uTarget = value; } }
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		float uMin, uMax = 1, uValue;
		public float minValue { get { return uMin; } set { uMin = value; this.value = uValue; } }
		public float maxValue { get { return uMax; } set { uMax = value; this.value = uValue; } }
		public float value { get { return uValue; } set { float v = Mathf.Clamp(value, uMin, uMax); if (v != uValue) { uValue = v; if (onValueChanged != null) onValueChanged(v); } } }
		/// <summary>Stand-in for the slider's event: called when the value changes.</summary>
		public System.Action<float> onValueChanged;
	}

	public class InputField : Selectable
	{
		string uText = "";
		public string text { get { return uText; } set { uText = value ?? ""; } }
		/// <summary>Stand-in: the host sets it while the field is being edited.</summary>
		public bool isFocused { get; set; }
	}

	public class LayoutElement : UIBehaviour
	{
		public float preferredWidth { get; set; } = -1;
		public float preferredHeight { get; set; } = -1;
	}

	public abstract class LayoutGroup : UIBehaviour
	{
		RectOffset uPadding = new RectOffset();
		public RectOffset padding { get { return uPadding; } set { uPadding = value ?? new RectOffset(); } }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class CanvasScaler : UIBehaviour { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
