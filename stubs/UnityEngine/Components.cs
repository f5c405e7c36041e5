// Stand-in for the Unity engine's assets and built-in components that the game's scripts call:
// AudioClip, AudioSource (it prints what the speaker would play), Texture, Material, Renderer,
// ParticleSystem, Collider, BoxCollider and Collision. Nothing is heard, drawn or simulated.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// A clip played with Play goes on until Stop, as a looping clip does. Setting the clip stops it.
	/// </summary>
	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		public bool mute;

		public AudioClip clip {
			get { return m_Clip; }
			set {
				m_Clip = value;
				isPlaying = false;
			}
		}

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			if (clip != null) {
				isPlaying = true;
				Console.WriteLine ("[Audio] " + name + " plays " + clip.name + (mute ? " (muted)" : ""));
			}
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			Console.WriteLine ("[Audio] " + name + " plays once " + oneShot.name + (mute ? " (muted)" : ""));
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;

		public Texture (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;

		public Material ()
		{
		}

		public Material (Material source)
		{
			name = source.name;
			renderQueue = source.renderQueue;
		}
	}

	/// <summary>
	/// One material slot: setting material replaces what sharedMaterial reads too.
	/// </summary>
	public class Renderer : Component
	{
		public Material sharedMaterial;

		public Material material {
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// What OnCollisionEnter receives: the object that was hit.
	/// </summary>
	public class Collision
	{
		public Collision (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}
}
