/*
 * Drives the open league setup screen as a state machine stepped once per frame in Update and
 * keyed by Seq. Seq starts at 4, which opens the league initialisation dialog; confirming it
 * builds the entry plates and the setting dialog and enters the interactive state 7, while
 * cancelling leads to state 8, which loads the main menu. In state 7, focus alternates between the
 * setting dialog (MenuFocus.Menu) and the entry table (MenuFocus.EntryTable), and both pad input
 * (Update_Input) and mouse input (Mouse_Input) move the shared List_Cursor_Pos, whose extra value
 * PLATE_MAX stands for the block title panel. Child dialogs for wrestler selection, swapping and
 * entry deletion are opened by Wakeup_ methods and polled each frame by Check_ methods, which
 * return true while the dialog is active and tear it down once it closes. Plate drawing, scrolling
 * and per-block display are delegated to the Generate_Tournament component, and the entries
 * themselves live in LeagueController.OpenLeague_Data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Rewired;

public class Menu_OpenLeague_Setting : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other components can reach the current screen; a later instance overwrites
	/// it.
	/// </summary>
	public static Menu_OpenLeague_Setting inst = null;

	/// <summary>
	/// Copied from the input dialog's cancel flag; when true, state 3 jumps to state 8 instead of
	/// continuing to state 4.
	/// </summary>
	private	bool				flg_Exit;
	/// <summary>
	/// Plates per block: 64, 32 or 16 for 1, 2 or 4 blocks, recomputed in Set_OpenLeagueList.
	/// List_Cursor_Pos equal to this value means the block title panel has focus rather than a
	/// plate.
	/// </summary>
	private	int					PLATE_MAX = 64;
	/// <summary>
	/// Current step of the Update state machine; it begins at 4, so the league initialisation
	/// dialog opens on the first Update.
	/// </summary>
	private	int					Seq = 4;
	/// <summary>
	/// Overwritten with OpenLeague_Data.FrameCount before the plates are built, then passed to
	/// Generate_Tournament.Create.
	/// </summary>
	private	int					Regist_Wrestler = 32;

	public	enum MenuFocus
	{
		EntryTable,
		Menu,
	};
	/// <summary>
	/// Which side receives input; toggled by left, right and Y, by cancel, by mouse clicks and by
	/// the dialog Check_ methods, and applied to the screen by Update_SelectSide.
	/// </summary>
	public MenuFocus 			flg_ActiveSide = MenuFocus.Menu;

	private PadPort padPort = PadPort.Any;

	public	Generate_Tournament	script_Generate_Tournament	= null;
	private Ngui_Lib			ngui						= null;

	private	string				Record_Text				= "League Match";
	private ScrollText 			script_ScrollText;

	GameObject					preafab_EntryPlate;
	GameObject[]				Obj_EntryPlate;
	GameObject					Obj_ParentPlate;
	GameObject					Obj_Title;
	GameObject					Obj_SubTitle;
	GameObject					Obj_MarkTop;
	GameObject					Obj_BlockTitle;
	GameObject					Obj_CursorUp;
	GameObject					Obj_CursorDown;
	/// <summary>
	/// Object hovered on an earlier frame among the block buttons and the block title, so the
	/// cursor sound and focus change fire once per hover instead of every frame.
	/// </summary>
	GameObject                  Obj_Hit;
	/// <summary>
	/// Index of the plate under the pointer, or -1 when the pointer hits nothing; hovering moves
	/// the cursor only when the pointer reaches a plate different from this one.
	/// </summary>
	int							mouse_pos;

	// ガイド関係変数
	Guide						GuideScript;
	/// <summary>
	/// Guide text captured in Awake and put back after the wrestler selection dialog closes.
	/// </summary>
	string						m_guide_tmp;

	GameObject 					Obj_BlockButton_Left;
	GameObject 					Obj_BlockButton_Right;

	/// <summary>
	/// Ranges over 0..PLATE_MAX: 0..PLATE_MAX-1 selects a plate in the current block and PLATE_MAX
	/// selects the block title; pad movement reaches the title only when there is more than one
	/// block.
	/// </summary>
	private int 				List_Cursor_Pos		= 0;

	public	LeagueBlock			Block_No = LeagueBlock.A;
	/// <summary>
	/// Seconds the left block button keeps its off texture; Update_ChangeButton counts it down.
	/// </summary>
	private float 				Timer_button_Left	= 0.0f;
	private float 				Timer_button_Right	= 0.0f;
	/// <summary>
	/// Offset of the bouncing scroll arrows, decayed by Update_ScrollCursor_Anim.
	/// </summary>
	private	float				Scroll_Anim			= 0.0f;

	GameObject 					Obj_SwapArrow;
	SwapArrow					script_SwapArrow;
	bool 						flg_SwapArrow;

	GameObject 					prefab_Title_Name;
	Dialog_Title_Name			script_title_name;
	GameObject 					Obj_Title_Name;

	GameObject					Obj_Dialog_OpenLeagueInit;
	Dialog_OpenLeagueInitalize	script_Dialog_OpenLeagueInit;
	bool						flg_Dialog_OpenLeagueInit;

	GameObject					prefab_Dialog_WrestlerSelect;
	/// <summary>
	/// True while the cursor sits on the block title (List_Cursor_Pos == PLATE_MAX); left and right
	/// then switch blocks instead of toggling focus.
	/// </summary>
	bool 						flg_ChangeBlock;

	/// <summary>
	/// Pending main menu load started by LoadNextExclusion; while non-null, state 8 does not start
	/// another coroutine.
	/// </summary>
	private AsyncOperation asyncEx = null;
    private bool sceneLoadEndFlag;
	/// <summary>
	/// True while the wrestler selection dialog or the swap arrow is open; Update_Input ignores all
	/// input while it is set.
	/// </summary>
	public	bool				flg_Dialog_Open;
	private	bool				flg_Dialog_Cancel;

	/// <summary>
	/// Delete mode, entered through Wakeup_DeleteEntry_OnlyOne: confirm or left click clears the
	/// entry under the cursor and the mode stays on until cancel or right click.
	/// </summary>
	public	bool				flg_DeleteElement;
	/// <summary>
	/// Seconds during which delete mode ignores pad input; Wakeup_DeleteEntry_OnlyOne sets it to 0,
	/// so no delay occurs from there.
	/// </summary>
	float						Delay_DeleteElement;

	GameObject					Dialog_InputDialog;
	bool 						flg_DialogInput;
	Dialog_InputText			script_InputDialog;

	GameObject					Obj_Dialog_OpenLeague_Setting;
	Dialog_OpenLeagueSetting	script_Dialog_OpenLeagueSetting;
	bool						flg_Dialog_OpenLeagueSetting;

	void Awake()
	{
		inst = this;

		// Story mode uses PadPort.Any and every other mode PadPort.All; the same port is handed to
		// every child dialog this screen opens.
		if (GlobalParam.IsStoryMode())
			padPort = PadPort.Any;
		else
			padPort = PadPort.All;
		
		Application.targetFrameRate = 60;
		Cursor.visible = true;


		LeagueController.OpenLeague_Data.flg_Initalize = false;
		LeagueController.OpenLeague_Init();
		LeagueController.flg_OpenLeague_Tornament_Finish = false;
		LeagueController.isFinalLeague = false;

		GlobalParam.m_BattleMode = GlobalParam.BattleMode.OpenLeague;

		Menu_SoundManager.StopBGM();
		Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU2, false, false);
		Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);

		//----------------------------------
		GameObject Guide		= GameObject.Find("UI_Root/Guide/TextObj/ScrollView/Label");
		script_ScrollText		= Guide.GetComponent<ScrollText>();

		Obj_MarkTop				= GameObject.Find("UI_Root/UI_Camera/Scroll_List/Corner_Left_Base/Mark_Top");
		Obj_MarkTop.SetActive( false );

		Obj_BlockTitle			= GameObject.Find("UI_Root/UI_Camera/Sprite_Title_Block");

		// Gives the block title a box collider so it can be matched against Menu_MouseInput hits
		// in Block_Select_Mouse_Input, and shifts that collider by (0, 0, -5).
		Ngui_Lib.AddBoxCollider( Obj_BlockTitle , 0.0f);
		Vector3 vec				= new Vector3(0, 0, -5);
		Ngui_Lib.ChangeWidgetColliderPosition(Obj_BlockTitle, vec);

		// Stays hidden until state 6 decides from the block count whether it is shown.
		Obj_BlockTitle.SetActive(false);
		GameObject Label		= GameObject.Find("UI_Root/UI_Camera/Sprite_Title_Block/Title");

		// The language setting indexes these pairs: index 0 holds the Japanese label, index 1 the
		// English one.
		string[] LBlock = { "A ブロック", "A Bracket" };
		Ngui_Lib.setText(Label, LBlock[(int)SaveData.inst.optionSettings.language]);

		Obj_BlockButton_Left	= GameObject.Find("UI_Root/UI_Camera/Sprite_Title_Block/Mark_Left");
		Obj_BlockButton_Right	= GameObject.Find("UI_Root/UI_Camera/Sprite_Title_Block/Mark_Right");

		LeagueController.OpenLeague_Data.Belt_No_League = -1;

		GameObject obj = GameObject.Find("Guide");
		GuideScript = obj.GetComponent<Guide>();
		// Saved before any dialog changes the guide, so Check_WrestlerSelect_Dialog can restore
		// it.
		m_guide_tmp = GuideScript.GetText();
	}

	// Use this for initialization
	void Start()
	{
		ngui					= Menu_ResourceManager.Get_Ngui();
		// Loaded once here and instantiated PLATE_MAX times later in Set_OpenLeagueList.
		preafab_EntryPlate		= (GameObject)Resources.Load("Interface/Prefab/prefab_EntryPlate", typeof(GameObject));

		Set_Title();

		prefab_Dialog_WrestlerSelect	= (GameObject)Resources.Load("Interface/Prefab/Dialog_WrestlerSelect_Multi", typeof(GameObject));

		Obj_CursorUp					= GameObject.Find("UI_Camera/Obj_CursorUp");
		Obj_CursorDown					= GameObject.Find("UI_Camera/Obj_CursorDown");

		// The scroll arrows stay hidden until Update_ScrollCursor sets them from the scroll
		// position.
		Obj_CursorUp.SetActive(false);
		Obj_CursorDown.SetActive(false);
	}
	
	// タイトル作成
	private void Set_Title()
	{
		// Places the title sprite at (-230, 310) and fills the subtitle with the match type name
		// picked by language and the current battle rule.
		Vector3			vec		= Vector3.zero;
		Ngui_Lib.POS	vec_num	= Ngui_Lib.POS.CC;

		vec.x					= -230.0f;
		vec.y					= 310.0f;

		Obj_Title				= new GameObject();

		ngui.create_sprite(Obj_Title, "Obj_Title", "title_13", vec, 1, vec_num);

		int La			= (int)SaveData.inst.optionSettings.language;
		string tmp	= StringData.MatchType[La, (int)GlobalParam.m_BattleRule];

		Obj_SubTitle			= GameObject.Find("Label_SubTitle");
		Ngui_Lib.setText( Obj_SubTitle, tmp );
	}

	//------------------------------------
	public	void	Set_ScrollText(string str)
	{
		// Forwards the text to the guide's scrolling label found in Awake.
		script_ScrollText.SetText(str);
	}

	//------------------------------------
	public void Tournament_Command(Generate_Tournament.COMMAND cmd)
	{
		script_Generate_Tournament.SendCommand(cmd);
	}

	//------------------------------------
	private void Delete_Element()
	{
		// Destroys each plate created by Set_OpenLeagueList and nulls its slot; Obj_EntryPlate
		// must already hold PLATE_MAX elements, which holds once state 6 has run.
		for( int nPlt=0; nPlt<PLATE_MAX; nPlt++ )
		{
			Destroy(Obj_EntryPlate[nPlt]);
			Obj_EntryPlate[nPlt] = null;
		}
	}

	//------------------------------------
	private void Set_OpenLeagueList()
	{
		var	LC = LeagueController.OpenLeague_Data;

		LeagueController.OpenLeague_Init_ScoreWork();
		Regist_Wrestler = LC.FrameCount;
		// The plate count follows the block count so the total stays 64: 1 block of 64, 2 of 32,
		// or 4 of 16; any other Block_Num keeps the default of 64.
		PLATE_MAX = 64;
		switch(LC.Block_Num)
		{
		case 1: PLATE_MAX = 64; break;
		case 2: PLATE_MAX = 32; break;
		case 4: PLATE_MAX = 16; break;
		}
		Obj_EntryPlate = new GameObject[PLATE_MAX];
		GameObject parent = GameObject.Find("UI_Camera/Scroll_List/Corner_Left_Base");
		// Plates stack downward from y = -120 in steps of 60: index 0 at -120, index 1 at -180,
		// index 2 at -240.
		Vector3 vec = new Vector3(0.0f, -120.0f, 0.0f);
		float dif_y = 60.0f;

		for( int nPlt=0; nPlt<PLATE_MAX; nPlt++ )
		{
			Obj_EntryPlate[nPlt]	= Instantiate(preafab_EntryPlate) as GameObject;
			Obj_EntryPlate[nPlt].transform.parent = parent.transform;
			Obj_EntryPlate[nPlt].name				= "Plate" + (nPlt + 1);
			Obj_EntryPlate[nPlt].transform.localPosition	= vec;
			Obj_EntryPlate[nPlt].transform.localScale		= Vector3.one;
			Ngui_Lib.AddBoxCollider( Obj_EntryPlate[nPlt] , 0.0f);
			vec.y -= dif_y;
		}

		// Generate_Tournament is added to this same GameObject and is reached right away through
		// its static inst to initialise the league, before the wrestlers are created and the focus
		// is drawn.
		script_Generate_Tournament = gameObject.AddComponent<Generate_Tournament>();

		Generate_Tournament.inst.Init_League();
		Set_Wrestler();
		Update_List();

		// Kept as the parent for the swap arrow created in Wakeup_SwapArrow.
		Obj_ParentPlate = parent;
	}

	//---
	private void Set_Wrestler()
	{
		// Clears the tournament's current objects, then creates Regist_Wrestler new ones;
		// Check_WrestlerSelect_Dialog calls this again after each selection.
		script_Generate_Tournament.Delete_Object();
		script_Generate_Tournament.Create(Regist_Wrestler, null);
	}

	//------------------------------------
	private void Update_List()
	{
		// Refreshes the arrows, then either highlights the block title (cursor == PLATE_MAX, which
		// also sets flg_ChangeBlock and unfocuses every plate) or shows the plain title with the
		// plate at the cursor focused. Cursor moves go through here so that flg_ChangeBlock
		// matches the cursor.
		Update_ScrollCursor();
		flg_ChangeBlock = false;
		if (List_Cursor_Pos == PLATE_MAX)
		{
			flg_ChangeBlock = true;
			ngui.changeTexture(Obj_BlockTitle, "tournament_Nameplate_on");
			script_Generate_Tournament.Update_Plane_FocusOff();
		}
		else
		{
			ngui.changeTexture(Obj_BlockTitle, "tournament_Nameplate");
			script_Generate_Tournament.UpdateEntryPlate(List_Cursor_Pos);
		}
	}

	//------------------------------------
	public	void	Update_ListElement()
	{
		// Refreshes only the names shown on the plates, not the focus.
		script_Generate_Tournament.Update_EntryName();
	}

	//-- ブロック変更
	private void Change_Block(bool flg)
	{
		// flg picks which arrow button flashes: true for left, false for right. The label is the
		// block letter plus the word for the current language; the fallback "A Bracket" remains
		// only when Block_No is none of A to D.
		string tmp = "A Bracket";

		string[] LBlock = { "ブロック", "Bracket" };
		switch(Block_No)
		{
		case LeagueBlock.A: tmp = "A " + LBlock[(int)SaveData.inst.optionSettings.language]; break;
		case LeagueBlock.B: tmp = "B " + LBlock[(int)SaveData.inst.optionSettings.language]; break;
		case LeagueBlock.C: tmp = "C " + LBlock[(int)SaveData.inst.optionSettings.language]; break;
		case LeagueBlock.D: tmp = "D " + LBlock[(int)SaveData.inst.optionSettings.language]; break;
		}
		GameObject Label = GameObject.Find("Sprite_Title_Block/Title");
		Ngui_Lib.setText(Label, tmp);
		script_Generate_Tournament.Change_Block(Block_No);

		// The pressed button shows its off texture for 0.15 s; Update_ChangeButton restores the on
		// texture once the timer drops below zero.
		if (flg)
		{
			ngui.changeTexture(Obj_BlockButton_Left, "button_Left_off");
			Timer_button_Left = 0.15f;
		}
		else
		{
			ngui.changeTexture(Obj_BlockButton_Right, "button_Right_off");
			Timer_button_Right = 0.15f;
		}

		LeagueController.OpenLeague_Data.currentBlock = Block_No;

		// Lets the setting dialog refresh for the new currentBlock written just above.
		Dialog_OpenLeagueSetting.inst.ChangeState();
	}

	//-- ボタン点滅
	private void Update_ChangeButton()
	{
		// Runs every frame in state 7. Mouse hover keeps resetting a timer to 0.01, which at 60
		// fps (about 0.0167 s per frame) runs out on the frame after the pointer leaves, so a
		// hovered button keeps its off look only while hovered.
		if(Timer_button_Left > 0)
		{
			Timer_button_Left -= Time.deltaTime;
			if (Timer_button_Left < 0)
			{
				ngui.changeTexture(Obj_BlockButton_Left, "button_Left_on");
			}
		}

		if (Timer_button_Right > 0)
		{
			Timer_button_Right -= Time.deltaTime;
			if (Timer_button_Right < 0)
			{
				ngui.changeTexture(Obj_BlockButton_Right, "button_Right_on");
			}
		}
	}

	//----
	void Update_ScrollCursor()
	{
		var LC = LeagueController.OpenLeague_Data;

		// With several blocks and the cursor on the block title, both scroll arrows are hidden.
		if (LC.Block_Num != 1 && List_Cursor_Pos == PLATE_MAX)
		{
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
		}
		else
		{
			// The up arrow shows whenever the list is scrolled away from the first plate.
			int top = script_Generate_Tournament.Scroll_Rect_Top;
			if( top == 0 )
			{
				Obj_CursorUp.SetActive( false );
			}
			else
			{
				Obj_CursorUp.SetActive( true );
			}

			int num = PLATE_MAX;

			// The down arrow hides once top passes PLATE_MAX - 9: with 16 plates it shows for top
			// 0 to 7 and hides from top 8 on.
			if( top > num-1 - 8 )
			{
				Obj_CursorDown.SetActive( false );
			}
			else
			{
				Obj_CursorDown.SetActive( true );
			}
		}
	}

	//----
	private void Update_ScrollCursor_Anim()
	{
		// Sawtooth bounce: Scroll_Anim starts at 0 and is set to 10 on the first call, then
		// shrinks by 10 % per frame (10, 9, 8.1, …) until it falls below 1 after 22
		// multiplications and jumps back to 10. The up arrow rises from y = 215 and the down arrow
		// drops from y = -275 by the same offset.
		Vector3 vec;

		vec = Obj_CursorUp.transform.localPosition;
		vec.y = 215.0f + Scroll_Anim;
		Obj_CursorUp.transform.localPosition = vec;

		vec = Obj_CursorDown.transform.localPosition;
		vec.y = -275.0f - Scroll_Anim;
		Obj_CursorDown.transform.localPosition = vec;

		Scroll_Anim *= 0.90f;
		if( Scroll_Anim < 1.0f )
		{
			Scroll_Anim = 10.0f;
		}
	}

	//------------------------------------
	public void Update_SelectSide()
	{
		// Applies flg_ActiveSide to the screen: with Menu focus the setting dialog is active and
		// the plates and arrows are not; with EntryTable focus it is the other way round and the
		// arrows follow the scroll position. Called every frame in state 7 as well as after each
		// focus change.
		bool flaDialog = false;

		if (flg_ActiveSide == MenuFocus.Menu)
		{
			flaDialog = true;
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
		}
		else
		{
			Update_ScrollCursor();
		}

		script_Dialog_OpenLeagueSetting.Set_Active(flaDialog);
		script_Generate_Tournament.SetActiveEntryPlates(!flaDialog, List_Cursor_Pos);

		// The block title is always hidden for a single block; otherwise it follows the table
		// focus, except in delete mode, where its visibility is left as it was.
		if (LeagueController.OpenLeague_Data.Block_Num == 1)
		{
			Obj_BlockTitle.SetActive(false);
		}
		else if (flg_DeleteElement == false)
		{
			Obj_BlockTitle.SetActive(!flaDialog);
		}
	}

	//------------------------------------
	private void Update_Input()
	{
		// While a child dialog or the swap arrow is open, it alone handles input.
		if( flg_Dialog_Open == true )
		{
			return;
		}

		// Mouse input is handled before the pad every frame, so when both act in one frame the
		// pad's change is applied last.
		Mouse_Input();

		// In delete mode the cursor wraps within the plates only (0..PLATE_MAX-1), so the block
		// title can't be reached; confirm clears the entry and stays in the mode, cancel leaves
		// it.
		if( flg_DeleteElement == true )
		{
			if( Delay_DeleteElement > 0.0f)
			{
				Delay_DeleteElement -= Time.deltaTime;
				return;
			}

			if( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm ) )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
				Check_DeleteEntry_OnlyOne(true);
				return;
			}
			else if( GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );
				Check_DeleteEntry_OnlyOne(false);
				return;
			}
			else if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp) )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

				List_Cursor_Pos--;
				if( List_Cursor_Pos < 0 )
				{
					List_Cursor_Pos = PLATE_MAX - 1;
				}
				Update_List();
				return;
			}
			else if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown) )
			{
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

				List_Cursor_Pos++;
				if (List_Cursor_Pos >= PLATE_MAX)
				{
					List_Cursor_Pos = 0;
				}
				Update_List();
				return;
			}
		}
		else
		{
			// Left, right and Y toggle focus between the setting dialog and the table, except on
			// the block title, where left and right switch blocks further down.
			if( flg_ChangeBlock == false )
			{
				if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft) ||
					GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight) ||
					GamePadMan.GetButtonDown(padPort, ButtonAct.YButton))
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

					if (flg_ActiveSide == MenuFocus.EntryTable)
					{
						flg_ActiveSide = MenuFocus.Menu;
					}
					else
					{
						flg_ActiveSide = MenuFocus.EntryTable;
					}
					Update_SelectSide();
					return;
				}
			}

			if (flg_ActiveSide == MenuFocus.EntryTable)
			{
				// ブロック変更
				if( flg_ChangeBlock == true )
				{
					if (LeagueController.OpenLeague_Data.Block_Num == 1) return;

					if( GamePadMan.GetButtonDown(padPort, ButtonAct.CursorLeft) )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
						// Stepping left from the first block wraps to the last one: with Block_Num
						// 4, stepping left from A gives the block whose value is 3.
						Block_No = Block_No - 1;
						if( Block_No < LeagueBlock.A )
						{
							Block_No = (LeagueBlock)(LeagueController.OpenLeague_Data.Block_Num-1);
						}
						LeagueController.OpenLeague_Data.currentBlock = Block_No;
						Change_Block(true);
						return;
					}
					else if( GamePadMan.GetButtonDown(padPort, ButtonAct.CursorRight) )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
						Block_No = Block_No + 1;
						if( (int)Block_No >= LeagueController.OpenLeague_Data.Block_Num )
						{
							Block_No = LeagueBlock.A;
						}
						LeagueController.OpenLeague_Data.currentBlock = Block_No;
						Change_Block(false);
						return;
					}
				}

				// Previous and next page switch blocks from any row; a single-block league ignores
				// them.
				if( GamePadMan.GetButtonDown(padPort, ButtonAct.PrevPage) )
				{
					if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
					Block_No = Block_No - 1;
					if( Block_No < LeagueBlock.A )
					{
						Block_No = (LeagueBlock)(LeagueController.OpenLeague_Data.Block_Num-1);
					}
					LeagueController.OpenLeague_Data.currentBlock = Block_No;
					Change_Block(true);
					return;
				}
				else if( GamePadMan.GetButtonDown(padPort, ButtonAct.NextPage) )
				{
					if (LeagueController.OpenLeague_Data.Block_Num == 1) return;
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
					Block_No = Block_No + 1;
					if( (int)Block_No >= LeagueController.OpenLeague_Data.Block_Num )
					{
						Block_No = LeagueBlock.A;
					}
					LeagueController.OpenLeague_Data.currentBlock = Block_No;
					Change_Block(false);
					return;
				}

				// Cancel hands focus back to the setting dialog even when the cursor is on the
				// block title, placing the dialog's Active_Cursor at 10 and setting its skipInput.
				if( GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel ) )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE );

					flg_ActiveSide				= MenuFocus.Menu;
					Update_SelectSide();
					flg_ChangeBlock				= false;
					Dialog_OpenLeagueSetting.inst.Active_Cursor = 10;
					Dialog_OpenLeagueSetting.inst.ChangeState();
					Dialog_OpenLeagueSetting.inst.skipInput = true;
				}
				else if( GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm ) )
				{
					// Confirm and X do nothing on the block title; on a plate they open wrestler
					// selection or clear that entry.
					if( List_Cursor_Pos != PLATE_MAX )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
                        Wakeup_WrestlerSelect_Dialog();
					}
				}
				else if( GamePadMan.GetButtonDown(padPort, ButtonAct.XButton ) )
				{
					if( List_Cursor_Pos != PLATE_MAX )
					{
						Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE );
						Check_DeleteEntry_OnlyOne(true);
					}
				}
				else if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp) )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );

					// With one block the cursor wraps between 0 and PLATE_MAX-1. With several
					// blocks the title slot PLATE_MAX joins the cycle: with 16 plates, up from 0
					// gives 16 (the title), and down from 16 gives 17, which wraps to 0.
					List_Cursor_Pos--;
					if (LeagueController.OpenLeague_Data.Block_Num == 1)
					{
						if (List_Cursor_Pos < 0)
						{
							List_Cursor_Pos = PLATE_MAX - 1;
						}
					}
					else
					{
						if (List_Cursor_Pos < 0)
						{
							List_Cursor_Pos = PLATE_MAX;
						}
					}
					// If this move scrolls the list, the remembered hover index shifts by the
					// scroll amount so it names the plate now under the pointer: mouse_pos 5 with
					// top going from 0 to 1 becomes 6. Setting flg_change_mouse_pos makes
					// Mouse_Input skip its handling while it stays set.
					int bak_top = script_Generate_Tournament.Scroll_Rect_Top;

					Update_List();

					if( bak_top == script_Generate_Tournament.Scroll_Rect_Top )
					{
						return;
					}
	
					if( Menu_MouseInput.flg_keep_cursor == true )
					{
						return;
					}
	
					script_Generate_Tournament.flg_change_mouse_pos = true;
	
					if( mouse_pos == -1 )
					{
						return;
					}
					mouse_pos = mouse_pos - bak_top + script_Generate_Tournament.Scroll_Rect_Top;
				}
				else if( GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown) )
				{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE );
					// Same wrap rules as moving up, in the other direction.
					List_Cursor_Pos++;


					if (LeagueController.OpenLeague_Data.Block_Num == 1)
					{
						if (List_Cursor_Pos >= PLATE_MAX)
						{
							List_Cursor_Pos = 0;
						}
					}
					else
					{
						if (List_Cursor_Pos > PLATE_MAX)
						{
							List_Cursor_Pos = 0;
						}
					}
					int bak_top = script_Generate_Tournament.Scroll_Rect_Top;


					Update_List();


					if( bak_top == script_Generate_Tournament.Scroll_Rect_Top )
					{
						return;
					}
	
					if( Menu_MouseInput.flg_keep_cursor == true )
					{
						return;
					}
	
					script_Generate_Tournament.flg_change_mouse_pos = true;
	
					if( mouse_pos == -1 )
					{
						return;
					}
					mouse_pos = mouse_pos - bak_top + script_Generate_Tournament.Scroll_Rect_Top;
				}
			}
		}
	}

	//----
	private void Mouse_Input()
	{
		// Skips all mouse handling while the tournament reports a pad-driven scroll through
		// flg_change_mouse_pos.
		if (script_Generate_Tournament.flg_change_mouse_pos == true)
		{
			return;
		}

		// With the pointer over nothing, hover state is forgotten, a right click from the table
		// returns focus to the setting dialog, and the wheel still scrolls the table.
		if (Menu_MouseInput.Check_HitObject() == false)
		{
			Obj_Hit		= null;
			mouse_pos	= -1;

			if (Input.GetMouseButtonDown(1))
			{
				if (flg_ActiveSide == MenuFocus.EntryTable)
				{
						Dialog_OpenLeagueSetting.inst.ChangeState();
						flg_DeleteElement = false;
						flg_ActiveSide = MenuFocus.Menu;
						Update_SelectSide();

						Dialog_OpenLeagueSetting.inst.skipInput = true;
				}
			}
			if (flg_ActiveSide == MenuFocus.EntryTable)
			{
				script_Generate_Tournament.ScrollWheel();
			}
			return;
		}

		//----
		if (flg_ActiveSide == MenuFocus.EntryTable)
		{
			script_Generate_Tournament.ScrollWheel();
		}

		// In delete mode, a right click over any hit object leaves delete mode.
		if( flg_DeleteElement == true && Input.GetMouseButtonDown(1) )
		{
			Check_DeleteEntry_OnlyOne(false);
			Dialog_OpenLeagueSetting.inst.ChangeState();
			return;
		}

		//----
		Block_Select_Mouse_Input();

		//----
		for (int nPlt = 0; nPlt < PLATE_MAX; nPlt++)
		{

			// Only the plate the pointer hits is handled, and its index nPlt becomes the cursor.
			if (Obj_EntryPlate[nPlt] != Menu_MouseInput.GetHiTObject())
			{
				continue;
			}
			// Left click focuses the table, moves the cursor to this plate, then clears its entry
			// in delete mode or opens wrestler selection otherwise.
			if (Input.GetMouseButtonDown(0) == true)
			{
				flg_ActiveSide = MenuFocus.EntryTable;
				Update_SelectSide();

				if (List_Cursor_Pos != nPlt)
				{
					List_Cursor_Pos = nPlt;
					Update_List();
				}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);


				if (flg_DeleteElement == true)
				{
					Check_DeleteEntry_OnlyOne(true);
					Dialog_OpenLeagueSetting.inst.ChangeState();
				}
				else
				{
					Wakeup_WrestlerSelect_Dialog();
				}
			}
			// 右クリックで編集モードへ
			else if (Input.GetMouseButtonDown(1))
			{
				// Right click reads isEntried at the cursor position held before this click, in
				// the first group of entryData for the current block; when set, the cursor moves
				// to the clicked plate and that entry is cleared, otherwise focus returns to the
				// setting dialog.
				if (flg_ActiveSide == MenuFocus.EntryTable &&
					LeagueController.OpenLeague_Data.entryData[0][(int)Block_No][List_Cursor_Pos].isEntried)
				{
					flg_ActiveSide = MenuFocus.EntryTable;
					Update_SelectSide();

					if (List_Cursor_Pos != nPlt)
					{
						List_Cursor_Pos = nPlt;
						Update_List();
					}
					Check_DeleteEntry_OnlyOne(true);
					Dialog_OpenLeagueSetting.inst.ChangeState();
				}
				else
				{
					if (flg_ActiveSide == MenuFocus.EntryTable)
					{
						// プレート選択が外れて編集モードへ
						Dialog_OpenLeagueSetting.inst.Active_Cursor = 10;
						Dialog_OpenLeagueSetting.inst.ChangeState();

						flg_ActiveSide = MenuFocus.Menu;
						Update_SelectSide();

						Dialog_OpenLeagueSetting.inst.skipInput = true;

					}
				}
			}
			else if (mouse_pos != nPlt)
			{
				flg_ActiveSide = MenuFocus.EntryTable;
				// Update_SelectSide is skipped while the cursor is on the block title.
				if (List_Cursor_Pos != PLATE_MAX)
				{
					Update_SelectSide();
				}

				if (List_Cursor_Pos == nPlt)
				{
					mouse_pos = nPlt;
				}
				else
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					mouse_pos = nPlt;
					List_Cursor_Pos = nPlt;
					Update_List();
				}
			}
		}
	}

	//-- 左右ボタン操作
	private void Block_Select_Mouse_Input()
	{
		//----
		// 暫定
		if( Obj_BlockButton_Left == Menu_MouseInput.GetHiTObject() )
		{
			// Left click steps to the previous block with the same wrap as the pad.
			if (Input.GetMouseButtonDown(0) == true)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				Block_No = Block_No - 1;
				if (Block_No < LeagueBlock.A)
				{
					Block_No = (LeagueBlock)(LeagueController.OpenLeague_Data.Block_Num - 1);
				}
				LeagueController.OpenLeague_Data.currentBlock = Block_No;
				Change_Block(true);
			}
			else
			{
				// タイマーのリセット
				Timer_button_Left = 0.01f;
				ngui.changeTexture(Obj_BlockButton_Left, "button_Left_off");

				// フレームを跨いだ状態だったらそのままリターン
				if (Obj_Hit == Menu_MouseInput.GetHiTObject()) return;

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

				// プレートをフォーカスアウト
				Obj_Hit = Menu_MouseInput.GetHiTObject();
				List_Cursor_Pos = PLATE_MAX;
				Update_List();
			}
		}
		else if( Obj_BlockButton_Right == Menu_MouseInput.GetHiTObject() )
		{
			// Left click steps to the next block, wrapping from the last block back to A.
			if (Input.GetMouseButtonDown(0) == true)
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
				Block_No = Block_No + 1;
				if ((int)Block_No >= LeagueController.OpenLeague_Data.Block_Num)
				{
					Block_No = LeagueBlock.A;
				}
				LeagueController.OpenLeague_Data.currentBlock = Block_No;
				Change_Block(false);
			}
			else
			{
				// タイマーのリセット
				 Timer_button_Right = 0.01f;
				ngui.changeTexture(Obj_BlockButton_Right, "button_Right_off");

				// フレームを跨いだ状態だったらそのままリターン
				if (Obj_Hit == Menu_MouseInput.GetHiTObject()) return;

				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

				// プレートをフォーカスアウト
				Obj_Hit = Menu_MouseInput.GetHiTObject();
				List_Cursor_Pos = PLATE_MAX;
				Update_List();
			}
		}
		// ブロックタイトルパネル
		else if( Obj_BlockTitle == Menu_MouseInput.GetHiTObject() )
		{
			// フレームを跨いだ状態だったらそのままリターン
			if (Obj_Hit == Menu_MouseInput.GetHiTObject()) return;

			// Hovering the title moves the cursor onto it once; if the cursor is already there,
			// only Obj_Hit is recorded.
			if (List_Cursor_Pos == PLATE_MAX)
			{
				Obj_Hit = Menu_MouseInput.GetHiTObject();
				return;
			}
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);

			// プレートをフォーカスアウト
			Obj_Hit = Menu_MouseInput.GetHiTObject();
			List_Cursor_Pos = PLATE_MAX;
			Update_List();
		}
	}

	//--シーンのロード
	private IEnumerator LoadNextExclusion(string _scene_name)
	{
		// ロード開始
		if (asyncEx == null)
			asyncEx = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(_scene_name);
		// 読み込み完了
		asyncEx.allowSceneActivation = false;

		// For the main menu the screen first fades out and waits for the fade to finish. Unity
		// holds progress at 0.9 while allowSceneActivation is false, so the loop below waits for
		// that value before activation is allowed.
		if( _scene_name == "Scene_MainMenu" )
		{
			Fade.GetInst().FadeOut( 10, -1 );
			while( Fade.GetInst().IsFadeFinish() == false )
			{
				yield return new WaitForSeconds(0);
			}
		}

		while (asyncEx.progress < 0.9f )
		{
		    yield return new WaitForSeconds(0);
		}

		asyncEx.allowSceneActivation = true;

		// sceneLoadEndFlag alternates between runs: the first run sets it and yields on the
		// operation until the load completes, and a later run clears it together with asyncEx and
		// stops.
		if (sceneLoadEndFlag == true)
		{
			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		}
		else
		{
			sceneLoadEndFlag = true;
		}
		yield return asyncEx;
	}

	// 入力ダイアログ作成
	private void Generate_InputDialog()
	{
		// Used by state 2: creates the league name dialog, pre-filled with Record_Text and given a
		// text limit of 18.
		int	La				= (int)SaveData.inst.optionSettings.language;
        flg_DialogInput = true;

		Dialog_InputDialog	= (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_InputText"));
		script_InputDialog	= Dialog_InputDialog.GetComponent<Dialog_InputText>();
		string[] OPLine		= { "リーグ名入力", "League Name Entry" };
		script_InputDialog.Set_Label(OPLine[La]);
		script_InputDialog.Set_ButtonLabel(StringData.Decide[La], StringData.Cancel[La]);
		script_InputDialog.SetInputText(Record_Text);
		script_InputDialog.Set_TextLimit(18);

		flg_DialogInput = true;
	}

	// 入力ダイアログ制御
	// return true: ウインドウ表示中,false : ウインドウ表示中の終了
	private bool Update_InputDialog()
	{
        // Returns true while the dialog is up; on the first frame after it closes, it copies the
        // cancel flag to flg_Exit and the text to Record_Text (also when cancelled), destroys the
        // dialog and returns false.
        if (flg_DialogInput == false) return false;
        if (script_InputDialog.flg_Active == true) return true;

		// 終了作業ここから
		flg_Exit	= script_InputDialog.flg_Cancel;
		Record_Text	= script_InputDialog.Get_Text();

		script_InputDialog.DeleteElement();
		Destroy(Dialog_InputDialog);
		Dialog_InputDialog	= null;
        script_InputDialog = null;
        flg_DialogInput = false;
		return false;
	}
	//------------------------------------
	private void Wakeup_Dialog_OpenLeague_Init()
	{
		// Parented under UI_Root at unit scale; state 5 polls it through
		// Check_Dialog_OpenLeague_Init.
		Obj_Dialog_OpenLeagueInit	= (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_OpenLeagueInital", typeof(GameObject)));
		Obj_Dialog_OpenLeagueInit.transform.parent = GameObject.Find("UI_Root").transform;
		Obj_Dialog_OpenLeagueInit.transform.localScale = Vector3.one;

		script_Dialog_OpenLeagueInit = Obj_Dialog_OpenLeagueInit.GetComponent<Dialog_OpenLeagueInitalize>();

		flg_Dialog_OpenLeagueInit = true;
	}

	//------------------------------------
	private bool Check_Dialog_OpenLeague_Init()
	{
		if (flg_Dialog_OpenLeagueInit == false)
		{
			return false;
		}

		if (script_Dialog_OpenLeagueInit.flg_Active == true)
		{
			return true;
		}

		// Seq carries the outcome: 8 (leave for the main menu) by default, replaced by 6 (build
		// the list) when the dialog was not cancelled.
		Seq = 8;

		// 未入力のみループ、キャンセルボタンで変わる
		if (script_Dialog_OpenLeagueInit.flg_Cancel == false)
		{
			Record_Text = script_Dialog_OpenLeagueInit.Get_LeagueName();
			Seq = 6;
		}
		// In story mode the league name is fixed, whatever the dialog returned.
		if (GlobalParam.IsStoryMode())
		{
			Record_Text = "G1クライマックス";
		}
		Destroy(Obj_Dialog_OpenLeagueInit);
		Obj_Dialog_OpenLeagueInit       = null;
		script_Dialog_OpenLeagueInit    = null;
		flg_Dialog_OpenLeagueInit       = false;

		return false;
	}

	//------------------------------------
	private void Wakeup_Dialog_OpenLeague_Setting()
	{
		Obj_Dialog_OpenLeague_Setting	= (GameObject)Instantiate(Resources.Load("Interface/Prefab/Dialog_BattleOpenLeague", typeof(GameObject)));
		script_Dialog_OpenLeagueSetting	= Obj_Dialog_OpenLeague_Setting.GetComponent<Dialog_OpenLeagueSetting>();
		script_Dialog_OpenLeagueSetting.SetPadPort(padPort);

		// The setting dialog receives the per-block plate count, so this must run after
		// Set_OpenLeagueList has set PLATE_MAX, as state 6 does.
		script_Dialog_OpenLeagueSetting.SetRegistMax(PLATE_MAX);

		flg_Dialog_OpenLeagueSetting = true;

		GuideScript.ChangeID(15);
	}

	//------------------------------------
	private bool Check_Dialog_OpenLeague_Setting()
	{
		if (flg_Dialog_OpenLeagueSetting == false)
		{
			return false;
		}

		if (script_Dialog_OpenLeagueSetting.flg_Active == true)
		{
			return true;
		}

		// 選手編成に行くなら通常、キャンセルボタンで戻る
		flg_Dialog_Cancel = false;
		if (script_Dialog_OpenLeagueSetting.flg_Return == true)
		{
			flg_Dialog_Cancel = true;
		}
		flg_Dialog_OpenLeagueSetting = false;

		return false;
	}

	//------------------------------------
	private void Wakeup_WrestlerSelect_Dialog()
	{
		// Opens multi wrestler selection for the current block and the slot at the cursor; the
		// calls that follow reach the new dialog through the static
		// Dialog_WrestlerSelect_Multi.inst, and flg_Dialog_Open blocks this screen's input
		// meanwhile.
		Instantiate(prefab_Dialog_WrestlerSelect);
		Dialog_WrestlerSelect_Multi.inst.Init(LeagueController.OpenLeague_Data.GroupType);
		Dialog_WrestlerSelect_Multi.inst.SetPadPort(padPort);
		GuideScript.ChangeID(18);

		LeagueBlock blk = LeagueController.OpenLeague_Data.currentBlock;
		Dialog_WrestlerSelect_Multi.inst.PrepareWrestlerSelect_League(blk, List_Cursor_Pos);

		flg_Dialog_Open = true;

	}

	//------------------------------------
	private bool Check_WrestlerSelect_Dialog()
	{
		// Polled first in state 7: with no instance there is nothing to do, and an active one
		// takes the rest of the frame. Once inactive, the chosen wrestler is written to slot
		// List_Cursor_Pos of block Block_No, the dialog is deleted, the guide restored and the
		// plates rebuilt.
		if (Dialog_WrestlerSelect_Multi.inst == null)
		{
			return false;
		}

		if (Dialog_WrestlerSelect_Multi.inst.flg_Active == true)
		{
			return true;
		}

		Dialog_WrestlerSelect_Multi.SwapWrestlerRegistData(List_Cursor_Pos, true, (int)Block_No );
		
		Dialog_WrestlerSelect_Multi.inst.Delete();
		if (GuideScript != null)
		{
			GuideScript.SetText(m_guide_tmp);
		}

		flg_Dialog_Open = false;
		GuideScript.ChangeID(15);

		Set_Wrestler();
		Update_ListElement();

		script_Dialog_OpenLeagueSetting.ChangeState();
		return false;
	}


	//------------------------------------
	public void Wakeup_DeleteEntry_OnlyOne()
	{
		// Public entry to delete mode: the table takes focus, the setting dialog is deactivated
		// and the plates are shown with the cursor plate focused.
		flg_ActiveSide = MenuFocus.EntryTable;
		script_Dialog_OpenLeagueSetting.Set_Active( false );

		flg_DeleteElement		= true;
		Delay_DeleteElement		= 0.0f;
		script_Generate_Tournament.SetActiveEntryPlates(true, List_Cursor_Pos);
	}

	//-- 選手入れ替えチェック
	private void Check_DeleteEntry_OnlyOne(bool flg)
	{
		// true clears the entry at the cursor and refreshes the names and focus while staying in
		// delete mode; false leaves delete mode and hands focus back to the setting dialog.
		if (flg == true)
		{
			LeagueController.OpenLeague_Data.ClearEntry(LeagueKind.Normal, Block_No, List_Cursor_Pos);
			script_Generate_Tournament.Update_EntryName();
			script_Generate_Tournament.UpdateEntryPlate(List_Cursor_Pos);
		}
		else
		{
			flg_DeleteElement = false;
			flg_ActiveSide = MenuFocus.Menu;
			script_Dialog_OpenLeagueSetting.Set_Active(true);
			script_Dialog_OpenLeagueSetting.ChangeState();
			script_Generate_Tournament.SetActiveEntryPlates(false, List_Cursor_Pos);

			Dialog_OpenLeagueSetting.inst.skipInput = true;
		}
	}

	//-- スワップアロー
	public	void	Wakeup_SwapArrow()
	{
		// The swap arrow sits under the plate parent, so Set_OpenLeagueList must have run first;
		// it receives all plate objects to position itself. flg_Dialog_Open keeps Update_Input
		// idle while Check_SwapArrow polls it.
		Obj_SwapArrow			= (GameObject)Instantiate(Resources.Load("Interface/Prefab/prefab_SwapArrow", typeof(GameObject)));
		Obj_SwapArrow.transform.parent = Obj_ParentPlate.transform;
		Obj_SwapArrow.transform.localPosition	= Vector3.zero;
		Obj_SwapArrow.transform.localScale		= Vector3.one;

		script_SwapArrow	= Obj_SwapArrow.GetComponent<SwapArrow>();
		script_SwapArrow.SetPadPort(padPort);
		flg_SwapArrow		= true;
		flg_Dialog_Open		= true;


		script_SwapArrow.SetPlatePosition(PLATE_MAX, Obj_EntryPlate);

		flg_ActiveSide = MenuFocus.EntryTable;
		Update_SelectSide();
		// The cursor starts again on the first plate.
		List_Cursor_Pos = 0;
		Update_List();
	}

	//-- スワップアロー
	private bool Check_SwapArrow()
	{
		if( flg_SwapArrow == false )
		{
			return false;
		}

		if (script_SwapArrow.flg_Active == true)
		{
			return true;
		}

		// Swaps the two chosen plates of the current block unless cancelled; either way the cursor
		// takes the arrow's final position, the arrow is destroyed and focus returns to the
		// setting dialog.
		if (script_SwapArrow.flg_Cancel == false)
		{
			LeagueController.SwapEntry(LeagueKind.Normal, Block_No, script_SwapArrow.SelectPlate1, script_SwapArrow.SelectPlate2);
		}
		List_Cursor_Pos = script_SwapArrow.SelectCursor;
		Update_ListElement();
		Update_List();

		Destroy(Obj_SwapArrow);
		Obj_SwapArrow = null;
		script_SwapArrow = null;
		flg_SwapArrow = false;
		flg_Dialog_Open = false;

		flg_ActiveSide = MenuFocus.Menu;
		Update_SelectSide();

		return false;
	}

	void Set_TounamentName()
	{
		// Shows Record_Text as the league title at (292, 240) and stores the same text in
		// league_name.
		prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name", typeof(GameObject));
		Obj_Title_Name = Instantiate(prefab_Title_Name) as GameObject;

		Obj_Title_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		Obj_Title_Name.transform.localPosition = Vector3.zero;
		Obj_Title_Name.transform.localScale    = Vector3.one;

		script_title_name = Obj_Title_Name.GetComponent<Dialog_Title_Name>();

		string text = Record_Text;

		// どちらかで記録する
		LeagueController.OpenLeague_Data.league_name = Record_Text;
		script_title_name.Set_TitleMatch_Name(text);
		script_title_name.Set_TitleMatch_NamePosition(new Vector3(292.0f, 240.0f, 0.0f));
		script_title_name.Set_TitleMatch_NameChange(true);
	}

	void Update()
	{
		switch (Seq)
		{
		// States 2 and 3 run the league name input dialog; state 3 moves on to 4, or to 8 when
		// cancelled.
		case 2:
			Generate_InputDialog();
			Seq++;
			break;

		case 3:
			if (Update_InputDialog())
				break;

			if (flg_Exit)
			{
				// Open_Leauge 中止
				Seq = 8;
			}
			else
			{
				Seq++;
			}
			break;

		case 4:
			Obj_CursorUp.SetActive(false);
			Obj_CursorDown.SetActive(false);
			flg_Dialog_Cancel = false;
			Wakeup_Dialog_OpenLeague_Init();
			Seq++;
			break;

		// State 5 waits here; Check_Dialog_OpenLeague_Init moves Seq to 6 or 8 once the dialog
		// closes.
		case 5:
			// 初期化ダイアログ開いてる
			Check_Dialog_OpenLeague_Init();
			break;

		// One-off setup where order matters: the plates and PLATE_MAX first, then the setting
		// dialog that needs PLATE_MAX, then the focus and the league title.
		case 6:
			List_Cursor_Pos = 0;
			if (LeagueController.OpenLeague_Data.Block_Num == 1)
			{
				Obj_BlockTitle.SetActive(false);
			}
			else
			{
				Obj_BlockTitle.SetActive(true);
			}

			Set_OpenLeagueList();
			Wakeup_Dialog_OpenLeague_Setting();
			Update_SelectSide();
			Set_TounamentName();

			Seq++;
			break;

		// Interactive state: an open child dialog takes the whole frame; otherwise the cursor is
		// clamped to the visible range, the screen follows the focus, and input is read.
		case 7:
			Update_ChangeButton();

			if (Check_WrestlerSelect_Dialog() == true)
			{
				break;
			}

			if (Check_SwapArrow() == true)
			{
				break;
			}

			// カーソルが画面外に行かないようコントロール
			if (List_Cursor_Pos != PLATE_MAX)
			{
				// Keeps the cursor within [top, bot] of the scroll window: with top 3 and bottom
				// 10, cursor 1 becomes 3 and cursor 12 becomes 10.
				var top = script_Generate_Tournament.Scroll_Rect_Top;
				var bot = script_Generate_Tournament.Scroll_Rect_Bottom;
				if (List_Cursor_Pos < top)
					List_Cursor_Pos = top;
				if (bot < List_Cursor_Pos)
					List_Cursor_Pos = bot;
			}

			Update_SelectSide();
			// スクロールカーソルアニメ
			Update_ScrollCursor_Anim();
			// 入力
			Update_Input();

			if (flg_ActiveSide == MenuFocus.EntryTable)
			{
				if (GuideScript != null)
				{
					GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_008_12);
				}
			}

			// After the setting dialog closes with a return, the plates and the dialog are
			// destroyed and the main menu loads synchronously.
			if (Check_Dialog_OpenLeague_Setting() == false)
			{
				if (flg_Dialog_Cancel == true)
				{
					// メインメニューに戻る
					Obj_MarkTop.SetActive(false);
					Delete_Element();
					Destroy(Obj_Dialog_OpenLeague_Setting);

					Obj_BlockTitle.SetActive(false);
	                UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_MainMenu");
				}
			}
			break;

		// オバーレイ終了 //
		case 8:
			// Starts the main menu load once: asyncEx is assigned before the coroutine's first
			// yield, so on later frames it is non-null and this state just breaks.
			if (asyncEx != null)
			{
				break;
			}
			StartCoroutine(LoadNextExclusion("Scene_MainMenu"));
			break;
		}
	}
}
