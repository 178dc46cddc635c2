// Stand-in for Unity 4's UnityEngine components and assets, written for this project from the game's
// calls. No renderer, audio device or physics solver: cameras, texts and textures only hold what
// would be drawn, sounds are recorded by the host, and a rigidbody only carries its velocity.
using System;
using EngineHost;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public Rect pixelRect
		{
			get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
			set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
		}
	}

	public class AudioListener : Behaviour { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public readonly int width, height;
		internal readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		// Unity uploads the pixels to the graphics card here; there is none.
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	// Playing is timed on the host's real clock, so sounds go on while the game is paused.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		double clipEnd = -1, oneShotEnd = -1;

		internal bool clipPlaying => enabled && Host.realTime < clipEnd;
		public bool isPlaying => clipPlaying || (enabled && Host.realTime < oneShotEnd);

		public void Play()
		{
			if (!enabled || clip == null) return;
			clipEnd = loop ? double.PositiveInfinity : Host.realTime + clip.length;
			Host.Heard(clip, this);
		}

		public void Stop() => clipEnd = -1;

		public void PlayOneShot(AudioClip clip)
		{
			if (!enabled) return;
			oneShotEnd = Math.Max(oneShotEnd, Host.realTime + clip.length);
			Host.Heard(clip, this);
		}
	}

	// The host moves each rigidbody by its velocity after FixedUpdate; nothing else acts on it.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}
}
