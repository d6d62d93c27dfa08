// Stand-in for the SteamManager component that Steamworks.NET games carry: a MonoBehaviour that starts the
// stand-in's Steam (SteamAPI.Init, see SteamAPI.cs for its environment settings), pumps SteamAPI.RunCallbacks
// each frame and shuts it down. The first read of Initialized creates it on its own object that survives scene loads.
using UnityEngine;
using Steamworks;

public class SteamManager : MonoBehaviour
{
	public static SteamManager s_instance;

	public bool m_bInitialized;

	public static SteamManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return s_instance;
		}
	}

	public static bool Initialized
	{
		get { return Instance.m_bInitialized; }
	}

	public void Awake()
	{
		if (s_instance != null && s_instance != this)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;
		DontDestroyOnLoad(gameObject);

		m_bInitialized = SteamAPI.Init();
		if (!m_bInitialized)
		{
			Debug.Log("[Steamworks stand-in] Steam is not running (set STEAM_STANDIN=1 to start it).");
		}
	}

	public void Update()
	{
		if (m_bInitialized)
		{
			SteamAPI.RunCallbacks();
		}
	}

	public void OnDestroy()
	{
		if (s_instance != this)
		{
			return;
		}
		s_instance = null;
		if (m_bInitialized)
		{
			m_bInitialized = false;
			SteamAPI.Shutdown();
		}
	}
}
