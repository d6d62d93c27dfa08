using cwcompfw;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

using System;
using uAudio;
using System.Collections;
using System.Collections.Generic;

public class Menu_SoundManager : MonoBehaviour
{
	/// <summary>
	/// One entry for LoadAsync_WrestlerVoiceList: which player row (pl_idx) and slot column of
	/// Sound_ClipWrestlerVoice_List to fill, and which voice type and voice number (vidx) to read;
	/// entries that fail the range checks are skipped by the loader, not reported.
	/// </summary>
	public class WrestlerVoiceLoadRequest
	{
		public int pl_idx;
		public int slot;
		public WrestlerVoiceTypeEnum type;
		public int vidx;

		public WrestlerVoiceLoadRequest(int playerIdx, int slot_no, WrestlerVoiceTypeEnum voiceType, int voiceIdx)
		{
			this.pl_idx = playerIdx;
			this.slot = slot_no;
			this.type = voiceType;
			this.vidx = voiceIdx;
		}
	}

	public enum BGM_TYPE
	{
		PROGRESS = 0,
		ADMISSION,
		BATTLE,
	}

	/// <summary>
	/// Values index audioClipInfo: 0–31 line up one-to-one with SystemSEFileList and are filled by
	/// Load_SystemSe, BGM_PRGRESS to BGM_STORY (32–35) are filled by the Change_BGM_* loaders, and
	/// MAX (39) sizes both audioClipInfo and lockTimes, so a new sound effect has to sit before
	/// BGM_PRGRESS with its path at the same position in the list.
	/// </summary>
	public enum SYSTEM_SOUND
	{
		CURSOR = 0,
		SELECT,
		CANCEL,

		TITLE_LOGO,

		RESULT_1,
		RESULT_2,
		RESULT_3,

		ONLINE_LOGIN,

		MOR_BAD_1,
		MOR_BAD_2,
		MOR_BAD_3,
		MOR_NORMAL,
		MOR_GOOD_1,
		MOR_GOOD_2,
		MOR_CHEER_GOOD,
		MOR_CHEER_BAD,

		BEEP_INPUT,
		BURNING1_LOOP_1,
		GATLING_SET,
		GRAB_BODY_S,
		INSPIRATION,
		MIND_C,
		SCENCE_SIFT,
		BINTA,
		BODY_WATER,
		CARDBT1,
		CARDBT3,
		CARDBT5,
		EXPLOSION_STRAT,
		FLASHBACK_HIGH,
		GAB_WALK_SAND_a,
		GATLING_APP,
		BGM_PRGRESS,
		BGM_ADMISSION,
		BGM_BATTLE,
		BGM_STORY,

		BGM_RESERVED1,
		BGM_RESERVED2,
		BGM_RESERVED3,

		MAX

	}


	/// <summary>
	/// Resources paths without extension; Load_SystemSe loads entry i into the slot of SYSTEM_SOUND
	/// value i.
	/// </summary>
	private static readonly string[] SystemSEFileList = {
		"Sound/SystemSe/se_move",   // 0
		"Sound/SystemSe/se_decision",   // 1
		"Sound/SystemSe/se_cancel",   // 2
		"Sound/SystemSe/MelveRenLOGO",   // 3
		"Sound/SYSTEM/SYOS0_006",   // 4
		"Sound/SYSTEM/SYOS0_007",   // 5
		"Sound/SYSTEM/SYOS0_008",   // 6
		"Sound/ENVIRONMENT/ENOS0_003",   // 7
		"Sound/OrganizationManagement/SE/bad",   // 8
		"Sound/OrganizationManagement/SE/bad2",   // 9
		"Sound/OrganizationManagement/SE/bad3",   // 10
		"Sound/OrganizationManagement/SE/normal",   // 11
		"Sound/OrganizationManagement/SE/good1",   // 12
		"Sound/OrganizationManagement/SE/good2",   // 13
		"Sound/CHEER/LOOP/CHLP0_002",   // 14
		"Sound/CHEER/LOOP/CHLP4_002",   // 15
		"Sound/SystemSe/BEEP_INPUT",   // 16
		"Sound/SystemSe/BURNING1_LOOP_1",   // 17
		"Sound/SystemSe/GATLING_SET",   // 18
		"Sound/SystemSe/GRAB_BODY_S",   // 19
		"Sound/SystemSe/INSPIRATION",   // 20
		"Sound/SystemSe/MIND_C",   // 21
		"Sound/SystemSe/SCENCE_SIFT",   // 22
		"Sound/SystemSe/BINTA",   // 23
		"Sound/SystemSe/BODY_WATER",   // 24
		"Sound/SystemSe/CARDBT1",   // 25
		"Sound/SystemSe/CARDBT3",   // 26
		"Sound/SystemSe/CARDBT5",   // 27
		"Sound/SystemSe/EXPLOSION_STRAT",   // 28
		"Sound/SystemSe/FLASHBACK_HIGH",   // 29
		"Sound/SystemSe/GAB_WALK_SAND_a",   // 30
		"Sound/SystemSe/GATLING_APP",   // 31
	};


	/// <summary>
	/// Generic1–Generic6 are indexes 2–7, and the names after Num reuse those numbers (MatchSE = 2
	/// through LoopCheerVoice = 7), so each match name shares one AudioSource with a Generic slot:
	/// the looping SE rotation over Generic1–Generic3 plays on the MatchSE, WrestlerVoice and
	/// RefereeVoice sources, and Generic6 is the looping cheer source. Num (8) is how many sources
	/// Initalize_State creates.
	/// </summary>
	public enum AudioSrcEnum
	{
		BGM = 0,
		SystemSE,
		Generic1,
		Generic2,
		Generic3,
		Generic4,
		Generic5,
		Generic6,
		Num,
		MatchSE = 2,
		WrestlerVoice,
		RefereeVoice,
		AnnounceVoice,
		OneShotCheerVoice,
		LoopCheerVoice,
	}

	public enum PLAY_TYPE
	{
		ONCE = 0,
		LOOP = 1,
	}

	public static bool flg_SoundOff = false;
	/// <summary>
	/// Set once by Initalize_State to the component on "Sound_Manager"; static methods that start
	/// coroutines go through it, so they need it set first.
	/// </summary>
	public static Menu_SoundManager inst = null;

	/// <summary>
	/// Private alias for inst; reading or writing either one touches the same field.
	/// </summary>
	private static Menu_SoundManager _instance
	{
		get
		{
			return inst;
		}
		set
		{
			inst = value;
		}
	}

	/// <summary>
	/// Per-source state: the AudioSource plus a frame-counted fade. A positive fadeOutFrm marks a
	/// fade in progress and is its length, fadeOutCnt counts down once per Update, and
	/// fadeOutStartVol is the volume the fade scales from.
	/// </summary>
	private class AudioSrcInfo
	{
		public AudioSource sRefAudio = null;
		public int fadeOutCnt = 0;
		public int fadeOutFrm = 0;
		public float fadeOutStartVol = 1.0f;

		/// <summary>
		/// Also cancels any pending fade so Update stops touching this source.
		/// </summary>
		public void Stop()
		{
			if (sRefAudio != null)
			{
				sRefAudio.Stop();
			}
			fadeOutFrm = fadeOutCnt = 0;
		}

		public void SetVol(float vol)
		{
			if (sRefAudio != null)
			{
				sRefAudio.volume = vol;
			}
		}

		/// <summary>
		/// Only arms the fade; Update does the stepping. A frm of 0 or less leaves fadeOutFrm
		/// non-positive, so Update ignores the source and nothing fades.
		/// </summary>
		public void FadeOut(int frm)
		{
			if (sRefAudio == null)
			{
				return;
			}

			fadeOutFrm = frm;
			fadeOutCnt = frm;
			fadeOutStartVol = sRefAudio.volume;
		}
	}
	/// <summary>
	/// Indexed by AudioSrcEnum with Num entries; created in the first Initalize_State and null
	/// until then.
	/// </summary>
	private static AudioSrcInfo[] audioSrcInfo = null;

	//-------------------------------------------------------------

	/** AudioClip for BGM and SE */
	private class AudioClipInfo
	{
		public AudioClip audioClip;
		public AudioClipInfo()
		{
		}
		public void Set(
			AudioClip clip
			)
		{
			this.audioClip = clip;
		}
	}
	/// <summary>
	/// One slot per SYSTEM_SOUND value. Being static, it is allocated by the first Awake only and
	/// shared by every instance, so loaded clips survive scene changes until a BGM loader
	/// overwrites a slot.
	/// </summary>
	private static AudioClipInfo[] audioClipInfo = null;

	// ---------------- Change parts --------------------
	private const float LOCK_TIME = 0.01f;
	/// <summary>
	/// Seconds left before the same SYSTEM_SOUND may play again. Play_SE sets LOCK_TIME on
	/// one-shots and Update subtracts Time.deltaTime; at 60 fps one Update removes about 0.0167, so
	/// repeated requests for one sound in the same frame collapse into one.
	/// </summary>
	private static float[] lockTimes;
	/// <summary>
	/// Category volumes as 0..1 multipliers, copied from the option percentages by Update_State;
	/// they stay 1.0 until save data exists.
	/// </summary>
	private static float Volume_Se = 1.0f;
	private static float Volume_Voice = 1.0f;
	private static float Volume_Cheer = 1.0f;
	private static float Volume_BgmProgress = 1.0f;
	private static float Volume_BgmAdmission = 1.0f;
	private static float Volume_BgmBattle = 1.0f;
	/// <summary>
	/// Cleared in Awake and by Destroy_Match_SeData, set true when Load_MatchSe finishes or finds
	/// the list already loaded, so callers can poll it before relying on match SE.
	/// </summary>
	public static bool Sound_ClipMatchSE_List_Load_End = false;
	// -----------------------------------------------

	private static int audio_source_index = 0;

	//-------------------------------------------------------------

	/// <summary>
	/// BGM Fade out processing
	/// </summary>
	private static int bgmFadeOutCnt = 0;		// Fade -out counter
	/// <summary>
	/// Both counters at zero means no BGM fade; FadeOutBGM sets them, Update counts bgmFadeOutCnt
	/// down and StopBGM clears them.
	/// </summary>
	private static int bgmFadeOutFrm = 0;       // Fade number of frames

	/**
	 * Battle AC sound AudioClip tables for each player
	 */
	public static AudioClip[,] Sound_ClipWrestlerVoice_List = null;

	/** AudioClip data for battle SE/voice */
	public static AudioClip[] Sound_ClipMatchSE_List = null;
	/// <summary>
	/// These three arrays are indexed by RefeVoiceEnum, AnnounceVoiceEnum and CheerVoiceEnum
	/// values. A null array means not loaded, and the Load_* methods treat any non-null array as
	/// loaded, even while an async loader is still filling it.
	/// </summary>
	public static AudioClip[] Sound_ClipRefereeVoice_List = null;
	public static AudioClip[] Sound_ClipAnnouncerVoice_List = null;
	public static AudioClip[] Sound_ClipCheerVoice_List = null;

	//-------------------------------------------------------------

	/**
	 * Currently playing menu BGM number Reservation number
	 * Changes to BGM itself will be made in the main thread
	 * (CoChange_BGM_Progress).
	 */
	private static MenuBGM g_KeepBgmNumber = MenuBGM.Num;

	//-------------------------------------------------------------

	/** Set to true when exiting the shop, Switch to BGM of progress in the menu */
	public static bool g_ProgressBGM_Continue = false;

	/** Fan music used in matches */
	public static string MyMusic_SelectFile_Match = string.Empty;

	/** Fans of themes Song */
	public static string MyMusic_SelectFile_Admission = string.Empty;

	/** Fans used in menus Song */
	public static string MyMusic_SelectFile_Progress = string.Empty;

	/// <summary>
	/// Full path of the fan music file picked by MyMusic_Play, read later by MyMusic_Play_Co.
	/// </summary>
	private static string MyMusic_SelectFile_Name = string.Empty;
	/// <summary>
	/// Category volume chosen by MyMusic_Play for that file, applied when its playback starts.
	/// </summary>
	private static float MyMusic_Volume = 0.0f;

	/// <summary>
	/// Added to this object on the first MP3 playback and reused afterwards; StopBGM, StopBGM_Force
	/// and StopBGM_MP3 call Destroy_AudioPlayer on it and drop the reference, and
	/// PlayCustomSound_MP3 shares the same instance.
	/// </summary>
	private static uAudioPlayer script_uAudioPlayer = null;

	/// <summary>
	/// Folder prefix for theme music bundles; the theme's fileName is appended, and the asset
	/// inside is looked up by the last part of that path.
	/// </summary>
	public const string AssetBundlePath_ThemeMusic = "dlc_assets/theme_music/";
	/// <summary>
	/// Voice bundles sit below this as parentFolder/prefix/prefix_NNN.
	/// </summary>
	private const string AssetBundlePath_WrestlerVoice = "dlc_assets/voices/";

	/// <summary>
	/// Allocates the shared clip table only when it is still null, so a later instance reuses clips
	/// already loaded, then clears the match SE ready flag before Initalize_State may start a new
	/// load.
	/// </summary>
	void Awake()
	{
		if (audioClipInfo == null)
		{
			audioClipInfo = new AudioClipInfo[(int)SYSTEM_SOUND.MAX];
			for (int i = 0; i < (int)SYSTEM_SOUND.MAX; ++i)
			{
				audioClipInfo[i] = new AudioClipInfo();
			}
		}

		Sound_ClipMatchSE_List_Load_End = false;
		Initalize_State();
	}

	void Start()
	{
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Initialization
	/// </summary>
	public void Initalize_State()
	{
		// Only the first call builds sources; GameObject.Find needs an active scene object named
		// "Sound_Manager", otherwise the AddComponent below throws on a null reference.
		if (_instance == null)
		{
			GameObject root = GameObject.Find("Sound_Manager");
			root.AddComponent<AudioListener>();

			audioSrcInfo = new AudioSrcInfo[(int)AudioSrcEnum.Num];
			for (int i = 0; i < (int)AudioSrcEnum.Num; ++i)
			{
				audioSrcInfo[i] = new AudioSrcInfo();
			}

			for (int i = 0; i < (int)AudioSrcEnum.Num; ++i)
			{
				// All sources sit on the same root object, one per AudioSrcEnum index, so they
				// share its position and the listener added above.
				audioSrcInfo[i].sRefAudio = root.AddComponent<AudioSource>();
			}
			audio_source_index = 0;
			// _instance is the component found on root, so coroutines started through it run there
			// rather than on whichever instance is calling.
			_instance = root.GetComponent<Menu_SoundManager>();
			// Keeps root, its sources and the listener alive across scene loads, so the static
			// references stay valid.
			DontDestroyOnLoad(root);

			// Allocated before Resume_State so Update stops returning early and Play_SE has a lock
			// table.
			lockTimes = new float[(int)SYSTEM_SOUND.MAX];
			// Reads saved volumes and synchronously loads the three configured BGM clips, then
			// fills the sound effect slots.
			Resume_State();
			Load_SystemSe();
		}
		// Runs on every call, not just the first: in the "Match" scene match SE load as a
		// coroutine on this component; elsewhere Load_SystemSe only fills slots still null, so
		// repeat calls do little.
		if (SceneManager.GetActiveScene().name == "Match")
		{	// In the match :
			StartCoroutine("Load_MatchSe");
		}
		else
		{   // Other than BATTLE :
			Load_SystemSe();
		}
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Restoration process
	/// </summary>
	public static void Resume_State()
	{
		// Refreshes volumes and reloads the progress, entrance and battle BGM slots from the saved
		// config IDs synchronously without starting playback; Change_BGM_Progress skips its load
		// when the ID equals the one it already keeps.
		Update_State();

		// BGM volume change
		Change_BGM_Progress((MenuBGM)(GlobalParam.BattleConfig_BGM_Progress), false);
		Change_BGM_Theme((ThemeMusicID)GlobalParam.BattleConfig_BGM_Admission, false);
		Change_BGM_Battle((MatchBGM)GlobalParam.BattleConfig_BGM_Battle, false);
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Status update
	/// </summary>
	public static void Update_State()
	{
		// Without save data the previous volumes stay. Each option is a percentage: voiceVol 50
		// gives 0.5. New values apply on the next play call; sources already playing keep their
		// volume.
		if (SaveData.GetInst() == null)
		{
			return;
		}

		Volume_Se = SaveData.GetInst().optionSettings.seVol	/ 100.0f;
		Volume_Voice = SaveData.GetInst().optionSettings.voiceVol / 100.0f;
		Volume_Cheer = SaveData.GetInst().optionSettings.cheerVol / 100.0f;
		Volume_BgmProgress = SaveData.GetInst().optionSettings.bgmVol_Menu / 100.0f;
		Volume_BgmAdmission = SaveData.GetInst().optionSettings.bgmVol_Entrance / 100.0f;
		Volume_BgmBattle = SaveData.GetInst().optionSettings.bgmVol_Match / 100.0f;
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Load the system SE AudioClips (also required on the title screen)
	/// </summary>
	public static void Load_SystemSe()
	{
		// Walks only the 32 file list entries, matching SYSTEM_SOUND 0–31. A filled slot is
		// skipped, and a path that fails to load leaves the slot null, so the next call tries it
		// again.
		for (int i = 0; i < SystemSEFileList.Length; ++i)
		{
			if (audioClipInfo[i].audioClip != null)
			{
				continue;
			}

			AudioClip ac;
			ac = Resources.Load(SystemSEFileList[i]) as AudioClip;
			audioClipInfo[i].Set(ac);
		}
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Load the SE that you need in the match
	/// </summary>
	private IEnumerator Load_MatchSe()
	{
		// The list lives until Destroy_Match_SeData clears it, so a later match scene reuses it
		// and only raises the ready flag.
		if (Sound_ClipMatchSE_List != null)
		{               // Skip if it is already read
			Sound_ClipMatchSE_List_Load_End = true;
			yield break;
		}
		// The array is published before any clip arrives, so Play_MatchSE may run during loading
		// and quietly skips entries still null.
		Sound_ClipMatchSE_List = new AudioClip[(int)MatchSEEnum.Num];

		for (int i = 0; i < (int)MatchSEEnum.Num; ++i)
		{
			MatchSEParam prm = MatchSEData.GetMatchSEParam((MatchSEEnum)i);
			// Entries without a file name stay null and are skipped at play time.
			if (prm.fileName == null)
			{
				continue;
			}

			string fname = string.Empty;        // A path that goes through the Resouces to the Sound
			// Everything from Gong_1 onward lives under Sound/ENVIRONMENT; everything
			// before it lives under Sound/BASE. The enum order must keep that split.
			if (i >= (int)MatchSEEnum.Gong_1)
			{
				fname = "Sound/ENVIRONMENT/" + prm.fileName;
			}
			else
			{
				fname = "Sound/BASE/" + prm.fileName;
			}

			// Clips load one at a time: the outer coroutine waits for the nested one, whose
			// callback runs before the loop advances, so the captured i still holds the current
			// index when the clip is stored.
			yield return StartCoroutine(LoadAsyncAsset(fname, (asset) =>
			{
				Sound_ClipMatchSE_List[i] = asset as AudioClip;
			}));
		}

		// Raised only after every entry has been attempted; failed paths leave null entries but do
		// not stop the flag.
		Sound_ClipMatchSE_List_Load_End = true;
	}
	/// <summary>
	/// Polls the ResourceRequest once per frame, then hands the asset to the callback; the asset is
	/// null when nothing exists at the path, and the caller's as-cast then stores null.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
	{
		var resReq = Resources.LoadAsync(path);

		while (!resReq.isDone)
		{
			yield return 0;
		}

		if (callback != null)
		{
			callback(resReq.asset);
		}
	}

	/// <summary>
	/// Load a wrestler voice AudioClip
	/// </summary>
	public static void Load_WrestlerVoice(
		int pl_idx, int slot, WrestlerVoiceTypeEnum type, int vidx
		)
	{
		// Out-of-range arguments return quietly without creating or touching the table.
		if (pl_idx < 0 || pl_idx >= GlobalDefine.PLAYER_NUM)
		{
			return;
		}
		if (slot < 0 || slot >= GlobalDefine.WRESTLER_VOICE_NUM)
		{
			return;
		}
		if (type < 0 || (int)type >= (int)WrestlerVoiceTypeEnum.Num)
		{
			return;
		}
		// vidx has to be below the attr count of that voice type.
		WrestlerVoiceInfo prm = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(type);
		if (vidx < 0 || vidx >= prm.attr.Count)
		{
			return;
		}

		// Created on first use with PLAYER_NUM rows and WRESTLER_VOICE_NUM slots.
		if (Sound_ClipWrestlerVoice_List == null)
		{
			Sound_ClipWrestlerVoice_List = new AudioClip[GlobalDefine.PLAYER_NUM, GlobalDefine.WRESTLER_VOICE_NUM];
		}

		// The cache key is player and slot, not the voice number: a filled slot is kept even when
		// vidx differs, so switching a voice needs Destroy_Match_SeData first.
		if (Sound_ClipWrestlerVoice_List[pl_idx, slot] != null)
		{                   // Nothing to do if it's read already
			return;
		}

		// A DLC voice whose DLC is not installed leaves the slot null; nothing else is tried.
		if (prm.dlc != DLCEnum.Invalid)
		{
			if (SaveData.inst.IsDLCInstalled(prm.dlc, false))
			{
				string abPath =
					AssetBundlePath_WrestlerVoice +
					prm.parentFolder + "/" +
					prm.fileNamePrefix + "/";
				// A prefix P with vidx 7 gives "P_007", since D3 pads the number to three digits.
				string fn =
					prm.fileNamePrefix + "_" +
					string.Format("{0:D3}", vidx);
 				// LoadFromFile blocks the frame until the bundle opens; a null bundle leaves the
 				// slot null.
 				AssetBundle ab = AssetBundle.LoadFromFile(abPath + fn);
				if (ab != null)
				{
					Sound_ClipWrestlerVoice_List[pl_idx, slot] =
						ab.LoadAsset<AudioClip>(Path.GetFileName(fn));
					// Unload(false) frees the bundle but keeps the clip already taken from it
					// usable, and lets the same bundle be opened again later.
					ab.Unload(false);
				}
			}
		}
		else
		{
			// Built-in voices load synchronously from Sound/Voice/parentFolder/prefix/prefix_NNN;
			// a missing file leaves null.
			string texPath_base_d =
				"Sound/Voice/" + prm.parentFolder + "/" +
				prm.fileNamePrefix + "/" +
				prm.fileNamePrefix + "_";
			string texPath_d = texPath_base_d + string.Format("{0:D3}", vidx);
			Sound_ClipWrestlerVoice_List[pl_idx, slot] = Resources.Load(texPath_d) as AudioClip;
		}
	}
	/// <summary>
	/// Coroutine form with the same checks and paths; the bundle opens with LoadFromFileAsync
	/// polled each frame and the asset is looked up by fn itself. Being static, it must be started
	/// on a MonoBehaviour by the caller.
	/// </summary>
	static public IEnumerator LoadAsync_WrestlerVoice(
		int pl_idx, int slot, WrestlerVoiceTypeEnum type, int vidx
		)
	{
		if (pl_idx < 0 || pl_idx >= GlobalDefine.PLAYER_NUM)
		{
			yield break;
		}
		if (slot < 0 || slot >= GlobalDefine.WRESTLER_VOICE_NUM)
		{
			yield break;
		}
		if (type < 0 || (int)type >= (int)WrestlerVoiceTypeEnum.Num)
		{
			yield break;
		}
		WrestlerVoiceInfo prm = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(type);
		if (vidx < 0 || vidx >= prm.attr.Count)
		{
			yield break;
		}

		if (Sound_ClipWrestlerVoice_List == null)
		{
			Sound_ClipWrestlerVoice_List = new AudioClip[GlobalDefine.PLAYER_NUM, GlobalDefine.WRESTLER_VOICE_NUM];
		}

		if (Sound_ClipWrestlerVoice_List[pl_idx, slot] != null)
		{                   // Nothing to do if it's read already
			yield break;
		}

		if (prm.dlc != DLCEnum.Invalid)
		{
			if (SaveData.inst.IsDLCInstalled(prm.dlc, false))
			{
				string abPath =
					AssetBundlePath_WrestlerVoice +
					prm.parentFolder + "/" +
					prm.fileNamePrefix + "/";
				string fn =
					prm.fileNamePrefix + "_" +
					string.Format("{0:D3}", vidx);
				AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(abPath + fn);
				while (!req.isDone)
				{
					yield return new WaitForSeconds(0);
				}
				if (req.assetBundle != null)
				{
					Sound_ClipWrestlerVoice_List[pl_idx, slot] =
						req.assetBundle.LoadAsset<AudioClip>(fn);
					req.assetBundle.Unload(false);
				}
			}
		}
		else
		{
			string texPath_base_d =
				"Sound/Voice/" + prm.parentFolder + "/" +
				prm.fileNamePrefix + "/" +
				prm.fileNamePrefix + "_";
			string texPath_d = texPath_base_d + string.Format("{0:D3}", vidx);
			Sound_ClipWrestlerVoice_List[pl_idx, slot] = Resources.Load(texPath_d) as AudioClip;
		}
	}
	static public IEnumerator LoadAsync_WrestlerVoiceList(List<WrestlerVoiceLoadRequest> request)
	{
		// Parallel arrays indexed like request: abReq holds a bundle request only for the entry
		// that first names a path, abPath the bundle path, and abRefIndex the entry whose request
		// to read, or -1 when there is nothing to wait for.
		AssetBundleCreateRequest[] abReq = new AssetBundleCreateRequest[request.Count];
		string[] abPath = new string[request.Count];
		int[] abRefIndex = new int[request.Count];

		if (Sound_ClipWrestlerVoice_List == null)
		{
			Sound_ClipWrestlerVoice_List = new AudioClip[GlobalDefine.PLAYER_NUM, GlobalDefine.WRESTLER_VOICE_NUM];
		}

		// AB file load :
		for (int i = 0; i < request.Count; i++)
		{
			WrestlerVoiceLoadRequest lReq = request[i];
			// -1 also covers null, invalid, already loaded, built-in and not-installed entries,
			// which the second pass skips.
			abRefIndex[i] = -1;
			if (lReq == null) { continue; }
			if (lReq.pl_idx < 0 || lReq.pl_idx >= GlobalDefine.PLAYER_NUM)
			{
				continue;
			}
			if (lReq.slot < 0 || lReq.slot >= GlobalDefine.WRESTLER_VOICE_NUM)
			{
				continue;
			}
			if (lReq.type < 0 || (int)lReq.type >= (int)WrestlerVoiceTypeEnum.Num)
			{
				continue;
			}
			WrestlerVoiceInfo prm = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(lReq.type);
			if (lReq.vidx < 0 || lReq.vidx >= prm.attr.Count)
			{
				continue;
			}

			if (Sound_ClipWrestlerVoice_List[lReq.pl_idx, lReq.slot] != null)
			{                   // Nothing to do if it's read already
				continue;
			}

			if (prm.dlc != DLCEnum.Invalid)
			{
				if (SaveData.inst.IsDLCInstalled(prm.dlc, false))
				{
					abPath[i] =
						AssetBundlePath_WrestlerVoice +
						prm.parentFolder + "/" +
						prm.fileNamePrefix + "/" +
						prm.fileNamePrefix + "_" +
						string.Format("{0:D3}", lReq.vidx);
					abRefIndex[i] = i;
					bool loadReq = true;
					// Deduplication: if entries 0 and 2 both resolve to .../P_005, entry 2 gets
					// abRefIndex 0 and starts no load, and both later take their clip from entry
					// 0's bundle; earlier skipped entries have a null abPath and never match.
					for (int j = 0; j < i; j++)
					{
						if (abPath[i] == abPath[j])
						{
							abRefIndex[i] = j;
							loadReq = false;
							break;
						}
					}
					if (loadReq)
					{
						// All bundle loads start in this pass before any waiting, so they run side
						// by side.
						abReq[i] = AssetBundle.LoadFromFileAsync(abPath[i]);
					}
				}
			}
			else
			{
				// Built-in voices load synchronously right here.
				string texPath_d =
					"Sound/Voice/" + prm.parentFolder + "/" +
					prm.fileNamePrefix + "/" +
					prm.fileNamePrefix + "_" +
					string.Format("{0:D3}", lReq.vidx);
				Sound_ClipWrestlerVoice_List[lReq.pl_idx, lReq.slot] =
					Resources.Load(texPath_d) as AudioClip;
			}
		}

		// Second pass: waits in request order on each referenced bundle and loads this entry's
		// clip into its own player and slot; bundles stay open until the third pass, so one bundle
		// can serve several entries.
		for (int rcnt = 0; rcnt < request.Count; rcnt++)
		{
			WrestlerVoiceLoadRequest lReq = request[rcnt];
			if (lReq == null || abRefIndex[rcnt] < 0)
			{
				continue;
			}
			WrestlerVoiceInfo prm = WrestlerVoiceInfoManager.inst.GetWrestlerVoiceInfo(lReq.type);

			int refIdx = abRefIndex[rcnt];
			if (abReq[refIdx] == null)
			{
				continue;
			}
			while (!abReq[refIdx].isDone)
			{
				yield return new WaitForSeconds(0);
			}
			if (abReq[refIdx].assetBundle != null)
			{
				string fn =
					prm.fileNamePrefix + "_" +
					string.Format("{0:D3}", lReq.vidx);
				Sound_ClipWrestlerVoice_List[lReq.pl_idx, lReq.slot] =
					abReq[refIdx].assetBundle.LoadAsset<AudioClip>(fn);
			}
		}

		// Third pass: unloads each opened bundle once with false, keeping the clips taken from it.
		for (int i = 0; i < request.Count; i++)
		{
			if(abReq[i] != null && abReq[i].assetBundle != null)
			{
				abReq[i].assetBundle.Unload(false);
			}
		}
	}

	/// <summary>
	/// Loads the whole referee set once: if the array exists the call returns even for another
	/// type, so changing type needs Destroy_Match_SeData first. The array has RefeVoiceEnum.Num
	/// entries but only RefereeVoiceDataNum[type] are loaded, numbered from 000; the rest stay null
	/// and are skipped at play time, and that count must not exceed the enum size.
	/// </summary>
	static public void Load_RefereeVoice(RefereeVoiceTypeEnum type)
	{
		if (Sound_ClipRefereeVoice_List != null)
		{
			return;
		}
		Sound_ClipRefereeVoice_List = new AudioClip[(int)RefeVoiceEnum.Num];
		for (int i = 0; i < MatchSEData.RefereeVoiceDataNum[(int)type]; ++i)
		{
			string texPath_d =
				MatchSEData.RefereeVoiceFilePrefix[(int)type] +
				string.Format("{0:D3}", i);
			Sound_ClipRefereeVoice_List[i] = Resources.Load(texPath_d) as AudioClip;
		}
	}

	/// <summary>
	/// The array is allocated before loading, so a second call during loading returns at once. All
	/// requests start together, and the second loop waits for each in index order, filling entries
	/// one by one.
	/// </summary>
	static public IEnumerator LoadAsync_RefereeVoice(RefereeVoiceTypeEnum type)
	{
		if (Sound_ClipRefereeVoice_List != null)
		{
			yield break;
		}
		Sound_ClipRefereeVoice_List = new AudioClip[(int)RefeVoiceEnum.Num];
		ResourceRequest[] resReq = new ResourceRequest[MatchSEData.RefereeVoiceDataNum[(int)type]];

		for (int i = 0; i < resReq.Length; ++i)
		{
			string texPath_d =
				MatchSEData.RefereeVoiceFilePrefix[(int)type] +
				string.Format("{0:D3}", i);
			resReq[i] = Resources.LoadAsync(texPath_d);
		}
		for (int i = 0; i < resReq.Length; ++i)
		{
			while (!resReq[i].isDone)
			{
				yield return new WaitForSeconds(0);
			}
			Sound_ClipRefereeVoice_List[i] = resReq[i].asset as AudioClip;
		}
	}

	/// <summary>
	/// Same once-only pattern as Load_RefereeVoice, with the announcer prefix and count for the
	/// type.
	/// </summary>
	static public void Load_AnnouncerVoice(AnnouncerVoiceTypeEnum type)
	{
		if (Sound_ClipAnnouncerVoice_List != null)
		{
			return;
		}
		Sound_ClipAnnouncerVoice_List = new AudioClip[(int)AnnounceVoiceEnum.Num];
		for (int i = 0; i < MatchSEData.AnnouncerVoiceDataNum[(int)type]; ++i)
		{
			string texPath_d =
				MatchSEData.AnnouncerVoiceFilePrefix[(int)type] +
				string.Format("{0:D3}", i);
			Sound_ClipAnnouncerVoice_List[i] = Resources.Load(texPath_d) as AudioClip;
		}
	}

	/// <summary>
	/// Same pattern as LoadAsync_RefereeVoice for announcer voices.
	/// </summary>
	static public IEnumerator LoadAsync_AnnouncerVoice(AnnouncerVoiceTypeEnum type)
	{
		if (Sound_ClipAnnouncerVoice_List != null)
		{
			yield break;
		}
		Sound_ClipAnnouncerVoice_List = new AudioClip[(int)AnnounceVoiceEnum.Num];
		ResourceRequest[] resReq = new ResourceRequest[MatchSEData.AnnouncerVoiceDataNum[(int)type]];

		for (int i = 0; i < resReq.Length; ++i)
		{
			string texPath_d =
				MatchSEData.AnnouncerVoiceFilePrefix[(int)type] +
				string.Format("{0:D3}", i);
			resReq[i] = Resources.LoadAsync(texPath_d);
		}
		for (int i = 0; i < resReq.Length; ++i)
		{
			if(resReq[i] == null)
			{
				continue;
			}
			while (!resReq[i].isDone)
			{
				yield return new WaitForSeconds(0);
			}
			Sound_ClipAnnouncerVoice_List[i] = resReq[i].asset as AudioClip;
		}
	}

	/// <summary>
	/// One-shots take indexes below VOICE_ONESHOT_NUM and loops follow, but loop file numbers
	/// restart at 000: were VOICE_ONESHOT_NUM 10, index 12 would load the loop prefix plus "002".
	/// </summary>
	static public void Load_CheerVoice(CheerVoiceTypeEnum type)
	{
		if (Sound_ClipCheerVoice_List != null)
		{
			return;
		}
		Sound_ClipCheerVoice_List = new AudioClip[(int)CheerVoiceEnum.Num];
		for (int i = 0; i < CheerVoiceData.VOICE_ONESHOT_NUM + CheerVoiceData.VOICE_LOOP_NUM; ++i)
		{
			string texPath_d;
			if (i < CheerVoiceData.VOICE_ONESHOT_NUM)
			{
				texPath_d = MatchSEData.CheerVoiceFilePrefix_OneShot[(int)type] +
				            string.Format("{0:D3}", i);
			}
			else
			{
				texPath_d = MatchSEData.CheerVoiceFilePrefix_Loop[(int)type] +
				            string.Format("{0:D3}", i - CheerVoiceData.VOICE_ONESHOT_NUM);
			}

			Sound_ClipCheerVoice_List[i] = Resources.Load(texPath_d) as AudioClip;
		}
	}

	/// <summary>
	/// Coroutine form of Load_CheerVoice: all requests start at once, then each is awaited in index
	/// order.
	/// </summary>
	static public IEnumerator LoadAsync_CheerVoice(CheerVoiceTypeEnum type)
	{
		if (Sound_ClipCheerVoice_List != null)
		{
			yield break;
		}
		Sound_ClipCheerVoice_List = new AudioClip[(int)CheerVoiceEnum.Num];
		ResourceRequest[] resReq = new ResourceRequest[CheerVoiceData.VOICE_ONESHOT_NUM + CheerVoiceData.VOICE_LOOP_NUM];

		for (int i = 0; i < resReq.Length; ++i)
		{
			string texPath_d;
			if (i < CheerVoiceData.VOICE_ONESHOT_NUM)
			{
				texPath_d = MatchSEData.CheerVoiceFilePrefix_OneShot[(int)type] +
							string.Format("{0:D3}", i);
			}
			else
			{
				texPath_d = MatchSEData.CheerVoiceFilePrefix_Loop[(int)type] +
							string.Format("{0:D3}", i - CheerVoiceData.VOICE_ONESHOT_NUM);
			}
			resReq[i] = Resources.LoadAsync(texPath_d);
		}
		for (int i = 0; i < resReq.Length; ++i)
		{
			if(resReq[i] == null)
			{
				continue;
			}
			while (!resReq[i].isDone)
			{
				yield return new WaitForSeconds(0);
			}
			Sound_ClipCheerVoice_List[i] = resReq[i].asset as AudioClip;
		}
	}

	/// <summary>
	/// Drops every match-time clip table and clears the ready flag so the next Load_* call loads
	/// from scratch; system SE and BGM slots in audioClipInfo are kept. Nulling only removes
	/// references; with unload true, Resources.UnloadUnusedAssets is then asked to free assets
	/// nothing references.
	/// </summary>
	static public void Destroy_Match_SeData(bool unload = true)
	{
		Sound_ClipMatchSE_List_Load_End = false;

		if (Sound_ClipMatchSE_List != null)
		{
			for (int i = 0; i < (int)MatchSEEnum.Num; ++i)
			{
				if (Sound_ClipMatchSE_List[i] != null)
				{
					Sound_ClipMatchSE_List[i] = null;
				}
			}
			Sound_ClipMatchSE_List = null;
		}

		if (Sound_ClipWrestlerVoice_List != null)
		{
			// Clears slot columns 0 and 1 for each player, then drops the whole array anyway.
			for (int i = 0; i < GlobalDefine.PLAYER_NUM; ++i)
			{
				if (Sound_ClipWrestlerVoice_List[i, 0] != null)
				{
					Sound_ClipWrestlerVoice_List[i, 0] = null;
				}
				if (Sound_ClipWrestlerVoice_List[i, 1] != null)
				{
					Sound_ClipWrestlerVoice_List[i, 1] = null;
				}
			}
			Sound_ClipWrestlerVoice_List = null;
		}

		if (Sound_ClipRefereeVoice_List != null)
		{
			for (int i = 0; i < (int)RefeVoiceEnum.Num; ++i)
			{
				if (Sound_ClipRefereeVoice_List[i] != null)
				{
					Sound_ClipRefereeVoice_List[i] = null;
				}
			}
			Sound_ClipRefereeVoice_List = null;
		}

		if (Sound_ClipAnnouncerVoice_List != null)
		{
			for (int i = 0; i < (int)AnnounceVoiceEnum.Num; ++i)
			{
				if (Sound_ClipAnnouncerVoice_List[i] != null)
				{
					Sound_ClipAnnouncerVoice_List[i] = null;
				}
			}
			Sound_ClipAnnouncerVoice_List = null;
		}

		if (Sound_ClipCheerVoice_List != null)
		{
			for (int i = 0; i < (int)CheerVoiceEnum.Num; ++i)
			{
				if (Sound_ClipCheerVoice_List[i] != null)
				{
					Sound_ClipCheerVoice_List[i] = null;
				}
			}
			Sound_ClipCheerVoice_List = null;
		}

		if (unload)
		{
			Resources.UnloadUnusedAssets();
		}
	}

	//-------------------------------------------------------------

	static public void Set_AudioClipList_BGM()
	{
		// Synchronously reloads the three configured BGM slots without playing, as Resume_State
		// does.
		Change_BGM_Progress((MenuBGM)GlobalParam.BattleConfig_BGM_Progress, false);
		Change_BGM_Theme((ThemeMusicID)GlobalParam.BattleConfig_BGM_Admission, false);
		Change_BGM_Battle((MatchBGM)GlobalParam.BattleConfig_BGM_Battle, false);
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Change menu BGM
	/// </summary>
	static public void Change_BGM_Progress(
		MenuBGM index,
		bool bAsync = false,
		bool bStart = false)
	{
		// Volumes are refreshed first so any Play_BGM triggered here uses current settings.
		Update_State();

		// The same ID as the kept one skips loading altogether.
		if (g_KeepBgmNumber != index)
		{
			if (bAsync)
			{   // Loading of battle SE that requires BGM and separate loading thread
				// The ID is recorded before the clip arrives, so a repeat call with the same ID
				// while loading takes the same-ID branch against whatever the slot holds then.
				g_KeepBgmNumber = index;

				BGMInfo info = BGMData.GetBGMInfo_Menu(index);

				g_ProgressBGM_Continue = false;

				// Menu BGM-if 0 ~ 4
				if (index <= MenuBGM.TITLE)
				{   // Main menu BGM
					// IDs up to TITLE come from Sound/Bgm, later ones from
					// Sound/OrganizationManagement/BGM; the coroutine runs on _instance and plays
					// once loaded when bStart is set.
					_instance.StartCoroutine(CoChange_BGMandPlay(
						"Sound/Bgm/" + info.fileName, SYSTEM_SOUND.BGM_PRGRESS, bStart));
				}
				else
				{   // Administrative BGM (currently 5 songs + 5 songs)
					_instance.StartCoroutine(CoChange_BGMandPlay(
						"Sound/OrganizationManagement/BGM/" + info.fileName, SYSTEM_SOUND.BGM_PRGRESS, bStart));
				}
			}
			else
			{       // main thread loading
				// This branch only loads the clip; bStart is not consulted here, so callers start
				// playback with Play_BGM afterwards.
				g_KeepBgmNumber = index;

				BGMInfo info = BGMData.GetBGMInfo_Menu(index);
				if (index <= MenuBGM.TITLE)
				{   // Main menu BGM
					AudioClip ac = Resources.Load("Sound/Bgm/" + info.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_PRGRESS].Set(ac);
				}
				else
				{   // Administrative BGM
					AudioClip ac = Resources.Load("Sound/OrganizationManagement/BGM/" + info.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_PRGRESS].Set(ac);
				}
				g_ProgressBGM_Continue = false;
			}
		}
		else
		{
			// Play the same music as last time
			if (bStart)
			{
				// Play_BGM runs before the flag below is set, so it uses whatever
				// g_ProgressBGM_Continue held; once true, later Play_BGM calls leave a playing
				// source alone.
				Play_BGM(SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
			}
			g_ProgressBGM_Continue = true;
		}
	}

	// Asynchronous processing
	static public IEnumerator CoChange_BGM_Progress(
		MenuBGM index,
		bool bAsync = false,
		bool bStart = false)
	{
		// Same decisions as Change_BGM_Progress, but yields until the async load (and play, when
		// bStart) finishes, so callers can yield on it.
		Update_State();

		if (g_KeepBgmNumber != index)
		{
			if (bAsync)
			{   // Loading of battle SE that requires BGM and separate loading thread
				g_KeepBgmNumber = index;

				BGMInfo info = BGMData.GetBGMInfo_Menu(index);

				g_ProgressBGM_Continue = false;

				// Menu BGM-if 0 ~ 4
				if (index <= MenuBGM.TITLE)
				{   // Main menu BGM
					yield return _instance.StartCoroutine(CoChange_BGMandPlay(
						"Sound/Bgm/" + info.fileName, SYSTEM_SOUND.BGM_PRGRESS, bStart,
						()=>{
							if (bStart)
							{
								Play_BGM(SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
							}
						}
						));
				}
				else
				{   // Administrative BGM (currently 5 songs + 5 songs)
					yield return _instance.StartCoroutine(CoChange_BGMandPlay(
						"Sound/OrganizationManagement/BGM/" + info.fileName, SYSTEM_SOUND.BGM_PRGRESS, bStart));
				}
			}
			else
			{       // main thread loading
				g_KeepBgmNumber = index;

				BGMInfo info = BGMData.GetBGMInfo_Menu(index);
				if (index <= MenuBGM.TITLE)
				{   // Main menu BGM
					AudioClip ac = Resources.Load("Sound/Bgm/" + info.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_PRGRESS].Set(ac);
				}
				else
				{   // Administrative BGM
					AudioClip ac = Resources.Load("Sound/OrganizationManagement/BGM/" + info.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_PRGRESS].Set(ac);
				}
				g_ProgressBGM_Continue = false;
			}
		}
		else
		{
			// Play the same music as last time
			if (bStart)
			{
				Play_BGM(SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
			}
			g_ProgressBGM_Continue = true;
		}
	}

	/// <summary>
	/// Shared async loader: writes the asset, or null when missing, straight into the SYSTEM_SOUND
	/// slot, replacing what was there, then runs onLoad before the optional Play_BGM, so onLoad
	/// sees the new clip in the slot while the source still has the old one.
	/// </summary>
	private static IEnumerator CoChange_BGMandPlay(string fn, SYSTEM_SOUND system_sound, bool bStart, Action onLoad = null)
	{
		ResourceRequest resReq = Resources.LoadAsync(fn);
		while (!resReq.isDone)
		{
			yield return new WaitForSeconds(0);
		}
		// Convert AudioClip into a track of the specified number
		audioClipInfo[(int)system_sound].audioClip = resReq.asset as AudioClip;
		if (onLoad != null)
		{
			onLoad();
		}
		if (bStart)
		{
			Play_BGM(system_sound, Menu_SoundManager.PLAY_TYPE.LOOP);
		}
	}
	/// <summary>
	/// The clip goes into BGM_ADMISSION whatever system_sound says; both callers in this class pass
	/// BGM_ADMISSION. The asset is looked up by the file-name part of fn, and if the bundle fails
	/// to open the slot keeps its previous clip, which bStart then plays.
	/// </summary>
	private static IEnumerator CoChange_BGMandPlay_FromAssetBundle(string fn, SYSTEM_SOUND system_sound, bool bStart, Action onLoad = null)
	{
		AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(fn);
		while (!req.isDone)
		{
			yield return new WaitForSeconds(0);
		}
		if(req.assetBundle != null)
		{
			AudioClip ac = req.assetBundle.LoadAsset<AudioClip>(Path.GetFileName(fn));
			audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
			req.assetBundle.Unload(false);
		}
		if (onLoad != null)
		{
			onLoad();
		}
		if (bStart)
		{
			Play_BGM(system_sound, Menu_SoundManager.PLAY_TYPE.LOOP);
		}
	}


	/// <summary>
	/// Theme song change
	/// </summary>
	static public void Change_BGM_Theme(
		ThemeMusicID index,
		bool bAsync = false,
		bool bStart = false)
	{
		// IDs past the end of the theme list fall back to MaximumCrisis; the comparison is on the
		// enum's numeric value against the list count.
		if (index >= (ThemeMusicID)ThemeMusicInfoManager.inst.themeMusicList.Count)
		{
			index = ThemeMusicID.MaximumCrisis;
		}
		ThemeMusicInfo themeMusic = ThemeMusicInfoManager.inst.GetThemeMusicInfo(index);
		// A DLC theme whose DLC is not installed is swapped for MaximumCrisis before any loading.
		if (themeMusic.dlc != DLCEnum.Invalid &&
			!SaveData.inst.IsDLCInstalled(themeMusic.dlc, true))
		{
			themeMusic = ThemeMusicInfoManager.inst.GetThemeMusicInfo(ThemeMusicID.MaximumCrisis);
		}
		if (bAsync)
		{   // Loading for match introduction processing
			// Any theme change resets progress BGM memory: g_KeepBgmNumber = Num forces the next
			// Change_BGM_Progress to reload, and clearing MyMusic_SelectFile_Admission makes
			// Play_BGM use the loaded theme instead of a fan music file.
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			MyMusic_SelectFile_Admission = string.Empty;
			if (themeMusic.dlc != DLCEnum.Invalid)
			{
				string abFname = AssetBundlePath_ThemeMusic + themeMusic.fileName;
				_instance.StartCoroutine(CoChange_BGMandPlay_FromAssetBundle(
					abFname, SYSTEM_SOUND.BGM_ADMISSION, bStart));
			}
			else
			{
				_instance.StartCoroutine(CoChange_BGMandPlay(
					"Sound/Bgm/" + themeMusic.fileName, SYSTEM_SOUND.BGM_ADMISSION, bStart));
			}
		}
		else
		{   // Loading in the main thread
			if (themeMusic.dlc != DLCEnum.Invalid)
			{
				// If the bundle fails to open, MaximumCrisis is loaded from Resources so the slot
				// still gets a clip.
				AssetBundle ab = AssetBundle.LoadFromFile(AssetBundlePath_ThemeMusic + themeMusic.fileName);
				if (ab != null)
				{
					AudioClip ac = ab.LoadAsset<AudioClip>(Path.GetFileName(themeMusic.fileName));
					audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
					ab.Unload(false);
				}
				else
				{
					themeMusic = ThemeMusicInfoManager.inst.GetThemeMusicInfo(ThemeMusicID.MaximumCrisis);
					AudioClip ac = Resources.Load("Sound/Bgm/" + themeMusic.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
				}
			}
			else
			{
				AudioClip ac = Resources.Load("Sound/Bgm/" + themeMusic.fileName) as AudioClip;
				audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
			}

			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			MyMusic_SelectFile_Admission = string.Empty;
		}
	}

	// Asynchronous processing
	static public IEnumerator CoChange_BGM_Theme(
		ThemeMusicID index,
		bool bAsync = false,
		bool bStart = false)
	{
		// Coroutine form: it clamps the ID but makes no installed-DLC check before picking the
		// bundle path; the async bundle path keeps the old slot clip on failure, while the sync
		// branch falls back to MaximumCrisis.
		if (index >= (ThemeMusicID)ThemeMusicInfoManager.inst.themeMusicList.Count)
		{
			index = ThemeMusicID.MaximumCrisis;
		}
		ThemeMusicInfo themeMusic = ThemeMusicInfoManager.inst.GetThemeMusicInfo(index);
		if (bAsync)
		{   // Loading for match introduction processing
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
			MyMusic_SelectFile_Admission = string.Empty;

			if (themeMusic.dlc != DLCEnum.Invalid)
			{
				string abFname = AssetBundlePath_ThemeMusic + themeMusic.fileName;
				yield return _instance.StartCoroutine(CoChange_BGMandPlay_FromAssetBundle(
					abFname, SYSTEM_SOUND.BGM_ADMISSION, bStart));
			}
			else
			{
				yield return _instance.StartCoroutine(CoChange_BGMandPlay(
					"Sound/Bgm/" + themeMusic.fileName, SYSTEM_SOUND.BGM_ADMISSION, bStart));
			}
		}
		else
		{   // Loading in the main thread

			if (themeMusic.dlc != DLCEnum.Invalid)
			{
				AssetBundle ab = AssetBundle.LoadFromFile(AssetBundlePath_ThemeMusic + themeMusic.fileName);
				if (ab != null)
				{
					AudioClip ac = ab.LoadAsset<AudioClip>(Path.GetFileName(themeMusic.fileName));
					audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
					ab.Unload(false);
				}
				else
				{
					themeMusic = ThemeMusicInfoManager.inst.GetThemeMusicInfo(ThemeMusicID.MaximumCrisis);
					AudioClip ac = Resources.Load("Sound/Bgm/" + themeMusic.fileName) as AudioClip;
					audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
				}
			}
			else
			{
				AudioClip ac = Resources.Load("Sound/Bgm/" + themeMusic.fileName) as AudioClip;
				audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
			}

			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			MyMusic_SelectFile_Admission = string.Empty;
		}
	}

	static public void Change_BGM_Theme(string fn,
		bool bAsync = false,
		bool bStart = false)
	{
		// Loads Sound/Bgm/ plus fn directly, with no range or DLC handling, and resets the same
		// BGM memory as the ID overload.
		if (bAsync)
		{   // Loading for match introduction processing
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			MyMusic_SelectFile_Admission = string.Empty;
			_instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + fn, SYSTEM_SOUND.BGM_ADMISSION, bStart));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + fn) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			MyMusic_SelectFile_Admission = string.Empty;
		}
	}

	// Asynchronous processing
	static public IEnumerator CoChange_BGM_Theme(
		string fn,
		bool bAsync = false,
		bool bStart = false)
	{
		// Coroutine form of the file-name overload; the async branch yields until the clip is
		// loaded and, with bStart, played.
		if (bAsync)
		{   // Loading for match introduction processing
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
			MyMusic_SelectFile_Admission = string.Empty;
			yield return _instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + fn, SYSTEM_SOUND.BGM_ADMISSION, bStart));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + fn) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_ADMISSION].Set(ac);
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
			MyMusic_SelectFile_Admission = string.Empty;
		}
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Battle BGM change
	/// </summary>
	static public void Change_BGM_Battle(
		MatchBGM index,
		bool bAsync = false,
		bool bStart = false)
	{
		// Loads the match BGM for the ID into BGM_BATTLE. Unlike theme changes it leaves
		// MyMusic_SelectFile_Match, so a selected fan file still replaces it in Play_BGM.
		BGMInfo info = BGMData.GetBGMInfo_Match(index);

		if (bAsync)
		{   // Loading for match introduction processing
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;

			_instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + info.fileName, SYSTEM_SOUND.BGM_BATTLE, bStart));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + info.fileName) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_BATTLE].Set(ac);

			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
		}
	}

	// Asynchronous processing
	static public IEnumerator CoChange_BGM_Battle(
		MatchBGM index,
		bool bAsync = false,
		bool bStart = false)
	{
		// Coroutine form of Change_BGM_Battle; the async branch yields until loading and optional
		// play finish.
		BGMInfo info = BGMData.GetBGMInfo_Match(index);

		if (bAsync)
		{   // Loading for match introduction processing
			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
			yield return _instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + info.fileName, SYSTEM_SOUND.BGM_BATTLE, bStart));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + info.fileName) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_BATTLE].Set(ac);

			g_ProgressBGM_Continue = false;
			g_KeepBgmNumber = MenuBGM.Num;
		}
	}

	//-------------------------------------------------------------

	static public void Change_BGM_Story(
		string fname,
		bool bAsync = false,
		bool bStart = false)
	{
		if (bAsync)
		{   // Loading for match introduction processing
			// onLoad runs before playback: if the BGM source already holds the very clip object
			// just loaded, g_ProgressBGM_Continue becomes true and Play_BGM leaves the story music
			// running instead of restarting it.
			_instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + fname, SYSTEM_SOUND.BGM_STORY, bStart,
				()=>
				{
					AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
					if (rec.sRefAudio.clip == audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].audioClip)
					{	// If it is the story BGM, it will continue the current music
						g_ProgressBGM_Continue = true;
					}
					else
					{
						g_ProgressBGM_Continue = false;
					}
				}
				));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + fname) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].Set(ac);

			AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
			// The comparison is by object reference, so it holds only when loading the same path
			// returned the clip object the source is already using.
			if (rec.sRefAudio.clip == audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].audioClip)
			{	// If it is the story BGM, it will continue the current music
				g_ProgressBGM_Continue = true;
			}
			else
			{
				g_ProgressBGM_Continue = false;
			}
		}

		// Runs at once even in the async branch, before the load completes.
		g_KeepBgmNumber = MenuBGM.Num;
	}

	// Asynchronous processing
	static public IEnumerator CoChange_BGM_Story(
		string fname,
		bool bAsync = false,
		bool bStart = false)
	{
		if (bAsync)
		{   // Loading for match introduction processing
			// Coroutine form of Change_BGM_Story; callers can yield until the story clip is loaded
			// and the continue flag decided.
			yield return _instance.StartCoroutine(CoChange_BGMandPlay(
				"Sound/Bgm/" + fname, SYSTEM_SOUND.BGM_STORY, bStart,
				()=>
				{
					AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
					if (rec.sRefAudio.clip == audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].audioClip)
					{	// If it is the story BGM, it will continue the current music
						g_ProgressBGM_Continue = true;
					}
					else
					{
						g_ProgressBGM_Continue = false;
					}
				}
				));
		}
		else
		{   // Loading in the main thread
			AudioClip ac = Resources.Load("Sound/Bgm/" + fname) as AudioClip;
			// Convert AudioClip into a track of the specified number
			audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].Set(ac);

			AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
			if (rec.sRefAudio.clip == audioClipInfo[(int)SYSTEM_SOUND.BGM_STORY].audioClip)
			{	// If it is the story BGM, it will continue the current music
				g_ProgressBGM_Continue = true;
			}
			else
			{
				g_ProgressBGM_Continue = false;
			}
		}

		g_KeepBgmNumber = MenuBGM.Num;
	}

	//-------------------------------------------------------------

	/// <summary>
	/// BGM playback
	/// </summary>
	static public void Play_BGM(
		SYSTEM_SOUND bgm_type,
		PLAY_TYPE type = PLAY_TYPE.LOOP)
	{
		// The BGM source is index 0 and is shared by built-in clips and non-MP3 fan music.
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
		AudioSource aSrc = rec.sRefAudio;

		// With the flag set, any playing clip is kept whatever bgm_type was asked for, and the
		// flag stays set.
		if (g_ProgressBGM_Continue)
		{       // If it is BGM of progress to be succeeded :
			if (aSrc && aSrc.isPlaying)
			{   // When playing the same BGM :
				// Do nothing and keep the music you are playing now
				return;
			}
		}

		// From here playback starts over: the source stops, any MP3 player is destroyed and a BGM
		// fade is cancelled, even when the slot below turns out empty and nothing plays.
		StopBGM();

		if (audioClipInfo == null || bgm_type >= SYSTEM_SOUND.MAX)
		{
			return;
		}

		if (audioClipInfo[(int)bgm_type].audioClip == null)
		{   // Data not added
			return;
		}


		// MyMusic_Play returns true when a user file for the category exists and its playback has
		// started, so the loaded clip is not used and bgmKind keeps its previous value.
		if (_instance.MyMusic_Play(bgm_type, type))
		{   // Because I played my own music, I will get out of here.
			return;
		}

		// bgmKind tells SetBGMVol which category volume a later fade scales.
		bgmKind = bgm_type;

		switch (bgm_type)
		{
		case SYSTEM_SOUND.BGM_PRGRESS:
			aSrc.volume = Volume_BgmProgress;
			break;
		case SYSTEM_SOUND.BGM_ADMISSION:
			aSrc.volume = Volume_BgmAdmission;
			break;
		case SYSTEM_SOUND.BGM_BATTLE:
			aSrc.volume = Volume_BgmBattle;
			break;
		case SYSTEM_SOUND.BGM_STORY:
			aSrc.volume = Volume_BgmProgress;
			break;
		// Non-BGM IDs play the progress BGM clip at volume 1.0; bgmKind already holds the original
		// ID, so SetBGMVol also uses 1.0 for it.
		default:
			// BGM as well :
			bgm_type = SYSTEM_SOUND.BGM_PRGRESS;
			aSrc.volume = 1.0f;
			break;
		}
		if (type == PLAY_TYPE.LOOP)
		{
			// loop set right after Play still applies, as it is a source property; clearing the
			// per-source fade keeps Update from fading the new track.
			aSrc.clip = audioClipInfo[(int)bgm_type].audioClip;
			aSrc.Play();
			aSrc.loop = true;
			rec.fadeOutFrm = rec.fadeOutCnt = 0;
		}
		else
		{
			// One-shot playback neither loops nor replaces aSrc.clip.
			aSrc.PlayOneShot(audioClipInfo[(int)bgm_type].audioClip);
		}
	}

	/// <summary>
	/// Plays any clip on the BGM source at the progress volume, without the continue check,
	/// StopBGM, fan music lookup or bgmKind update.
	/// </summary>
	static public void Play_BGM(
		AudioClip clip,
		PLAY_TYPE type = PLAY_TYPE.LOOP)
	{
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];

		if (type == PLAY_TYPE.LOOP)
		{
			rec.SetVol(Volume_BgmProgress);
			rec.sRefAudio.clip = clip;
			rec.sRefAudio.Play();
			rec.fadeOutFrm = rec.fadeOutCnt = 0;
			rec.sRefAudio.loop = true;
		}
		else
		{
			rec.SetVol(Volume_BgmProgress);
			rec.sRefAudio.PlayOneShot(clip);
		}
	}

	//-------------------------------------------------------------

	/// <summary>
	/// In BGM playback
	/// </summary>
	static public bool IsPlaying_BGM()
	{
		// Reflects only the BGM AudioSource.
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
		return rec.sRefAudio.isPlaying;
	}

	//-------------------------------------------------------------

	static private SYSTEM_SOUND bgmKind;

	/// <summary>
	/// Set BGM volume
	/// </summary>
	static public void SetBGMVol(float vol)
	{
		// vol is a factor on top of the category volume of the last Play_BGM: battle volume 0.8
		// with vol 0.5 gives 0.4. bgmKind starts at CURSOR, so before any Play_BGM the master
		// stays 1.0.
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
		if (audioClipInfo == null)
		{
			return;
		}

		float masterVol = 1.0f;
		switch (bgmKind)
		{
		case SYSTEM_SOUND.BGM_PRGRESS:
		case SYSTEM_SOUND.BGM_STORY:
			masterVol = Volume_BgmProgress;
			break;
		case SYSTEM_SOUND.BGM_ADMISSION:
			masterVol = Volume_BgmAdmission;
			break;
		case SYSTEM_SOUND.BGM_BATTLE:
			masterVol = Volume_BgmBattle;
			break;
		}
		rec.SetVol(masterVol * vol);
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Stop BGM (force)  
	/// </summary>
	static public void StopBGM_Force()
	{
		// Also clears the kept ID and continue flag, so the next Change_BGM_Progress reloads and
		// the next Play_BGM cannot be skipped by the continue check.
		if (script_uAudioPlayer != null)
		{
			script_uAudioPlayer.Destroy_AudioPlayer();
			script_uAudioPlayer = null;
		}

		g_KeepBgmNumber = MenuBGM.Num;
		g_ProgressBGM_Continue = false;
		StopBGM();
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Stop playing BGM (for users of the same type of BGM, keep playing)
	/// </summary>
	static public void StopBGM_Continue(MenuBGM no)
	{
		// Stops nothing: marks the BGM as continuing under no, so a later Change_BGM_Progress(no)
		// skips reloading and Play_BGM keeps a source that is still playing.
		g_ProgressBGM_Continue = true;
		g_KeepBgmNumber = no;
	}

	/// <summary>
	/// Stop playing BGM
	/// </summary>
	static public void StopBGM()
	{
		// Stopping through AudioSrcInfo also clears the source's own fade; g_KeepBgmNumber and
		// g_ProgressBGM_Continue are kept.
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
        rec.Stop();

        if (script_uAudioPlayer != null)
		{
			script_uAudioPlayer.Destroy_AudioPlayer();
			script_uAudioPlayer = null;
		}
		bgmFadeOutFrm = bgmFadeOutCnt = 0;
	}

	//-------------------------------------------------------------

	/// <summary>
	/// FadeOut playing BGM
	/// </summary>
	static public void FadeOutBGM(int frm = 30)
	{
		// Counted in frames, not seconds: the default 30 is about half a second at 60 fps. Update
		// lowers the volume linearly through SetBGMVol and calls StopBGM when the count reaches 0;
		// frm of 0 or less starts nothing.
		bgmFadeOutCnt = frm;		// Fade -out counter
		bgmFadeOutFrm = frm;		// Fade number of frames
	}

	//-------------------------------------------------------------

	/// <summary>
	/// SE playback
	/// </summary>
	static public void Play_SE(
		SYSTEM_SOUND snd_no,
		PLAY_TYPE type = PLAY_TYPE.ONCE,
		float volume = 1.0f
		)
	{
		// A sound still inside its lock window is dropped for either play type, but only one-shots
		// set the lock.
		if (lockTimes[(int)snd_no] > 0.0f)
		{
			return;
		}

		if (type == PLAY_TYPE.LOOP)
		{
			// Looping SE rotate over three sources: counter 0, 1, 2 maps to Generic1–Generic3
			// (indexes 2–4), which are also the MatchSE, WrestlerVoice and RefereeVoice sources; a
			// fourth loop replaces the first.
			int index = audio_source_index + (int)AudioSrcEnum.Generic1;
			AudioSrcInfo rec = audioSrcInfo[index];

			rec.sRefAudio.volume = Volume_Se * volume;
			rec.sRefAudio.clip = audioClipInfo[(int)snd_no].audioClip;
			rec.sRefAudio.Play();
			rec.sRefAudio.loop = true;
			rec.fadeOutFrm = rec.fadeOutCnt = 0;

			audio_source_index++;
			// Generic3 - Generic1 + 1 is 3, so the counter wraps back to 0 after 2.
			if (audio_source_index >= (int)AudioSrcEnum.Generic3 - (int)AudioSrcEnum.Generic1 + 1)
			{
				audio_source_index = (int)AudioSrcEnum.Generic1 - (int)AudioSrcEnum.Generic1;
			}
		}
		else
		{
			// One-shots share the SystemSE source; setting its volume also rescales one-shots
			// still sounding on it, since Unity scales PlayOneShot output by the source volume.
			AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.SystemSE];

			rec.sRefAudio.volume = Volume_Se * volume;
			rec.sRefAudio.PlayOneShot(audioClipInfo[(int)snd_no].audioClip);
			rec.fadeOutFrm = rec.fadeOutCnt = 0;

			lockTimes[(int)snd_no] = LOCK_TIME;
		}
	}

	/// <summary>
	/// The caller picks the source; no lock is checked, the rotation counter is untouched, and
	/// whatever that source was playing is replaced.
	/// </summary>
	static public void Play_SE_Loop(
		SYSTEM_SOUND snd_no,
		AudioSrcEnum slot,
		float volume = 1.0f
		)
	{
		AudioSrcInfo rec = audioSrcInfo[(int)slot];

		rec.sRefAudio.volume = Volume_Se * volume;
		rec.sRefAudio.clip = audioClipInfo[(int)snd_no].audioClip;
		rec.sRefAudio.Play();
		rec.sRefAudio.loop = true;
		rec.fadeOutCnt = rec.fadeOutFrm = 0;
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Game SE playback
	/// </summary>
	static public void Play_MatchSE(MatchSEEnum snd_no,
		float volume = 1.0f
		)
	{
		// Quietly does nothing before match SE are loaded, for out-of-range IDs, or for entries
		// without a clip.
		if (Sound_ClipMatchSE_List == null)
		{
			return;
		}
		if (snd_no < 0 || snd_no >= MatchSEEnum.Num)
		{
			return;
		}
		if (Sound_ClipMatchSE_List[(int)snd_no] == null)
		{
			return;
		}

		// Volume_Se 0.8 with volume 1.5 gives 1.2, clamped to 1.0; a negative product skips
		// playback.
		float matchVol = Volume_Se * volume;
		if (matchVol < 0.0f)
		{
			return;
		}
		if (matchVol > 1.0f)
		{
			matchVol = 1.0f;
		}

		AudioSrcInfo matchSE = audioSrcInfo[(int)AudioSrcEnum.MatchSE];
		matchSE.sRefAudio.volume = matchVol;
		// PlayOneShot lets match SE overlap on one source.
		matchSE.sRefAudio.PlayOneShot(Sound_ClipMatchSE_List[(int)snd_no]);
	}

	/// <summary>
	/// Same checks and clamping as Play_MatchSE, using the voice volume on the RefereeVoice source.
	/// </summary>
	static public void Play_RefereeVoice(RefeVoiceEnum vid,
			float volume = 1.0f
			)
	{
		if (Sound_ClipRefereeVoice_List == null)
		{
			return;
		}
		if (vid < 0 || vid >= RefeVoiceEnum.Num)
		{
			return;
		}
		if (Sound_ClipRefereeVoice_List[(int)vid] == null)
		{
			return;
		}

		float matchVol = Volume_Voice * volume;
		if (matchVol < 0.0f)
		{
			return;
		}
		if (matchVol > 1.0f)
		{
			matchVol = 1.0f;
		}

		AudioSrcInfo matchSE = audioSrcInfo[(int)AudioSrcEnum.RefereeVoice];
		matchSE.sRefAudio.volume = matchVol;
		matchSE.sRefAudio.PlayOneShot(Sound_ClipRefereeVoice_List[(int)vid]);
	}

	/// <summary>
	/// Same checks and clamping as Play_MatchSE, using the voice volume on the AnnounceVoice
	/// source.
	/// </summary>
	static public void Play_AnnouncerVoice(AnnounceVoiceEnum vid,
			float volume = 1.0f
			)
	{
		if (Sound_ClipAnnouncerVoice_List == null)
		{
			return;
		}
		if (vid < 0 || vid >= AnnounceVoiceEnum.Num)
		{
			return;
		}
		if (Sound_ClipAnnouncerVoice_List[(int)vid] == null)
		{
			return;
		}

		float matchVol = Volume_Voice * volume;
		if (matchVol < 0.0f)
		{
			return;
		}
		if (matchVol > 1.0f)
		{
			matchVol = 1.0f;
		}

		AudioSrcInfo matchSE = audioSrcInfo[(int)AudioSrcEnum.AnnounceVoice];
		matchSE.sRefAudio.volume = matchVol;
		matchSE.sRefAudio.PlayOneShot(Sound_ClipAnnouncerVoice_List[(int)vid]);
	}

	static public void Play_CheerVoice_OneShot(CheerVoiceEnum vid,
		float volume = 1.0f
		)
	{
		if (Sound_ClipCheerVoice_List == null)
		{
			return;
		}
		if (vid < 0 || vid >= CheerVoiceEnum.Num)
		{
			return;
		}
		AudioClip clip = Sound_ClipCheerVoice_List[(int)vid];
		if (clip == null)
		{
			return;
		}

		// Unlike SE and voices, a negative product is clamped to 0 and still played, not skipped.
		float cheerVol = Volume_Cheer * volume;
		if (cheerVol < 0.0f)
		{
			cheerVol = 0.0f;
		}
		if (cheerVol > 1.0f)
		{
			cheerVol = 1.0f;
		}

		AudioSrcInfo cheerSE = audioSrcInfo[(int)AudioSrcEnum.OneShotCheerVoice];
		AudioSource aSrc = cheerSE.sRefAudio;
		aSrc.volume = cheerVol;

		aSrc.PlayOneShot(clip);
	}

	/// <summary>
	/// Replaces the clip on the LoopCheerVoice source and restarts it looping at the clamped cheer
	/// volume.
	/// </summary>
	static public void Play_CheerVoice_Loop(CheerVoiceEnum vid,
		float volume = 1.0f
		)
	{
		if (Sound_ClipCheerVoice_List == null)
		{
			return;
		}
		if (vid < 0 || vid >= CheerVoiceEnum.Num)
		{
			return;
		}
		AudioClip clip = Sound_ClipCheerVoice_List[(int)vid];
		if (clip == null)
		{
			return;
		}

		float cheerVol = Volume_Cheer * volume;
		if (cheerVol < 0.0f)
		{
			cheerVol = 0.0f;
		}
		if (cheerVol > 1.0f)
		{
			cheerVol = 1.0f;
		}

		AudioSrcInfo cheerSE = audioSrcInfo[(int)AudioSrcEnum.LoopCheerVoice];
		AudioSource aSrc = cheerSE.sRefAudio;
		if (aSrc)
		{
			aSrc.volume = cheerVol;
			aSrc.clip = clip;
			aSrc.loop = true;
			aSrc.Play();
			cheerSE.fadeOutFrm = cheerSE.fadeOutCnt = 0;
		}
	}

	static public void StopCheerVoice_Loop()
	{
		// Stop also clears that source's own fade fields, which Update never steps for this index
		// anyway.
		AudioSrcInfo cheerSE = audioSrcInfo[(int)AudioSrcEnum.LoopCheerVoice];
		cheerSE.Stop();
	}

	/// <summary>
	/// The looping cheer fade is tracked here separately because Update's per-source loop skips
	/// Generic6, the index LoopCheerVoice shares.
	/// </summary>
	static private int loopCheerVoiceFadeOutCnt = 0;
	static private int loopCheerVoiceFadeOutFrm = 0;
	static private float loopCheerVoiceFadeOutStartVol = 0.0f;
	/// <summary>
	/// Captures the starting volume; Update multiplies the frame ratio by it and passes the result
	/// through SetVol_CheerVoice_Loop, which multiplies by Volume_Cheer again: with frm 30, start
	/// 0.5 and Volume_Cheer 0.5, after 15 frames the ratio 0.5 gives 0.25 and the source gets
	/// 0.125.
	/// </summary>
	static public void FadeOutCheerVoice_Loop(int frm = 30)
	{
		loopCheerVoiceFadeOutFrm = frm;
		loopCheerVoiceFadeOutCnt = frm;
		loopCheerVoiceFadeOutStartVol = 1.0f;

		AudioSrcInfo cheerSE = audioSrcInfo[(int)AudioSrcEnum.LoopCheerVoice];
		AudioSource aSrc = cheerSE.sRefAudio;
		if (aSrc)
		{
			loopCheerVoiceFadeOutStartVol = aSrc.volume;
		}
	}

	static public void SetVol_CheerVoice_Loop(
		float volume = 1.0f
		)
	{
		// volume × Volume_Cheer, clamped to 0..1.
		float cheerVol = Volume_Cheer * volume;
		if (cheerVol < 0.0f)
		{
			cheerVol = 0.0f;
		}
		if (cheerVol > 1.0f)
		{
			cheerVol = 1.0f;
		}

		AudioSrcInfo cheerSE = audioSrcInfo[(int)AudioSrcEnum.LoopCheerVoice];
		AudioSource aSrc = cheerSE.sRefAudio;
		if (aSrc)
		{
			aSrc.volume = cheerVol;
		}
	}

	static public void Play_WrestlerVoice(
			int pl_idx, int slot,
			float volume = 1.0f
			)
	{
		// Returns quietly when the table is null, the player is out of range, the clip is null or
		// the volume is negative; slot goes straight into the array index.
		if (Sound_ClipWrestlerVoice_List == null)
		{
			return;
		}
		if (pl_idx < 0 || pl_idx >= GlobalDefine.PLAYER_NUM)
		{
			return;
		}
		AudioClip clip = Sound_ClipWrestlerVoice_List[pl_idx, slot];
		if (clip == null)
		{
			return;
		}

		float volOut = Volume_Voice * volume;
		if (volOut < 0.0f)
		{
			return;
		}
		if (volOut > 1.0f)
		{
			volOut = 1.0f;
		}

		// A wrestler voice always plays on the WrestlerVoice source (3).
		AudioSrcInfo wrestlerVoice =
			audioSrcInfo[(int)AudioSrcEnum.WrestlerVoice];

		AudioSource aSrc = wrestlerVoice.sRefAudio;
		aSrc.volume = volOut;

		aSrc.PlayOneShot(clip);
	}

	static public void Stop_WrestlerVoice()
	{
		// This stops the same source that Play_WrestlerVoice uses.
		AudioSrcInfo wrestlerVoice =
			audioSrcInfo[(int)AudioSrcEnum.WrestlerVoice];
		wrestlerVoice.Stop();
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Stop playback of all SE
	/// </summary>
	static public void StopSE()
	{
		// Stops every source except BGM and SystemSE, including voices and cheers, and Stop clears
		// their fades.
		for (int i = 0; i < (int)AudioSrcEnum.Num; ++i)
		{
			if (i == (int)AudioSrcEnum.BGM)
			{
				continue;
			}
			if (i == (int)AudioSrcEnum.SystemSE)
			{   // Skip because system SE is played all the time
				continue;
			}
			AudioSrcInfo rec = audioSrcInfo[i];
			rec.Stop();
		}

		// The looping cheer fade is cancelled too, so Update stops stepping it.
		loopCheerVoiceFadeOutCnt = loopCheerVoiceFadeOutFrm = 0;

		// Resets locks for the 32 system SE entries only.
		for (int i = 0; i < SystemSEFileList.Length; ++i)
		{
			lockTimes[i] = 0.0f;
		}
		// This resets the loop-SE rotation.
		audio_source_index = 0;
	}

	/// <summary>
	/// Stop system SE playback
	/// </summary>
	static public void StopSystemSE()
	{
		// Stops only one-shot system SE, but also clears the locks and the rotation counter while
		// looping SE keep playing.
		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.SystemSE];
		rec.Stop();

		for (int i = 0; i < SystemSEFileList.Length; ++i)
		{
			lockTimes[i] = 0.0f;
		}
		audio_source_index = 0;
	}

	/// <summary>
	/// Stop playing specified SE
	/// </summary>
	static public void StopSE(AudioSrcEnum slot)
	{
		// Stopping the Specified one :
		AudioSrcInfo rec = audioSrcInfo[(int)slot];
		// Any slot, BGM included, stops at once and its fade is cancelled.
		rec.Stop();
	}

	/// <summary>
	/// FadeOut specified SE
	/// </summary>
	static public void FadeOut(AudioSrcEnum slot, int frm)
	{
		AudioSrcInfo rec = audioSrcInfo[(int)slot];
		// BGM has its own fade (FadeOutBGM), and Generic6 fades only through
		// FadeOutCheerVoice_Loop because Update skips it; other sources fade from their current
		// volume.
		if (slot == AudioSrcEnum.BGM || slot == AudioSrcEnum.Generic6)
		{   // BGM and Generic6 do not support FadeOut
			Debug.LogError(" Specified audio source is not supported FadeOut : " + slot);
			return;
		}

		rec.FadeOut(frm);
	}

	/* -----------------------------------------------------
	 *  Fan music refresh
	 */
	// ------------- Start ----------------------------------

	// CheckFile
	private bool MyMusic_CheckFile(string fname)
	{
		// An empty name returns false without touching the disk; otherwise the file must exist at
		// the root path joined directly with fname, with no separator added.
		if (fname == string.Empty)
		{   // Specify fan music if not specified
			return false;
		}

		if (!File.Exists(MyMusic.Root_DirectotyPath + fname))
		{                   // Fans not identified
			return false;
		}

		return true;
	}

	// Fan music playback
	private bool MyMusic_Play(
		SYSTEM_SOUND bgm, PLAY_TYPE type = PLAY_TYPE.LOOP)
	{
		// A true result tells Play_BGM the user's file is playing, or is about to, and its own
		// clip must not be used.
		string ext;
		bool flgMP3 = false;
		switch (bgm)
		{
		// Progress and story share the menu selection and volume and have no MP3 branch, so they
		// go through MyMusic_Play_Co.
		case SYSTEM_SOUND.BGM_PRGRESS:
		case SYSTEM_SOUND.BGM_STORY:
			if (!MyMusic_CheckFile(MyMusic_SelectFile_Progress))
			{
				// A missing file clears the selection, so later calls go straight to the built-in
				// BGM.
				MyMusic_SelectFile_Progress = string.Empty;
				return false;
			}

			MyMusic_SelectFile_Name = MyMusic.Root_DirectotyPath + MyMusic_SelectFile_Progress;
			MyMusic_Volume = Volume_BgmProgress;
			break;
		case SYSTEM_SOUND.BGM_ADMISSION:
			if (!MyMusic_CheckFile(MyMusic_SelectFile_Admission))
			{
				MyMusic_SelectFile_Admission = string.Empty;
				return false;
			}

			MyMusic_SelectFile_Name = MyMusic.Root_DirectotyPath + MyMusic_SelectFile_Admission;
			MyMusic_Volume = Volume_BgmAdmission;

			// The extension is lowercased so ".MP3" matches too; MP3 files are played by the
			// uAudioPlayer, other files by the AudioSource coroutine.
			ext = Path.GetExtension(MyMusic_SelectFile_Name).ToLower();
			if (ext == ".mp3")
			{       // In the case of MP3
				if (script_uAudioPlayer == null)
				{
					script_uAudioPlayer = gameObject.AddComponent<uAudioPlayer>();
				}
				script_uAudioPlayer.LoadFile(MyMusic_SelectFile_Name);
				script_uAudioPlayer.Play();
				script_uAudioPlayer.ChangeCurrentVolume(MyMusic_Volume);
				flgMP3 = true;
			}
			break;
		case SYSTEM_SOUND.BGM_BATTLE:
			if (!MyMusic_CheckFile(MyMusic_SelectFile_Match))
			{
				MyMusic_SelectFile_Match = string.Empty;
				return false;
			}

			MyMusic_SelectFile_Name = MyMusic.Root_DirectotyPath + MyMusic_SelectFile_Match;
			MyMusic_Volume = Volume_BgmBattle;

			ext = Path.GetExtension(MyMusic_SelectFile_Name).ToLower();
			if (ext == ".mp3")
			{       // In the case of MP3
				if (script_uAudioPlayer == null)
				{
					script_uAudioPlayer = gameObject.AddComponent<uAudioPlayer>();
				}
				script_uAudioPlayer.LoadFile(MyMusic_SelectFile_Name);
				script_uAudioPlayer.Play();
				script_uAudioPlayer.ChangeCurrentVolume(MyMusic_Volume);
				flgMP3 = true;
			}
			break;
		}

		if (!flgMP3)
		{   // Files that can be played with AudioSource :
			// Started by name on this component; playback begins frames later and the BGM source
			// stays stopped until then.
			StartCoroutine("MyMusic_Play_Co");
		}
		return true;
	}

	private IEnumerator MyMusic_Play_Co()
	{
		string url = @"file://" + MyMusic_SelectFile_Name;
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			yield return new WaitForEndOfFrame();
		}

		AudioClip audioTrack = www.GetAudioClip(false, true);
		while (audioTrack.loadState == AudioDataLoadState.Loading)
		{
			yield return new WaitForEndOfFrame();
		}

		AudioSrcInfo rec = audioSrcInfo[(int)AudioSrcEnum.BGM];
		rec.sRefAudio.volume = MyMusic_Volume;
		rec.sRefAudio.clip = audioTrack;
		rec.sRefAudio.loop = true;
		rec.sRefAudio.Play();
		rec.fadeOutFrm = rec.fadeOutCnt = 0;
	}
	// Fan music playback
	// -------------------- End -----------------------------
	// Fan music refresh
	/* ----------------------------------------------------- */

	// AudioSource return MP3 playback : Loop
	public AudioSource PlayCustomSound_MP3(string fn, float vol)
	{
		// Joins the path with "/", unlike MyMusic_CheckFile, and shares script_uAudioPlayer with
		// fan BGM, so StopBGM or a later MP3 fan track replaces what this starts; the returned
		// source lets the caller control it.
		string path = MyMusic.Root_DirectotyPath + "/" + fn;
		if (script_uAudioPlayer == null)
		{
			script_uAudioPlayer = gameObject.AddComponent<uAudioPlayer>();
		}
		script_uAudioPlayer.LoadFile(path);
		script_uAudioPlayer.Play();
		script_uAudioPlayer.ChangeCurrentVolume(vol);
		return script_uAudioPlayer.myAudioSource;
	}

	/// <summary>
	/// Fan AudioClip ways
	/// </summary>
	static public AudioClip LoadCustomSound(string fn)
	{
		// Blocks the caller in two busy loops without yielding, first until WWW is done, then
		// until the clip is Loaded or Failed; a Failed clip is returned as is, so callers check
		// loadState.
		string path = MyMusic.Root_DirectotyPath + "/" + fn;
		string url = @"file://" + path;
		WWW www = new WWW(url);

		while (!www.isDone)
		{   // Wait until loading is complete
		}
		AudioClip ac = www.GetAudioClip(false, true);
		while (true)
		{
			if (ac.loadState == AudioDataLoadState.Loaded)
			{
				Debug.Log("********************* Loaded an external sound file. " + path);
				break;
			}
			else if (ac.loadState == AudioDataLoadState.Failed)
			{
				break;
			}
		}

		return ac;
	}

	//-------------------------------------------------------------

	/// <summary>
	/// Stop MP3 BGM playback
	/// </summary>
	static public void StopBGM_MP3()
	{
		// Only the MP3 player is removed; the BGM AudioSource keeps playing.
		if (script_uAudioPlayer != null)
		{
			script_uAudioPlayer.Destroy_AudioPlayer();
			script_uAudioPlayer = null;
		}
	}

	/// <summary>
	/// In BGM playback
	/// </summary>
	static public bool IsWaitBGM_MP3()
	{
		// Returns true without checking any playback state.
		return true;
	}

	private void Update()
	{
		// Before Initalize_State nothing here runs, fades included.
		if (lockTimes == null)
		{
			return;
		}

		for (int i = 0; i < (int)SYSTEM_SOUND.MAX; ++i)
		{
			if (lockTimes[i] > 0.0f)
			{
				// Values may go below zero; only a positive value blocks Play_SE.
				lockTimes[i] -= Time.deltaTime;
			}
		}


		// BGM Fade processing in playback
		if (bgmFadeOutFrm > 0)
		{
			// With FadeOutBGM(30), the first Update gives 29/30 ≈ 0.967 through SetBGMVol, and the
			// thirtieth reaches 0 and calls StopBGM, which also zeroes both counters.
			bgmFadeOutCnt -= 1;                     // Fade -out counter

			float vol = (float)bgmFadeOutCnt / (float)bgmFadeOutFrm;        // Proportional vol
			if (vol <= 0.0f)
			{
				StopBGM();
			}
			else
			{
				SetBGMVol(vol);
			}
		}

		if (loopCheerVoiceFadeOutFrm > 0)
		{
			loopCheerVoiceFadeOutCnt -= 1;          // Fade -out counter

			float vol = ((float)(loopCheerVoiceFadeOutCnt) / (float)(loopCheerVoiceFadeOutFrm)) * loopCheerVoiceFadeOutStartVol; // Proportional vol
			if (vol <= 0.0f)
			{
				StopCheerVoice_Loop();
			}
			else
			{
				SetVol_CheerVoice_Loop(vol);
			}
		}

		// Steps per-source fades for SystemSE and Generic1–Generic5; BGM and Generic6 use their
		// own counters above.
		for (AudioSrcEnum i = AudioSrcEnum.BGM; i < AudioSrcEnum.Num; ++i)
		{
			if (i == AudioSrcEnum.BGM)
			{
				continue;
			}
			if (i == AudioSrcEnum.Generic6)
			{   // Skip because it supports simultaneous generation
				continue;
			}
			AudioSrcInfo rec = audioSrcInfo[(int)i];
			if (rec.fadeOutFrm > 0)
			{                   // Fade settings
				rec.fadeOutCnt -= 1;    // Fade -out counter

				// This uses the same frame ratio as the BGM fade, scaled by the volume the source
				// had when the fade began.
				float vol = (float)rec.fadeOutCnt / (float)rec.fadeOutFrm;         // Proportional vol
				if (vol <= 0.0f)
				{
					// Stop zeroes this source's counters, so the fade ends here.
					rec.Stop();
				}
				else
				{
					rec.SetVol(vol * rec.fadeOutStartVol);
				}
			}
		}
	}
}
