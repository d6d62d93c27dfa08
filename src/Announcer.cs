/*
 * Drives match audio cues from per-update polling: spoken announcements (immediate, delayed, or
 * triggered by elapsed match time), venue gong sounds, and a post-match scuffle sound effect.
 * UpdateAnnouncer is the per-update entry point. It counts down the watch-out cooldown and the
 * pending-announcement delay, checks the clock, and once the match ends starts scuffle watching.
 * Scuffle detection compares live per-player skill hit counts from MatchEvaluation against a
 * snapshot held in skillHitCnt. Init must run before a match to clear the timers and the scuffle
 * flag.
 */
using UnityEngine;

public class Announcer : MonoBehaviour {
	/*========================================================
	 * Member 
	 *========================================================*/
	public static Announcer inst;	// 唯一のインスタンスへの参照

	/// <summary>
	/// Cooldown in updates between scuffle sounds; while it is above zero, Watch_Scuffle only
	/// counts it down.
	/// </summary>
	private int scuffleTimer;
	/// <summary>
	/// Countable skill hits needed since the snapshot to play the scuffle sound: 4 the first time
	/// after match end, 1 afterwards.
	/// </summary>
	private int scuffleHitNum;
	/// <summary>
	/// Snapshot of each of the 8 player slots' hit count per skill, filled by PreserveSkillHitCnt.
	/// </summary>
	private int[,] skillHitCnt = new int[8,(int)Player.SkillID.Max];

	/// <summary>
	/// Blocks further watch-out calls; set to 600 and decremented once per UpdateAnnouncer.
	/// </summary>
	private int watchOutTimer;

	/// <summary>
	/// Updates left before announceID plays. Only one pending announcement is held, so a new
	/// request replaces the old one.
	/// </summary>
	private int waitTimer;
	private AnnounceVoiceEnum announceID;

	private bool isWatchingScuffle;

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
		isWatchingScuffle = false;

		watchOutTimer = 0;
		waitTimer = 0;

		scuffleTimer = 0;
		scuffleHitNum = 0;
	}

	/*--------------------------------------------------------
	 * アナウンスを再生 
	 *--------------------------------------------------------*/
	public void PlayAnnounce( AnnounceVoiceEnum vid ) {
		if( Ring.inst.venueSetting.annauncerVoiceType == AnnouncerVoiceTypeEnum.None ){	//「アナウンスなし」ならば実行しない
			return;
		}
		// During fast-forward after the fade has finished, only calls on every 20th match frame
		// get through, so 19 of 20 requests are dropped.
		if( MatchMain.inst.isFastForwardMatch ){	//fastforward
			if( Fade.GetInst().IsFadeFinish() ){
				if( MatchMain.inst.MchFrameCnt % 20 != 0 ){
					return;
				}
			}
		}

		Menu_SoundManager.Play_AnnouncerVoice( vid, 1.0f );
	}

	/*--------------------------------------------------------
	 * ゴングを再生 
	 *--------------------------------------------------------*/
	public void PlayGong_MatchStart() {
		if( ! MatchSEPlayer.inst ){
			return;
		}

		VenueSetting vsetting = Ring.inst.venueSetting;
		// A zero gong value in the venue setting skips the sound; the same rule applies to the end
		// and eliminated gongs below.
		if( vsetting.se_StartGong == (MatchSEEnum)0 ){
			return;
		}
		MatchSEPlayer.inst.PlayMatchSE( vsetting.se_StartGong );
	}
	public void PlayGong_MatchEnd() {
		if( ! MatchSEPlayer.inst ){
			return;
		}

		VenueSetting vsetting = Ring.inst.venueSetting;
		if( vsetting.se_EndGong == (MatchSEEnum)0 ){
			return;
		}
		MatchSEPlayer.inst.PlayMatchSE( vsetting.se_EndGong );
	}
	public void PlayGong_Eliminated() {
		if( ! MatchSEPlayer.inst ){
			return;
		}

		VenueSetting vsetting = Ring.inst.venueSetting;
		if( vsetting.se_EliminatedGong == (MatchSEEnum)0 ){
			return;
		}
		MatchSEPlayer.inst.PlayMatchSE( vsetting.se_EliminatedGong );
	}

	/*--------------------------------------------------------
	 * アナウンスを予約する 
	 *--------------------------------------------------------*/
	public void ReqAnnounce( AnnounceVoiceEnum aid, int wt = 0 ) {
		announceID = aid;
		waitTimer = wt;

		// A zero or negative wait plays at once; otherwise UpdateAnnouncer plays it when the
		// countdown reaches zero.
		if( waitTimer <= 0 ) {
			PlayAnnounce( announceID );
		}
	}
	static AnnounceVoiceEnum[] watchout_tbl = new AnnounceVoiceEnum[]{ 
		AnnounceVoiceEnum.WatchOut_1,
		AnnounceVoiceEnum.WatchOut_2,
		AnnounceVoiceEnum.WatchOut_3,
	}; 
	public void PlayAnnounce_WatchOut() {
		if( watchOutTimer > 0 ){ 
			return; 
		} 

		// Picks one of the three watch-out lines via MatchRandom and plays it 50 updates later,
		// overwriting any pending ReqAnnounce.
		announceID = watchout_tbl[ MatchRandom.Range( 0, 3 ) ];

		waitTimer = 50;
		watchOutTimer = 10 * 60; 
	}
	/*--------------------------------------------------------
	* リング外の人数をアナウンスする
	*--------------------------------------------------------*/
	public void PlayAnnounce_OutOfRingCount( int cnt )
	{
		// Counts 1 to 20 map onto consecutive enum values from OutOfRing_01, e.g. cnt 3 gives
		// OutOfRing_01 + 2; any other count is ignored.
		if( cnt <= 0 || cnt > 20 ) return;
		PlayAnnounce( AnnounceVoiceEnum.OutOfRing_01 + cnt - 1 );
	}

	/*--------------------------------------------------------
	 * 試合の経過時間
	 *--------------------------------------------------------*/
	public void Watch_TimePassed() {
		MatchSetting msetting = GlobalWork.inst.MatchSetting;
		if( msetting.isDisableTimeCount ){	//アトラクションモード
			return;
		}
		if( ! MatchMain.inst.isTimeCounting ){	//時間停止中
			return;
		}
		if( MatchMain.inst.isMatchEnd ){	//終了!
			return;
		}
		if( MatchMain.inst.isTimeUp ) {	//時間切れ
			return;
		}
		// Calls only fire on frame 0 of a second, so each plays once rather than on every frame of
		// that second.
		if( MatchMain.inst.matchTime.frm >= 99 ) {
			return;
		}
		if( msetting.RoundNum != 0 ){	//ラウンド制は通過を読み上げない
			return;
		}

		AnnounceVoiceEnum aid = AnnounceVoiceEnum.Invalid;

		if( MatchMain.inst.matchTime.frm == 0 ) {
			// Time counts up, so the last minute is min == MatchTime-1. In a 10-minute match, 9:30
			// gives the 30-seconds-left call and 9:50 the 10-seconds-left call.
			if( MatchMain.inst.matchTime.min == msetting.MatchTime-1 ){	//試合時間と終わり１分前が一致
				if( MatchMain.inst.matchTime.sec == 30 ){
					aid = AnnounceVoiceEnum.REMAIN30S;
				}
				if( MatchMain.inst.matchTime.sec == 50 ){
					aid = AnnounceVoiceEnum.REMAIN10S;
				}
			}

			if( MatchMain.inst.matchTime.sec == 0 ){	//XX分を通過
				switch( MatchMain.inst.matchTime.min ) {
				// A passed-minute call is skipped when that minute equals the match length, since
				// the match ends there.
				case  5: if( msetting.MatchTime !=  5 ){ aid = AnnounceVoiceEnum.PASSED05M; } break;
				case 10: if( msetting.MatchTime != 10 ){ aid = AnnounceVoiceEnum.PASSED10M; } break;
				case 20: if( msetting.MatchTime != 20 ){ aid = AnnounceVoiceEnum.PASSED20M; } break;
				case 30: if( msetting.MatchTime != 30 ){ aid = AnnounceVoiceEnum.PASSED30M; } break;
				case 60: if( msetting.MatchTime != 60 ){ aid = AnnounceVoiceEnum.PASSED60M; } break;
				}
				// Overrides any passed-minute call: with MatchTime 6, at 5:00 PASSED05M is chosen
				// first and then replaced by REMAIN60S.
				if( MatchMain.inst.matchTime.min == msetting.MatchTime-1 ){	//試合時間と終わり１分前が一致
					aid = AnnounceVoiceEnum.REMAIN60S;
				}
			}
		}

		if( aid != AnnounceVoiceEnum.Invalid ){
			PlayAnnounce( aid );
		}
	}

	/*--------------------------------------------------------
	 * 試合終了時のスキル回数記憶
	 *--------------------------------------------------------*/
	public void PreserveSkillHitCnt() {
		// Copies the current hit counts into the snapshot, so GetSkillHitNum measures hits from
		// this point on.
		for( int cid = 0;cid < 8;cid++ ){
			for( Player.SkillID id = 0;id < Player.SkillID.Max;id++ ){
				skillHitCnt[cid,(int)id] = MatchEvaluation.inst.PlResult[cid].skillHitCnt[(int)id];
			}
		}
	}

	/*--------------------------------------------------------
	 * 前後のスキル回数の差分
	 *--------------------------------------------------------*/
	public int GetSkillHitNum() {
		int sum = 0;
		for( int cid = 0;cid < 8;cid++ ){
			for( Player.SkillID id = 0;id < Player.SkillID.Max;id++ ){
				// These skills are left out of the scuffle count.
				if( id == Player.SkillID.Golden_Net || 
					id == Player.SkillID.Hell_Flame || 
					id == Player.SkillID.Hell_Flame_Kick || 
					id == Player.SkillID.Hell_Flame_2 || 
					id == Player.SkillID.Final_Hell_Flame ||
					id == Player.SkillID.Final_Atomic_Heat ){
					continue;
				}
				int cnt0 = skillHitCnt[cid,(int)id];
				int cnt1 = MatchEvaluation.inst.PlResult[cid].skillHitCnt[(int)id];
				// Only increases are added; a count lower than its snapshot contributes nothing.
				if( cnt1 > cnt0 ){
					sum += cnt1 - cnt0;
				}
			}
		}
		return sum;
	}

	/*--------------------------------------------------------
	 * 勝利ポーズ時の乱闘を監視する
	 *--------------------------------------------------------*/
	public void Watch_Scuffle()
	{
		// While cooling down, the method returns until the timer hits zero. On that update it
		// takes a fresh snapshot and falls through to the check, which then sees zero new hits.
		if( scuffleTimer > 0 ){
			scuffleTimer--;
			if( scuffleTimer <= 0 ){
				PreserveSkillHitCnt();
			}else{
				return;
			}
		}
		if( ! MatchSEPlayer.inst ){
			return;
		}

		VenueSetting vsetting = Ring.inst.venueSetting;

		int skillHitNum = GetSkillHitNum();
		// Example: after match end the threshold is 4, so four countable hits trigger the sound.
		// After the 600-update cooldown, a single new hit triggers it again.
		if( skillHitNum >= scuffleHitNum ){
			if( (int)vsetting.se_Scuffle != 0 ){
				MatchSEPlayer.inst.PlayMatchSE( vsetting.se_Scuffle );
			}
			scuffleHitNum = 1;
			scuffleTimer = 10 * 60;
		}
	}

	/*--------------------------------------------------------
	 * アナウンサーを更新する 
	 *--------------------------------------------------------*/
	public void UpdateAnnouncer() {
		if( watchOutTimer > 0 ){ 
			watchOutTimer--; 
		} 

		// 待機してからアナウンスを再生する
		if( waitTimer > 0 ) {
			waitTimer--;

			if( waitTimer <= 0 ) {
				PlayAnnounce( announceID );
			}
		}

		Watch_TimePassed();

		// Entered once per match: the snapshot taken at match end is the baseline, and
		// isWatchingScuffle stays true until Init clears it.
		if( ! isWatchingScuffle && MatchMain.inst.isMatchEnd ){
			PreserveSkillHitCnt();
			scuffleHitNum = 4;
			isWatchingScuffle = true;
		}
		if( isWatchingScuffle ){
			Watch_Scuffle();
		}
	}
}
