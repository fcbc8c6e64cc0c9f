// Stand-in for Unity's scene loading of serialized fields: what the scene would hold and the host leaves unset
// becomes a placeholder object named after the field (a reference), an empty array, or "".
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneFields
	{
		public static void Fill(Component component) { Fill(component, 0); }

		internal static void Fill(Component component, int depth)
		{
			foreach (FieldInfo f in Engine.SerializedFields(component.GetType()))
			{
				if (f.GetValue(component) != null && !(f.GetValue(component) is Object o && o == null)) continue;
				object value = Blank(f.FieldType, f.Name, depth);
				if (value != null) f.SetValue(component, value);
			}
		}

		static object Blank(Type type, string name, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type == typeof(GameObject)) return new GameObject(name) { isPlaceholder = true };
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (depth >= 2 || type.IsAbstract) return null;
				GameObject g = new GameObject(name) { isPlaceholder = true };
				if (type == typeof(Transform)) return g.transform;
				Component c = (Component)Activator.CreateInstance(type, true);
				c.Attach(g);
				g.components.Add(c);
				Fill(c, depth + 1);
				Engine.Awaken(c);
				return c;
			}
			if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract) return Resources.Placeholder(type, name);
			return null;
		}
	}
}
