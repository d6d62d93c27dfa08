/*
 * A per-player panel that opens a wrestler select dialog or a profile dialog and then polls that
 * dialog in UpdateInput. Opening either dialog turns off DispContentAuthor, adds a transparent
 * full-canvas blocker and raises onWindowFocus. Closing it destroys the dialog and the blocker,
 * turns DispContentAuthor back on and raises onWindowLostFocus. A pick is reported through
 * onWrestlerSelect, and the panel then shows the wrestler's full name and the OK image. The dialog
 * page of the last valid pick is kept for the next time the select dialog opens.
 */
using UnityEngine;
using UnityEngine.UI;

using DB = DataBase;
using SP = SaveData;
using PromoterList = WrestlerSelectCommon.PromoterListElm;
using ExceptWrestler = Dialog_WrestlerSelect.ExcludedWrestler;


public class Menu_OnlineRoom_WrestlerPanel : Menu_OnlineRoom_Selectable
{
	public delegate void OnWindowFocus();
	public delegate void OnWindowLostFocus();
	/// <summary>
	/// The first argument is the chosen wrestler id; a negative id means nothing was chosen, and it
	/// comes with costume slot 0.
	/// </summary>
	public delegate void OnWrestlerSeslect( WrestlerID wrestlerNo, int cos_slot_no );
	public delegate void OnSelectCancel();

	public event OnWindowFocus		onWindowFocus;
	public event OnWindowLostFocus	onWindowLostFocus;
	public event OnWrestlerSeslect	onWrestlerSelect;



	// レスラー選択ウィンドウのポインタ
	GameObject		m_WrestlerSelectWindowPrefab;
	GameObject		m_WrestlerProfilePrefab;
	/// <summary>
	/// Non-null only while a profile dialog is open; UpdateInput treats it as the open flag.
	/// </summary>
	Menu_OnlineRoom_WrestlerProfile	m_WrestlerProfile;
	Guide			GuideScript			= null;
	/// <summary>
	/// Guide text saved when the select dialog opens and restored when that dialog closes.
	/// </summary>
	string			infoh_tmp			= null;

	Text			m_Text;
	Image			m_OK;

	GameObject		m_Blocker;


	// 選択中のレスラーの情報
	int lastPage_Org					= -1;
	int lastPage_Group					= -1;
	/// <summary>
	/// -1 and Invalid mean no page is stored; GetCurrentPage fills these after a valid pick.
	/// </summary>
	WrestlerID lastPage_WrestlerID		= WrestlerID.Invalid;

	public Menu_OnlineRoom.ePlayer player { get; set; }
	public string text
	{
		get
		{
			return m_Text.text;
		}
		set
		{
			m_Text.text = value;
		}
	}
	public bool ok
	{
		get
		{
			// Unity's object-to-bool conversion makes this true while the OK Image exists,
			// whatever Enable_Ok last set.
			return m_OK;
		}
	}

	public void Enable_Ok( bool flg )
	{
		m_OK.enabled = flg;
	}


	//	Initialize
	protected override void Awake()
	{
		base.Awake();

		m_WrestlerSelectWindowPrefab	= Resources.Load( "Interface/Prefab/Dialog_WrestlerSelect", typeof(GameObject) ) as GameObject;
		m_WrestlerProfilePrefab			= Resources.Load( "Interface/OnlineRoom/Prefabs/Dialog_WrestlerProfile", typeof(GameObject) ) as GameObject;

		m_Text		= transform.Find( "Text" ).GetComponentInChildren<Text>();
		m_OK		= transform.Find( "OK" ).GetComponentInChildren<Image>();

		m_Text.text		= string.Empty;
		m_OK.enabled	= false;

		// The Guide object may be missing from the scene, so GuideScript can stay null and every
		// use of it is guarded.
		GameObject ptr = GameObject.Find( "Guide" );
		if( ptr != null )
			GuideScript = ptr.GetComponent<Guide>();
	}



	public override void UpdateInput()
	{
		base.UpdateInput();


		// The select dialog is reached through its static inst; once flg_Active is false, the
		// dialog is torn down.
		if( Dialog_WrestlerSelect.inst != null )
		{
			// 操作無効フラグが立ったら消す
			if( Dialog_WrestlerSelect.inst.flg_Active == false )
			{
				if( GuideScript != null )	GuideScript.SetText( infoh_tmp ); 

				GameObject.Destroy( Dialog_WrestlerSelect.inst.gameObject );
				// Clearing inst stops later frames from handling the destroyed dialog again.
				Dialog_WrestlerSelect.inst = null;

				if( onWindowLostFocus != null )
					onWindowLostFocus();

				GameObject.Destroy( m_Blocker );

				DispContentAuthor.inst.Activate( true );
			}
			else
			{
				// 選択設定フラグが立っていることを確認
				if( Dialog_WrestlerSelect.inst.flg_SettingFinish )
				{
					// もしキャンセルしていたら吐く
					if( Dialog_WrestlerSelect.inst.flg_Cancel )
					{
					}
					// なんもねぇ
					else if( Dialog_WrestlerSelect.inst.selectedWrestler < 0 )
					{
						// テキストを消して、OKを非表示にする
						m_Text.text			= string.Empty;
						m_OK.enabled		= false;


						// Listeners receive the negative id with slot 0.
						if( onWrestlerSelect != null )
							onWrestlerSelect( Dialog_WrestlerSelect.inst.selectedWrestler, 0 );
					}
					else
					{
						// 現在選択してるものを取得する
						Dialog_WrestlerSelect.inst.GetCurrentPage( out lastPage_Org, out lastPage_Group, out lastPage_WrestlerID );
						
						// テキストをいれて、OKを表示する
						m_Text.text			= DB.GetWrestlerFullName( Dialog_WrestlerSelect.inst.selectedWrestler );
						m_OK.enabled		= true;

						if( onWrestlerSelect != null )
							onWrestlerSelect( Dialog_WrestlerSelect.inst.selectedWrestler, Dialog_WrestlerSelect.inst.result_costume_num );
					}



					if( GuideScript != null )	GuideScript.ChangeID( 35 ); 
				}
			}
		}

		// The profile dialog is polled the same way and closed once its flg_Active turns false.
		if( m_WrestlerProfile != null )
		{
			if( m_WrestlerProfile.flg_Active == false )
			{
				Destroy( m_WrestlerProfile.gameObject );
				m_WrestlerProfile	= null;

				if( onWindowLostFocus != null )
					onWindowLostFocus();

				GameObject.Destroy( m_Blocker );

				DispContentAuthor.inst.Activate( true );
			}
		}
	}

	public void ShowWrestlerSelectWindow()
	{
		DispContentAuthor.inst.Activate( false );

		int sort, group;
		WrestlerID wrestler;

		// With a stored wrestler, the group comes from the database and the organization from the
		// save data's group list, and a negative group sends -1 for both. Without one, the stored
		// organization and group are used.
		wrestler	= lastPage_WrestlerID;
		if( wrestler != WrestlerID.Invalid )
		{
			//	タイトル戦の場合はこれ
			group	= DB.GerWrestlerGroupID( wrestler );
			if( group >= 0 )
			{
				sort	= SP.inst.groupList[group].organizationID;
				if( lastPage_Group == -1 ) group = lastPage_Group;
			}
			else
			{
				sort	= -1;
				group	= -1;
			}
		}
		else
		{
			sort		= lastPage_Org;
			group		= lastPage_Group;
			wrestler	= lastPage_WrestlerID;
		}

		// Init is called through the static inst straight after Instantiate, so this relies on
		// inst already pointing at the new dialog.
		Instantiate( m_WrestlerSelectWindowPrefab );
		// The player value is shifted by one into MenuPadKind, e.g. player 0 becomes pad kind 1.
		Dialog_WrestlerSelect.inst.Init(
			Dialog_WrestlerSelect.MenuMode.Normal, PadPort.Any, (MenuPadKind)((int)player + 1) ,
			PromoterList.All, (ExceptWrestler)0,
			sort, group, wrestler,
			false, false, false, false, true );


		//	インフォメーション書き換え
		if( GuideScript != null )
		{
			infoh_tmp = GuideScript.GetText();
			//	誰もいません
			GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_005_00 );
			GuideScript.ChangeID( 36 ); 
		}



		//	エディットポイントの設定
		Lobby lobby			= MonoSingleton<Network>.instance.GetLobbyData();
		// The edit point limit defaults to 1000. Only in a Logic lobby do Under280 and Under180
		// lower it to 280 or 180, and any other point setting keeps 1000.
		int editPoint		= 1000;

		//	通信情報から制限がかけられてる場合
		if( lobby.vs == LOBBYINFO_VS.Logic )
		{
			switch( lobby.point )
			{
			case LOBBYINFO_Point.Under280:
				editPoint = 280;
				break;
			case LOBBYINFO_Point.Under180:
				editPoint = 180;
				break;
			}
		}

		Dialog_WrestlerSelect.inst.Set_SelectionEditPoint( editPoint );

		m_Blocker = CreateBlocker( GetComponent<Graphic>().canvas.rootCanvas, 10 );

		if( onWindowFocus != null )
			onWindowFocus();

		// OK stays hidden while the dialog is open and comes back only after a valid pick.
		m_OK.enabled = false;
	}

	//	サイドメニュー起動
	public void ShowWrestlerProfile( LobbyMember member, int wrestlerNo )
	{
		DispContentAuthor.inst.Activate( false );

		m_WrestlerProfile = Instantiate( m_WrestlerProfilePrefab ).GetComponent<Menu_OnlineRoom_WrestlerProfile>();
		m_WrestlerProfile.Ctrl_No = (int)player + 1;
		// Both numbers are shifted by one, e.g. wrestlerNo 0 is sent as 1.
		m_WrestlerProfile.wrestler_no = wrestlerNo + 1;

		// A null member leaves the record fields unset; shoot records are read as win, lose and
		// draw at indexes 0, 1 and 2.
		if( member != null )
		{
			m_WrestlerProfile.SetLineCondition( member.Lan_Quality );
			m_WrestlerProfile.SetUserName( member.UserName );
			m_WrestlerProfile.SetLogicBestMatchResults( member.Record_Style_Prowrestling_Logic );
			m_WrestlerProfile.SetManualBestMatchResults( member.Record_Style_Prowrestling_Manual );
			m_WrestlerProfile.SetLogicNumWin( member.Record_Style_Shoot_Logic[0] );
			m_WrestlerProfile.SetLogicNumLose( member.Record_Style_Shoot_Logic[1] );
			m_WrestlerProfile.SetLogicNumDraw( member.Record_Style_Shoot_Logic[2] );
			m_WrestlerProfile.SetManualNumWin( member.Record_Style_Shoot_Manual[0] );
			m_WrestlerProfile.SetManualNumLose( member.Record_Style_Shoot_Manual[1] );
			m_WrestlerProfile.SetManualNumDraw( member.Record_Style_Shoot_Manual[2] );
		}
		
		m_Blocker		= CreateBlocker( GetComponent<Graphic>().canvas.rootCanvas, 10 );

		if( onWindowFocus != null )
			onWindowFocus();
	}

	/// <summary>
	/// Stretches a RectTransform over the whole root canvas using anchors 0 to 1 and a zero size
	/// delta. It gets its own Canvas with overridden sorting order in the root's sorting layer,
	/// plus a GraphicRaycaster and a clear Image, so raycasts hit it and pointer events stop here
	/// rather than reaching UI sorted beneath it. The caller keeps the returned object in m_Blocker
	/// and destroys it when the dialog closes.
	/// </summary>
	GameObject CreateBlocker( Canvas rootCanvas, int sortingOrder )
	{
		GameObject	obj	= new GameObject( "Blocker" );

		RectTransform rt	= obj.AddComponent<RectTransform>();
		rt.SetParent( rootCanvas.transform, false );
		rt.anchorMin		= Vector3.zero;
		rt.anchorMax		= Vector3.one;
		rt.sizeDelta		= Vector2.zero;

		Canvas canvas					= obj.AddComponent<Canvas>();
		canvas.overrideSorting			= true;
		//	描画しているレイヤーをベースにする
		canvas.sortingLayerID			= rootCanvas.sortingLayerID;
		//	描画レイヤー内の優先順位を上書きする
		canvas.sortingOrder				= sortingOrder;

		obj.AddComponent<GraphicRaycaster>();

		Image img						= obj.AddComponent<Image>();
		img.color						= Color.clear;

		return obj;
	
	}
}
