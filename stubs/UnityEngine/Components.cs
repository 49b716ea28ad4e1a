// Stand-ins for Unity components kept as state only (a renderer, a sound card, particles: not rebuilt),
// and Camera, whose ray the scripts aim with.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		float volume_ = 1;
		public float volume { get { return volume_; } set { volume_ = Mathf.Clamp(value, 0, 1); } }
		/// <summary>The clip PlayOneShot last played, for the host to see.</summary>
		public AudioClip lastPlayed { get; private set; }
		public void PlayOneShot(AudioClip clip) { if (clip) lastPlayed = clip; }

		/// <summary>Plays the clip from a new object at the point, which goes when the clip has played.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().PlayOneShot(clip);
			Destroy(go, clip.length);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }

		public AnimationState this[string name]
		{
			get {
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		internal override Component CloneFor(GameObject go)
		{
			var c = (Animation)base.CloneFor(go);
			c.states = new Dictionary<string, AnimationState>();
			return c;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component CloneFor(GameObject go)
		{
			var c = (Renderer)base.CloneFor(go);
			c.material = new Material { color = material.color };
			return c;
		}
	}

	public class LineRenderer : Renderer
	{
		public float startWidth, endWidth;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
	}

	public class Light : Behaviour { }

	/// <summary>Editor drawing: the stand-in draws nothing.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first active Camera on an object tagged MainCamera.</summary>
		public static Camera main
		{
			get {
				foreach (Camera c in World.Active<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>A perspective ray from the camera through a screen point (bottom-left origin).</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = Screen.width / (float)Screen.height;
			var dir = new Vector3((2 * point.x / Screen.width - 1) * tan * aspect, (2 * point.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}
}
