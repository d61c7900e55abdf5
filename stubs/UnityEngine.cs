// A plain stand-in of the Unity engine, not the engine: only the members that the game's scripts
// call, an object list that the host (example/ and tests/) fills as a scene would, messages sent by
// reflection, and Host.Frame and Host.Tap for the host's side. It renders and plays nothing: it
// prints what the engine would show or play. Positions and rotations are world values; a parent
// only groups its children and hides them with itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}

		public static void print (object message)
		{
			Host.Say (message.ToString ());
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Host.Send (component, "Awake", null);
			return component;
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToList ())
				Host.Send (component, methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		private Transform mParent;
		private List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return mParent; }
			set {
				mParent = value;
				value.children.Add (this);
			}
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength)
		{
			float length = vector.magnitude;
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// As in Unity: about z first, then x, then y; angles in degrees.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		private static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			float s = (float)Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (degrees * Math.PI / 360));
		}

		public static Quaternion LookRotation (Vector3 forward)
		{
			return Euler (Degrees (-Math.Asin (forward.y / forward.magnitude)), Degrees (Math.Atan2 (forward.x, forward.z)), 0);
		}

		public Vector3 eulerAngles {
			get {
				double ax = Math.Asin (Math.Clamp (-2 * (y * z - w * x), -1, 1));
				double ay = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		private static float Degrees (double radians)
		{
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// t = 2 (q x v); v' = v + w t + q x t
			Vector3 t = new Vector3 (2 * (q.y * v.z - q.z * v.y), 2 * (q.z * v.x - q.x * v.z), 2 * (q.x * v.y - q.y * v.x));
			return new Vector3 (v.x + q.w * t.x + q.y * t.z - q.z * t.y, v.y + q.w * t.y + q.z * t.x - q.x * t.z, v.z + q.w * t.z + q.x * t.y - q.y * t.x);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public struct Touch
	{
		public int fingerId;
		public Vector3 position;
		public TouchPhase phase;
	}

	// Set by the host: keys held, keys and mouse button 0 pressed or released this frame (cleared
	// after it), the mouse position and the touches, in pixels.
	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string> ();
		// The keys held in the frame before, so that a key goes down once however long it is held.
		internal static HashSet<string> keysBefore = new HashSet<string> ();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (string name)
		{
			return keys.Contains (name) && !keysBefore.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseUp;
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";

		// Scenes are not written: the host builds the next screen's objects.
		public static void LoadLevel (string name)
		{
			Host.objects.Clear ();
			Host.invokes.Clear ();
			Host.started.Clear ();
			loadedLevelName = name;
			Host.Say ("scene loaded: " + name);
		}

		// Nothing is rendered here: the file is an empty placeholder.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			File.WriteAllBytes (filename, new byte[0]);
			Host.Say ("screenshot " + filename + " at " + Screen.width * superSize + "x" + Screen.height * superSize);
		}
	}

	// Kept in a small file, so that values last between runs, as on a device.
	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";

		public static int GetInt (string key)
		{
			int value;
			Read ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		private static Dictionary<string, int> Read ()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (File.Exists (path))
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('=')))
					prefs [pair [0]] = int.Parse (pair [1]);
			return prefs;
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		// The texture stands at its transform's position, in screen fractions, moved by pixelInset.
		public bool HitTest (Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	public class Animation : Component
	{
		private string playing;

		public void Play (string animation)
		{
			if (playing != animation)
				Host.Say (gameObject.name + " animation: " + animation);
			playing = animation;
		}

		public bool IsPlaying (string animation)
		{
			return playing == animation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Host.Say ("sound: " + clip.name + (loop ? " (looped)" : ""));
		}

		public void PlayOneShot (AudioClip clip)
		{
			Host.Say ("sound: " + clip.name);
		}
	}

	// The host's side, which Unity does: the object list, a frame, a press on an object.
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> shown = new List<string> ();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		internal static HashSet<Component> started = new HashSet<Component> ();

		public static void Say (string line)
		{
			shown.Add (line);
			Console.WriteLine (line);
		}

		// Start once for each new active behaviour, then Update, the Invokes that fall due in
		// scaled time, and LateUpdate.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Active ())
				if (started.Add (behaviour))
					Send (behaviour, "Start", null);
			foreach (MonoBehaviour behaviour in Active ())
				Send (behaviour, "Update", null);
			foreach (var due in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
				invokes.Remove (due);
				Send (due.Item1, due.Item2, null);
			}
			foreach (MonoBehaviour behaviour in Active ())
				Send (behaviour, "LateUpdate", null);
			Input.keysBefore = new HashSet<string> (Input.keys);
			Input.keysDown.Clear ();
			Input.mouseDown = Input.mouseUp = false;
		}

		// A touch on an object: it reaches the object only while it is active and its collider
		// enabled.
		public static void Tap (GameObject target)
		{
			Collider collider = target.GetComponent<Collider> ();
			if (target.activeInHierarchy && collider != null && collider.enabled) {
				target.SendMessage ("OnMouseDown");
				target.SendMessage ("OnMouseUp");
			}
		}

		// Checked as it goes, since a script may load another scene in the middle of a frame.
		private static IEnumerable<MonoBehaviour> Active ()
		{
			foreach (GameObject o in objects.ToList ())
				foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToList ())
					if (objects.Contains (o) && o.activeInHierarchy)
						yield return behaviour;
		}

		internal static void Send (Component target, string methodName, object value)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
