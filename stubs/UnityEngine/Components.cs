// Stand-in for the Unity engine: the built-in components that the game's scripts use. Nothing is
// drawn, simulated or heard: they keep the state that the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>An orthographic projection over the camera's pixel rect.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
			float pixelsPerUnit = pixelHeight / (2f * orthographicSize);
			Vector3 d = position - transform.position;
			return new Vector3(rect.x * Screen.width + pixelWidth / 2f + d.x * pixelsPerUnit, rect.y * Screen.height + pixelHeight / 2f + d.y * pixelsPerUnit, d.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public readonly int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision { }

	/// <summary>Plays for the clip's length in engine time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public float dopplerLevel = 1f;
		AudioClip playing;
		float startTime;

		public bool isPlaying { get { return playing != null && Time.time < startTime + playing.length; } }
		public void Play() { playing = clip; startTime = Time.time; }
		public void Stop() { playing = null; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays until it is stopped.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class AnimationClip : Object { }
}
