// Stand-in for the Unity engine's sound, text, material, collider, particle and camera components:
// they hold their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color;
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset (string propertyName)
		{
			offsets.TryGetValue(propertyName, out Vector2 offset);
			return offset;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	/// <summary>
	/// What the host's physics hands to OnCollisionEnter2D.
	/// </summary>
	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;

		public void Emit ()
		{
			emit = true;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 1f;
	}
}
