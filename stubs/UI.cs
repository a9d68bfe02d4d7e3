// Stand-in for the Unity engine's UI (not Unity): the fields the scripts set; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		float fill = 1f;

		public float fillAmount {
			get { return fill; }
			set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
		}
	}

	public class Button : Behaviour {
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
}
