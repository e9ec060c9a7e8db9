// Stand-in for Unity's UI widgets and event system: they hold what the scripts set, and draw
// nothing. Not Unity's own code.
namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = Color.white;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class ScrollRect : Behaviour
	{
		public bool horizontal = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;

		void OnEnable() { current = this; }
	}
}

namespace UnityEngine.SocialPlatforms
{
}
