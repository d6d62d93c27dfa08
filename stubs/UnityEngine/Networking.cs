// Stand-in for the Unity engine (UnityEngine): WWW reads file:// URLs at once; there is no network here, so other
// URLs end with an error and Ping never answers. AssetBundle: Unity's bundle format can't be read, so a bundle file
// opens as an empty bundle and a missing one gives null, as Unity gives.
using System;
using System.IO;

namespace UnityEngine
{
	// The old networking API: only the local player's address is asked for.
	public struct NetworkPlayer
	{
		public string ipAddress
		{
			get
			{
				try
				{
					foreach (System.Net.IPAddress a in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
						if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return a.ToString();
				}
				catch (System.Net.Sockets.SocketException) { }
				return "127.0.0.1";
			}
		}
		public override string ToString() { return ipAddress; }
	}

	public class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}

	public sealed class Ping
	{
		public Ping(string address) { ip = address; }
		public string ip { get; private set; }
		public bool isDone { get { return false; } }
		public int time { get { return -1; } }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		byte[] m_Bytes;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring(7);
				try { m_Bytes = File.ReadAllBytes(path); }
				catch (Exception ex) { error = ex.Message; }
			}
			else error = "Cannot connect to destination host";
		}

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get; private set; }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }
		public string text { get { return m_Bytes == null ? "" : System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public override bool keepWaiting { get { return false; } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				if (m_Bytes != null) t.LoadImage(m_Bytes);
				return t;
			}
		}

		public AudioClip GetAudioClip() { return GetAudioClip(true, false); }
		public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }
		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			if (m_Bytes == null) return null;
			string path = url.Substring(7);
			AudioClip c = AudioClip.FromFile(path);
			c.name = Path.GetFileNameWithoutExtension(path);
			return c;
		}
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(threeD, stream); }

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		AssetBundle() { }

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			return new AssetBundle { name = Path.GetFileName(path) };
		}
		/// <summary>
		/// crc is ignored here, while Unity fails the load when a nonzero crc does not match the
		/// bundle.
		/// </summary>
		public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path); }
		/// <summary>
		/// Complete finishes the request before it is returned, while Unity's request finishes on a
		/// later frame.
		/// </summary>
		public static AssetBundleCreateRequest LoadFromFileAsync(string path)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest();
			r.m_Bundle = LoadFromFile(path);
			r.Complete();
			return r;
		}

		public Object LoadAsset(string name) { return null; }
		public T LoadAsset<T>(string name) where T : Object { return null; }
		public Object LoadAsset(string name, Type type) { return null; }
		public bool Contains(string name) { return false; }
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle m_Bundle;
		public AssetBundle assetBundle { get { return m_Bundle; } }
	}
}
