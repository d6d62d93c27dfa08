/*
 * Tracks crowd excitement as a cheer level and turns it into crowd sounds: one-shot voices and a
 * looping cheer whose track and volume follow that level. CalcCheerLevel runs from UpdateAudience
 * each update and after every base change. It combines a base level (changed by TensionUp,
 * TensionDown and SetBaseCheerLevel), a level from the remaining health of active players, and
 * bonuses for fighting outside the ring or a player sallying, then clamps the result to -4..4.
 * Volume shrinks with MatchMain's attendance rate and is zero at zero attendance.
 */
using UnityEngine;

public class Audience : MonoBehaviour {
	/*========================================================
	 * Member 
	 *========================================================*/
	public static Audience inst;
	/// <summary>
	/// Combined level clamped to -4..4; it chooses the loop track and gates several one-shots.
	/// </summary>
	int CheerLevel_Total;
	/// <summary>
	/// Base level kept in -4..4; Init resets it to 0.
	/// </summary>
	int CheerLevel_Base;

	/// <summary>
	/// Taken from CheerHpTbl and refreshed only in certain seconds by CalcCheerLevel.
	/// </summary>
	int CheerLevel_HP;

	const float CheerVolMdf = 1.0f; // 調整用
	/// <summary>
	/// Loop track now playing, so PlayLoopCheerVoice restarts the loop only when the track changes.
	/// </summary>
	CheerVoiceEnum		seid_LoopCheerVoice = CheerVoiceEnum.Invalid;	// 歓声 

	/*========================================================
	 * Function 
	 *========================================================*/

	/*--------------------------------------------------------
	 * Function 
	 *--------------------------------------------------------*/
	void Awake() {
		inst = this;
	}

	/*--------------------------------------------------------
	 * 初期化処理 
	 *--------------------------------------------------------*/
	public void Init() {
		CheerLevel_Base = 0;
	}

	/*--------------------------------------------------------
	 * ベースとなる盛り上がりレベルを上げる、下げる
	 *--------------------------------------------------------*/
	public void TensionUp() {
		CheerLevel_Base++;
		if( CheerLevel_Base > 4 ) CheerLevel_Base = 4;
		CalcCheerLevel();
		// Level 0 is raised to 1 inside PlayLoopCheerVoice, so this refreshes the loop at its
		// lowest level offset.
		PlayLoopCheerVoice( 0 );
	}
	public void TensionDown() {
		CheerLevel_Base--;
		if( CheerLevel_Base < -4 ) CheerLevel_Base = -4;
		CalcCheerLevel();
		PlayLoopCheerVoice( 0 );
	}

	/// <summary>
	/// Does not refresh the loop sound; the new level is heard on the next PlayLoopCheerVoice call.
	/// </summary>
	public void SetBaseCheerLevel( int lv ) {
		CheerLevel_Base = lv;
		if( CheerLevel_Base > 4 ) CheerLevel_Base = 4;
		if( CheerLevel_Base < -4 ) CheerLevel_Base = -4;
		CalcCheerLevel();
	}

	/*--------------------------------------------------------
	 * 歓声を上げる 
	 *--------------------------------------------------------*/
	public void PlayCheerVoice( CheerVoiceEnum vid, int nLevel ) {
		MatchMain mchmn = MatchMain.GetInst();
		if( mchmn.isFastForwardMatch ) { //fastforward
			if( Fade.GetInst().IsFadeFinish() ){
				if( mchmn.MchFrameCnt % 20 != 0 ){
					return;
				}
			}
		}

		int CheerLevel = nLevel;
		float volmin = 0.5f;
		float volmax = 1.0f;
		if( mchmn.AttendanceRate == 0.0f ) {  //#9701 客席0の時に観客声を全停止させる
			//客席0の時はMaxMinを0にして声を出さなくする
			volmin = 0.0f;
			volmax = 0.0f;
		}else{
			// Lower attendance narrows and lowers the range. At rate 0.5: min 0.4 and max 0.75, so
			// level 4 gives 0.75 and level 1 gives 0.4875. nLevel is not clamped here, so values
			// outside 0..4 go outside that range.
			volmin -= (1.0f - mchmn.AttendanceRate) * 0.2f;
			volmax -= (1.0f - mchmn.AttendanceRate) * 0.5f;
		}

		float vol = volmin + ( volmax - volmin ) * ( CheerLevel / 4.0f );
		vol *= CheerVolMdf;
		Menu_SoundManager.Play_CheerVoice_OneShot(vid, vol);
	}

	
	/*--------------------------------------------------------
	 * 歓声を鳴らすをループで上げる 
	 *--------------------------------------------------------*/
	public void PlayLoopCheerVoice( int nLevel,bool force_play = false ) {
		MatchMain mchmn = MatchMain.GetInst();
		if( mchmn.isFastForwardMatch ){ //fastforward
			if( Fade.GetInst().IsFadeFinish() ){
				if( mchmn.MchFrameCnt % 20 != 0 ){
					return;
				}
			}
		}

		if( nLevel < 1 ) nLevel = 1;
		if( nLevel > 4 ) nLevel = 4;
		// nLevel 1..4 plus Total -4..4 plus 3 spans 0..11, matching the divisor below. At full
		// attendance with nLevel 1 and Total 0, this gives 4/11 of the 0.3–1.0 range, about 0.555.
		int CheerLevel = nLevel + CheerLevel_Total + 3;

		float volmin = 0.3f;
		float volmax = 1.0f;
		if( mchmn.AttendanceRate == 0.0f ) {  //#9701 客席0の時に観客声を全停止させる
			//客席0の時はMaxMinを0にして声を出さなくする
			volmin = 0.0f;
			volmax = 0.0f;
		}else{
			volmin -= (1.0f - mchmn.AttendanceRate) * 0.1f;
			volmax -= (1.0f - mchmn.AttendanceRate) * 0.5f;
		}

		float vol = volmin + ( volmax - volmin ) * ( CheerLevel / 11f );
		vol *= CheerVolMdf;
		CheerVoiceEnum seid = CheerVoiceEnum.LoopCheer_M;
		// A Total of 1 or less uses the small loop, 2 and 3 the medium, and 4 the large.
		if( CheerLevel_Total <= 1 ){
			seid = CheerVoiceEnum.LoopCheer_S;
		}
		if( CheerLevel_Total >= 4 ){
			seid = CheerVoiceEnum.LoopCheer_L;
		}

		// Restarting only on a track change keeps the loop from being cut off on every call;
		// otherwise only its volume changes.
		if( force_play || seid != this.seid_LoopCheerVoice ){
			Menu_SoundManager.Play_CheerVoice_Loop(seid, vol);
			this.seid_LoopCheerVoice = seid;
		}else{
			Menu_SoundManager.SetVol_CheerVoice_Loop(vol);
		}
	}

	/*--------------------------------------------------------
	 * 歓声ごえ演出
	 *--------------------------------------------------------*/
	/* ダウンカウント */
	public void Play_FallCount( int fall_cnt )
	{
		// Fall-count chants need an HP-based level of at least 2, and only counts 1 to 3 have a
		// voice.
		if( CheerLevel_HP < 2 ) return;

		if( fall_cnt == 1 ) { PlayCheerVoice( CheerVoiceEnum.ONE, 1 ); }
		else if( fall_cnt == 2 ) { PlayCheerVoice( CheerVoiceEnum.TWO, 1 ); }
		else if( fall_cnt == 3 ) { PlayCheerVoice( CheerVoiceEnum.THREE, 1 ); }
	}
	/* 場外吹き飛ばされ */
	public void Play_Surprise()
	{
		// At the top level only the big surprise voice plays; otherwise the loop is also nudged
		// with level 2.
		if( CheerLevel_Total >= 4 ){
			PlayCheerVoice( CheerVoiceEnum.ODOROKI_D, 4 );
		}else{
			PlayLoopCheerVoice( 2 );
			PlayCheerVoice( CheerVoiceEnum.ODOROKI_L, 4 );
		}
	}
	/* ハンドクラップ */
	public void Play_ClapHands()
	{
		if( CheerLevel_Total < 1 ) return;

		PlayCheerVoice( CheerVoiceEnum.HAKUSYU_S, 1 );
	}
	/* 絶望 */
	public void Play_Despair( int lv )
	{
		PlayCheerVoice( CheerVoiceEnum.Despair, lv );
	}
	/* スキル技発声 */
	public void Play_SkillCheer( SkillID skill_id )
	{
		// Skipped entirely in fast-forward rather than thinned like the other sound calls.
		if( MatchMain.inst.isFastForwardMatch ) return;

		switch( skill_id ){
		case SkillID.ClapHands:
			PlayCheerVoice( CheerVoiceEnum.Handclap, 4 );
			break;
		case SkillID.Spell:
		case SkillID.SkillID_1965:
			PlayCheerVoice( CheerVoiceEnum.Maraca, 4 );
			break;
		}
	}

	/*--------------------------------------------------------
	 * 歓声レベルを計算する 
	 *--------------------------------------------------------*/
	public void CalcCheerLevel() {
		MatchMain mmain = MatchMain.GetInst();

		//HP
		if( ((mmain.matchTime.sec + 1) % 20) == 0 ){		//20秒間はHPレベルの変動はなし
			float allHP = 0.0f;
			for( int cid = 0;cid < 8;cid++ ){
				Player pobj = PlayerMan.GetInst().GetPlObj(cid);
				// Only present, awake players with hasRight count toward the health total.
				if( ! pobj ) continue;
				if( pobj.isSleep ) continue;
				if( ! pobj.hasRight ) continue;
				allHP += ( pobj.HP*2 + pobj.SP ) / 3;	//HPをSPの2倍の重み付けで考える
			}
			//体力と歓声レベルの対応
			CheerLevel_HP = CheerHpTbl[ MatchMisc.GetHealth(allHP) ];
		}
		CheerLevel_Total = CheerLevel_Base + CheerLevel_HP;

		/* リング外の選手が2人以上いる場合+1 */
		int plnum = 0;
		for( int cid = 0;cid < 8;cid++ ){
			Player pobj = PlayerMan.GetInst().GetPlObj(cid);
			if( ! pobj ) continue;
			if( pobj.isSleep ) continue;
			// Two or more awake players in these out-of-ring zones add 1, counted once.
			if( pobj.Zone == ZoneEnum.OutOfRing
			 || pobj.Zone == ZoneEnum.HorizontalRunway
			 || pobj.Zone == ZoneEnum.SlopeRunway
			 || pobj.Zone == ZoneEnum.Stage ) {
				plnum ++;
				if( plnum >= 2 ) {
					CheerLevel_Total++;
					break;
				}
			}
		}
		/* 乱入中の選手がいる場合+1 */
		for( int cid = 0;cid < 8;cid++ ){
			Player pobj = PlayerMan.GetInst().GetPlObj(cid);
			if( ! pobj ) continue;
			if( pobj.isSleep ) continue;
			if( pobj.isSallying ) {
				CheerLevel_Total++;
				break;
			}
		}
		// Example: base 3 plus HP level 2 plus one bonus gives 6, which is clamped to 4.
		if( CheerLevel_Total < -4 ) CheerLevel_Total = -4; 
		if( CheerLevel_Total > 4 ) CheerLevel_Total = 4; 
	}

	/*--------------------------------------------------------
	 * 観客を更新する 
	 *--------------------------------------------------------*/
	public void UpdateAudience() {
		CalcCheerLevel();
	}

	/*--------------------------------------------------------
	 * 定数
	 *--------------------------------------------------------*/
	static int[] CheerHpTbl = new int[]{	//体力レベルと歓声レベルの対応
			4,		//[体力]	15-12
			3,		//			11-10
			3,		//			 9-8
			2,		//			 7-6
			2,		//			 5-4
			2,		//			 3
			1,		//			 2
			1,		//			 1.5
			1,		//			 1.3
			0,		//			 1.1
			0,		//			 1.05
			0,		//			 best16
			0,		//			 best8
			0,		//			 best4
			0,		//			 best2
			0,		//			 Final
	};
}
