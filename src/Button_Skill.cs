/*
 * Shows one skill-edit row with a name button and a point button, plus up and down arrow cursors
 * that bob every frame. Awake pairs index 0 with ButtonName and the Up cursor, and index 1 with
 * ButtonPoint and the Down cursor. Only the name button gets a collider, so InputMouse reports
 * hits on that button alone.
 */
using UnityEngine;

public class Button_Skill : MonoBehaviour
{
	public bool	flg_Active;

	const int BUTTON_MAX = 2;

	private Ngui_Lib		ngui;

	private GameObject		Obj_Base_Plane;
	private GameObject[]	button;
	private GameObject[]	button_label;
	private GameObject[]	Obj_Cursor;

	private	float			move_time;

	/// <summary>
	/// Items listed here have no editable points, so HidePointButton hides the point button and its
	/// label for them.
	/// </summary>
	static SkillMenuItem[]	not_editpoint_num = new SkillMenuItem[] {
		SkillMenuItem.WrestlerRank,
		SkillMenuItem.CharismaRank,
		SkillMenuItem.FightStyle,
		SkillMenuItem.ReversalType,
		SkillMenuItem.ExchangeOfStriking,
		SkillMenuItem.WeaponLotTbl,
		SkillMenuItem.ThemeMusic,
		SkillMenuItem.VoiceType_0,
		SkillMenuItem.VoiceType_1,
		SkillMenuItem.VoiceType_2,
		SkillMenuItem.VoiceType_3,
		SkillMenuItem.VoiceType_4,
	};

	private Vector3[] base_curosrpos;

	public void Set_position(Vector3 pos)
	{
		Obj_Base_Plane.transform.position = pos;
	}

	public void Set_Label(string name_str,string point_str)
	{
		Ngui_Lib.setText(button_label[0],name_str);
		// The text "-1" leaves the point label as it was rather than writing it.
		if(point_str!="-1"){
			Ngui_Lib.setText(button_label[1],point_str);
		}
	}

	public void CurosrActive(int cursor_idx)
	{
		// Any index other than 0 selects the Down cursor, so only 0 and 1 are meaningful.
		if (cursor_idx == 0)
		{
			Obj_Cursor[0].SetActive( true );
		}
		else
		{
			Obj_Cursor[1].SetActive( true );
		}
	}

	public GameObject GetCursor(int cursor_idx)
	{
		if (cursor_idx == 0)
		{
			return Obj_Cursor[0];
		}
		return Obj_Cursor[1];
	}
	
	public void CurosrDelete(int cursor_idx)
	{
		if (cursor_idx == 0)
		{
			Obj_Cursor[0].SetActive( false );
		}
		else
		{
			Obj_Cursor[1].SetActive( false );
		}
	}

	public void HidePointButton(SkillMenuItem item){

		for(int i=0;i<not_editpoint_num.Length;i++){

			if(item==not_editpoint_num[i]){
				button[1].SetActive(false);
				button_label[1].SetActive(false);
			}
		}
	}

	public void Set_Active( bool flg ){
		if (flg)
		{
			ngui.changeTexture(button[0],  "None_button_on");
		}
		else
		{
			ngui.changeTexture(button[0],  "tournament_Nameplate");
		}
	}

	//ボタンの幅を変更 ( ボタン名編集時幅変更の為 )
	public void SetWidth(int w){
		UISprite spr = button[0].GetComponent<UISprite>();
		UIWidget wdg = spr.GetComponent<UIWidget>();
		wdg.width = w;

		wdg = button_label[0].GetComponent<UIWidget>();
		// The label is kept 5 units narrower than the button, so its text stays inside the sprite.
		wdg.width = w-5;
	}

	public void Change_LabelColor(bool flg)
	{
		if(flg){
			for(int i=0; i <BUTTON_MAX; i++){
				// Red marks both labels when flg is true; white restores them.
				ngui.change_uifont_Color(button_label[i],Color.red,1f);
			}
		}else{
			for(int i=0; i <BUTTON_MAX; i++){
				ngui.change_uifont_Color(button_label[i],Color.white,1f);
			}
		}
	}

	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;

		button = new GameObject[BUTTON_MAX];
		button_label = new GameObject[BUTTON_MAX];

		Obj_Cursor = new GameObject[BUTTON_MAX];

		base_curosrpos = new Vector3[BUTTON_MAX];

		string call_obj_name = "ButtonName";

		string[] cursor_name = new string[BUTTON_MAX];
		cursor_name[0] = "Up";
		cursor_name[1] = "Down";

		int i;
		for (i = 0; i < BUTTON_MAX; i++)
		{
			Obj_Cursor[i] = transform.Find("BasePlane/Cursor/" + cursor_name[i] ).gameObject;
			// Each arrow's starting position is saved, because ScrollCursor_Shift offsets from it
			// every frame.
			base_curosrpos[i] = Obj_Cursor[i].transform.localPosition;
			Obj_Cursor[i].SetActive(false);

			button[i] = transform.Find("BasePlane/" + call_obj_name).gameObject;
			button_label[i] = transform.Find("BasePlane/" + call_obj_name + "/Label").gameObject;

			UILabel ui_label = button_label[i].GetComponent<UILabel>();
			ui_label.fontSize = 18;

			// The second pass looks up the point button and its label.
			call_obj_name = "ButtonPoint";
		}
		Ngui_Lib.AddBoxCollider(button[0], -30f);
		flg_Active = true;
	}
	private void ScrollCursor_Shift()
	{
		// move_time grows by 8 per second and resets after passing 4, so the Up arrow rises and
		// the Down arrow falls by up to about 4 units each half second and then snaps back.
		move_time+= Time.deltaTime*8;

		Vector3 cursor_pos;
		for (int i = 0; i < BUTTON_MAX; i++)
		{
			cursor_pos = base_curosrpos[i];
			if(i==0){
				cursor_pos.y = cursor_pos.y + move_time;
			}else{
				cursor_pos.y = cursor_pos.y - move_time;
			}
			Obj_Cursor[i].transform.localPosition = cursor_pos;
		}
		if( move_time > 4.0f )
		{
			move_time = 0;
		}
	}

	public bool InputMouse()
	{
		if(!Menu_MouseInput.Check_HitObject()){
			return false;
		}
		if(button[0] != Menu_MouseInput.GetHiTObject()){
			return false;
		}
		return true;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		ScrollCursor_Shift();
	}
}
