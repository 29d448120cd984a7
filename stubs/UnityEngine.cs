// Stand-in for the Unity engine, which does not run here: only what the game, the example and the
// tests call. The host builds the scene's objects, sets the screen and runs frames with Application.Run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return string.Format ("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public enum FontStyle { Normal, Bold }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public class Transform {
		public Vector3 position;
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class GameObject {
		// The objects of the loaded scene, in the order they were made.
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public Transform transform = new Transform ();
		public GUITexture guiTexture;

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public static GameObject Find (string name) {
			return scene.Find (o => o.name == name);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is GUITexture)
				guiTexture = component as GUITexture;
			return component;
		}
	}

	public class GUITexture : Component {
		public Rect pixelInset;

		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		Dictionary<string, float> invokes = new Dictionary<string, float> ();

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			invokes [methodName] = time;
		}

		// Calls the behaviour's own method of that name, private or not, as the engine does.
		internal void Call (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void RunInvokes () {
			foreach (string method in invokes.Keys.ToList ()) {
				if ((invokes [method] -= Time.deltaTime) <= 0) {
					invokes.Remove (method);
					Call (method);
				}
			}
		}
	}

	public class GUIStyle {
		public int fontSize;
		public FontStyle fontStyle;
	}

	public static class GUI {
		public static Color contentColor;
		// What the last frame drew, for the host to show.
		public static List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>> ();

		public static void Label (Rect position, string text, GUIStyle style) {
			labels.Add (new KeyValuePair<Rect, string> (position, text));
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public static class Input {
		public static Vector3 mousePosition;
		static bool tapped, down;

		// The host's tap, in pixels from the bottom left; it is the button press of the next frame.
		public static void Tap (Vector2 position) {
			mousePosition = new Vector3 (position.x, position.y, 0);
			tapped = true;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		internal static void NextFrame () {
			down = tapped;
			tapped = false;
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, so progress lasts from one run to the next.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, int> ();
				if (File.Exists (file))
					foreach (string line in File.ReadAllLines (file))
						prefs [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
			}
			return prefs;
		}

		public static int GetInt (string key) {
			int value;
			Prefs ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Prefs () [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Prefs ().Clear ();
			File.Delete (file);
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		// Unloads the current scene: its objects are no longer found or updated, and their Invokes
		// are dropped with them.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			GameObject.scene.Clear ();
			Console.WriteLine ("LoadLevel " + name);
		}

		// Runs frames of Time.deltaTime for the given seconds.
		public static void Run (float seconds) {
			for (int frame = 0; frame < Math.Round (seconds / Time.deltaTime); frame++) {
				Input.NextFrame ();
				List<MonoBehaviour> behaviours = GameObject.scene.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
				foreach (MonoBehaviour b in behaviours.Where (b => !b.started && Loaded (b))) {
					b.started = true;
					b.Call ("Start");
				}
				foreach (MonoBehaviour b in behaviours.Where (Loaded))
					b.Call ("Update");
				foreach (MonoBehaviour b in behaviours.Where (Loaded))
					b.RunInvokes ();
				GUI.labels.Clear ();
				foreach (MonoBehaviour b in behaviours.Where (Loaded))
					b.Call ("OnGUI");
			}
		}

		static bool Loaded (MonoBehaviour b) {
			return GameObject.scene.Contains (b.gameObject);
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}
}
