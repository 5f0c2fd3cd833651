// Stand-in for the Unity engine's Object: a name, Destroy, Instantiate, and a destroyed object that
// counts as null.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return !(obj is null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !(bool)b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// A GameObject leaves the scene with its children; a component leaves its object.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.Detach();
				gameObject.MarkDestroyed();
			}
			else if (obj is Component component && !(obj is Transform) && obj)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}

		/// <summary>
		/// An active copy with copies of the components and children. References into the
		/// original's own hierarchy point at the copy's.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject source = (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies, null);
			copy.name = source.name + "(Clone)";
			copy.activeSelf = true;
			Runner.roots.Add(copy);
			foreach (Object made in copies.Values)
			{
				if (made is Component component && !(made is Transform))
					for (System.Type type = made.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue(component, Remap(field.GetValue(component), copies));
			}
			return copy;
		}

		private static object Remap (object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue(obj, out Object copy))
				return copy;
			if (value is Object[] array)
			{
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					if (!(array[i] is null) && copies.TryGetValue(array[i], out Object item))
						array[i] = item;
				return array;
			}
			return value;
		}
	}
}
