/*
 * Shows and edits one stable (group) of the player's organization as four cursor rows: short name,
 * long name, alignment and disband. ButtonInit must run after Awake with a group index. It copies
 * the names and alignment into list_name and team_alignment, and edits change only these local
 * copies. Update sends input either to the row cursor or, while flg_dialog is set, to the open
 * child dialog (text input, list, yes/no or event), polling that dialog's flg_Active to collect
 * its result. Cancelling writes the edits back through SetTeamData. Confirming a disband shows an
 * event, deletes the group and clears flg_Active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_OrgTeamInformation : MonoBehaviour {
	const int CURROSR_MONTH = 4;

	public bool flg_Active;
	public bool flg_Cancel;

	private Ngui_Lib	ngui;
	
	private GameObject	Obj_Base_Plane;
	private GameObject[]	Obj_Button;
	private GameObject[]	Obj_Label;

	private GameObject		prefab_DialogInput;
	private GameObject		prefab_DialogList;
	private GameObject		prefab_DialogSelect;
	private GameObject		prefab_Dialog_OK;
	
	private int	Active_Cursor;
	private int	Mouse_Cursor;
	
	private bool	flg_dialog;

	private List<WrestlerID>			wrestler_list;
	private WrestlerAlignmentEnum		team_alignment;
	private string[]					list_name;

	public int group_no ;
	private FP_GroupData group;

	private string team_name = string.Empty;

	/// <summary>
	/// The alignment label comes from casting the enum to an index into buttonList, so enum values
	/// 0..2 must match the Babyface, Neutral, Heel order. Only rows 0..2 are labelled here; row 3
	/// keeps the disband text set in Awake.
	/// </summary>
	public void ButtonInit(int group_id)
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent ();
		FP_OrgData org = current.Get_playerOrganization ();

		group_no = group_id;
		group = org.group[group_no];
		team_alignment = group.alignment;

		// Language 0 picks the Japanese texts; any other value picks English.
		if ((int)SaveData.inst.optionSettings.language == 0)	//	日本語
		{
			buttonList = new string[]{
				"ベビーフェイス",
				"ニュートラル",
				"ヒール"
			};
		}else {
			buttonList = new string[]{
				"Babyface",
				"Neutral",
				"Heel"
			};
		}

		list_name = new string[3];
		list_name[0] = org.Get_GroupName(group_no, 0);
		list_name[1] = org.Get_GroupName(group_no, 1);
		list_name[2] = buttonList[(int)team_alignment];

		for (int i=0; i<3; i++)
		{
			Ngui_Lib.setText(Obj_Label[i], list_name[i]);
		}

	}

	/// <summary>
	/// Rows Cursor0..Cursor3 are found by path under BasePlane. Box colliders are added so the hit
	/// object in Mouse_Input can match these buttons.
	/// </summary>
	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui ();

		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive(true);

		Obj_Button = new GameObject[4];
		Obj_Label = new GameObject[4];
		for (int i=0; i<4; i++)
		{
			Obj_Button[i] = transform.Find("BasePlane/Cursor" + i + "/Button").gameObject;
			Ngui_Lib.AddBoxCollider(Obj_Button[i]);

			Obj_Label[i] = transform.Find("BasePlane/Cursor" + i + "/Button/Label").gameObject;
		}

		
		// The category captions are overwritten only for language 0; otherwise the prefab's own
		// text stays.
		if ((int)SaveData.inst.optionSettings.language == 0)	//	日本語
		{
			GameObject[] Obj_Category = new GameObject[3];
			string[] category_name = new string[]{"ショートネーム", "ロングネーム", "属性"};
			for (int i=0; i<3; i++)
			{
				Obj_Category[i] = transform.Find("BasePlane/Cursor" + i + "/Category/Label").gameObject;
				Ngui_Lib.setText(Obj_Category[i], category_name[i]);
			}
		}

		string[] disband_name = new string[]{"この軍団を解散", "Disband Stable"};
		// The language value indexes disband_name directly, so only values 0 and 1 have an entry.
		Ngui_Lib.setText(Obj_Label[3], disband_name[(int)SaveData.inst.optionSettings.language]);
	
		
		prefab_DialogInput = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText", typeof(GameObject));
		prefab_DialogList = (GameObject)Resources.Load("Interface/Prefab/Dialog_SelectList", typeof(GameObject));
		prefab_DialogSelect = (GameObject)Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject));
		prefab_Dialog_OK = (GameObject)Resources.Load("Interface/Prefab/Dialog_OK", typeof(GameObject));

		
		flg_Active = true;		
	}

	/// <summary>
	/// Only the Active_Cursor row gets the highlighted texture. Update calls this every frame while
	/// no dialog is open.
	/// </summary>
	void ChangeState()
	{
		for (int i=0; i<4; i++)
		{
			if (i == Active_Cursor)
			{
				ngui.changeTexture(Obj_Button[i], "None_button_on");
			}else	{
				ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
			}
		}

	}



	void	SetTeamData()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent ();
		group.alignment = team_alignment;
		group.name [0] = list_name [0];
		group.name [1] = list_name [1];
		// Storing group back into the organization's array keeps the edit even if group is a copy.
		current.Get_playerOrganization ().group [group_no] = group;
	}

	
			
	/// <summary>
	/// Up and Down wrap within four rows: Up from 0 goes to 3, and Down from 3 goes to 0. Each
	/// branch returns, so at most one action is handled per frame.
	/// </summary>
	void Keybord_Input()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Active_Cursor--;
			if (Active_Cursor < 0) Active_Cursor = 3;
			return;
		}
		
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown)) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			Active_Cursor++;
			if (Active_Cursor > 3) Active_Cursor = 0;
			return;	
		}
		
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Confirm)) {
			Input_Confirm();
			return;	
		}
		
		if (GamePadMan.GetButtonDown (PadPort.Any, ButtonAct.Cancel)) {
			Input_Cancel ();
			return;
		}
		
	}

	void	Input_Confirm()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent ();
		FP_OrgData Org = current.Get_playerOrganization();

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		// Rows 0 and 1 open text input, row 2 opens the alignment list, and row 3 opens a yes/no
		// confirmation.
		switch(Active_Cursor)
		{
		case 0:	//Short
		case 1: //Long
			Set_Input();
			break;
		case 2:
			Set_PullDown();
			break;
		case 3:	//Team Name Delete
			{
				string[] q_text = new string[]{"\nこの軍団を解散します。\n団体人気に影響がありますが\nよろしいですか？", 
				"\nDisband selected stable.\nThis will affect your promotion's popularity."};

				// The prompt is the long name followed by the localized question.
				team_name = Org.Get_GroupName(group_no, 1);
				team_name+=q_text[(int)SaveData.inst.optionSettings.language];
				Set_Dialog(team_name);
			}
			break;
		}
	}
	
	/// <summary>
	/// Cancel is also the path that saves. SetTeamData runs here, so name and alignment edits reach
	/// the organization only when the screen is left this way.
	/// </summary>
	void	Input_Cancel()
	{
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

		flg_Cancel = true;
		flg_Active = false;
		SetTeamData();
	}

	/// <summary>
	/// A right click cancels. A left click on a row selects it and confirms at once. Hovering a
	/// different row moves the cursor with one cursor sound, and Mouse_Cursor remembers the hovered
	/// row so the sound does not repeat every frame. The method returns true only for a click, so
	/// User_Input then skips the keyboard.
	/// </summary>
	bool 	Mouse_Input()
	{
		if (Input.GetMouseButtonDown (1)) {
			Input_Cancel();
			return true;
		}
		
		if (!Menu_MouseInput.Check_HitObject() ) {
			// Setting -1 when nothing is hit makes a later hover onto any row count as a change.
			Mouse_Cursor = -1;
		}
		
		for (int i=0; i<4; i++)
		{
			if (Obj_Button[i] == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Mouse_Cursor = i;
					Active_Cursor = Mouse_Cursor;
					ChangeState();
					Input_Confirm();
					return true;
				}else if (i != Mouse_Cursor){
					// If the keyboard already moved the cursor to this row, Mouse_Cursor syncs to
					// it without a sound.
					if(Active_Cursor == i){
						Mouse_Cursor = Active_Cursor;
					}else
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
						Mouse_Cursor = i;
						Active_Cursor = Mouse_Cursor;
						ChangeState();
						break;
					}
				}
			}
		}
		
		return false;
	}

	void	User_Input()
	{
		// The row is saved before input so the help text changes only when the cursor actually
		// moves.
		int temp = Active_Cursor;
		
		if (Mouse_Input ())	return;
		
		Keybord_Input ();
		
		if (Active_Cursor != temp) {

			// Rows 0..2 map to help texts 5..7 and the disband row maps to 11; for example,
			// Active_Cursor 2 gives 7. Start shows 5 and OnDestroy restores 1.
			int no=0;
			if (Active_Cursor == 3)
			{
				no = 11;
			}else {
				no = 5 + Active_Cursor;
			}
			FP_MainMenu.inst.Update_ScrollText (FP_MainMenu.MainMenuKind.Stable, no);
		}
	}

	void	Start()
	{
		Active_Cursor        = 0;
		flg_dialog		     = false;

		ChangeState ();
		FP_MainMenu.inst.Update_ScrollText (FP_MainMenu.MainMenuKind.Stable, 5);
	}

	void	OnDestroy()
	{
		FP_MainMenu.inst.Update_ScrollText (FP_MainMenu.MainMenuKind.Stable, 1);
	}

	/// <summary>
	/// The checks run in order: an open OK warning blocks everything, then the event dialog, then
	/// the yes/no result, then the text or list result. Collecting a text or list result destroys
	/// the dialog and returns control to the rows.
	/// </summary>
	void	Update () {
		if (!flg_Active)	return;
		if (WarnigActive())		return;

		if (flg_dialog)
		{
			if (Check_Event())					return;
			if (Result_Dialog())				return;
			if (Result_InputTextDialog() ||	    Result_ListDialog ())
			{
				flg_dialog = false;
				Destroy (Obj_Dialog);
			}
		}else{
			User_Input();
			
			ChangeState ();
		}
	}

	private GameObject	Obj_Dialog;
	private Dialog_InputText			edit_dialog_inputText;
	private Dialog_List                 edit_Dialog_List;
	private string[]	                buttonList;

	/// <summary>
	/// The text dialog is parented under ngui's GetTransform_CC and prefilled with the row's
	/// current name. Short names are capped at 8 characters and long names at 12. Active_Cursor
	/// must be 0 or 1 here because it indexes the rows of dialog_label.
	/// </summary>
	void	Set_Input()
	{
		int Language = (int)SaveData.inst.optionSettings.language;

		flg_dialog = true;
		
		Transform dialog_parent = ngui.GetTransform_CC();
		
		Obj_Dialog = (GameObject)Instantiate(prefab_DialogInput);
		Obj_Dialog.transform.parent = dialog_parent;
		Obj_Dialog.transform.localScale = Vector3.one;
		
		edit_dialog_inputText = Obj_Dialog.GetComponent<Dialog_InputText>();
		
		string[,] dialog_label = new string[,] 
		{
			{"ショートネーム入力" , "Enter Short Name"} ,
			{"ロングネーム入力" , "Enter Long Name"}
		};
		
		edit_dialog_inputText.SetInputText(list_name[Active_Cursor]);
		edit_dialog_inputText.Set_Label(dialog_label[Active_Cursor, Language]);
		edit_dialog_inputText.Set_ButtonLabel(StringData.Decide[Language], StringData.Cancel[Language]);
		if (Active_Cursor == 0)
		{
			edit_dialog_inputText.Set_TextLimit(8);
		}else{
			edit_dialog_inputText.Set_TextLimit(12);
		}
	}
	
	/// <summary>
	/// This returns false while the dialog is open. Once it closes, the text is applied only if
	/// flg_InputText is set, and the method returns true either way so Update tears the dialog
	/// down.
	/// </summary>
	private bool	Result_InputTextDialog()
	{
		if (edit_dialog_inputText == null)	return false;
		if (edit_dialog_inputText.flg_Active)	return false;
		
		if (edit_dialog_inputText.flg_InputText)
		{
			string s = edit_dialog_inputText.Get_Text();
			Ngui_Lib.setText(Obj_Label[Active_Cursor], s);
			list_name[Active_Cursor] = s;
		}
		
		return true;
	}
	
	/// <summary>
	/// The list preselects the current alignment and is placed beside the alignment button.
	/// </summary>
	void	Set_PullDown()
	{
		flg_dialog = true;

		Obj_Dialog = (GameObject)Instantiate(prefab_DialogList);
		Transform dialog_parent = ngui.GetTransform_CC();
		
		Obj_Dialog.transform.parent = dialog_parent;
		Obj_Dialog.transform.localScale = Vector3.one;
		Obj_Dialog.transform.localPosition = Vector3.zero;
		
		edit_Dialog_List = Obj_Dialog.GetComponent<Dialog_List>();
		edit_Dialog_List.Set_List(buttonList, (int)team_alignment);
		edit_Dialog_List.Set_Position(Get_ButtonPosition());
	}
	
	/// <summary>
	/// result_num is the chosen index, cast straight to the alignment enum with the same mapping as
	/// ButtonInit.
	/// </summary>
	private bool	Result_ListDialog()
	{
		if (edit_Dialog_List == null)	return false;
		if (edit_Dialog_List.flg_Active)	return false;
		
		Ngui_Lib.setText(Obj_Label[Active_Cursor], buttonList[edit_Dialog_List.result_num]);
		team_alignment = (WrestlerAlignmentEnum)edit_Dialog_List.result_num;
		
		return true;
	}

	private Dialog_Select			edit_dialog_select;
	private Dialog_OK		edit_Dialog_OK;

	void	Set_Dialog(string name)
	{
		int Language = (int)SaveData.GetLanguage ();
		flg_dialog = true;
		
		Transform dialog_parent = ngui.GetTransform_CC();
		
		Obj_Dialog = (GameObject)Instantiate(prefab_DialogSelect);
		Obj_Dialog.transform.parent = dialog_parent;
		Obj_Dialog.transform.localScale = Vector3.one;
		
		edit_dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();

		edit_dialog_select.Set_Label(name);
		edit_dialog_select.Set_ButtonLabel(StringData.Yes[Language], StringData.No[Language]);
	}

	/// <summary>
	/// On No, the dialog is destroyed, flg_dialog is cleared and the method returns false. On Yes,
	/// Set_Event runs before DeleteGroup because it reads the group's short name.
	/// </summary>
	private bool	Result_Dialog()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent ();
				
		if (edit_dialog_select == null)	return false;
		if (edit_dialog_select.flg_Active)	return false;
		
		if (!edit_dialog_select.GetResult()) {
			flg_dialog = false;
			Destroy (Obj_Dialog);
			return false;	
		}
		
		Destroy (Obj_Dialog);
	
		Set_Event();
		current.DeleteGroup (0, group_no, 0);

		return true;
	}

	/// <summary>
	/// Creates a blocking warning; WarnigActive holds Update while it stays active.
	/// </summary>
	void	WakeUp_Dialog_OK()
	{
		Obj_Dialog = (GameObject)Instantiate(prefab_Dialog_OK);
		edit_Dialog_OK = Obj_Dialog.GetComponent<Dialog_OK>();
		string[] Text = new string[]{"この軍団を解散することはできません。",
									"Cannot delete this team."};
		
		edit_Dialog_OK.Set_Label(Text[(int)SaveData.inst.optionSettings.language]);
	}

	/// <summary>
	/// Returns true while the warning is shown. Once it closes, Obj_Dialog is destroyed and input
	/// resumes.
	/// </summary>
	private bool	WarnigActive()
	{
		if (edit_Dialog_OK == null)	return false;
		if (edit_Dialog_OK.flg_Active)	return true;
		
		Destroy (Obj_Dialog);
		return false;
	}

	/// <summary>
	/// The result is the button's position within the plane, pushed right by half the widget width
	/// plus 102. For example, a plane at x=0, a button at x=-200 and a width of 300 give x = -200 +
	/// 102 + 150 = 52.
	/// </summary>
	Vector3	Get_ButtonPosition()
	{
		float OFFSET = 102f;
		UISprite sprite = Obj_Button[Active_Cursor].GetComponent<UISprite>();
		UIWidget widget = sprite.GetComponent<UIWidget>();
		Vector3 pos = Obj_Base_Plane.transform.localPosition;
		pos += Obj_Button[Active_Cursor].transform.localPosition;
		pos.x += OFFSET + (widget.width / 2f);
		return pos;
	}

	Dialog_Event dialog_Event;

	/// <summary>
	/// Queues the disband event with the BAD sound and the BREAK_PROMISE background, using the text
	/// built from the group's short name.
	/// </summary>
	void Set_Event()
	{
		FP_ProgressData current = FP_ProgressData.GetCurrent ();
		FP_OrgData org = current.Get_playerOrganization ();
		Obj_Dialog = (GameObject)Instantiate(Resources.Load("Interface/OrganizationManagement/prefab/Dialog_Event", typeof(GameObject)));
		dialog_Event = Obj_Dialog.GetComponent<Dialog_Event>();
		
		string group = org.Get_GroupName(group_no, 0);
		dialog_Event.RegistEvent(Event_Text.Get_MenuText(ORG_MENU.GROUP_DELETE, group, string.Empty), 
				Dialog_Event.SE.BAD,
				FP_EventBG.BREAK_PROMISE, false);
	}

	/// <summary>
	/// Returns true while the event is shown. When the event closes, it is destroyed and flg_Active
	/// is cleared, which ends the screen without flg_Cancel and without SetTeamData.
	/// </summary>
	bool Check_Event()
	{
		if (dialog_Event == null)	return false;
		if (dialog_Event.flg_Active ) 		return true;
		
		dialog_Event = null;
		Destroy (Obj_Dialog);
		flg_Active = false;
		return true;
	}
}
