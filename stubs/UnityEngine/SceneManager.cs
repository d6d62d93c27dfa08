// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes without content. A load keeps the
// DontDestroyOnLoad objects, destroys the others, makes the named scene active and fires sceneLoaded.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene : IEquatable<Scene>
	{
		readonly int m_Handle;

		internal Scene(int handle) { m_Handle = handle; }

		internal int handle { get { return m_Handle; } }
		public string name { get { return SceneManager.NameOf(m_Handle); } }
		/// <summary>
		/// Built from a fixed folder and the scene name, whereas Unity gives the real path of the
		/// scene asset.
		/// </summary>
		public string path { get { return name.Length == 0 ? "" : "Assets/Scenes/" + name + ".unity"; } }
		public bool IsValid() { return m_Handle != 0 && SceneManager.NameOf(m_Handle) != null; }

		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in GameObject.s_All)
				if (go.m_Scene == m_Handle && (object)go.m_Transform.m_Parent == null) r.Add(go);
			return r.ToArray();
		}

		public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
		public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
		public override bool Equals(object other) { return other is Scene && Equals((Scene)other); }
		public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
		public override int GetHashCode() { return m_Handle; }
	}

	public class SceneManager
	{
		sealed class Pending
		{
			public string name;
			public LoadSceneMode mode;
			public AsyncOperation op;
			public bool unload;
		}

		internal const int DontDestroyOnLoadHandle = -1;
		const string FirstSceneName = "";

		static readonly Dictionary<int, string> s_Loaded = new Dictionary<int, string>();
		static readonly List<Pending> s_Pending = new List<Pending>();
		static int s_NextHandle = 1;
		static int s_Active;

		// Scene names in build order, for buildIndex and LoadScene(int); the start program may fill it.
		public static readonly List<string> scenesInBuild = new List<string>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		static SceneManager() { Reset(); }

		internal static int ActiveHandle { get { return s_Active; } }

		internal static string NameOf(int handle)
		{
			if (handle == DontDestroyOnLoadHandle) return "DontDestroyOnLoad";
			string n;
			return s_Loaded.TryGetValue(handle, out n) ? n : null;
		}
		internal static bool IsLoaded(int handle) { return handle == DontDestroyOnLoadHandle || s_Loaded.ContainsKey(handle); }

		public static Scene GetActiveScene() { return new Scene(s_Active); }
		public static Scene GetSceneByName(string name)
		{
			foreach (KeyValuePair<int, string> kv in s_Loaded)
				if (kv.Value == name) return new Scene(kv.Key);
			return new Scene(0);
		}

		static string NameForIndex(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Count)
				throw new ArgumentException("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
			return scenesInBuild[sceneBuildIndex];
		}

		// The load is done at the start of the next frame, as Unity does.
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		/// <summary>
		/// Any non-empty name is queued and later loaded, while Unity logs an error and loads
		/// nothing for a scene that is not in the build settings.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(sceneName, mode, new AsyncOperation(), false); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(NameForIndex(sceneBuildIndex), LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameForIndex(sceneBuildIndex), mode); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			Queue(sceneName, mode, op, false);
			return op;
		}
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameForIndex(sceneBuildIndex), LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameForIndex(sceneBuildIndex), mode); }

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			Queue(sceneName, LoadSceneMode.Additive, op, true);
			return op;
		}
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return UnloadSceneAsync(NameForIndex(sceneBuildIndex)); }
		public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene.name); }

		static void Queue(string sceneName, LoadSceneMode mode, AsyncOperation op, bool unload)
		{
			if (string.IsNullOrEmpty(sceneName)) throw new ArgumentException("Cannot load scene: Invalid scene name (empty string) and invalid build index -1");
			op.m_Progress = 0f;
			s_Pending.Add(new Pending { name = sceneName, mode = mode, op = op, unload = unload });
		}

		// Called by the frame loop at the start of each frame; loads wait while allowSceneActivation is false.
		internal static void ProcessPending()
		{
			while (s_Pending.Count > 0)
			{
				Pending p = s_Pending[0];
				if (!p.op.allowSceneActivation)
				{
					p.op.m_Progress = 0.9f;
					return;
				}
				s_Pending.RemoveAt(0);
				if (p.unload) UnloadNow(p.name);
				else LoadNow(p.name, p.mode);
				Safely(p.op.Complete);
			}
		}

		static void LoadNow(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in GameObject.s_All.ToArray())
					if (go.m_Scene != DontDestroyOnLoadHandle && (object)go.m_Transform.m_Parent == null && !go.m_Destroyed) go.DestroyNow();
				foreach (KeyValuePair<int, string> kv in new List<KeyValuePair<int, string>>(s_Loaded))
				{
					s_Loaded.Remove(kv.Key);
					Safely(() => { if (sceneUnloaded != null) sceneUnloaded(new Scene(kv.Key)); });
				}
			}
			int handle = s_NextHandle++;
			s_Loaded[handle] = name;
			Scene scene = new Scene(handle);
			if (mode == LoadSceneMode.Single)
			{
				Scene old = GetActiveScene();
				s_Active = handle;
				Safely(() => { if (activeSceneChanged != null) activeSceneChanged(old, scene); });
			}
			Safely(() => { if (sceneLoaded != null) sceneLoaded(scene, mode); });
		}

		/// <summary>
		/// Unity will not unload the last loaded scene; here it is unloaded like any other, and the
		/// active handle then names no loaded scene, so GetActiveScene().name is null.
		/// </summary>
		static void UnloadNow(string name)
		{
			Scene s = GetSceneByName(name);
			if (!s.IsValid()) return;
			foreach (GameObject go in GameObject.s_All.ToArray())
				if (go.m_Scene == s.handle && (object)go.m_Transform.m_Parent == null && !go.m_Destroyed) go.DestroyNow();
			s_Loaded.Remove(s.handle);
			if (s_Active == s.handle)
			{
				foreach (int h in s_Loaded.Keys) { s_Active = h; break; }
			}
			Safely(() => { if (sceneUnloaded != null) sceneUnloaded(s); });
		}

		// A handler that throws is logged, as Unity logs it, and the load goes on.
		static void Safely(Action a)
		{
			try { a(); }
			catch (Exception ex) { Debug.LogException(ex); }
		}

		internal static void Reset()
		{
			s_Loaded.Clear();
			s_Pending.Clear();
			s_Active = s_NextHandle++;
			s_Loaded[s_Active] = FirstSceneName;
		}
	}
}
