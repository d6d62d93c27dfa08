/*
 * Chooses and triggers a mid-match intruder for each corner. Before the match, DecideIntruder
 * fills a corner slot (0-3 Blue, 4-7 Red) with a user-chosen wrestler or a random one from the
 * entrants' groups, and flags it isIntruder. During the match CheckIntrusion is called per corner.
 * Once the corner's average HP percent falls to the set threshold, it rolls LotIntrusion
 * repeatedly, and on success Intrude wakes the flagged player at the venue's appear point.
 * Per-corner states and timers are two-element arrays indexed by CornerSide.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntrusionManager : MonoBehaviour {
	private enum IntrusionState {
		NotCheck,
		Checking,
		Intruded,
	}

	/// <summary>
	/// Rows are indexed by the intruder group's alignment and columns by the corner's
	/// intrusion-rate setting. The cell is the chance passed to MatchMisc.mRate100Check; for
	/// example, row 1, column 2 gives 7.
	/// </summary>
	static int[,] IntrusionRateTbl = {
		{  0,	1,	3,	7, 100 },
		{  0,	3,	7, 15, 100 },
		{  0,	5, 10, 20, 100 },
	};

	public static IntrusionManager inst;

	/// <summary>
	/// Intruded has no case in CheckIntrusion, so once a corner has been intruded it is never
	/// checked again.
	/// </summary>
	private IntrusionState[] state = new IntrusionState[2];
	private int[] checkTimer = new int[2];

	void Awake () {
		inst = this;
	}

	/* 乱入者リストの作成 */
	private static List<WrestlerID> MakeIntruderList( CornerSide side ) {
		// For each entered wrestler in the corner's four slots, collects preset wrestlers and then
		// edited wrestlers that share that wrestler's group. Anyone already entered and any
		// duplicate is skipped. An empty result means no intruder can be drawn.
		MatchSetting setting = GlobalWork.inst.MatchSetting;
		List<WrestlerID> intuder_id_list = new List<WrestlerID>();

		int index = 0;
		if( side == CornerSide.Red ) index = 4;

		for( int a=0; a<4; a++ ){
			MatchWrestlerInfo mwi = setting.matchWrestlerInfo[index+a];
			if( mwi.entry == false ) continue;
			int group = DataBase.GerWrestlerGroupID( mwi.wrestlerID );	/* 所属グループ */

			/* プリセットレスラー */
			foreach( PresetWrestlerData preset in PresetWrestlerDataMan.inst.presetWrestlerList ){
				WrestlerID id = preset.id;
				int group2 = DataBase.GerWrestlerGroupID( id );
				if( group2 != group ) continue;
				if( setting.isEntried( id ) ) continue;		/* すでに出場済み */
				if( intuder_id_list.IndexOf( id ) >= 0 ) continue;
				intuder_id_list.Add( id );
			}
			/* 自作レスラー */
			for( int k=0; k<SaveData.inst.editWrestlerData.Count; k++ ){
				EditWrestlerData editData = SaveData.inst.editWrestlerData[k];
				WrestlerID id = editData.editWrestlerID;		/* レスラー番号 */
				if( editData.wrestlerParam.groupID != group ) continue;
				if( setting.isEntried( id ) ) continue;		/* すでに出場済み */
				if( intuder_id_list.IndexOf( id ) >= 0 ) continue;
				intuder_id_list.Add( id );
			}
		}
		return intuder_id_list;
	}

	private static void DecideIntruder( CornerSide side ) {
		MatchSetting setting = GlobalWork.inst.MatchSetting;
		// Leaves the corner unchanged when intrusions are off for it or when all four slots are
		// already entered.
		if( setting.intrusionRate[(int)side] == IntrusionRate.None ) return;	/* 乱入オフ */

		/* 乱入させるために抜く一人 */
		int cnt = setting.GetEntriedWrestlerNum( side );
		if(cnt >= 4) return;

		WrestlerID intruderID;
		// A user-chosen intruder bypasses the candidate list; otherwise an empty list leaves the
		// corner without an intruder.
		if( setting.intruderWrestlerID[(int)side] != WrestlerID.Invalid ) {
			/* ユーザーが指定した乱入者のレスラー */
			intruderID = setting.intruderWrestlerID[(int)side];
		} else {
			/* ランダムに乱入者を決める */
			List<WrestlerID>	intuder_id_list = MakeIntruderList( side );
			if( intuder_id_list.Count <= 0 ) return;
			int idx = MatchRandom.Range( 0, intuder_id_list.Count );
			intruderID = intuder_id_list[idx];
		}

		/* 乱入させるために抜くやつ */
		int index = 0;
		if( side == CornerSide.Red ) index = 4;

		// Writes into the slot whose position equals the entered count; for example, Red with 2
		// entrants uses slot 6. PadPort.Num marks the slot as having no pad assigned.
		MatchWrestlerInfo mwi = setting.matchWrestlerInfo[index+cnt];
		mwi.Clear();
		mwi.entry = true;
		mwi.wrestlerID = intruderID;
		mwi.assignedPad = PadPort.Num;	/* 未割り当て */
		mwi.isIntruder = true;		/* これで乱入者に成る */
		
		WrestlerAppearanceData data = DataBase.GetAppearanceData( intruderID );
		// A user-chosen costume index at or beyond the wrestler's costume count falls back to 0.
		if( setting.intruderWrestlerID[(int)side] != WrestlerID.Invalid ) {
			/* ユーザー指定の衣装 */
			mwi.costume_no = setting.intruderCostumeIdx[(int)side];
			if( mwi.costume_no >= data.GetCostumeNum() ) mwi.costume_no = 0;
		} else {
			/* ランダムに衣装を決める */
			int	costume_num = data.GetCostumeNum();
			mwi.costume_no = MatchRandom.Range( 0, costume_num );
		}
	}

	/// <summary>
	/// Decides both corners in order. A corner whose list holds exactly one candidate goes first
	/// when the other list holds more; otherwise the order is a coin flip. The first corner's pick
	/// is written as an entered slot before the second corner builds its own list.
	/// </summary>
	public static void DecideIntruder() {
		/* フロリダ、ボンバ、でフロリダに乱入者が決まる → NG
		   ある程度ランダムにしたい
	    */
		List<WrestlerID> list_blue = MakeIntruderList( CornerSide.Blue );
		List<WrestlerID> list_red = MakeIntruderList( CornerSide.Red );
		CornerSide first_corner;
		if( (list_blue.Count == 1) && (list_red.Count > 1) ) {
			first_corner = CornerSide.Blue;
		} else if( (list_blue.Count > 1) && (list_red.Count == 1) ) {
			first_corner = CornerSide.Red;
		} else { /* 普通に randam */
			if( MatchRandom.Range( 0, 2 ) == 0 ) {
				first_corner = CornerSide.Blue;
			} else {
				first_corner = CornerSide.Red;
			}
		}

		if( first_corner == CornerSide.Blue ) {
			DecideIntruder( CornerSide.Blue );
			DecideIntruder( CornerSide.Red );
		} else {
			DecideIntruder( CornerSide.Red );
			DecideIntruder( CornerSide.Blue );
		}
	}

	/* 各コーナーの、生存レスラーの平均体力（パーセント）の取得 */
	private static int GetAverageHPRate( CornerSide side ) {
		// Averages HP over awake players only and converts it to a whole percent of 65535,
		// truncated; HP values of 65535 and 0 give 50. Returns 0 when no player in the corner is
		// awake.
		int index = 0;
		if( side == CornerSide.Red ) index = 4;

		int count = 0;
		float	hp = 0;
		for( int a=0; a<4; a++ ){
			Player pl = PlayerMan.inst.GetPlObj( index + a );
			if( (pl == null) || pl.isSleep ) continue;	/* play にいない（試合が成立してない） */
			hp += pl.HP;
			count++;
		}
		if( count <= 0 ) return 0;
		hp /= count;
		float rate = hp / 65535f;
		return ( (int)(rate * 100f) );
	}

	public bool LotIntrusion( CornerSide side ) {
		MatchSetting setting = GlobalWork.inst.MatchSetting;

		WrestlerID id = setting.GetIntruderWrestlerID( side );
		// With no intruder set for the corner there is nothing to roll, so no intrusion.
		if( id == WrestlerID.Invalid ) return false;
		int group_id = DataBase.GerWrestlerGroupID( id );
		GroupInfo group = SaveData.inst.GetGroupInfo( group_id );
		// A group with no info is treated as Neutral.
		WrestlerAlignmentEnum alignment = WrestlerAlignmentEnum.Neutral;
		if( group != null ) {
			alignment = group.alignment;
		}

		/* ベビーフェースの場合、直前に乱入が起こっていたら、ヒールに仮変更して確率テーブルを使用する */
		CornerSide enemy_side;
		if( side == CornerSide.Blue ) {
			enemy_side = CornerSide.Red;
		} else {
			enemy_side = CornerSide.Blue;
		}
		// A Baby-aligned intruder uses the Heel row once the opposing corner has already been
		// intruded.
		if( (alignment == WrestlerAlignmentEnum.Baby) && (state[(int)enemy_side] == IntrusionState.Intruded) ) {
			alignment = WrestlerAlignmentEnum.Heel;
		}

		int probability = IntrusionRateTbl[(int)alignment,(int)setting.intrusionRate[(int)side]];
		return MatchMisc.mRate100Check( probability );
	}

	/* 乱入させる */
	public void Intrude( CornerSide side ) {
		// Wakes only the first player in the corner flagged isIntruder, placing it at the venue's
		// appear position and zone with intrusionTimer set to 3600.
		VenueSetting venue = Ring.inst.venueSetting;
		int index = 0;
		if( side == CornerSide.Red ) index = 4;
		/* 該当コーナーのレスラーの中から乱入者を探す */
		for( int a=0; a<4; a++ ){
			Player pl = PlayerMan.inst.GetPlObj( index + a );
			if( pl == null ) continue;
			if( pl.isIntruder == false ) continue;
			pl.SetSleep( false );						/* 生き返らせて、乱入させる */
			pl.PlPos = venue.appearPos;					/* 初期位置はベンチ */
			pl.Zone = venue.appearZone;
			pl.intrusionTimer = 3600;
			break;
		}
	}

	/* state machine */
	public void CheckIntrusion( CornerSide side ) {
		// The timer starts at 0 on entering Checking, so the first roll happens on the very next
		// call; a failed roll waits 8550 calls before the next one.
		MatchSetting setting = GlobalWork.inst.MatchSetting;
		switch( state[(int)side] ) {
		case IntrusionState.NotCheck: {
			int rate = GetAverageHPRate( side );
			// Compares the truncated whole-number percent, so a threshold of 30 triggers at 30% or
			// below.
			if( rate <= setting.intrutionCheckHPRate[(int)side] ) {
				state[ (int)side ] = IntrusionState.Checking;
				checkTimer[ (int)side ] = 0;
			}
			break;
		}
		case IntrusionState.Checking: {
			checkTimer[ (int)side ]--;
			if( checkTimer[ (int)side ] < 0 ) checkTimer[ (int)side ] = 0;
			if( checkTimer[ (int)side ] <= 0 ) {	/* 確率計算タイミング到達 */
				if( LotIntrusion( side ) ) {		/*「乱入する！」*/
					Intrude( side );				/* レスラーを登場させる */
					state[ (int)side ] = IntrusionState.Intruded;
				} else {
					checkTimer[ (int)side ] = 8550;
				}
			}
			break;
		}
		} /* switch( state[side] ) */
	}
}
