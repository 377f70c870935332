// A stand-in for the Unity engine, which is not in this repository: only the members that the scripts
// in src/ and the start call. Nothing is drawn or heard; each change a viewer would see or hear is
// printed as a line with Time.fixedTime instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Vector3 {
		public float x, y;
	}

	public static class Time {
		public static float fixedTime;
	}

	public static class Input {
		/// <summary>The key that went down this frame; the start sets it.</summary>
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Application {
		public static bool quitCalled;
		public static string loadedLevelName;

		public static void Quit() {
			quitCalled = true;
			Print("Quit");
		}

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Print("level " + name + " loaded");
		}

		internal static void Print(string what) {
			Console.WriteLine(Time.fixedTime.ToString("0.00").PadLeft(5) + "  " + what);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class GameObject {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>The object's components of that type, in the order they were added.</summary>
		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}
	}

	public class Component {
		public GameObject gameObject;

		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

		/// <summary>Calls the method of that name, private ones included, on each component of the object.</summary>
		public void SendMessage(string methodName) {
			foreach (Component component in gameObject.components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}

		protected void Print(string what) {
			Application.Print(gameObject.name + " " + what);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (value == on)
					return;
				on = value;
				Print(on ? "on" : "off");
			}
		}
	}

	public class MonoBehaviour : Behaviour { }
	public class Camera : Behaviour { }
	public class GUIText : Behaviour { }
	public class GUITexture : Behaviour { }

	public class Animation : Component {
		string clip;

		/// <summary>Starts the clip; the clip already playing keeps running.</summary>
		public void Play(string animation) {
			if (animation == clip)
				return;
			clip = animation;
			Print("plays " + animation);
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Print("sound " + Index + " plays");
		}

		public void Stop() {
			Print("sound " + Index + " stops");
		}

		int Index { get { return Array.IndexOf(gameObject.GetComponents<AudioSource>(), this); } }
	}
}
