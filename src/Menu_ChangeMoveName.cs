/*
 * Runs the move-name editing screen: a base plane fades in, then control is split between three
 * list dialogs and this screen's Reset and Return buttons according to the shared static
 * select_mode. While a list has focus, only the button highlight is refreshed here. On a button,
 * pad and mouse input move focus, open a reset confirmation or request exit. Exit fades out, saves
 * and loads the main menu, stepped by the scene counter in Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Menu_ChangeMoveName : MonoBehaviour
{
	/// <summary>
	/// Num equals the count of the five real items; Invalid marks that the mouse is over none of
	/// them.
	/// </summary>
	public enum MenuItem
	{
		FilterSlot,
		FilterCategory,
		MoveList,
		Reset,
		Exit,
		Num,
		Invalid = -1
	};

	public static MenuItem select_MouseMode	= MenuItem.Invalid;
	public static MenuItem select_mode = 0;
	public static MenuItem	return_mode	= MenuItem.Invalid;
	public static int		return_scroll;
	public static bool		flg_return_menu;
	public static bool		flg_reset_dialog;
	public static bool		flg_drag_on;
	public static bool		flg_CursorListMove;
	/// <summary>
	/// Set by ChangeFocus when focus lands on Reset or Exit, and cleared by UserInput after it
	/// skips one frame of input.
	/// </summary>
	public static bool		skipInput;
	public static Guide		GuideScript;

	GameObject	Obj_Base_Plane;
	GameObject	Obj_Reset;
	GameObject	Obj_Reset_Label;
	GameObject	Obj_Return;
	GameObject	Obj_Return_Label;
	GameObject	Obj_Dialog;
	
	/// <summary>
	/// Phase counter for Update: 0 fade-in, 1 input, 2 wait for the fade-out then save, 3 load the
	/// next scene.
	/// </summary>
	int	scene;

	MenuItem	mouse_pos;
	float	Plane_alpha;
	Ngui_Lib	ngui;
	Dialog_Select	dialog_select;
	Dialog_EquipmentList	dialog_EquipmentList;
	Dialog_FilterList	dialog_FilterList;
	Dialog_MoveList	dialog_MoveList;

	AsyncOperation	asyncEx;
	bool	sceneLoadEndFlag;

	void Awake()
	{
		// Rows are the Reset and Return labels; the language setting picks the column.
		string[,]	label = {
							{ "技名のリセット", "Reset Name" },
							{ "戻る", "Return" }
							};

		GlobalParam.Set_MatchSetting_DefaultParam();

		Obj_Base_Plane = GameObject.Find( "UI_Root/MoveChangeName" );

		Obj_Reset			= GameObject.Find( "UI_Root/MoveChangeName/Reset" );
		Obj_Reset_Label		= GameObject.Find( "UI_Root/MoveChangeName/Reset/Label" );
		Ngui_Lib.setText( Obj_Reset_Label, label[0,(int)SaveData.inst.optionSettings.language] );
		Ngui_Lib.AddBoxCollider( Obj_Reset );

		Obj_Return			= GameObject.Find( "UI_Root/MoveChangeName/Return" );
		Obj_Return_Label	= GameObject.Find( "UI_Root/MoveChangeName/Return/Label" );
		Ngui_Lib.setText( Obj_Return_Label, label[1,(int)SaveData.inst.optionSettings.language] );
		Ngui_Lib.AddBoxCollider( Obj_Return );

		GameObject	EquipmentList = GameObject.Find( "UI_Root/MoveChangeName/Equipment" );
		dialog_EquipmentList =EquipmentList.GetComponent<Dialog_EquipmentList>();

		GameObject	FilterList = GameObject.Find( "UI_Root/MoveChangeName/FIlterList" );
		dialog_FilterList = FilterList.GetComponent<Dialog_FilterList>();

		GameObject	MoveList = GameObject.Find( "UI_Root/MoveChangeName/MoveList" );
		dialog_MoveList = MoveList.GetComponent<Dialog_MoveList>();

		GameObject objGuide = GameObject.Find("Guide");
		if( objGuide != null )
			GuideScript = objGuide.GetComponent<Guide>();

		skipInput = false;
	}

	/// <summary>
	/// Sets focus, shows the matching guide text and raises the skipInput flag of whichever
	/// component owns the new item, so that component ignores input for one frame.
	/// </summary>
	public static void ChangeFocus( MenuItem focus )
	{
		select_mode = focus;
		switch( select_mode ) {
		case MenuItem.FilterSlot:
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_01);
			Dialog_EquipmentList.skipInput = true;
			break;
		case MenuItem.FilterCategory:
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_02);
			Dialog_FilterList.skipInput = true;
			break;
		case MenuItem.MoveList:
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_03);
			Dialog_MoveList.skipInput = true;
			break;
		case MenuItem.Reset:
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_04);
			skipInput = true;
			break;
		case MenuItem.Exit:
			GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_093_05);
			skipInput = true;
			break;
		}
	}

	/// <summary>
	/// Highlights the Reset or Return plate that has focus; any other focus, such as a list, leaves
	/// both plain.
	/// </summary>
	void ChangeState()
	{
		switch( select_mode ) {
		case MenuItem.Reset:
			ngui.changeTexture( Obj_Reset,	"tournament_Nameplate_select" );
			ngui.changeTexture( Obj_Return,	"tournament_Nameplate" );
			break;

		case MenuItem.Exit:
			ngui.changeTexture( Obj_Reset,	"tournament_Nameplate" );
			ngui.changeTexture( Obj_Return,	"tournament_Nameplate_select" );
			break;

		default:
			ngui.changeTexture( Obj_Reset,	"tournament_Nameplate" );
			ngui.changeTexture( Obj_Return,	"tournament_Nameplate" );
			break;
		}
	}

	/// <summary>
	/// Steps the base plane's alpha and returns true when the fade is done. With flg false it rises
	/// by 0.1 per call and is clamped at 1. With flg true it is multiplied by 0.8, so from 1 it
	/// falls below 0.02 after 18 calls and is snapped to 0.
	/// </summary>
	bool Update_AlphaAnim( bool flg )
	{
		bool	ret = false;
		if( !flg ) {
			Plane_alpha += 0.1f;
			if( Plane_alpha > 1.0f ) {
				ret = true;
				Plane_alpha = 1.0f;
			}
		} else {
			Plane_alpha *= 0.8f;
			if( Plane_alpha < 0.02f ) {
				ret = true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );
		return( ret );
	}

	/// <summary>
	/// Pad handling while focus is on Reset or Return. Left moves Return to Reset to the filter
	/// category list; right moves Reset to Return, then wraps to the filter slot list. Handing
	/// focus to a list puts that list's cursor on its top row.
	/// </summary>
	void UserInput()
	{
		// Runs before the skip check so the highlight follows a focus change even on a skipped
		// frame.
		ChangeState();

		if( skipInput )
		{
			skipInput = false;
			return;
		}

		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			if( select_mode == MenuItem.Exit ) {
				ChangeFocus( MenuItem.Reset );
			} else if( select_mode == MenuItem.Reset ) {
				ChangeFocus( MenuItem.FilterCategory );
				dialog_FilterList.GetCursor( 0, Column.Top );
			}
			return_mode = select_mode;
			return;
		} else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			if( select_mode == MenuItem.Exit ) {
				ChangeFocus( MenuItem.FilterSlot );
				dialog_EquipmentList.GetCursor( 0, Column.Top );
			} else if( select_mode == MenuItem.Reset ) {
				ChangeFocus( MenuItem.Exit );
			}
			return_mode = select_mode;
			return;
		} else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			if( select_mode == MenuItem.Reset ) {
				Set_Dialog_Select();
			} else {
				flg_return_menu = true;
			}
		}

		// Up and down hand the cursor to the move list, entering from its bottom or its top.
		if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			dialog_MoveList.GetCursor( Dialog_MoveList.CurPosInit.ToBottom );
			return;
		} else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			dialog_MoveList.GetCursor( Dialog_MoveList.CurPosInit.ToTop );
			return;
		}

		// Cancel first only clears flg_CursorListMove; otherwise it moves focus to Return, and a
		// further Cancel on Return leaves the menu.
		if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL,Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			if( flg_CursorListMove ) {
				flg_CursorListMove = false;
			} else {
				if( select_mode == MenuItem.Reset ) {
					return_mode = select_mode;
				}
				if( select_mode != MenuItem.Exit ) {
					ChangeFocus( MenuItem.Exit );
					ChangeState();
				} else {
					flg_return_menu = true;
				}
			}
		}
	}

	/// <summary>
	/// Skipped while a name is being entered or a drag is active, and a miss on every object clears
	/// the hover state. Hovering Reset or Return moves focus there with a cursor sound once per
	/// entry. A click acts only when focus is already on a button and the hit object is one of
	/// them.
	/// </summary>
	void Mouse_Input()
	{
		if( Dialog_MoveList.flg_set_name ) {
			return;
		}
		if( flg_drag_on ) {
			return;
		}
		if( !Menu_MouseInput.Check_HitObject() ) {
			mouse_pos = MenuItem.Invalid;
			select_MouseMode = MenuItem.Invalid;
			return;
		}

		if( Input.GetMouseButtonDown( 0 ) ) {
			if( select_mode != MenuItem.Reset && select_mode != MenuItem.Exit ) {
				return;
			}
			if( Obj_Reset != Menu_MouseInput.GetHiTObject() && Obj_Return != Menu_MouseInput.GetHiTObject() ) {
				return;
			}
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			if( select_mode != mouse_pos ) {
				ChangeFocus( mouse_pos );
			}
			ChangeState();
			if( select_mode == MenuItem.Reset ) {
				Set_Dialog_Select();
			} else {
				flg_return_menu = true;
			}
		} else {
			if( Obj_Reset == Menu_MouseInput.GetHiTObject() ) {
				if( mouse_pos == MenuItem.Reset ) {
					return;
				}
				if( select_mode == MenuItem.Reset ) {
					mouse_pos = MenuItem.Reset;
					return_mode = select_mode;
				} else {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
					mouse_pos = MenuItem.Reset;
					ChangeFocus( mouse_pos );
					return_mode = select_mode;
				}
			} else if( Obj_Return == Menu_MouseInput.GetHiTObject() ) {
				if( mouse_pos == MenuItem.Exit ) {
					return;
				}
				if( select_mode == MenuItem.Exit ) {
					mouse_pos = MenuItem.Exit;
					return_mode = select_mode;
				} else {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
					mouse_pos = MenuItem.Exit;
					ChangeFocus( mouse_pos );
					return_mode = select_mode;
				}
			}
		}
	}

	/// <summary>
	/// Keeps Update off until setup is done. Static flags kept from an earlier visit are reset, and
	/// the plane starts transparent. The loop then polls each frame until at least one of the three
	/// dialogs sets startEndFlag.
	/// </summary>
	IEnumerator Start()
	{
		enabled = false;

		scene = 0;

		// Statics outlive scene loads, so focus and guide text are reset here on every entry.
		ChangeFocus( MenuItem.FilterSlot );
		select_MouseMode = MenuItem.Invalid;
		Plane_alpha = 0;
		flg_return_menu = false;
		flg_reset_dialog = false;
		flg_drag_on = false;

		ngui = Menu_ResourceManager.Get_Ngui();
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );

		ChangeState();

		while( !dialog_EquipmentList.startEndFlag && !dialog_FilterList.startEndFlag && !dialog_MoveList.startEndFlag ) {
			yield return 0;
		}

		enabled = true;

		Fade.GetInst().FadeIn( 10, 0 );
	}

	/// <summary>
	/// Starts the load only when asyncEx is null and holds activation until the fade-out ends and
	/// progress reaches 0.9, where Unity waits while activation is off. The first run sets
	/// sceneLoadEndFlag and waits on the operation. A later run clears asyncEx and the flag, then
	/// ends early.
	/// </summary>
	IEnumerator LoadNextExclusion( string _scene_name )
	{
		if( asyncEx == null ) {
			asyncEx = SceneManager.LoadSceneAsync( _scene_name );
		}
		asyncEx.allowSceneActivation = false;
		Fade.GetInst().FadeOut( 10, -1 );

		while( !Fade.GetInst().IsFadeFinish() ) {
			yield return new WaitForSeconds( 0.0f );
		}
		while( asyncEx.progress < 0.90f ) {
			yield return new WaitForSeconds( 0.0f );
		}

		asyncEx.allowSceneActivation = true;

		if( sceneLoadEndFlag ) {
			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		} else {
			sceneLoadEndFlag = true;
		}
		yield return asyncEx;
	}

	void Set_Dialog_Select()
	{
		flg_reset_dialog = true;
		Transform parent = GameObject.Find( "UI_Root_Peculiar/UI_PeculiarCamera" ).transform;
		var prefab = (GameObject)Resources.Load( "Interface/Prefab/Dialog_Select", typeof( GameObject ) );
		Obj_Dialog = Object.Instantiate( prefab ) as GameObject;
		Obj_Dialog.transform.parent = parent;
		// Assigning transform.parent keeps the world scale, so the local scale is reset to one
		// afterwards.
		Obj_Dialog.transform.localScale = Vector3.one;
		dialog_select = Obj_Dialog.GetComponent<Dialog_Select>();
		string[]	text ={
							"今まで入力した技名を全て元の技名に戻します。\n(購入時の状態に戻ります)\nよろしいですか？",
							"All move names will revert to default.\nIs this OK?"
							};
		dialog_select.Set_Label( text[(int)SaveData.inst.optionSettings.language] );

		string[,]	button_label ={
									{ "技名をリセットする", "いいえ" },
									{ "Resets move name", "No" }
									};
		dialog_select.Set_ButtonLabel( button_label[(int)SaveData.inst.optionSettings.language,0], button_label[(int)SaveData.inst.optionSettings.language,1] );
	}

	/// <summary>
	/// Returns true while the confirmation dialog is open, which makes Update skip everything else.
	/// Once it closes, the result is applied a single time: a yes clears SaveData changeMove and
	/// resets the list's names. The dialog is then destroyed, and false lets Update continue in
	/// that same frame.
	/// </summary>
	bool Cheack_Dialog_Select()
	{
		if( !flg_reset_dialog ) {
			return( false );
		}
		if( dialog_select.flg_Active ) {
			return( true );
		}
		if( dialog_select.GetResult() == true ) {
			SaveData.GetInst().changeMove.Clear();
			dialog_MoveList.Reset_MoveName();
		}
		Destroy( Obj_Dialog );
		dialog_select = null;
		flg_reset_dialog = false;
		return( false );
	}

	void Update()
	{
		if( Cheack_Dialog_Select() ) {
			return;
		}
		switch( scene ) {
		case 0:
			if( Update_AlphaAnim( false ) ) {
				scene++;
			}
			break;

		case 1:
			Mouse_Input();
			// Mouse input runs first so hovering a button can pull focus away from a list; while a
			// list has focus, its dialog takes the pad input.
			if( select_mode == MenuItem.FilterSlot || select_mode == MenuItem.FilterCategory || select_mode == MenuItem.MoveList ) {
				ChangeState();
				return;
			} else {
				UserInput();
			}
			if( flg_return_menu ) {
				scene++;
				Fade.inst.FadeOut( 10, -1 );
			}
			break;

		case 2:
			// The wrestler is deleted and the save written only after the fade-out completes,
			// before any load starts.
			if( Fade.inst.IsFadeFinish() ) {
				dialog_MoveList.DeleteWrestler();
				SaveData.GetInst().Save();
				scene++;
			}
			break;

		case 3:
			if( asyncEx == null ) {
				StartCoroutine( "LoadNextExclusion", "Scene_MainMenu" );
			}
			break;
		}
	}
}
