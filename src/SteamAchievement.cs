using UnityEngine;
using Steamworks;

/// <summary>
/// Holds local achievement state and pushes unlocks to Steam. Stats are requested from Update and
/// count as valid only after Steam's reply for this game succeeds; until then unlock calls do
/// nothing.
/// </summary>
public class SteamAchievement : MonoBehaviour {
	private static SteamAchievement Inst = null;
	private class Achievement_t
	{
		public Achievement m_eAchievementID;
		public string m_strName;
		public string m_strDescription;
		public bool m_bAchieved;


		// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
		// - Achievement ID
		// - Achievement Name
		// - Achievement Description
		// - Achievement Visibility
		// - Icon Image Data
		public Achievement_t(Achievement achievementID, string name, string desc)
		{
			m_eAchievementID = achievementID;
			m_strName = name;
			m_strDescription = desc;
			m_bAchieved = false;
		}
	};   
    
	private enum Achievement : int
	{
		ACH_NO_00,
		ACH_NO_01,
		ACH_NO_02,
		ACH_NO_03,
		ACH_NO_04,
		ACH_NO_05,
		ACH_NO_06,
		ACH_NO_07,
		ACH_NO_08,
		ACH_NO_09,
		ACH_NO_10,
		ACH_NO_11,
		ACH_NO_12,
		ACH_NO_13,
		ACH_NO_14,
		ACH_NO_15,
		ACH_NO_16,
		ACH_NO_17,
		ACH_NO_18,
		ACH_NO_19,
		ACH_NO_20,
		ACH_NO_21,
		ACH_NO_22,
		ACH_NO_23,
		ACH_NO_24,
		ACH_NO_25,
		ACH_NO_26,
		ACH_NO_27,
		ACH_NO_28,
		ACH_NO_29,
		ACH_NO_30,
		ACH_NO_31,
	};

	// Our GameID
	private CGameID m_GameID;

	// Did we get the stats from Steam?
	private bool m_bRequestedStats;
	private bool m_bStatsValid;

	private float m_flGameFeetTraveled;
	private float m_ulTickCountGameStart;
	private double m_flGameDurationSeconds;

	// Persisted Stat details
	private int m_nTotalGamesPlayed;
	private int m_nTotalNumWins;
	private int m_nTotalNumLosses;
	private float m_flTotalFeetTraveled;
	private float m_flMaxFeetTraveled;
	private float m_flAverageSpeed;

	// Steam Callbacks ( Programming -> C++ -> callback -> C#(this) )
	protected Callback<UserStatsReceived_t> m_UserStatsReceived;
	protected Callback<UserStatsStored_t> m_UserStatsStored;
	protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    // Achivment array.
    private Achievement_t[] m_Achievements =
	{
		new Achievement_t(Achievement.ACH_NO_00, "achieve_00", "Descript"),
		new Achievement_t(Achievement.ACH_NO_01, "achieve_01", "Descript"),
		new Achievement_t(Achievement.ACH_NO_02, "achieve_02", "Descript"),
		new Achievement_t(Achievement.ACH_NO_03, "achieve_03", "Descript"),
		new Achievement_t(Achievement.ACH_NO_04, "achieve_04", "Descript"),
		new Achievement_t(Achievement.ACH_NO_05, "achieve_05", "Descript"),
		new Achievement_t(Achievement.ACH_NO_06, "achieve_06", "Descript"),
		new Achievement_t(Achievement.ACH_NO_07, "achieve_07", "Descript"),
		new Achievement_t(Achievement.ACH_NO_08, "achieve_08", "Descript"),
		new Achievement_t(Achievement.ACH_NO_09, "achieve_09", "Descript"),
		new Achievement_t(Achievement.ACH_NO_10, "achieve_10", "Descript"),
		new Achievement_t(Achievement.ACH_NO_11, "achieve_11", "Descript"),
		new Achievement_t(Achievement.ACH_NO_12, "achieve_12", "Descript"),
		new Achievement_t(Achievement.ACH_NO_13, "achieve_13", "Descript"),
		new Achievement_t(Achievement.ACH_NO_14, "achieve_14", "Descript"),
		new Achievement_t(Achievement.ACH_NO_15, "achieve_15", "Descript"),
		new Achievement_t(Achievement.ACH_NO_16, "achieve_16", "Descript"),
		new Achievement_t(Achievement.ACH_NO_17, "achieve_17", "Descript"),
		new Achievement_t(Achievement.ACH_NO_18, "achieve_18", "Descript"),
		new Achievement_t(Achievement.ACH_NO_19, "achieve_19", "Descript"),
		new Achievement_t(Achievement.ACH_NO_20, "achieve_20", "Descript"),
		new Achievement_t(Achievement.ACH_NO_21, "achieve_21", "Descript"),
		new Achievement_t(Achievement.ACH_NO_22, "achieve_22", "Descript"),
		new Achievement_t(Achievement.ACH_NO_23, "achieve_23", "Descript"),
		new Achievement_t(Achievement.ACH_NO_24, "achieve_24", "Descript"),
		new Achievement_t(Achievement.ACH_NO_25, "achieve_25", "Descript"),
		new Achievement_t(Achievement.ACH_NO_26, "achieve_26", "Descript"),
		new Achievement_t(Achievement.ACH_NO_27, "achieve_27", "Descript"),
		new Achievement_t(Achievement.ACH_NO_28, "achieve_28", "Descript"),
		new Achievement_t(Achievement.ACH_NO_29, "achieve_29", "Descript"),
		new Achievement_t(Achievement.ACH_NO_30, "achieve_30", "Descript"),
		new Achievement_t(Achievement.ACH_NO_31, "achieve_31", "Descript"),
	};
	public static SteamAchievement GetInst() {
		return Inst;
	}
	private void Awake()
	{
		// The last instance to run Awake is the one GetInst returns; before any Awake it returns
		// null.
		Inst = this;
	}

	private void OnEnable()
	{
		if (!SteamManager.Initialized)
			return;

		// Cache the GameID for use in the Callbacks
		m_GameID = new CGameID(SteamUtils.GetAppID());

		// Callback Object ( Now I'm doing my own callback, So this is what it feels like. )
		m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
		m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
		m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

		// These need to be reset to get the stats upon an Assembly reload in the Editor.
		m_bRequestedStats = false;
		m_bStatsValid = false;
	}

	public bool IsStatsValid() {
		if (!SteamManager.Initialized)
			return false;

		if(!m_bStatsValid)
			return false;
		return true;
	}
	public void UnlockArchivement(AchievementEnum arch) {
		if (!SteamManager.Initialized)
			return;

		if(!m_bStatsValid)
			return;

		// The AchievementEnum value is used as an index into m_Achievements, so it must lie in 0
		// to 31 and follow the order of Achievement.
		UnlockAchievement(m_Achievements[(int)arch]);
	}
	private void UnlockAchievement(Achievement_t achievement)
	{
		// The local flag makes repeat unlocks a no-op until OnUserStatsReceived reloads the flags
		// from Steam.
		if (achievement.m_bAchieved)
			return;

		achievement.m_bAchieved = true;

		// mark it down
		SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());
	}

	// Update method to initialize our stats from Steam
	private void Update()
	{
		if (!m_bRequestedStats)
		{
			// Is Steam Loaded? if no, can't get stats, done
			if (!SteamManager.Initialized)
			{
				// Marked as requested so Update stops trying; stats stay invalid until the
				// component is enabled again.
				m_bRequestedStats = true;
				return;
			}

			// 実績情報要求する// If yes, request our stats 
			bool bSuccess = SteamUserStats.RequestCurrentStats();

			// This function should only return false if we weren't logged in, and we already checked that.
			// But handle it being false again anyway, just ask again later.
			m_bRequestedStats = bSuccess;
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: We have stats data from Steam. It is authoritative, so update
	//			our data with those results now.
	//-----------------------------------------------------------------------------
	private void OnUserStatsReceived(UserStatsReceived_t pCallback)
	{
		if (!SteamManager.Initialized)
			return;

		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (EResult.k_EResultOK == pCallback.m_eResult)
			{
				m_bStatsValid = true;

				// load achievements
				foreach (Achievement_t ach in m_Achievements)
				{
					// GetAchievement writes the unlock flag straight into the entry. Only on
					// success are name and description replaced by Steam's display text,
					// overwriting the initializer values.
					bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
					if (ret)
					{
						ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
						ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
					}
				}
			}
		}
	}


	//-----------------------------------------------------------------------------
	// Purpose: Our stats data was stored!
	//-----------------------------------------------------------------------------
	private void OnUserStatsStored(UserStatsStored_t pCallback)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if ((ulong)m_GameID == pCallback.m_nGameID)
		{
			if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
			{
				// One or more stats we set broke a constraint. They've been reverted,
				// and we should re-iterate the values now to keep in sync.
				UserStatsReceived_t callback = new UserStatsReceived_t();
				callback.m_eResult = EResult.k_EResultOK;
				callback.m_nGameID = (ulong)m_GameID;
				OnUserStatsReceived(callback);
			}
		}
	}


	//-----------------------------------------------------------------------------
	// Purpose: An achievement was stored
	//-----------------------------------------------------------------------------
	private void OnAchievementStored( UserAchievementStored_t pCallback )
	{
	}

	/// <summary>
	/// Set after the first reset so later calls on this instance do nothing.
	/// </summary>
	private bool flg_ResetAllStatus;
	public void ResetAllStatus() {
		if(flg_ResetAllStatus) {
			return;
		}
		// Passing true clears achievements as well as stats.
		SteamUserStats.ResetAllStats(true);

		// Clears 32 saved flags, indexes 0 to ACH_NO_31, so SaveData.achievementUnlocked must hold
		// at least 32 entries.
		for(int i = 0 ; i < (int)Achievement.ACH_NO_31 + 1 ; i++) {
			SaveData.GetInst().achievementUnlocked[i] = false;
		}
		SaveData.GetInst().Save();

		flg_ResetAllStatus = true;
	}
}
