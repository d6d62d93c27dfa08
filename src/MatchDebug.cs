/*
 * Debug helpers for a match. Two on-screen readouts use Unity's immediate-mode GUI to draw player
 * positions, the match random generator's state and input sums. The MatchInitForDebug_ methods
 * overwrite fields of the global MatchSetting to set up specific line-ups and rules. The Test_
 * methods rearrange live players, effects, UI or audience when a button is pressed. DebugOperation
 * merges the button state of pads 0 and 1 into the static padPush and padOn fields that the test
 * methods read, so it has to run before them in the same frame or they act on stale buttons.
 */
using UnityEngine;
/// <summary>
/// Holds only static members; nothing here creates an instance, and all shared state lives in the
/// four static fields below.
/// </summary>
internal class MatchDebug
{
	/// <summary>
	/// Shared by both readouts; each one resets color, normal state and font size before drawing,
	/// so the size 32 of one readout does not leak into the size 48 of the other.
	/// </summary>
	private static UnityEngine.GUIStyle m_guiStyle = new UnityEngine.GUIStyle();

	/// <summary>
	/// Assigned as the style's normal state on every draw, with its text color set to white (1, 1,
	/// 1) just before.
	/// </summary>
	private static UnityEngine.GUIStyleState m_styleState = new UnityEngine.GUIStyleState();

	/// <summary>
	/// Button bits from pads 0 and 1 OR-ed together by DebugOperation; the tests treat any matching
	/// set bit as their trigger, so a press on either pad fires them.
	/// </summary>
	private static PadBtnEnum padPush;

	/// <summary>
	/// Companion mask filled the same way from GamePadMan.padOn; only TestAI_DiveFromCorner reads
	/// it, to pick a direction.
	/// </summary>
	private static PadBtnEnum padOn;

	/// <summary>
	/// Builds a multi-line text and draws it with GUI.Label, which Unity only allows inside OnGUI,
	/// so this must be called from an OnGUI handler. The text has one line per present player with
	/// x and y, then the seed, random count, and last int and float, then the two key sums in hex,
	/// then the frame counter followed by eight keyDataFrame entries.
	/// </summary>
	public static void OutputDebugInfo_Position_Random_Key()
	{
		string info = string.Empty;
		// Walks all eight player slots and skips those where GetPlObj returns null, so the number
		// of position lines varies with how many players exist.
		for (int i = 0; i < 8; i++)
		{
			Player plObj = PlayerMan.inst.GetPlObj(i);
			if (!(plObj == null))
			{
				// Only x and y of PlPos are shown; z is left out.
				info = info + "    " + plObj.PlPos.x.ToString() + "  " + plObj.PlPos.y.ToString() + "  ";
				info += "\n";
			}
		}
		info = info + "\n" + MatchRandom.currentSeed.ToString() + "\n" + MatchRandom.randomCnt.ToString() + "\n" + MatchRandom.lastRandNum_Int.ToString() + "    " + MatchRandom.lastRandNum_Float.ToString() + "\n\n";
		// Convert.ToString with base 16 gives lowercase hex with no padding: a sum of 26 prints as
		// "1a", and a negative value would print as 16 hex digits of its two's complement.
		string keyPushHex = System.Convert.ToString((long)MatchMain.inst.keyPush_Sum, 16);
		string keyOnHex = System.Convert.ToString((long)MatchMain.inst.keyOn_Sum, 16);
		info = info + keyPushHex + "    " + keyOnHex + "\n";
		info = info + MatchMain.inst.MchFrameCnt + " : ";
		// Reads indexes 0 through 7 of keyDataFrame, so that array needs at least eight entries or
		// this throws.
		for (int j = 0; j < 8; j++)
		{
			info = info + MatchMain.inst.keyDataFrame[j] + " ";
		}
		// Restyled on every call because the style object is shared with the other readout.
		MatchDebug.m_styleState.textColor = new UnityEngine.Color(1f, 1f, 1f);
		MatchDebug.m_guiStyle.normal = MatchDebug.m_styleState;
		MatchDebug.m_guiStyle.fontSize = 32;
		UnityEngine.GUI.Label(new UnityEngine.Rect(50f, 160f, 1000f, 1000f), info, MatchDebug.m_guiStyle);
	}

	/// <summary>
	/// Same player and random readout as above without the key data, drawn larger (size 48) and
	/// lower (y 300), with the last int and float random values on separate lines instead of one.
	/// </summary>
	public static void OutputDebugInfo_Grapple_Position_Random()
	{
		string info = string.Empty;
		for (int i = 0; i < 8; i++)
		{
			Player plObj = PlayerMan.inst.GetPlObj(i);
			if (!(plObj == null))
			{
				info = info + "    " + plObj.PlPos.x.ToString() + "  " + plObj.PlPos.y.ToString() + "  ";
				info += "\n";
			}
		}
		info = info + "\n" + MatchRandom.currentSeed.ToString() + "\n" + MatchRandom.randomCnt.ToString() + "\n" + MatchRandom.lastRandNum_Int.ToString() + "\n" + MatchRandom.lastRandNum_Float.ToString() + "\n\n";
		MatchDebug.m_styleState.textColor = new UnityEngine.Color(1f, 1f, 1f);
		MatchDebug.m_guiStyle.normal = MatchDebug.m_styleState;
		MatchDebug.m_guiStyle.fontSize = 48;
		UnityEngine.GUI.Label(new UnityEngine.Rect(50f, 300f, 1000f, 1000f), info, MatchDebug.m_guiStyle);
	}

	/// <summary>
	/// Each MatchInitForDebug_ method writes into the single MatchSetting held by GlobalWork, so
	/// its changes only count if it runs before that setting is read; fields a method does not
	/// touch keep whatever values were already there.
	/// </summary>
	public static void MatchInitForDebug_Stage()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		// Turns vibration off in the saved option settings rather than in the match setting, so it
		// remains off after this match unless something sets it back.
		SaveData.inst.optionSettings.vibration = false;
		matchSetting.arena = VenueEnum.SpikeDome;
	}

	public static void MatchInitForDebug_StoryMatchTest()
	{
		// Hands the whole setup to the story match settings manager with a fixed number; nothing
		// else is changed here.
		StoryMatchSettingManager.inst.ApplyStoryMatchSetting(17);
	}

	/// <summary>
	/// Prepares two intruder entries (indexes 0 and 1) with identical values, plus entries in
	/// wrestler slots 0 and 4 on pads 1 and 2.
	/// </summary>
	public static void MatchInitForDebug_Intrution()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.SpikeDome;
		// intruderWrestlerID, intruderCostumeIdx, intrusionRate and intrutionCheckHPRate are
		// indexed in parallel by intruder, so all four arrays need at least two elements for these
		// writes.
		matchSetting.intruderWrestlerID[0] = WrestlerID.Invalid;
		matchSetting.intruderCostumeIdx[0] = 0;
		matchSetting.intrusionRate[0] = IntrusionRate.Must;
		matchSetting.intrutionCheckHPRate[0] = 99;
		matchSetting.intruderWrestlerID[1] = WrestlerID.Invalid;
		matchSetting.intruderCostumeIdx[1] = 0;
		matchSetting.intrusionRate[1] = IntrusionRate.Must;
		matchSetting.intrutionCheckHPRate[1] = 99;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KennyOmega;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.NaitoTetsuya;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
	}

	/// <summary>
	/// Fills all eight wrestler slots with entry on, in EachWrestler entrance mode. Slots 0 to 4
	/// share Pad1, slot 5 uses Pad2, and slots 6 and 7 get PadPort.Num instead of a numbered pad.
	/// </summary>
	private static void MatchInitForDebug_EntranceScene()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.entranceSceneMode = EntranceSceneMode.EachWrestler;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[3];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.DagBoomer;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.HinomiyaTakaya;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[6];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BloodAngel;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[7];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.OliverEspadas;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// Eight entrants, none given a numbered pad (all PadPort.Num), with eight initial weapons,
	/// game speed 800 and the entrance scene skipped.
	/// </summary>
	private static void MatchInitForDebug_8Man()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.ringID = RingID.NJPW;
		matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Normal;
		matchSetting.InitialWeaponNum = 8;
		matchSetting.GameSpeed = 800u;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isSkipEntranceScene = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[3];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.DagBoomer;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.HinomiyaTakaya;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[6];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BloodAngel;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[7];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.OliverEspadas;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// Three entrants in slots 0 to 2 share one wrestler ID and Pad1, against slot 4 on Pad2
	/// starting at life rate 0.1. Test_CornerAtkCombo positions exactly these four slots (0, 1, 2
	/// and 4).
	/// </summary>
	private static void MatchInitForDebug_CornerAtkCombo()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Normal;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.InitialLifeRate = 0.1f;
	}

	/// <summary>
	/// Pads are handed out of slot order: slot 0 Pad1, slot 4 Pad2, slots 1 to 3 Pad3 to Pad5,
	/// slots 5 and 6 Pad6 and Pad7, slot 7 PadPort.Num. Only slots 0 and 4 start at life rate 0.3,
	/// and ring-out counting and reversals are both off.
	/// </summary>
	private static void MatchInitForDebug_Tag()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.entranceSceneMode = EntranceSceneMode.EachCorner;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isOutOfRingCount = false;
		matchSetting.isReversalOff = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.InitialLifeRate = 0.3f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo.assignedPad = PadPort.Pad3;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Pad4;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[3];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Pad5;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.DagBoomer;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.InitialLifeRate = 0.3f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.HinomiyaTakaya;
		matchWrestlerInfo.assignedPad = PadPort.Pad6;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[6];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BloodAngel;
		matchWrestlerInfo.assignedPad = PadPort.Pad7;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[7];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.OliverEspadas;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// All eight slots use PadPort.Num, with a fixed RandomSeed of 5, critical rate off, MatchTime
	/// 0, game speed 800000 and the entrance skipped.
	/// </summary>
	private static void MatchInitForDebug_TagComTest()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.entranceSceneMode = EntranceSceneMode.EachCorner;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isOutOfRingCount = false;
		matchSetting.GameSpeed = 800000u;
		matchSetting.CriticalRate = CriticalRateEnum.Off;
		matchSetting.MatchTime = 0;
		matchSetting.RandomSeed = 5;
		matchSetting.isSkipEntranceScene = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.TanahashiHiroshi;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.TenzanHiroyoshi;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KojimaSatoshi;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[3];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.JuiceRobinson;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.ShibataKatsuyori;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.NakanishiManabu;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[6];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.MichaelElgin;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[7];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.MakabeTogi;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// Enables foul counting with reversals off and eight weapons. One wrestler ID fills slots 0, 4
	/// and 5; slot 4 starts at life rate 0 and slot 5 is flagged isSecond. No pads are assigned, so
	/// these slots keep their previous assignedPad.
	/// </summary>
	private static void MatchInitForDebug_DisturbReferee_Foul()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.isReversalOff = true;
		matchSetting.isFoulCount = true;
		matchSetting.InitialWeaponNum = 8;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.MrCobra;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.MrCobra;
		matchWrestlerInfo.InitialLifeRate = 0f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.isSecond = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.MrCobra;
	}

	/// <summary>
	/// Entries in slots 0 and 4 with foul counting off, reversals off and eight weapons; only slot
	/// 4 gets a pad (Pad2), so slot 0 keeps its earlier assignment.
	/// </summary>
	private static void MatchInitForDebug_Second()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isReversalOff = true;
		matchSetting.isFoulCount = false;
		matchSetting.InitialWeaponNum = 8;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.NaitoTetsuya;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.Gedo;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
	}

	/// <summary>
	/// Slot 4's ID is a raw integer cast to WrestlerID; C# accepts any int in that cast, so
	/// whatever consumes wrestlerID has to handle this value.
	/// </summary>
	private static void MatchInitForDebug_Critical()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.isReversalOff = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = (WrestlerID)10036;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// Game speed 100 with life gauges shown. Slots 0 and 1, on pads 1 and 2 at life rates 1 and
	/// 0.3, face slots 4 and 5 on PadPort.Num at 0.1 each.
	/// </summary>
	private static void MatchInitForDebug_ComCut()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.GameSpeed = 100u;
		matchSetting.isShowLifeGauge = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.InitialLifeRate = 1f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.InitialLifeRate = 0.3f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo.InitialLifeRate = 0.1f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.RedDragon;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo.InitialLifeRate = 0.1f;
	}

	/// <summary>
	/// Only MatchTime (1) and GameSpeed (800) change; the entrants come from whatever is already in
	/// the setting.
	/// </summary>
	private static void MatchInitForDebug_BattleRoyalDraw()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.MatchTime = 1;
		matchSetting.GameSpeed = 800u;
	}

	/// <summary>
	/// Sets pads and royalRambleAppearTime for slots 0 to 3 (0, 0, 1 and 10) and pads only for
	/// slots 4 and 5. Entry flags and wrestler IDs are not touched, so these slots must already be
	/// filled.
	/// </summary>
	private static void MatchInitForDebug_RoyalRamble()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.royalRambleAppearTime = 0;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.royalRambleAppearTime = 0;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[2];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.royalRambleAppearTime = 1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[3];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.royalRambleAppearTime = 10;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[5];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
	}

	/// <summary>
	/// Only slots 0 and 4 get pads 1 and 2; every other field is left as already set.
	/// </summary>
	private static void MatchInitForDebug_StoryMission()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
	}

	/// <summary>
	/// Sets wrestler IDs and pads for slots 0 and 4 but not entry, so both slots need entry already
	/// true to take part.
	/// </summary>
	private static void MatchInitForDebug_TuppariRailroad()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.isReversalOff = true;
		matchSetting.isSkipEntranceScene = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.wrestlerID = WrestlerID.AkatsukiFuji;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
	}

	/// <summary>
	/// All eight slots get entry on, PadPort.Num and the same raw WrestlerID cast. The match is in
	/// a cage with OnlyGiveUp victory, tornado battle and fast forward on, and the critical rate
	/// off.
	/// </summary>
	private static void MatchInitForDebug_TuppariRailroad_Infinite()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.Cage;
		matchSetting.VictoryCondition = VictoryConditionEnum.OnlyGiveUp;
		matchSetting.isTornadoBattle = true;
		matchSetting.isReversalOff = true;
		matchSetting.isSkipEntranceScene = true;
		matchSetting.isFastForwardMatch = true;
		matchSetting.CriticalRate = CriticalRateEnum.Off;
		for (int i = 0; i < 8; i++)
		{
			MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[i];
			matchWrestlerInfo.entry = true;
			matchWrestlerInfo.assignedPad = PadPort.Num;
			matchWrestlerInfo.wrestlerID = (WrestlerID)10039;
		}
	}

	/// <summary>
	/// Same shape as the TuppariRailroad setup with a different wrestler in slot 0; Test_RunAndFly
	/// moves these same two slots.
	/// </summary>
	private static void MatchInitForDebug_RunAndFly()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.isReversalOff = true;
		matchSetting.isSkipEntranceScene = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.wrestlerID = WrestlerID.KartsRowdy;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
	}

	/// <summary>
	/// Slot 0 at life rate 0.3 against slot 4 on PadPort.Num; slot 0's pad is left as it was.
	/// </summary>
	private static void MatchInitForDebug_AITest()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isReversalOff = true;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.InitialLifeRate = 0.3f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// Both slots start at life rate 1; slot 4 uses a raw WrestlerID cast and PadPort.Num.
	/// </summary>
	private static void MatchInitForDebug_BackHammerThrow()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.arena = VenueEnum.SpikeDome;
		matchSetting.isSkipEntranceScene = true;
		SaveData.inst.optionSettings.vibration = false;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.InitialLifeRate = 1f;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = (WrestlerID)10076;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo.InitialLifeRate = 1f;
	}

	/// <summary>
	/// Slots 0 and 1 share Pad1 against slot 4 on Pad2, matching the three players that
	/// Test_ExchangeOfStriking positions.
	/// </summary>
	private static void MatchInitForDebug_ExchangeOfStriking()
	{
		SaveData.inst.optionSettings.vibration = false;
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.isReversalOff = true;
		matchSetting.isSkipEntranceScene = true;
		matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Normal;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[1];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.assignedPad = PadPort.Pad1;
		matchWrestlerInfo.wrestlerID = WrestlerID.BUSHI;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.assignedPad = PadPort.Pad2;
		matchWrestlerInfo.wrestlerID = WrestlerID.BobbyBobby;
	}

	/// <summary>
	/// Assigns nearly every MatchSetting field explicitly, so little is left over from an earlier
	/// setup. Only slots 0 and 4 are configured, both on PadPort.Num, and the other wrestler slots
	/// are untouched.
	/// </summary>
	private static void MatchInitForDebug_FastForward()
	{
		MatchSetting matchSetting = GlobalWork.inst.MatchSetting;
		matchSetting.GameSpeed = 100u;
		matchSetting.VictoryCondition = VictoryConditionEnum.OnlyGiveUp;
		matchSetting.RandomSeed = 1;
		matchSetting.MatchTime = 3;
		matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Off;
		matchSetting.arena = VenueEnum.Dodecagon;
		matchSetting.ringID = RingID.SWA;
		matchSetting.ComLevel = 9;
		matchSetting.RefereeID = RefereeID.MrJudgement;
		matchSetting.matchBGM = MatchBGM.FireProWrestling;
		matchSetting.ExplosionTime = 0;
		matchSetting.CriticalRate = CriticalRateEnum.Double;
		matchSetting.RoundNum = 3;
		matchSetting.MatchCnt = 1;
		matchSetting.TKOCount = 0;
		matchSetting.InitialWeaponNum = 0;
		matchSetting.leaguePointMode = LeaguePointMode._2Points;
		matchSetting.missionNo = -1;
		matchSetting.isS1Rule = false;
		matchSetting.isFastForwardMatch = false;
		matchSetting.isPlayDemo = false;
		matchSetting.isSkipEntranceScene = false;
		matchSetting.entranceSceneMode = EntranceSceneMode.EachWrestler;
		matchSetting.isDisableTimeCount = false;
		matchSetting.isSuppressWinJingle_Blue = false;
		matchSetting.isSuppressWinJingle_Red = false;
		matchSetting.isRopeCheck = false;
		matchSetting.isOutOfRingCount = false;
		matchSetting.isFoulCount = false;
		matchSetting.isCutPlay = false;
		matchSetting.isOverTheTopRopeOn = false;
		matchSetting.isTornadoBattle = false;
		matchSetting.isLumberjack = false;
		matchSetting.isElimination = false;
		matchSetting.is10CountKO = false;
		matchSetting.is3GameMatch = false;
		matchSetting.isReversalOff = false;
		matchSetting.isCarryOverHP = false;
		matchSetting.isPowerCompetitionOff = false;
		matchSetting.isComDelayMode = false;
		matchSetting.comDelayModeTimeOut = 60;
		matchSetting.isShowGrappleInputTiming = false;
		// Exchange of striking is the only flag in this block set to true; every other boolean
		// here is set to false.
		matchSetting.isExchangeOfStriking = true;
		matchSetting.isShowAtkCol = false;
		matchSetting.isShowLifeGauge = false;
		MatchWrestlerInfo matchWrestlerInfo = matchSetting.matchWrestlerInfo[0];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.BlanFleming;
		matchWrestlerInfo.assignedPad = PadPort.Num;
		matchWrestlerInfo = matchSetting.matchWrestlerInfo[4];
		matchWrestlerInfo.entry = true;
		matchWrestlerInfo.wrestlerID = WrestlerID.SamBlocks;
		matchWrestlerInfo.assignedPad = PadPort.Num;
	}

	/// <summary>
	/// On Rest, slot 0 is put under forced control in the second-standby state at the left corner
	/// position. On SpMove, forced control ends and hasRight is set. Because of the else-if, Rest
	/// wins when both bits are set in the same frame.
	/// </summary>
	private static void Test_ForcedControl()
	{
		Player player0 = PlayerMan.GetInst().GetPlObj(0);
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			player0.Start_ForceControl(ForceCtrlEnum.SecondStanbdby);
			player0.SecondPos = SecondStandbyPosEnum.LeftCorner_U1;
		}
		else if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			player0.End_ForceControl();
			player0.hasRight = true;
		}
	}

	/// <summary>
	/// On Rest, slot 0 is placed at x 4.1 and slot 4 at x 3, facing right and lying face up with a
	/// down time of 10000.
	/// </summary>
	private static void Test_DiveFromCorner()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.PlPos = new UnityEngine.Vector3(4.1f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(3f, 0f, 1f);
			player4.PlDir = PlDirEnum.Right;
			// The state, the basic animation and the down time are set together, so the player
			// state and the shown pose match.
			player4.ChangeState(PlStateEnum.Down_FaceUp);
			player4.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player4.SetDownTime(10000);
		}
	}

	/// <summary>
	/// Each Rest press also overwrites skill slot 18 of slot 0's WresParam with a fixed skill ID,
	/// then puts slot 0 at the origin and slot 4 downed face up at (4.3, 0.3).
	/// </summary>
	private static void Test_RunAndFly()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.WresParam.skillSlot[18] = SkillID.SkillID_1355;
			player0.PlPos = new UnityEngine.Vector3(-0f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(4.3f, 0.3f, 1f);
			player4.PlDir = PlDirEnum.Right;
			player4.ChangeState(PlStateEnum.Down_FaceUp);
			player4.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player4.SetDownTime(10000);
		}
	}

	/// <summary>
	/// Moves both players to the Apron zone at the same x, 2 units apart in y, and sets slot 4's
	/// SecondCount to one billion.
	/// </summary>
	private static void Test_WeaponInApron()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.Zone = ZoneEnum.Apron;
			player0.PlPos = new UnityEngine.Vector3(2.2f, 3f, 1f);
			player4.Zone = ZoneEnum.Apron;
			player4.PlPos = new UnityEngine.Vector3(2.2f, 1f, 1f);
			player4.SecondCount = 1000000000;
		}
	}

	/// <summary>
	/// The held direction picks one of four position pairs, checked in the order Up, Down, Left,
	/// Right, with Up (index 0) as the default when none is held. For example, holding Left and
	/// Right gives index 2, placing slot 0 at (-2.7, 0). Only index 0 places the two players apart
	/// (y 2.7 and 3.97); the other three put both on the same point.
	/// </summary>
	private static void TestAI_DiveFromCorner()
	{
		UnityEngine.Vector3[] player0Pos = new UnityEngine.Vector3[]
		{
			new UnityEngine.Vector3(0f, 2.7f, 1f),
			new UnityEngine.Vector3(0f, -2.7f, 1f),
			new UnityEngine.Vector3(-2.7f, 0f, 1f),
			new UnityEngine.Vector3(2.7f, 0f, 1f)
		};
		UnityEngine.Vector3[] player4Pos = new UnityEngine.Vector3[]
		{
			new UnityEngine.Vector3(0f, 3.97f, 1f),
			new UnityEngine.Vector3(0f, -2.7f, 1f),
			new UnityEngine.Vector3(-2.7f, 0f, 1f),
			new UnityEngine.Vector3(2.7f, 0f, 1f)
		};
		Player player0 = PlayerMan.GetInst().GetPlObj(0);
		Player player4 = PlayerMan.GetInst().GetPlObj(4);
		int dirIdx = 0;
		if ((MatchDebug.padOn & PadBtnEnum.Dir_U) != 0)
		{
			dirIdx = 0;
		}
		else if ((MatchDebug.padOn & PadBtnEnum.Dir_D) != 0)
		{
			dirIdx = 1;
		}
		else if ((MatchDebug.padOn & PadBtnEnum.Dir_L) != 0)
		{
			dirIdx = 2;
		}
		else if ((MatchDebug.padOn & PadBtnEnum.Dir_R) != 0)
		{
			dirIdx = 3;
		}
		// Rest downs slot 0 for 120 with a stun of 120; SpMove downs it for 150 with no stun call.
		// Both branches set isDecDownTime.
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			player0.PlPos = player0Pos[dirIdx];
			player4.PlPos = player4Pos[dirIdx];
			player0.ChangeState(PlStateEnum.Down_FaceUp);
			player0.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player0.SetDownTime(120);
			player0.isDecDownTime = true;
			player0.SetStunTime(120);
		}
		else if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			player0.PlPos = player0Pos[dirIdx];
			player4.PlPos = player4Pos[dirIdx];
			player0.ChangeState(PlStateEnum.Down_FaceUp);
			player0.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player0.SetDownTime(150);
			player0.isDecDownTime = true;
		}
	}

	/// <summary>
	/// On Rest, both players are put on positions[0], and slot 0 is downed face up for 120 with a
	/// stun of 120.
	/// </summary>
	private static void TestAI_DiveFromApron()
	{
		Player player0 = PlayerMan.GetInst().GetPlObj(0);
		Player player4 = PlayerMan.GetInst().GetPlObj(4);
		UnityEngine.Vector3[] positions = new UnityEngine.Vector3[]
		{
			new UnityEngine.Vector3(0f, 2.7f, 1f),
			new UnityEngine.Vector3(0f, -2.7f, 1f),
			new UnityEngine.Vector3(-2.7f, 0f, 1f),
			new UnityEngine.Vector3(2.7f, 0f, 1f)
		};
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			player0.PlPos = positions[0];
			player0.ChangeState(PlStateEnum.Down_FaceUp);
			player0.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player0.SetDownTime(120);
			player0.isDecDownTime = true;
			player0.SetStunTime(120);
			player4.PlPos = positions[0];
		}
	}

	/// <summary>
	/// On Rest, moves slot 4 into the Stage zone and sets its BP to 0.
	/// </summary>
	private static void TestAI_OnStage()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player4.Zone = ZoneEnum.Stage;
			player4.BP = 0f;
		}
	}

	/// <summary>
	/// On Rest, moves slots 0 and 4 into the Apron zone without changing their positions.
	/// </summary>
	private static void Test_ApronAI()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.Zone = ZoneEnum.Apron;
			player4.Zone = ZoneEnum.Apron;
		}
	}

	/// <summary>
	/// On Rest, puts both players in the HorizontalRunway zone, one unit apart on each axis at (7,
	/// 7) and (6, 6).
	/// </summary>
	private static void Test_RunwayAI()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.Zone = ZoneEnum.HorizontalRunway;
			player0.PlPos = new UnityEngine.Vector3(7f, 7f, 1f);
			player4.Zone = ZoneEnum.HorizontalRunway;
			player4.PlPos = new UnityEngine.Vector3(6f, 6f, 1f);
		}
	}

	/// <summary>
	/// On Rest, places the two players 1 unit apart at y 2 and gives slot 0 weapon 0 with its AI
	/// action counter reset to 0. Slot 4 is downed with DownTime written directly instead of
	/// through SetDownTime.
	/// </summary>
	private static void TestAI_Weapon()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.PlPos = new UnityEngine.Vector3(-0.5f, 2f, 1f);
			player4.PlPos = new UnityEngine.Vector3(0.5f, 2f, 1f);
			player0.EquipWeapon(0);
			player0.plCont_AI.SetAIActCounter(0);
			player4.ChangeState(PlStateEnum.Down_FaceUp);
			player4.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player4.DownTime = 10000;
		}
	}

	private static void TestAI_Tag()
	{
	}

	/// <summary>
	/// Triggered by SpMove rather than Rest; it also switches reversals off in the global match
	/// setting during the match.
	/// </summary>
	private static void Test_DownAttack()
	{
		if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;
			matchSetting.isReversalOff = true;
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.PlPos = new UnityEngine.Vector3(0f, 2f, 1f);
			player4.PlPos = new UnityEngine.Vector3(0f, 2f, 1f);
			player0.PlDir = PlDirEnum.Left;
			player4.PlDir = PlDirEnum.Right;
			// Both players share one point facing each other; slot 4's HP is set to 16384 and it
			// is downed face up.
			player4.HP = 16384f;
			player4.ChangeState(PlStateEnum.Down_FaceUp);
			player4.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player4.DownTime = 10000;
		}
	}

	/// <summary>
	/// Player references are fetched on every call, before the button check. On Rest, PostUse[1] is
	/// set to -1, slot 0 stands at x 3.5, and slot 4 at x 4.1 faces left, leaning on the corner
	/// with grappling allowed.
	/// </summary>
	private static void Test_CornerGrapple()
	{
		Player player4 = PlayerMan.inst.GetPlObj(4);
		Player player0 = PlayerMan.inst.GetPlObj(0);
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Ring.inst.PostUse[1] = -1;
			player0.PlPos = new UnityEngine.Vector3(3.5f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(4.1f, 0f, 1f);
			player4.PlDir = PlDirEnum.Left;
			player4.ChangeState(PlStateEnum.LeanOnCorner);
			player4.animator.ReqBasicAnm(BasicSkillEnum.LeanOnCorner, false, -1);
			player4.DownTime = 10000;
			player4.isPossibleToGrapple = true;
		}
	}

	/// <summary>
	/// Same setup as Test_CornerGrapple, but vibration is turned off on every call, whether or not
	/// a button was pressed.
	/// </summary>
	private static void Test_CornerToCornerAttack()
	{
		SaveData.inst.optionSettings.vibration = false;
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Ring.inst.PostUse[1] = -1;
			Player player0 = PlayerMan.inst.GetPlObj(0);
			Player player4 = PlayerMan.inst.GetPlObj(4);
			player0.PlPos = new UnityEngine.Vector3(3.5f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(4.1f, 0f, 1f);
			player4.PlDir = PlDirEnum.Left;
			player4.ChangeState(PlStateEnum.LeanOnCorner);
			player4.animator.ReqBasicAnm(BasicSkillEnum.LeanOnCorner, false, -1);
			player4.DownTime = 10000;
			player4.isPossibleToGrapple = true;
		}
	}

	/// <summary>
	/// Lines slots 0, 1 and 2 up one unit apart at x 3.5, 2.5 and 1.5, with slot 4 leaning on the
	/// corner at x 4.1 as in the corner grapple test.
	/// </summary>
	private static void Test_CornerAtkCombo()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Ring.inst.PostUse[1] = -1;
			Player player0 = PlayerMan.inst.GetPlObj(0);
			Player player1 = PlayerMan.inst.GetPlObj(1);
			Player player2 = PlayerMan.inst.GetPlObj(2);
			Player player4 = PlayerMan.inst.GetPlObj(4);
			player0.PlPos = new UnityEngine.Vector3(3.5f, 0f, 1f);
			player1.PlPos = new UnityEngine.Vector3(2.5f, 0f, 1f);
			player2.PlPos = new UnityEngine.Vector3(1.5f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(4.1f, 0f, 1f);
			player4.PlDir = PlDirEnum.Left;
			player4.ChangeState(PlStateEnum.LeanOnCorner);
			player4.animator.ReqBasicAnm(BasicSkillEnum.LeanOnCorner, false, -1);
			player4.DownTime = 10000;
			player4.isPossibleToGrapple = true;
		}
	}

	/// <summary>
	/// Downs slot 0 with DownTime 0, enables standing stun and sets a stun of 240, then calls
	/// EndAIAct and EndPriAct on slot 4's AI controller.
	/// </summary>
	private static void Test_Stun()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			player0.ChangeState(PlStateEnum.Down_FaceUp);
			player0.animator.ReqBasicAnm(BasicSkillEnum.Down_FaceUp, false, -1);
			player0.DownTime = 0;
			player0.isStandingStunOK = true;
			player0.isDecDownTime = true;
			player0.SetStunTime(240);
			player4.plCont_AI.EndAIAct();
			player4.plCont_AI.EndPriAct();
		}
	}

	/// <summary>
	/// Sets the gauges of slots 0 and 4 to 500 and places them one unit apart on the x axis, with
	/// slot 1 half a unit below the midpoint.
	/// </summary>
	private static void Test_ExchangeOfStriking()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			Player player1 = PlayerMan.GetInst().GetPlObj(1);
			player0.ExchangeOfStrikingGauge = 500f;
			player4.ExchangeOfStrikingGauge = 500f;
			player0.PlPos = new UnityEngine.Vector3(-0.5f, 0f, 1f);
			player4.PlPos = new UnityEngine.Vector3(0.5f, 0f, 1f);
			player1.PlPos = new UnityEngine.Vector3(0f, -0.5f, 1f);
		}
	}

	/// <summary>
	/// Creates a bloodstain at slot 0's position, zone and shadow layer, then makes both players
	/// bleed.
	/// </summary>
	private static void Test_Blood()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Player player0 = PlayerMan.GetInst().GetPlObj(0);
			Player player4 = PlayerMan.GetInst().GetPlObj(4);
			BloodstainManager.inst.Create(player0.PlPos, player0.Zone, player0.FormRen.shadowLayerLocation);
			player0.Bleeding();
			player4.Bleeding();
		}
	}

	/// <summary>
	/// On Rest, calls MatchUI's Show_Critical with true.
	/// </summary>
	private static void Test_MatchUI()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			MatchUI.inst.Show_Critical(true);
		}
	}

	/// <summary>
	/// The two checks are independent, so pressing Rest and SpMove together shows notification A
	/// and then B, each passed 180 as its second argument.
	/// </summary>
	private static void Test_Notification()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			DispNotification.inst.Show("Notification message test.\nNotification A.", 180);
		}
		if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			DispNotification.inst.Show("Notification message test.\nNotification B.", 180);
		}
	}

	/// <summary>
	/// ropePos is built on every call, though only the Rest branch uses it. Rest plays a rope
	/// explosion and a mine explosion on the back audience seats layer; SpMove plays the
	/// all-barbed-wire explosion.
	/// </summary>
	private static void Test_Effect()
	{
		UnityEngine.Vector3 ropePos = new UnityEngine.Vector3(0f, 1f, 0f);
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			MatchEffect.inst.Play_RopeExplosion(ropePos);
			UnityEngine.Vector3 particlePos = new UnityEngine.Vector3(-3f, 0f, 3f);
			MatchEffect.inst.Play_MineExplosion(particlePos, LayerEnum.BackAudienceSeats);
		}
		if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			MatchEffect.inst.Play_AllBarbedWireExplosion();
		}
	}

	/// <summary>
	/// Rest lowers and SpMove raises audience tension; both can fire in one frame, in that order.
	/// </summary>
	public static void Test_LoopCheerVoice()
	{
		if ((MatchDebug.padPush & PadBtnEnum.Rest) != 0)
		{
			Audience.inst.TensionDown();
		}
		if ((MatchDebug.padPush & PadBtnEnum.SpMove) != 0)
		{
			Audience.inst.TensionUp();
		}
	}

	public static void MatchInitForDebug()
	{
	}

	/// <summary>
	/// Must run once per frame before any test method reads padPush or padOn. The OR merge means a
	/// button set on both pads reads the same as on one.
	/// </summary>
	public static void DebugOperation()
	{
		MatchDebug.padPush = GamePadMan.padPush[0] | GamePadMan.padPush[1];
		MatchDebug.padOn = GamePadMan.padOn[0] | GamePadMan.padOn[1];
	}
}
