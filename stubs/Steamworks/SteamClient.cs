// Stand-in for Steamworks.NET's SteamUser, SteamFriends, SteamUtils and SteamApps (the signed-in user, persona
// names, overlay, app id, gamepad keyboard and ownership). Sign-in comes from SteamAPI.Init's settings. The
// overlay only logs; there is no Big Picture keyboard, so gamepad text input answers false.
// Ownership (SteamApps) is a purchase check: every app and DLC answers NOT owned. Only a test's own call to
// SteamApps.SetOwnedForTest changes that; no setting, start option or default does.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
	public static class SteamUser
	{
		public static CSteamID GetSteamID()
		{
			return SteamStandIn.Running ? SteamStandIn.LocalUser : CSteamID.Nil;
		}

		public static bool BLoggedOn()
		{
			return SteamStandIn.Running;
		}
	}

	public static class SteamFriends
	{
		public static string GetPersonaName()
		{
			return SteamStandIn.Running ? SteamStandIn.LocalName : string.Empty;
		}

		// Steam names the local user and any user met in a lobby (by the name he entered it with); an unknown
		// user gets an empty name.
		public static string GetFriendPersonaName(CSteamID steamIDFriend)
		{
			string name;
			if (!SteamStandIn.Running)
			{
				return string.Empty;
			}
			if (steamIDFriend == SteamStandIn.LocalUser)
			{
				return SteamStandIn.LocalName;
			}
			return SteamStandIn.Names.TryGetValue(steamIDFriend, out name) ? name : string.Empty;
		}

		public static void ActivateGameOverlayToWebPage(string pchURL)
		{
			Debug.Log("[Steamworks stand-in] overlay web page: " + pchURL);
		}

		public static void ActivateGameOverlayToUser(string pchDialog, CSteamID steamID)
		{
			Debug.Log("[Steamworks stand-in] overlay user " + steamID + " " + pchDialog);
		}
	}

	public static class SteamUtils
	{
		public static AppId_t GetAppID()
		{
			return SteamStandIn.AppId;
		}

		public static bool ShowGamepadTextInput(EGamepadTextInputMode eInputMode, EGamepadTextInputLineMode eLineInputMode, string pchDescription, uint unCharMax, string pchExistingText)
		{
			return false;
		}

		public static uint GetEnteredGamepadTextLength()
		{
			return 0;
		}

		public static bool GetEnteredGamepadTextInput(out string pchText, uint cchText)
		{
			pchText = string.Empty;
			return false;
		}
	}

	public static class SteamApps
	{
		private static readonly HashSet<uint> s_OwnedForTest = new HashSet<uint>();

		public static bool BIsSubscribedApp(AppId_t appID)
		{
			lock (s_OwnedForTest)
			{
				return s_OwnedForTest.Contains(appID.m_AppId);
			}
		}

		// An owned DLC counts as downloaded; an unowned one never does.
		public static bool BIsDlcInstalled(AppId_t appID)
		{
			return BIsSubscribedApp(appID);
		}

		// For tests only: a test's own call may make an app owned (or unowned again).
		public static void SetOwnedForTest(AppId_t appID, bool owned)
		{
			lock (s_OwnedForTest)
			{
				if (owned)
				{
					s_OwnedForTest.Add(appID.m_AppId);
				}
				else
				{
					s_OwnedForTest.Remove(appID.m_AppId);
				}
			}
		}
	}
}
