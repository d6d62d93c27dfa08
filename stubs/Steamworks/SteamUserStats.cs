// Stand-in for Steamworks.NET's SteamUserStats: the local user's achievements, kept in memory for the run.
// The stand-in has no achievement schema, so display attributes answer empty.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		public static readonly Dictionary<string, bool> Achieved = new Dictionary<string, bool>();

		public static bool RequestCurrentStats()
		{
			if (!SteamStandIn.Running)
			{
				return false;
			}
			UserStatsReceived_t received = new UserStatsReceived_t();
			received.m_nGameID = (ulong)new CGameID(SteamStandIn.AppId);
			received.m_eResult = EResult.k_EResultOK;
			received.m_steamIDUser = SteamStandIn.LocalUser;
			SteamStandIn.Post(received);
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = false;
			if (!SteamStandIn.Running || string.IsNullOrEmpty(pchName))
			{
				return false;
			}
			// Any name counts as an achievement here, so an unknown name gives true with
			// pbAchieved false; Steam returns false for names missing from the game's schema.
			Achieved.TryGetValue(pchName, out pbAchieved);
			return true;
		}

		public static bool SetAchievement(string pchName)
		{
			if (!SteamStandIn.Running || string.IsNullOrEmpty(pchName))
			{
				return false;
			}
			Achieved[pchName] = true;
			return true;
		}

		public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
		{
			return string.Empty;
		}

		public static bool ResetAllStats(bool bAchievementsToo)
		{
			if (!SteamStandIn.Running)
			{
				return false;
			}
			if (bAchievementsToo)
			{
				Achieved.Clear();
			}
			return true;
		}
	}
}
