// A stand-in for the Unity engine: the built-in components and assets that src/ uses. They hold
// state only: nothing is drawn, heard or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; how long Play lasts before the source stops.
		public float length;
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class AudioSource : Behaviour
	{
		float sourceVolume = 1f;
		internal bool paused;
		public AudioClip clip;
		public bool loop;
		public float panStereo;
		public float time;
		public bool isPlaying;

		public float volume
		{
			get { return sourceVolume; }
			set { sourceVolume = Mathf.Clamp01(value); }
		}

		public void Play()
		{
			if (!paused) time = 0;
			paused = false;
			playFrame = Host.frameCount;
			isPlaying = true;
		}

		public void Pause()
		{
			if (isPlaying) paused = true;
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.oneShot = true;
			source.Play();
		}

		internal bool oneShot;
		internal int playFrame;

		// One frame of playback: the source stops once its clip's length has passed.
		internal void Advance(float deltaTime)
		{
			if (!isPlaying || playFrame == Host.frameCount) return;
			time += deltaTime;
			if (clip != null && time < clip.length) return;
			if (loop) { if (clip != null && clip.length > 0) time %= clip.length; return; }
			isPlaying = false;
			time = 0;
			if (oneShot) Destroy(gameObject);
		}
	}

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal string state;
		public float speed = 1f;

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name) hash = hash * 31 + c;
			names[hash] = name;
			return hash;
		}

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetBool(int id, bool value) { parameters[names[id]] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetInteger(int id, int value) { parameters[names[id]] = value; }
		internal float normalizedTime;

		public void Play(int stateNameHash) { state = names.ContainsKey(stateNameHash) ? names[stateNameHash] : ""; normalizedTime = 0; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; this.normalizedTime = normalizedTime; }
	}

	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public class Renderer : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
	}

	public class Rigidbody : Component { }

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public float startSize = 1f;
		public float gravityModifier;
		public bool isPlaying;
		public bool isPaused;
		internal float time;

		public void Play() { isPlaying = true; isPaused = false; }
		public void Pause() { if (isPlaying) isPaused = true; isPlaying = false; }
		public void Simulate(float t) { time = t; isPlaying = false; isPaused = true; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (!go.destroyed && go.tag == "MainCamera" && go.inScene && go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}
}
