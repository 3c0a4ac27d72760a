// Stand-in for the game engine: the components that the scripts use, a sound device that only logs, and box physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component { }

	public class AnimationClip : Object { public float length; }

	public class AnimationState
	{
		public float time, speed = 1, length;
		internal bool playing;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new ();

		public AnimationState this[string name] => states[name];
		public bool isPlaying => states.Values.Any (state => state.playing);
		public void AddClip (AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

		// Plays the first clip from its current time at its speed, without rewinding.
		public void Play () => states.Values.First ().playing = true;

		// Time moves by speed each second; the clip stops once time leaves 0..length.
		internal void Advance ()
		{
			foreach (AnimationState state in states.Values.Where (state => state.playing)) {
				state.time += state.speed * Time.deltaTime;
				state.playing = state.time >= 0 && state.time <= state.length;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play () => PlayClipAtPoint (clip, transform.position);
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Debug.Log ("Sound: " + clip.name);
	}

	public class Material { public Color color; }

	public class Renderer : Component { public Material material = new (); }

	public class GUIText : Component { public string text; }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity, freezeRotation;
	}

	// An axis-aligned box of its size around its transform's position.
	public class Collider : Component
	{
		public Vector3 size = new (1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps (Vector3 center, Vector3 extent)
		{
			Vector3 offset = center - transform.position, reach = (size + extent) * 0.5f;
			return Math.Abs (offset.x) < reach.x && Math.Abs (offset.y) < reach.y && Math.Abs (offset.z) < reach.z;
		}
	}

	public struct RaycastHit { }

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new ();

		// True when the ray meets, within the distance, a solid box that does not hold the origin.
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance)
		{
			foreach (Collider box in Engine.Live<Collider> ().Where (box => !box.isTrigger && !box.Overlaps (origin, Vector3.zero))) {
				float near = 0, far = distance;
				for (int axis = 0; axis < 3; axis++) {
					float low = box.transform.position[axis] - box.size[axis] / 2 - origin[axis], high = low + box.size[axis];
					if (direction[axis] == 0) {
						if (low > 0 || high < 0)
							far = -1;
						continue;
					}
					float enter = low / direction[axis], exit = high / direction[axis];
					(near, far) = (Math.Max (near, Math.Min (enter, exit)), Math.Min (far, Math.Max (enter, exit)));
				}
				if (near <= far)
					return true;
			}
			return false;
		}

		// Moves each body by its velocity, axis by axis, stopped by solid boxes; then tells triggers it starts to overlap.
		internal static void Step ()
		{
			List<Collider> boxes = Engine.Live<Collider> ();
			foreach (Rigidbody body in Engine.Live<Rigidbody> ()) {
				Collider own = body.GetComponent<Collider> ();
				Vector3 move = body.velocity * Time.deltaTime;
				foreach (Vector3 step in new[] { new Vector3 (move.x, 0, 0), new Vector3 (0, move.y, 0), new Vector3 (0, 0, move.z) }) {
					Vector3 before = body.transform.position;
					body.transform.position = before + step;
					if (boxes.Any (box => box != own && !box.isTrigger && box.Overlaps (own.transform.position, own.size)))
						body.transform.position = before;
				}
				foreach (Collider trigger in boxes.Where (box => box != own && box.isTrigger))
					if (!trigger.Overlaps (own.transform.position, own.size))
						touching.Remove ((own, trigger));
					else if (touching.Add ((own, trigger)))
						Engine.Live<MonoBehaviour> ().FindAll (script => script.gameObject == trigger.gameObject)
							.ForEach (script => Engine.Send (script, "OnTriggerEnter", own));
			}
		}
	}
}
