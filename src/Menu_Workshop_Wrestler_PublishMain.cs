/*
 * Runs the scene that uploads locally edited wrestlers to the Steam Workshop. Awake instantiates
 * every dialog prefab and wires their callbacks in SetupEventHandler, and Update then drives an
 * ePhase state machine. ChangePhase only records the next phase; OnPhaseChanged applies it at the
 * start of the following frame. The user picks wrestlers from a list and finalizes each one's
 * publish info, which captures a thumbnail and adds the item to m_EntryIdList. Confirming through
 * the decide and overwrite dialogs starts UploadItem, which creates or updates one Workshop item
 * per entry. m_SelectingId and m_EntryIdList hold positions in m_EditItemIdList, and that list
 * holds indices into SaveData's editWrestlerData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Steamworks;

/// <summary>
/// Scene controller for wrestler publishing, built on Menu_Workshop_MenuBase, which supplies
/// SetGameObjectSelected.
/// </summary>
public class Menu_Workshop_Wrestler_PublishMain : Menu_Workshop_MenuBase {

	////////////////////////////////////////////////////////////////////////////////
	//! メニューボタンのコマンド
	////////////////////////////////////////////////////////////////////////////////
	public struct BUTTON_DATA {
		public string label_name;
		public int select_type;
		public int button_type;
		public string Commentary;
		public BUTTON_DATA( string label_name, int select_type, int button_type, string Commentary )
		{
			this.label_name		= label_name;
			this.select_type	= select_type;
			this.button_type	= button_type;
			this.Commentary		= Commentary;
		}
	}

	// 遷移する
	private enum SELECT_SCENE {
		/// <summary>
		/// Transiton_SelectScene returns at once for THIS_SCENE, and TITLE maps to an empty scene
		/// name, so neither one loads anything.
		/// </summary>
		THIS_SCENE,
		CRAFTMODE_1,
		RETURN,
		TITLE,
	}

	/// <summary>
	/// Update handles FADE_IN, SELECT_ITEM, PUBLISH_MENU, INPUT_PUBLISH_INFO and PUBLISH_SUCCESS.
	/// During the other phases, dialog callbacks and UploadItem move the flow on. NULL is the
	/// default of both phase fields until Start requests FADE_IN.
	/// </summary>
	private enum ePhase {
		NULL,
		FADE_IN,
		SELECT_ITEM,
		PUBLISH_MENU,
		INPUT_PUBLISH_INFO,
		PUBLISH_DECIDE,
		PUBLISH_OVERWRITE,
		/// <summary>
		/// Set while UploadItem runs; UploadItem leaves it by requesting PUBLISH_SUCCESS on success
		/// and on failure alike.
		/// </summary>
		PUBLISH,
		PUBLISH_SUCCESS,
		/// <summary>
		/// Entered from ReturnMenu; Update has no case for it, so the state machine idles while
		/// LoadNext fades out and loads the next scene.
		/// </summary>
		FADE_OUT,
	}

	/// <summary>
	/// Result of Clone() on the selected wrestler's save data, handed to the profile coroutine in
	/// Update.
	/// </summary>
	private EditWrestlerData edit_data;
	/// <summary>
	/// editWrestlerID of the selected wrestler as an int. Update adds 1 before casting it to
	/// WrestlerID for the profile, while the preview in INPUT_PUBLISH_INFO receives it without that
	/// offset.
	/// </summary>
	private int data_num;

	////////////////////////////////////////////////////////////////////////////////

	private Vector2 m_WrestlerPos = new Vector2(-0.74f, 0f);
	////////////////////////////////////////////////////////////////////////////////
	// [ Private定数

	// メニュー段数
	private const int DEPTH_MAX = 4;
	////////////////////////////////////////////////////////////////////////////////
	// [ Privateメンバ

	private ScrollText script_ScrollText;

	/// <summary>
	/// Fetched in Start; Wakeup_Dialog_WrestlerProfile parents the profile dialog under its center
	/// transform, so Start must set it before that call.
	/// </summary>
	private Ngui_Lib	ngui;

	/// <summary>
	/// Row of Obj_Button_List that Update_Button reads; Awake sets it to 0.
	/// </summary>
	private int Menu_Depth_Index;
	private int Menu_SelectHeight;
	private SELECT_SCENE Select_Scene;
	/// <summary>
	/// Loaded in Awake and instantiated once in Wakeup_Dialog_WrestlerProfile.
	/// </summary>
	private GameObject	prefab_Dialog_WrestlerProfile;
	
	private GameObject	Obj_Title;
	/// <summary>
	/// Jagged array with one row per menu depth; Start allocates DEPTH_MAX rows.
	/// </summary>
	private GameObject[][] Obj_Button_List;

	private int active_cursor;	//! 現在カーソルが、合わせられているオブジェクトのID
	private int active_count_max;	//! selectable = Onになっている数

	/// <summary>
	/// Set by every ChangePhase call. SELECT_ITEM consumes it on its first frame to set the guide
	/// text and skips input handling for that frame.
	/// </summary>
	private bool m_PhaseInit;
	/// <summary>
	/// m_Phase is the phase in effect; m_NextPhase is the requested one. Update calls
	/// OnPhaseChanged whenever they differ.
	/// </summary>
	private ePhase m_Phase;
	private ePhase m_NextPhase;

	/// <summary>
	/// Dialogs that Awake instantiates under Canvas; their callbacks are wired in
	/// SetupEventHandler.
	/// </summary>
	private Menu_Workshop_PublishMenu m_PublishMenu;
	private Menu_Workshop_PublishItemListWindow m_PublishItemList;
	private Menu_Workshop_PublishInfoWindow m_PublishInfoWindow;
	
	private Menu_Workshop_InputPublishInfo m_InputPublishInfo;
	/// <summary>
	/// The only dialog parented under Canvas3D; its world position is also used as the thumbnail
	/// capture point.
	/// </summary>
	private Menu_Workshop_Wrestler_Preview m_Preview;
	private Menu_Workshop_InputText m_InputTitle;
	private Menu_Workshop_InputProText m_InputDescription;
	private Menu_Workshop_InputProText m_InputChangeNotes;
	private Menu_Workshop_Wrestler_InputTag m_InputTag;

	private Menu_Workshop_PublishDecide m_PublishDecide;
	private Menu_Workshop_PublishOverwrite m_PublishOverwrite;
	private Menu_Workshop_Publishing m_Publishing;

	private GameObject m_EventSystem;
	/// <summary>
	/// Taken with GetComponent from this same GameObject, so these components must sit beside this
	/// script.
	/// </summary>
	private SteamWorkshop_UGC m_SteamWorkshop;
	private Menu_Workshop_ThumbnailManager m_ThumbnailManager;
	private Menu_Workshop_ItemFileManager m_ItemFileManager;
	/// <summary>
	/// Publish info for the wrestler at m_SelectingId. It is null when there are no items, and it
	/// is rebuilt on each selection change and when the publish result is closed.
	/// </summary>
	private Menu_Workshop_PublishInfo m_PublishInfo;

	// 現在投稿するアイテムのリスト
	private List<int> m_EntryIdList;

	/// <summary>
	/// Save indices of wrestlers eligible for publishing, built once in Awake. Its positions match
	/// the rows of the item list window.
	/// </summary>
	private List<int> m_EditItemIdList;
	/// <summary>
	/// Last list position acted on. Update compares it with the list's selection to detect a
	/// change; it stays -1 only when the list is empty.
	/// </summary>
	private int m_SelectingId = -1;

	/// <summary>
	/// Handle of the running profile refresh. It is stopped before a new one starts, so two
	/// refreshes never overlap.
	/// </summary>
	private Coroutine m_UpdateWrestlerCoroutine;
	

	////////////////////////////////////////////////////////////////////////////////
	// [ Public 関数

	public Ngui_Lib Get_Ngui() { return ( ngui ); }

	////////////////////////////////////////////////////////////////////////////////
	// [ Private 関数

	private void ReturnMenu()
	{
		// Plays the select sound and starts the fade-out and load of Scene_Workshop. It disables
		// the EventSystem so no more UI input arrives during the fade. StartCoroutine by string
		// finds LoadNext by name, so renaming that method breaks this call without a compile
		// error.
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
		StartCoroutine("LoadNext", "Scene_Workshop");
		m_EventSystem.SetActive(false);
		ChangePhase(ePhase.FADE_OUT);
	}

	/// <summary>
	/// Stays null if no object named Guide exists; OnPhaseChanged checks for null before ChangeID.
	/// </summary>
	private Guide GuideScript;
	private GameObject Obj_WrestlerProfile;
	private Menu_Workshop_Wrestler_Profile script_wrestlerProfile;
	


	/// <summary>
	/// Builds the whole dialog set and the item list. SetupEventHandler must run after every dialog
	/// is instantiated, because it subscribes to their callbacks. m_EditItemIdList must exist
	/// before Start uses it.
	/// </summary>
	private void Awake() {
		GameObject label = GameObject.Find("Canvas/Label");
		if (label != null){
			RawImage img = label.GetComponent<RawImage>();
			if (img != null){
				img.texture = Resources.Load<Texture>("Interface/Workshop/WORK_SHOP_Steam");
			}	
		}

		var guideObject = GameObject.Find("Guide");
		if(guideObject != null){
			GuideScript = guideObject.GetComponent<Guide>();
		}

		// The EventSystem stays disabled until the FADE_IN phase sees the fade finish. The
		// reference is kept here because GameObject.Find cannot locate an inactive object later.
		m_EventSystem = GameObject.Find("EventSystem");
		m_EventSystem.SetActive(false);
		Application.targetFrameRate = 60;

		
		// Computed once; the list is not refreshed while the scene is open.
		m_EditItemIdList = GetEditItemIdList_Wrestler();

		Cursor.visible = true;

		// The scroll text object is found by full hierarchy path and hidden right away.
		GameObject scrollLabelObject = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText	= scrollLabelObject.GetComponent<ScrollText>();
		script_ScrollText.gameObject.SetActive( false );
		
		prefab_Dialog_WrestlerProfile = ( GameObject )( Resources.Load( "Interface/Workshop/Prefabs/Dialog_WrestlerProfile" ) );

		Menu_Depth_Index = 0;

		// Adds a Skill_List component to this object when no instance exists yet, so later code
		// can reach Skill_List.GetInst().
		if( Skill_List.GetInst() == null ) {
			this.gameObject.AddComponent<Skill_List>();
		}

		// 2D dialogs go under Canvas and the 3D preview under Canvas3D.
		Transform parent = GameObject.Find("Canvas").transform;
        Transform parent3D = GameObject.Find("Canvas3D").transform;

        // Passing false as the last Instantiate argument keeps each prefab's local layout relative
        // to its new parent.
        m_PublishMenu = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/PublishMenu"), parent, false)).GetComponent<Menu_Workshop_PublishMenu>();
        m_PublishItemList = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishItemListWindow"), parent, false)).GetComponent<Menu_Workshop_PublishItemListWindow>();
        m_PublishInfoWindow = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishInfo"), parent, false)).GetComponent<Menu_Workshop_PublishInfoWindow>();

        m_InputPublishInfo = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputPublishInfo"), parent, false)).GetComponent<Menu_Workshop_InputPublishInfo>();
		m_Preview = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Wrestler_Preview"), parent3D, false)).GetComponent<Menu_Workshop_Wrestler_Preview>();
        m_InputTitle = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputTitle"), parent, false)).GetComponent<Menu_Workshop_InputText>();
		// The title dialog and the two text dialogs share prefab classes, so each instance is told
		// which field it edits.
		m_InputTitle.SetInputMode(Menu_Workshop_InputText.Mode.Title);
		m_InputDescription = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProDescription"), parent, false)).GetComponent<Menu_Workshop_InputProText>();
		m_InputDescription.SetInputMode(Menu_Workshop_InputProText.Mode.Description);
		m_InputChangeNotes = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProChangeNotes"), parent, false)).GetComponent<Menu_Workshop_InputProText>();
		m_InputChangeNotes.SetInputMode(Menu_Workshop_InputProText.Mode.ChangeNotes);
		m_InputTag = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Wrestler_InputTag"), parent, false)).GetComponent<Menu_Workshop_Wrestler_InputTag>();

        m_PublishDecide = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecide"), parent, false)).GetComponent<Menu_Workshop_PublishDecide>();
        m_PublishOverwrite = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishOverwrite"), parent, false)).GetComponent<Menu_Workshop_PublishOverwrite>();
        m_Publishing = ((GameObject)Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Publishing"), parent, false)).GetComponent<Menu_Workshop_Publishing>();
		
		// Publishing (AddItem) starts disabled; it is enabled only after a thumbnail succeeds and
		// an entry exists.
		m_PublishDecide.SetMode(Workshop_Item.Wrestler);
		m_PublishMenu.SetSelectableAddItem(false);
		// The item list, info window and menu start visible, and every modal dialog starts hidden.
		m_PublishMenu.SetActive(true);
		m_PublishItemList.SetActive(true);
		m_PublishInfoWindow.SetActive(true);
		m_InputPublishInfo.SetActive(false);
		m_Preview.SetActive(false);
		m_InputTitle.SetActive(false);
		m_InputDescription.SetActive(false);
		m_InputChangeNotes.SetActive(false);
		m_InputTag.SetActive(false);
		m_PublishDecide.SetActive(false);
		m_PublishOverwrite.SetActive(false);
		m_Publishing.SetActive(false);

		m_ThumbnailManager = this.gameObject.GetComponent<Menu_Workshop_ThumbnailManager>();
		m_ItemFileManager = this.gameObject.GetComponent<Menu_Workshop_ItemFileManager>();
		m_SteamWorkshop = this.gameObject.GetComponent<SteamWorkshop_UGC>();

		// Subscribes to every dialog callback once. Calling this again would register each handler
		// a second time.
		SetupEventHandler();
		m_PublishInfo = null;

		m_EntryIdList = new List<int>();
	}

	// Use this for initialization
	void Start() {
		// Must come before Wakeup_Dialog_WrestlerProfile, which reads ngui.
		ngui = Menu_ResourceManager.Get_Ngui();

		Obj_Button_List = new GameObject[ DEPTH_MAX ][];

		// Creates the profile dialog and resets the info window before the first item is shown.
		Wakeup_Dialog_WrestlerProfile();
		Wakeup_Dialog_PublishInfo();
		
		// Names are produced in the order of m_EditItemIdList, so a list row equals a position in
		// that list.
		m_PublishItemList.Setup(GetItemNameList(m_EditItemIdList));
		
		// フォーカスを設定する(指定しない場合はリストの１番目になる)
		if (m_EditItemIdList.Count > 0){
			// Preselects the first row. The profile is filled through Update_EditWrestlerProfile
			// with the save index, while later selection changes in Update use Update_WrestlerInfo
			// with a cloned copy.
			m_SelectingId = 0;
			EditWrestlerData wrestlerData = SaveData.inst.editWrestlerData[m_EditItemIdList[0]];
			data_num = (int)wrestlerData.editWrestlerID;
			m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, m_EditItemIdList[0]);
			if(m_UpdateWrestlerCoroutine != null){
				StopCoroutine(m_UpdateWrestlerCoroutine);
				m_UpdateWrestlerCoroutine = null;
			}
			m_UpdateWrestlerCoroutine = StartCoroutine(script_wrestlerProfile.Update_EditWrestlerProfile(m_EditItemIdList[0], m_WrestlerPos));
			m_PublishItemList.UpdateCheckMark(m_EntryIdList);
			m_PublishInfoWindow.Set(m_PublishInfo);
		} else {
			// With no eligible wrestlers, the profile is cleared and FADE_IN will move straight to
			// PUBLISH_MENU.
			m_PublishInfo = null;
			script_wrestlerProfile.Reset_WreslerInfo();
		}

		// 開幕の演出
		ChangePhase(ePhase.FADE_IN);
	}

	// ! メニューカーソルの位置と、
	// ! オブジェクトのスプライトを連動させる
	private void Update_Button() {
		// Walks the first active_count_max buttons of the current depth row. The button at
		// active_cursor is turned On and clears the scroll text; the rest are turned Off.
		for ( int ii = 0; ii < active_count_max; ii++ ) {
			ButtonSelect ButtonSelect = Obj_Button_List[ Menu_Depth_Index ][ ii ].GetComponent<ButtonSelect>();

			if ( ii == active_cursor ) {
				ButtonSelect.Set_Active( ButtonSelect.State.On );
				script_ScrollText.SetText( string.Empty );
			} else {
				ButtonSelect.Set_Active( ButtonSelect.State.Off );
			}
		}
	}
	
	//! カーソル位置の調節
	private void UpdateCursor() {
	}
	
	//! シーン遷移
	private void Transiton_SelectScene() {
		// Example: with Select_Scene RETURN and GlobalParam.flg_ReturnMission false, this loads
		// Scene_MainMenu. Unlike LoadNext, the load is synchronous and has no fade.
		if ( Select_Scene == SELECT_SCENE.THIS_SCENE ) { return; }

		string Scene_Name = string.Empty;

		switch ( Select_Scene ) {
			case SELECT_SCENE.CRAFTMODE_1: Scene_Name = "Scene_WrestlerEditMenu"; break;
			case SELECT_SCENE.RETURN:
				{
					if (GlobalParam.flg_ReturnMission == false)
					{
						Scene_Name = "Scene_MainMenu";
					}
					else
					{
						Scene_Name = "Scene_Mission";
					}

				}
				break;
			case SELECT_SCENE.TITLE:
					Scene_Name = string.Empty;
			break;
		}

		if ( Scene_Name != string.Empty ) {
			SceneManager.LoadScene(Scene_Name );
		}
	}

	// ! 毎フレーム更新
	private void Update() {
		// A phase requested during frame N is applied at the start of frame N+1, before this
		// frame's switch runs.
		if( m_Phase != m_NextPhase ) {
			OnPhaseChanged( m_NextPhase );
		}

		switch( m_Phase ) {
		case ePhase.FADE_IN:

			// Waits for the opening fade, then enables UI input. It goes to SELECT_ITEM when there
			// are items and to PUBLISH_MENU otherwise.
			if( Fade.GetInst().IsFadeFinish() ) {
				m_EventSystem.SetActive(true);

				if (m_EditItemIdList.Count != 0) {
					ChangePhase(ePhase.SELECT_ITEM);
				} else {
					ChangePhase(ePhase.PUBLISH_MENU);
				}
			}

			break;
		case ePhase.SELECT_ITEM:
			// Returning leaves Update entirely, so no input is processed on the frame the phase is
			// entered.
			if (m_PhaseInit) {
				GuideScript.SetText (Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.WrestlerRegistration_List));
				m_PhaseInit = false;
				return;
			}

			// If focus has moved onto either menu button, for example by mouse or navigation,
			// control passes to the menu phase.
			if (EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0) ||
			    EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(1)) {
				ChangePhase(ePhase.PUBLISH_MENU);
				break;
			}

			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight)) {
				ChangePhase(ePhase.PUBLISH_MENU);
				break;
			}

			// Cancel only moves focus to menu button 1; the focus check above turns that into
			// PUBLISH_MENU on the next frame.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
				SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
				break;
			}

			// The list processes its input first, so GetSelectingId below already reflects this
			// frame's cursor move.
			m_PublishItemList.UpdateInput();
			m_PublishItemList.UpdateCheckMark(m_EntryIdList);

			int selectId = m_PublishItemList.GetSelectingId();
			// Reloads only when the row changed. If the save entry is null, the method returns
			// without updating m_SelectingId, so the same row is tried again next frame.
			if (m_SelectingId != selectId) {
				int itemId = m_EditItemIdList[selectId];
				EditWrestlerData wrestlerData = SaveData.GetInst().editWrestlerData[itemId];
				if (wrestlerData == null) {
					return;
				}

				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
								
				edit_data = wrestlerData.Clone();

				data_num = (int)wrestlerData.editWrestlerID;

				m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);

				if(m_UpdateWrestlerCoroutine != null){
					StopCoroutine(m_UpdateWrestlerCoroutine);
					m_UpdateWrestlerCoroutine = null;
				}
				// The previous refresh is stopped above so an older wrestler's info cannot finish
				// after this one.
				m_UpdateWrestlerCoroutine = StartCoroutine(script_wrestlerProfile.Update_WrestlerInfo((WrestlerID)data_num + 1, edit_data, m_WrestlerPos));

				m_PublishInfoWindow.Set(m_PublishInfo);

				m_SelectingId = selectId;
			}

			break;
		case ePhase.PUBLISH_MENU:
			// The guide text follows the focused button: registration text for button 0, return
			// text otherwise. It is rewritten only when it differs, not every frame.
			string guidestr = string.Empty;
			if (EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0)) {
				guidestr = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.WrestlerRegistration_Registration);
				if (GuideScript.GetText () != guidestr) {
					GuideScript.SetText (Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.WrestlerRegistration_Registration));
				}
			} else {
				guidestr = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.Return);
				if (GuideScript.GetText () != guidestr) {
					GuideScript.SetText (Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.Return));
				}
			}
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
				ReturnMenu();
				break;
			}

			break;
		case ePhase.INPUT_PUBLISH_INFO:
			break;
		case ePhase.PUBLISH_SUCCESS:
			// Cancel, Confirm or a right mouse click closes the result. m_PublishInfo is replaced
			// by a fresh instance built from its client id. The onCloseWindow delegate is then
			// invoked directly, running the close handler from SetupEventHandler.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
			    GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ||
			    Input.GetMouseButtonDown(1)) {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, m_PublishInfo.GetClientId());
				m_Publishing.onCloseWindow();
			}

			break;
		}
	}

	// ! ログイン初期のボタンの可視化
	private void ButtonActive( bool flg ) {
		// Toggles the first DEPTH_MAX - 2 rows. With DEPTH_MAX 4, row 0 gets 3 buttons and row 1
		// gets 2, because ButtonMax_Depth drops to 2 after the first row.
		int ButtonMax_Depth = 3;

		// 選択できるメニュー段数を限定させる
		for ( int ii = 0; ii < DEPTH_MAX - 2; ii++ ) {
			for ( int jj = 0; jj < ButtonMax_Depth; jj++ ) {
				Obj_Button_List[ ii ][ jj ].SetActive( flg );
			}

			ButtonMax_Depth = 2;
		}
	}

	// ! 詳細欄の生成
	private void Wakeup_Dialog_WrestlerProfile() {
		// Assigning transform.parent keeps the world transform, so local scale and position are
		// reset afterwards to place the dialog in the parent's space.
		Transform _parent = ngui.GetTransform_CC();
		Obj_WrestlerProfile = ( GameObject )Instantiate( prefab_Dialog_WrestlerProfile );
		Obj_WrestlerProfile.transform.parent = _parent;
		Obj_WrestlerProfile.transform.localScale = Vector3.one;

		script_wrestlerProfile = Obj_WrestlerProfile.GetComponent<Menu_Workshop_Wrestler_Profile>();
		script_wrestlerProfile.Reset_WreslerInfo();

		Obj_WrestlerProfile.transform.localPosition = new Vector3( -270, 7, 0 );
	}

	/// <summary>
	/// Clears the info window's contents and pins it at a fixed position on the right of the
	/// screen.
	/// </summary>
	private void Wakeup_Dialog_PublishInfo() {
		m_PublishInfoWindow.ResetInfo();
        m_PublishInfoWindow.SetActive(true);
        m_PublishInfoWindow.transform.localPosition = new Vector3(462, 10, 0);
    }

    /// <summary>
    /// Only records the request; OnPhaseChanged does the work next frame. If several calls happen
    /// in one frame, the last one wins. Requesting the current phase reruns no setup but still sets
    /// m_PhaseInit, so SELECT_ITEM would set its guide text again.
    /// </summary>
    private void ChangePhase(ePhase next) {
		m_NextPhase = next;
		m_PhaseInit = true;
	}

	/// <summary>
	/// Sets the visibility of each dialog for the phase being entered and assigns m_Phase last.
	/// Phases without a case only update m_Phase.
	/// </summary>
	private void OnPhaseChanged(ePhase phase) {
		switch(phase) {
			case ePhase.FADE_IN:
				m_PublishItemList.SetActive(true);
				m_PublishItemList.SetSelectableImage(true);
				script_wrestlerProfile.gameObject.SetActive( true );
				m_PublishInfoWindow.SetActive(true);
				m_PublishMenu.SetActive(true);
				break;
			case ePhase.SELECT_ITEM:
				// Entering item selection closes the input dialog and clears the preview model. It
				// also unblocks the list that the decide flow blocked.
				m_InputPublishInfo.SetActive(false);
				m_Preview.EraseWrestler();
				m_Preview.SetActive(false);
				if(GuideScript != null)
				{
					GuideScript.ChangeID(86);
				}
				m_PublishItemList.SetActive(true);
				m_PublishItemList.SetSelectableImage(true);
				m_PublishItemList.SetBlocer(false);
				script_wrestlerProfile.gameObject.SetActive( true );
				m_PublishInfoWindow.SetActive(true);
				m_PublishMenu.SetActive(true);
				break;
			case ePhase.PUBLISH_MENU:
				m_PublishItemList.SetBlocer(false);
				m_PublishItemList.SetSelectableImage(false);
				// With entries, focus goes to button 0 unless button 1 already has it. Without
				// entries there is nothing to publish, so button 1 is focused.
				if (m_EntryIdList.Count != 0) {
					if (EventSystem.current.currentSelectedGameObject != m_PublishMenu.GetGameObject(1)){
						SetGameObjectSelected(m_PublishMenu.GetGameObject(0));
					}
				} else {
					SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
				}
				
				break;
			case ePhase.INPUT_PUBLISH_INFO:
				// Swaps the list view for the input dialog. It reads m_PublishInfo, which is
				// non-null here because this phase is only reached by deciding on a list row.
				m_PublishItemList.SetActive(false);
				script_wrestlerProfile.gameObject.SetActive( false );
				m_PublishInfoWindow.SetActive(false);
				m_PublishMenu.SetActive(false);
				m_InputPublishInfo.SetActive( true );

				// 初回の自動入力のみ
				if (m_PublishInfo.is_auto_edited) {
					// is_auto_edited is true once the info has been finalized and becomes false
					// after each upload. In the false case a copy gets default change notes, so
					// m_PublishInfo stays untouched until finalize.
					m_InputPublishInfo.Set(m_PublishInfo);
				} else {
					Menu_Workshop_PublishInfo tempPublishInfo = new Menu_Workshop_PublishInfo(m_PublishInfo);
					tempPublishInfo.changeNotes = Menu_Workshop_TextResources.GetUIText (Menu_Workshop_TextResources.UIText.PublishInfo_Wrestler_DefaultSecondsChangeNotes);
					m_InputPublishInfo.Set(tempPublishInfo);
				}
				SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));

				// プレビュー再描画
				m_Preview.SetActive(true);
				if(GuideScript != null)
				{
					GuideScript.ChangeID(87);
				}
				// The preview shows the selected wrestler and title; its position later serves as
				// the thumbnail capture point.
				m_Preview.SetWrestler(true, (WrestlerID)data_num);
				m_Preview.SetTitle(m_PublishInfo.title);
				break;
			case ePhase.PUBLISH_DECIDE:
				// ダイアログの表示はPUBLISH_MENUから
				break;
			}

		m_Phase = phase;
	}

	private void SetupEventHandler() {
		// Deciding on a row that is already entered removes it, and AddItem is disabled once no
		// entries remain. Any other row opens publish-info input; the row becomes an entry only
		// after its thumbnail succeeds.
		m_PublishItemList.onDecide += (int select_no) => {
			if (m_EntryIdList.Contains(m_PublishItemList.GetSelectingId()))
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_EntryIdList.Remove(m_PublishItemList.GetSelectingId());
				m_PublishItemList.UpdateCheckMark( m_EntryIdList );
				if (m_EntryIdList.Count == 0) {
					m_PublishMenu.SetSelectableAddItem(false);
				}
			}
			else
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				ChangePhase(ePhase.INPUT_PUBLISH_INFO);
			}
		};

		// Focusing the list from any other phase returns to item selection, and the cursor sound
		// plays only on that switch.
		m_PublishItemList.onFocus += () => {
				if (m_Phase != ePhase.SELECT_ITEM) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
					ChangePhase(ePhase.SELECT_ITEM);
				}
			};

		// Fills the decide dialog with the title of each entry, read from a fresh info instance
		// per save index. It focuses button 1 and locks the menu buttons and list until the dialog
		// is answered.
		m_PublishMenu.onAddItem += () => {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_PublishDecide.SetActive(true);
				m_PublishDecide.ResetItem();
				for (int i = 0; i < m_EntryIdList.Count; i++) {
					int itemId = m_EditItemIdList[m_EntryIdList[i]];
					Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);
					m_PublishDecide.SetItem(publishInfo.title);
				}
				SetGameObjectSelected(m_PublishDecide.GetGameObject(1)); // NOだけ
				m_PublishMenu.SetSelectableButtonAddItem(false);
				m_PublishMenu.SetSelectableButtonBackItem(false);
				m_PublishItemList.SetBlocer(true);

				ChangePhase(ePhase.PUBLISH_DECIDE);
			};

		m_PublishMenu.onBack += () => {
			// Deletes the profile dialog's element before leaving the scene.
			script_wrestlerProfile.DeleteElement();
			ReturnMenu();
		};

		// Clears the UI selection first; otherwise the focus check in SELECT_ITEM would see a menu
		// button still selected and switch straight back to PUBLISH_MENU.
		m_PublishMenu.onCursorLeft += () => {
				if (m_EditItemIdList.Count != 0) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
					EventSystem.current.SetSelectedGameObject(null);
					ChangePhase(ePhase.SELECT_ITEM);
				}
			};

		m_PublishDecide.onAddItem += () => {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );

				// 新規投稿なら導線なしで進む
				if (m_EntryIdList.Count != 0) {
					// Entries whose info reports IsOverwrite need a second confirmation. If none
					// do, the phase is set, the dialog hidden and the upload started at once.
					List<int> overwriteItemIdList = GetOverwriteItemId();
					if (overwriteItemIdList.Count == 0) {
						ChangePhase(ePhase.PUBLISH);
						m_PublishDecide.SetActive(false);
						StartCoroutine(UploadItem());
					} else {
						// Lists the titles of the items to be overwritten, with focus on button 1.
						m_PublishOverwrite.SetActive(true);
						
						m_PublishOverwrite.ResetItem();
						for (int i = 0; i < overwriteItemIdList.Count; i++) {
							int itemId = overwriteItemIdList[i];
							Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);
							m_PublishOverwrite.SetItem(publishInfo.title);
						}
						SetGameObjectSelected(m_PublishOverwrite.GetGameObject(1)); // NOだけ
						m_PublishDecide.SetActive(false);
						ChangePhase(ePhase.PUBLISH_OVERWRITE);
					}
				}
			};

		// Cancelling the decide dialog unlocks both menu buttons and returns to the menu phase.
		m_PublishDecide.onBack += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			m_PublishDecide.SetActive(false);
			m_PublishMenu.SetSelectableButtonAddItem(true);
			m_PublishMenu.SetSelectableButtonBackItem(true);
			ChangePhase(ePhase.PUBLISH_MENU);

		};

		m_PublishDecide.onAgreement += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			// Opens the Workshop agreement page in a browser; no phase changes.
			Network.Wakeup_Browser_WorkshopAgreement();
		};
		
		// Overwrite confirmed: same upload path as the no-overwrite case.
		m_PublishOverwrite.onAddItem += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			ChangePhase(ePhase.PUBLISH);
			m_PublishOverwrite.SetActive(false);
			StartCoroutine(UploadItem());
		};

		// Cancelling the overwrite dialog goes back to the decide dialog with focus on its button
		// 0.
		m_PublishOverwrite.onBack += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			m_PublishDecide.SetActive(true);
			SetGameObjectSelected(m_PublishDecide.GetGameObject(0)); // OKだけ
			m_PublishOverwrite.SetActive(false);
			ChangePhase(ePhase.PUBLISH_DECIDE);
		};

		// Publishing dialog callbacks: a thumbnail success starts the dialog's own PublishData,
		// and the other callbacks show the matching result. UploadItem in this class calls
		// ShowResult directly rather than through these.
		m_Publishing.onThumbnailSuccess += ()=> {
				StartCoroutine(m_Publishing.PublishData());
			};

		m_Publishing.onThumbnailFailed +=  () => {
				m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
			};

		m_Publishing.onPublishSuccess +=  () => {
				m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
			};
		
		m_Publishing.onPublishFailed +=  () => {
				m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
			};

		// Closing the result hides the dialog and unlocks both menu buttons, which the decide
		// dialog had locked.
		m_Publishing.onCloseWindow +=  () => {
				m_Publishing.SetActive(false);
				m_PublishMenu.SetSelectableButtonAddItem(true);
				m_PublishMenu.SetSelectableButtonBackItem(true);
				ChangePhase(ePhase.PUBLISH_MENU);
			};

		// Each field handler opens its editor prefilled with the input dialog's current value and
		// focuses the editor's first element.
		m_InputPublishInfo.onTitleDecided += () =>
            {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_InputTitle.SetActive(true);
				m_InputTitle.SetInputText(m_InputPublishInfo.GetTitle());
				SetGameObjectSelected(m_InputTitle.GetGameObject(0));
			};

		m_InputPublishInfo.onDescriptionDecided += () => 
            {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_InputDescription.SetActive(true);
				m_InputDescription.SetInputText(m_InputPublishInfo.GetDescription());
				SetGameObjectSelected(m_InputDescription.GetGameObject(0));
			};

		// Only plays the select sound.
		m_InputPublishInfo.onChangeVisibilityDecided += () => 
            {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			};

		m_InputPublishInfo.onChangeNotesDecided += () => 
            {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_InputChangeNotes.SetActive(true);
				m_InputChangeNotes.SetInputText(m_InputPublishInfo.GetChangeNotes());
				SetGameObjectSelected(m_InputChangeNotes.GetGameObject(0));
			};
		
		// Prefills the tag dialog with the current tag choices; the values return through
		// m_InputTag.onClosed.
		m_InputPublishInfo.onTagDecided += () => 
            {
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
				m_InputTag.SetActive(true);
				m_InputTag.CheckStyle(m_InputPublishInfo.GetTagStyle());
				m_InputTag.CheckCategory(m_InputPublishInfo.GetTagCategory());
				m_InputTag.CheckArea(m_InputPublishInfo.GetTagArea());
				m_InputTag.CheckWeight(m_InputPublishInfo.GetTagWeight());
				m_InputTag.CheckGender(m_InputPublishInfo.GetTagGender());
			};

		// Copies every edited field into m_PublishInfo and stamps it with Unix seconds in UTC; for
		// example, 1970-01-01 00:01:40 UTC gives 100. It marks the info as edited and saves it
		// both to the item and to SaveData before capturing the thumbnail.
		m_InputPublishInfo.onFinalizeRevisionDecided += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			m_PublishInfo.title = m_InputPublishInfo.GetTitle();
			m_PublishInfo.description = m_InputPublishInfo.GetDescription();
			m_PublishInfo.style = m_InputPublishInfo.GetTagStyle();
			m_PublishInfo.category = m_InputPublishInfo.GetTagCategory();
			m_PublishInfo.area = m_InputPublishInfo.GetTagArea();
			m_PublishInfo.gender = m_InputPublishInfo.GetTagGender();
			m_PublishInfo.weight = m_InputPublishInfo.GetTagWeight();
			m_PublishInfo.visibility = m_InputPublishInfo.GetChangeVisibility();
			m_PublishInfo.changeNotes = m_InputPublishInfo.GetChangeNotes();
			m_PublishInfo.timestamp = (uint)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
			m_PublishInfo.is_auto_edited = true;
			m_PublishInfo.LocalSave();
			SaveData.GetInst().Save();
			m_PublishInfoWindow.Set(m_PublishInfo);

			//サムネイルファイルを作る
			m_ThumbnailManager.onThumbnailSuccess = () => {
                m_EntryIdList.Add(m_SelectingId);
				m_PublishItemList.UpdateCheckMark( m_EntryIdList );
                m_PublishMenu.SetSelectableAddItem(true);
                ChangePhase(ePhase.SELECT_ITEM);
            };

			m_ThumbnailManager.onThumbnailFailed = () => {
                ChangePhase(ePhase.SELECT_ITEM);
            };
            // The preview's world position is converted to screen pixels, truncated to int, and
            // passed as the capture point.
            Vector2 screenPos = Camera.main.WorldToScreenPoint(m_Preview.transform.position);
			StartCoroutine(m_ThumbnailManager.CreateThumbnail(m_PublishInfo.GetItem(), m_PublishInfo.GetClientId(), (int)screenPos.x, (int)screenPos.y));
			
			// The input dialog closes at once; the phase stays INPUT_PUBLISH_INFO, which does
			// nothing per frame, until a thumbnail callback requests SELECT_ITEM.
			m_InputPublishInfo.SetActive(false);
		};

		// Going back discards the dialog's edits, because m_PublishInfo is written only by
		// finalize.
		m_InputPublishInfo.onBackDecided += () => {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			ChangePhase(ePhase.SELECT_ITEM);
		};

		// A decided title updates both the input dialog and the preview caption, then returns
		// focus to element 0, the title row.
		m_InputTitle.onInputDecided += (string title) => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
            m_InputPublishInfo.SetTitle(title);
			m_Preview.SetTitle(title);
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0)); // タイトル入力のみ
            m_InputTitle.SetActive(false);
        };

		m_InputTitle.onInputCanceled += () => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0)); // タイトル入力のみ
            m_InputTitle.SetActive(false);
        };

		// Description edits return focus to element 1 of the input dialog.
		m_InputDescription.onInputDecided += (string description) => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
            m_InputPublishInfo.SetDescription(description);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
            m_InputDescription.SetActive(false);
        };

		m_InputDescription.onInputCanceled += () => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
            SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
            m_InputDescription.SetActive(false);
        };

		// Change note edits return focus to element 4.
		m_InputChangeNotes.onInputDecided += (string changeNotes) => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
            m_InputPublishInfo.SetChangeNotes(changeNotes);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
            m_InputChangeNotes.SetActive(false);
        };

		m_InputChangeNotes.onInputCanceled += () => {
            Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
            m_InputChangeNotes.SetActive(false);
        };

		// Copies all five tag groups back into the input dialog, refreshes its tag text and
		// returns focus to element 2.
		m_InputTag.onClosed += () => {
			Menu_SoundManager.Play_SE ( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );

			m_InputPublishInfo.SetTagStyle(m_InputTag.GetTagStyle());
			m_InputPublishInfo.SetTagCategory(m_InputTag.GetTagCategory());
			m_InputPublishInfo.SetTagArea(m_InputTag.GetTagArea());

			m_InputPublishInfo.SetTagWeight(m_InputTag.GetTagWeight());
			m_InputPublishInfo.SetTagGender(m_InputTag.GetTagGender());
			
			m_InputPublishInfo.SetTagText();
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(2));
			m_InputTag.SetActive(false);
		};

	}

	/// <summary>
	/// Uploads every entry in two stages. First it writes one thumbnail per frame and checks that
	/// all of them exist; any missing file ends the run with Thumbnail_Failed. Then, for each
	/// entry, it builds the content file, creates a Workshop item if needed, fills in and submits
	/// the update, deletes the temporary files and records the result. Both outcomes end in
	/// PUBLISH_SUCCESS, which waits for the user to close.
	/// </summary>
	IEnumerator UploadItem() {

		m_Publishing.SetActive(true);
		m_Publishing.StartThumbnailAnimation();
		yield return new WaitForSeconds(1);

		// サムネイル書き出し
		for (int i = 0; i < m_EntryIdList.Count; i++) {
			int itemId = m_EditItemIdList[m_EntryIdList[i]];
			m_ThumbnailManager.FileWriteThumbnail(itemId);
			yield return new WaitForEndOfFrame();
		}
		// チェック
		bool isThumbnailFileWriteSuccess = true;
		// Checked only after all writes finish; the first missing file stops the check.
		for (int i = 0; i < m_EntryIdList.Count; i++) {
			int itemId = m_EditItemIdList[m_EntryIdList[i]];
			if (!m_ThumbnailManager.IsThumbnailFile(itemId)){
				isThumbnailFileWriteSuccess = false;
				break;
			}
		}

		m_Publishing.StopThumbnailAnimation(isThumbnailFileWriteSuccess);
		yield return new WaitForSeconds(0.5f);

		if (!isThumbnailFileWriteSuccess) {
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
			yield return new WaitForSeconds(1);
			ChangePhase(ePhase.PUBLISH_SUCCESS);
			yield break;
		}

		List<EResult> resultList = new List<EResult>(); 
		m_Publishing.StartPublishItemAnimation();
		yield return new WaitForSeconds(1);

		// A failed create or submit breaks the loop. Items submitted before the failure stay
		// published and saved.
		for (int i = 0; i < m_EntryIdList.Count; i++) {
			int itemId = m_EditItemIdList[m_EntryIdList[i]];
			Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);
			m_ItemFileManager.CreateFile(publishInfo);

			// New items are created on Steam first and wait for the call result. The returned
			// published file id becomes the server id used below.
			if (!publishInfo.IsOverwrite()) {
				m_SteamWorkshop.CreateItem();
				yield return m_SteamWorkshop.WaitCallResult();
				
				CreateItemResult_t createResult = m_SteamWorkshop.GetCreateItemResult();
				if (createResult.m_eResult != EResult.k_EResultOK) {
					break;
				}

				publishInfo.SetServerId(createResult.m_nPublishedFileId.m_PublishedFileId);
			}

			// Saved before submitting, so the next edit of this item starts from the default
			// change notes even if the submit fails.
			publishInfo.is_auto_edited = false;
			publishInfo.LocalSave();
			SaveData.GetInst().Save();

			m_SteamWorkshop.StartItemUpdate(publishInfo.GetServerId());
			m_SteamWorkshop.SetItemTitle(publishInfo.title);
			m_SteamWorkshop.SetItemDescription(publishInfo.description);

			// The update language follows the game option: Language.JP sends "japanese", any other
			// setting sends "english".
			if (SaveData.GetInst().optionSettings.language == Language.JP) {
				m_SteamWorkshop.SetItemUpdateLanguage("japanese");
			} else {
				m_SteamWorkshop.SetItemUpdateLanguage("english");
			}

			m_SteamWorkshop.SetItemTags(publishInfo.GetTags());
			m_SteamWorkshop.SetItemVisibility(publishInfo.GetSteamVisibility());
			m_SteamWorkshop.SetItemContent(m_ItemFileManager.GetFilePath());
			// Content comes from the file built by CreateFile above, and the preview comes from
			// the thumbnail written for this client id.
			m_SteamWorkshop.SetItemPreview(m_ThumbnailManager.GetFilePath(publishInfo.GetClientId()));

			// 登録
			m_SteamWorkshop.SubmitItemUpdate(publishInfo.changeNotes);
			yield return m_SteamWorkshop.WaitCallResult();

			SubmitItemUpdateResult_t submitResult = m_SteamWorkshop.GetSumitItemUpdateResult();

			// Temporary files are deleted whether or not the submit succeeded.
			m_ThumbnailManager.DeleteFile(publishInfo.GetClientId());
			m_ItemFileManager.DeleteFile();

			if (submitResult.m_eResult == EResult.k_EResultOK) {
				publishInfo.is_initial_publish_success = true;
				publishInfo.LocalSave();
				SaveData.GetInst().Save();
			} else {
				break;
			}

			resultList.Add(submitResult.m_eResult);
		}

		// Success means every entry produced a result. Example: with 3 entries and a failed submit
		// on the second, resultList holds 1, so the failure result is shown.
		if (m_EntryIdList.Count == resultList.Count) {
			m_Publishing.StopPublishItemAnimation(true);
			yield return new WaitForSeconds(1);
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
			yield return new WaitForSeconds(1);
			ChangePhase(ePhase.PUBLISH_SUCCESS);
		} else {
			m_Publishing.StopPublishItemAnimation(false);
			yield return new WaitForSeconds(1);
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
			yield return new WaitForSeconds(1);
			ChangePhase(ePhase.PUBLISH_SUCCESS);
		}
	}

	/// <summary>
	/// Returns save indices, not list positions, of entered items whose info reports IsOverwrite.
	/// The decide handler uses its count and the titles.
	/// </summary>
	public List<int> GetOverwriteItemId() {
		List<int> overwriteItemIdList = new List<int>();
		for (int i = 0; i < m_EntryIdList.Count; i++) {
			int itemId = m_EditItemIdList[m_EntryIdList[i]];
			Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);

			if (publishInfo.IsOverwrite()) {
				overwriteItemIdList.Add(itemId);
			}
		}
		
		return overwriteItemIdList;
	}

	/// <summary>
	/// Produces each wrestler's full name in the same order as the given indices.
	/// </summary>
	private List<string> GetItemNameList(List<int> itemIdList) {
		SaveData saveData = SaveData.GetInst();
		List<string> itemNameList = new List<string>();
		foreach(int itemId in itemIdList) {
			string name = DataBase.GetWrestlerFullName(saveData.editWrestlerData[itemId].wrestlerParam);
			itemNameList.Add(name);
		}
		return itemNameList;
	}


	/// <summary>
	/// Keeps the save indices whose wrestler passes the DLC availability check, then drops any
	/// index matching a subscribed Workshop item's id. Example: 5 entries where index 2 fails the
	/// check and a subscribed item has id 4 gives [0, 1, 3].
	/// </summary>
	public List<int> GetEditItemIdList_Wrestler() {
		SaveData saveData = SaveData.GetInst();
		List<int> itemIdList = new List<int>();

		for( int ii = 0; ii < saveData.editWrestlerData.Count; ii++ ) {
			EditWrestlerData Data = SaveData.inst.editWrestlerData[ ii ];
			
			if( DataBase.IsAvailableWrestler_RegardingDLC(Data.editWrestlerID, false) ) {
				itemIdList.Add(ii);
			}

		}

		List<SubscribeItemInfo> subscribedInfoList = SubscribeItemManager.GetInst().GetSubscribeItemInfoList(Workshop_Item.Wrestler);
		foreach (SubscribeItemInfo subscribedInfo in subscribedInfoList) {
			if (itemIdList.Contains(subscribedInfo.GetItemId())){
				itemIdList.Remove(subscribedInfo.GetItemId());
			}
		}
		
		return itemIdList;
	}

	// レスラーはPlayerのTransform.localPositinを参照してキーを表示させているので、それを画面サイズに対応させる。
	private void LateUpdate() {
		// Runs after every Update and maps each player's PlPos x and z onto local x and y; PlPos
		// (1, 0, 2) becomes local (1, 2, 0). Null player slots are skipped.
		int playerNum = PlayerMan.GetInst().GetPlayerNum();
		for (int i = 0; i < playerNum; i++) {
			Player player = PlayerMan.GetInst().GetPlObj(i);
			if (player == null) {
				continue;
			}
			Vector3 playerPos = new Vector3(player.PlPos.x, player.PlPos.z, 0);
			player.transform.localPosition = playerPos;
		}
	}

	/// <summary>
	/// Fades out, then loads the scene asynchronously with activation held back. Unity reports
	/// progress up to 0.9 while activation is held, so the wait ends there, and the scene switches
	/// once activation is allowed.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name)
	{
		Fade.GetInst().FadeOut(10);
		while (!Fade.GetInst().IsFadeFinish())
		{
			// WaitForSeconds(0) still yields at least one frame, so the polling does not block.
			yield return new WaitForSeconds(0.0f);
		}
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;

		while (async.progress < 0.9f)
		{ // progressの値によって読み込み率を計算できます
			yield return new WaitForSeconds(0.0f);
		}

		async.allowSceneActivation = true;
		yield return async;
	}
}
