/*
 * Prepares global settings and the shared managers in Awake: it logs a failed SteamManager start,
 * keeps the screen awake, caps frame rate, initialises the layer manager, then makes sure each
 * manager exists. Each manager is either added as a component to this object or instantiated from
 * a prefab, but only when its own check reports it absent. Running this Awake again, for instance
 * when another copy appears after a scene change, therefore adds nothing already present. The
 * save-progress load table is built last, after all managers have been set up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Rewired;

/// <summary>
/// シーンが切り替わっても破棄しない物
/// </summary>
public class ResidentObj : MonoBehaviour {

	/// <summary>
	/// Static, so it survives while the process runs. The Rewired input manager prefab is therefore
	/// instantiated at most once, however many times Awake runs.
	/// </summary>
	static bool rewiredInputManagerCreated = false;

	public GameObject Prefab_Fade;
	public GameObject Prefab_RewiredInputManager;
	public GameObject Prefab_RewiredInputManagerEN;

	void Awake() {
		if (!SteamManager.Initialized) {
			// Only logs the failure. Setup carries on either way.
			Debug.LogError("Failed to initialize SteamManager.");
		}

		// ゲーム中のスクリーンセーバー無効
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// FPSを60に設定
		Application.targetFrameRate = 60;

		//	レイヤマネージャ初期化
		LayerMan.Init( );

		//	Rewiredコンポーネント追加
		if( rewiredInputManagerCreated == false ){
			Instantiate( Prefab_RewiredInputManager );
			rewiredInputManagerCreated = true;
		}

		//	ゲームパッドマネージャ
		if( GamePadMan.initialized == false ){
			// Components are added by type name through System.Type.GetType, so the string must
			// match the class name exactly.
			gameObject.AddComponent( System.Type.GetType( "GamePadMan" ) );
		}

		//	マウス移動チェッカー
		if( MouseMoveChecker.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "MouseMoveChecker" ) );
		}

		// フェードの作成
		if( Fade.GetInst( ) == false ){
			// The fade and the content-author canvas are prefab instances, separate objects rather
			// than components on this object.
			Instantiate( Prefab_Fade );
		}

		//	（自動セーブデータの）グローバル変数制御を追加
		if( GlobalWork.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "GlobalWork" ) );
		}

		//	スキル情報参照用スクリプト追加
		if( SkillInfoManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "SkillInfoManager" ) );
		}

		//	フォームデータ参照システム
		if( FormDataMan.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "FormDataMan" ) );
		}

		//	スキルデータ参照システム
		if( SkillDataMan.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "SkillDataMan" ) );
		}

		//	パーツ1データ参照システム
		if( PartsInfoManager.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "PartsInfoManager" ) );
		}

		//	タイトルグループデータマネージャ
		if( GroupDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "GroupDataManager" ) );
		}

		//	団体データ参照用
		if( OrganizationDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "OrganizationDataManager" ) );
		}

		//	プリセットレスラーデータ
		if( PresetWrestlerDataMan.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "PresetWrestlerDataMan" ) );
		}

		//	レフェリーデータ
		if( RefereeDataManager.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "RefereeDataManager" ));
		}

		//	プリセットベルトデータ
		if( PresetBeltDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "PresetBeltDataManager" ) );
		}

		//	プリセットリングデータ
		if( PresetRingDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "PresetRingDataManager" ) );
		}

		//	セーブデータ
		if( SaveData.GetInst( ) == false ) {
			gameObject.AddComponent( System.Type.GetType( "SaveData" ) );
		}

		//	プリセットコスチュームデータ
		if( PresetCostumeDataMan.GetInst() == false ){
			gameObject.AddComponent( System.Type.GetType("PresetCostumeDataMan"));
		}

		//	ミッション管理
		if( MissionManager.GetInst( ) == false ) {
			gameObject.AddComponent( System.Type.GetType( "MissionManager" ) );
		}

		//	カットシーン用スクリプト管理
		if( CutSceneScriptManager.GetInst( ) == false ) {
			gameObject.AddComponent( System.Type.GetType( "CutSceneScriptManager" ) );
		}

		//	試合評価システム
		if( MatchEvaluation.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "MatchEvaluation" ) );
		}

		//	試合評価データ
		if( MatchEvaluationData.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "MatchEvaluationData" ) );
		}

		//	実績システム
		if( AchievementManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "AchievementManager" ) );
		}
		if( SteamAchievement.GetInst( ) == false ){
			gameObject.AddComponent( System.Type.GetType( "SteamAchievement" ) );
		}

		//	COMレベルデータ参照用（COMのみ）
		if( COMLevelDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "COMLevelDataManager" ) );
		}

		//	レスラー血痕テクスチャ生成器
		if( BloodTexMan.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "BloodTexMan" ) );
		}

		//	レスラーテクスチャ合成器
		if( TextureSynthesizer.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "TextureSynthesizer" ) );
		}

		//	レスラーテクスチャキャッシュ
		if( WrestlerTexCache.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "WrestlerTexCache" ) );
		}

		//	ストーリー試合データマネージャ
		if(StoryMatchSettingManager.inst == false){
			gameObject.AddComponent( System.Type.GetType( "StoryMatchSettingManager" ) );
		}

		//	ストーリーブランチポイントデータマネージャー
		if(StoryBranchPtsDataManager.inst == false){
			gameObject.AddComponent( System.Type.GetType( "StoryBranchPtsDataManager" ) );
		}

		//	レスラーボイスデータ
		if( WrestlerVoiceInfoManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "WrestlerVoiceInfoManager" ) );
		}

		//	テーマ曲データ
		if( ThemeMusicInfoManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "ThemeMusicInfoManager" ) );
		}

		//	国リストマネージャ
		if( CountryDataManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "CountryDataManager" ) );
		}

		//	コンテンツ制作者表示用
		if( DispContentAuthor.inst == false ){
			GameObject prefab;
			// Loaded from Resources at this path and instantiated only when DispContentAuthor.inst
			// reports no instance.
			prefab = Resources.Load( "Interface/Prefab/Canvas_DispContentAuthor", typeof( GameObject ) ) as GameObject;
			Instantiate( prefab );
		}

		//	セーブファイルリスト管理
		if( FP_SaveFileListManager.inst == false ){
			gameObject.AddComponent( System.Type.GetType( "FP_SaveFileListManager" ) );
		}

		// Called after every manager above has been added.
		FP_ProgressData_Load.InitLoadFuncTbl( );
	}
}
