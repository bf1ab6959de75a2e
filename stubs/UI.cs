// Stand-in for Unity's UI, event and social namespaces, not Unity itself: the members that the
// game's scripts call, and the pointer events the host sends. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Image : Component {
		float fill = 1f;
		public bool enabled = true;
		public Sprite sprite;
		public Color color = Color.white;

		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// A press does nothing while the button can't be pressed or its object is inactive.
		public bool Press () {
			if (!interactable || !gameObject.activeInHierarchy) return false;
			onClick.Invoke();
			return true;
		}

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action>();

			public void AddListener (Action call) { listeners.Add(call); }

			public void Invoke () {
				foreach (Action call in listeners.ToArray()) call();
			}
		}
	}
}

namespace UnityEngine.EventSystems {

	// What the pointer entering or leaving the object calls.
	public class EventTrigger : Component {
		public Action pointerEnter, pointerExit;
	}
}

namespace UnityEngine.SocialPlatforms {

	// Only here so that the scripts' using line finds the namespace.
	public interface ILocalUser { }
}
