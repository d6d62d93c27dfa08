/*
 * Runs the online lobby screen as a state machine that advances one step per frame. A two-column
 * button menu picks whether to make or search for a room and which match mode to play. Update then
 * moves Seq through creating or joining a lobby, waiting for members and for every member's ready
 * state, and connecting to the game server before loading the battle scene. Network requests are
 * issued once and then polled through IsWaiting and IsResult. Any failure or timeout erases the
 * room display and returns Seq to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Menu_Online_Lobby : MonoBehaviour
{
	/// <summary>
	/// Per-slot record for the other room members. wrestler_no of -1 marks an empty slot, as set by
	/// OnlineUser_Init.
	/// </summary>
	struct ONLINE_USER
	{
		public bool flg_use;
		public int wrestler_no;
	}
	
	/// <summary>
	/// Control owners. Set_Wrestler casts these to MenuPadKind. Update_WrestlerModel also compares
	/// wrestler numbers against WRESTLER_CTRL_NOTHING (-1) to skip empty entries.
	/// </summary>
	const int WRESTLER_CTRL_COM = 0;
	const int WRESTLER_CTRL_1P = 1;
	const int WRESTLER_CTRL_2P = 2;
	const int WRESTLER_CTRL_3P = 3;
	const int WRESTLER_CTRL_4P = 4;
	const int WRESTLER_CTRL_NOTHING = -1;
	
	//--- ゲーム側へ送る情報　
	ONLINE_USER[] Online_User = new ONLINE_USER[ 4 ];

	/// <summary>
	/// Lobby capacity passed to CreateLobby. Update's menu step sets it from the match mode before
	/// a room is made or searched.
	/// </summary>
	int maxMember = 2;
	/// <summary>
	/// True once this player has created a room (SEQ_ROOM_MAKE + 5). Cleared at Seq 0 and in the
	/// room-make cleanup. Set_RandomWrestler and Match_Wrestler_Setting branch on it.
	/// </summary>
	bool flg_MakeRoom;
	
	const float TIMEOUT_TIME = 1.0f;				/// タイムアウト設定（秒）
	bool flg_TimeOut;
	
	/// <summary>
	/// Set when the cancel item is confirmed at menu depth 0. The menu step of Update then jumps to
	/// SEQ_EXIT_LOBBY.
	/// </summary>
	bool	flg_Exit;
	
	/// <summary>
	/// Current state of the Update switch. Each phase has a base value, sub-steps at base + 1, + 2
	/// and so on, and a cleanup step at base + 50. The gaps keep phases apart: SEQ_ROOM_MAKE + 50 =
	/// 150 stays below SEQ_ROOM_SEARCH = 200.
	/// </summary>
	int Seq;
	int PreSeq;
	/// <summary>
	/// Shared timer. In Seq 1 it counts up to 0.5 s. In SEQ_MATCH_READY it counts down to zero
	/// after every member is ready.
	/// </summary>
	float Delay;
	/// <summary>
	/// Counts up. The limit is 10 s in SEQ_MATCH_READY and 90 s while waiting for the game-server
	/// connection.
	/// </summary>
	float TimeOut;
	/// <summary>
	/// Countdown that must reach zero before SEQ_MATCH_START + 3 starts connection attempts. It is
	/// set to 0 on both entry paths, so attempts begin at once.
	/// </summary>
	float SessionDelay;
	
	const int SEQ_EXIT_LOBBY = 50;
	const int SEQ_ROOM_MAKE = 100;
	const int SEQ_ROOM_SEARCH = 200;
	const int SEQ_MATCH_READY = 500;
	const int SEQ_MATCH_START = 1000;
	
	const int SEQ_CANCEL = 50;
	
	Ngui_Lib ngui;

	//====	パーツ生成用	====//
	const int DEPTH_MAX = 8;
	GameObject	prefab_Button;

	/// <summary>
	/// One button row per menu depth, up to DEPTH_MAX rows. GenerateButton fills a row and
	/// DeleteButton destroys it.
	/// </summary>
	GameObject[][]	Obj_Button_List;
	
	/// <summary>
	/// Index of the highlighted button in the row at Button_Depth. Update_Cursor wraps it at both
	/// ends.
	/// </summary>
	int 	Select_Cursor;

	GameObject Obj_Parent_Plane;

	/// <summary>
	/// In each label list the last entry is the cancel item. Next_Button treats the last index as
	/// "go back" rather than as a choice.
	/// </summary>
	string[]	Label_Name_Depth1 = new string[]{
									"部屋を作成", 
									"部屋を検索", 
									"キャンセル"
									};
	string[]	Label_Name_Depth2 = new string[]{
									"SINGLE 1o1", 
									"SINGLE CoC", 
									"BR 1o1o1", 
									"BR 1o1oC", 
									"キャンセル"
									};
	string[]	Label_Name_Depth3 = new string[]{
									"セメント", 
									"プロレス", 
									"キャンセル"
									};
	/// <summary>
	/// Number of live buttons per depth. DeleteButton resets it to 0, so Update_Button and
	/// DeleteButton loop over nothing for that depth.
	/// </summary>
	int[]		Button_Size = new int[ 4 ];
	/// <summary>
	/// Confirmed choice per depth. Back_Button and Erase_RoomMode restore the cursor from it, and
	/// Next_Button turns it into room settings.
	/// </summary>
	int[]		Button_Select = new int[ 4 ];
	
	/// <summary>
	/// Current menu column. GenerateButton also uses it for the column's x offset, at 300 units per
	/// depth.
	/// </summary>
	int 	Button_Depth;
	/// <summary>
	/// Moves a generated column's first button down by 40 units per step.
	/// </summary>
	int 	Menu_SelectHeight;

	//--- ダイアログ　
	GameObject	Obj_DialogOk;
	Dialog_OK	script_DialogOK;
	/// <summary>
	/// True while the waiting dialog from Wakeup_DialogOk exists. Check_DialogOk returns false at
	/// once when it is false.
	/// </summary>
	bool		flg_Dialog_Ok;
	/// <summary>
	/// When true, closing the waiting dialog sets flg_IsCancel. The room flows then go to their +
	/// 50 cleanup instead of back to the start of their phase.
	/// </summary>
	bool		flg_Observe_TimeOut;
	bool		flg_IsCancel;

	GameObject	Obj_DialogCommon;
	Dialog_OK	script_DialogCommon;
	bool		flg_Dialog_Common;

	GameObject	Dialog_InputDialog;
	bool		flg_DialogInput;
	Dialog_InputText	script_InputDialog;
	bool		flg_DialogInput_Cancel;
	
	/// <summary>
	/// Requested visibility of the spinning load icon. Set_Indicater only records the request, and
	/// Update_Indicater applies it each frame.
	/// </summary>
	bool		flg_Indicater;
	
	//--- ロードアイコン用　
	GameObject	Obj_Indicater;
	float		Indicater_angle;
	float		Indicater_time;
	
	/// <summary>
	/// Time accumulated across calls to My_Wresler_Select. That method reports completion once this
	/// passes 0.1 s.
	/// </summary>
	float		select_delay;
	
	GameObject	Obj_Select_WrestlerRect;
	/// <summary>
	/// Three opponent panels and two player panels. Disp_RoomMode turns on only the ones the match
	/// mode needs.
	/// </summary>
	GameObject[] Obj_RoomRect_Opponent;
	GameObject[] Obj_RoomRect_Player;
	
	GameObject	Obj_MatchModeLabel;
	
	WrestlerDraw script_WrestlerDraw;
	/// <summary>
	/// One-shot request. Update_WrestlerModel rebuilds the lobby wrestler models once and then
	/// clears it.
	/// </summary>
	bool flg_Update_WrestlerModel;
	
	//--------------------------------
	//--- ロビー初期化　
	//--------------------------------
	private void OnlineUser_Init()
	{
		/// ルーム内メンバー初期化
		for (int i = 0; i < 4; ++i) {
			// Marks all four member slots free before a new room is made or searched.
			Online_User[ i ].flg_use = false;
			Online_User[ i ].wrestler_no = -1;
		}
	}
	
	/// <summary>
	/// Awake_Object has to run first because Recover_Button needs prefab_Button and
	/// Obj_Button_List. When flg_Online_Start shows a return from a match, the menu is rebuilt from
	/// the saved room settings and the network left over from the match is destroyed. Otherwise the
	/// room and match globals are reset.
	/// </summary>
	void Awake()
	{
		Awake_Object();
		if ( GlobalParam.flg_Online_Start ) {
			Recover_Button();
			MonoSingleton<Network>.instance.Destroy_Network();
		}
		else {
			GlobalParam.Online_RoomInitalize();
			GlobalParam.OnlineMatch_Init();
		}
	}
	
	void Start ()
	{
		// The flag is cleared here, after Awake has already read it. GenerateButton runs only on a
		// fresh entry because Recover_Button has already built the columns.
		if ( GlobalParam.flg_Online_Start ) {
			GlobalParam.flg_Online_Start = false;
			GlobalParam.flg_IsOnline = false;
		}
		else {
			GenerateButton();
		}
		// Update stays off until MenuStartAsync sees the fade finish, so no input or sequence step
		// runs during the fade.
		enabled = false;
		
		StartCoroutine( MenuStartAsync() );
	}

	
	/// <summary>
	/// Starts a fade-in and polls once per frame until it finishes, then re-enables the component
	/// so Update begins running.
	/// </summary>
	IEnumerator MenuStartAsync()
	{
		//---	フェード開始	---//
		Fade.GetInst().FadeIn(15, 0);
		
		while( !Fade.GetInst().IsFadeFinish() )
		{
			//---	フェード終わるまで待ち	---//
			yield return null;
		}
		
		// コルーチン終了したらステート変更許可
		enabled = true;

	}
	
	//--------------------------------
	//--- エラーダイアログ表示用　
	//--------------------------------
	void StartMessageDialog(string text)
	{
		//---	エラーダイアログ表示	---//
		if( script_DialogOK != null ){
			// Reuses the open dialog when there is one, changing only its texts. Otherwise it
			// creates a new one.
			script_DialogOK.Set_Label(text);
			script_DialogOK.Set_ButtonLabel("閉じる");
		}
		else {
			//---	通常ダイアログを設定	---//
			StartDialog(text, "閉じる");
		}
	}

	//--- ダイアログ表示(OK)　
	void StartDialog(string text)
	{
		//---	通常ダイアログを設定	---//
		StartDialog(text, "キャンセル");

		//---	ロードアイコンを設定	---//
		Set_Indicater_Position( new Vector3(186.0f,80.0f,0.0f) );
		// This overload also shows the load icon, positioned beside the dialog.
		Set_Indicater(true);
	}
	
	//--- ダイアログ表示(テキスト指定)　
	void StartDialog(string text, string buttonText)
	{
		//---	通常ダイアログを設定	---//
		Obj_DialogOk = Instantiate(Resources.Load("Interface/Prefab/Dialog_Ok")) as GameObject;
		script_DialogOK = Obj_DialogOk.GetComponent<Dialog_OK>();
		script_DialogOK.Set_Label(text);
		script_DialogOK.Set_ButtonLabel(buttonText);
	}

	//--- エラーダイアログが表示されているかチェック　
	bool IsDialogActive()
	{
		// Returns true while the dialog is open. The first call after it closes destroys it and
		// clears the references as a side effect.
		if( script_DialogOK != null ){
			if( script_DialogOK.flg_Active )
			{
				return true;
			}
			
			Destroy_DialogOk();
		}
		
		return false;
	}
	
	//--------------------------------
	//--- 更新　
	//--------------------------------
	void Update() 
	{
		if ( Seq != PreSeq ) {
			PreSeq = Seq;
		}
		// The load icon and the wrestler models refresh every frame, even while the common dialog
		// below holds the sequence.
		Update_Indicater();
		
		/// レスラー描画
		Update_WrestlerObject();
		
		// While the common dialog is open, the sequence switch does not run at all.
		if ( Check_DialogCommon() ) { return; }

		switch( Seq ) {
		
			//--- ルーム操作　
			case 0:
				// Entry state: clears the timer and flg_MakeRoom, and hides the room panel so only
				// the menu shows.
				Delay = 0.0f;
				Obj_Select_WrestlerRect.SetActive(false);
				
				++Seq;
				flg_MakeRoom = false;
				break;

			case 1:
				// Half-second pause before menu input is read. At 60 fps, Delay passes 0.5 after
				// about 31 frames.
				Delay += Time.deltaTime;
				if ( Delay > 0.5f ) {
					++Seq;
				}
				break;

			case 2:
				// Update_Cursor returns true only when both menu columns have been confirmed or
				// the exit flag has been set.
				if ( Update_Cursor() ) {

					if ( flg_Exit ) {
						Seq = SEQ_EXIT_LOBBY;
					}
					else {

						// Lobby capacity per mode: 4 for BATTLE_ROYAL and BR_1o1o1o1, 2 for every
						// other listed mode.
						switch (GlobalParam.RoomInfomation.MatchMode) {
						case OL_MATCH_MODE.SINGLE:
							maxMember = 2;
							break;
						case OL_MATCH_MODE.TAG:
							maxMember = 2;
							break;
						case OL_MATCH_MODE.BATTLE_ROYAL:
							maxMember = 4;
							break;
							
						case OL_MATCH_MODE.SINGLE_1o1:
							maxMember = 2;
							break;
						case OL_MATCH_MODE.SINGLE_1oC:
							maxMember = 2;
							break;
						case OL_MATCH_MODE.BR_1o1o1o1:
							maxMember = 4;
							break;
						case OL_MATCH_MODE.BR_1o1oCoC:
							maxMember = 2;
							break;
						}

						// RoomMode, written by Next_Button, decides whether this player hosts or
						// searches.
						if (GlobalParam.RoomInfomation.RoomMode == OL_ROOM_MODE.MAKE) {
							Seq = SEQ_ROOM_MAKE;
						}
						if (GlobalParam.RoomInfomation.RoomMode == OL_ROOM_MODE.SEARCH) {
							Seq = SEQ_ROOM_SEARCH;
						}
						
						// Member slots are cleared before the room panels are shown for the chosen
						// mode.
						OnlineUser_Init();
						Disp_RoomMode();
					}
				}
				break;

			case SEQ_EXIT_LOBBY:
				// The network is destroyed before the main menu scene loads.
				MonoSingleton<Network>.instance.Destroy_Network();
				
				SceneManager.LoadScene("Scene_MainMenu");
				
				break;

			//--- ルーム立ち上げ　
			case SEQ_ROOM_MAKE:
				Delay = 0.0f;
				++Seq;
				break;
				
			// Issues the lobby creation request once. The next state polls for its result.
			case SEQ_ROOM_MAKE + 1:
				/// ロビー立ち上げ
				MonoSingleton<Network>.instance.CreateLobby( LobbyType.Public, maxMember );
				
				++Seq;
				break;
				
			case SEQ_ROOM_MAKE + 2:
				// IsWaiting turning false means the request has finished. IsResult then tells
				// success from failure, and failure goes to the room-make cleanup.
				if ( !MonoSingleton<Network>.instance.IsWaiting() ) {
					if ( MonoSingleton<Network>.instance.IsResult() ) {
						MonoSingleton<Network>.instance.SetLobbyData("LOBBY_NAME", "fpw");
						/// 情報
						Disp_MatchInfomation();
						
						++Seq;
					}
					else {
						Seq = SEQ_ROOM_MAKE + 50;
					}
				}
				break;
				
			case SEQ_ROOM_MAKE + 3:
				// The state string is parsed as LobbyMember.eState in SEQ_MATCH_READY. The host
				// starts at "0" and switches to "1" once the room is full.
				MonoSingleton<Network>.instance.SetLobbyMemberData( "user_name", "ホスト" );
				MonoSingleton<Network>.instance.SetLobbyMemberData( "state", "0" );
				
				++Seq;
				break;
				
			case SEQ_ROOM_MAKE + 4:
				// Waits until My_Wresler_Select has passed its 0.1 s delay.
				if ( My_Wresler_Select() ) {
					++Seq;
				}
				break;
				
			case SEQ_ROOM_MAKE + 5:	/// 接続メンバー参加待ち　
				Create_RoomInfomation();
				flg_MakeRoom = true;
				
				++Seq;
				break;
				
			// flg_TimeOut is cleared, and the waiting dialog observes timeouts so that its closing
			// counts as a forced cancel.
			case SEQ_ROOM_MAKE + 6:
				flg_TimeOut = false;
				Wakeup_DialogOk("対戦相手を探しています", true);
				Set_Indicater_Position( new Vector3(176.0f,44.0f,0.0f) );
				Set_Indicater(true);
				
				++Seq;
				break;
				
			case SEQ_ROOM_MAKE + 7:
				// Each frame the dialog is open, counts the filled member slots. For example, with
				// MaxUser 2, the host plus one joined client gives num = 2, so the flow continues.
				// Until then it keeps waiting.
				if ( Check_DialogOk() == true ) {
					/// メンバー揃った　
					Lobby lobby = MonoSingleton<Network>.instance.GetLobbyData();
					if ( lobby != null ) {
						/// 定員満員かチェック　
						int num = 0;
						for ( int i = 0; i < lobby.MaxUser; ++i ) {
							if ( lobby.LobbyMembers[i] != null ) {
								num++;
							}
						}
						// Once full, wrestlers are assigned and Delay is set to 0.5 s for the
						// ready countdown. The host then marks itself ready with state "1".
						if ( lobby.MaxUser == num ) {
							Set_Indicater(false);
							Destroy_DialogOk();
							
							Seq = SEQ_MATCH_READY;
							Set_RandomWrestler();
							Delay = 0.5f;
							Destroy_RoomInfomation();
							Set_Indicater(false);

							MonoSingleton<Network>.instance.SetLobbyMemberData( "state", "1" );
						}
					}
				}
				else if ( flg_IsCancel ) {
					/// プレイヤーの不在によるエラー終了	
					Seq = SEQ_ROOM_MAKE + 50;
				}
				else {
					/// ユーザーによるキャンセル　
					Destroy_DialogOk();
					
					Seq = SEQ_ROOM_MAKE;
					Destroy_RoomInfomation();
					Set_Indicater(false);
				}
				break;
				
			// Idle state. Nothing in this switch sets Seq to this value.
			case SEQ_ROOM_MAKE + 8:
				break;
				
			// Room-make cleanup: stops and reinitialises the network, restores the menu, and
			// returns to Seq 0.
			case SEQ_ROOM_MAKE + 50:
				flg_MakeRoom = false;
				MonoSingleton<Network>.instance.StopServer();
				MonoSingleton<Network>.instance.Init();
				Destroy_RoomInfomation();
				Erase_RoomMode();
				Seq = 0;
				break;

			//--- ルーム検索　
			case SEQ_ROOM_SEARCH:
				// The search and the waiting dialog start in the same frame, so the player can
				// cancel while the search runs.
				MonoSingleton<Network>.instance.FindLobby();
				
				flg_TimeOut = false;
				Wakeup_DialogOk("対戦相手を探しています", true);
				Set_Indicater_Position( new Vector3(176.0f,44.0f,0.0f) );
				Set_Indicater(true);
				
				++Seq;
				break;
				
			case SEQ_ROOM_SEARCH + 1:
				// Joins the first lobby returned. A failed request or a null or empty list goes to
				// the search cleanup. The inner break leaves the switch so the fall-through
				// assignment is skipped.
				if ( !MonoSingleton<Network>.instance.IsWaiting() ) {
					if ( MonoSingleton<Network>.instance.IsResult() ) {
						List<Lobby> data_list = MonoSingleton<Network>.instance.GetListLobbies();
						if ( data_list != null ) {
							if ( data_list.Count > 0 ) {
								MonoSingleton<Network>.instance.JoinLobby ( data_list[0].SteamIDLobby );
								
								++Seq;
								break;
							}
						}
					}
					Seq = SEQ_ROOM_SEARCH + 50;
				}
				break;
				
			case SEQ_ROOM_SEARCH + 2:
				// After a successful join, the client marks itself ready ("1") at once. These
				// writes repeat each frame until My_Wresler_Select returns true.
				if ( !MonoSingleton<Network>.instance.IsWaiting() ) {
					if ( MonoSingleton<Network>.instance.IsResult() ) {
						MonoSingleton<Network>.instance.SetLobbyMemberData( "user_name", "クライアント" );
						MonoSingleton<Network>.instance.SetLobbyMemberData( "state", "1" );
						
						if ( My_Wresler_Select() ) {
							++Seq;
						}
					}
					else {
						Seq = SEQ_ROOM_SEARCH + 50;
					}
				}
				break;
				
			case SEQ_ROOM_SEARCH + 3:
				// The client continues on the first frame the dialog is still open. TimeOut
				// restarts so SEQ_MATCH_READY gets a full 10 s.
				if ( Check_DialogOk() == true ) {
					/// ランダムで選ばれた場合　
					Set_RandomWrestler();
					Set_Indicater(false);
					Destroy_DialogOk();
					
					Seq = SEQ_MATCH_READY;
					TimeOut = 0.0f;
				}
				else if ( flg_IsCancel ) {
					/// プレイヤーの不在によるエラー終了
					Seq = SEQ_ROOM_SEARCH + 50;
				}
				else {
					/// ユーザーによるキャンセル　
					Destroy_DialogOk();
					
					Seq = SEQ_ROOM_SEARCH;
					Set_Indicater(false);
				}
				break;
				
			case SEQ_ROOM_SEARCH + 50:
				// Search cleanup. It matches the room-make cleanup except that it calls no
				// Destroy_RoomInfomation.
				MonoSingleton<Network>.instance.StopServer();
				MonoSingleton<Network>.instance.Init();
				Erase_RoomMode();
				Seq = 0;
				break;
				
			//--- マッチング　
			case SEQ_MATCH_READY:	
				// Gives all members 10 s to report ready. On timeout the network is stopped,
				// ADD_Component and Destroy_Network are called, and the lobby returns to Seq 0.
				TimeOut += Time.deltaTime;
				if ( TimeOut > 10.0f ) {
					TimeOut = 0.0f;
					MonoSingleton<Network>.instance.StopServer();
					MonoSingleton<Network>.instance.ADD_Component();
					MonoSingleton<Network>.instance.Destroy_Network();
					Erase_RoomMode();
					Seq = 0;
				}
				else {

					/// 全ユーザーがステート変更するまで待つ
					Lobby lobby = MonoSingleton<Network>.instance.GetLobbyData();
					// A member with an invalid user id blocks progress, and so does any member
					// whose parsed state is not Ready. A State string that is not an integer makes
					// int.Parse throw.
					bool state_change = true;
					for ( int i = 0; i < lobby.MaxUser; ++i ) {
						if ( lobby.LobbyMembers [ i ] != null ) {
							if ( lobby.LobbyMembers [ i ].SteamIDUser.IsValid() ) {
								LobbyMember.eState state = (LobbyMember.eState)int.Parse ( lobby.LobbyMembers [ i ].State );
								if ( state != LobbyMember.eState.Ready ) {
									state_change = false;
									/// ホストが対象のステート強制変更
									if ( MonoSingleton<Network>.instance.IsHost() ) { 
										MonoSingleton<Network>.instance.SetLobbyMemberData( "state", "1" );
									}
								}
							}
							else {
								state_change = false;	/// ステートデータがない
							}
						}
					}
					
					if ( state_change == false ) {
						// Returning here only skips the rest of the switch. The indicator and
						// model updates have already run this frame.
						return;
					}
				
					// The 0.5 s countdown runs only after every member is ready.
					if ( Delay <= 0.0f ) {
						Seq = SEQ_MATCH_START;
					}
					else {
						Delay -= Time.deltaTime;
					}
				}
				break;
				
			//--- ゲーム開始　
			case SEQ_MATCH_START:
			
				// The match and wrestler globals are written before any game-server work begins.
				Match_Setting();
				Match_Wrestler_Setting();
				/// セッション・サーバーの作成：開始
				++Seq;
				break;
				
			case SEQ_MATCH_START + 1:
				// Only the host creates the game server and then polls for its result. Other
				// members skip straight to the connect loop.
				if ( MonoSingleton<Network>.instance.IsHost() ) {
					MonoSingleton<Network>.instance.CreateGameServer();
					++Seq;
				}
				else {
					/// ホスト以外は作成が終わるまで待つ
					Seq += 2;
					SessionDelay = 0.0f;
				}
				break;
				
			case SEQ_MATCH_START + 2:
				// The host connects to its own server only after creation succeeds. While there is
				// no successful result, it stays in this state.
				if ( !MonoSingleton<Network>.instance.IsWaiting() ) {
					if ( MonoSingleton<Network>.instance.IsResult() ) {
						MonoSingleton<Network>.instance.ConnectGameServer();
						++Seq;
						TimeOut = 0.0f;
						SessionDelay = 0.0f;
					}
				}
				break;
				
			case SEQ_MATCH_START + 3:
				if ( SessionDelay > 0.0f ) {
					SessionDelay -= Time.deltaTime;
				}
				else {
					// Gives up after 90 s of connection attempts and returns to Seq 0.
					TimeOut += Time.deltaTime;
					if ( TimeOut > 90.0f ) {
						TimeOut = 0.0f;
						MonoSingleton<Network>.instance.StopServer();
						MonoSingleton<Network>.instance.ADD_Component();
						Erase_RoomMode();
						Seq = 0;
					}
					else {
						/// 接続完了待ち
						MonoSingleton<Network>.instance.Connect_P2PSession();
						if ( MonoSingleton<Network>.instance.IsConnected() ) {
							// flg_Online_Start makes the next Awake of this scene take the
							// returning path, which rebuilds the menu and destroys the network.
							GlobalParam.flg_Online_Start = true;
							GlobalParam.Call_BattleScene( "Match" );
						}
						break;
					}
				}
				break;
		}
	}
	
	IEnumerator LoadNext(string _scene_name, System.Action <string> onLoad = null) {

		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while(async.progress < 0.9f) {
			yield return new WaitForSeconds(0.0f);
		}

		// Load完了時のイベント
		if (onLoad != null)
			onLoad(_scene_name);

		// Sceneのアクティベート
		async.allowSceneActivation = true;
		yield return async;
	}
	
	//--- ルームルールテキスト作成　
	void Create_RoomInfomation()
	{
	}
	
	//--- ルームルールテキスト削除　
	void Destroy_RoomInfomation()
	{
	}
	
	//--- マッチ情報設定　
	void Match_Setting()
	{
		// Writes into the shared MatchSetting from GlobalWork. The three battle-royal modes get
		// BattleRoyalKind Normal, and every other mode gets Off.
		MatchSetting matchSetting = GlobalWork.GetInst().MatchSetting;

		//---	対戦種類(BR)設定	---//
		if ( GlobalParam.RoomInfomation.MatchMode == OL_MATCH_MODE.BATTLE_ROYAL
			|| GlobalParam.RoomInfomation.MatchMode == OL_MATCH_MODE.BR_1o1o1o1
			|| GlobalParam.RoomInfomation.MatchMode == OL_MATCH_MODE.BR_1o1oCoC  )
		{
			matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Normal;
		}
		else
		{
			matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Off;
		}
		
		matchSetting.isSkipEntranceScene = true;
		
		/// ゲーム時間設定
		matchSetting.MatchTime = 0;
		// MatchTime is 1 only if Q is held on the frame this runs, and 0 otherwise.
		if ( Input.GetKey(KeyCode.Q) ) {
			matchSetting.MatchTime = 1;
		}
		else {
			matchSetting.MatchTime = 0;
		}
	}
	
	//--- 選手設定　
	void Match_Wrestler_Setting() {
		/// 選手情報の初期化
		GlobalParam.Init_WrestlerData();

		// Both control values start as 1P. Slots 0 and 1 take this player's wrestlers, and slots 4
		// and 5 take the first and second remote users' wrestlers. TAG and BATTLE_ROYAL have no
		// case here and get no Set_Wrestler calls.
		GlobalParam.Online_WrestlerCtrl1 = WRESTLER_CTRL_1P;
		GlobalParam.Online_WrestlerCtrl2 = WRESTLER_CTRL_1P;
		
		switch ( GlobalParam.RoomInfomation.MatchMode ) {
			case OL_MATCH_MODE.SINGLE	:
				if ( flg_MakeRoom ) {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
				}
				else {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
				}
				break;

			case OL_MATCH_MODE.SINGLE_1o1	:
				if ( flg_MakeRoom ) {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
				}
				else {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
				}
				break;
				
			case OL_MATCH_MODE.SINGLE_1oC:
				if ( flg_MakeRoom ) {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, WRESTLER_CTRL_COM );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_COM );
				}
				else {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, WRESTLER_CTRL_COM );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_COM );
				}
				break;
				
			case OL_MATCH_MODE.BR_1o1o1o1	:
				if ( flg_MakeRoom ) {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, WRESTLER_CTRL_1P );
					Set_Wrestler ( 1, GlobalParam.Online_Wrestler2, WRESTLER_CTRL_2P );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_3P );
					// Slot 5 is filled only when the lobby capacity is 4.
					if ( maxMember == 4 ) {
						Set_Wrestler ( 5, Online_User [ 1 ].wrestler_no, WRESTLER_CTRL_4P );
					}
				}
				else {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, WRESTLER_CTRL_1P );
					Set_Wrestler ( 1, GlobalParam.Online_Wrestler2, WRESTLER_CTRL_2P );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_3P );
					if ( maxMember == 4 ) {
						Set_Wrestler ( 5, Online_User [ 1 ].wrestler_no, WRESTLER_CTRL_4P );
					}
				}
				break;
				
			case OL_MATCH_MODE.BR_1o1oCoC	:
				if ( flg_MakeRoom ) {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
					Set_Wrestler ( 1, GlobalParam.Online_Wrestler2, WRESTLER_CTRL_COM );
					if ( maxMember == 4 ) {
						Set_Wrestler ( 5, Online_User [ 1 ].wrestler_no, WRESTLER_CTRL_COM );
					}
				}
				else {
					Set_Wrestler ( 0, GlobalParam.Online_Wrestler1, GlobalParam.Online_WrestlerCtrl1 );
					Set_Wrestler ( 4, Online_User [ 0 ].wrestler_no, WRESTLER_CTRL_2P );
					Set_Wrestler ( 1, GlobalParam.Online_Wrestler2, WRESTLER_CTRL_COM );
					if ( maxMember == 4 ) {
						Set_Wrestler ( 5, Online_User [ 1 ].wrestler_no, WRESTLER_CTRL_COM );
					}
				}
				break;
		}
		
		// The slot data is pushed into the match setting before the session is flagged as online.
		GlobalParam.Set_MatchSetting_Wrestler(false);
		GlobalParam.flg_IsOnline = true;
	}
	
	//--- レスラーをランダムに決定　
	void Set_RandomWrestler() {
		// Assigns fixed numbers 1 to 6 to this player's two wrestlers and the four user slots,
		// then requests a model refresh.
		if ( flg_MakeRoom ) {
			GlobalParam.Online_Wrestler1 = 1;
			GlobalParam.Online_Wrestler2 = 2;
			Online_User[0].wrestler_no = 3;
			Online_User[1].wrestler_no = 4;
			Online_User[2].wrestler_no = 5;
			Online_User[3].wrestler_no = 6;
		}
		else {
			GlobalParam.Online_Wrestler1 = 1;
			GlobalParam.Online_Wrestler2 = 2;
			Online_User[0].wrestler_no = 3;
			Online_User[1].wrestler_no = 4;
			Online_User[2].wrestler_no = 5;
			Online_User[3].wrestler_no = 6;
		}
		
		flg_Update_WrestlerModel = true;
	}
	
	void Set_Wrestler( int slot_no, int wrestler_no, int ctrl_no )
	{
		// Plain int-to-enum casts: ctrl 0 to 4 map to MenuPadKind, and the wrestler number maps to
		// WrestlerID. Each slot is marked as not a second, with life 1.0.
		GlobalParam.Select_WrestlerData[slot_no].ctrl_no = (MenuPadKind)ctrl_no;
		GlobalParam.Select_WrestlerData[slot_no].wrestlerID = (WrestlerID)wrestler_no;
		GlobalParam.Select_WrestlerData[slot_no].isSecond = false;
		GlobalParam.Select_WrestlerData[slot_no].life = 1.0f;
	}
	
	//---	終了時/切断	---//
	private void OnApplicationQuit()
	{
		// Stops the server and logs off when the application quits.
		MonoSingleton<Network>.instance.StopServer();
		MonoSingleton<Network>.instance.LogoffServer();

	}
	//--------------------------------
	//--- 各オブジェクトの初期化取得　
	//--------------------------------
	void Awake_Object() 
	{
		// GameObject.Find returns only active objects, so every lookup here must happen before the
		// objects are hidden. That is why each SetActive(false) comes after the Find calls.
		Init_Indicater();
		
		Obj_Select_WrestlerRect = GameObject.Find("Select_Wrestler_Rect");
		Obj_RoomRect_Opponent = new GameObject[3];
		Obj_RoomRect_Player = new GameObject[2];
		
		Obj_RoomRect_Opponent[0] = GameObject.Find("Select_Wrestler_Rect/Wrestler_OpponentRect1");
		Obj_RoomRect_Opponent[1] = GameObject.Find("Select_Wrestler_Rect/Wrestler_OpponentRect2");
		Obj_RoomRect_Opponent[2] = GameObject.Find("Select_Wrestler_Rect/Wrestler_OpponentRect3");
		Obj_RoomRect_Player[0] = GameObject.Find("Select_Wrestler_Rect/Wrestler_PlayerRect1");
		Obj_RoomRect_Player[1] = GameObject.Find("Select_Wrestler_Rect/Wrestler_PlayerRect2");
		Obj_Select_WrestlerRect.SetActive(false);
		
		Obj_MatchModeLabel = GameObject.Find("Obj_MatchMode");
		Obj_MatchModeLabel.SetActive(false);
		
		/// ボタン生成用
		prefab_Button = (GameObject)Resources.Load("Interface/Prefab/Button_Select", typeof(GameObject));
		// Allocates only the outer array. Each depth's row is created by GenerateButton.
		Obj_Button_List = new GameObject[ DEPTH_MAX ][];
		
		/// レスラー描画用	
		Init_WrestlerDraw();
	}
	
	//===============================
	//--- メニュー操作　
	//===============================
	private void Object_SetHeight( GameObject obj, float height )
	{
		// Changes only the local y coordinate and keeps x and z.
		Vector3 pos = obj.transform.localPosition;
		pos.y = height;
		
		obj.transform.localPosition = pos;
	}

	//--- ルーム情報の表示　
	void Disp_RoomMode()
	{
		// Hides the menu plane and all five panels, then shows only the panels the mode needs. For
		// example, the battle-royal modes place three opponents at heights 190, 0 and -190 beside
		// one player at 0. Obj_Parent_Plane must already have been set by GenerateButton.
		Obj_Parent_Plane.SetActive(false);
		Obj_Select_WrestlerRect.SetActive(true);
		Obj_RoomRect_Opponent[0].SetActive(false);
		Obj_RoomRect_Opponent[1].SetActive(false);
		Obj_RoomRect_Opponent[2].SetActive(false);
		Obj_RoomRect_Player[0].SetActive(false);
		Obj_RoomRect_Player[1].SetActive(false);
		
		switch ( GlobalParam.RoomInfomation.MatchMode ) {
		case OL_MATCH_MODE.SINGLE:
			Obj_RoomRect_Player [ 0 ].SetActive(true);
			Obj_RoomRect_Opponent [ 0 ].SetActive(true);

			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 0.0f );
			break;
		case OL_MATCH_MODE.TAG:
			Obj_RoomRect_Player [0].SetActive(true);
			Obj_RoomRect_Player [1].SetActive(true);
			Obj_RoomRect_Opponent [0].SetActive(true);
			Obj_RoomRect_Opponent [1].SetActive(true);
			
			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 120.0f );
			Object_SetHeight ( Obj_RoomRect_Player [ 1 ], -120.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 120.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 1 ], -120.0f );
			break;
			
		case OL_MATCH_MODE.BATTLE_ROYAL:
			Obj_RoomRect_Player[0].SetActive(true);
			
			Obj_RoomRect_Opponent [0].SetActive(true);
			Obj_RoomRect_Opponent [1].SetActive(true);
			Obj_RoomRect_Opponent [2].SetActive(true);
			
			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 190.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 1 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 2 ], -190.0f );
			break;

		/// 4Pバトルロイヤル	
		case OL_MATCH_MODE.SINGLE_1o1:
			Obj_RoomRect_Player [ 0 ].SetActive(true);
			Obj_RoomRect_Opponent [ 0 ].SetActive(true);

			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 0.0f );
			break;
		case OL_MATCH_MODE.SINGLE_1oC:
			Obj_RoomRect_Player [ 0 ].SetActive(true);
			Obj_RoomRect_Opponent [ 0 ].SetActive(true);

			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 0.0f );
			break;
		case OL_MATCH_MODE.BR_1o1o1o1:
			Obj_RoomRect_Player[0].SetActive(true);
			
			Obj_RoomRect_Opponent [0].SetActive(true);
			Obj_RoomRect_Opponent [1].SetActive(true);
			Obj_RoomRect_Opponent [2].SetActive(true);
			
			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 190.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 1 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 2 ], -190.0f );
			break;
		case OL_MATCH_MODE.BR_1o1oCoC:
			Obj_RoomRect_Player[0].SetActive(true);
			
			Obj_RoomRect_Opponent [0].SetActive(true);
			Obj_RoomRect_Opponent [1].SetActive(true);
			Obj_RoomRect_Opponent [2].SetActive(true);
			
			Object_SetHeight ( Obj_RoomRect_Player [ 0 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 0 ], 190.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 1 ], 0.0f );
			Object_SetHeight ( Obj_RoomRect_Opponent [ 2 ], -190.0f );
			break;
		}
		
		Disp_MatchInfomation();
	}

	//--- ルーム情報の表示　
	/// 室情報取得　
	void Disp_MatchInfomation() 
	{
		// Builds a three-line label: the room name, the match mode and the match type. An unlisted
		// mode or type leaves only the prefix text on its line.
		Obj_MatchModeLabel.SetActive(true);
		
		/// 情報取得　
		string rule = GlobalParam.RoomInfomation.RoomName;
		
		/// テキスト作成　
		string match_mode_text = "試合形式：";
		string match_type_text = "モード\u3000：";
		switch ( GlobalParam.RoomInfomation.MatchMode ) {
			case OL_MATCH_MODE.SINGLE:						match_mode_text += "シングル";				break;
			case OL_MATCH_MODE.TAG:							match_mode_text += "タッグ";					break;
			case OL_MATCH_MODE.BATTLE_ROYAL:			match_mode_text += "バトルロイヤル";	break;
			case OL_MATCH_MODE.SINGLE_1o1:				match_mode_text += "SINGLE 1o1";			break;
			case OL_MATCH_MODE.SINGLE_1oC:				match_mode_text += "SINGLE CoC";			break;
			case OL_MATCH_MODE.BR_1o1o1o1:				match_mode_text += "BattleRoyal 1o1o1";			break;
			case OL_MATCH_MODE.BR_1o1oCoC:				match_mode_text += "BattleRoyal 1o1oC";			break;
		}
		switch ( GlobalParam.RoomInfomation.MatchType ) {
		case OL_MATCH_TYPE.CEMENT:		match_type_text += "セメント";				break;
			case OL_MATCH_TYPE.PROWLES:		match_type_text += "プロレス";				break;
		}
		
		UILabel matchModeLabel = Obj_MatchModeLabel.GetComponent<UILabel>();
		matchModeLabel.text = rule + "\n" +
							match_mode_text + "\n" +
							match_type_text;
	}

	//--- メニュー情報の削除　
	void Erase_RoomMode()
	{
		// Reverses Disp_RoomMode and removes the lobby wrestler models.
		Obj_RoomRect_Opponent[0].SetActive(false);
		Obj_RoomRect_Opponent[1].SetActive(false);
		Obj_RoomRect_Opponent[2].SetActive(false);
		Obj_RoomRect_Player[0].SetActive(false);
		Obj_RoomRect_Player[1].SetActive(false);
		Obj_Select_WrestlerRect.SetActive(false);

		Obj_MatchModeLabel.SetActive(false);
		
		Obj_Parent_Plane.SetActive(true);
		
		/// レスラー削除
		Erase_Wrestler();
		
		// Returns to the match-mode column with the cursor on the last choice. That column's
		// buttons still exist, because Next_Button does not delete them when it finishes.
		Button_Depth = 1;
		Select_Cursor = Button_Select[ Button_Depth ];
	}

	//===============================
	//--- ボタン操作　
	//===============================
	//--- ボタン生成　
	//--------------------------------
	void GenerateButton() 
	{
		// Places the column at x = -390 + 300 × depth, so depth 1 is at x = -90. The first button
		// is at y = 240 − 40 × Menu_SelectHeight, and each further button is 40 units lower.
		Obj_Parent_Plane = GameObject.Find("Panel_Parent");

		float	interval_x = 300.0f;
		float	interval_y = 40.0f;
		Vector3	generate_pos = new Vector3 ( -390.0f, 240.0f, 0.0f );

		generate_pos.x += (float)Button_Depth * interval_x;
		generate_pos.y -= (float)Menu_SelectHeight * interval_y;

		string[] label = Label_Name_Depth1;

		switch( Button_Depth )
		{
		case 0:
			label = Label_Name_Depth1;
			break;
		case 1:
			label = Label_Name_Depth2;
			break;
		case 2:
			label = Label_Name_Depth3;
			break;
		}
		
		Button_Size[ Button_Depth ] = label.Length;
		Obj_Button_List[ Button_Depth ] = new GameObject[ label.Length ];

		Menu_SceneManager.MainMenuBtnType	btnType = Menu_SceneManager.MainMenuBtnType.BTN_TYPE_NEXT;
		
		// Depth 2 buttons, and the last (cancel) button of every depth, get the Invalid type
		// instead of BTN_TYPE_NEXT.
		if ( Button_Depth == 2 ) {
			btnType = Menu_SceneManager.MainMenuBtnType.Invalid;
		}
		
		for( int loop = 0; loop < label.Length; loop++ )
		{
			Obj_Button_List[ Button_Depth ][ loop ] = Instantiate( prefab_Button ) as GameObject;
			Obj_Button_List[ Button_Depth ][ loop ].transform.parent = Obj_Parent_Plane.transform;
			Obj_Button_List[ Button_Depth ][ loop ].transform.localScale = Vector3.one;
			Obj_Button_List[ Button_Depth ][ loop ].transform.localPosition = generate_pos;
			
			generate_pos.y -= interval_y;

			// SelectButton内の文字列・アイコン設定用の関数をコール  
			ButtonSelect script = Obj_Button_List[ Button_Depth ][ loop ].GetComponent<ButtonSelect>();
			
			if ( loop == label.Length - 1 ) {
				btnType = Menu_SceneManager.MainMenuBtnType.Invalid;
			}
			script.Set_Label( label[ loop ], btnType );
		}
		
		// Highlights the button at Select_Cursor in the new column.
		Update_Button();
	}
	
	//--- ボタン削除　
	void DeleteButton() 
	{
		// Destroys only the current depth's buttons and sets its size to 0.
		int length = Button_Size[ Button_Depth ];
		for ( int loop = 0; loop < length; ++loop ) {
			Destroy( Obj_Button_List[ Button_Depth ][ loop ] );
		}
		Button_Size[ Button_Depth ] = 0;
	}
	
	void Recover_Button()
	{
		// Uses the saved enum values directly as button indices for the three depths.
		Button_Select[0] = (int)GlobalParam.RoomInfomation.RoomMode;
		Button_Select[1] = (int)GlobalParam.RoomInfomation.MatchMode;
		Button_Select[2] = (int)GlobalParam.RoomInfomation.MatchType;
		
		Select_Cursor = Button_Select[ 0 ];
		// Rebuilds the room mode and match mode columns, one depth at a time, then leaves the
		// cursor on the match mode column, as Erase_RoomMode does.
		for ( int i = 0; i < 2; i++ ) {
			Select_Cursor = Button_Select[ i ];
			GenerateButton();
			Button_Depth++;
		}
		Button_Depth = 1;
	}

	//--------------------------------
	//--- ボタン進む　
	//--------------------------------
	bool Next_Button() 
	{
		// The last button of a row acts as cancel. At depth 0 it requests exit, and deeper it
		// steps back. Any other choice is recorded and the menu goes one depth deeper. At depth 2
		// the choices are written to RoomInfomation and true is returned without building a
		// depth-2 column. For example, index 1 then index 2 gives SEARCH with BR_1o1o1o1.
		int button_depth_max = 2;
		
		/// キャンセルボタンが押されたら戻る　
		if ( Select_Cursor == (Button_Size[ Button_Depth ] -1) ) {
			if ( Button_Depth == 0 ) {
				flg_Exit = true;
				return true;
			}
			/// 戻る処理　
			return Back_Button();
		}
		
		Button_Select[ Button_Depth ] = Select_Cursor;

		++Button_Depth;
		Select_Cursor = 0;
		if( Button_Depth >= button_depth_max ) {
			Button_Depth = button_depth_max;
			
			/// 選んだ結果を反映　
			/// ルーム模式反映
			switch( Button_Select[ 0 ] ) {
			case 0:
				GlobalParam.RoomInfomation.RoomMode = OL_ROOM_MODE.MAKE;
				break;
			case 1:
				GlobalParam.RoomInfomation.RoomMode = OL_ROOM_MODE.SEARCH;
				break;
			}
			/// マッチモード反映
			switch( Button_Select[ 1 ] ) {
			case 0:
				GlobalParam.RoomInfomation.MatchMode = OL_MATCH_MODE.SINGLE_1o1;
				break;
			case 1:
				GlobalParam.RoomInfomation.MatchMode = OL_MATCH_MODE.SINGLE_1oC;
				break;
			case 2:
				GlobalParam.RoomInfomation.MatchMode = OL_MATCH_MODE.BR_1o1o1o1;
				break;
			case 3:
				GlobalParam.RoomInfomation.MatchMode = OL_MATCH_MODE.BR_1o1oCoC;
				break;
			}
			
			return true;
		}
		else {
			GenerateButton();
		}
		return false;
	}
	
	//--------------------------------
	//--- ボタン戻る　
	//--------------------------------
	bool Back_Button() 
	{
		// Deletes the current column, moves up one depth and restores that depth's saved choice as
		// the cursor. It returns false in both branches.
		bool flg_Return = false;
		
		if( Button_Depth > 0 ) 
		{
			/// 現在の深度のボタン削除
			DeleteButton();
			--Button_Depth;
			Select_Cursor = Button_Select[ Button_Depth ];
		}
		else 
		{
			Button_Depth = 0;
		}
		
		return flg_Return;
	}

	//--- ボタン光演出　
	void Update_Button()
	{
		ButtonSelect script;
		
		// Turns on only the button at Select_Cursor in the current row and turns off the rest.
		for(int loop = 0; loop < Button_Size[ Button_Depth ]; loop++)
		{
			script = Obj_Button_List[ Button_Depth ][ loop ].GetComponent<ButtonSelect>();

			if( loop == Select_Cursor )
			{
				script.Set_Active( ButtonSelect.State.On );
			}
			else
			{
				script.Set_Active( ButtonSelect.State.Off );
			}
		}
	}

	//--------------------------------
	//--- カーソル動作　
	//--------------------------------
	bool Update_Cursor()
	{
		// Handles at most one action per frame, checked in the order down, up, confirm, cancel.
		// The cursor wraps: in a 3-button row, down from 2 goes to 0 and up from 0 goes to 2.
		if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			
			++Select_Cursor;
			if( Select_Cursor >= Button_Size[ Button_Depth ] )
			{
				Select_Cursor = 0;
			}
			Update_Button();
			
			return false;
		}
		
		if( GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			
			--Select_Cursor;
			if( Select_Cursor < 0)
			{
				Select_Cursor = Button_Size[ Button_Depth ] - 1;
			}
			Update_Button();
			
			return false;
		}
		
		if ( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ||
			 GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			
			return Next_Button();
		}
		
		if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
			GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) )
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			
			if ( Back_Button() ) {
				flg_Exit = true;
				return true;
			}
		}
		
		return false;
	}

	//--- エラーダイアログ　
	void Wakeup_DialogOk(string text, bool flg = false)
	{
		// Replaces the dialog references with a new instance. flg_IsCancel is cleared so a
		// previous cancel does not carry over.
		Obj_DialogOk = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_Ok", typeof(GameObject)));
		script_DialogOK = Obj_DialogOk.GetComponent<Dialog_OK>();
		script_DialogOK.Set_Label(text);
		script_DialogOK.Set_ButtonLabel("キャンセル");
		
		flg_Dialog_Ok = true;
		flg_IsCancel = false;
		flg_Observe_TimeOut = flg;
	}
	
	//--------------------------------
	void Destroy_DialogOk()
	{
		// Also hides the load icon, so every path that closes the waiting dialog stops the
		// spinner.
		Destroy(Obj_DialogOk);
		Obj_DialogOk = null;
		script_DialogOK = null;
		
		flg_Dialog_Ok = false;
		
		Set_Indicater(false);
	}
	
	bool Check_DialogOk()
	{
		// Returns true while the dialog is open, and hides the icon once its button has been
		// selected. When it closes, it records a forced cancel if timeouts are observed, then
		// destroys the dialog and returns false.
		if ( flg_Dialog_Ok == false ) { return false; }
		
		if ( script_DialogOK.flg_Active ) {
			if ( script_DialogOK.flg_Select ) {
				Set_Indicater(false);
			}
			return true;
		}
		
		if ( flg_Observe_TimeOut ) {
			flg_IsCancel = true;
		}
		
		Destroy_DialogOk();
		
		return false;
	}
	
	/// 汎用ダイアログ
	void Wakeup_DialogCommon( string text, bool flg_disp_button = true, bool flg_disp_indicater = false )
	{
		// Until it closes, this dialog pauses the Update sequence through Check_DialogCommon.
		Obj_DialogCommon = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_Ok", typeof(GameObject)));
		script_DialogCommon = Obj_DialogCommon.GetComponent<Dialog_OK>();
		script_DialogCommon.Set_Label(text);
		
		flg_Dialog_Common = true;
		if ( flg_disp_indicater ) {
			Set_Indicater_Position( new Vector3(176.0f,44.0f,0.0f) );
			Set_Indicater(true);
		}
	}
	
	void Delete_DialogCommon()
	{
		script_DialogCommon.DeleteElement();
		
		Destroy( Obj_DialogCommon );
		Obj_DialogCommon = null;
		script_DialogCommon = null;
		
		flg_Dialog_Common = false;
		Set_Indicater(false);
	}

	bool Check_DialogCommon()
	{
		if ( flg_Dialog_Common == false ) { return false; }
		
		if ( script_DialogCommon.flg_Active ) {
			if ( script_DialogOK.flg_Select ) {
				Set_Indicater(false);
			}
			return true;
		}
		
		// The dialog has closed, so its objects are released and the sequence may run again.
		Destroy( Obj_DialogCommon );
		Obj_DialogCommon = null;
		script_DialogCommon = null;
		
		flg_Dialog_Common = false;
		Set_Indicater(false);
		
		return false;
	}
	
	/// 入力ダイアログ
	void Generate_InputDialog( string text )
	{
		// The language setting is used as the index into StringData's button strings.
		int language = (int)SaveData.inst.optionSettings.language;
		
		flg_DialogInput = true;
		Dialog_InputDialog = (GameObject)Instantiate( Resources.Load("Interface/Prefab/Dialog_InputText") );
		script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();
		script_InputDialog.Set_Label("部屋の名前を決めてください");
		script_InputDialog.Set_ButtonLabel( StringData.Decide[ language ], StringData.Cancel[ language ] );
		script_InputDialog.Set_Text( text );
		script_InputDialog.Set_PresetText();
	}

	bool Update_InputDialog()
	{
		if ( flg_DialogInput == false ) {
			return false;
		}

		if ( script_InputDialog.flg_Active ) {
			return true;
		}
		
		// The room name is stored only if the input dialog was not cancelled. The dialog is then
		// torn down.
		flg_DialogInput_Cancel = script_InputDialog.flg_Cancel;
		if ( flg_DialogInput_Cancel == false ) {
			GlobalParam.RoomInfomation.RoomName = script_InputDialog.Get_Text();
		}
		
		script_InputDialog.DeleteElement();
		Destroy( Dialog_InputDialog );
		Dialog_InputDialog = null;
		script_InputDialog = null;
		
		flg_DialogInput = false;
		
		return false;
	}
	
	//--------------------------------
	//--- 回転アイコン　
	//--------------------------------
	//--- 回転アイコン取得　
	void Init_Indicater()
	{
		// Looked up before it is hidden, since Find cannot see inactive objects.
		Obj_Indicater = GameObject.Find("Obj_Indicater");
		Obj_Indicater.SetActive(false);
	}

	//--- 回転アイコン表示制御　
	void Set_Indicater(bool flg)
	{
		flg_Indicater = flg;
	}
	
	
	void Set_Indicater_Position( Vector3 pos )
	{
		Obj_Indicater.transform.localPosition = pos;
	}

	//--------------------------------
	//--- 回転アイコン動作　
	//--------------------------------
	void Update_Indicater()
	{
		if ( flg_Indicater == false ) {
			Obj_Indicater.SetActive(false);
			return;
		}
		
		Obj_Indicater.SetActive(true);

		// Rotates 30° about z each time more than 0.05 s has passed. From 330 the angle goes to
		// 360, which is not greater than 360 and so is kept; the next step gives 390, which is
		// reset to 0.
		Indicater_time += Time.deltaTime;
		
		if ( Indicater_time > 0.05f ) {
			Indicater_time = 0.0f;

			Indicater_angle += 30.0f;
			if ( Indicater_angle > 360.0f ) {
				Indicater_angle = 0.0f;
			}
			
			Obj_Indicater.transform.localRotation = Quaternion.AngleAxis(Indicater_angle, new Vector3(0.0f, 0.0f, 1.0f));
		}
	}

	private bool My_Wresler_Select()
	{
		// The room maker gets wrestler 1, plus 2 in TAG mode. The searcher gets 3, plus 4 in TAG
		// mode. The second wrestler is 0 otherwise.
		GlobalParam.Online_Wrestler2 = 0;
		
		if ( GlobalParam.RoomInfomation.RoomMode == OL_ROOM_MODE.MAKE ) {
			GlobalParam.Online_Wrestler1 = 1;
			if ( GlobalParam.RoomInfomation.MatchMode == OL_MATCH_MODE.TAG ) {
				GlobalParam.Online_Wrestler2 = 2;
			}
		}
		if ( GlobalParam.RoomInfomation.RoomMode == OL_ROOM_MODE.SEARCH ) {
			GlobalParam.Online_Wrestler1 = 3;
			if ( GlobalParam.RoomInfomation.MatchMode == OL_MATCH_MODE.TAG ) {
				GlobalParam.Online_Wrestler2 = 4;
			}
		}

		select_delay += Time.deltaTime;
		if ( select_delay > 0.1f ) {
			flg_Update_WrestlerModel = true;
			return true;
		}
		
		return false;
	}
	
	private void Init_WrestlerDraw()
	{
		// Adds the WrestlerDraw component to the Scene_Manager object and fills in default
		// wrestler numbers for the first model refresh.
		GameObject obj = GameObject.Find("Scene_Manager");
		script_WrestlerDraw = obj.AddComponent<WrestlerDraw>();
		
		GlobalParam.Online_Wrestler1 = 1;
		GlobalParam.Online_Wrestler2 = 2;
		GlobalParam.Online_WrestlerCtrl1 = WRESTLER_CTRL_1P;
		GlobalParam.Online_WrestlerCtrl2 = WRESTLER_CTRL_1P;
		Online_User[0].wrestler_no = 3;
		Online_User[1].wrestler_no = 4;
		Online_User[2].wrestler_no = 5;
	}
	
	public void Erase_Wrestler()
	{
		// Clears all 8 WrestlerDraw slots without regard to the match mode.
		for ( int i = 0; i < 8; i++ ) {
			script_WrestlerDraw.Erase( i, false );
		}
	}
	
	private void Update_WrestlerModel()
	{
		if ( flg_Update_WrestlerModel == false ) { return; }
		flg_Update_WrestlerModel = false;
	
		// Builds the wrestler list for the mode. The four newer modes overwrite its first entries
		// and set member to 2 or 4. This player's entry is drawn with control value 3P and the
		// others with COM.
		WrestlerDraw.POS_TYPE Pos_type = WrestlerDraw.POS_TYPE.LEFT_BACK1;
		int[] tmp_wrestler_list = new int[5];
		int[] wrestler_ctrl = new int[ 5 ];
		tmp_wrestler_list [ 0 ] = GlobalParam.Online_Wrestler1;
		tmp_wrestler_list [ 1 ] = GlobalParam.Online_Wrestler2;
		tmp_wrestler_list [ 2 ] = Online_User[0].wrestler_no;
		tmp_wrestler_list [ 3 ] = Online_User[1].wrestler_no;
		tmp_wrestler_list [ 4 ] = Online_User[2].wrestler_no;

		/// タッグ時のプレイヤー選手ポジション
		Vector3[] tag_player_pos = new Vector3[2]{
		new Vector3( -1.21f, -0.24f, 0.0f ),
		new Vector3( 1.36f, -0.24f, 0.0f )
		};
		/// タッグ時の対戦者選手ポジション
		Vector3[] tag_enemy_pos = new Vector3[4]{
		new Vector3( -1.21f, 0.07f, 0.0f ),		//	タッグ戦	-2Pに近いほう
		new Vector3( -1.21f, -0.6f, 0.0f ),		//	タッグ戦	-2Pに遠いほう
		new Vector3( 1.36f, 0.07f, 0.0f ),		//	タッグ戦	-1Pに近いほう
		new Vector3( 1.36f, -0.6f, 0.0f )		//	タッグ戦	-1Pに遠いほう
		};
		/// バトロワ時のプレイヤー選手ポジション
		Vector3[] br_player_pos = new Vector3[4]{
		new Vector3( -1.21f, -0.24f, 0.0f ),
		new Vector3( 1.36f, 0.3f, 0.0f ),
		new Vector3( 1.36f, -0.24f, 0.0f ),
		new Vector3( 1.36f, -0.78f, 0.0f )
		};

		Vector3[] wrestler_pos = tag_player_pos;
		switch ( GlobalParam.RoomInfomation.MatchMode ) {
		case OL_MATCH_MODE.SINGLE :		wrestler_pos = tag_player_pos;		break;
		case OL_MATCH_MODE.TAG :			wrestler_pos = tag_enemy_pos;		break;
		case OL_MATCH_MODE.BATTLE_ROYAL :	wrestler_pos = br_player_pos;		break;
		
		case OL_MATCH_MODE.SINGLE_1o1:		wrestler_pos = tag_player_pos;		break;
		case OL_MATCH_MODE.SINGLE_1oC:		wrestler_pos = tag_player_pos;		break;
		case OL_MATCH_MODE.BR_1o1o1o1:		wrestler_pos = br_player_pos;		break;
		case OL_MATCH_MODE.BR_1o1oCoC:		wrestler_pos = br_player_pos;		break;
		}
		
		int pos_index = 0;
		
		int member = 5;
		switch ( GlobalParam.RoomInfomation.MatchMode ) {
		case OL_MATCH_MODE.SINGLE_1o1:
			member = 2;
			tmp_wrestler_list [ 0 ] = GlobalParam.Online_Wrestler1;
			tmp_wrestler_list [ 1 ] = Online_User[0].wrestler_no;
			wrestler_ctrl [ 0 ] = WRESTLER_CTRL_3P;
			wrestler_ctrl [ 1 ] = WRESTLER_CTRL_COM;
			break;
			
		case OL_MATCH_MODE.SINGLE_1oC:
			member = 2;
			tmp_wrestler_list [ 0 ] = GlobalParam.Online_Wrestler1;
			tmp_wrestler_list [ 1 ] = Online_User[0].wrestler_no;
			wrestler_ctrl [ 0 ] = WRESTLER_CTRL_3P;
			wrestler_ctrl [ 1 ] = WRESTLER_CTRL_COM;
			break;
			
		case OL_MATCH_MODE.BR_1o1o1o1:
			member = 4;
			tmp_wrestler_list [ 0 ] = GlobalParam.Online_Wrestler1;
			tmp_wrestler_list [ 1 ] = Online_User[0].wrestler_no;
			tmp_wrestler_list [ 2 ] = Online_User[1].wrestler_no;
			tmp_wrestler_list [ 3 ] = Online_User[2].wrestler_no;
			wrestler_ctrl [ 0 ] = WRESTLER_CTRL_3P;
			wrestler_ctrl [ 1 ] = WRESTLER_CTRL_COM;
			wrestler_ctrl [ 2 ] = WRESTLER_CTRL_COM;
			wrestler_ctrl [ 3 ] = WRESTLER_CTRL_COM;
			break;
			
		case OL_MATCH_MODE.BR_1o1oCoC:
			member = 4;
			tmp_wrestler_list [ 0 ] = GlobalParam.Online_Wrestler1;
			tmp_wrestler_list [ 1 ] = Online_User[0].wrestler_no;
			tmp_wrestler_list [ 2 ] = Online_User[1].wrestler_no;
			tmp_wrestler_list [ 3 ] = Online_User[2].wrestler_no;
			wrestler_ctrl [ 0 ] = WRESTLER_CTRL_3P;
			wrestler_ctrl [ 1 ] = WRESTLER_CTRL_COM;
			wrestler_ctrl [ 2 ] = WRESTLER_CTRL_COM;
			wrestler_ctrl [ 3 ] = WRESTLER_CTRL_COM;
			break;
		}

		/// レスラー更新
		for ( int i = 0; i < member; i++ ) {
			// Entries of -1 or 0 are skipped. The second test catches 0, since 0 − 1 = −1.
			if ( tmp_wrestler_list [ i ] == WRESTLER_CTRL_NOTHING ) { continue; }
			if ( tmp_wrestler_list [ i ]-1 == -1 ) { continue; }

			/// レスラー情報取得
			int wrestler_id = tmp_wrestler_list[ i ];
			script_WrestlerDraw.Set( i, (WrestlerID)wrestler_id, Pos_type, 0 );
			
			/// ポジション設定
			script_WrestlerDraw.Set_Pos( i, wrestler_pos [ pos_index ], wrestler_ctrl [ i ] );
			// pos_index advances only for drawn wrestlers, so positions stay packed. For example,
			// in SINGLE_1o1 wrestlers 1 and 3 go to (-1.21, -0.24) and (1.36, -0.24).
			pos_index++;
		}	
	}
	
	/// <summary>
	/// Called every frame from Update. The rebuild inside runs only when flg_Update_WrestlerModel
	/// is set.
	/// </summary>
	private void Update_WrestlerObject()
	{
		/// モデル更新
		Update_WrestlerModel();
	}
}
