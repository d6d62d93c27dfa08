/*
 * Builds a scrolling list with one button for each entry in SaveData's editRefereeData, capped at
 * 500, spaced 45 units apart under a scroll plane. Each frame Update refreshes the highlight and
 * the offsets of the plane and the scrollbar knob, then reads pad input. The selected entry index
 * is Active_Cursor plus scroll_num, and scroll_limit_num sets how far both the plane and the knob
 * are shifted. Confirm or Cancel leaves the index, or -1, in result and clears flg_Active, which
 * stops polling until flg_Active is set true again.
 */
using UnityEngine;

public class Menu_Workshop_EditRefereeList : MonoBehaviour {

	public bool flg_Active;
	public int result;
	GameObject Obj_Scroll;
	GameObject Obj_ScrollBar;
	GameObject[] Obj_Button;
	GameObject prefab_button_filter;
	ButtonFilter edit_button_filter;
	int before_Cursor;
	const int REGISTER_LIST_MAX = 500;
	const int MAX_LIST_BUTTON=11;
	int scroll_num;
	int scroll_limit_num;
	int max;
	int Active_Cursor;
	Vector3 base_scrollpos;
	Vector3 base_barpos;
	int before_scroll_limit_num;

	void Awake ()
	{
		Obj_Scroll = transform.Find("BasePlane/ScrollView/BasePlane").gameObject;	//スクロール対象
		base_scrollpos = Obj_Scroll.transform.localPosition;
		Vector3 button_pos = new Vector3 (-208f,235f,1);


		SaveData save_data = SaveData.GetInst();
		max = save_data.editRefereeData.Count;
		if( max > REGISTER_LIST_MAX ) max = REGISTER_LIST_MAX;
		Obj_Button = new GameObject[max];
		prefab_button_filter = (GameObject)Resources.Load ("Interface/Workshop/prefabs/Button_Filter_With_CheckBox", typeof(GameObject));
		for ( int i=0; i<max; i++ ) {
			Obj_Button[i] = Instantiate(prefab_button_filter) as GameObject;
			// The same field is reused as scratch for whichever button is being set up or
			// refreshed.
			edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			// Parenting the buttons to the scroll plane makes them move with it when Scroll_Shift
			// offsets the plane.
			Obj_Button[i].transform.parent = Obj_Scroll.transform;
			Obj_Button[i].transform.localPosition = button_pos;
			Obj_Button[i].transform.localScale = Vector3.one;
			button_pos.y -= 45.0f;

			//　必要情報のセット
			string job_name = SaveData.GetInst().editRefereeData[i].Prm.name;
			edit_button_filter.Set_Label( job_name );
		}

		//　スクロールバーの設定
		Obj_ScrollBar = transform.Find("BasePlane/ScrollBar/ScrollBarNob").gameObject;
		UISprite sprite = Obj_ScrollBar.GetComponent<UISprite>();
		UIWidget widget = sprite.GetComponent<UIWidget>();
		// The knob shrinks by one unit for each entry beyond 11 and is raised by half that amount,
		// using integer division: 20 entries gives add_height 9, height 521 and a lift of 4.
		int add_height = max - MAX_LIST_BUTTON;
		if( add_height < 0 ) add_height = 0;
		widget.height = 530 - add_height;
		button_pos = Obj_ScrollBar.transform.localPosition;
		button_pos.y += (float)(add_height/2);
		Obj_ScrollBar.transform.localPosition = button_pos;
		base_barpos  = button_pos;
		flg_Active = true;
	}

	void ChangeState () {
		// Every frame, all buttons except the selected one are switched off, and before_Cursor
		// keeps the selected button from being re-activated while it is unchanged.
		for ( int i=0; i<max; i++ ) {
			edit_button_filter = Obj_Button[i].GetComponent<ButtonFilter>();
			if ( i==Active_Cursor + scroll_num ) {						// リストと登録データの違い
				if( before_Cursor == Active_Cursor + scroll_num ) continue;
				edit_button_filter.Set_Active( true );
				before_Cursor = Active_Cursor + scroll_num;
				RefereeActive( true );
			}
			else edit_button_filter.Set_Active( false );
		}
	}

	//　結果出力
	public int GetSelectingId()
	{
		return Active_Cursor + scroll_num;
	}

	/// <summary>
	/// Returns true only on Confirm or Cancel. The visuals are refreshed before the input is read,
	/// so a cursor move shows up on the next frame.
	/// </summary>
	bool UserInput()
	{
		bool end = false;
		ChangeState();
		Scroll_Shift();
		ScrollBar_Shift();

		if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
				Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// When the selection is on the top row of the window (index equal to scroll_limit_num
			// minus 11), the limit drops by one, so the plane shifts back by one row.
			if( Active_Cursor + scroll_num == scroll_limit_num - MAX_LIST_BUTTON ){
				scroll_limit_num--;
				before_scroll_limit_num = scroll_limit_num;
			}
			// From index 11 upward, Up lowers scroll_num rather than the cursor.
			if( Active_Cursor + scroll_num >= MAX_LIST_BUTTON ){ scroll_num--; if( scroll_num < 0 ){ scroll_num=0; Active_Cursor--; } return false; }
			Active_Cursor--;
			if( Active_Cursor < 0 ) {
				Active_Cursor = MAX_LIST_BUTTON-1;
				if( max < MAX_LIST_BUTTON ){
					Active_Cursor = max-1;
					return false;
				}
				// Wrapping past the top: with 20 entries this gives Active_Cursor 10, scroll_num 9
				// and scroll_limit_num 19, so the last index, 19, is selected.
				scroll_num = max-1-(MAX_LIST_BUTTON-1);
				scroll_limit_num = MAX_LIST_BUTTON-1+scroll_num;
				before_scroll_limit_num = scroll_limit_num;
			}
			return end;
		}
		else if ( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR,
				Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// With more than 11 entries, Down on the last entry resets the cursor and all scroll
			// state to the top. With fewer entries, the wrap happens through the Active_Cursor
			// check below.
			if( Active_Cursor + scroll_num == max - 1 && max > MAX_LIST_BUTTON ){ scroll_num = 0; Active_Cursor = 0;  scroll_limit_num = 0; before_scroll_limit_num = scroll_limit_num; return false; }
			// Once the cursor has reached row 11, further Down presses advance scroll_num.
			// scroll_limit_num follows the index but never drops below before_scroll_limit_num.
			if( Active_Cursor == MAX_LIST_BUTTON ){
				scroll_num ++;
				if( Active_Cursor + scroll_num > max-1 ) { Active_Cursor = max; return false; }
				scroll_limit_num = Active_Cursor + scroll_num;
				if( before_scroll_limit_num > scroll_limit_num) {
					scroll_limit_num = before_scroll_limit_num;
					return false;
				}
				before_scroll_limit_num = scroll_limit_num;
				return false;
			}
			Active_Cursor ++;
			if( Active_Cursor > max-1 ) Active_Cursor = 0;
			return end;
		}
		else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			result = Active_Cursor + scroll_num;
			end = true;
		}
		// This is checked separately from Confirm, so if both are pressed in the same frame,
		// result ends as -1.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			result = -1;
			end = true;
		}
		return end;
	}

	void RefereeActive( bool flg=false )
	{
		if( max == 0 ) return;
	}


	void ScrollBar_Shift ()
	{
		int s; s= 0;
		Vector3 v = base_barpos;
		// The knob moves down 1 unit and the plane up 45 units (one button spacing) for each step
		// the limit passes 11. A limit of 15 gives 4 units and 180 units.
		s=scroll_limit_num-MAX_LIST_BUTTON;
		if( s <= 0 ) s=0;
		v.y -= 1.0f*s;
		Obj_ScrollBar.transform.localPosition = v;
	}
	void Scroll_Shift ()
	{
		int s; s= 0;
		Vector3 v = base_scrollpos;
		s=scroll_limit_num-MAX_LIST_BUTTON;
		if( s <= 0 ) s=0;
		v.y += 45.0f*s;
		Obj_Scroll.transform.localPosition = v;
	}

	void Start ()
	{
		Active_Cursor = 0;
		// Starting at -1 makes the first ChangeState activate button 0.
		before_Cursor = -1;
		RefereeActive (true);
		ChangeState ();
	}
	// Update is called once per frame
	void Update ()
	{
		if( !flg_Active ) return;
		if( UserInput() ) {
			flg_Active = false;
			RefereeActive (false);
		}
	}

	public void SetActive(bool flg)
	{
		gameObject.SetActive( flg );
	}
	//人物にチェックマーク表示
	public void CheckMark( bool on ){
		// Only marks an index that exists in Obj_Button.
		if( GetSelectingId() != -1 && GetSelectingId() < max ) {
			Menu_Workshop_ButtonFilter bf = Obj_Button[GetSelectingId()].GetComponent<Menu_Workshop_ButtonFilter> ();
			bf.CheckMark (on);
		}
	}
}
