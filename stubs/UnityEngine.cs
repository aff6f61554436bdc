// Stand-in for the Unity engine's scripting API: only the members that src/ and the example host call.
// Plain and working, with no rendering, input or event system; loading a scene's objects is the host's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class MonoBehaviour : Component {}
	public class Canvas : Component {}
	public class CanvasGroup : Component {
		public float alpha { get; set; } = 1;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	//holds the components added to it
	public class GameObject {
		private readonly List<Component> components = new List<Component>();
		public Component AddComponent(Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	}

	public static class Mathf {
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public enum TouchScreenKeyboardType { Default }
	public class TouchScreenKeyboard {
		public bool active { get; set; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) {
			return new TouchScreenKeyboard { active = true };
		}
	}
}

namespace UnityEngine.SceneManagement {
	//a new Scene each load, so a reload of the same name is a change too
	public class Scene {
		public string name { get; internal set; }
	}
	public static class SceneManager {
		private static Scene active = new Scene();
		public static void LoadScene(string sceneName) {
			active = new Scene { name = sceneName };
		}
		public static Scene GetActiveScene() => active;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text { get; set; } = "";
	}
	//its text shows in its Text
	public class InputField : Component {
		private string value = "";
		public Text textComponent { get; set; }
		public string text {
			get => value;
			set {
				this.value = value;
				if(textComponent != null) textComponent.text = value;
			}
		}
	}
	public class Dropdown : Component {
		public int value { get; set; }
	}
}
