// Stand-in for Steamworks.NET's SteamAPI (start, shutdown and the callback pump of the Steam client), a host and
// sign-in service that these machines lack. Whether the stand-in's Steam runs, and who is signed in, comes from
// the environment, off by default:
//   STEAM_STANDIN=1            Steam runs and the user is signed in (anything else: Init fails, the game goes offline)
//   STEAM_STANDIN_USER=name    the local user's persona name (default: the OS user name)
//   STEAM_STANDIN_ID=7656...   the local user's 64-bit SteamID (default: individual account 1, public universe)
//   STEAM_STANDIN_APPID=n      the game's AppID that SteamUtils.GetAppID answers (default 0)
// Results are queued and handed to the registered Callback<T>/CallResult<T> on RunCallbacks, as Steam does.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamAPI
	{
		public static bool Init()
		{
			if (Environment.GetEnvironmentVariable("STEAM_STANDIN") != "1")
			{
				SteamStandIn.Running = false;
				return false;
			}

			ulong id;
			string idText = Environment.GetEnvironmentVariable("STEAM_STANDIN_ID");
			SteamStandIn.LocalUser = (ulong.TryParse(idText, out id) && new CSteamID(id).IsValid())
				? new CSteamID(id)
				: CSteamID.Make(1, 1, CSteamID.AccountTypeIndividual);

			string name = Environment.GetEnvironmentVariable("STEAM_STANDIN_USER");
			SteamStandIn.LocalName = string.IsNullOrEmpty(name) ? Environment.UserName : name;

			uint appId;
			uint.TryParse(Environment.GetEnvironmentVariable("STEAM_STANDIN_APPID"), out appId);
			SteamStandIn.AppId = new AppId_t(appId);

			SteamStandIn.Running = true;
			return true;
		}

		public static void Shutdown()
		{
			SteamStandIn.Running = false;
			lock (SteamStandIn.Gate)
			{
				SteamStandIn.Pending.Clear();
			}
		}

		// Hands every result queued so far to its handlers. Results posted by the handlers wait for the next call.
		public static void RunCallbacks()
		{
			Action[] due;
			lock (SteamStandIn.Gate)
			{
				due = SteamStandIn.Pending.ToArray();
				SteamStandIn.Pending.Clear();
			}
			foreach (Action deliver in due)
			{
				deliver();
			}
		}
	}

	// The stand-in's own state: who is signed in and the queue of results waiting for RunCallbacks.
	public static class SteamStandIn
	{
		public static readonly object Gate = new object();
		public static readonly Queue<Action> Pending = new Queue<Action>();

		public static volatile bool Running;
		public static CSteamID LocalUser = CSteamID.Nil;
		public static string LocalName = string.Empty;
		// The name each user had when he created or entered a lobby.
		public static readonly Dictionary<CSteamID, string> Names = new Dictionary<CSteamID, string>();
		public static AppId_t AppId;

		public static ulong LastHandle;

		public static ulong NextHandle()
		{
			lock (Gate)
			{
				return ++LastHandle;
			}
		}

		// Queues a callback for every live Callback<T>.
		public static void Post<T>(T value)
		{
			if (!Running)
			{
				return;
			}
			lock (Gate)
			{
				Pending.Enqueue(delegate { Callback<T>.Dispatch(value); });
			}
		}

		// Queues a callback that only the user who asked hears (Steam answers a lobby list, create or join to
		// him alone): it is handed out while he is still the local user.
		public static void PostToCaller<T>(T value)
		{
			if (!Running)
			{
				return;
			}
			CSteamID caller = LocalUser;
			lock (Gate)
			{
				Pending.Enqueue(delegate { if (LocalUser == caller) Callback<T>.Dispatch(value); });
			}
		}

		// Queues a call result for the CallResult<T> set on the returned handle.
		public static SteamAPICall_t PostResult<T>(T value)
		{
			if (!Running)
			{
				return SteamAPICall_t.Invalid;
			}
			SteamAPICall_t call = new SteamAPICall_t(NextHandle());
			lock (Gate)
			{
				Pending.Enqueue(delegate { CallResult<T>.Dispatch(call, value); });
			}
			return call;
		}
	}

	// A Callback<T> receives every T that Steam posts for as long as the object lives.
	public sealed class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		public static readonly List<WeakReference> Live = new List<WeakReference>();

		public DispatchDelegate m_Func;

		public Callback(DispatchDelegate func)
		{
			m_Func = func;
			lock (Live)
			{
				Live.Add(new WeakReference(this));
			}
		}

		public static Callback<T> Create(DispatchDelegate func)
		{
			return new Callback<T>(func);
		}

		public static void Dispatch(T value)
		{
			List<Callback<T>> targets = new List<Callback<T>>();
			lock (Live)
			{
				Live.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in Live)
				{
					Callback<T> target = w.Target as Callback<T>;
					if (target != null)
					{
						targets.Add(target);
					}
				}
			}
			foreach (Callback<T> target in targets)
			{
				if (target.m_Func != null)
				{
					target.m_Func(value);
				}
			}
		}
	}

	// A CallResult<T> receives the one result of the call handle that Set gave it.
	public sealed class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);

		public static readonly List<WeakReference> Live = new List<WeakReference>();

		public APIDispatchDelegate m_Func;
		public SteamAPICall_t m_hAPICall = SteamAPICall_t.Invalid;

		public CallResult(APIDispatchDelegate func = null)
		{
			m_Func = func;
			lock (Live)
			{
				Live.Add(new WeakReference(this));
			}
		}

		public static CallResult<T> Create(APIDispatchDelegate func = null)
		{
			return new CallResult<T>(func);
		}

		public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
		{
			if (func != null)
			{
				m_Func = func;
			}
			m_hAPICall = hAPICall;
		}

		public static void Dispatch(SteamAPICall_t call, T value)
		{
			List<CallResult<T>> targets = new List<CallResult<T>>();
			lock (Live)
			{
				Live.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in Live)
				{
					CallResult<T> target = w.Target as CallResult<T>;
					if (target != null && target.m_hAPICall == call)
					{
						targets.Add(target);
					}
				}
			}
			foreach (CallResult<T> target in targets)
			{
				target.m_hAPICall = SteamAPICall_t.Invalid;
				if (target.m_Func != null)
				{
					target.m_Func(value, false);
				}
			}
		}
	}
}
