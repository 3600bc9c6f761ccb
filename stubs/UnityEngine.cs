// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game, the
// start and the tests call. Objects live in plain memory; there is no renderer, no frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Copies the original game object's whole hierarchy with its components under
		/// parent. Fields of the copied components that point into the original point into the
		/// copy.</summary>
		public static T Instantiate<T> (T original, Transform parent) where T : Object {
			// Unlike Unity, which can instantiate a component and return the copy's matching
			// component, this stub casts original to GameObject, so passing a component throws.
			var copies = new Dictionary<Object, Object> ();
			GameObject copy = CopyHierarchy ((GameObject)(Object)original, copies);
			foreach (Component component in copies.Values.OfType<Component> ()) {
				for (Type type = component.GetType (); type != typeof(Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (component) is Object target && copies.TryGetValue (target, out Object mapped)) {
							field.SetValue (component, mapped);
						}
					}
				}
			}
			// The parent setter below keeps local values, unlike Unity's Transform.parent setter,
			// which adjusts them to keep the world position.
			copy.transform.parent = parent;
			return (T)copies [original];
		}

		static GameObject CopyHierarchy (GameObject source, Dictionary<Object, Object> copies) {
			var copy = (GameObject)source.MemberwiseClone ();
			copies [source] = copy;
			copy.components = new List<Component> ();
			foreach (Component component in source.components) {
				var componentCopy = (Component)component.MemberwiseClone ();
				componentCopy.gameObject = copy;
				copy.components.Add (componentCopy);
				copies [component] = componentCopy;
			}
			copy.transform.parent = null;
			copy.transform.children = new List<Transform> ();
			foreach (Transform child in source.transform.children) {
				CopyHierarchy (child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}

		/// <summary>Takes effect at once: the game object leaves its parent's hierarchy.</summary>
		public static void Destroy (Object obj) {
			((GameObject)obj).transform.parent = null;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		/// <summary>There is no frame loop: the routine runs to its end at once.</summary>
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {
			}
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x + 0f, y + 0f, z + 0f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public static void RGBToHSV (Color color, out float h, out float s, out float v) {
			float max = Math.Max (color.r, Math.Max (color.g, color.b));
			float min = Math.Min (color.r, Math.Min (color.g, color.b));
			float delta = max - min;
			v = max;
			s = max == 0 ? 0 : delta / max;
			h = 0;
			if (delta != 0) {
				if (max == color.r) {
					h = (color.g - color.b) / delta;
				} else if (max == color.g) {
					h = 2 + (color.b - color.r) / delta;
				} else {
					h = 4 + (color.r - color.g) / delta;
				}
				h = (h / 6 + 1) % 1;
			}
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;

		public Material (string name) {
			this.name = name;
		}
	}

	/// <summary>Load finds what the start handed in with Add (the scene's prefabs); LoadAll lists the
	/// Resources folder beside the program, by file name, as textures named after their files.</summary>
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Add (string path, Object asset) {
			assets [path] = asset;
		}

		public static T Load<T> (string path) where T : Object {
			return assets.TryGetValue (path, out Object asset) ? asset as T : null;
		}

		public static T[] LoadAll<T> (string path) where T : Texture, new() {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (folder)) {
				return new T[0];
			}
			return Directory.GetFiles (folder).Select (Path.GetFileNameWithoutExtension).OrderBy (file => file, StringComparer.Ordinal)
				.Select (file => new T { name = file }).ToArray ();
		}
	}

	/// <summary>The saved game: values kept in memory, each read back as the type asked for.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static void SetInt (string key, int value) {
			values [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out string value) ? value : "";
		}

		/// <summary>
		/// Values are stored as text, so a key set with SetString parses here as an int, unlike
		/// Unity, where a key keeps the type it was saved with and a getter for another type gives
		/// the default.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0) {
			return int.TryParse (GetString (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		public static float GetFloat (string key) {
			return float.TryParse (GetString (key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}
}
