/*
 * Decides which controller, COM or a numbered pad, each wrestler entry may use in the tournament,
 * league, battle royal, one-night and FP menus, and keeps those choices from clashing. The
 * MakeEntryInfo methods copy each entry's wrestler and pad out of global match data into EntryInfo
 * arrays. The GetAssignedPadList methods gather pads already taken elsewhere. The
 * EnumerateAvailablePads methods start from the connected pads and strike out the taken ones.
 * After a pad changes, CheckConsistency and ResolveDuplication edit the EntryInfo array in place,
 * so that either everyone shares one pad or each real pad is held by one entry, with the others
 * falling back to COM.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PadSettingCoordinator {
	#region inner class

	public	class	EntryInfo {
		public	int			entryIdx;
		public	bool		isEntried;
		public	MenuPadKind	assignedPad;

		public	EntryInfo() {
			assignedPad = MenuPadKind.Invalid;
		}
		public	EntryInfo( int entry_idx, bool is_entried, MenuPadKind pad ) {
			entryIdx = entry_idx;
			isEntried = is_entried;
			assignedPad = pad;
		}
	}
	private	enum	CombinationType {
		OnlyOnePad,
		Distinct,
	}
	#endregion

	/// <summary>
	/// The first slot is filler so that IsPadConnected can index this table directly by a
	/// MenuPadKind value; COM and Pad1 return before the table is read.
	/// </summary>
	private	static	PadPort[] PadPortTbl = {
		PadPort.Num,
		PadPort.Pad1, PadPort.Pad2, PadPort.Pad3, PadPort.Pad4, PadPort.Pad5, PadPort.Pad6, PadPort.Pad7, PadPort.Pad8 
	};

	/// <summary>
	/// COM and Pad1 always count as connected. Other kinds ask GamePadMan about their port, and
	/// values below zero or at Num and above give false.
	/// </summary>
	public	static	bool IsPadConnected( MenuPadKind pad ) {
		if( (pad < 0) || (pad >= MenuPadKind.Num) ) {
			return false;
		}
		else if( pad == MenuPadKind.COM ) {
			return true;
		}
		else if( pad == MenuPadKind.Pad1 ) {
			return true;
		}
		else {
			return GamePadMan.IsPadConnected( PadPortTbl[(int)pad] );
		}
	}

	/// <summary>
	/// Pad1 is always listed first, then each connected port from Pad2 onward is added, turned into
	/// a menu kind by adding one to the port's integer value.
	/// </summary>
	private	static	List<MenuPadKind>	MakeAllConnectedPadList() {
		List<MenuPadKind> ret_list = new List<MenuPadKind>();

		ret_list.Add( MenuPadKind.Pad1 );
		for( PadPort pp = PadPort.Pad2 ; pp < PadPort.Num ; pp++ ) {
			if( GamePadMan.IsPadConnected( pp ) ) {
				ret_list.Add( (MenuPadKind)((int)pp + 1) );
			}
		}

		return ret_list;
	}

	// すでに割り当てが決まっているコントローラの番号一覧を取得(トーナメント)
	public	static List<MenuPadKind>	GetAssignedPadList_Tournament( int except_entry ) {
		List<MenuPadKind>	ret_list = new List<MenuPadKind>();

		if( GlobalParam.TournamentData.RegistData == null ) {
			return ret_list;
		}

		MenuPadKind[] pads = new MenuPadKind[ 4 ];
		// Scans a fixed 32 registration slots, skips except_entry, and adds each pad value above
		// zero once, in first-seen order, so COM-like zero values are never reported.
		for( int i = 0 ; i < 32 ; i++ ) {
			if( i == except_entry ) {
				continue;
			}
			pads[0] = GlobalParam.TournamentData.RegistData[i].ctrl_idx0;
			pads[1] = GlobalParam.TournamentData.RegistData[i].ctrl_idx1;
			pads[2] = GlobalParam.TournamentData.RegistData[i].ctrl_idx2;
			pads[3] = GlobalParam.TournamentData.RegistData[i].ctrl_idx3;

			for( int j = 0 ; j < 4 ; j++ ) {
				if( (pads[j] > 0) && (ret_list.IndexOf( pads[j] ) < 0) ) {
					ret_list.Add( pads[j] );
				}
			}
		}

		return ret_list;
	}

	// すでに割り当てが決まっているコントローラの番号一覧を取得(リーグ)
	public	static List<MenuPadKind>	GetAssignedPadList_League( LeagueBlock except_bl, int except_entry ) {
		List<MenuPadKind>	ret_list = new List<MenuPadKind>();

		if( LeagueController.OpenLeague_Data.entryData == null ) {
			return ret_list;
		}

		//リーグで1ブロック当たりの決勝出場人数で初期化
		int max_entry = LeagueController.GetMaxEntryPerBlock( -1 );

		MenuPadKind[] pads = new MenuPadKind[ 4 ];
		for( int bl = 0 ; bl < LeagueController.OpenLeague_Data.Block_Num ; bl++ ) {
			// Only the first row of entryData is read for each block, and each block is scanned up
			// to max_entry slots.
			GlobalParam.TOURNAMENT_REGIST_DATA[]	blEntry = LeagueController.OpenLeague_Data.entryData[0][bl];
			for( int i = 0 ; i < max_entry ; i++ ) {
				// A slot is skipped only when both the block and the slot number match the
				// excluded pair.
				if( (bl == (int)except_bl) && (i == except_entry) ) {
					continue;
				}
				pads[0] = blEntry[i].ctrl_idx0;
				pads[1] = blEntry[i].ctrl_idx1;
				pads[2] = blEntry[i].ctrl_idx2;
				pads[3] = blEntry[i].ctrl_idx3;

				for( int j = 0 ; j < 4 ; j++ ) {
					if( (pads[j] > 0) && (ret_list.IndexOf( pads[j] ) < 0) ) {
						ret_list.Add( pads[j] );
					}
				}
			}
		}

		return ret_list;
	}

	// すでに割り当てが決まっているコントローラの番号一覧を取得(ワンナイト)
	public	static List<MenuPadKind>	GetAssignedPadList_OneNight( CornerSide side ) {
		List<MenuPadKind>	ret_list = new List<MenuPadKind>();

		// Blue uses Select_WrestlerData entries 0-3 and Red uses entries 4-7; any side other than
		// Red is treated like Blue.
		int except_entry = 0;
		if( side == CornerSide.Red ) {
			except_entry = 4;
		}
		MenuPadKind pad;
		for( int i = 0 ; i < 4 ; i++ ) {
			int entry = i + except_entry;
			pad = GlobalParam.Select_WrestlerData[entry].ctrl_no;
			if( (pad > 0) &&
				(ret_list.IndexOf( pad ) < 0) ) {
				ret_list.Add( pad );
			}
		}
		return ret_list;
	}

	// すでに割り当てが決まっているコントローラの番号一覧を取得(FP)
	public static List<MenuPadKind>	GetAssignedPadList_FP( MatchBookingData bd, int card_idx, CornerSide side ) {
		List<MenuPadKind> ret_list = new List<MenuPadKind>();

		FP_MatchData fp = bd.matchList[card_idx];
		// Reads the four corner slots of the given side on one card, dropping repeats and values
		// not above zero.
		for( int ent = 0 ; ent < 4 ; ent++ ) {
			FP_WrestlerEntryData entry = fp.corner[(int)side,ent];
			if( (entry.control > 0) && (ret_list.IndexOf( entry.control ) < 0) ) {
				ret_list.Add( entry.control );
			}
		}
		return ret_list;
	}

	// エントリー毎のコントローラ情報リスト生成(トーナメント)
	public static EntryInfo[]	MakeEntryInfo_Tournament( int entry ) {
		if( GlobalParam.TournamentData.RegistData == null ) {
			return null;
		}

		// Returns null without registration data. Otherwise it always returns four entries with
		// entryIdx 0-3, and isEntried is set only where a wrestler is registered. The stored pad
		// is copied even for empty slots.
		EntryInfo[] ret_list = new EntryInfo[ 4 ];
		WrestlerID[]	wids = new WrestlerID[ 4 ];
		MenuPadKind[]	pads = new MenuPadKind[ 4 ];

		wids[0] = GlobalParam.TournamentData.RegistData[entry].wrestler_idx0;
		wids[1] = GlobalParam.TournamentData.RegistData[entry].wrestler_idx1;
		wids[2] = GlobalParam.TournamentData.RegistData[entry].wrestler_idx2;
		wids[3] = GlobalParam.TournamentData.RegistData[entry].wrestler_idx3;
		pads[0] = GlobalParam.TournamentData.RegistData[entry].ctrl_idx0;
		pads[1] = GlobalParam.TournamentData.RegistData[entry].ctrl_idx1;
		pads[2] = GlobalParam.TournamentData.RegistData[entry].ctrl_idx2;
		pads[3] = GlobalParam.TournamentData.RegistData[entry].ctrl_idx3;

		for( int i = 0 ; i < 4 ; i++ ) {
			bool is_entry = false;
			if( wids[i] != WrestlerID.Invalid ) {
				is_entry |= true;
			}
			ret_list[i] = new EntryInfo( i, is_entry, pads[i] );
		}

		return ret_list;
	}

	// エントリー毎のコントローラ情報リスト生成(リーグ)
	public static EntryInfo[]	MakeEntryInfo_League( LeagueBlock bl, int entry ) {
		if( LeagueController.OpenLeague_Data.entryData == null ) {
			return null;
		}
		// Works like the tournament builder, but reads from block bl in the first entryData row.
		GlobalParam.TOURNAMENT_REGIST_DATA[]	blEntry = LeagueController.OpenLeague_Data.entryData[0][(int)bl];
		EntryInfo[] ret_list = new EntryInfo[ 4 ];
		WrestlerID[]	wids = new WrestlerID[ 4 ];
		MenuPadKind[]	pads = new MenuPadKind[ 4 ];

		wids[0] = blEntry[entry].wrestler_idx0;
		wids[1] = blEntry[entry].wrestler_idx1;
		wids[2] = blEntry[entry].wrestler_idx2;
		wids[3] = blEntry[entry].wrestler_idx3;
		pads[0] = blEntry[entry].ctrl_idx0;
		pads[1] = blEntry[entry].ctrl_idx1;
		pads[2] = blEntry[entry].ctrl_idx2;
		pads[3] = blEntry[entry].ctrl_idx3;

		for( int i = 0 ; i < 4 ; i++ ) {
			bool is_entry = false;
			if( wids[i] != WrestlerID.Invalid ) {
				is_entry |= true;
			}
			ret_list[i] = new EntryInfo( i, is_entry, pads[i] );
		}

		return ret_list;
	}

	// エントリー毎のコントローラ情報リスト生成(バトルロイヤル)
	public static EntryInfo[] MakeEntryInfo_BattleRoyal() {
		// Always returns eight entries whose positions equal their Select_WrestlerData indexes.
		EntryInfo[] ret_list = new EntryInfo[8];
		for( int i = 0 ; i < 8 ; i++ ) {
			bool is_entry = false;
			if( GlobalParam.Select_WrestlerData[i].wrestlerID != WrestlerID.Invalid ) {
				is_entry = true;
			}
			ret_list[i] = new EntryInfo( i, is_entry, GlobalParam.Select_WrestlerData[i].ctrl_no );
		}

		return ret_list;
	}

	// エントリー毎のコントローラ情報リスト生成(ワンナイト)
	public static EntryInfo[] MakeEntryInfo_OneNight( CornerSide side, bool except_second ) {
		// Unlike the other builders, this one leaves out empty slots, and also seconds when
		// except_second is set. The array therefore holds 0 to 4 items, and each entryIdx is the
		// absolute Select_WrestlerData index (4-7 for Red). Use GetEntryListIdx to turn that index
		// into an array position.
		List<EntryInfo> ret_list = new List<EntryInfo>();

		int top = 0;
		if( side == CornerSide.Red ) {
			top = 4;
		}

		for( int i = 0 ; i < 4 ; i++ ) {
			int ent = i + top;
			if( except_second && GlobalParam.Select_WrestlerData[ent].isSecond ) {
				continue;
			}
			if( GlobalParam.Select_WrestlerData[ent].wrestlerID != WrestlerID.Invalid ) {
				ret_list.Add( new EntryInfo( ent, true, GlobalParam.Select_WrestlerData[ent].ctrl_no ) );
			}
		}

		return ret_list.ToArray();
	}

	// エントリー情報中にあるエントリー番号から添え字に変換
	public static int GetEntryListIdx( EntryInfo[] entry_list, int entry_idx ) {
		// Linear search returning the position of the first element whose entryIdx matches, or -1
		// when none does.
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( entry_list[i].entryIdx == entry_idx ) {
				return i;
			}
		}
		return -1;
	}

	// エントリーをするコントローラ番号が何回登場するか確認
	private	static int[]	GetPadNum( EntryInfo[] entry_list ) {
		// Tally array indexed by MenuPadKind value covering values 0 to 8; Invalid entries are
		// skipped.
		int[] ret_tbl = new int[ 9 ];
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			MenuPadKind pad = entry_list[i].assignedPad;
			if( pad == MenuPadKind.Invalid ) {
				continue;
			}
			ret_tbl[(int)pad]++;
		}

		return ret_tbl;
	}

	// エントリーをするコントローラ番号が何回登場するか確認
	public static int	GetPadNum( EntryInfo[] entry_list, MenuPadKind pad ) {
		int ret_num = 0;
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( entry_list[i].assignedPad == pad ) {
				ret_num++;
			}
		}

		return ret_num;
	}

	// 全員同じコントローラを指定しているかチェック
	private	static bool IsAllSamePad( EntryInfo[] entry_list ) {
		// True when at most one distinct kind from COM up to Num-1 is in use. For example, {Pad2,
		// Pad2, Invalid} has one kind and gives true, and an all-Invalid list gives true as well.
		int[] pad_num = GetPadNum( entry_list );

		int select_kind = 0;
		for( MenuPadKind i = MenuPadKind.COM ; i < MenuPadKind.Num ; i++ ) {
			if( pad_num[(int)i] > 0 ) {
				select_kind++;
			}
		}

		if( select_kind <= 1 ) {
			return true;
		}

		return false;
	}

	// 他の人とかぶっているコントローラ番号を取得
	private	static MenuPadKind GetDuplicatedPad( int entry_idx, EntryInfo[] entry_list ) {
		// Counts only pads above COM, at every array position except entry_idx (pass -1 to count
		// all). It returns the lowest-valued pad held two or more times, or Invalid; e.g. {Pad1,
		// Pad3, Pad3, COM} with -1 returns Pad3.
		int[] pad_num = new int[ 9 ];

		// 自分を除外してエントリーカウント
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( i == entry_idx ) {
				continue;
			}
			MenuPadKind pad = entry_list[i].assignedPad;
			if( pad <= MenuPadKind.COM ) {
				continue;
			}
			pad_num[(int)pad]++;
		}

		for( MenuPadKind i = MenuPadKind.Pad1 ; i < MenuPadKind.Num ; i++ ) {
			if( pad_num[(int)i] >= 2 ) {
				return i;
			}
		}

		return MenuPadKind.Invalid;
	}

	// 選択するコントローラが必要になったパターンのチェック
	private static CombinationType GetCombinationType( int entry_idx, EntryInfo[] entry_list ) {
		// Gives OnlyOnePad when some real pad is shared by two or more of the other positions, and
		// Distinct otherwise.
		MenuPadKind dup_pad = GetDuplicatedPad( entry_idx, entry_list );
		if( dup_pad != MenuPadKind.Invalid ) {
			return CombinationType.OnlyOnePad;
		}
		return CombinationType.Distinct;
	}

	// 被らないようにしたコントローラ一覧を返す(バトルロイヤル)
	public static List<MenuPadKind> EnumerateAvailablePads_BattleRoyal( int entry_idx, EntryInfo[] entry_list ) {
		List<MenuPadKind>	ret_list;

		// Starts from Pad1 plus the connected pads and removes each real pad held by another
		// position, including Pad1. COM, Invalid and kinds at Num or above are ignored. COM is
		// then inserted first, so COM is always offered.
		ret_list = MakeAllConnectedPadList();
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( i == entry_idx ) {
				continue;
			}
			EntryInfo ei = entry_list[i];
			if( ei.assignedPad <= MenuPadKind.COM ) {
				continue;
			}
			if( ei.assignedPad >= MenuPadKind.Num ) {
				continue;
			}
			ret_list.Remove( ei.assignedPad );
		}

		// 先頭にComを入れる
		ret_list.Insert( 0, MenuPadKind.COM );

		return ret_list;
	}

	// エントリー情報生成してから被らないようにしたコントローラ一覧を生成(バトルロイヤル)
	public static List<MenuPadKind>	EnumerateAvailablePads_BattleRoyal( int entry_idx ) {
		// The list is rebuilt from the global selection, so entry_idx is both the slot number and
		// the array position.
		EntryInfo[] ei_list = MakeEntryInfo_BattleRoyal();

		return EnumerateAvailablePads_BattleRoyal( entry_idx, ei_list );
	}

	// 被らないようにしたコントローラ一覧を返す(バトルロイヤルFP用)
	public static List<MenuPadKind> EnumerateAvailablePads_BattleRoyal_FP( int entry_idx, EntryInfo[] entry_list ) {
		// Only COM and Pad1 are ever offered, and Pad1 is dropped when another position already
		// holds it.
		List<MenuPadKind>	ret_list = new List<MenuPadKind>();

		ret_list.Add( MenuPadKind.COM );
		ret_list.Add( MenuPadKind.Pad1 );
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( i == entry_idx ) {
				continue;
			}
			EntryInfo ei = entry_list[i];
			if( ei.assignedPad <= MenuPadKind.COM ) {
				continue;
			}
			if( ei.assignedPad >= MenuPadKind.Num ) {
				continue;
			}
			ret_list.Remove( ei.assignedPad );
		}

		return ret_list;
	}

	// 被らないようにしたコントローラ一覧を返す(ワンナイト)
	public static List<MenuPadKind> EnumerateAvailablePads_OneNight( CornerSide side ) {
		int top = 0;
		CornerSide oside;

		// Blue checks its own slots 0-3 against Red; any other side checks slots 4-7 against Blue.
		if( side == CornerSide.Blue ) {
			oside = CornerSide.Red;
			top = 0;
		}
		else {
			oside = CornerSide.Blue;
			top = 4;
		}

		List<MenuPadKind>	ret_list = EnumerateConnectedPads();
		for( int i = 0 ; i < 4 ; i++ ) {
			MenuPadKind pad = GlobalParam.Select_WrestlerData[i+top].ctrl_no;
			// On one's own side, only pads held by filled second slots are struck out; the pads of
			// one's own regular wrestlers stay selectable.
			if( pad > MenuPadKind.COM &&
				GlobalParam.Select_WrestlerData[i+top].wrestlerID != WrestlerID.Invalid &&
				GlobalParam.Select_WrestlerData[i+top].isSecond ) {
				ret_list.Remove( pad );
			}
		}

		// Every pad the opposite side has above zero is then removed, whether or not that slot has
		// a wrestler.
		List<MenuPadKind>	assigned_list = GetAssignedPadList_OneNight( oside );
		for( int i = 0 ; i < assigned_list.Count ; i++ ) {
			ret_list.Remove( assigned_list[i] );
		}

		return ret_list;
	}

	// 接続しているコントローラ一覧を生成
	public	static	List<MenuPadKind>	EnumerateConnectedPads() {
		// Order is COM, Pad1, then the connected pads in port order.
		List<MenuPadKind>	ret_list = MakeAllConnectedPadList();
		ret_list.Insert( 0, MenuPadKind.COM );
		return ret_list;
	}

	// あらゆる重複を解消
	public static void ResolveDuplication( int entry_idx, EntryInfo[] entry_list ) {
		// Runs the single-pad pass for each real pad from Pad1 to Num-1; COM and Invalid may be
		// shared freely.
		for( MenuPadKind pad = MenuPadKind.Pad1 ; pad < MenuPadKind.Num ; pad++ ) {
			ResolveDuplication( entry_idx, entry_list, pad );
		}
	}

	// コントローラ番号に重複があればとりあえず解消
	public static void ResolveDuplication( int entry_idx, EntryInfo[] entry_list, MenuPadKind pad ) {
		// When two or more positions hold this pad, one keeps it and the rest become COM. The
		// keeper is the entry whose entryIdx equals entry_idx if it holds the pad, and otherwise
		// the first holder. For example, if positions 0, 2 and 3 share Pad2 and entry 2 is
		// selected, positions 0 and 3 become COM.
		List<int> dupe_idx = new List<int>();
		for( int i = 0 ; i < entry_list.Length ; i++ ) {
			if( entry_list[i].assignedPad == pad ) {
				dupe_idx.Add( i );
			}
		}
		if( dupe_idx.Count <= 1 ) {
			return;
		}

		int s_idx = GetEntryListIdx( entry_list, entry_idx );
		if( dupe_idx.IndexOf( s_idx ) >= 0 ) {
			dupe_idx.Remove( s_idx );
		}
		else {
			dupe_idx.RemoveAt( 0 );
		}
		foreach( int idx in dupe_idx ) {
			entry_list[idx].assignedPad = MenuPadKind.COM;
		}
	}

	// 重複CHK
	public static void CheckConsistency( int entry_idx, EntryInfo[] entry_list ) {
		// Nothing changes when all entries use one kind or when no real pad is shared. Otherwise
		// the selected entry decides the outcome: if its pad is a real pad now held twice or more,
		// everyone joins it, else every duplicated pad is resolved in its favour.
		if( IsAllSamePad( entry_list ) ) {
			return;
		}
		MenuPadKind	dup_pad = GetDuplicatedPad( -1, entry_list );
		if( dup_pad == MenuPadKind.Invalid ) {
			return;
		}
		
		int[]		pad_num = GetPadNum( entry_list );
		int			sel_idx = GetEntryListIdx( entry_list, entry_idx );
		MenuPadKind	new_pad = entry_list[sel_idx].assignedPad;
		// 新しく選んだオプションによって重複が解消された場合
		if( (new_pad >= MenuPadKind.Pad1) && (pad_num[(int)new_pad] >= 2) ) {
			// 全部合わせる
			for( int i = 0 ; i < entry_list.Length ; i++ ) {
				// Example: with {Pad1, Pad2, Pad2} after entry 1 picked Pad2, Pad2 counts two, so
				// all three entries become Pad2, even entries that held COM.
				entry_list[i].assignedPad = new_pad;
			}
		}
		else {
			ResolveDuplication( entry_idx, entry_list );
		}
	}

}
