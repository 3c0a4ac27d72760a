// Stand-in for the game engine: the scene, its objects and the frame loop that drives the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The engine's own part: the host starts a scene, builds it and runs frames of one fixed step each.
	public static class Engine
	{
		internal static List<GameObject> doomed = new ();
		internal static List<Component> components = new ();
		static List<(IEnumerator routine, float until)> routines = new ();
		static HashSet<MonoBehaviour> started = new ();

		public static void NewScene ()
		{
			components.Clear (); routines.Clear (); started.Clear (); Physics.touching.Clear ();
			Input.Reset ();
			Time.frame = 0;
		}

		public static void Run (int frames)
		{
			for (int i = 0; i < frames; i++) {
				Time.frame++;
				List<MonoBehaviour> fresh = Live<MonoBehaviour> ().Where (started.Add).ToList ();
				fresh.ForEach (script => Send (script, "Awake"));
				fresh.ForEach (script => Send (script, "Start"));
				SendAll ("FixedUpdate");
				Physics.Step ();
				SendAll ("Update");
				foreach (var waiting in routines.Where (waiting => Time.timeSinceLevelLoad >= waiting.until - 0.001f).ToList ()) {
					routines.Remove (waiting);
					Resume (waiting.routine);
				}
				Live<Animation> ().ForEach (animation => animation.Advance ());
				GUI.labels.Clear ();
				SendAll ("OnGUI");
				Input.EndFrame ();
				components.RemoveAll (component => doomed.Contains (component.gameObject));
				doomed.Clear ();
			}
		}

		internal static List<T> Live<T> () where T : Component => components.OfType<T> ().Where (component => component.gameObject.active).ToList ();
		internal static IEnumerable<GameObject> Scene => Live<Transform> ().Select (transform => transform.gameObject);

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void SendAll (string method) => Live<MonoBehaviour> ().ForEach (script => Send (script, method));

		// Script methods are found by name, private or public.
		internal static void Send (Component script, string method, params object[] args) =>
			script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	public class Object
	{
		public string name;

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object gone) => Engine.doomed.Add ((GameObject)gone);
	}

	public class GameObject : Object
	{
		public string tag;
		public bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public Renderer renderer => GetComponent<Renderer> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			Engine.components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => Engine.components.OfType<T> ().FirstOrDefault (component => component.gameObject == this);
		public static GameObject Find (string name) => Engine.Scene.FirstOrDefault (found => found.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Scene.Where (found => found.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public GUIText guiText => GetComponent<GUIText> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		// Runs the routine at once up to its first yield.
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);

		// Stops only routines started by name; none is, so nothing stops.
		public void StopCoroutine (string methodName) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		// A child keeps its offset to its parent, turned by the parent's rotation.
		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse () * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse () * value;
		}

		public Transform parent {
			get => parentTransform;
			set {
				(Vector3 keptPosition, Quaternion keptRotation) = (position, rotation);
				parentTransform = value;
				(position, rotation) = (keptPosition, keptRotation);
			}
		}

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public void Rotate (Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler (eulerAngles);
	}

	public static class Time
	{
		internal static int frame;
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds in this stub, unlike Unity, whose deltaTime is
		/// the measured length of the last frame, so 50 frames here make one second of
		/// timeSinceLevelLoad.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad => frame / 50f;
	}

	/// <summary>
	/// Only three keys exist in this stub, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { W, E, Q }

	// Input from state that the host sets: a key pressed on a frame is down on that frame and up on the next.
	public static class Input
	{
		static HashSet<string> down = new (), up = new ();
		public static Dictionary<string, float> axes = new ();

		public static void Press (string name) => down.Add (name);
		public static bool GetKeyDown (string name) => down.Contains (name);
		public static bool GetKeyUp (KeyCode key) => up.Contains (key.ToString ().ToLowerInvariant ());
		public static bool GetButtonDown (string name) => down.Contains (name);
		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
		internal static void EndFrame () => (up, down) = (down, new ());
		internal static void Reset () => (up, down, axes) = (new (), new (), new ());
	}

	public static class GUI
	{
		// The labels of the last frame, for the host to show.
		public static List<string> labels = new ();
		/// <summary>
		/// Only the text is kept and the rectangle is ignored in this stub, unlike Unity, which
		/// draws the label inside that rectangle on screen.
		/// </summary>
		public static void Label (Rect position, string text) => labels.Add (text);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine (message);
		/// <summary>
		/// This stub draws nothing, unlike Unity, which shows the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction) { }
	}
}
