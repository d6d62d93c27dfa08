/*
 * Runs one editor row for a move with three buttons: a voice slot, a move-attribute tag and the
 * move name, driven by gamepad or mouse. Result is the per-frame entry point. While a move-pick
 * dialog is open, it reads that dialog's selection, writes the chosen name under the active cursor
 * and destroys the dialog; otherwise it handles gamepad input. The cursor position, the voice-slot
 * index and the finisher and signature counts live in static fields of Dialog_ArtsSetting, so
 * other code that writes them affects this row. Awake must run first, because its
 * ChangeState(false) loads the prefab that ChangeValue_Move instantiates.
 */
using UnityEngine;

public class Button_Arts : MonoBehaviour {

	public enum MenuItem
	{
		Voice		= 0,
		MoveAttr	= 1,
		Move		= 2,
		/// <summary>
		/// Num is the button count, 3, and sizes Obj_Button.
		/// </summary>
		Num			= Move+1,

		/// <summary>
		/// MoveName shares the value 3 with Num, so it indexes a fourth label that has no button;
		/// Obj_ButtonLabel is one entry longer than Obj_Button.
		/// </summary>
		MoveName	= Num,
		/// <summary>
		/// Mouse_Input stores Invalid when the pointer hits nothing, so the next hover counts as a
		/// new item and plays the cursor sound.
		/// </summary>
		Invalid		= -1,
	}

	public	bool	flg_Active;
	public	bool	flg_Cancel;
	public	bool	flg_arts_set;
	public	SkillID	now_anim_num;

	private Ngui_Lib		ngui;

	private GameObject[]	Obj_Button;
	private GameObject[]	Obj_ButtonLabel;
	private GameObject		Obj_ArtsSelect;
	private GameObject		prefab_Dialog_ArtsSet;
	private Guide			GuideScript;

	private MenuItem	Active_Cursor;
	public MenuItem		mouse_pos;

	/// <summary>
	/// Remembers the step of the attribute cycle between presses; ChangeValue_MoveAttr overrides it
	/// from the label text whenever a tag is shown.
	/// </summary>
	private int			press_num;
	private Dialog_ArtsSet	edit_dialog_artsset;
	GameObject		Obj_NewIcon;
	GameObject		Obj_TitleNewIcon;

	/// <summary>
	/// Both arrays are indexed by the language option, and the attribute label's text is compared
	/// against them to learn which tag it currently shows.
	/// </summary>
	readonly private string[]	finisher  = new string[] {"必","F"};
	readonly private string[]	signature = new string[] {"得","S"};

	const int DEADLY_ARTS_MAX	= 3;
	/// <summary>
	/// Caps how many signature tags ChangeValue_MoveAttr will hand out across all rows, counted in
	/// Dialog_ArtsSetting.favorite_arts_num.
	/// </summary>
	const int FAVORITE_ARTS_MAX	= 4;

	private int mouse_cursor;

	/// <summary>
	/// Restores the guide to its return entry after the pick dialog closes; a zero or negative
	/// return ID leaves the guide unchanged.
	/// </summary>
	void DestroyGuide()
	{
		if(GuideScript){
			if(GuideScript.m_Button_Arts_ret>0){
				GuideScript.ChangeID(GuideScript.m_Button_Arts_ret);
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_050_00);
			}
		}
	}
	public void SetCursorPosition(MenuItem cursor){
		Active_Cursor = cursor;
	}
	public void SetLabel(string str,MenuItem num)
	{
		Ngui_Lib.setText(Obj_ButtonLabel[(int)num],str);
	}

	public void SetFontColor(MenuItem num,Color col)
	{
		Ngui_Lib.Change_FontColor(Obj_ButtonLabel[(int)num],col,1f);
	}

	/// <summary>
	/// num indexes the label array, so 0 to 3 are valid, and 3 reads the label that has no button.
	/// </summary>
	public string GetResultName(int num)
	{
		UILabel label_obj = Obj_ButtonLabel[num].GetComponent<UILabel>();

		return label_obj.text;
	}

	void Awake()
	{
		{
			GameObject obj;
			obj = GameObject.Find("Guide");
			if (obj != null){
				GuideScript = obj.GetComponent<Guide>();
			}
		}
		ngui = Menu_ResourceManager.Get_Ngui();

		Obj_Button = new GameObject[((int)MenuItem.Num)];
		Obj_ButtonLabel = new GameObject[((int)MenuItem.MoveName)+1];

		string[] call_obj_name = { "VoiceName", "ArtsType", "ArtsName", "ButtonListName" };

		// Runs for i = 0 to 3; at i == 3 only a label is fetched, so ButtonListName gets no button
		// entry and no collider.
		for (int i = 0; i < ((int)MenuItem.MoveName)+1; i++)
		{
			if (i != (int)MenuItem.Num)
			{
				Obj_Button[i] = transform.Find("BasePlane/" + call_obj_name[i]).gameObject;
				Ngui_Lib.AddBoxCollider(Obj_Button[i], 0f);
			}
			Obj_ButtonLabel[i] = transform.Find("BasePlane/" + call_obj_name[i] + "/Label").gameObject;

			//一旦デフォルト値をセット
			switch(i)
			{
				// Only Voice and MoveAttr get defaults here; Move and MoveName keep whatever text
				// the prefab holds.
				case (int)MenuItem.Voice:		Ngui_Lib.setText(Obj_ButtonLabel[i], "なし");				break;
				case (int)MenuItem.MoveAttr:	Ngui_Lib.setText(Obj_ButtonLabel[i], string.Empty);			break;
			}
		}
		Obj_NewIcon			= transform.Find("BasePlane/NewIcon").gameObject;
		Obj_TitleNewIcon	= transform.Find("BasePlane/TitleNewIcon").gameObject;
		ChangeState(false);
	}
	/// <summary>
	/// true highlights only the button under Active_Cursor. false resets all three textures,
	/// reloads the dialog prefab and puts the cursor back on Voice.
	/// </summary>
	public void ChangeState(bool flg)
	{
		if (flg)
		{
			for (MenuItem i = MenuItem.Voice; i < MenuItem.Num; ++i)
			{
				if (i == Active_Cursor)
				{
					ngui.changeTexture(Obj_Button[((int)i)], "None_button_on");
				}
				else
				{
					ngui.changeTexture(Obj_Button[((int)i)], "tournament_Nameplate");
				}
			}
		}
		else
		{
			for (int i = 0; i < ((int)MenuItem.Num); ++i)
			{
				ngui.changeTexture(Obj_Button[i], "tournament_Nameplate");
			}
			prefab_Dialog_ArtsSet = (GameObject)Resources.Load("Interface/Prefab/Dialog_ArtsSet", typeof(GameObject));

			Active_Cursor = MenuItem.Voice;
		}
	}

	private void UserInput()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// Left wraps from Voice to Move; right below wraps from Move back to Voice, so the
			// cursor stays within 0 to 2.
			Active_Cursor = (MenuItem)Active_Cursor - 1;
			if (Active_Cursor < MenuItem.Voice)
			{
				Active_Cursor = MenuItem.Move;
			}
			Dialog_ArtsSetting.cursor_pos = (MenuItem)Active_Cursor;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			Active_Cursor = (MenuItem)Active_Cursor + 1;
			if (Active_Cursor == MenuItem.Num)
			{
				Active_Cursor = MenuItem.Voice;
			}
			Dialog_ArtsSetting.cursor_pos = (MenuItem)Active_Cursor;
		}

		// The guide entry is 505 plus the cursor index, so Move (2) selects entry 507; this runs
		// every frame, not only on a move.
		GuideScript.SetInfoh( (GlobalParam.IFH_VAL)(505+((int)Active_Cursor)) );

		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);

			Input_Confirm();
		}
	}
	private void Input_Confirm()
	{
		switch (Active_Cursor)
		{
			case MenuItem.Voice:	ChangeValue_Voice();	break;
			case MenuItem.MoveAttr:	ChangeValue_MoveAttr();	break;
			case MenuItem.Move:		ChangeValue_Move();		break;
		}
	}

	/// <summary>
	/// Cycles the voice slot chosen by Dialog_ArtsSetting.Now_Active_Cursor through -1, 0, 1, 2, 3,
	/// 4 and back to -1, e.g. 4 becomes 5, fails the bound and wraps to -1. Story mode reads and
	/// writes the story save, otherwise Dialog_Create.wparam. The label shows the slot name with
	/// n+1, so 0 shows 1, and -1 shows nothing.
	/// </summary>
	private	void	ChangeValue_Voice()
	{
		int		nLanguage = (int)SaveData.inst.optionSettings.language;
		int		nNo;
		if (!GlobalParam.IsStoryMode())
		{
			nNo = Dialog_Create.wparam.skillVoice[Dialog_ArtsSetting.Now_Active_Cursor];
		}
		else
		{
			nNo = SaveData.story_data.m_pc.wrestlerParam.skillVoice[Dialog_ArtsSetting.Now_Active_Cursor];
		}
		nNo++;
		if ( nNo > 4 )
		{
			nNo = -1;
		}
		if ( !GlobalParam.IsStoryMode() )
		{
			Dialog_Create.wparam.skillVoice[Dialog_ArtsSetting.Now_Active_Cursor] = nNo;
		}
		else
		{
			SaveData.story_data.m_pc.wrestlerParam.skillVoice[Dialog_ArtsSetting.Now_Active_Cursor] = nNo;
		}

		GameObject	label = Obj_ButtonLabel[(int)MenuItem.Voice];
		if ( nNo < 0 )
		{
			Ngui_Lib.setText( label, string.Empty );
		}
		else
		{
			Ngui_Lib.setText( label, StringData.WrestlerEdit_VoiceSlotName[nLanguage] + ( nNo + 1 ) );
		}
	}

	/// <summary>
	/// Steps the tag from blank to finisher to signature to blank. For example, starting blank with
	/// press_num 0 and no finisher counted, it becomes finisher and raises deadly_arts_num. The
	/// next press moves it to signature, or straight to blank when four signatures are already
	/// counted. A signature returns to blank and gives its count back.
	/// </summary>
	private	void	ChangeValue_MoveAttr()
	{
		int		nLanguage = (int)SaveData.inst.optionSettings.language;

		// The increment only matters for a blank label; a shown finisher forces step 2 and a shown
		// signature forces step 3.
		press_num++;
		UILabel label_obj = Obj_ButtonLabel[(int)MenuItem.MoveAttr].GetComponent<UILabel>();
		if ( label_obj.text	== finisher[nLanguage] )
		{
			press_num = 2;
		}
		if ( label_obj.text	== signature[nLanguage] )
		{
			press_num = 3;
		}
		switch (press_num)
		{
			case 1:
				// A blank slot becomes a finisher only when no finisher is counted anywhere. With
				// deadly 1 and favorite 2 it jumps to signature; with deadly 1 and favorite 4 it
				// maps to 3 and then to blank.
				if(Dialog_ArtsSetting.deadly_arts_num>0 && Dialog_ArtsSetting.favorite_arts_num<FAVORITE_ARTS_MAX){
					press_num = 2;
				}else if(Dialog_ArtsSetting.deadly_arts_num>0 && Dialog_ArtsSetting.favorite_arts_num>=FAVORITE_ARTS_MAX){
					press_num = 3;
				}else{
					break;
				}
				break;
			case 2:
				if ( label_obj.text	== finisher[nLanguage] )
				{
					Ngui_Lib.setText(Obj_ButtonLabel[(int)MenuItem.MoveAttr], signature[nLanguage]);
					// The finisher's count is released before the signature check, so a full
					// signature list sends it straight to blank without leaking a count.
					Dialog_ArtsSetting.deadly_arts_num--;
				}
				if(Dialog_ArtsSetting.favorite_arts_num>=FAVORITE_ARTS_MAX){
					press_num = 3;
				}else{
					break;
				}
				break;
			case 3:
				if ( label_obj.text	== signature[nLanguage] )
				{
					Ngui_Lib.setText(Obj_ButtonLabel[(int)MenuItem.MoveAttr], string.Empty);
					Dialog_ArtsSetting.favorite_arts_num--;
				}
				break;
		}
		// Step 3 means the cycle wraps, so it is turned into 0 and the label is cleared by the
		// switch below.
		if(press_num==3){
			press_num=0;
		}
		switch( press_num )
		{
			case 0:	Ngui_Lib.setText(Obj_ButtonLabel[(int)MenuItem.MoveAttr], string.Empty);		break;
			case 1:
				Ngui_Lib.setText(Obj_ButtonLabel[(int)MenuItem.MoveAttr], finisher[nLanguage]);
				Dialog_ArtsSetting.deadly_arts_num++;
				break;
			case 2:
				Ngui_Lib.setText(Obj_ButtonLabel[(int)MenuItem.MoveAttr], signature[nLanguage]);
				Dialog_ArtsSetting.favorite_arts_num++;
				break;
		}
	}

	/// <summary>
	/// Opens the move-pick dialog under the UI camera. It gives the dialog all four labels and sets
	/// flg_arts_set, so Result polls the dialog from the next frame instead of reading gamepad
	/// input.
	/// </summary>
	private	void	ChangeValue_Move()
	{
		Obj_ArtsSelect = (GameObject)Instantiate(prefab_Dialog_ArtsSet);
		edit_dialog_artsset = Obj_ArtsSelect.GetComponent<Dialog_ArtsSet>();

		GameObject	cam_obj = GameObject.Find("UI_Root/UI_Camera");
		Obj_ArtsSelect.transform.parent = cam_obj.transform;

		Obj_ArtsSelect.transform.localPosition = new Vector3(0f, 34.7f, 0f);
		Obj_ArtsSelect.transform.localScale = Vector3.one;

		edit_dialog_artsset.MakeFileterList();
		edit_dialog_artsset.InitButton();

		for(int i=0;i<Obj_ButtonLabel.Length;i++){
			edit_dialog_artsset.Set_ButtonLabel(Obj_ButtonLabel[i],i);
		}

		if(GuideScript){
			if(GuideScript.m_Button_Arts_list>0){
				GuideScript.ChangeID(GuideScript.m_Button_Arts_list);
				GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_050_00);
			}
		}
		if(GlobalParam.IsStoryMode() && StoryScpWork.m_is_option){
			SUT.AddDepthNgui(Obj_ArtsSelect,21,true);
		}
		flg_arts_set=true;
	}

	/// <summary>
	/// The stored index is copied into Dialog_ArtsSetting.Now_Active_Cursor on a click, which
	/// decides which voice slot ChangeValue_Voice edits.
	/// </summary>
	public void	GetMouseCursor(int num){
		mouse_cursor = num;
	}
	/// <summary>
	/// Returns true while the pointer is over one of the three buttons. Hovering a new button moves
	/// the cursor and plays the cursor sound once. A left click also confirms that button, as the
	/// gamepad Confirm does.
	/// </summary>
	public bool Mouse_Input()
	{
		bool ret = false;
		if(!Menu_MouseInput.Check_HitObject()){
			mouse_pos = MenuItem.Invalid;
			return ret;
		}

		for(MenuItem i = MenuItem.Voice; i < MenuItem.Num; ++i)
		{
			if(Obj_Button[((int)i)]==Menu_MouseInput.GetHiTObject()){
				ret = true;
				if(Input.GetMouseButtonDown(0)){
					// The cursor is moved to the clicked item unless both mouse_pos and the
					// active item already rest on it.
					if(mouse_pos != i || Active_Cursor != i){
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						Dialog_ArtsSetting.cursor_pos = (MenuItem)Active_Cursor;
					}

					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					// This is set before Input_Confirm so that a click edits the voice slot chosen
					// through GetMouseCursor.
					Dialog_ArtsSetting.Now_Active_Cursor=mouse_cursor;
					Input_Confirm();
					break;
				}else{
					if(mouse_pos != i){
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						Dialog_ArtsSetting.cursor_pos = (MenuItem)Active_Cursor;
					}
				}
			}
		}
		return ret;
	}

	public void	Active_Collider(bool flg){

		// Only the three real buttons have colliders, so the label-only slot is left out.
		for (int i = 0; i < ((int)MenuItem.Num); i++)
		{
			Ngui_Lib.ChangeWidgetCollider(Obj_Button[i],flg);
		}
	}

	public void Active_TitleNewIcon( bool sw )
	{
		// ニューアイコン.
		if (Obj_TitleNewIcon != null)
		{
			Anime_Parts ap = Obj_TitleNewIcon.GetComponent<Anime_Parts>();
			if (ap != null)
			{
				ap.SetActive(sw);
			}
		}
	}
	public void Active_NewIcon( bool sw )
	{
		// ニューアイコン.
		if (Obj_NewIcon != null)
		{
			Anime_Parts ap = Obj_NewIcon.GetComponent<Anime_Parts>();
			if (ap != null)
			{
				ap.SetActive(sw);
			}
		}
	}
	public void Update_TitleNewIcon()
	{
		// ニューアイコン.
		if (Obj_TitleNewIcon != null)
		{
			Anime_Parts ap = Obj_TitleNewIcon.GetComponent<Anime_Parts>();
			if (ap != null)
			{
				ap.UpdateSelf();
			}
		}
	}
	public void Update_NewIcon()
	{
		// ニューアイコン.
		if (Obj_NewIcon != null)
		{
			Anime_Parts ap = Obj_NewIcon.GetComponent<Anime_Parts>();
			if (ap != null)
			{
				ap.UpdateSelf();
			}
		}
	}
	/// <summary>
	/// Reads the cursor back from the shared static first, so moves made elsewhere take effect
	/// here. Canceled closes the dialog with flg_Cancel set. flg_Return puts back
	/// Dialog_ArtsSetting.before_anim and keeps the dialog open. Once the dialog clears its
	/// flg_Active, the picked name is written, the dialog is destroyed and gamepad input resumes on
	/// the next call.
	/// </summary>
	public void Result()
	{
		Active_Cursor = Dialog_ArtsSetting.cursor_pos;
		flg_Cancel = false;
		if (flg_arts_set)
		{
			SkillID now_animno = edit_dialog_artsset.GetSelectedSkillID();
			if (now_animno == SkillID.Canceled)
			{
				flg_Cancel = true;
				Destroy(Obj_ArtsSelect);
				DestroyGuide();
				flg_arts_set = false;
				now_anim_num = SkillID.Empty;
				return;
			}
			else if(now_animno==0)
			{
				now_anim_num = SkillID.Empty;
			}
			else
			{
				now_anim_num = now_animno;
			}
		
			if (edit_dialog_artsset.flg_Return == true)
			{
				now_anim_num = Dialog_ArtsSetting.before_anim;
				edit_dialog_artsset.flg_Return = false;
				return;
			}
			if (edit_dialog_artsset.flg_Active == false)
			{
				string getname = DataBase.GetSkillName(now_anim_num);

				// ストーリーモードの場合
				if (GlobalParam.IsStoryMode())
				{
					int phase = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase;
					// The new-move icon is touched only in story mode with a positive unlock
					// phase; otherwise it keeps its previous state.
					if (phase > 0)
					{
						SkillInfo sinfo = SkillInfoManager.inst.GetSkillInfo(now_anim_num);
						if (DataBase.IsStoryNewSkill(sinfo, phase))
						{
							Active_NewIcon(true);
						}
						else
						{
							Active_NewIcon(false);
						}
					}
				}

				// The name goes under Active_Cursor, which is normally Move when the dialog was
				// opened from that button.
				Ngui_Lib.setText(Obj_ButtonLabel[(int)Active_Cursor], getname);
				now_anim_num = SkillID.Invalid;
				Destroy(Obj_ArtsSelect);
				DestroyGuide();
				flg_arts_set = false;
			}
			// Gamepad input is skipped on any frame where the dialog is still open or was just
			// closed.
			return;
		}
		UserInput();
	}

	void Update()
	{
	}
}
