// Stand-in for the Unity engine (UnityEngine): prefabs. No scene or prefab content exists here, so a prefab is a
// blank placeholder holding just the named children and components that the code looks up on it. Each line is
// "path/of/child: Component, Component" (an empty path is the root; a child path alone makes the child). The
// template stays out of the scene, as a prefab asset does; Instantiate clones it and wakes the clone.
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
				foreach (string type in line.Substring(colon + 1).Split(','))
					if (type.Trim().Length > 0) go.AddComponentSilently(FindType(type.Trim()));
			}
			return root;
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
