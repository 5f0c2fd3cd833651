// Stand-in for the Unity engine's Component, Behaviour and Transform (a parent's position is added;
// its rotation and scale are not).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

		internal virtual Component CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }

		/// <summary>
		/// Setting it keeps the world position; null puts the object at the top of the scene.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				gameObject.Detach();
				parentTransform = value;
				if (value is null)
					Runner.roots.Add(gameObject);
				else
					value.children.Add(this);
				position = world;
			}
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}

		/// <summary>
		/// The relativeTo argument is ignored: the move always adds (x, y, z) along world axes.
		/// Unity, for Space.Self, moves along the object's own rotated axes.
		/// </summary>
		public void Translate (float x, float y, float z, Space relativeTo)
		{
			Translate(new Vector3(x, y, z));
		}

		public Transform FindChild (string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray().GetEnumerator();
		}

		internal override Component CopyTo (GameObject owner)
		{
			Transform copy = (Transform)base.CopyTo(owner);
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
