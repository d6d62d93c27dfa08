// Stand-in for the Unity engine (UnityEngine): prefabs. No scene or prefab content exists here, so a prefab is a
// blank placeholder holding just the named children and components that the code looks up on it. Each line is
// "path/of/child: Component, Component" (an empty path is the root; a child path alone makes the child);
// "path: Component.field = other/path" sets a serialized reference to an object of the placeholder (or to its
// component of the field's type; an array field takes a comma-separated list; "@Resources/path" names another
// prefab asset, as a prefab's field can reference one); "path: Component.field = {json}" sets
// a serialized value, read as JsonUtility reads it (a dropdown's options; "= [json]" an array of values, its
// length as the prefab serialized it). The template stays out of the scene, as a prefab asset does; Instantiate
// clones it (references follow the clone) and wakes the clone.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PrefabPlaceholder
	{
		public static GameObject Create(string name, params string[] lines)
		{
			GameObject root = new GameObject(name, true);
			GameObject.s_All.Remove(root);
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(':');
				string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
				GameObject go = path.Length == 0 ? root : Child(root, path);
				if (colon < 0) continue;
				if (line.IndexOf('=') > colon)
				{
					Reference(root, go, line.Substring(colon + 1));
					continue;
				}
				foreach (string type in line.Substring(colon + 1).Split(','))
					if (type.Trim().Length > 0) go.AddComponentSilently(FindType(type.Trim()));
			}
			return root;
		}

		static void Reference(GameObject root, GameObject go, string assignment)
		{
			int eq = assignment.IndexOf('=');
			string member = assignment.Substring(0, eq).Trim();
			string target = assignment.Substring(eq + 1).Trim();
			int dot = member.LastIndexOf('.');
			Component c = go.GetComponent(FindType(member.Substring(0, dot)));
			System.Reflection.FieldInfo f = null;
			for (Type t = c.GetType(); f == null && t != null; t = t.BaseType)
				f = t.GetField(member.Substring(dot + 1), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (target.StartsWith("{"))
			{
				f.SetValue(c, JsonUtility.FromJson(target, f.FieldType));
				return;
			}
			if (target.StartsWith("["))
			{
				object box = JsonUtility.FromJson("{\"value\":" + target + "}", typeof(SerializedArray<>).MakeGenericType(f.FieldType));
				f.SetValue(c, box.GetType().GetField("value").GetValue(box));
				return;
			}
			if (!f.FieldType.IsArray)
			{
				f.SetValue(c, Value(root, target, f.FieldType));
				return;
			}
			string[] targets = target.Split(',');
			Array values = Array.CreateInstance(f.FieldType.GetElementType(), targets.Length);
			for (int i = 0; i < targets.Length; i++) values.SetValue(Value(root, targets[i].Trim(), f.FieldType.GetElementType()), i);
			f.SetValue(c, values);
		}

		[Serializable]
		class SerializedArray<T> { public T value; }

		static object Value(GameObject root, string path, Type type)
		{
			GameObject go = path.StartsWith("@") ? Resources.Load<GameObject>(path.Substring(1)) : path.Length == 0 ? root : Child(root, path);
			return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
		}

		static GameObject Child(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform c = t.Find(part);
				if ((object)c == null)
				{
					GameObject go = new GameObject(part, true);
					GameObject.s_All.Remove(go);
					go.transform.AttachSilently(t);
					c = go.transform;
				}
				t = c;
			}
			return t.gameObject;
		}

		static Type FindType(string name)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (string ns in new[] { "", "UnityEngine.", "UnityEngine.UI." })
				{
					Type t = a.GetType(ns + name);
					if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
				}
			throw new ArgumentException("PrefabPlaceholder: no component type " + name);
		}
	}
}
