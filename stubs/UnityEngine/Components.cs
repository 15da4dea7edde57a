// Stand-in for the Unity engine's components: blank renderers, sounds, particles, animation,
// GUI art, box colliders, camera, terrain, and the uGUI Image and Text. Art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>The axis-aligned box of its object's position and localScale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }
		Vector3 Half
		{
			get { var s = transform.localScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	/// <summary>Blank clips have no length, so a sound is printed and never stays playing.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get { return false; } }
		public void Play() { Debug.Log("play " + name); }
		public void Play(ulong delay) { Play(); }
		public void Stop() { }
	}

	public class ParticleSystem : Component
	{
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public AnimationClip clip;
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal readonly List<AnimationState> states = new List<AnimationState>();
		public bool isPlaying;

		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { return Play(); }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class Animator : Behaviour
	{
		public void StartPlayback() { }
		public void StopPlayback() { }
	}

	public class Material : Object
	{
		public Color color;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	/// <summary>Scenes keep their overlays hidden until a script shows them, so a placeholder starts disabled.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public GUITexture() { enabled = false; }
	}

	public class Sprite : Object { }

	/// <summary>Uses a 60 degree field of view from its object's position and rotation.</summary>
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }

		Vector3 View(Vector3 p)
		{
			float tan = (float)Math.Tan(Math.PI / 6);
			return new Vector3((p.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * tan, 1);
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * View(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * (View(position) * position.z); }
	}

	/// <summary>A flat terrain at its object's height.</summary>
	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain { get { return GameObject.Find("Terrain").GetComponent<Terrain>(); } }
		public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite = new Sprite();
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
