/*
 * Lists locally painted ring textures and publishes the chosen ones to Steam Workshop. Awake scans
 * four folders (mat, curtain, corner mat, post) into two parallel lists and a dictionary keyed by
 * full path. It also instantiates the dialog prefabs and wires their events, and Start selects the
 * first item and begins the fade-in. Update runs a phase machine: ChangePhase only records the
 * wanted phase, and the next Update applies panel visibility through OnPhaseChanged before it
 * handles that phase's input. An item is entered by filling in its publish info and creating a
 * thumbnail, which adds its index to m_EntryIdList. The UploadItem coroutine then writes
 * thumbnails, creates or updates each Workshop item and shows the result.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using Steamworks;
using PaintTool;

public class Menu_Workshop_RingCraft_PublishMain : Menu_Workshop_MenuBase
{
	// ボタンデータ
	public struct BUTTON_DATA
	{
		public string label_name;	// ボタンのオブジェクト名;
		public int select_type;		// 選択時のリアクション;
		public int button_type;		// ボタンの種別
		public string Commentary;	// 説明;
		public BUTTON_DATA(string label_name, int select_type,int button_type,string Commentary ) {
			this.label_name		= label_name;
			this.select_type	= select_type;
			this.button_type	= button_type;
			this.Commentary		= Commentary;
		}
	};
	
	private ScrollText			script_ScrollText;	//! 説明文用のスクリプト
	
	private enum SELECT_SCENE
	{
		THIS_SCENE,
		CRAFTMODE_1,
		RETURN,
		TITLE
	};
	
	private Ngui_Lib			ngui;					//! NGUIライブラリクラス
	private GameObject			Obj_Title;
	
	[SerializeField]
	private GameObject			Prefab_Rope;			//! アンテナ部分のオブジェクト
	
	/// <summary>
	/// Update has per-frame handling only for FADE_IN, SELECT_ITEM, PUBLISH_MENU and
	/// PUBLISH_SUCCESS. In the other phases Update does nothing, and control stays with dialog
	/// events and coroutines until one of them calls ChangePhase.
	/// </summary>
	private enum ePhase {
		NULL,
		FADE_IN,
		SELECT_ITEM,
		PUBLISH_MENU,
		INPUT_PUBLISH_INFO,
		PUBLISH_DECIDE,
		PUBLISH_OVERWRITE,
		PUBLISH,
		PUBLISH_SUCCESS,
		FADE_OUT,
	}
	/// <summary>
	/// Set by every ChangePhase call, but only the SELECT_ITEM case reads and clears it, skipping
	/// its first frame so no input is read on the frame the phase is entered.
	/// </summary>
	private bool m_PhaseInit;
	/// <summary>
	/// Both phases start as NULL, so Update does nothing until Start requests FADE_IN.
	/// </summary>
	private ePhase m_Phase = ePhase.NULL;
	/// <summary>
	/// Differs from m_Phase only between a ChangePhase call and the next Update, which then runs
	/// OnPhaseChanged.
	/// </summary>
	private ePhase m_NextPhase = ePhase.NULL;
	/// <summary>
	/// Index into m_EditItemNameList and m_EditItemFullNameList of the item shown in the profile.
	/// It stays -1 when no files were found, and Start sets it to 0 otherwise.
	/// </summary>
	private int m_SelectingId = -1;
	private RenderTexture m_RingRenderTexture;  // Pause_RingDessin内の描画テクスチャを持つ
	private Menu_Workshop_PublishMenu m_PublishMenu;
	private Menu_Workshop_PublishItemListWindow m_PublishItemList;
	private Menu_Workshop_TextureCraft_Profile m_CraftProfile;
	private Menu_Workshop_PublishInfoWindow m_PublishInfoWindow;
	private Menu_Workshop_InputPublishInfo m_InputPublishInfo;
	private Menu_Workshop_TextureCraft_Preview m_Preview;
	private Menu_Workshop_InputText m_InputTitle;
	private Menu_Workshop_InputProText m_InputDescription;
	private Menu_Workshop_InputProText m_InputChangeNotes;
	private Menu_Workshop_RingCraft_InputTag m_InputTag;
	private Menu_Workshop_PublishDecide m_PublishDecide;
	private Menu_Workshop_PublishOverwrite m_PublishOverwrite;
	private Menu_Workshop_Publishing m_Publishing;
	private GameObject m_EventSystem;
	private Menu_Workshop_ThumbnailManager m_ThumbnailManager;
	private SteamWorkshop_UGC m_SteamWorkshop;
	private Menu_Workshop_ItemFileManager m_ItemFileManager;
	private Menu_Workshop_PublishInfo m_PublishInfo;
	/// <summary>
	/// Indexes of items whose publish info was finalized and whose thumbnail was created. The order
	/// in which they were added is the order the decide dialog lists them and UploadItem uploads
	/// them.
	/// </summary>
	private List<int> m_EntryIdList;
	/// <summary>
	/// Holds file names without extension and runs parallel to m_EditItemFullNameList: the same
	/// index names the same file in both.
	/// </summary>
	private List<string> m_EditItemNameList;
	private List<string> m_EditItemFullNameList;
	/// <summary>
	/// Keyed by the full path stored in m_EditItemFullNameList. InitEditItemInfoList replaces this
	/// initial instance.
	/// </summary>
	private Dictionary<string, RingCraftData> m_RingCraftDataList = new Dictionary<string, RingCraftData>();

	public Ngui_Lib Get_Ngui()
	{
		return ngui;
	}
	
	/// <summary>
	/// One entry per found image file. texture and pnt_user_texture stay null until
	/// GetRingCraftData first loads the file. sub_item is 1 to 4 following the folder order in
	/// InitEditItemInfoList.
	/// </summary>
	private class RingCraftData
	{
		public string name;
		public Texture2D texture;
		public int sub_item;
		public Pnt_UserTexture pnt_user_texture;
	}
	
	/// <summary>
	/// The EventSystem is turned off before entering FADE_OUT, so no button or list event can start
	/// another action while LoadNext fades and loads the workshop scene.
	/// </summary>
	private void ReturnMenu() {
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		StartCoroutine("LoadNext", "Scene_Workshop");
		m_EventSystem.SetActive(false);
		ChangePhase(ePhase.FADE_OUT);
	}

	/// <summary>
	/// The EventSystem stays disabled until the FADE_IN case in Update sees the fade finish. The
	/// item lists are built here, so they are ready before Start reads them.
	/// </summary>
	private void Awake()
	{
		m_EventSystem = GameObject.Find("EventSystem");
		m_EventSystem.SetActive(false);

		InitEditItemInfoList();

		// マウスカーソルを表示すること
		UnityEngine.Cursor.visible = true;
	
		// 説明文用ラベルへの参照を取得
		var description_label = GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText = description_label.GetComponent<ScrollText>();
		script_ScrollText.gameObject.SetActive(false);

		// Skillリストを作成する
		if(Skill_List.GetInst() == null)
		{
			// Adds Skill_List only when no instance exists yet, so a second copy is not created.
			gameObject.AddComponent<Skill_List>();
		}
		
		// Prefabから生成
		Transform obj_parent = GameObject.Find("Canvas").transform;

		// Each dialog is loaded from Resources and parented under Canvas. If a path fails to load,
		// Awake ends with an exception, so every path must exist under a Resources folder.
		m_PublishMenu = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/PublishMenu"), obj_parent) as GameObject).GetComponent<Menu_Workshop_PublishMenu>();
		m_PublishItemList = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishItemListWindow"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_PublishItemListWindow>();
		m_PublishInfoWindow = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishInfo"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_PublishInfoWindow>();
		m_InputPublishInfo = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputPublishInfo"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_InputPublishInfo>();
		m_CraftProfile = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Profile"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_TextureCraft_Profile>();
		m_Preview = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_TextureCraft_Preview"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_TextureCraft_Preview>();
		m_InputTitle = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputTitle"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_InputText>();
		m_InputDescription = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProDescription"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_InputProText>();
		m_InputChangeNotes = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_InputProChangeNotes"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_InputProText>();
		m_InputTag = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_RingCraft_InputTag"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_RingCraft_InputTag>();
		m_PublishDecide = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishDecide"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_PublishDecide>();
		m_PublishOverwrite = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_PublishOverwrite"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_PublishOverwrite>();
		m_Publishing = (Instantiate(Resources.Load("Interface/Workshop/Prefabs/Dialog_Publishing"), obj_parent) as GameObject)
			.GetComponent<Menu_Workshop_Publishing>();
		
		// The description and change-notes dialogs share one type, and the mode set here is what
		// tells them apart.
		m_InputTitle.SetInputMode(Menu_Workshop_InputText.Mode.Title);
		m_InputDescription.SetInputMode(Menu_Workshop_InputProText.Mode.Description);
		m_InputChangeNotes.SetInputMode(Menu_Workshop_InputProText.Mode.ChangeNotes);
		m_PublishInfoWindow.SetMode(Workshop_Item.RingCraft);
		m_PublishDecide.SetMode(Workshop_Item.RingCraft);
		
		m_Preview.SetDescription(Workshop_Item.RingCraft);

		// The add button starts unselectable. It is switched on when a thumbnail succeeds and off
		// again when onDecide removes the last entry.
		m_PublishMenu.SetSelectableAddItem(false);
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
		
		// These three components are taken from this same GameObject, so they must be attached
		// next to this script.
		m_ThumbnailManager = gameObject.GetComponent<Menu_Workshop_ThumbnailManager>();
		m_ItemFileManager = gameObject.GetComponent<Menu_Workshop_ItemFileManager>();
		m_SteamWorkshop = gameObject.GetComponent<SteamWorkshop_UGC>();

		SetupEventHandler();

		m_PublishInfo = null;
		m_EntryIdList = new List<int>();
	}

	//--------------------------------------------------------------------------------
	// 初期化
	//--------------------------------------------------------------------------------
	private void Start()
	{
		// ngui初期化
		ngui = Menu_ResourceManager.Get_Ngui();

		GlobalParam.TitleMatch_BeltData		= null;		// ベルトデータ

		Wakeup_Dialog_PublishInfo();

		// The list gets names without extension, and its selection index maps straight back into
		// both parallel lists.
		m_PublishItemList.Setup(m_EditItemNameList);

		if(m_EditItemNameList.Count > 0) {
			m_SelectingId = 0;
			// GetRingCraftData loads and caches the first file's texture here, so the profile can
			// show it before any input.
			RingCraftData data = GetRingCraftData(m_EditItemFullNameList[m_SelectingId]);
			if(data != null) {
				m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, data.sub_item, m_EditItemNameList[m_SelectingId]);
				m_PublishInfoWindow.Set(m_PublishInfo);
				m_CraftProfile.Set(Workshop_Item.RingCraft, data.sub_item, data.name, data.texture);
				m_PublishItemList.UpdateCheckMark(m_EntryIdList);
			}
		}
		else {
			// With no files the info stays null. The profile is cleared, and FADE_IN then goes to
			// PUBLISH_MENU instead of SELECT_ITEM.
			m_PublishInfo = null;
			m_CraftProfile.ResetInfo();
		}

		ChangePhase(ePhase.FADE_IN);
	}

	//--------------------------------------------------------------------------------
	// カーソル点滅
	//--------------------------------------------------------------------------------
	private void UpdateCursor()
	{
	}

	//--------------------------------------------------------------------------------
	// 更新
	//--------------------------------------------------------------------------------
	private void Update()
	{
		// Applying the requested phase before the switch means a change requested during this
		// frame's events is handled from the next frame. For example, onDecide requests
		// INPUT_PUBLISH_INFO, and the next Update shows the input dialog and then runs that case.
		if(m_Phase != m_NextPhase) {
			OnPhaseChanged(m_NextPhase);
		}

		switch(m_Phase) {
		case ePhase.FADE_IN:
			// The EventSystem is enabled only once the fade has finished, so no input reaches the
			// dialogs while the screen is fading in.
			if(Fade.GetInst().IsFadeFinish()) {
				m_EventSystem.SetActive(true);
				if(m_EditItemNameList.Count != 0) {
					ChangePhase(ePhase.SELECT_ITEM);
				} else {
					ChangePhase(ePhase.PUBLISH_MENU);
				}
			}
			break;
		case ePhase.SELECT_ITEM:
			if(m_PhaseInit) {
				m_PhaseInit = false;
				break;
			}
			{
				// Focus landing on either menu button, whether by mouse or by navigation, hands
				// control to PUBLISH_MENU.
				if(EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(0) ||
				   EventSystem.current.currentSelectedGameObject == m_PublishMenu.GetGameObject(1)) {
					ChangePhase(ePhase.PUBLISH_MENU);
					break;
				}
				if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight)) {
					ChangePhase(ePhase.PUBLISH_MENU);
					break;
				}
				// Cancel only moves focus to menu button 1. The check above then sees that focus
				// on the next SELECT_ITEM frame and switches to PUBLISH_MENU.
				if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
					SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
					break;
				}
				// The list handles input first, so GetSelectingId already reflects this frame's
				// cursor. When the index changes, the profile and info window are rebuilt for the
				// new item, and its texture is loaded on first visit.
				m_PublishItemList.UpdateInput();
				m_PublishItemList.UpdateCheckMark(m_EntryIdList);
				int selectId = m_PublishItemList.GetSelectingId();
				if(m_SelectingId != selectId) {
					RingCraftData data = GetRingCraftData(m_EditItemFullNameList[selectId]);
					if(data == null) {
						break;
					}
					// The cursor sound plays only after the item data loaded. If loading fails,
					// m_SelectingId is left unchanged, so the same index is retried on the next
					// frame.
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, data.sub_item, m_EditItemNameList[selectId]);
					m_CraftProfile.Set(Workshop_Item.RingCraft, data.sub_item, data.name, data.texture);
					m_PublishInfoWindow.Set(m_PublishInfo);
					m_SelectingId = selectId;
				}
			}
			break;
		case ePhase.PUBLISH_MENU:
			// Cancel in the menu leaves the scene through the same path as the back button.
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
				ReturnMenu();
				break;
			}
			break;
		case ePhase.INPUT_PUBLISH_INFO:
			break;
		case ePhase.PUBLISH_SUCCESS:
			// Cancel, confirm or the right mouse button all close the result screen.
			if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
			   GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ||
			   Input.GetMouseButtonDown(1)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				// m_PublishInfo is replaced by a newly built info for the same sub item and name.
				// Calling onCloseWindow then runs the handler registered in SetupEventHandler,
				// which hides the dialog and returns to PUBLISH_MENU.
				m_PublishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, m_PublishInfo.GetSubItem(), m_PublishInfo.GetClientName());
				m_Publishing.onCloseWindow();
			}
			break;
		}
	}
	
	/// <summary>
	/// Clears the info window, shows it and places it at a fixed local position.
	/// </summary>
	private void Wakeup_Dialog_PublishInfo()
	{
		m_PublishInfoWindow.ResetInfo();
		m_PublishInfoWindow.SetActive(true);
		m_PublishInfoWindow.transform.localPosition = new Vector3(462f, 10f, 0f);
	}

	//--------------------------------------------------------------------------------
	// シーン切り替え
	//--------------------------------------------------------------------------------
	private void ChangePhase(ePhase next) {
		// Only records the request. If it is called twice before the next Update, the later call
		// wins.
		m_NextPhase = next;
		m_PhaseInit = true;
	}

	/// <summary>
	/// Sets which panels are shown for the phase being entered. Phases without a case here, such as
	/// PUBLISH or FADE_OUT, keep the current layout, and m_Phase is updated for every phase.
	/// </summary>
	private void OnPhaseChanged(ePhase phase) {
		switch(phase) {
		case ePhase.FADE_IN:
			m_PublishItemList.SetActive(true);
			m_PublishItemList.SetSelectableImage(true);	// コレがあると最初にフォーカスが当たる
			m_CraftProfile.SetActive(true);
			m_PublishInfoWindow.SetActive(true);
			m_PublishMenu.SetActive(true);
			break;
		case ePhase.SELECT_ITEM:
			m_InputPublishInfo.SetActive(false);
			m_Preview.SetActive(false);
			m_PublishItemList.SetActive(true);
			m_PublishItemList.SetSelectableImage(true);
			m_PublishItemList.SetBlocer(false);
			m_CraftProfile.SetActive(true);
			m_PublishInfoWindow.SetActive(true);
			m_PublishMenu.SetActive(true);
			break;
		case ePhase.PUBLISH_MENU:
			m_PublishItemList.SetBlocer(false);
			m_PublishItemList.SetSelectableImage(false);
			// With entries present, focus goes to button 0 unless it is already on button 1. With
			// no entries, only button 1 receives focus.
			if(m_EntryIdList.Count != 0) {
				if(EventSystem.current.currentSelectedGameObject != m_PublishMenu.GetGameObject(1)) { // キャンセルボタンにフォーカス合ってたらイジらない
					SetGameObjectSelected(m_PublishMenu.GetGameObject(0));
				}
			} else {
				SetGameObjectSelected(m_PublishMenu.GetGameObject(1));
			}
			break;
		case ePhase.INPUT_PUBLISH_INFO:
			m_PublishItemList.SetActive(false);
			m_CraftProfile.SetActive(false);
			m_PublishInfoWindow.SetActive(false);
			m_PublishMenu.SetActive(false);
			m_InputPublishInfo.SetActive(true);
			// is_auto_edited is set when the input was finalized earlier, so those saved values
			// are shown. Otherwise a copy gets default change notes chosen by sub item, and
			// m_PublishInfo itself changes only on finalize.
			if(m_PublishInfo.is_auto_edited) {
				m_InputPublishInfo.Set(m_PublishInfo);
			} else {
				Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(m_PublishInfo);
				// Sub items 1 to 4 follow the folder order mat, curtain, corner mat, post. Any
				// other value keeps the copy's own change notes.
				if(info.GetSubItem() == 1) {
					info.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_RingMat_DefaultSecondsChangeNotes);
				}
				else if(info.GetSubItem() == 2) {
					info.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Curtain_DefaultSecondsChangeNotes);
				}
				else if(info.GetSubItem() == 3) {
					info.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Cornermat_DefaultSecondsChangeNotes);
				}
				else if(info.GetSubItem() == 4) {
					info.changeNotes = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.PublishInfo_RingCraft_Post_DefaultSecondsChangeNotes);
				}
				m_InputPublishInfo.Set(info);
			}
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
			m_Preview.SetActive(true);
			// The preview shows the same cached texture that GetRingCraftData loaded for the
			// profile.
			RingCraftData data = GetRingCraftData(m_EditItemFullNameList[m_SelectingId]);
			m_Preview.SetTexture(data.texture);
			m_Preview.SetTitle(m_PublishInfo.title);
			break;
		case ePhase.PUBLISH_DECIDE:
			break;
		}
		
		m_Phase = phase;
	}

	//--------------------------------------------------------------------------------
	// イベント関数
	//--------------------------------------------------------------------------------
	private void SetupEventHandler()
	{
		// Acts as a toggle. Deciding on an item that is already entered removes it, and the add
		// button is switched off when none remain. Deciding on any other item opens the input
		// phase, and that item is entered only after its thumbnail succeeds.
		m_PublishItemList.onDecide += (select_no) => {
			if(m_EntryIdList.Contains(m_PublishItemList.GetSelectingId())) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
				m_EntryIdList.Remove(m_PublishItemList.GetSelectingId());
				m_PublishItemList.UpdateCheckMark(m_EntryIdList);
				if(m_EntryIdList.Count == 0) {
					m_PublishMenu.SetSelectableAddItem(false);
				}
			} else {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				ChangePhase(ePhase.INPUT_PUBLISH_INFO);
			}
		};
		
		// Focusing the list from any other phase returns to SELECT_ITEM. No sound plays while
		// SELECT_ITEM is already active.
		m_PublishItemList.onFocus += () => {
			if(m_Phase != ePhase.SELECT_ITEM) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				ChangePhase(ePhase.SELECT_ITEM);
			}
		};

		// Fills the decide dialog with the titles of all entered items in entry order. It then
		// disables both menu buttons and blocks the list, so only the dialog reacts to input
		// during PUBLISH_DECIDE.
		m_PublishMenu.onAddItem += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_PublishDecide.SetActive(true);
 			m_PublishDecide.ResetItem();
			for(int i=0; i<m_EntryIdList.Count; i++) {
				string itemName = m_EditItemNameList[m_EntryIdList[i]];
				string itemFullName = m_EditItemFullNameList[m_EntryIdList[i]];
				Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, m_RingCraftDataList[itemFullName].sub_item, itemName);
				m_PublishDecide.SetItem(info.title);
			}
			SetGameObjectSelected(m_PublishDecide.GetGameObject(1));
			m_PublishMenu.SetSelectableButtonAddItem(false);
			m_PublishMenu.SetSelectableButtonBackItem(false);
			m_PublishItemList.SetBlocer(true);
			ChangePhase(ePhase.PUBLISH_DECIDE);
		};
		m_PublishMenu.onBack += () => {
			ReturnMenu();
		};
		// Does nothing when no items exist. Otherwise focus is cleared before SELECT_ITEM is
		// requested, so the focus check in SELECT_ITEM does not send control straight back to the
		// menu.
		m_PublishMenu.onCursorLeft += () => {
			if(m_EditItemNameList.Count != 0) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				EventSystem.current.SetSelectedGameObject(null);
				ChangePhase(ePhase.SELECT_ITEM);
			}
		};
		
		// With an empty entry list, only the sound plays. If any entered item would overwrite an
		// existing one, a confirmation listing those items is shown first; otherwise the upload
		// starts at once.
		m_PublishDecide.onAddItem += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			if(m_EntryIdList.Count != 0) {
				List<int> overwriteItemId = GetOverwriteItemId();
				if(overwriteItemId.Count == 0) {
					ChangePhase(ePhase.PUBLISH);
					m_PublishDecide.SetActive(false);
					StartCoroutine(UploadItem());
				}
				else {
					m_PublishOverwrite.SetActive(true);
					m_PublishOverwrite.ResetItem();
					for(int i=0; i<overwriteItemId.Count; i++) {
						string itemName = m_EditItemNameList[overwriteItemId[i]];
						string itemFullName = m_EditItemFullNameList[overwriteItemId[i]];
						Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, m_RingCraftDataList[itemFullName].sub_item, itemName);
						m_PublishOverwrite.SetItem(info.title);
					}
					SetGameObjectSelected(m_PublishOverwrite.GetGameObject(1));
					m_PublishDecide.SetActive(false);
					ChangePhase(ePhase.PUBLISH_OVERWRITE);
				}
			}
		};
		m_PublishDecide.onBack += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_PublishDecide.SetActive(false);
			m_PublishMenu.SetSelectableButtonAddItem(true);
			m_PublishMenu.SetSelectableButtonBackItem(true);
			ChangePhase(ePhase.PUBLISH_MENU);
		};
		m_PublishDecide.onAgreement += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			Network.Wakeup_Browser_WorkshopAgreement();
		};
		
		// Confirming the overwrite starts the same upload coroutine as the direct path.
		m_PublishOverwrite.onAddItem += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			ChangePhase(ePhase.PUBLISH);
			m_PublishOverwrite.SetActive(false);
			StartCoroutine(UploadItem());
		};
		
		// Going back reopens the decide dialog with focus on its button 0, and no upload is
		// started.
		m_PublishOverwrite.onBack += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_PublishDecide.SetActive(true);
			SetGameObjectSelected(m_PublishDecide.GetGameObject(0));
			m_PublishOverwrite.SetActive(false);
			ChangePhase(ePhase.PUBLISH_DECIDE);
		};

		// A thumbnail success chains into the dialog's PublishData coroutine, run on this
		// MonoBehaviour. The other three handlers only choose which result the dialog shows.
		m_Publishing.onThumbnailSuccess += () => {
			StartCoroutine(m_Publishing.PublishData());
		};
		
		m_Publishing.onThumbnailFailed += () => {
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
		};
		
		m_Publishing.onPublishSuccess += () => {
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
		};
		
		m_Publishing.onPublishFailed += () => {
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
		};
		
		// Also invoked from the PUBLISH_SUCCESS case in Update. It restores both menu buttons that
		// the add handler disabled.
		m_Publishing.onCloseWindow += () => {
			m_Publishing.SetActive(false);
			m_PublishMenu.SetSelectableButtonAddItem(true);
			m_PublishMenu.SetSelectableButtonBackItem(true);
			ChangePhase(ePhase.PUBLISH_MENU);
		};
		
		// Each field dialog opens with the current value and takes focus. Its close handler below
		// returns focus to that field's button in the input dialog: 0 for title, 1 for
		// description, 2 for tag, 4 for change notes.
		m_InputPublishInfo.onTitleDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputTitle.SetActive(true);
			m_InputTitle.SetInputText(m_InputPublishInfo.GetTitle());
			SetGameObjectSelected(m_InputTitle.GetGameObject(0));
		};
		m_InputPublishInfo.onDescriptionDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputDescription.SetActive(true);
			m_InputDescription.SetInputText(m_InputPublishInfo.GetDescription());
			SetGameObjectSelected(m_InputDescription.GetGameObject(0));
		};
		m_InputPublishInfo.onChangeVisibilityDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			// When cursor enters GameObject_ChangeVisibility, on_select_state() is automatically called
		};
		m_InputPublishInfo.onChangeNotesDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputChangeNotes.SetActive(true);
			m_InputChangeNotes.SetInputText(m_InputPublishInfo.GetChangeNotes());
			SetGameObjectSelected(m_InputChangeNotes.GetGameObject(0));
		};
		m_InputPublishInfo.onTagDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputTag.SetActive(true);
			// The tag dialog is told the item's sub item and current area, and onClosed reads back
			// only the area.
			m_InputTag.CheckSubItem((Workshop_SubItem_RingCraft)m_InputPublishInfo.GetSubItem());
			m_InputTag.CheckArea(m_InputPublishInfo.GetTagArea());
		};
		// Copies every field into m_PublishInfo and sets is_auto_edited, so a later visit to the
		// input phase shows these values instead of defaults. The result is saved both locally and
		// through SaveData.
		m_InputPublishInfo.onFinalizeRevisionDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_PublishInfo.title = m_InputPublishInfo.GetTitle();
			m_PublishInfo.description = m_InputPublishInfo.GetDescription();
			m_PublishInfo.style = m_InputPublishInfo.GetTagStyle();
			m_PublishInfo.category = m_InputPublishInfo.GetTagCategory();
			m_PublishInfo.area = m_InputPublishInfo.GetTagArea();
			m_PublishInfo.gender = m_InputPublishInfo.GetTagGender();
			m_PublishInfo.weight = m_InputPublishInfo.GetTagWeight();
			m_PublishInfo.visibility = m_InputPublishInfo.GetChangeVisibility();
			m_PublishInfo.changeNotes = m_InputPublishInfo.GetChangeNotes();
			m_PublishInfo.is_auto_edited = true;
			m_PublishInfo.LocalSave();
			SaveData.GetInst().Save();
			m_PublishInfoWindow.Set(m_PublishInfo);
			// The callbacks are assigned with = rather than +=, so only the handlers for the item
			// being finalized run. Only a successful thumbnail adds m_SelectingId to the entries,
			// and both outcomes return to SELECT_ITEM.
			m_ThumbnailManager.onThumbnailSuccess = () => {
				m_EntryIdList.Add(m_SelectingId);
				m_PublishItemList.UpdateCheckMark(m_EntryIdList);
				m_PublishMenu.SetSelectableAddItem(true);
				ChangePhase(ePhase.SELECT_ITEM);
			};
			m_ThumbnailManager.onThumbnailFailed = () => {
				ChangePhase(ePhase.SELECT_ITEM);
			};
			StartCoroutine(m_ThumbnailManager.CreateThumbnail(m_PublishInfo.GetItem(), m_PublishInfo.GetSubItem(), m_SelectingId,
				m_RingCraftDataList[m_EditItemFullNameList[m_SelectingId]].texture));
			m_InputPublishInfo.SetActive(false);	// Afer StartCoroutine() to keep selecting object
		};
		m_InputPublishInfo.onBackDecided += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			ChangePhase(ePhase.SELECT_ITEM);
		};
		
		// A decided title also updates the preview's title.
		m_InputTitle.onInputDecided += (title) => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputPublishInfo.SetTitle(title);
			m_Preview.SetTitle(title);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
			m_InputTitle.SetActive(false);
		};
		m_InputTitle.onInputCanceled += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(0));
			m_InputTitle.SetActive(false);
		};
		
		m_InputDescription.onInputDecided += (description) => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputPublishInfo.SetDescription(description);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
			m_InputDescription.SetActive(false);
		};
		m_InputDescription.onInputCanceled += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(1));
			m_InputDescription.SetActive(false);
		};
		m_InputChangeNotes.onInputDecided += (changeNotes) => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputPublishInfo.SetChangeNotes(changeNotes);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
			m_InputChangeNotes.SetActive(false);
		};
		m_InputChangeNotes.onInputCanceled += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(4));
			m_InputChangeNotes.SetActive(false);
		};
		// Copies the area back from the tag dialog and refreshes the tag text before focus returns
		// to the tag button.
		m_InputTag.onClosed += () => {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			m_InputPublishInfo.SetTagArea(m_InputTag.GetTagArea());
			m_InputPublishInfo.SetTagText();
			SetGameObjectSelected(m_InputPublishInfo.GetGameObject(2));
			m_InputTag.SetActive(false);
		};
	}
	
	/// <summary>
	/// Writes a thumbnail file for each entry, one per frame, then checks that every file exists. A
	/// missing file shows the thumbnail failure and ends the coroutine. Otherwise each item is
	/// created on Workshop if new, updated and submitted, and the loop stops at the first failure.
	/// </summary>
	private IEnumerator UploadItem()
	{
		m_Publishing.SetActive(true);
		m_Publishing.StartThumbnailAnimation();
		yield return new WaitForSeconds(1.0f);

		for(int i=0; i<m_EntryIdList.Count; i++) {
			int itemId = m_EntryIdList[i];
			m_ThumbnailManager.FileWriteThumbnail(itemId);
			yield return new WaitForEndOfFrame();
		}
		
		bool ret = true;
		for(int i=0; i<m_EntryIdList.Count; i++) {
			int itemId = m_EntryIdList[i];
			if(!m_ThumbnailManager.IsThumbnailFile(itemId)) {
				ret = false;
				break;
			}
		}
		m_Publishing.StopThumbnailAnimation(ret);
		
		yield return new WaitForSeconds(0.5f);

		if(!ret) {
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Thumbnail_Failed);
			yield return new WaitForSeconds(1.0f);
			// PUBLISH_SUCCESS is entered on failure too, because it is the phase that waits for
			// the key press closing the result dialog.
			ChangePhase(ePhase.PUBLISH_SUCCESS);
			yield break;
		}
		
		// Gets one entry per item whose submit returned OK. For example, with 3 entries and a
		// failed submit on the second, it holds 1 entry, so the failure result is shown while the
		// first item stays published.
		List<EResult> resultList = new List<EResult>();
		
		m_Publishing.StartPublishItemAnimation();
		yield return new WaitForSeconds(1.0f);

		for(int i=0; i<m_EntryIdList.Count; i++) {
			string itemName = m_EditItemNameList[m_EntryIdList[i]];
			string itemFullName = m_EditItemFullNameList[m_EntryIdList[i]];
			Menu_Workshop_PublishInfo publishInfo = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, m_RingCraftDataList[itemFullName].sub_item, itemName);
			m_ItemFileManager.CreateFile(publishInfo, m_RingCraftDataList[itemFullName].pnt_user_texture);
			
			// A new item first needs a Workshop id from CreateItem. An overwrite reuses the server
			// id already stored in the publish info.
			if(!publishInfo.IsOverwrite()) {
				m_SteamWorkshop.CreateItem();
				yield return m_SteamWorkshop.WaitCallResult();
				CreateItemResult_t createItemResult = m_SteamWorkshop.GetCreateItemResult();
				
				if(createItemResult.m_bUserNeedsToAcceptWorkshopLegalAgreement) {
				}
				
				// Breaking here skips adding to resultList, so the count check below reports a
				// failure.
				if(createItemResult.m_eResult != EResult.k_EResultOK) {
					break;
				}

				// The new id is stored and saved before the update is submitted, so the item keeps
				// its Workshop id even if the submit fails.
				publishInfo.SetServerId(createItemResult.m_nPublishedFileId.m_PublishedFileId);
			}
			
			publishInfo.is_auto_edited = false;
			publishInfo.LocalSave();
			SaveData.GetInst().Save();
			
			m_SteamWorkshop.StartItemUpdate(publishInfo.GetServerId());
			m_SteamWorkshop.SetItemTitle(publishInfo.title);
			m_SteamWorkshop.SetItemDescription(publishInfo.description);
			// Japanese when the game language option is JP, English for every other language.
			if((int)(SaveData.GetInst().optionSettings.language) == (int)(Language.JP)) {
				m_SteamWorkshop.SetItemUpdateLanguage("japanese");
			} else {
				m_SteamWorkshop.SetItemUpdateLanguage("english");
			}
			m_SteamWorkshop.SetItemTags(publishInfo.GetTags());
			m_SteamWorkshop.SetItemVisibility(publishInfo.GetSteamVisibility());
			m_SteamWorkshop.SetItemContent(m_ItemFileManager.GetFilePath());
			m_SteamWorkshop.SetItemPreview(m_ThumbnailManager.GetFilePath(m_EntryIdList[i]));
			m_SteamWorkshop.SubmitItemUpdate(publishInfo.changeNotes);
			yield return m_SteamWorkshop.WaitCallResult();

			SubmitItemUpdateResult_t submitItemUpdateResult = m_SteamWorkshop.GetSumitItemUpdateResult();
			// The temporary thumbnail and item files are deleted whatever the submit result was.
			m_ThumbnailManager.DeleteFile(m_EntryIdList[i]);
			m_ItemFileManager.DeleteFile();
			
			if(submitItemUpdateResult.m_eResult == EResult.k_EResultOK) {
				// is_initial_publish_success is saved only after a successful submit.
				publishInfo.is_initial_publish_success = true;
				publishInfo.LocalSave();
				SaveData.GetInst().Save();
			} else {
				break;
			}
			resultList.Add(submitItemUpdateResult.m_eResult);
		}

		if(m_EntryIdList.Count == resultList.Count) {
			m_Publishing.StopPublishItemAnimation(true);
			yield return new WaitForSeconds(1.0f);
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.Success);
			yield return new WaitForSeconds(1.0f);
			ChangePhase(ePhase.PUBLISH_SUCCESS);
		}
		else {
			m_Publishing.StopPublishItemAnimation(false);
			yield return new WaitForSeconds(1.0f);
			m_Publishing.ShowResult(Menu_Workshop_Publishing.eResult.PublishData_Failed);
			yield return new WaitForSeconds(1.0f);
			ChangePhase(ePhase.PUBLISH_SUCCESS);
		}
	}
	
	/// <summary>
	/// Returns the indexes of entered items whose publish info reports an overwrite, in entry
	/// order. The list is empty when none does.
	/// </summary>
	public List<int> GetOverwriteItemId() {
		List<int> itemIdList = new List<int>();
		for(int i=0; i<m_EntryIdList.Count; i++) {
			string itemName = m_EditItemNameList[m_EntryIdList[i]];
			string itemFullName = m_EditItemFullNameList[m_EntryIdList[i]];
			Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, m_RingCraftDataList[itemFullName].sub_item, itemName);
			if(info.IsOverwrite()) {
				itemIdList.Add(m_EntryIdList[i]);
			}
		}
		return itemIdList;
	}

	/// <summary>
	/// Scans the four folders in fixed order, so sub_item is 1 to 4. Files that map to a Workshop
	/// publish file id are skipped, and so are images wider or taller than the defined size. For
	/// example, in the curtain folder a 1024x256 image is skipped, while a 512x128 one is kept and
	/// later scaled to 1024x128.
	/// </summary>
	public void InitEditItemInfoList() {
		m_RingCraftDataList = new Dictionary<string, RingCraftData>();
		m_EditItemNameList = new List<string>();
		m_EditItemFullNameList = new List<string>();
		
		string[] fullPaths = new string[] {
			Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Ring_Mat),
			Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Ring_Curtain),
			Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Ring_Cornermat),
			Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Ring_Post) };
		string[] extensions = Pnt_PaintToolConst.ExternalImageExtensions;
		for(int i=0; i<fullPaths.Length; i++) {
			for(int j=0; j<extensions.Length; j++) {
				if(Directory.Exists(fullPaths[i])) {
					List<string>	fileNames = new List<string>();
					List<DateTime>	lastWriteTimes = new List<DateTime>();
					Pnt_PaintToolIO.GetFileInfo(fullPaths[i], extensions[j], fileNames, lastWriteTimes);
					foreach(string name in fileNames) {
						// Built by plain concatenation, so the folder path must already end with a
						// separator. Including the extension keeps same-named files with different
						// extensions as separate dictionary keys.
						string	wholepath = fullPaths[i] + name + extensions[j];
						string	strPublishFileId = SubscribeItemManager.GetTexCraftGameDataPublishFileIDWithoutNameExtension(name);
						if(strPublishFileId != string.Empty){ 
							continue;	// ignore items from Workshop 
						}

						EditTexKindEnum kind;
						// i+1 is the sub item, and the kind derived from it selects the size limit
						// below.
						SubscribeItemManager.ConvertWorkshopItemToTexKind(Workshop_Item.RingCraft, i+1, out kind);
						
						TEX_SIZE texSize = MyRingTexture.Get_TexSize(wholepath);
						int w, h;
						GetCraftTextureDefinedSize(kind, out w, out h);
						if(texSize.width > w || texSize.height > h) {	// ignore differ size
							continue;
						}
						
						RingCraftData data = new RingCraftData();
						data.name = name + extensions[j];
						data.pnt_user_texture = null;
						data.texture = null;
						data.sub_item = i+1;
						m_RingCraftDataList.Add(wholepath, data);
						
						m_EditItemNameList.Add(name);
						m_EditItemFullNameList.Add(wholepath);
					}
				}
			}
		}
	}

	private void LoadRingData(int ringID)
	{
	}

	/// <summary>
	/// Returns null for an unknown path. On first access it loads the image and bilinearly scales
	/// it to the defined size when either side differs. It also zips the PNG under the file name
	/// without extension and caches both results on the entry, so later calls return the cache.
	/// </summary>
	private RingCraftData GetRingCraftData(string filename)
	{
		if(m_RingCraftDataList.ContainsKey(filename)) {
			RingCraftData data = m_RingCraftDataList[filename];
			if(data.texture == null) {
				EditTexKindEnum kind;
				SubscribeItemManager.ConvertWorkshopItemToTexKind(Workshop_Item.RingCraft, data.sub_item, out kind);
				Texture2D tex = Pnt_PaintToolIO.LoadImageData(filename);
				data.texture = tex;
				int w, h;
				GetCraftTextureDefinedSize(kind, out w, out h);
				if(tex.width != w || tex.height != h) {
					TextureScale.Bilinear(tex, w, h);
				}
				Pnt_UserTexture pnt_user_texture = new Pnt_UserTexture();
				// Create zip data
				pnt_user_texture.image = ZipLib.Compress(Path.GetFileNameWithoutExtension(filename), tex.EncodeToPNG());
				pnt_user_texture.size  = pnt_user_texture.image.Length;
				pnt_user_texture.kind  = (int)kind;
				data.pnt_user_texture  = pnt_user_texture;
			}
			return data;
		} else {
			return null;
		}
	}
	
	/// <summary>
	/// Required texture sizes per ring part; corner mat and post share 1024x512. Any other kind
	/// gets 0x0, which makes InitEditItemInfoList reject every image of that kind.
	/// </summary>
	private void GetCraftTextureDefinedSize(EditTexKindEnum kind, out int w, out int h) {
		switch(kind) {
		case EditTexKindEnum.Ring_Mat:			w = 1024; h = 1024; break;
		case EditTexKindEnum.Ring_Curtain:		w = 1024; h =  128; break;
		case EditTexKindEnum.Ring_Cornermat:	w = 1024; h =  512; break;
		case EditTexKindEnum.Ring_Post:			w = 1024; h =  512; break;
		default: w = 0; h = 0; break;
		}
	}
	
	/// <summary>
	/// Waits for the fade-out to finish before loading. Activation is held back until progress
	/// reaches 0.9, the point where Unity has loaded a scene that is not yet allowed to activate.
	/// Activation is then allowed and the fade-in starts.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name) {
		Fade.GetInst().FadeOut(10, -1);
        //フェードしきるまで待つ
        while (!Fade.GetInst().IsFadeFinish())
        {
            yield return new WaitForSeconds(0f);
        }
		
		AsyncOperation async = SceneManager.LoadSceneAsync (_scene_name);
		async.allowSceneActivation = false;
		while ( async.progress < 0.9f ) {
			yield return new WaitForSeconds (0f);
		}	
		async.allowSceneActivation = true;
		
		Fade.GetInst().FadeIn(10, 3);
		yield return async;
	}
}
