/*
 * Stores one title belt: how it looks, the wrestlers who hold it now (four parallel slot arrays),
 * and a history of reigns with the newest last. After a match, the caller invokes the RecordData_*
 * method for the match mode. Each one picks a BeltUpdateType and then either raises the defense
 * count on the newest reign (ChampionDefended) or overwrites the holder slots and appends a new
 * reign record. The battle royal and league variants also return a result presentation kind,
 * worked out from which entries were pad-controlled. Static helpers scan
 * SaveData.inst.titleMatch_Data to list belts by match type or by current holder, and DeleteData
 * removes a belt and saves at once.
 */
using System.Collections.Generic;

[System.Serializable]
public class TitleMatch_Data
{
	public const int ReservedDataSize = 40;

	public enum BeltUpdateType
	{
		NewChampion,
		ChampionChanged,
		Defended,
		None,
	}

	/// <summary>
	/// Five-element date. Set copies into this array with CopyTo, so the source array must not be
	/// longer than five.
	/// </summary>
	public int[] editDate = new int[5];
	public string titleName;
	public WeightClassEnum weightClass;
	public TagType playerNum;
	public MatchType matchType;

	/// <summary>
	/// Holder slot i is described by index i of wrestlerID, CtrlNo, Costume and IsSecond together.
	/// WrestlerID.Invalid marks an empty slot. A singles holder is read from slot 0.
	/// </summary>
	public WrestlerID[] wrestlerID = new WrestlerID[4];
	public MenuPadKind[] CtrlNo = new MenuPadKind[4];
	public int[] Costume = new int[4];
	public bool[] IsSecond = new bool[4];

	public int baseType;
	public int plateType;
	public UnityEngine.Color baseColor;
	public UnityEngine.Color plateColor;
	public PresetBeltID presetBeltID;

	/// <summary>
	/// Reign history with the newest reign last. A new entry is added only when the holders change,
	/// and the UpdateChampion variants stop adding entries once 1000 exist.
	/// </summary>
	public List<TitleMatch_Record_Data> titleMatch_Record_Data = new List<TitleMatch_Record_Data>();

	/// <summary>
	/// Indexed by the underlying value of TagType, so the order of this table must follow the enum
	/// order. A value outside the five entries throws IndexOutOfRangeException.
	/// </summary>
	private static int[] TagEntryNumTbl =
	{ 1, 2, 3, 4, 4 };

	/// <summary>
	/// Field initializers have already allocated the arrays and the list, which Set then fills from
	/// org.
	/// </summary>
	public TitleMatch_Data( TitleMatch_Data org )
	{
		Set( org );
	}

	/// <summary>
	/// Builds a vacant, editable belt: every slot is Invalid, there is no controller or costume,
	/// both colors are white and the reign list is empty.
	/// </summary>
	public TitleMatch_Data()
	{
		editDate = new int[] { 2017, 1, 1, 0, 0 };
		titleName = "New Title";
		weightClass = WeightClassEnum.Heavy;
		playerNum = TagType.Single;
		matchType = MatchType.Normal;

		for ( int i = 0; i < 4; ++ i )
		{
			wrestlerID[i] = WrestlerID.Invalid;
			CtrlNo[i] = MenuPadKind.Invalid;
			Costume[i] = 0;
			IsSecond[i] = false;
		}
		presetBeltID = PresetBeltID.Edit;

		baseType = 0;
		plateType = 0;
		baseColor = UnityEngine.Color.white;
		plateColor = UnityEngine.Color.white;
	}

	//----------------------------------------

	public TitleMatch_Data Clone()
	{
		// Set clones every reign record, so the copy and the source never share a record object.
		TitleMatch_Data clone = new TitleMatch_Data();
		clone.Set( this );
		return clone;
	}

	public void Set( TitleMatch_Data d )
	{
		// Values are copied into this instance's existing arrays instead of taking d's arrays, so
		// later edits to d never reach this object. d must have at least four holder slots.
		d.editDate.CopyTo( editDate, 0 );
		titleName = d.titleName;
		weightClass = d.weightClass;
		playerNum = d.playerNum;
		matchType = d.matchType;

		for ( int i = 0; i < 4; ++ i )
		{
			wrestlerID[i] = d.wrestlerID[i];
			CtrlNo[i] = d.CtrlNo[i];
			Costume[i] = d.Costume[i];
			IsSecond[i] = d.IsSecond[i];
		}

		baseType = d.baseType;
		plateType = d.plateType;
		baseColor = d.baseColor;
		plateColor = d.plateColor;
		presetBeltID = d.presetBeltID;

		// The reign list is rebuilt from clones so that the two belts never share record objects.
		titleMatch_Record_Data.Clear();
		foreach ( TitleMatch_Record_Data data in d.titleMatch_Record_Data )
		{
			titleMatch_Record_Data.Add( data.Clone() );
		}
	}

	//----------------------------------------

	public static int GetTagEntryNum( TagType type )
	{
		return TagEntryNumTbl[(int)type];
	}

	public TitleMatch_Record_Data GetLatestMatchRecord()
	{
		// The newest reign is the last entry. An empty history returns null, which
		// ChampionDefended and Record_UserName treat as a no-op.
		int num = titleMatch_Record_Data.Count;
		if ( num <= 0 )
		{
			return null;
		}
		return titleMatch_Record_Data[num - 1];
	}

	//----------------------------------------

	public string GetCurrentTitleHolderName()
	{
		// The name comes from slot 0 only. Any id with a negative underlying value gives an empty
		// string.
		WrestlerID wid = wrestlerID[0];
		if ( wid < 0 )
		{
			return string.Empty;
		}

		if ( playerNum == TagType.Single )
		{
			return DataBase.GetWrestlerFullName( wid );
		}

		// A team is named by the short name of its slot-0 member plus a team suffix chosen by the
		// language option.
		string name = GlobalParam.GetWrestlerShortName( wid );
		if ( SaveData.inst.optionSettings.language == Language.JP )
		{
			return name + " 組";
		}
		else
		{
			return name + " TEAM";
		}
	}

	public static string GetOrdinalNumberString( int gen )
	{
		// Japanese gets a generation suffix. English maps 1 to "Original Champion", 2 to "2nd
		// Champion", 3 to "3rd Champion", and any other value to "<n>th Champion", for example 4
		// to "4th Champion".
		Language lang = SaveData.GetLanguage();
		string translated;
		if ( lang == Language.JP )
		{
			if ( gen == 1 )
			{
				translated = "初代王者";
			}
			else
			{
				translated = gen + "代目王者";
			}
		}
		else
		{
			switch ( gen )
			{
			case 1:
				translated = "Original";
				break;

			case 2:
				translated = gen + "nd";
				break;

			case 3:
				translated = gen + "rd";
				break;

			default:
				translated = gen + "th";
				break;
			}
			translated += " Champion";
		}
		return translated;
	}

	public string GetCurrentTitleHolderName_WithOrdinalNumber()
	{
		int lang = (int)SaveData.GetLanguage();
		// A belt with no holder shows the fixed no-holder string for the current language.
		if ( GetChampionNum() == 0 )
		{
			return StringData.BeltSelect_NonTitleHolder[lang];
		}

		// The generation is the number of recorded reigns. Three records give "3rd Champion", a
		// newline, then the Champion name stored in the newest record.
		int gen = titleMatch_Record_Data.Count;
		string gen_str = GetOrdinalNumberString( gen );

		string wrestler_name = titleMatch_Record_Data[titleMatch_Record_Data.Count - 1].Champion;

		return gen_str + "\n" + wrestler_name;
	}


	//----------------------------------------

	public static void Search_MatchData( List<TitleMatch_Data> pList, MatchType MatchType, TagType PlayerNum, WeightClassEnum Class )
	{
		TitleMatch_Data data;
		// Appends to pList without clearing it. It adds references to the saved belts that match
		// all three filters, in save order.
		for ( int i = 0; i < SaveData.GetInst().titleMatch_Data.Count; i++ )
		{
			data = SaveData.GetInst().titleMatch_Data[i];

			if ( data.weightClass != Class )
			{
				continue;
			}

			if ( data.playerNum != PlayerNum )
			{
				continue;
			}

			if ( data.matchType != MatchType )
			{
				continue;
			}

			pList.Add( data );
		}
	}

	public static void Search_MatchData_BeltList( List<int> pList, MatchType MatchType, TagType PlayerNum, WeightClassEnum Class, bool flg_check_num )
	{
		SaveData sav = SaveData.inst;
		// Clears pList, then collects indices into sav.titleMatch_Data rather than references.
		pList.Clear();

		for ( int i = 0; i < sav.titleMatch_Data.Count; ++i )
		{
			TitleMatch_Data tmd = sav.titleMatch_Data[i];

			// Only preset belts go through the DLC check. Edited belts always pass this step.
			if ( tmd.presetBeltID != PresetBeltID.Edit )
			{
				if ( !DataBase.CheckValidation_DLCBelt( tmd.presetBeltID ) )
				{
					continue;
				}
			}

			// The player-count filter applies only when flg_check_num is set.
			if ( flg_check_num && tmd.playerNum != PlayerNum )
			{
				continue;
			}

			if ( tmd.matchType != MatchType )
			{
				continue;
			}

			pList.Add( i );
		}
	}

	public static List<int> MakeBeltList_CurrentChampion_List( WrestlerID wid )
	{
		// Collects the indices of belts where wid fills any holder slot.
		List<int> pList = new List<int>();

		for ( int i = 0; i < SaveData.inst.titleMatch_Data.Count; ++i )
		{
			TitleMatch_Data data = SaveData.inst.titleMatch_Data[i];

			if ( data.IsOneOfCurrentChampion( wid ) )
			{
				pList.Add( i );
			}

		}
		return pList;
	}

	public static int[] MakeBeltList_CurrentChampion( WrestlerID wid )
	{
		List<int> pList = MakeBeltList_CurrentChampion_List( wid );

		return pList.ToArray();
	}

	public static int[] MakeBeltList_CurrentChampion( WrestlerID[] wlist )
	{
		// Collects the indices of belts whose full holder set equals wlist. See
		// IsMatchCurrentChampion for the matching rule.
		List<int> pList = new List<int>();

		for ( int i = 0; i < SaveData.inst.titleMatch_Data.Count; ++i )
		{
			TitleMatch_Data data = SaveData.inst.titleMatch_Data[i];

			if ( data.IsMatchCurrentChampion( wlist ) )
			{
				pList.Add( i );
			}

		}
		return pList.ToArray();
	}

	public static void DeleteData( TitleMatch_Data tmd )
	{
		// Removes the belt by reference and writes the save data immediately.
		SaveData.inst.titleMatch_Data.Remove( tmd );
		SaveData.inst.Save();
	}

	//--------------------

	public bool IsVacant()
	{
		for ( int i = 0; i < 4; ++i )
		{
			if ( wrestlerID[i] != WrestlerID.Invalid )
			{
				return false;
			}
		}
		return true;
	}

	public void ReturnBelt()
	{
		// Empties all four holder slots. The reign history is left untouched.
		for ( int i = 0; i < 4; ++i )
		{
			wrestlerID[i] = WrestlerID.Invalid;
			CtrlNo[i] = MenuPadKind.Invalid;
			Costume[i] = 0;
			IsSecond[i] = false;
		}
	}

	/// <summary>
	/// A Blue win is treated as the challenger winning, so Red is the champion's corner.
	/// </summary>
	BeltUpdateType CheckUpdateChampion( CornerSide win_side, MatchResultEnum res_type, GlobalParam.WRESTLER_DATA[] wlist )
	{
		if ( win_side == CornerSide.Unknown )
		{
			// どちらが勝ったのかわからない＝防衛とも挑戦者が負けたとも言い難い
			return BeltUpdateType.None;
		}
		// Draw-type results, including ring-out and foul, count as a defense when the belt is held
		// and change nothing when it is vacant. Every other result on a vacant belt makes a new
		// champion, whichever side won.
		switch ( res_type )
		{
			case MatchResultEnum.RingOut:
			case MatchResultEnum.Foul:
			case MatchResultEnum.TimeOutDraw:
			case MatchResultEnum.RingOutDraw:
			case MatchResultEnum.KODraw:
				// 引き分けの時は無条件に王者防衛
				if ( IsVacant() )
				{
					return BeltUpdateType.None;
				}
				return BeltUpdateType.Defended;

			case MatchResultEnum.Fall:
			case MatchResultEnum.GiveUp:
			case MatchResultEnum.KO:
			case MatchResultEnum.Escape:
			case MatchResultEnum.OverRope:
			default:
				if ( IsVacant() )
				{
					// ベルト持ってないのは新王者
					return BeltUpdateType.NewChampion;
				}
				else
				{
					// 挑戦者が勝ったら王者交代
					if ( win_side == CornerSide.Blue )
					{
						return BeltUpdateType.ChampionChanged;
					}
					// 王者が勝ったので防衛成功
					return BeltUpdateType.Defended;
				}
		}
	}

	BeltUpdateType IsUpdateChampion_Tournament( CornerSide win_side, MatchResultEnum res_type, GlobalParam.WRESTLER_DATA[] wlist )
	{
		// Ignores res_type. The winners are read from wlist entries 4-7 for Red and 0-3 otherwise,
		// skipping Invalid entries, and are compared to the holders regardless of order. For
		// example, holders {A,B} and winners {B,A} give Defended.
		if ( IsVacant() )
		{
			// ベルト持ってないのは新王者
			return BeltUpdateType.NewChampion;
		}

		List<WrestlerID> mlist = new List<WrestlerID>();

		int idx = 0;
		if ( win_side == CornerSide.Red )
		{
			idx = 4;
		}

		for ( int i = 0; i < 4; ++i )
		{
			WrestlerID wid = wlist[idx + i].wrestlerID;
			if ( wid == WrestlerID.Invalid )
			{
				continue;
			}
			mlist.Add( wid );
		}

		if ( IsMatchCurrentChampion( mlist.ToArray() ) )
		{
			return BeltUpdateType.Defended;
		}

		return BeltUpdateType.ChampionChanged;
	}

	BeltUpdateType CheckUpdateChampion_BattleRoyal( int champ_entry_idx, MatchResultEnum res_type )
	{
		// champ_entry_idx is the winning entry. Entry 4 is taken as the current champion, so a win
		// by any other index changes the champion.
		switch ( res_type )
		{
			case MatchResultEnum.RingOut:
			case MatchResultEnum.Foul:
			case MatchResultEnum.TimeOutDraw:
			case MatchResultEnum.RingOutDraw:
			case MatchResultEnum.KODraw:
				// 引き分けの時は無条件に王者防衛
				if ( IsVacant() )
				{
					return BeltUpdateType.None;
				}
				return BeltUpdateType.Defended;

			case MatchResultEnum.Fall:
			case MatchResultEnum.GiveUp:
			case MatchResultEnum.KO:
			case MatchResultEnum.Escape:
			case MatchResultEnum.OverRope:
			default:
				if ( IsVacant() )
				{
					// ベルト持ってないのは新王者
					return BeltUpdateType.NewChampion;
				}
				else
				{
					// 挑戦者が勝ったら王者交代
					if ( champ_entry_idx != 4 )
					{
						return BeltUpdateType.ChampionChanged;
					}
					// 王者が勝ったので防衛成功
					return BeltUpdateType.Defended;
				}
		}

	}

	//----------------------------------------

	BeltUpdateType IsUpdateChampion_LeagueTournament( MatchResultEnum res_type, WrestlerID[] wlist )
	{
		// wlist here holds the winning team's valid ids. res_type is not consulted.
		if ( IsVacant() )
		{
			// ベルト持ってないのは新王者
			return BeltUpdateType.NewChampion;
		}

		if ( IsMatchCurrentChampion( wlist ) )
		{
			return BeltUpdateType.Defended;
		}

		return BeltUpdateType.ChampionChanged;
	}

	//----------------------------------------

	public void UpdateChampion( CornerSide win_side, GlobalParam.WRESTLER_DATA[] wlist, string user_name )
	{
		// Red winners are read from wlist entries 4-7; every other side reads entries 0-3.
		int idx = 0;
		if ( win_side == CornerSide.Red )
		{
			idx = 4;
		}

		for ( int i = 0; i < 4; ++i )
		{
			int pos = idx + i;
			wrestlerID[i] = wlist[pos].wrestlerID;
			CtrlNo[i] = wlist[pos].ctrl_no;
			// Any real controller is stored as COM, so a stored champion is always computer-driven
			// when the belt is loaded later.
			if ( CtrlNo[i] != MenuPadKind.Invalid )
			{
				CtrlNo[i] = MenuPadKind.COM;
			}
			Costume[i] = wlist[pos].costume_no;
			IsSecond[i] = wlist[pos].isSecond;
		}

		// Holders are written first because the record's Champion name is read from slot 0. Once
		// 1000 records exist the holders still change but no record is added, so
		// GetLatestMatchRecord keeps returning the old last entry.
		if ( titleMatch_Record_Data.Count < 1000 )
		{
			var recData = new TitleMatch_Record_Data();

			recData.Champion = GetCurrentTitleHolderName();
			recData.Username = user_name;
			recData.DefenseCount = 1;

			Misc.GetDate( recData.date );

			titleMatch_Record_Data.Add( recData );
		}
	}

	public void UpdateChampion_FP( FP_WrestlerEntryData[ , ] wlist, CornerSide champ_side )
	{
		for ( int i = 0; i < 4; ++i )
		{
			// Row (int)champ_side of the two-dimensional entry table is taken as the new holder
			// team.
			var en_data = wlist[(int)champ_side,i];
			wrestlerID[i] = en_data.wrestlerID;
			CtrlNo[i] = en_data.control;
			if ( CtrlNo[i] != MenuPadKind.Invalid )
			{
				CtrlNo[i] = MenuPadKind.COM;
			}
			Costume[i] = en_data.costumeIdx;
			IsSecond[i] = false;
		}

		if ( titleMatch_Record_Data.Count < 1000 )
		{
			var recData = new TitleMatch_Record_Data();

			recData.Champion = GetCurrentTitleHolderName();
			// No user name is recorded for this path, and IsSecond is always cleared above.
			recData.Username = string.Empty;
			recData.DefenseCount = 1;

			Misc.GetDate( recData.date );

			titleMatch_Record_Data.Add( recData );
		}
	}

	//----------------------------------------

	void UpdateChampion_BattleRoyal( WrestlerID wid, int cos_idx, string user_name )
	{
		for ( int i = 0; i < 4; ++i )
		{
			// Empties every slot except Costume, then installs the winner alone in slot 0 as a
			// COM-controlled holder.
			wrestlerID[i] = WrestlerID.Invalid;
			CtrlNo[i] = MenuPadKind.Invalid;
			IsSecond[i] = false;
		}

		wrestlerID[0] = wid;
		CtrlNo[0] = MenuPadKind.COM;
		Costume[0] = cos_idx;

		if ( titleMatch_Record_Data.Count < 1000 )
		{
			var recData = new TitleMatch_Record_Data();

			recData.Champion = GetCurrentTitleHolderName();
			recData.Username = user_name;
			recData.DefenseCount = 1;

			Misc.GetDate( recData.date );

			titleMatch_Record_Data.Add( recData );
		}
	}

	public void ChampionDefended()
	{
		TitleMatch_Record_Data recData = GetLatestMatchRecord();

		if ( recData == null )
		{
			return;
		}
		
		// Adds one defense to the newest reign, capped at 999 (999 becomes 1000, then is clamped
		// back to 999), and refreshes that record's date.
		recData.DefenseCount += 1;
		if ( recData.DefenseCount > 999 )
		{
			recData.DefenseCount = 999;
		}

		Misc.GetDate( recData.date );
	}

	int GetEntryNum_PadControl( GlobalParam.WRESTLER_DATA[] wlist, CornerSide side )
	{
		// Counts the valid wrestlers on one side (entries 4-7 for Red, 0-3 otherwise) whose
		// controller is neither COM nor Invalid, which means they are human-controlled.
		int idx = 0;
		if ( side == CornerSide.Red )
		{
			idx = 4;
		}

		int num = 0;

		for ( int i = 0; i < 4; ++i )
		{
			int pos = idx + i;
			if ( wlist[pos].wrestlerID == WrestlerID.Invalid )
			{
				continue;
			}
			if ( wlist[pos].ctrl_no != MenuPadKind.COM &&
				wlist[pos].ctrl_no != MenuPadKind.Invalid )
			{
				++ num;
			}
		}

		return num;
	}

	bool IsLastChampionPadControl_LeagueTournament( GlobalParam.WRESTLER_DATA[][] wlist )
	{
		// Looks for a team whose valid members exactly match the current holders, and reports
		// whether any member of that team is human-controlled. This only works before the holders
		// are overwritten.
		for ( int i = 0; i < wlist.Length; ++i )
		{
			List<WrestlerID> mlist = new List<WrestlerID>();

			for ( int j = 0; j < 4; ++j )
			{
				WrestlerID wid = wlist[i][j].wrestlerID;
				if ( wid == WrestlerID.Invalid )
				{
					continue;
				}
				mlist.Add( wid );
			}

			if ( !IsMatchCurrentChampion( mlist.ToArray() ) )
			{
				continue;
			}


			for ( int j = 0; j < 4; ++j )
			{
				if ( wlist[i][j].wrestlerID == WrestlerID.Invalid )
				{
					continue;
				}
				if ( wlist[i][j].ctrl_no != MenuPadKind.COM &&
					wlist[i][j].ctrl_no != MenuPadKind.Invalid )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Says whether the human player whose view frames the result presentation is on the winning
	/// side, the losing side, or cannot be determined.
	/// </summary>
	enum ChampPrdSubject_WinnerLoser
	{
		Winner = 0,
		Loser,
		Unknown,
	}

	CornerSide GetSubjectCornerSide( GlobalParam.WRESTLER_DATA[] wlist )
	{
		// If exactly one side has human players, that side is the subject. If neither side or both
		// sides do, the subject is Unknown.
		int num_pad_control_blue = GetEntryNum_PadControl( wlist, CornerSide.Blue );
		int num_pad_control_red = GetEntryNum_PadControl( wlist, CornerSide.Red );
		if ( ( num_pad_control_blue == 0 && num_pad_control_red == 0 ) ||
			( num_pad_control_blue != 0 && num_pad_control_red != 0 ) )
		{
			return CornerSide.Unknown;
		}
		
		if ( num_pad_control_blue != 0 )
		{
			return CornerSide.Blue;
		}
		
		return CornerSide.Red;
	}

	CornerSide GetSubjectCornerSide_FP( FP_MatchData md )
	{
		bool[]	p = new bool[2];
		// Row 0 maps to Blue and row 1 to Red. Only the first entry of each corner is checked for
		// belonging to promoter 0, and exactly one owned corner is needed to pick a side.
		for ( int se = 0; se < 2; ++se )
		{
			WrestlerID wid = md.corner[se,0].wrestlerID;
			if ( FP_ParamUtil.IsWrestlerBelongingToPromoter( wid, 0 ) )
			{
				p[se] = true;
			}
		}

		if ( p[0] && !p[1] ) { return CornerSide.Blue; }
		if ( !p[0] && p[1] ) { return CornerSide.Red; }

		return CornerSide.Unknown;
	}

	ChampPrdSubject_WinnerLoser GetPrdSubject_BattleRoyal( GlobalParam.WRESTLER_DATA[] wlist, int champ_entry_idx )
	{
		// is_exist_pad records whether any entry other than the winner is human-controlled.
		// is_champ_pad records whether the winning entry is not COM. The subject is Winner or
		// Loser only when exactly one of these flags is set.
		bool is_exist_pad = false;
		for ( int i = 0; i < 8; ++i )
		{
			if ( i == champ_entry_idx )
			{
				continue;
			}

			if ( wlist[i].ctrl_no == MenuPadKind.Invalid )
			{
				continue;
			}
			if ( wlist[i].ctrl_no != MenuPadKind.COM )
			{
				is_exist_pad = true;
				break;
			}
		}

		bool is_champ_pad = false;
		if ( wlist[champ_entry_idx].ctrl_no != MenuPadKind.COM )
		{
			is_champ_pad = true;
		}

		if ( ( is_champ_pad == false && is_exist_pad == false ) ||
			( is_champ_pad == true && is_exist_pad == true ) )
		{
			return ChampPrdSubject_WinnerLoser.Unknown;
		}

		if ( is_champ_pad )
		{
			return ChampPrdSubject_WinnerLoser.Winner;
		}

		return ChampPrdSubject_WinnerLoser.Loser;
	}

	ChampPrdSubject_WinnerLoser GetPrdSubject_LeagueTournament( GlobalParam.WRESTLER_DATA[][] wlist, int champ_entry_idx )
	{
		// Follows the same Winner, Loser or Unknown rule as the battle royal version, with the
		// control flags gathered from the team list instead of from a flat entry list.
		bool is_exist_pad = false;
		for ( int i = 0; i < wlist.Length; ++i )
		{
			for ( int j = 0; j < 4; ++j )
			{
				if ( j == champ_entry_idx )
				{
					continue;
				}

				if ( wlist[i][j].ctrl_no == MenuPadKind.Invalid )
				{
					continue;
				}
				if ( wlist[i][j].ctrl_no != MenuPadKind.COM )
				{
					is_exist_pad = true;
					break;
				}
			}

			if ( is_exist_pad )
			{
				break;
			}
		}

		bool is_champ_pad = false;
		for ( int j = 0; j < 4; ++j )
		{
			if ( j == champ_entry_idx )
			{
				continue;
			}

			if ( wlist[champ_entry_idx][j].ctrl_no == MenuPadKind.Invalid )
			{
				continue;
			}
			if ( wlist[champ_entry_idx][j].ctrl_no != MenuPadKind.COM )
			{
				is_champ_pad = true;
				break;
			}
		}

		if ( ( is_champ_pad == false && is_exist_pad == false ) ||
			( is_champ_pad == true && is_exist_pad == true ) )
		{
			return ChampPrdSubject_WinnerLoser.Unknown;
		}

		if ( is_champ_pad )
		{
			return ChampPrdSubject_WinnerLoser.Winner;
		}

		return ChampPrdSubject_WinnerLoser.Loser;
	}

	public GlobalParam.TitleMatchPrdKind GetResultPrdKind( GlobalParam.WRESTLER_DATA[] wlist, CornerSide win_side, BeltUpdateType update_type )
	{
		// A result that changed nothing returns None, and no subject is worked out.
		if ( update_type == BeltUpdateType.None )
		{
			return GlobalParam.TitleMatchPrdKind.None;
		}

		CornerSide subject_side = GetSubjectCornerSide( wlist );

		return GetResultPrdKind( subject_side, win_side, update_type );
	}

	public GlobalParam.TitleMatchPrdKind GetResultPrdKind_FP( FP_MatchData md, CornerSide win_side, BeltUpdateType update_type )
	{
		if ( update_type == BeltUpdateType.None )
		{
			return GlobalParam.TitleMatchPrdKind.None;
		}

		CornerSide subject_side = GetSubjectCornerSide_FP( md );
		return GetResultPrdKind( subject_side, win_side, update_type );
	}

	GlobalParam.TitleMatchPrdKind GetResultPrdKind( CornerSide subject_side, CornerSide win_side, BeltUpdateType update_type )
	{
		// A subject on the winning side gets Defended or NewChampion. A subject on the losing side
		// gets LostChampionship when the belt changed hands and FailedToTakeOver otherwise. For
		// example, subject Red with a Blue win and ChampionChanged gives LostChampionship.
		switch ( subject_side )
		{
		case CornerSide.Blue:
			if ( win_side == CornerSide.Blue )
			{
				if ( update_type == BeltUpdateType.Defended )
				{
					return GlobalParam.TitleMatchPrdKind.Defended;
				}
				else
				{
					// 無条件に防衛以外呼ばれないはずだが・・・
					return GlobalParam.TitleMatchPrdKind.NewChampion;
				}
			}
			else // Red
			{
				if ( update_type == BeltUpdateType.ChampionChanged )
				{
					return GlobalParam.TitleMatchPrdKind.LostChampionship;
				}
				else
				{
					return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
				}
			}

		case CornerSide.Red:
			if ( win_side == CornerSide.Blue )
			{
				if ( update_type == BeltUpdateType.ChampionChanged )
				{
					return GlobalParam.TitleMatchPrdKind.LostChampionship;
				}
				else
				{
					return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
				}
			}
			else // Red
			{
				if ( update_type == BeltUpdateType.Defended )
				{
					return GlobalParam.TitleMatchPrdKind.Defended;
				}
				else
				{
					// 無条件に防衛以外呼ばれないはずだが・・・
					return GlobalParam.TitleMatchPrdKind.NewChampion;
				}
			}

		// With no single human side, only Defended or NewChampion can be returned.
		case CornerSide.Unknown:
		default:
			// 全員COMが場合はコールしなくていい。すべて防衛か新王者しかあり得ない
			if ( update_type == BeltUpdateType.Defended )
			{
				return GlobalParam.TitleMatchPrdKind.Defended;
			}
			else
			{
				return GlobalParam.TitleMatchPrdKind.NewChampion;
			}
		}
	}

	GlobalParam.TitleMatchPrdKind GetResultPrdKind_BattleRoyal( GlobalParam.WRESTLER_DATA[] wlist, int champ_entry_idx, BeltUpdateType update_type )
	{
		if ( update_type == BeltUpdateType.None )
		{
			return GlobalParam.TitleMatchPrdKind.None;
		}

		var prd_who = GetPrdSubject_BattleRoyal( wlist, champ_entry_idx );
		switch ( prd_who )
		{
		case ChampPrdSubject_WinnerLoser.Loser:
			switch ( update_type )
			{
			case BeltUpdateType.ChampionChanged:
				// Entry 4 is the champion's entry. If it was human-controlled, the losing subject
				// lost the belt; otherwise it failed to take it.
				if ( wlist[4].ctrl_no != MenuPadKind.COM )
				{
					return GlobalParam.TitleMatchPrdKind.LostChampionship;
				}
				else
				{
					return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
				}

			case BeltUpdateType.NewChampion:
			case BeltUpdateType.Defended:
			default:
				// COM-COMを見ているので、このパスに入ることはない
				return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
			}
		}

		if ( update_type == BeltUpdateType.Defended )
		{
			return GlobalParam.TitleMatchPrdKind.Defended;
		}
		else
		{
			return GlobalParam.TitleMatchPrdKind.NewChampion;
		}
	}

	GlobalParam.TitleMatchPrdKind GetResultPrdKind_LeagueTournament( GlobalParam.WRESTLER_DATA[][] wlist, int champ_entry_idx, BeltUpdateType update_type, bool last_champ_is_pad )
	{
		if ( update_type == BeltUpdateType.None )
		{
			return GlobalParam.TitleMatchPrdKind.None;
		}

		var prd_who = GetPrdSubject_LeagueTournament( wlist, champ_entry_idx );
		switch ( prd_who )
		{
		case ChampPrdSubject_WinnerLoser.Loser:
			switch ( update_type )
			{
			case BeltUpdateType.ChampionChanged:
				// last_champ_is_pad was worked out before the holders were replaced, so it
				// describes the previous champion.
				if ( last_champ_is_pad )
				{
					return GlobalParam.TitleMatchPrdKind.LostChampionship;
				}
				else
				{
					return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
				}

			case BeltUpdateType.NewChampion:
			case BeltUpdateType.Defended:
			default:
				// COM-COMを見ているので、このパスに入ることはない
				return GlobalParam.TitleMatchPrdKind.FailedToTakeOver;
			}
		}

		if ( update_type == BeltUpdateType.Defended )
		{
			return GlobalParam.TitleMatchPrdKind.Defended;
		}
		else
		{
			return GlobalParam.TitleMatchPrdKind.NewChampion;
		}
	}

	public BeltUpdateType RecordData_Normal( GlobalParam.WRESTLER_DATA[] wlist, CornerSide win_side, MatchResultEnum res_type, string user_name )
	{
		// Decides the outcome and then applies it. The returned type is what the caller passes to
		// GetResultPrdKind.
		BeltUpdateType update_type = CheckUpdateChampion( win_side, res_type, wlist );
		switch ( update_type )
		{
		case BeltUpdateType.Defended:
			ChampionDefended();
			break;

		case BeltUpdateType.NewChampion:
		case BeltUpdateType.ChampionChanged:
			UpdateChampion( win_side, wlist, user_name );
			break;

		case BeltUpdateType.None:
		default:
			break;
		}

		return update_type;
	}

	public BeltUpdateType RecordData_Tournament( GlobalParam.WRESTLER_DATA[] wlist, CornerSide win_side, MatchResultEnum res_type, string user_name )
	{
		BeltUpdateType update_type = IsUpdateChampion_Tournament( win_side, res_type, wlist );
		switch ( update_type )
		{
		case BeltUpdateType.Defended:
			ChampionDefended();
			break;

		case BeltUpdateType.NewChampion:
		case BeltUpdateType.ChampionChanged:
			UpdateChampion( win_side, wlist, user_name );
			break;

		case BeltUpdateType.None:
		default:
			break;
		}

		return update_type;
	}

	public GlobalParam.TitleMatchPrdKind RecordData_BattleRoyal( out BeltUpdateType update_type, GlobalParam.WRESTLER_DATA[] wlist, int champ_entry_idx, MatchResultEnum res_type, string user_name )
	{
		// The winner's id and costume are read from the winning entry before any state changes.
		WrestlerID wid = wlist[champ_entry_idx].wrestlerID;

		update_type = CheckUpdateChampion_BattleRoyal( champ_entry_idx, res_type );
		switch ( update_type )
		{
		case BeltUpdateType.Defended:
			ChampionDefended();
			break;

		case BeltUpdateType.NewChampion:
		case BeltUpdateType.ChampionChanged:
			UpdateChampion_BattleRoyal( wid, wlist[champ_entry_idx].costume_no, user_name );
			break;

		case BeltUpdateType.None:
		default:
			break;
		}

		return GetResultPrdKind_BattleRoyal( wlist, champ_entry_idx, update_type );
	}
	
	public GlobalParam.TitleMatchPrdKind RecordData_LeagueTournament( out BeltUpdateType update_type, GlobalParam.WRESTLER_DATA[][] wlist, int champ_entry_idx, MatchResultEnum res_type, string user_name )
	{
		List<WrestlerID> mlist = new List<WrestlerID>();

		// Here champ_entry_idx picks the winning team from the team list, and that team's valid
		// ids are what get compared with the holders.
		for ( int i = 0; i < 4; ++i )
		{
			WrestlerID wid = wlist[champ_entry_idx][i].wrestlerID;
			if ( wid == WrestlerID.Invalid )
			{
				continue;
			}
			mlist.Add( wid );
		}

		update_type = IsUpdateChampion_LeagueTournament( res_type, mlist.ToArray() );

		// Must run before the switch below, because UpdateChampion replaces the holders it
		// inspects.
		bool is_last_champ_is_pad = IsLastChampionPadControl_LeagueTournament( wlist );

		switch ( update_type )
		{
		case BeltUpdateType.Defended:
			ChampionDefended();
			break;

		case BeltUpdateType.NewChampion:
		case BeltUpdateType.ChampionChanged:
			// Passing Blue makes UpdateChampion read entries 0-3 of the winning team, so each team
			// needs at least four entries.
			UpdateChampion( CornerSide.Blue, wlist[champ_entry_idx], user_name );
			break;

		case BeltUpdateType.None:
		default:
			break;
		}

		return GetResultPrdKind_LeagueTournament( wlist, champ_entry_idx, update_type, is_last_champ_is_pad );
	}

	public void Record_UserName( string name )
	{
		// Overwrites the user name on the newest reign. With no history, nothing happens.
		TitleMatch_Record_Data recData = GetLatestMatchRecord();

		if ( recData == null )
		{
			return;
		}

		recData.Username = name;
	}

	//----------------------------------------

	public int FindChampionWrestler( WrestlerID wid, bool[] ck )
	{
		// Returns the first slot that is not empty, not yet marked in ck, and holds wid, or -1 if
		// there is none. ck lets duplicate ids each claim their own slot.
		for ( int i = 0; i < 4; ++i )
		{
			if ( wrestlerID[i] == WrestlerID.Invalid )
			{
				continue;
			}
			if ( ck[i] )
			{
				// 既にチェック済み
				continue;
			}
			if ( wrestlerID[i] == wid )
			{
				return i;
			}
		}
		return -1;
	}

	public int GetChampionNum()
	{
		int num = 0;
		for ( int i = 0; i < 4; ++i )
		{
			if ( wrestlerID[i] != WrestlerID.Invalid )
			{
				++num;
			}
		}
		return num;
	}

	public bool IsOneOfCurrentChampion( WrestlerID wid )
	{
		for ( int i = 0; i < 4; ++i )
		{
			if ( wrestlerID[i] == WrestlerID.Invalid )
			{
				continue;
			}
			if ( wrestlerID[i] == wid )
			{
				return true;
			}
		}
		return false;
	}

	public bool IsMatchCurrentChampion( WrestlerID[] wlist )
	{
		// 同じものかどうかの判定
		int num = wlist.Length;
		if ( num <= 0 )
		{
			return false;
		}
		if ( num != GetChampionNum() )
		{
			return false;
		}

		bool[] ck = new bool[4];
		for ( int i = 0; i < num; ++i )
		{
			int idx = FindChampionWrestler( wlist[i], ck );
			if ( idx < 0 )
			{
				return false;
			}

			ck[idx] = true;
		}

		return true;
	}

	//----------------------------------------

	public bool IsIncludedInvalidWrestler_RegardingDLC()
	{
		// Returns true if any filled holder slot names a wrestler the DLC check rejects.
		foreach ( WrestlerID id in wrestlerID )
		{
			if ( id == WrestlerID.Invalid )
			{
				continue;
			}

			if ( !DataBase.IsAvailableWrestler_RegardingDLC( id, false ) )
			{
				return true;
			}
		}

		return false;
	}

	public bool IsIncludedEditWrestler_NotExists()
	{
		foreach ( WrestlerID id in wrestlerID )
		{
			if ( id == WrestlerID.Invalid )
			{
				continue;
			}
			// Only ids at or above EditWrestlerIDTop are edited wrestlers. The method returns true
			// when the save has no data for such an id.
			if ( id < WrestlerID.EditWrestlerIDTop )
			{
				continue;
			}

			if ( SaveData.inst.GetEditWrestlerData( id ) == null )
			{
				return true;
			}

		}

		return false;
	}
}
