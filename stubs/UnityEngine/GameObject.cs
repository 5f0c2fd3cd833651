// Stand-in for the Unity engine's GameObject: components, tags, activity, finding by name or tag,
// and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; }
		internal List<Component> components = new List<Component>();

		public GameObject (string name) : this(name, null)
		{
			transform = AddComponent<Transform>();
			Runner.roots.Add(this);
		}

		private GameObject (string name, Transform transform)
		{
			this.name = name;
			this.transform = transform;
			activeSelf = true;
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, which calls Awake on a behaviour added to an active object at once, this
		/// stub leaves Awake to the next Runner.Step.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		/// <summary>
		/// Calls the named method, whatever its visibility, on each behaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			// A name that no behaviour has is skipped silently here; Unity by default logs an
			// error.
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					behaviour.Call(methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Runner.ActiveObjects().Find(found => found.name == name);
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Runner.ActiveObjects().Find(found => found.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Runner.ActiveObjects().FindAll(found => found.tag == tag).ToArray();
		}

		internal void Detach ()
		{
			if (transform.parent is null)
				Runner.roots.Remove(this);
			else
				transform.parent.children.Remove(transform);
		}

		internal void MarkDestroyed ()
		{
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed();
		}

		internal GameObject Copy (Dictionary<Object, Object> copies, Transform parent)
		{
			var copy = new GameObject(name, null) { tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			foreach (Component component in components)
			{
				Component made = component.CopyTo(copy);
				copies[component] = made;
				copy.components.Add(made);
			}
			copy.transform = (Transform)copies[transform];
			copy.transform.parentTransform = parent;
			if (!(parent is null))
				parent.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}
}
