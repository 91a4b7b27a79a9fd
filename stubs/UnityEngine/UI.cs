// Part of the Unity engine stand-in: UnityEngine.Events, UnityEngine.UI (with the event system that
// turns pointer presses into Button clicks), and the namespaces the game imports but does not use.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	// A listener that throws is logged; the others still run.
	public class UnityEvent {

		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		// Only the listeners added from code are kept, so all of them go.
		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction listener in listeners.ToArray()) {
				try {
					listener();
				} catch (Exception e) {
					Debug.LogException(e);
				}
			}
		}
	}

	public abstract class UnityEvent<T0> {

		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			listeners.Add(call);
		}

		// Only the listeners added from code are kept, so all of them go.
		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> listener in listeners.ToArray()) {
				try {
					listener(arg0);
				} catch (Exception e) {
					Debug.LogException(e);
				}
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Graphic : Behaviour {

		[field: SerializeField] public Color color { get; set; } = Color.white;
	}

	public class MaskableGraphic : Graphic {
	}

	public class Image : MaskableGraphic {

		[field: SerializeField] public Sprite sprite { get; set; }
	}

	public class Text : MaskableGraphic {

		[SerializeField] string textValue = "";

		public string text {
			get { return textValue; }
			set { textValue = value ?? ""; }
		}
	}

	public class Selectable : Behaviour {

		[field: SerializeField] public bool interactable { get; set; } = true;
	}

	// Its listeners are not copied by Instantiate (Unity copies only listeners set in the editor).
	public class Button : Selectable {

		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class InputField : Selectable {

		public class SubmitEvent : UnityEvent<string> {
		}

		[SerializeField] string textValue = "";

		public string text {
			get { return textValue; }
			set { textValue = value ?? ""; }
		}

		public SubmitEvent onEndEdit { get; } = new SubmitEvent();
	}

	// The event system, run once a frame after Update. A Button is under the pointer when its
	// object is active, it is enabled, and the pointer lies in its object's box (1x1 times
	// lossyScale, centred at its position); the last-made such Button is the one hit, whether
	// interactable or not. Press on the down frame; on the up frame the click reaches onClick if the
	// same Button is under the pointer again and is interactable.
	internal static class PointerEvents {

		static Button pressed;

		internal static void Run()
		{
			if (Input.GetMouseButtonDown(0)) {
				pressed = ButtonAt(Input.mousePosition);
			} else if (Input.GetMouseButtonUp(0)) {
				Button released = ButtonAt(Input.mousePosition);
				Button wasPressed = pressed;
				pressed = null;
				if (released is not null && ReferenceEquals(released, wasPressed) && released.interactable) {
					released.onClick.Invoke();
				}
			}
		}

		static Button ButtonAt(Vector2 point)
		{
			Button hit = null;
			foreach (Component component in Scene.ActiveComponents()) {
				if (component is Button button && button.enabled && (hit is null || button.serial > hit.serial) && Collider2D.InBox(button.transform, 1f, 1f, point)) {
					hit = button;
				}
			}
			return hit;
		}

		internal static void Reset()
		{
			pressed = null;
		}
	}
}

namespace UnityEngine.SceneManagement {

	// Only so that the namespace exists for the game's `using UnityEngine.SceneManagement;`.
	internal static class NamespacePlaceholder {
	}
}

namespace UnityEngine.Advertisements {

	// Only so that the namespace exists for the game's `using UnityEngine.Advertisements;`.
	internal static class NamespacePlaceholder {
	}
}
