/*
 * Runs the online lobby menu screen. Start loads each window prefab in turn from Resources under
 * the Canvas, wires the windows together in SetupEventHandler, restores the saved match records
 * and starts the line-quality check. Update then steps through a state machine: FadeIn, then Exec,
 * then FadeOut or GotoRoom, which load the main menu or the room scene, and finally Finished. The
 * handlers show and hide windows, move keyboard focus and start search, join or create coroutines
 * on the search window, whose callbacks either hand focus back to a menu or fade to the room
 * scene. The EventSystem object is turned off while fading or waiting on the network and back on
 * when input is expected.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Menu_Online_Main : MonoBehaviour
{	

	/// <summary>
	/// Update handles FadeIn, Exec, FadeOut, GotoRoom and Finished; Start begins in FadeIn, and the
	/// join-success handler switches to GotoRoom.
	/// </summary>
	enum StateEnum
	{
		FadeIn,
		Exec,
		FadeOut,
		GotoRoom,
		Finished,

		Create_GameServer,
		Wait_GameServer,
		Connect_GameServer
	}
	private StateEnum State;

	//メニューの部品
	private GameObject m_SelectedObject;
	private Menu_Online_Menu m_Menu;
	private Menu_Online_QuickMatchMenu m_QuickMenu;
	private Menu_Online_SearchMenu m_SearchMenu;
	private Menu_Online_CreateRoom m_CreateRoom;
	private Menu_Online_RoomListWindow m_RoomList;
	private Menu_Online_SearchWindow m_SearchWindow;
	private Menu_Online_InputPassword m_InputPass;
	private Menu_Online_MatchRecord m_MatchScore;

	/// <summary>
	/// The scene's EventSystem GameObject, found by name in Start; deactivating it blocks all UI
	/// input, and SetSelectedGameObject ignores focus requests while it is off.
	/// </summary>
	private GameObject m_EventSystem;

	private GameObject m_Obj_QuickMenu;
	private GameObject m_Obj_SearchMenu;
	private GameObject m_Obj_CreateRoom;
	private GameObject m_Obj_RoomList;
	private GameObject m_Obj_SearchWindow;
	private GameObject m_Obj_InputPass;
	private GameObject m_Obj_MatchScore;

	/// <summary>
	/// Holds whichever of the quick, search and create buttons last had focus, so the return toggle
	/// in Exec can jump back to it.
	/// </summary>
	private GameObject m_btnTmp;
	private GameObject m_btnQuickObj;
	private GameObject m_btnSearchObj;
	private GameObject m_btnCreateObj;
	private GameObject m_btnReturnObj;



	/// <summary>
	/// Runs before Start, so the menu BGM change is requested before any prefab loading begins.
	/// </summary>
	void Awake()
	{
		//プロレス用の音声を読み込み
		Menu_SoundManager.Change_BGM_Progress (MenuBGM.MAIN_MENU1, true, true);
	}

	/// <summary>
	/// Start is a coroutine so each prefab load can be awaited in order; Update does not run while
	/// the component is disabled, so State and the window fields are never read before they are
	/// assigned.
	/// </summary>
	IEnumerator Start()
	{
		//一度オブジェクトをオフにして、Startが二回走らないようにしておく
		enabled = false;
		// Needs a GameObject named "Canvas"; each window is parented to it with worldPositionStays
		// false so it keeps its prefab layout.
		Transform parent = GameObject.Find("Canvas").transform;

		//メニュー
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/Menu", (asset) => {
				// All children of the main menu are hidden until setup ends, when every child
				// except "Blocker" is shown again.
				m_Menu = (Instantiate(asset as GameObject, parent, false) as GameObject).GetComponent<Menu_Online_Menu>();
				m_Menu.SetActive(true);
				for (int i = 0; i < m_Menu.transform.childCount; i++) {
					m_Menu.transform.GetChild (i).gameObject.SetActive (false);
				}
		}));
		//クイックマッチメニュー
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/QuickMatchMenu", (asset) => {
				m_Obj_QuickMenu = Instantiate(asset as GameObject, parent, false);
				m_QuickMenu = m_Obj_QuickMenu.GetComponent<Menu_Online_QuickMatchMenu>();
				m_QuickMenu.SetActive(false);
		}));
		//対戦相手さがすメニュー
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/SearchMenu", (asset) => {
				m_Obj_SearchMenu = Instantiate(asset as GameObject, parent, false);
				m_SearchMenu = m_Obj_SearchMenu.GetComponent<Menu_Online_SearchMenu>();
				m_SearchMenu.SetActive(false);
		}));
		//ルーム作るメニュー
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/CreateMenu", (asset) => {
				m_Obj_CreateRoom = Instantiate(asset as GameObject, parent, false);
				m_CreateRoom = m_Obj_CreateRoom.GetComponent<Menu_Online_CreateRoom>();
				m_CreateRoom.SetActive(false);
		}));
		//部屋リストウィンドウ
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/RoomListWindow", (asset) => {
				m_Obj_RoomList = Instantiate(asset as GameObject, parent, false);
				// Unlike the other windows, its active state is left as the prefab has it.
				m_RoomList = m_Obj_RoomList.GetComponent<Menu_Online_RoomListWindow>();
		}));
		//探索中画面
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/SearchWindow", (asset) => {
				m_Obj_SearchWindow = Instantiate(asset as GameObject, parent, false);
				m_SearchWindow = m_Obj_SearchWindow.GetComponent<Menu_Online_SearchWindow>();
				m_SearchWindow.SetActive(false);
		}));
		//パスワード入力ウィンドウ
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/PasswordWindow", (asset) => {
				m_Obj_InputPass = Instantiate(asset as GameObject, parent, false);
				m_InputPass = m_Obj_InputPass.GetComponent<Menu_Online_InputPassword>();
				m_InputPass.SetActive(false);
		}));
		//戦績ウィンドウ
		yield return StartCoroutine(LoadAsyncAsset("Interface/OnlineMenu/Prefabs/MatchScore", (asset) => {
				m_Obj_MatchScore = Instantiate(asset as GameObject, parent, false);
				m_MatchScore = m_Obj_MatchScore.GetComponent<Menu_Online_MatchRecord>();
				m_MatchScore.SetActive(true);
		}));

		//ページ戻り横移動するときよう
		m_btnTmp = m_btnQuickObj = m_Menu.GetGameObject(0);
		m_btnSearchObj = m_Menu.GetGameObject(1);
		m_btnCreateObj = m_Menu.GetGameObject(2);
		m_btnReturnObj = m_Menu.GetGameObject(3);

		//イベント・ハンドラ
		SetupEventHandler();

		//あらゆるものに初期化が必要なのか
		EventSystem.current.SetSelectedGameObject (m_Menu.GetGameObject (0));
		// Focus is set and recorded while the EventSystem is still active, before it is switched
		// off below, so Exec has a selection to restore.
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;
		// Marks the player as not online while in the lobby menu.
		GlobalParam.flg_IsOnline = false;
		Online_WrestlerData.Initalize_Online_EditWrestler ();
		Network.instance.Initalize_Client ();
		State = StateEnum.FadeIn;
		// A fade-in is only started when one is not already running; Update waits for it to finish
		// in FadeIn.
		if ( !Fade.inst.IsFadeIn() ) {
			Fade.GetInst ().FadeIn (10, 0);
		}
		//オンフラグのせいで、EventSystemがきかないので、ないことにする
		m_EventSystem = GameObject.Find ("EventSystem");
		// Input stays off until Update sees the fade-in finish and moves to Exec.
		m_EventSystem.SetActive (false);

		SaveData sd = SaveData.GetInst ();

		//戦績読み込み
		m_MatchScore.SetProWresRecordCPU (sd.online_RecordData.Style_Prowrestling_Logic);	// CPU戦
		m_MatchScore.SetProWresRecordHuman (sd.online_RecordData.Style_Prowrestling_Manual);	// プレイヤー戦

		// Each Shoot record array must hold at least three entries, read as wins, losses and
		// draws.
		int[] cpuRec = sd.online_RecordData.Style_Shoot_Logic;
		m_MatchScore.SetCementRecordCPU (cpuRec[0], cpuRec[1], cpuRec[2]);	// CPU戦　勝ち、負け、引き分け

		int[] humanRec = sd.online_RecordData.Style_Shoot_Manual;
		m_MatchScore.SetCementRecordHuman (humanRec[0], humanRec[1], humanRec[2]);	// プレイヤー戦　勝ち、負け、引き分け


		//回線強度の一次チェックをオンにする
		Network.instance.Start_LanQuality (3.0f);

		//メニューのアクティブ化をここでする
		for (int i = 0; i < m_Menu.transform.childCount; i++) {
			// Every child except the one named "Blocker" is shown, so Blocker stays hidden after
			// the loop in the menu load callback.
			if (m_Menu.transform.GetChild (i).gameObject.name !="Blocker")
				m_Menu.transform.GetChild (i).gameObject.SetActive (true);
		}

		// Re-enabling lets Update start running in the FadeIn state.
		enabled = true;
	}


	
	void Update()
	{
		switch(State){

		case StateEnum.FadeIn:
			// UI input is turned on only once the fade-in completes.
			if (Fade.GetInst ().IsFadeFinish ()) {
				State = StateEnum.Exec;
				m_EventSystem.SetActive (true);
			}
			break;
		case StateEnum.Exec:
			// Exiting fades out with input off, and both menu flags are cleared so neither acts
			// again.
			if (m_Menu.flg_ExitRoom) {
				Fade.GetInst ().FadeOut (10, -1);
				State = StateEnum.FadeOut;
				m_EventSystem.SetActive (false);
				m_Menu.flg_ExitRoom = false;
				m_Menu.flg_MoveToReturn = false;
			} else {
				if (m_Menu.flg_MoveToReturn) {
					Button selectBtn = EventSystem.current.currentSelectedGameObject.GetComponent<Button> ();
					selectBtn.enabled = false;
					selectBtn.enabled = true;
					// If focus is on the search button, it jumps to return; if it is already on
					// return, it goes back to m_btnTmp, the last of quick, search or create that
					// had focus.
					SetSelectedGameObject (EventSystem.current.currentSelectedGameObject != m_btnReturnObj ? m_btnReturnObj : m_btnTmp);
					m_SelectedObject = EventSystem.current.currentSelectedGameObject;
					m_Menu.flg_ExitRoom = false;
					m_Menu.flg_MoveToReturn = false;
				} else {
					// Remembers the last focused main button for the return toggle above.
					if(EventSystem.current)
						if (EventSystem.current.currentSelectedGameObject == m_btnQuickObj || EventSystem.current.currentSelectedGameObject == m_btnSearchObj || EventSystem.current.currentSelectedGameObject == m_btnCreateObj)
							m_btnTmp = EventSystem.current.currentSelectedGameObject;

					//フォーカス追加
					if (m_EventSystem.activeInHierarchy && EventSystem.current != null ) {
						// Puts focus back on the last known object when the selection has been
						// cleared, so keyboard or pad navigation always has a target.
						if (EventSystem.current.currentSelectedGameObject == null) {
							EventSystem.current.SetSelectedGameObject (m_SelectedObject);
						}
						m_SelectedObject = EventSystem.current.currentSelectedGameObject;
					}
				}
			}
			break;
		case StateEnum.FadeOut:
			// The line-quality check is stopped before leaving; moving to Finished keeps LoadNext
			// from being started again on later frames.
			if (Fade.GetInst ().IsFadeFinish ()) {
                Network.instance.Stop_LanQuality();
                StartCoroutine ("LoadNext", "Scene_MainMenu");
				State = StateEnum.Finished;
			}
			break;
		// Reached from the join-success handler, which also starts the fade-out.
		case StateEnum.GotoRoom:
			if (Fade.GetInst ().IsFadeFinish ()) {
				Network.instance.Stop_LanQuality();
				StartCoroutine ("LoadNext", "Scene_Online_Room");
				State = StateEnum.Finished;
			}
			break;
		case StateEnum.Finished:
			break;
		}
    }


	//メニューのイベントハンドラ
	void SetupEventHandler()
	{
		//メニュー関係

		//クイックマッチ
		m_Menu.onQuickDecided += () =>
		{
			// Hides the menu comment text while the quick match menu is open; its cancel handler
			// turns it back on.
			m_Menu.SetCommentTextActive(false);
			m_QuickMenu.SetActive(true);
			SetSelectedGameObject( m_QuickMenu.GetGameObject(0) );
		};
		//対戦相手さがす
		m_Menu.onSearchDecided += () =>
		{
			m_SearchMenu.SetActive(true);
			SetSelectedGameObject( m_SearchMenu.GetGameObject(0) );
		};
		//ルームつくる
		m_Menu.onCreateDecided += () =>
		{
			m_CreateRoom.SetActive(true);
			SetSelectedGameObject( m_CreateRoom.GetGameObject(0) );
		};
		//もどる
        m_Menu.onReturnDecided += () =>
        {
			// The return button takes the same fade-out path as flg_ExitRoom in Exec.
			Fade.GetInst().FadeOut( 10, -1 );
			State = StateEnum.FadeOut;
			m_EventSystem.SetActive(false);
        };



		//クイックマッチメニュー
		//プロレス
		m_QuickMenu.onLogicProDecided += ( int vs, int style ) =>
		{
			// All four quick-match choices behave the same, passing vs and style to QuickSearch;
			// input stays off until a search-window callback turns it back on.
			m_SearchWindow.SetActive(true);
			m_EventSystem.SetActive(false);
			m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Search ) );
			StartCoroutine(m_SearchWindow.QuickSearch(vs, style));
		};
		m_QuickMenu.onManualProDecided += (int vs, int style) =>
        {
            m_SearchWindow.SetActive(true);
			m_EventSystem.SetActive(false);
            m_SearchWindow.SetMesText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Message_Search));
            StartCoroutine(m_SearchWindow.QuickSearch(vs, style));
        };
		//セメント
		m_QuickMenu.onLogicCemDecided += (int vs, int style) =>
         {
             m_SearchWindow.SetActive(true);
			m_EventSystem.SetActive(false);
             m_SearchWindow.SetMesText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Message_Search));
             StartCoroutine(m_SearchWindow.QuickSearch(vs, style));
         };
		m_QuickMenu.onManualCemDecided += (int vs, int style) =>
        {
            m_SearchWindow.SetActive(true);
			m_EventSystem.SetActive(false);
            m_SearchWindow.SetMesText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Message_Search));
            StartCoroutine(m_SearchWindow.QuickSearch(vs, style));
        };
		//もどる
		m_QuickMenu.onCancel += () =>
		{
			m_QuickMenu.SetActive(false);
			// Focus returns to the quick button, index 0 of the main menu.
			SetSelectedGameObject( m_Menu.GetGameObject( 0 ) );
			m_Menu.SetCommentTextActive(true);
			m_Menu.StartNextAnimation();
		};




		//対戦相手探すメニュー
		//けってー
		m_SearchMenu.onConfirmDecided += ( int vs, int style, int play, int mode, int match, int skill, int point, int connect ) =>
		{
			// Passes the eight search conditions to Search in the same order that
			// GetSearchCondition later returns them for retries.
			m_SearchWindow.SetActive(true);
			m_EventSystem.SetActive(false);
			m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Search ) );
			StartCoroutine( m_SearchWindow.Search( vs, style, play, mode, match, skill, point, connect ) );
		};
		//もどる
		m_SearchMenu.onCancel += () =>
		{
			m_SearchMenu.SetActive( false );
			SetSelectedGameObject( m_Menu.GetGameObject( 1 ) );
			// Needs a GameObject named "Guide" in the scene to restore the search comment text.
			Guide guide = GameObject.Find ("Guide").GetComponent<Guide>();
			guide.SetText (Menu_Online_TextResources.GetUIText (Menu_Online_TextResources.UIText.Menu_Search_Comment));
		};



		//ルーム作るメニュー
		//部屋作る
		m_CreateRoom.onRoomNameDecided += () =>
		{
			m_InputPass.SetActive( true );
			// Name mode opens the input window pre-filled with the current room name;
			// onRoomNameDecided or onRoomNameCanceled then closes it.
			m_InputPass.SetInputMode( Menu_Online_InputPassword.Mode.Name );
			m_InputPass.SetInputText( m_CreateRoom.GetRoomName() );
			SetSelectedGameObject( m_InputPass.GetGameObject( 0 ) );
		};

		//けってー
		m_CreateRoom.onConfirmDecided += ( bool key ) =>
		{
            // When key is true a password is asked for first and onSetPassDecided creates the
            // room; otherwise the room is created at once.
            if (key)
			{
				m_InputPass.SetActive( true );
				m_InputPass.SetInputMode( Menu_Online_InputPassword.Mode.Setting );
                m_InputPass.SetInputText( string.Empty );
				SetSelectedGameObject( m_InputPass.GetGameObject( 0 ) );
			}else{
				m_EventSystem.SetActive(false);
                m_SearchWindow.SetActive( true );
				m_SearchWindow.StartTextUpdate();
                m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_CreatingRoom ) );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.Join );
                StartCoroutine( m_SearchWindow.CreateRoom( m_CreateRoom.GetCreateRoomInfo() ) );
			}
		};

		//作るフォーム　もどる
		m_CreateRoom.onCancel += () =>
        {
            m_CreateRoom.SetActive( false );
            SetSelectedGameObject( m_Menu.GetGameObject( 2 ) );
        };



		//部屋リスト
		//けってー
		m_RoomList.onRoomDicided += ( Menu_Online_Room room ) =>
		{
            //部屋に入る
			if( room.key )
            {
                m_InputPass.SetActive(true);
				m_InputPass.SetInputMode( Menu_Online_InputPassword.Mode.Check );
                m_InputPass.SetInputText( string.Empty );
                SetSelectedGameObject( m_InputPass.GetGameObject( 0 ) );
            }else{
				m_EventSystem.SetActive(false);
				m_SearchWindow.SetActive(true);
				m_SearchWindow.StartTextUpdate();
                m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Join ) );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.Join );
                StartCoroutine( m_SearchWindow.JoinRoom( room, false ) );
            }
		};
		//もどる
		m_RoomList.onCancel += () =>
        {
			m_RoomList.SetActive( false );
			// Focus returns to item 7 of the search menu, the same item the close-window handler
			// uses.
			SetSelectedGameObject( m_SearchMenu.GetGameObject( 7 ) );
		};



		//SearchWindow
		//対戦相手探しセイコー
		m_SearchWindow.onSearchSuccess += ( List<Menu_Online_Room> list, bool quicksearch ) =>
		{
			if (quicksearch)
			{
				// For example, with 1 to 5 rooms randRange is 0 or less and the first room is
				// joined; with 8 rooms randRange is 3 and Random.Range picks index 0, 1 or 2,
				// since its int upper bound is exclusive.
				Menu_Online_Room room = list[0];

				if(list.Count >= 2)
				{
					int randRange = list.Count - 5;

					if ( randRange > 0 ) {
						int index = UnityEngine.Random.Range( 0, randRange );
						room = list[index];
					}
				}
                m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Join ) );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.Join );
                // The quick flag is true, so a failed join reruns QuickSearch through
                // onJoinFailed.
                StartCoroutine( m_SearchWindow.JoinRoom( room, true ) );
            }
			else
			{
				m_EventSystem.SetActive(true);
				m_SearchWindow.SetActive( false );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.UnDraw );
				// Old room items are destroyed before the list is rebuilt from the new results,
				// and input is turned back on so the list can be browsed.
				m_RoomList.DestroyAllRoomObj();
				m_RoomList.InitRoomInfo( list );
				m_RoomList.CreateRoomItems();
				m_RoomList.SetActive( true );
				SetSelectedGameObject( m_RoomList.GetListTopObject() );
			}
		};
		//探しシッパイ
		m_SearchWindow.onSearchFailed += ( bool quicksearch ) =>
        {
			// Only the message and draw mode change here; the window stays up until onCloseWindow
			// hides it.
			m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Failed ) );
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.SearchFailed );
        };
		//しっぱいなので消す
		m_SearchWindow.onCloseWindow += ( bool quicksearch ) =>
        {
			m_EventSystem.SetActive(true);
			m_SearchWindow.SetActive( false );
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.UnDraw );

			// Focus goes back to the menu that started the search: the chosen quick-match item, or
			// item 7 of the search menu after closing any open room list.
			if( quicksearch )
			{
				SetSelectedGameObject( m_QuickMenu.GetSelectedItemMenu() );
			}else{
				if( m_RoomList.isActiveAndEnabled )
				{
					m_RoomList.SetActive( false );
				}
				SetSelectedGameObject( m_SearchMenu.GetGameObject( 7 ) );
			}
        };
		//パスワードウイ致がった
		m_SearchWindow.onPasswordMiss += () =>
        {
			// Input comes back and the password window reopens so the entry can be retried.
			m_EventSystem.SetActive(true);
			m_SearchWindow.SetActive( false );
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.UnDraw );
			m_InputPass.SetActive( true );
			SetSelectedGameObject( m_InputPass.GetGameObject( 0 ) );
        };
		//ゔ　じょいんせいこおおおーー
		m_SearchWindow.onJoinSuccess += () =>
		{
			// The state change lets Update load the room scene once the fade-out completes.
			Fade.GetInst().FadeOut( 10, -1 );
            State = StateEnum.GotoRoom;
		};
		//じょいんしっぱい
		m_SearchWindow.onJoinFailed += ( bool quicksearch ) =>
		{
			m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Search ) );
			if( quicksearch ){
				// Retries use the conditions still held by the menus: two values for quick search,
				// eight for the detailed search, in Search's parameter order.
				int[] condition = m_QuickMenu.GetSearchCondition();
				StartCoroutine(m_SearchWindow.QuickSearch( condition[0], condition[1] ));
			}else{
				int[] condition = m_SearchMenu.GetSearchCondition();
				StartCoroutine(m_SearchWindow.Search( condition[0], condition[1], condition[2], condition[3], condition[4], condition[5], condition[6], condition[7] ));
			}
		};
		//部屋作る失敗
		m_SearchWindow.onCreateFailed += () =>
        {
			// Like a failed search, the window stays up showing the failure until onCreateMiss
			// closes it.
			m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Create_Failed ) );
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.FailedCreate );
        };
		//作るしっぱいで消す
		m_SearchWindow.onCreateMiss += () =>
        {
			m_EventSystem.SetActive(true);
			m_SearchWindow.SetActive(false);
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.UnDraw );
        };



		//パスワードウィンドウ
		//けってー
		m_InputPass.onInputDecided += ( string pass ) =>
		{
			// The entry is compared with the selected room's password; a match joins the room,
			// while a mismatch shows the miss message, and the input window is hidden in both
			// cases.
			Menu_Online_Room room = m_RoomList.GetSelectedRoom();
            if (room.password == pass)
			{
				m_EventSystem.SetActive(false);
				m_SearchWindow.SetActive( true );
				m_SearchWindow.StartTextUpdate();
                m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Join ) );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.Join );
                StartCoroutine( m_SearchWindow.JoinRoom( room, false ) );
            }else{
				m_EventSystem.SetActive(false);
                m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Search_Pass_Miss ) );
				m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.MissPass );
				m_SearchWindow.StartTextUpdate();
                m_SearchWindow.SetActive( true );
            }
			m_InputPass.SetActive(false);
		};
		//もどる
		m_InputPass.onInputCanceled += () =>
		{
			// Cancelling the password reruns the detailed search with the search menu's current
			// conditions.
			m_InputPass.SetActive( false );
			m_SearchWindow.SetActive( true );
			m_EventSystem.SetActive(false);
            m_SearchWindow.SetMesText( Menu_Online_TextResources.GetUIText( Menu_Online_TextResources.UIText.Message_Search ) );
			int[] condition = m_SearchMenu.GetSearchCondition();
			StartCoroutine(m_SearchWindow.Search( condition[0], condition[1], condition[2], condition[3], condition[4], condition[5], condition[6], condition[7] ));
		};
		//作る
		m_InputPass.onSetPassDecided += ( string pass ) =>
        {
            // The password is stored on the create form before GetCreateRoomInfo is read, so the
            // room is created with it.
            m_CreateRoom.SetPassword(pass);
			m_EventSystem.SetActive(false);
            m_SearchWindow.SetActive(true);
			m_SearchWindow.StartTextUpdate();
            m_SearchWindow.SetMesText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Message_CreatingRoom));
			m_SearchWindow.ChangeTextUpdate( Menu_Online_SearchWindow.DrawTextMode.Join );
            StartCoroutine(m_SearchWindow.CreateRoom(m_CreateRoom.GetCreateRoomInfo()));
        };
		//作らないときもどる
		m_InputPass.onSetPassCanceled += () =>
        {
            m_InputPass.SetActive(false);
            // Focus returns to item 9 of the create-room form.
            SetSelectedGameObject( m_CreateRoom.GetGameObject( 9 ) );
        };
		//部屋作る
		m_InputPass.onRoomNameDecided += ( string name ) =>
		{
			m_InputPass.SetActive( false );
			// The name is copied back to the create form, where the next Name mode open reads it
			// as the starting text.
			m_CreateRoom.SetRoomName( name );
			SetSelectedGameObject( m_CreateRoom.GetGameObject( 0 ) );
		};
		//部屋名つくらへん
		m_InputPass.onRoomNameCanceled += () =>
		{
            // If the right mouse button went down this frame, the cancel is ignored and the name
            // window stays open.
            if (Input.GetMouseButtonDown(1))
            {
                return;
            }
            m_InputPass.SetActive(false);
			SetSelectedGameObject( m_CreateRoom.GetGameObject( 0 ) );
		};
	}



	/// <summary>
	/// Focus requests are dropped while the EventSystem object is off or obj is null, so handlers
	/// that disable input just before calling this change nothing.
	/// </summary>
	void SetSelectedGameObject( GameObject obj )
	{
		if (m_EventSystem.activeInHierarchy && obj != null)
			EventSystem.current.SetSelectedGameObject (obj);
	}






	/// <summary>
	/// Update starts this by its name string, so renaming the method would stop scene loading; it
	/// waits for the 0.9 load point before allowing activation.
	/// </summary>
	IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;	
		while(async.progress < 0.9f){
			yield return new WaitForSeconds(0);
		}
		async.allowSceneActivation = true;
		yield return async;
	}



	/// <summary>
	/// Polls the request once per frame and then hands the loaded asset to callback, when one is
	/// given, which runs once; Start awaits each call, so the windows are created in a fixed order.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (!resReq.isDone) { yield return 0; }

		if (callback != null)
		{
			callback(resReq.asset);
		}
	}
    
}
