/*
 * Runs a Unity dialog that collects the settings for a new edit team (size, short name, long name,
 * alignment) and appends either an OrganizationInfo or a GroupInfo to SaveData when Create is
 * confirmed. Awake finds the button and label objects. Start loads three sub-dialog prefabs
 * asynchronously, then shows the plane. Update then steps Seq through fade-in, input, a short
 * pause, fade-out and a final step that clears flg_Active. While a text or list sub-dialog is open
 * (flg_dialog), Update only polls it for a result. team_name holds label text and team_data holds
 * list indices, both indexed by MenuItem.
 */
using UnityEngine;
using System.Collections;

public class Dialog_CreateTeam : MonoBehaviour {

	/// <summary>
	/// Row 0 is used when naming organizations and row 1 when naming groups; the language value
	/// picks the column. These are the base words for names generated when the user leaves a name
	/// blank.
	/// </summary>
	private static readonly string[,] nameless_team_name = {
			{"団体", "Org."},
			{"軍団", "Stable"}
		};

	/// <summary>
	/// The order matches the scene objects Cursor0 to Cursor4 and the indices into team_name and
	/// team_data, so reordering breaks all three. Num is the item count and Invalid means the mouse
	/// is over no button.
	/// </summary>
	private enum MenuItem{
		TeamSize,
		ShortName,
		LongName,
		Alignment,
		Create,
		Num,
		Invalid = -1,
	}

	/// <summary>
	/// Result value set after creation: 1 for a group; for an organization, 1 plus one for each
	/// group whose organizationID matches display slot 1.
	/// </summary>
	public int	Create_Cursor;

	public bool flg_Active;
	public bool flg_Cancel;

	private Ngui_Lib ngui;

	private GameObject Obj_Base_Plane;
	private GameObject[] Obj_Button;
	private GameObject[] Obj_Label;

	// dialog用prefab
	private GameObject prefab_DialogInput;
	private GameObject prefab_DialogList;
	private GameObject prefab_DialogOK;

	private MenuItem	Active_Cursor;	//どのアイテムを選択中か
	/// <summary>
	/// Last hovered item, kept so hovering plays the cursor sound only when the hovered button
	/// changes.
	/// </summary>
	private MenuItem	mouse_pos;		//マウスカーソルの位置

	private float	Plane_alpha;
	private bool	flg_dialog;		//ダイアログ表示中フラグ

	/// <summary>
	/// TeamSize 0 means promotion (an organization) and any other value means stable (a group);
	/// Alignment is cast to WrestlerAlignmentEnum.
	/// </summary>
	private int[]	team_data;
	private string[]	team_name;

	// ガイド用
	private Guide GuideScript;
	private string m_guide_tmp;

	// メッセージダイアログ
	private Dialog_OK		msgWindow_OK;

	/******************/
	/*	ダイアログ系	*/
	/******************/
	//ダイアログ用
	private	GameObject			Obj_Dialog;
	
	//入力用ダイアログ
	private Dialog_InputText	edit_dialog_inputText;
	
	//選択用ダイアログ
	private Dialog_List			edit_Dialog_List;
	private	string[]			buttonList;

	/// <summary>
	/// Steps: 0 fade in, 1 take input, 2 wait, 3 fade out, 4 finish; after 4, Seq is 5 and no case
	/// runs.
	/// </summary>
	private int Seq;
	private float delay;

	void Awake(){
		ngui = Menu_ResourceManager.Get_Ngui();

		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.SetActive( false );
		
		Obj_Button = new GameObject[(int)MenuItem.Num];
		Obj_Label = new GameObject[(int)MenuItem.Num];

		for( int i = 0; i < (int)MenuItem.Num; ++i )
		{
			Obj_Button[ i ] = transform.Find( "BasePlane/Cursor" + i + "/Button" ).gameObject;
			Ngui_Lib.AddBoxCollider( Obj_Button[ i ] );
			Obj_Label[ i ] = transform.Find( "BasePlane/Cursor" + i + "/Button/Label" ).gameObject;
		}
		//初期化
		string[] types = new string[]{ "団体", "Promotion" };
		// The TeamSize label starts on the promotion word to match team_data's default of 0. Empty
		// names make creation generate a unique name, and "-" shows that a promotion has no
		// alignment.
		team_name = new string[]{
			types[ (int)SaveData.inst.optionSettings.language ], "", "", "-"
		};
		team_data = new int[ 4 ];


		string[] teamName = new string[]{"チームを作成", "Create Team"};
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.TeamSize ], team_name[ (int)MenuItem.TeamSize ] );
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.ShortName ], team_name[ (int)MenuItem.ShortName ] );
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.LongName ], team_name[ (int)MenuItem.LongName ] );
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.Alignment ], team_name[ (int)MenuItem.Alignment ] );
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.Create ], teamName[ (int)SaveData.inst.optionSettings.language ] );

		// Category labels are rewritten only for Japanese; other languages keep the prefab's text.
		if( SaveData.inst.optionSettings.language == Language.JP ){
			GameObject[] Obj_Category = new GameObject[ (int)MenuItem.Alignment + 1];
			string[] name_Category = new string[]{
				"チーム規模", "ショートネーム", "ロングネーム", "属性"
			};
			for( int i = 0; i < Obj_Category.Length; ++i )
			{
				Obj_Category[ i ] = transform.Find( "BasePlane/Cursor" + i + "/Category/Label" ).gameObject;
				Ngui_Lib.setText( Obj_Category[ i ], name_Category[ i ] );
			}
		}
		flg_Active = true;
	}

	//初期化
	IEnumerator Start() {
		// Keeps Update from running until the prefabs are loaded. The coroutine re-enables it
		// after setting up the cursor.
		enabled = false;

		GameObject GuideObj = GameObject.Find("Guide");
		if(null != GuideObj)
		{
			GuideScript = GuideObj.GetComponent<Guide>();
			GuideScript.m_teamedit = true;
			// Saved so the finish step can put the guide text back.
			m_guide_tmp = GuideScript.GetText();
		}
		//Prefab読み込み;
		yield return StartCoroutine (LoadAsyncAsset ("Interface/Prefab/Dialog_InputText",delegate(object asset) { prefab_DialogInput = asset as GameObject; }));
		yield return StartCoroutine (LoadAsyncAsset ("Interface/Prefab/Dialog_SelectList",delegate(object asset) { prefab_DialogList = asset as GameObject; }));
		yield return StartCoroutine (LoadAsyncAsset ("Interface/Prefab/Dialog_Ok",delegate(object asset) { prefab_DialogOK = asset as GameObject; }));

		Active_Cursor = MenuItem.TeamSize;
		flg_dialog = false;

		ChangeState();

		Obj_Base_Plane.SetActive( true );
		enabled = true;

		// First fade-in step; Update's Seq 0 continues it on later frames.
		Update_AlphaAnim( false );
	}

	/// <summary>
	/// Polls the request once per frame until it is done, then hands resReq.asset to the callback.
	/// The callers cast it with 'as', so an asset of another type becomes null.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback) {
		ResourceRequest resReq = Resources.LoadAsync (path);
		while (!resReq.isDone)
		{
			yield return 0;
		}
		if (callback != null)
		{
			callback (resReq.asset);
		}
	}

	/// <summary>
	/// With flg false, alpha fades in linearly at 10 per second (about 0.1 s from 0). With true, it
	/// decays by 0.8 per frame: from 1 it drops below 0.02 on the 18th frame (0.8^18 ≈ 0.018) and
	/// snaps to 0. Returns true on the frame the fade completes.
	/// </summary>
	private bool Update_AlphaAnim( bool flg ){
		bool result = false;
		if( !flg ){
			Plane_alpha += Time.deltaTime * 10;
			if( Plane_alpha > 1f ){
				result = true;
				Plane_alpha = 1f;
			}
		}else{
			Plane_alpha *= 0.8f;
			if( Plane_alpha < 0.02f ){
				result = true;
				Plane_alpha = 0f;
			}
		}
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );

		return result;
	}

	/// <summary>
	/// Highlights only the active button and points the guide at EDIT_0 offset by the cursor index.
	/// </summary>
	private void ChangeState(){
		
		for(MenuItem i = MenuItem.TeamSize; i < MenuItem.Num; ++i ){
			if( i == Active_Cursor ){
				ngui.changeTexture(Obj_Button[(int)i], "None_button_on");
			}else{
				ngui.changeTexture(Obj_Button[(int)i], "tournament_Nameplate");
			}
		}
		if( GuideScript != null ) GuideScript.SetInfoh( GlobalParam.IFH_VAL.EDIT_0 + (int)Active_Cursor );
	}

	/// <summary>
	/// Returns true when the dialog should close: Create confirmed, Cancel, or a mouse action.
	/// Cursor moves wrap; for example, Up from TeamSize gives -1, which becomes Create. A move or a
	/// confirm returns early, so mouse input is skipped that frame.
	/// </summary>
	private bool UserInput(){
		bool flagEnd = false;
		
		if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			//共通SE再生;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor -= 1;
			if(Active_Cursor < 0) Active_Cursor = MenuItem.Create;
			ChangeState();
			return flagEnd;
		}
		else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			//共通SE再生;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
			Active_Cursor += 1;
			if(Active_Cursor > MenuItem.Create) Active_Cursor = MenuItem.TeamSize;
			ChangeState();
			return flagEnd;
		}
		if(GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ))
		{
			if( Input_Confirm() ){
				flagEnd = true;
			}
			return flagEnd;
		}
		else if(GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			flg_Cancel = true;
			flagEnd = true;
		}

		if( Mouse_Input() ){
			flagEnd = true;
		}

		return flagEnd;
	}

	/// <summary>
	/// org_count is read before Add, so it equals the new organization's index in organizationList;
	/// that index is inserted at display slot 2.
	/// </summary>
	private void CreateOrganization(){
		SaveData saveInst = SaveData.inst;
		int lang = (int)saveInst.optionSettings.language;
		int org_count = saveInst.organizationList.Count;

		OrganizationInfo org = new OrganizationInfo();
		org.presetOrgID = PresetOrganizationID.Edit;

		// A blank name becomes the row-0 word plus a counter. TeamSize is 0 on this path, so
		// Check_ShortName checks against the organization list.
		if( team_name[ (int)MenuItem.ShortName ] == string.Empty ){
			team_name[ (int)MenuItem.ShortName ] = Check_ShortName(
				nameless_team_name[0,lang], team_data[ (int)MenuItem.TeamSize ]
				);
		}
		org.shortName = team_name[ (int)MenuItem.ShortName ];

		if( team_name[ (int)MenuItem.LongName ] == string.Empty ){
			team_name[ (int)MenuItem.LongName ] = Check_LongName(
				nameless_team_name[0,lang], team_data[ (int)MenuItem.TeamSize ]
				);
		}
		org.longName = team_name[ (int)MenuItem.LongName ];

		saveInst.organizationList.Add( org );
		saveInst.dispOrder_Organization.Insert ( 2 , org_count );

		Create_Cursor = 1;
		//最後尾に選手とかが追加されていたらズラす
		for( int i = 0; i < saveInst.groupList.Count; ++i ){
			if( saveInst.groupList[ i ].organizationID == saveInst.dispOrder_Organization[ 1 ] ){
				++Create_Cursor; 
			}
		}
	}

	/// <summary>
	/// The new group is attached to the organization at display slot 1, and its list index is
	/// inserted at group display slot 1.
	/// </summary>
	private void CreateGroup(){
		SaveData saveInst = SaveData.inst;
		int lang = (int)saveInst.optionSettings.language;
		int group_count = saveInst.groupList.Count;

		GroupInfo group = new GroupInfo();
		group.presetGroupID = PresetGroupID.Edit;

		if( team_name[ (int)MenuItem.ShortName ] == string.Empty ){
			team_name[ (int)MenuItem.ShortName ] = Check_ShortName(
				nameless_team_name[1,lang], team_data[ (int)MenuItem.TeamSize ]
				);
		}
		group.shortName = team_name[ (int)MenuItem.ShortName ];
		
		if( team_name[ (int)MenuItem.LongName ] == string.Empty ){
			team_name[ (int)MenuItem.LongName ] = Check_LongName(
				nameless_team_name[1,lang], team_data[ (int)MenuItem.TeamSize ]
				);
		}
		group.longName = team_name[ (int)MenuItem.LongName ];

		group.alignment = (WrestlerAlignmentEnum)team_data[ (int)MenuItem.Alignment ];
		group.organizationID = saveInst.dispOrder_Organization[ 1 ] ;

		saveInst.groupList.Add( group );
		saveInst.dispOrder_Group.Insert ( 1, group_count );

		Create_Cursor = 1;
	}

	/// <summary>
	/// Only Create returns true and ends input. The name items open the text dialog, TeamSize and
	/// Alignment open the list dialog, and Create picks organization or group from the stored
	/// TeamSize index.
	/// </summary>
	private bool Input_Confirm(){
		SaveData saveInst = SaveData.inst;
		int lang = (int)saveInst.optionSettings.language;

		switch( Active_Cursor ){
		case MenuItem.ShortName:
		case MenuItem.LongName:
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			Set_Input();
			return false;

		case MenuItem.Create:
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			if( team_data[ (int)MenuItem.TeamSize ] == 0 ){
				int org_count = saveInst.GetEditOrgNum_ExceptPreset();
				CreateOrganization();
			}else{
				int group_count = saveInst.GetEditGroupNum_ExceptPreset();
				CreateGroup();
			}
			return true;

		case MenuItem.TeamSize:
		case MenuItem.Alignment:
			Set_PullDown( Active_Cursor );
			return false;
		}

		return false;
	}

	//名前被りのチェック!!
	private string Check_LongName( string name, int type ){
		// Builds name + two-digit counter. On each clash it bumps the counter and sets i to -1, so
		// the scan restarts from 0 and the result differs from every entry. Example: with "Org.00"
		// and "Org.01" taken, the result is "Org.02". From 10 on, the leading "0" is dropped,
		// giving "Org.10". type 0 checks organizations; any other value checks groups.
		int i_count = 0;
		string check_name = name + "0" + i_count;

		//組織
		if( type == 0 ){
			for( int i = 0; i < SaveData.GetInst().organizationList.Count; ++i ){
				if( check_name == SaveData.GetInst().organizationList[ i ].longName ){
					++i_count;
					check_name = name + "0" + i_count;
					if( i_count > 9 ){
						check_name = name + i_count;
					}
					i = -1;
				}
			}
			return check_name;
		}
		//グループ
		for( int i = 0; i < SaveData.GetInst().groupList.Count; ++i ){
			if( check_name == SaveData.GetInst().groupList[ i ].longName ){
				++i_count;
				check_name = name + "0" + i_count;
				if( i_count > 9 ){
					check_name = name + i_count;
				}
				i = -1;
			}
		}
		return check_name;
	}

	//名前被りのチェック!!
	private string Check_ShortName( string name, int type ){
		// Same counter-and-rescan scheme as Check_LongName, compared against shortName instead.
		int i_count = 0;
		string check_name = name + "0" + i_count;
		
		//組織
		if( type == 0 ){
			for( int i = 0; i < SaveData.GetInst().organizationList.Count; ++i ){
				if( check_name == SaveData.GetInst().organizationList[ i ].shortName ){
					++i_count;
					check_name = name + "0" + i_count;
					if( i_count > 9 ){
						check_name = name + i_count;
					}
					i = -1;
				}
			}
			return check_name;
		}
		//グループ
		for( int i = 0; i < SaveData.GetInst().groupList.Count; ++i ){
			if( check_name == SaveData.GetInst().groupList[ i ].shortName ){
				++i_count;
				check_name = name + "0" + i_count;
				if( i_count > 9 ){
					check_name = name + i_count;
				}
				i = -1;
			}
		}
		return check_name;
	}

	/// <summary>
	/// Right click cancels and closes. A left click on a button selects it and confirms, returning
	/// true only if that was Create. Hovering a new button moves the cursor with a sound. Hovering
	/// the already active button only records it in mouse_pos.
	/// </summary>
	private bool Mouse_Input(){
		if( Input.GetMouseButtonDown( 1 ) ){
			flg_Cancel = true;
			return true;
		}
		
		if( !Menu_MouseInput.Check_HitObject() ){
			// Resetting here makes re-entering the same button count as a new hover.
			mouse_pos = MenuItem.Invalid;
			return false;
		}

		for( MenuItem i = MenuItem.TeamSize; i < MenuItem.Num; ++i ){
			if( Obj_Button[(int)i] == Menu_MouseInput.GetHiTObject() ){
				if( Input.GetMouseButtonDown( 0 ) ){
					bool flagEnd = false;
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					
					ChangeState();
					
					if( Input_Confirm() ){
						flagEnd = true;
					}
					return flagEnd;
				}
				
				if( i == mouse_pos )continue;
				
				if( Active_Cursor == i )
				{
					mouse_pos = Active_Cursor;
				}
				else
				{
					//変更
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					ChangeState();
					break;
				}
			}
		}

		return false;
	}

	/////////////////////////////////////////////////////////
	//-----------------------------------------------------//
	//-------------- ダイアログ	---------------------//
	//-----------------------------------------------------//
	/////////////////////////////////////////////////////////

	//入力ダイアログセット
	private void Set_Input(){
		// The dialog is parented under the NGUI transform with unit scale. The title row is
		// Active_Cursor - 1: ShortName (1) gives row 0 and LongName (2) gives row 1.
		int lang = (int)SaveData.inst.optionSettings.language;
		flg_dialog = true;
		
		Transform ngui_transform = ngui.GetTransform_CC(); 
		Obj_Dialog = GameObject.Instantiate( prefab_DialogInput ) as GameObject;
		Obj_Dialog.transform.parent = ngui_transform;
		Obj_Dialog.transform.localScale = Vector3.one;
		edit_dialog_inputText = Obj_Dialog.GetComponent<Dialog_InputText>();

		string[,] inputName = {
			{"ショートネーム入力", "Enter Short Name"},
			{"ロングネーム入力", "Enter Long Name"},
		};
		edit_dialog_inputText.Set_Label( inputName[ ((int)Active_Cursor) - 1, lang ] );
		edit_dialog_inputText.Set_ButtonLabel( StringData.Decide[ lang ], StringData.Cancel[ lang ] );

		// Pre-fills the current name so editing starts from it.
		edit_dialog_inputText.SetInputText ( team_name[ (int)Active_Cursor ] );
		if( Active_Cursor == MenuItem.ShortName )
		{
			edit_dialog_inputText.Set_TextLimit ( 8 );//4文字までに;
		}else
		{
			edit_dialog_inputText.Set_TextLimit( 12 );//6文字まで;
		}
	}

	//入力ダイアログの終了
	private bool Result_InputTextDialog(){
		// Returns false while no input dialog exists or it is still active. Once closed it applies
		// the text only if flg_InputText is set, then returns true so Update destroys the dialog.
		// Unity's overloaded null check treats a destroyed component as null, so later frames fall
		// through to the list check.
		if(null == edit_dialog_inputText) return false;
		
		//結果を出す;
		if(edit_dialog_inputText.flg_Active) return false;
		
		//結果を反映させる;
		if( edit_dialog_inputText.flg_InputText )
		{
			string text = edit_dialog_inputText.Get_Text();

			Ngui_Lib.setText( Obj_Label[ (int)Active_Cursor ], text );
			team_name[ (int)Active_Cursor ] = text;
		}

		return true;
	}

	//プルダウン
	private void Set_PullDown( MenuItem num ){
		// Alignment cannot be chosen for a promotion (TeamSize 0), so no dialog or sound happens
		// in that case. The list opens on the current index and sits beside the active button.
		if( num == MenuItem.Alignment && team_data[ (int)MenuItem.TeamSize ] == 0 ){ return; }

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
		flg_dialog = true;
		Obj_Dialog = GameObject.Instantiate( prefab_DialogList ) as GameObject;
		Transform ngui_transform = ngui.GetTransform_CC(); 
		Obj_Dialog.transform.parent = ngui_transform;
		Obj_Dialog.transform.localScale = Vector3.one;
		Obj_Dialog.transform.localPosition = Vector3.zero;
		
		edit_Dialog_List = Obj_Dialog.GetComponent<Dialog_List>();


		if( Active_Cursor == MenuItem.TeamSize )
		{
			if( SaveData.inst.optionSettings.language == Language.JP )
			{
				buttonList = new string[]{
					"団体", "軍団"
				};
			}
			else
			{
				buttonList = new string[]{
					"Promotion", "Stable"
				};
			}
		}
		else
		{
			if( SaveData.inst.optionSettings.language == Language.JP )
			{
				buttonList = new string[]{
					"ベビーフェイス", "ニュートラル", "ヒール"
				};
			}else
			{
				buttonList = new string[]{
					"Babyface", "Neutral", "Heel"
				};
			}
		}
		edit_Dialog_List.Set_List ( buttonList, team_data[ (int)Active_Cursor ] );
		edit_Dialog_List.Set_Position ( Get_ButtonPosition() );
	}

	/// <summary>
	/// Writes the chosen label and index for the active item. Choosing promotion resets the
	/// Alignment label to "-", but the stored alignment index is kept. Otherwise the Alignment
	/// label is redrawn from the stored index, so switching to stable shows Babyface when the index
	/// is 0.
	/// </summary>
	private bool Result_ListDialog(){
		if(null == edit_Dialog_List) return false;
		
		//結果を出す;
		if(edit_Dialog_List.flg_Active) return false;

		//結果を反映させる;
		Ngui_Lib.setText( Obj_Label[ (int)Active_Cursor ], buttonList[ edit_Dialog_List.result_num ] );
		team_data[ (int)Active_Cursor ] = edit_Dialog_List.result_num;
		if( Active_Cursor == MenuItem.TeamSize && team_data[ (int)Active_Cursor ] == 0 )
		{
			Ngui_Lib.setText( Obj_Label[ (int)MenuItem.Alignment ], "-" );
			return true;
		}
		if( SaveData.inst.optionSettings.language == Language.JP )
		{
			buttonList = new string[]{
				"ベビーフェイス", "ニュートラル", "ヒール"
			};
		}
		else
		{
			buttonList = new string[]{
				"Babyface", "Neutral", "Heel"
			};
		}
		Ngui_Lib.setText( Obj_Label[ (int)MenuItem.Alignment ], buttonList[ team_data[ (int)MenuItem.Alignment ] ] );
		return true;
	}


	/// <summary>
	/// Adds the plane's and the button's local positions, then moves right by 102 plus half the
	/// button width; for example, width 200 shifts x by 202.
	/// </summary>
	private Vector3 Get_ButtonPosition(){
		float add_x = 102f;

		UISprite uiSprite = Obj_Button[ (int)Active_Cursor ].GetComponent<UISprite>();
		UIWidget widget = uiSprite.GetComponent<UIWidget>();

		Vector3 position = Obj_Base_Plane.transform.localPosition;
		position += Obj_Button[ (int)Active_Cursor ].transform.localPosition;
		position.x += add_x + (widget.width / 2f);

		return position;
	}
	//////////////////////////////////////////////////
	
	private bool UpdateMessageWindow_Warning(){
		// Returns true while a message window exists, which blocks the sequence. It destroys the
		// window once it goes inactive.
		if( msgWindow_OK == null ) return false;

		if( !msgWindow_OK.flg_Active )
		{
			Destroy( msgWindow_OK.gameObject );
			msgWindow_OK = null;
		}

		return true;
	}

	/// <summary>
	/// The || means the text dialog is checked first; the list dialog is polled only when the text
	/// check returns false.
	/// </summary>
	void Update () {
		if( flg_dialog ){	// ダイアログ表示中

			if(Result_InputTextDialog() || Result_ListDialog())
			{
				flg_dialog = false;
				Destroy (Obj_Dialog);
			}

			return;
		}
		if( UpdateMessageWindow_Warning() ) return;

		switch( Seq ){
		case 0:
			if( Update_AlphaAnim( false ) ){
				++Seq;
			}
		break;

		case 1:
			if( UserInput() ){
				delay = 0f;
				++Seq;
			}
			else	// リピートの終わりが呼ばれないので、ふつうにinfoh
			{
				// Reapplied every idle frame because button repeats do not signal an end.
				GlobalParam.IFH_VAL ifh = GlobalParam.IFH_VAL.EDIT_0 + (int)Active_Cursor;
				if( GuideScript != null ) GuideScript.SetInfoh( ifh );
			}
			break;

		case 2:
			delay += Time.deltaTime;
			// A pause of just over 0.25 s before the fade-out.
			if( delay  > 0.25f ){
				++Seq;
			}
		break;

		case 3:
			if( Update_AlphaAnim( true ) ){
				++Seq;
			}
		break;

		case 4:
			// Marks the dialog finished and restores the guide text saved in Start.
			flg_Active = false;
			++Seq;

			if( GuideScript != null ) GuideScript.SetText(m_guide_tmp);

		break;
		}
	}
}
