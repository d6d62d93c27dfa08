/*
 * Decides and records achievement unlocks by pairing each AchievementEnum value with a predicate
 * method in a delegate table built in Awake. Callers pass one kind to CheckUnlock on the instance
 * held in inst. It skips kinds already flagged in SaveData, runs that kind's predicate, and on
 * success sets the flag, then retests the all-achievements condition and saves. The predicates
 * read three shared sources: the current MatchSetting from GlobalWork, the persistent SaveData
 * (match count, mission ranks, edited wrestlers, unlock flags), and MatchEvaluation's results or
 * score for the match just played. Awake must run before any CheckUnlock call, because the table
 * only exists after it.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	public delegate bool CheckUnlockFunc();

	// ============================
	//  staticメンバ
	// ============================

	public static AchievementManager inst;

	/// <summary>
	/// Indexed by (int)AchievementEnum and sized to Num, so CheckUnlock can dispatch a kind with
	/// one array lookup instead of a switch.
	/// </summary>
	private CheckUnlockFunc[] CheckUnlockFuncTbl;

	void Awake(){
		// Other scripts reach this component through inst; if a second AchievementManager runs
		// Awake, it replaces the first.
		inst = this;//インスタンス作成

		// Every AchievementEnum value below Num needs an entry here, or CheckUnlock will call a
		// null delegate for it.
		CheckUnlockFuncTbl = new CheckUnlockFunc[(int)AchievementEnum.Num];
		CheckUnlockFuncTbl [(int)AchievementEnum.FirstWin] = CheckUnlock_FirstWin;
		CheckUnlockFuncTbl [(int)AchievementEnum.OneNightMatchDebut] = CheckUnlock_OneNightMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.TournamentDebut] = CheckUnlock_TournamentDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.LeagueDebut] = CheckUnlock_LeagueDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.BattleRoyalDebut] = CheckUnlock_BattleRoyalDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.OnlineDebut] = CheckUnlock_OnlineDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.NormalMatchDebut] = CheckUnlock_NormalMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.CageMatchDebut] = CheckUnlock_CageMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.BarbedWireMatchDebut] = CheckUnlock_BarbedWireMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.LandmineMatchDebut] = CheckUnlock_LandmineMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.SWAMatchDebut] = CheckUnlock_SWAMatchDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.GruesomeDebut] = CheckUnlock_GruesomeDebut;
		CheckUnlockFuncTbl [(int)AchievementEnum.FirstChampion] = CheckUnlock_FirstChampion;
		CheckUnlockFuncTbl [(int)AchievementEnum.FirstWrestlerEdit] = CheckUnlock_FirstWrestlerEdit;
		CheckUnlockFuncTbl [(int)AchievementEnum.TutorialClear] = CheckUnlock_TutorialClear;
		CheckUnlockFuncTbl [(int)AchievementEnum.Played10Matches] = CheckUnlock_Played10Matches;
		CheckUnlockFuncTbl [(int)AchievementEnum.Played50Matches] = CheckUnlock_Played50Matches;
		CheckUnlockFuncTbl [(int)AchievementEnum.Played100Matches] = CheckUnlock_Played100Matches;
		CheckUnlockFuncTbl [(int)AchievementEnum.Played500Matches] = CheckUnlock_Played500Matches;
		CheckUnlockFuncTbl [(int)AchievementEnum.Played1000Matches] = CheckUnlock_Played1000Matches;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_LessThan58] = CheckUnlock_AchievedEvaluation_LessThan58;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_GreaterThan60] = CheckUnlock_AchievedEvaluation_GreaterThan60;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_GreaterThan70] = CheckUnlock_AchievedEvaluation_GreaterThan70;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_GreaterThan80] = CheckUnlock_AchievedEvaluation_GreaterThan80;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_GreaterThan90] = CheckUnlock_AchievedEvaluation_GreaterThan90;
		CheckUnlockFuncTbl [(int)AchievementEnum.AchievedEvaluation_100] = CheckUnlock_AchievedEvaluation_100;
		CheckUnlockFuncTbl [(int)AchievementEnum.ClearedHalfOfMissions] = CheckUnlock_ClearedHalfOfMissions;
		CheckUnlockFuncTbl [(int)AchievementEnum.MissionComplete] = CheckUnlock_MissionComplete;
		CheckUnlockFuncTbl [(int)AchievementEnum.MissionMaster] = CheckUnlock_MissionMaster;
		CheckUnlockFuncTbl [(int)AchievementEnum.EditMaster] = CheckUnlock_EditMaster;
		CheckUnlockFuncTbl [(int)AchievementEnum.EditGod] = CheckUnlock_EditGod;
		CheckUnlockFuncTbl [(int)AchievementEnum.FiProMaster] = CheckUnlock_FiProMaster;
	}

	/*
		アチーブメントの達成状態をチェックし、条件が整っていたらアンロックします
	*/
	public void CheckUnlock( AchievementEnum kind ){

		// SaveData holds both the unlock flags and the data most predicates read.
		var save = SaveData.GetInst();

		// An already unlocked kind returns before its predicate runs, so nothing is re-evaluated
		// and no save is written.
		if (save.achievementUnlocked[(int)kind]) {
			return;//すでにアンロック済みだった
		}

		// Only the requested kind's predicate is evaluated. If it returns false, nothing changes
		// and nothing is saved.
		if (CheckUnlockFuncTbl[(int)kind]()) {

			//アチーブメントのアンロック
			Unlock( kind );

			// フルコンプが目的ではないので、ファイプロ博士確認で詰まらないように全コンプの次はファイプロ博士の結果を反映させておく
			if (!save.achievementUnlocked [(int)AchievementEnum.FiProMaster] && CheckUnlock_FiProMaster()) {
				// This runs after Unlock, so the flag just set counts toward the full set. If kind
				// was the last missing achievement, CheckUnlock_FiProMaster now sees every other
				// flag true.
				Unlock (AchievementEnum.FiProMaster);
			}

			// The save file is written only on a successful unlock, covering both the requested
			// kind and FiProMaster in one write.
			save.Save();//セーブファイルの更新
		}
	}

	/// <summary>
	/// Sets the in-memory flag only; it reaches disk through the Save call in CheckUnlock.
	/// </summary>
	void Unlock( AchievementEnum kind ){

		var save = SaveData.GetInst();

		save.achievementUnlocked[(int)kind] = true;
	}

	/// <summary>
	/// Passes when any fighter controlled from this machine finished as Winner or Winner_Partner,
	/// so a tag win by a partner also counts.
	/// </summary>
	bool CheckUnlock_FirstWin(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		// Maps online player id to the fighter index it controls: id 0 to fighter 0, id 1 to 4, id
		// 2 to 1, id 3 to 5.
		int[] target_fighter_no = new int[]{0,4,1,5,-1,-1,-1,-1};//各人数分支配権あるファイター番号を配列

		if (GlobalParam.flg_IsOnline) {

			// オンラインの時は、自分の支配権があるファイターが(僚機含め)勝利かどうかを判定する
			for( int i=0; i<Network.instance.m_MaxPlayerNum; ++i ){
				// Only the local player's id is tested, so other players' wins never unlock this
				// on this machine.
				if( i==Network.instance.preservedPlayerId ){
					//自分であれば達成条件の判定を行う
					int target_plidx = target_fighter_no[i];
					bool flg = MatchEvaluation.GetInst().PlResult[target_plidx].resultPosition == ResultPosition.Winner ||
						MatchEvaluation.GetInst().PlResult[target_plidx].resultPosition == ResultPosition.Winner_Partner ;
					if( flg ){
						return true;
					}
				}
			}
		} else {

			// Offline, a slot counts only if it has an entry and an assigned pad, which leaves out
			// computer-controlled fighters.
			for (int i = 0; i < Const.PlayerMax; i++) {
				var plinfo = mset.matchWrestlerInfo [i];		//プレイヤー情報

				//エントリーが存在せず、コントローラが誰も登録していない場合はCOMだから無理
				if (!plinfo.entry) {
					continue;
				}

				//このファイターを誰も操作していないからダメ
				if (plinfo.assignedPad == PadPort.Num) {
					// PadPort.Num marks a slot with no pad assigned.
					continue;
				}

				bool flg =
					MatchEvaluation.GetInst ().PlResult [i].resultPosition == ResultPosition.Winner ||
					MatchEvaluation.GetInst ().PlResult [i].resultPosition == ResultPosition.Winner_Partner;

				if (flg) {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Passes for any match that is not the org mode, not story mode and not a mission. A negative
	/// missionNo means no mission.
	/// </summary>
	bool CheckUnlock_OneNightMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		if (Org_GlobalParam.isPlayOrg) {
			// 機構ではないこと
			return false;
		}

		if (GlobalParam.IsStoryMode ()) {// ストーリーモードはミッションではないこと
			return false;
		}

		if (mset.missionNo >= 0) {//ミッションでないこと
			return false;
		}

		//ここまで一致したのでアンロック！
		return true;
	}

	bool CheckUnlock_TournamentDebut(){
		// Returns true with no test, so calling CheckUnlock for this kind unlocks it whenever it
		// is still locked.
		return true;
	}

	bool CheckUnlock_LeagueDebut(){
		return true;
	}

	bool CheckUnlock_BattleRoyalDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;
		if (mset.BattleRoyalKind != BattleRoyalKindEnum.None) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_OnlineDebut(){
		return true;
	}

	/// <summary>
	/// Fails for exactly the conditions tested by the Cage, BarbedWire, Landmine, Gruesome and SWA
	/// predicates, so one match passes either this one or one of those.
	/// </summary>
	bool CheckUnlock_NormalMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		if (mset.arena == VenueEnum.Cage) { //ケージ
			return false;
		}
		if (mset.arena == VenueEnum.BarbedWire) { //有刺鉄線
			return false;
		}
		if (mset.arena == VenueEnum.LandMine_BarbedWire) { //地雷
			return false;
		}
		if (mset.arena == VenueEnum.LandMine_FluorescentLamp) { //地雷
			return false;
		}
		if (mset.arena == VenueEnum.Dodecagon) { //デスマッチ
			return false;
		}
		if (mset.is10CountKO) { //10かう
			return false;
		}

		return true;
	}

	bool CheckUnlock_CageMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		if (mset.arena == VenueEnum.Cage) { //ケージ
			return true;
		}
		return false;
	}

	bool CheckUnlock_BarbedWireMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		if (mset.arena == VenueEnum.BarbedWire) { //有刺鉄線
			return true;
		}

		return false;
	}

	bool CheckUnlock_LandmineMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		// Both landmine venue variants count as the same achievement.
		if (mset.arena == VenueEnum.LandMine_BarbedWire ||
			mset.arena == VenueEnum.LandMine_FluorescentLamp ){ //地雷
			return true;
		}
		return false;

	}

	bool CheckUnlock_SWAMatchDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		// Depends only on the 10-count KO rule, whatever the arena.
		if (mset.is10CountKO)
		{
			return true;
		}
		return false;
	}

	bool CheckUnlock_GruesomeDebut(){
		var mset = GlobalWork.GetInst ().MatchSetting;

		//デッドマッチなら成功
		if( mset.arena == VenueEnum.Dodecagon ){
			return true;
		}
		return false;
	}

	bool CheckUnlock_FirstChampion(){
		return true;
	}

	bool CheckUnlock_FirstWrestlerEdit(){
		var save = SaveData.GetInst ();

		//編集ワレスラーが１件以上なら成功
		if (save.editWrestlerData.Count >= 1 ) {
			return true;
		}
		return false;

	}

	bool CheckUnlock_TutorialClear(){
		var save = SaveData.GetInst ();

		//チュートリアルがクリアされていなかったら失敗
		if ( save.missionClearRank[0] == MissionClearRank.NotCleared ) {
			return false;
		}
		if ( save.missionClearRank[1] == MissionClearRank.NotCleared ) {
			return false;
		}
		if ( save.missionClearRank[2] == MissionClearRank.NotCleared ) {
			return false;
		}
		if ( save.missionClearRank[3] == MissionClearRank.NotCleared ) {
			return false;
		}
		if ( save.missionClearRank[4] == MissionClearRank.NotCleared ) {
			return false;
		}
		if ( save.missionClearRank[5] == MissionClearRank.NotCleared ) {
			return false;
		}

		return true;
	}


	bool CheckUnlock_Played10Matches(){
		var save = SaveData.GetInst ();

		// Each threshold predicate compares the saved total independently. At matchNum 50, both
		// the 10 and 50 kinds pass, but each still needs its own CheckUnlock call.
		if (save.statistics.matchNum >= 10) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_Played50Matches(){
		var save = SaveData.GetInst ();
		if (save.statistics.matchNum >= 50) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_Played100Matches(){
		var save = SaveData.GetInst ();
		if (save.statistics.matchNum >= 100) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_Played500Matches(){
		var save = SaveData.GetInst ();
		if (save.statistics.matchNum >= 500) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_Played1000Matches(){
		var save = SaveData.GetInst ();
		if (save.statistics.matchNum >= 1000) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_LessThan58(){
		// Each evaluation predicate calls EvaluateMatch again for the current match.
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		// Uses <= 58, so a score of 58 passes. A score of 59 passes none of the evaluation
		// predicates.
		if (score <= 58) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_GreaterThan60(){
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		// Uses >=, so exactly 60 passes; the same holds for 70, 80 and 90 below.
		if (score >= 60) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_GreaterThan70(){
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		if (score >= 70) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_GreaterThan80(){
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		if (score >= 80) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_GreaterThan90(){
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		if (score >= 90) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_AchievedEvaluation_100(){
		int score = MatchEvaluation.GetInst ().EvaluateMatch ();
		// Uses >=, so any score of 100 or more passes.
		if (score >= 100) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_ClearedHalfOfMissions(){
		var save = SaveData.GetInst ();

		int clearMissionNum = 0;
		// Counts slots 6 to 55, which is 50 missions excluding the tutorial, so 25 is half.
		for (int i = 6; i < 56; i++) {//チュートリアルは含めない
			if (save.missionClearRank [i] != MissionClearRank.NotCleared) {
				clearMissionNum++;
			}
		}
		if (clearMissionNum >= 25) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_MissionComplete(){
		var save = SaveData.GetInst ();

		// Unlike ClearedHalfOfMissions, this covers all 56 slots including the tutorial. A single
		// NotCleared fails it.
		for (int i = 0; i < 56; i++) {
			if (save.missionClearRank [i] == MissionClearRank.NotCleared) {
				return false;
			}
		}

		return true;
	}

	bool CheckUnlock_MissionMaster(){
		var save = SaveData.GetInst ();

		for (int i = 0; i < 56; i++) {
			// Every slot, tutorial included, must have rank S.
			if (save.missionClearRank [i] != MissionClearRank.S) {
				return false;
			}
		}
		return true;
	}

	bool CheckUnlock_EditMaster(){
		var save = SaveData.GetInst ();

		//編集ワレスラーが10件以上なら成功
		if (save.editWrestlerData.Count >= 10 ) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_EditGod(){
		var save = SaveData.GetInst ();

		//編集ワレスラーが100件以上なら成功
		if (save.editWrestlerData.Count >= 100 ) {
			return true;
		}
		return false;
	}

	bool CheckUnlock_FiProMaster(){
		var save = SaveData.GetInst ();

		// Passes when every kind below Num except FiProMaster itself is unlocked, so its own flag
		// never blocks it.
		for (int i = 0; i < (int)AchievementEnum.Num; i++) {
			if (i == (int)AchievementEnum.FiProMaster) {
				continue; // ファイプロ博士自体の状態はここでの成否に含めない
			}
			if (!save.achievementUnlocked [i]) {
				return false;
			}
		}
		return true;
	} 
}
