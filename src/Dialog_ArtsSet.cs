/*
 * Runs a two-level skill picker. A scrolling column of filter buttons holds one button per skill
 * filtering type plus an "all" entry at index 0, and a child Dialog_ArtsList shows the skills for
 * the highlighted filter. The owner calls MakeFileterList to collect and sort the filter types,
 * then InitButton to build the buttons, the list and the scrollbar. Start then fills the list for
 * the first filter. Update steps through fade-in, input, a short delay, fade-out and clearing
 * flg_Active, after which GetSelectedSkillID returns the chosen skill or SkillID.Canceled. Keys,
 * wheel, clicks and scrollbar drags all move one shared cursor and scroll window, and each cursor
 * change rebuilds the list through GenerateButton.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_ArtsSet : MonoBehaviour {

	/// <summary>
	/// Indexed by the integer value of the language option; gives the caption of button 0, the
	/// unfiltered entry.
	/// </summary>
	private static string[] String_All = { "全選択", "ALL" };

	//ボタン
	const int BUTTON_LABEL_MAX = 4;
	/// <summary>
	/// Header labels found from ObjName_button_type; Set_ButtonLabel writes into them by index 0 to
	/// 3.
	/// </summary>
	private GameObject[] Obj_ButtonName;
	private static string[] ObjName_button_type = {
		"VoiceName/Label",
		"ArtsType/Label",
		"Arts_Name/Label",
		"ButtonListName/Label",
	};
	/// <summary>
	/// Number of filter buttons visible at once. The visible window runs from scroll_limit_num-12
	/// to scroll_limit_num, which is why 12 recurs below as the first-page value.
	/// </summary>
	const int MAX_LIST_BUTTON = 13; 

	//表示状態
	public bool flg_Active;
	/// <summary>
	/// Raised when the skill list is cancelled; this class sets it but never clears it.
	/// </summary>
	public bool flg_Return;
	private GameObject Obj_Base_Plane;
	private GameObject Obj_Scroll;
	private GameObject Obj_ScrollBar;
	private GameObject Obj_ArtsList;
	private GameObject[] Obj_Button;
	private GameObject prefab_button_filter;
	private GameObject prefab_dialog_ArtsList;

	/// <summary>
	/// Index into Obj_Button of the highlighted filter, where 0 means all skills.
	/// </summary>
	private int Active_Cursor;
	/// <summary>
	/// Last index ChangeState highlighted; it starts at -1 so the first ChangeState always
	/// highlights.
	/// </summary>
	private int Before_Cursor;
	/// <summary>
	/// Button index the mouse was last handled on, or -1 once no button is under the cursor.
	/// </summary>
	private int mouse_pos;
	const int ButtonInterval = 40;
	/// <summary>
	/// Filter count plus one for the "all" button. InitButton sizes its arrays by it, so
	/// MakeFileterList must run before InitButton.
	/// </summary>
	private int button_max = 1;
	/// <summary>
	/// Index of the lowest visible filter button; any value up to 12 shows buttons 0 to 12.
	/// </summary>
	private int scroll_limit_num;
	/// <summary>
	/// Value of scroll_limit_num before the latest step. UpdateCursorPos uses it to move the cursor
	/// by the same amount, and downward moves use it to avoid scrolling back up.
	/// </summary>
	private int before_scroll_limit_num;
	private float Plane_alpha;
	/// <summary>
	/// Pixels the scrollbar knob moves per one-button scroll step; InitButton sets it only when the
	/// bar is shown.
	/// </summary>
	private float barShift_num;

	private SkillID selectedSkillID;

	/// <summary>
	/// Set while the scrollbar knob is being dragged; while it is set, Mouse_Input ignores the
	/// buttons.
	/// </summary>
	private bool flg_drag_on;
	/// <summary>
	/// True while the skill list is open for this dialog; it routes UserInput to the list-result
	/// branch.
	/// </summary>
	private bool flg_arts_select;
	private Vector3 base_scrollpos;
	private Vector3 base_barpos;
	private ButtonFilter edit_button_filter;
	private Dialog_ArtsList edit_dialog_ArtsList;

	/// <summary>
	/// Distinct filtering types in ascending enum order; button i for i of 1 or more stands for
	/// entry i-1.
	/// </summary>
	private List<SkillFilteringType> fileterList = new List<SkillFilteringType>();
	/// <summary>
	/// Skills shown for the current filter. GenerateButton rebuilds it, and the skill list's result
	/// number indexes it.
	/// </summary>
	private List<SkillID>            skillIDList = new List<SkillID>();

	/// <summary>
	/// Built only in story mode, with one slot per button that is non-null where a new-skill icon
	/// is showing. While it is null, Update skips all icon updates.
	/// </summary>
	private Anime_Parts[] m_anime_parts = null;

	private Guide GuideScript;

	// ------------------------------------------
	// Unity Level Function	

	public SkillID GetSelectedSkillID() {
		// Meaningful once flg_Active has gone false. Invalid means nothing was picked, Canceled
		// means the dialog was cancelled, and any other value is a listed skill.
		return selectedSkillID;
	}
	void Awake()
	{
		GameObject guide = GameObject.Find( "Guide" );
		if ( guide != null ) GuideScript = guide.GetComponent<Guide>();

		button_max = 1;
		m_anime_parts = null;
	}

	/// <summary>
	/// Start uses Obj_Base_Plane and edit_dialog_ArtsList, which InitButton sets, so InitButton has
	/// to be called before Start runs. The first Update_AlphaAnim call applies one frame of
	/// fade-in.
	/// </summary>
	void Start()
	{	
		Update_AlphaAnim( false );
		Active_Cursor = 0;
		Before_Cursor = -1;
		GenerateButton( Active_Cursor );

		selectedSkillID = SkillID.Invalid;

		scroll_limit_num = 12;
		before_scroll_limit_num = scroll_limit_num;
	}

	/*
	 *	フィルターリストの作成
	 */
	public void MakeFileterList()
	{
		// A skill counts when its sortingOrder for the current slot is positive. The reward,
		// story-unlock and DLC checks of GenerateButton are not applied here, so a filter can end
		// up with an empty list.
		fileterList.Clear();

		int skillNum = SkillInfoManager.inst.skillIDList.Count;
		for ( int i=0; i<skillNum; i++ ){
			SkillID skillID = SkillInfoManager.inst.skillIDList[i];
			if ( skillID == SkillID.Invalid ) continue;
			
			SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo( skillID );
			if ( skillInfo.sortingOrder[Dialog_ArtsSetting.Now_Active_Cursor] <= 0 ) continue;

			bool flg_add = false;
			for ( int j=0; j<fileterList.Count; j++ ){
				if ( skillInfo.filteringType == fileterList[j]){
					flg_add = true;
					break;
				}
			}

			if ( !flg_add ){
				fileterList.Add( skillInfo.filteringType );
			}
		}

		SortFilterList();

		// The extra slot is button 0, which lists all skills.
		button_max = fileterList.Count+1;
	}

	/// <summary>
	/// Sorts ascending by swapping whenever entry i is smaller than entry j, over all pairs.
	/// Example: [3,1,2] becomes [1,3,2] at i=1 and [1,2,3] at i=2.
	/// </summary>
	private void SortFilterList()
	{
		for ( int i=0; i<fileterList.Count; i++ ){
			for ( int j=0; j<fileterList.Count; j++ ){
				if ( ( int )fileterList[i] < ( int )fileterList[j] ){
					SkillFilteringType value = fileterList[j];
					fileterList[j] = fileterList[i];
					fileterList[i] = value;
				}
			}
		}
	}



	// ボタンにラベルを追加
	public void Set_ButtonLabel( GameObject obj, int num  )
	{
		// Copies both text and colour from obj's UILabel onto header label num, which must be 0 to
		// 3.
		UILabel label = obj.GetComponent<UILabel>();
		Ngui_Lib.setText( Obj_ButtonName[ num ], label.text  );
		Ngui_Lib.Change_FontColor( Obj_ButtonName[ num ], label.color, 1f );
	}
	// Initialize
	public void InitButton()
	{
		flg_Active = true;
		Obj_Base_Plane = transform.Find( "BasePlane" ).gameObject;
		Obj_Scroll = transform.Find( "BasePlane/FilteringList/ScrollView/BasePlane" ).gameObject;
		base_scrollpos = Obj_Scroll.transform.localPosition;
		Obj_ButtonName = new GameObject[ BUTTON_LABEL_MAX ];
		// Sized by button_max as it stands now; later changes to button_max do not resize it.
		Obj_Button = new GameObject[ button_max ];

		prefab_button_filter = ( GameObject )Resources.Load( "Interface/Prefab/Button_Filter", typeof( GameObject ) );
		prefab_dialog_ArtsList = ( GameObject )Resources.Load( "Interface/Prefab/Dialog_ArtsList", typeof( GameObject ) );

	//名前のばらし
		for ( int i = 0; i < BUTTON_LABEL_MAX; i++ ) {
			Obj_ButtonName[ i ] = transform.Find( "BasePlane/" + ObjName_button_type[ i ] ).gameObject;
		}

	//ボタンの生成
		Vector3 trans = new Vector3( -218, 222, +1 );
		{
			bool isStoryMode = GlobalParam.IsStoryMode();
			// The new-icon array exists only in story mode; elsewhere m_anime_parts stays null.
			if ( isStoryMode ) m_anime_parts = new Anime_Parts[ button_max ];

			for ( int i = 0; i < button_max; i++ ) {
				Obj_Button[ i ] = Instantiate( prefab_button_filter ) as GameObject;
				edit_button_filter = Obj_Button[ i ].GetComponent<ButtonFilter>(); 
				// This index caption is always replaced by one of the two branches below.
				edit_button_filter.Set_Label( i.ToString(), false );	//デバッグ用

				if ( isStoryMode ) m_anime_parts[ i ] = null;

				if ( i == 0 ) {
					edit_button_filter.Set_Label( String_All[ ( int )SaveData.inst.optionSettings.language ], false );
				}
				else {
					string label = SkillInfoManager.GetSkillFilterName( fileterList[i - 1] );
					edit_button_filter.Set_Label( label, false );

					//TitleNewIcon
					{
						Transform TF = Obj_Button[ i ].transform.Find( "BasePlane/TitleNewIcon" );
						if ( TF != null ) {
							Anime_Parts anim = TF.GetComponent<Anime_Parts>();
							if ( anim != null ) {
								// The icon shows only in story mode when StoryScpWork reports a
								// new skill for this slot and filter. Only such icons are kept for
								// per-frame updates.
								if ( isStoryMode && StoryScpWork.CheckStoryNewSkill( Dialog_ArtsSetting.Now_Active_Cursor, fileterList[i - 1] ) ) {
									anim.SetActive( true );
									m_anime_parts[ i ] = anim;
								}
								else {
									anim.SetActive( false );
								}
							}
						}
					}
				}

				edit_button_filter.Set_Size( 220 );
				Obj_Button[ i ].transform.parent = Obj_Scroll.transform;

				Obj_Button[ i ].transform.localPosition = trans;
				Obj_Button[ i ].transform.localScale = Vector3.one;
				// Buttons stack 40 units apart starting at y 222, matching the 40-unit step
				// Scroll_Shift uses.
				trans.y -= ButtonInterval;
			}

			//アーツリストの生成
			Obj_ArtsList = Instantiate( prefab_dialog_ArtsList ) as GameObject;
			// A single list instance serves every filter; GenerateButton refills it instead of
			// creating a new one.
			edit_dialog_ArtsList = Obj_ArtsList.GetComponent<Dialog_ArtsList>();
			Obj_ArtsList.transform.parent = Obj_Base_Plane.transform;
			Obj_ArtsList.transform.localPosition = new Vector3( -25.7f, -53, +1 );
			Obj_ArtsList.transform.localScale = Vector3.one;
		}	

	//スクロールバーのサイズの設定
		Obj_ScrollBar = transform.Find( "BasePlane/FilteringList/ScrollBar/ScrollBarNob" ).gameObject;
		UISprite scroll_bar = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget scroll_widget = scroll_bar.GetComponent<UIWidget>();
		
		float bar_height_def = 540;
		// Knob size scales with how many pages the buttons fill. Example: 26 buttons give 26/13 =
		// 2 and a 540/2 = 270 high knob, while 13 or fewer keep the full 540.
		float bar_Shift = ( float )button_max / MAX_LIST_BUTTON;
		if ( bar_Shift < 1 ) {
			bar_Shift = 1;
		}
		float bar_height = bar_height_def / bar_Shift;
		if ( bar_height < 20 ) {
			bar_height = 20;
		}
		scroll_widget.height = ( int )bar_height;

	//スクロールバーの位置調整
		trans = Obj_ScrollBar.transform.localPosition;
		// Places the knob's top at 270, the top of the 540-high track, which becomes the zero
		// point for ScrollBar_Shift and dragging.
		trans.y = 270 - ( scroll_widget.height / 2f );
		Obj_ScrollBar.transform.localPosition = trans;
		base_barpos = trans;

		Ngui_Lib.AddBoxCollider( Obj_ScrollBar, 0 );

		GameObject ScrollBar = transform.Find( "BasePlane/FilteringList/ScrollBar" ).gameObject;
		if ( bar_Shift > 1 ) {
			// Divides the free track length by the number of scroll steps, button_max-13. Example:
			// 26 buttons give (540-270)/13 ≈ 20.8 per step, so at scroll_limit_num 25 the knob
			// reaches the bottom.
			barShift_num = ( float )( bar_height_def - scroll_widget.height )/( float )( ( button_max - 1 ) -MAX_LIST_BUTTON+1 );
			ScrollBar.SetActive( true );
		}
		else{
			ScrollBar.SetActive( false );
		}
	}

	//表示状態の切り替え
	void ChangeState()
	{
		// Shows only the 13-button window. Example: scroll_limit_num 20 gives num 8 and start 21,
		// so buttons 8 to 20 are active.
		int finish = 0;
		int start = MAX_LIST_BUTTON;

		int num = 0;
		if ( scroll_limit_num >= MAX_LIST_BUTTON  ){
			num = scroll_limit_num - 12;
			start = scroll_limit_num + 1;
		}

		//ボタンの表示、非表示
		for ( int i = 0; i < button_max; i++ ) {
			if ( num <= i && start > i ){ //表示
				Obj_Button[ i ].SetActive( true );
			}
			else{
				Obj_Button[ i ].SetActive( false );
			}
		}

		//ボタンの状態
		for ( int i = 0; i < button_max; i++ ) {
			edit_button_filter = Obj_Button[ i ].GetComponent<ButtonFilter>(); 
			if ( i == Active_Cursor ){
				// Re-highlights only when the cursor changed, while the other buttons are switched
				// off every frame.
				if ( Before_Cursor == Active_Cursor ) continue;
				edit_button_filter.Set_Active( true );
				Before_Cursor = Active_Cursor;
				continue;
			}
			
			edit_button_filter.Set_Active( false );
		}
	}
	
	//透明度を扱うよ
	private bool Update_AlphaAnim( bool flg )
	{
		// Pass false to fade in by deltaTime×10, which takes about 0.1 s. Pass true to fade out by
		// 0.8 per frame, reaching the 0.02 cutoff about 18 frames after full alpha. Returns true
		// on the frame the fade finishes.
		bool flg_return = false;
		if ( flg == false ){
			Plane_alpha += Time.deltaTime * 10;
			if ( Plane_alpha > 1 ){
				flg_return = true;
				Plane_alpha = 1;
			}
		}
		else{
			Plane_alpha *= 0.8f;
			if ( Plane_alpha < 0.02f ){
				flg_return = true;
				Plane_alpha = 0;
			}
		}
		
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );
		
		return flg_return;
	}
	
	
	//入力受付
	private bool UserInput()
	{
		// Returns true only when the dialog should close: a skill was accepted, Cancel was
		// pressed, or the mouse cancelled. Every cursor branch returns false after one move per
		// frame.
		bool flg_return = false;

		//文章ウインドウを開いているとき
		if ( flg_arts_select == true ) {
			// While the list is open, selectedSkillID follows its current result every frame.
			int result = edit_dialog_ArtsList.GetResultNum();
			selectedSkillID = skillIDList[ result ];
			if ( edit_dialog_ArtsList.flg_Active == true ) {
				return flg_return;
			}

			flg_arts_select = false;
			
			//キャンセル時
			if ( edit_dialog_ArtsList.flg_Cancel == true ) {
				// Cancelling in the list returns to the filter column instead of closing the
				// dialog.
				selectedSkillID = SkillID.Invalid;
				edit_dialog_ArtsList.flg_Cancel = false;
				flg_Return = true;
				return false;
			}

			flg_return = true;
			return flg_return;
		}

		if ( edit_dialog_ArtsList.flg_Active == true ) {
			return flg_return;
		}

		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ){

			if( GuideScript != null ) GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_050_01 );
			
			// The guide text is set even when the filter has no skills; the list is not opened
			// then.
			if ( skillIDList.Count == 0 ) return flg_return;
			
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			
			edit_dialog_ArtsList.flg_Active = true;
			flg_arts_select = true;
			return flg_return;
		}
		
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_return = true;
			selectedSkillID = SkillID.Canceled;
			return flg_return;
		}
		
		// Page up moves 10 buttons. A result from -9 to -1 clamps to 0, and pressing it at 0,
		// which gives -10, wraps to the last button.
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) && GamePadMan.GetButton(PadPort.Any,ButtonAct.NextPage) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor -= 10;
			
			if ( Active_Cursor < 0 && Active_Cursor > -10){
				Active_Cursor = 0;
				mouse_pos = UpdateCursorPos( mouse_pos );
			}
			
			if ( Active_Cursor <= -10 ){
				Active_Cursor = button_max - 1;
				GenerateButton( Active_Cursor );
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num; 
				return false;
			}

			GenerateButton( Active_Cursor );
			// When the cursor lands above the window, scroll so that it becomes the top row.
			if ( Active_Cursor <= scroll_limit_num - MAX_LIST_BUTTON ){
				scroll_limit_num = Active_Cursor + 12;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num; 
			}
			return false;
		}
		
		// Page down wraps to 0 only from the last button. Any other overshoot clamps to the last
		// button.
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) && GamePadMan.GetButton(PadPort.Any,ButtonAct.NextPage) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor += 10;
			if ( Active_Cursor >= ( button_max + 10 - 1 ) ){
				Active_Cursor = 0;
				GenerateButton( Active_Cursor );
				scroll_limit_num = 12;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			
			if ( Active_Cursor > button_max - 1 && Active_Cursor < ( button_max + 10 - 1 ) ){
				Active_Cursor = button_max - 1;
			}
			
			GenerateButton( Active_Cursor );
			scroll_limit_num = Active_Cursor; 
			// If the cursor is still inside the current window, keep the window rather than
			// scrolling back.
			if ( before_scroll_limit_num > scroll_limit_num ){
				scroll_limit_num = before_scroll_limit_num; 
				return false;
			}
			
			mouse_pos = UpdateCursorPos( mouse_pos );
			before_scroll_limit_num = scroll_limit_num;
			return false;
		}
		
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor --;
			// Stepping just above the top row scrolls the window up by one.
			if ( Active_Cursor == scroll_limit_num - MAX_LIST_BUTTON){
				scroll_limit_num --;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num;
			}
			
			if ( Active_Cursor < 0 ){
				Active_Cursor = button_max - 1;
				scroll_limit_num = Active_Cursor;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num;
			}
			GenerateButton( Active_Cursor );
			
			return flg_return;
		}
		
		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Active_Cursor ++;
			if ( Active_Cursor > button_max - 1 ){
				Active_Cursor = 0;
				scroll_limit_num = 12;
				mouse_pos = UpdateCursorPos( mouse_pos );
				before_scroll_limit_num = scroll_limit_num;
				GenerateButton( Active_Cursor );
				return flg_return;
			}
			GenerateButton( Active_Cursor );
			
			scroll_limit_num = Active_Cursor;
			// The window's bottom row follows the cursor but never goes above the first page.
			if( scroll_limit_num < 12 ) scroll_limit_num = 12;
			if ( before_scroll_limit_num > scroll_limit_num ){
				scroll_limit_num = before_scroll_limit_num; 
				return flg_return;
			}
			
			mouse_pos = UpdateCursorPos( mouse_pos );
			before_scroll_limit_num = scroll_limit_num; 
			return flg_return;
		}
		if ( Mouse_Input() ) flg_return = true;
		return flg_return;
	}

	/// <summary>
	/// Skills in subscrib_wrestler_move_id always pass. Otherwise the first mission listing the
	/// skill among its five rewards decides, passing only when that mission is cleared. Skills no
	/// mission rewards pass.
	/// </summary>
	private bool Cheack_RewardSkill( SkillID num )
	{
		List<SkillID> SubscribID = SaveData.GetInst().subscrib_wrestler_move_id;
		
		foreach ( SkillID ID in SubscribID ){
			if ( num == ID ) return true;
		}

		for ( int i = 0; i < SaveData.GetInst().missionClearRank.Length; i++ ) {
			MissionData say = MissionManager.GetInst().GetMissionData( i );
			
			for ( int j = 0; j < 5; j++ ) {
				if ( say.rewardSkills[ j ] == SkillID.Invalid ) continue;
				if ( num == say.rewardSkills[ j ] ) {
					if ( SaveData.GetInst().missionClearRank[ i ] == MissionClearRank.NotCleared ) return false;
					return true;
				}
			}
		}
		
		return true;
	}
	
	//アクティブアーツの選択時のボタン生成
	private void GenerateButton( int cursor )
	{
		// Rebuilds skillIDList for filter cursor, where 0 means no filter. It keeps skills with a
		// positive order for the current slot that pass the reward, story-unlock and DLC checks,
		// sorts them by order, and pushes the result to the list.
		List<int> temp_list = new List<int>();
		List<int> key_list = new List<int>();
		skillIDList.Clear();
		SkillSlotEnum state = ( SkillSlotEnum )Dialog_ArtsSetting.Now_Active_Cursor;
		SkillInfo skillInfo = SkillInfoManager.inst.GetSkillInfo( SkillID.Empty );
		// Value 0 is added with key 0 when the Empty entry's order for this slot is exactly 1.
		if ( skillInfo.sortingOrder[( int )state] == 1 ){
			temp_list.Add( 0 );
			key_list.Add( 0 );
		}
		
		int skillNum = SkillInfoManager.inst.skillIDList.Count;

		// ストーリーモードの場合は、未解禁の技を除外する
		int progress_step_num = -1;
		if ( GlobalParam.IsStoryMode() == true ) {
			progress_step_num = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.skillUnlockPhase;
		}
		
		for ( int i=0; i<skillNum; i++ ){
			SkillID skillID = SkillInfoManager.inst.skillIDList[i];
			if ( skillID == SkillID.Invalid ) continue;

			skillInfo = SkillInfoManager.inst.GetSkillInfo( skillID );
			int order = skillInfo.sortingOrder[( int )state];
			if ( order <= 0 ) continue;
			
			if ( Cheack_RewardSkill( skillID ) == false ) continue;
			
			if ( cursor > 0  && skillInfo.filteringType != fileterList[cursor-1] ) continue;

			// ストーリーモードを考慮
			if ( 0 <= progress_step_num &&
				 progress_step_num < skillInfo.unlockedInStoryMode.Length ) {
				// The unlock flag is checked only when the story phase indexes into the skill's
				// array; outside story mode, or past its end, the skill is kept.
				if ( skillInfo.unlockedInStoryMode[ progress_step_num ] == false ) continue;
			}

			temp_list.Add( ( int )skillID );
			key_list.Add( order );
		}
		if ( temp_list.Count > 0 ){
			int[] temp = temp_list.ToArray();
			int[] key = key_list.ToArray();
			// Sorts the order keys and the skill IDs together over indices 0 to count-1.
			Misc.QuickSort_Int( key, temp, 0, 0, ( temp_list.Count - 1 ) );
			foreach ( int tempSkillID in temp ) {
				// The DLC check runs after sorting, so it removes entries without changing the
				// order of the rest.
				if ( !DataBase.CheckValidation_DLCMove( ( SkillID )tempSkillID ) ) continue;
				skillIDList.Add( ( SkillID )tempSkillID );
			}
		}

		Anime_Parts.Anime_PartsData anim_data = null;
		// Passes the data of the first new-icon animation found, or null when there is none.
		if ( m_anime_parts != null ) {
			for ( int i = 0, num = m_anime_parts.Length; i < num; i++ ) {
				if ( m_anime_parts[ i ] != null ) {
					anim_data = m_anime_parts[ i ].GetData();
					break;
				}
			}
		}

		edit_dialog_ArtsList.UpdateArtsButtons( skillIDList, anim_data );

		Menu_MouseInput.RegistCancelButton( Obj_Button, true );
	}
	
	//スクロールバーの移動
	private void ScrollBar_Shift()
	{	
		// Moves the knob down one barShift_num per row scrolled past the first page.
		int ShiftNum = 0;
		Vector3 temp = base_barpos;
		ShiftNum = scroll_limit_num - 12;
		if ( ShiftNum <= 0 ) ShiftNum = 0;
		temp.y -= ( barShift_num * ShiftNum );
		
		Obj_ScrollBar.transform.localPosition = temp;
	}
	
	//ボタンの移動の移動
	private void Scroll_Shift ()
	{ 
	// Shifts the button column up 40 per row scrolled past the first page, capped at 1350.
	int ShiftNum = 0;
		Vector3 temp = base_scrollpos;

		ShiftNum = scroll_limit_num - 12;
		if ( ShiftNum <= 0 ) ShiftNum = 0;
		temp.y += ( ButtonInterval * ShiftNum );
		if ( temp.y > 1350 ) temp.y = 1350;
		Obj_Scroll.transform.localPosition = temp;
	}
	
	/// <summary>
	/// Keeps the cursor's distance from the bottom visible row. Example: before 15, cursor 10 and
	/// new limit 16 give 16-(15-10) = 11. Callers must update before_scroll_limit_num only after
	/// calling this.
	/// </summary>
	int UpdateCursorPos( int cursor )
	{
		if ( Menu_MouseInput.flg_keep_cursor == true ) return cursor;
		
		cursor = before_scroll_limit_num - cursor;
		return scroll_limit_num - cursor;
	}
	
	//ホイールを使ってスクロールする
	private void ScrollWheel()
	{
		// Only scrolls when there is more than one page. Leaving the range wraps it, so below 12
		// goes to the end and past the last button goes back to 12.
		if ( button_max <= MAX_LIST_BUTTON ) return;

		scroll_limit_num = Menu_MouseInput.Input_ScrollWheel( scroll_limit_num );
		if ( scroll_limit_num < 12) scroll_limit_num = button_max - 1;
		if ( scroll_limit_num >  button_max - 1) scroll_limit_num = 12;
		before_scroll_limit_num = scroll_limit_num;
	}
	
	//マウス入力受付	
	private bool Mouse_Input()
	{
		// Right-click cancels the dialog; this is the only true return. Hovering a button moves
		// the cursor there with a sound and applies wheel scrolling, and a left click also opens
		// the skill list when it is not empty.
		int minus_cnt = 0;
		if ( flg_drag_on ) return false;

		if ( Input.GetMouseButtonDown( 1 ) ) {
			selectedSkillID = SkillID.Canceled;
			return true;
		}

		for ( int i = 0; i < button_max; i++ ) {
			
			ButtonFilter com_butt = Obj_Button[ i ].GetComponent<ButtonFilter>();
			if ( com_butt.IsHitMouseCursor() == true ) {
				
				//ホイールを使ってスクロールする
				ScrollWheel();
				
				if ( Input.GetMouseButtonDown( 0 ) ) {
					if( GuideScript != null ) GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_050_01 );

					if ( i != Active_Cursor ){
						mouse_pos = i;
						Active_Cursor = mouse_pos;
						GenerateButton( Active_Cursor );
						ChangeState();
					}

					if ( skillIDList.Count == 0 ) {
						break;
					}
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					flg_arts_select = true;
					edit_dialog_ArtsList.flg_Active = true;
					break;
				}
				
				// Skips repeat handling while the mouse stays on the same button.
				if ( i == mouse_pos ){
					continue;
				}

				if ( Active_Cursor == i ){
					mouse_pos = Active_Cursor;
				}
				else{
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					mouse_pos = i;
					Active_Cursor = mouse_pos;
					GenerateButton( Active_Cursor );
					ChangeState();
				}
			}
			else{
				minus_cnt++;
				// When every button misses, mouse_pos becomes -1, so the next hover is treated as
				// new.
				if( minus_cnt >= button_max ) mouse_pos = -1;
			}
		}

		GameObject temp = Menu_MouseInput.GetHiTObject();
		if ( Obj_ScrollBar == temp ) {
			//文字ボタンが押された時にドラッグ操作になる
			if ( Input.GetMouseButton( 0 ) ){
				// The drag starts here and is handled from the next Update through
				// Mouse_Drag_Input.
				flg_drag_on = true;
			}
			return false;
		}

		return false;
	}
	
	//スクロールバードラッグ操作
	private void Mouse_Drag_Input()
	{
		// Turns the knob's offset into a scroll row. Example: an offset of 41.6 with 20.8 per step
		// gives 2+12 = 14. The result is clamped to 12 through button_max-1, and the cursor moves
		// by the same amount. Releasing the button ends the drag.
		if ( flg_drag_on == false ) return;

		if ( Input.GetMouseButton(0) ) {

			Menu_MouseInput.DragScrollBar( Obj_ScrollBar, false );
			
			float trans = base_barpos.y - Obj_ScrollBar.transform.localPosition.y;

			trans = trans / barShift_num;

			scroll_limit_num = ( int )( trans ) + 12;
			if ( scroll_limit_num < 12 ) scroll_limit_num = 12;
			if ( scroll_limit_num > button_max - 1) scroll_limit_num = button_max - 1;
			if ( scroll_limit_num == before_scroll_limit_num ){
				return;
			}
			
			Active_Cursor = UpdateCursorPos( Active_Cursor );
			GenerateButton( Active_Cursor );
			before_scroll_limit_num = scroll_limit_num;	
			return;
		}

		flg_drag_on = false;
	}
	
	//更新
	int Seq = 0;
	float delay = 0;

	/// <summary>
	/// Drag input runs first so that ChangeState and both shift methods use this frame's scroll
	/// value. Seq moves from fade-in (0) to input (1), delay (2), fade-out (3) and deactivation
	/// (4), then idles at 5.
	/// </summary>
	void Update()
	{
		Mouse_Drag_Input();
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();
		
		switch ( Seq ) {
		case 0:
			if ( Update_AlphaAnim( false ) == true ){
				Seq++;
			}
			break;
		case 1:
			if ( m_anime_parts != null ) {
				for ( int i = 0, num = m_anime_parts.Length; i < num; i++ ) {
					if ( m_anime_parts[ i ] != null ) {
						m_anime_parts[ i ].UpdateSelf();
					}
				}

				edit_dialog_ArtsList.UpdateNewIcon();
			}

			if ( UserInput() == true ) {
				delay = 0;
				Seq++;
			}
			break;
		case 2:
			delay += Time.deltaTime;
			// Holds full alpha for 0.25 s after the choice before fading out.
			if( delay > 0.25f ) Seq ++;
			break;
		case 3:
			if ( Update_AlphaAnim( true ) == true ){
				Seq++;
			}
			break;
		case 4:
			flg_Active = false;
			Seq++;
			break;
		case 5:
			break;
		}
	}
}
