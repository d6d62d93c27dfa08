// Stand-in for the Unity engine (UnityEngine): Resources reads files under Application.dataPath/Resources
// (the text kinds Unity imports as TextAsset, PNG/JPG as Texture2D or Sprite, audio files as AudioClip, a .prefab
// placeholder as a GameObject, see PrefabPlaceholder); null when a file is missing. Paths match in any case, as
// Unity's do.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static readonly string[] s_ImageExt = { ".png", ".jpg", ".jpeg" };
		static readonly string[] s_AudioExt = { ".wav", ".ogg", ".mp3" };
		static readonly string[] s_TextExt = { ".txt", ".html", ".htm", ".xml", ".bytes", ".json", ".csv", ".yaml", ".fnt" };

		static string s_Folder;
		// The start points this at the data that ships with the code; by default dataPath/Resources.
		public static string folder { get { return s_Folder ?? Path.Combine(Application.dataPath, "Resources"); } set { s_Folder = value; s_Cache.Clear(); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			string baseName = Path.Combine(folder, path.Replace('\\', '/').TrimStart('/'));
			string dir = FindDirectory(Path.GetDirectoryName(baseName));
			if (dir == null) return null;
			string stem = Path.GetFileName(baseName);
			foreach (string file in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), stem, StringComparison.OrdinalIgnoreCase) || file.EndsWith(".meta")) continue;
				Object o = LoadFile(file, systemTypeInstance);
				if (o != null) return o;
			}
			return null;
		}

		// The folder under Resources whose path matches in any case, or null.
		static string FindDirectory(string dir)
		{
			dir = dir.TrimEnd('/');
			if (Directory.Exists(dir)) return dir;
			string parent = Path.GetDirectoryName(dir);
			if (parent == null || parent.Length < folder.Length || (parent = FindDirectory(parent)) == null) return null;
			foreach (string d in Directory.GetDirectories(parent))
				if (string.Equals(Path.GetFileName(d), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase)) return d;
			return null;
		}

		static Object LoadFile(string file, Type type)
		{
			string key = file + "|" + type.FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object o = null;
			if (Array.IndexOf(s_ImageExt, ext) >= 0)
			{
				if (type == typeof(Sprite))
				{
					Texture2D tex = (Texture2D)LoadFile(file, typeof(Texture2D));
					if (tex != null) o = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f);
				}
				else if (type.IsAssignableFrom(typeof(Texture2D)))
				{
					Texture2D tex = new Texture2D(2, 2);
					if (tex.LoadImage(File.ReadAllBytes(file))) o = tex;
				}
			}
			else if (Array.IndexOf(s_AudioExt, ext) >= 0)
			{
				if (type.IsAssignableFrom(typeof(AudioClip))) o = AudioClip.FromFile(file);
			}
			else if (ext == ".prefab")
			{
				if (type.IsAssignableFrom(typeof(GameObject))) o = PrefabPlaceholder.Create(Path.GetFileNameWithoutExtension(file), File.ReadAllLines(file));
			}
			else if (Array.IndexOf(s_TextExt, ext) >= 0 && type.IsAssignableFrom(typeof(TextAsset)))
			{
				o = new TextAsset(File.ReadAllBytes(file));
			}
			if (o == null) return null;
			o.name = Path.GetFileNameWithoutExtension(file);
			s_Cache[key] = o;
			return o;
		}

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		/// <summary>
		/// Loads at once and returns a request that is already done, whereas Unity loads in the
		/// background and finishes the request on a later frame.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest();
			r.m_Asset = Load(path, type);
			r.Complete();
			return r;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] r = new T[all.Length];
			for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
			return r;
		}
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> r = new List<Object>();
			string dir = FindDirectory(Path.Combine(folder, (path ?? "").Replace('\\', '/').TrimStart('/')));
			if (dir != null)
			{
				List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
				files.Sort(StringComparer.Ordinal);
				foreach (string f in files)
				{
					if (f.EndsWith(".meta")) continue;
					Object o = LoadFile(f, systemTypeInstance);
					if (o != null) r.Add(o);
				}
			}
			else
			{
				Object o = Load(path, systemTypeInstance);
				if (o != null) r.Add(o);
			}
			return (Object[])Object.TypedArray(r, systemTypeInstance, typeof(Object));
		}

		/// <summary>
		/// Only removes the cache entries that hold the asset, so a later Load builds a new object;
		/// Unity frees the asset's data from memory instead.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
			if (assetToUnload == null) return;
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Cache))
				if ((object)kv.Value == assetToUnload) s_Cache.Remove(kv.Key);
		}

		/// <summary>
		/// Completes at once and frees nothing, not even cache entries, while Unity unloads every
		/// asset that nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}

	}
}
