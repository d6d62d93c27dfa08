/*
 * Drives one row button of a list menu built on NGUI. Awake finds the child objects under
 * "BasePlane" once, and adds colliders to the plate and the check box. Callers then swap the plate
 * sprite between on, off and fixed states, resize and place the plate, show the up and down cursor
 * markers, and tick the check box. They poll InputMouse or InputMouse_CheckBox to learn whether
 * Menu_MouseInput's current hit is this plate or its check box. Awake must run before the state,
 * size, cursor and input methods, because they read the objects and the ngui helper it caches.
 */
using UnityEngine;
using Rewired;

public class Button_TeamList : MonoBehaviour
{
	private Ngui_Lib			ngui;
	GameObject			Obj_Base_Plane;
	GameObject			Obj_Cursor_Up;
	GameObject			Obj_Cursor_Down;
	GameObject			Obj_CheckBox;
	GameObject			Obj_Check;
	Vector3				base_pos;
	float				Plane_alpha;
	bool				flg_InitFade;


	/// <summary>
	/// The label is looked up by path on every call rather than cached. A missing "BasePlane/Label"
	/// child makes the .gameObject access throw.
	/// </summary>
	public string Get_Label()
	{
		GameObject label = this.transform.Find("BasePlane/Label").gameObject;
		UILabel ui_label = label.GetComponent<UILabel>();
		return ui_label.text;
	}


	//　ラベルセット
	public void Set_Label(string text)
	{
		GameObject label = this.transform.Find("BasePlane/Label").gameObject;
		UILabel ui_label = label.GetComponent<UILabel>();
		ui_label.text = text;
	}
	
	//アクティブセット
	public void Set_Active(bool flg, TEAM type = TEAM.GROUP)
	{
		// The TEAM value only picks the sprite family: GROUP uses the button_012_rect set, and any
		// other value uses the None_button and tournament nameplate set.
		if(flg)
		{
			if(type == TEAM.GROUP)
			{
				ngui.changeTexture(Obj_Base_Plane, "button_012_rect_on");
			}
			else
			{
				ngui.changeTexture(Obj_Base_Plane, "None_button_on");
			}
		}
		else
		{
			if(type == TEAM.GROUP)
			{
				ngui.changeTexture(Obj_Base_Plane, "button_012_rect_off");
			}
			else
			{
				ngui.changeTexture(Obj_Base_Plane, "tournament_Nameplate");
			}
		}
	}
	//　固定ボタン処理
	public void Set_FixedButton(TEAM type = TEAM.GROUP)
	{
		// This sets a third look alongside Set_Active's on and off, and it replaces whatever
		// texture was applied last.
		if(type == TEAM.GROUP)
		{
			ngui.changeTexture(Obj_Base_Plane, "button_012_rect_fixed");
		}
		else
		{
			ngui.changeTexture(Obj_Base_Plane, "None_button_off");
		}
	}
	//　全部消したいらしい
	public void DeleteElement() {
		// It destroys the label, the plate and this component, but not this GameObject itself.
		// Unity carries out each Destroy at the end of the frame.
		GameObject label = this.transform.Find ("BasePlane/Label").gameObject;
		Destroy (label);
		Destroy (Obj_Base_Plane);
		Destroy (this);
	}



	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		Obj_Base_Plane = this.transform.Find ("BasePlane").gameObject;
		// The plate needs a collider so Menu_MouseInput can report it as the hit object that
		// InputMouse compares against.
		Ngui_Lib.AddBoxCollider(Obj_Base_Plane, 0f);

		Obj_Cursor_Up = this.transform.Find ("BasePlane/Cursor/Up").gameObject;
		Obj_Cursor_Down = this.transform.Find ("BasePlane/Cursor/Down").gameObject;

		// Both cursor markers start hidden until CursorActive shows them.
		Obj_Cursor_Up.SetActive(false);
		Obj_Cursor_Down.SetActive(false);

		Obj_CheckBox = this.transform.Find ("BasePlane/CheckBox").gameObject;
		// The check box gets its own collider, sized to 40x40 below, so a hit on it can be told
		// apart from a hit on the plate.
		Ngui_Lib.AddBoxCollider(Obj_CheckBox, -30f);
		Vector3 collider_size = new Vector3(40, 40, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_CheckBox, collider_size);
		Obj_Check = this.transform.Find ("BasePlane/CheckBox/Check").gameObject;
		// CursorActive offsets from this stored position on every call, so repeated calls do not
		// drift.
		base_pos = Obj_Cursor_Down.transform.localPosition;
	}


	void Start()
	{
	}

	void InitFade()
	{
		if(!flg_InitFade)
		{
			// Alpha starts at 0 and climbs 7.5 per second, so it reaches 1 in about 0.13 s. It is
			// then held at 1, and the flag stops further updates.
			Plane_alpha += (Time.deltaTime*7.5f);
			if(Plane_alpha > 1)
			{
				Plane_alpha = 1;
				flg_InitFade = true;
			}
			Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		}
	}

	public void Set_GroupButton(int size=300)
	{
		UISprite SPbase_plane	= Obj_Base_Plane.GetComponent<UISprite>();
		UIWidget base_widget 	= SPbase_plane.GetComponent<UIWidget>();
		base_widget.width = size;
		// The collider follows the new width so the clickable area matches the drawn plate. For
		// example, a size of 300 gives a collider 300 wide at the current height.
		Vector3 temp = new Vector3(base_widget.width, base_widget.height, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, temp);

		temp = new Vector3(10f, 0, 0);
		// This replaces the whole local position, including y and z, with (10, 0, 0).
		Obj_Base_Plane.transform.localPosition	= temp;

	}

	public void Set_OrderButton()
	{
		UISprite SPbase_plane	= Obj_Base_Plane.GetComponent<UISprite>();
		UIWidget base_widget 	= SPbase_plane.GetComponent<UIWidget>();
		base_widget.width = 400;
		Vector3 temp = new Vector3(base_widget.width, base_widget.height, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, temp);

		GameObject label = this.transform.Find ("BasePlane/Label").gameObject;
		UILabel ui_label = label.GetComponent<UILabel>();
		base_widget 	= ui_label.GetComponent<UIWidget>();
		// The plate is 400 wide and the label 380, so the label is 20 units narrower than the
		// plate.
		base_widget.width = 380;

		temp = new Vector3(10, 0, 0);
		Obj_Base_Plane.transform.localPosition	= temp;
	}
	
	public bool InputMouse()
	{
		// This is true only when the mouse hits something and that hit is the plate itself; a hit
		// on the check box returns false.
		if(!Menu_MouseInput.Check_HitObject()) return false;
		if(Obj_Base_Plane != Menu_MouseInput.GetHiTObject()) return false;
		return true;
	}
	
	public bool InputMouse_CheckBox()
	{
		if(!Menu_MouseInput.Check_HitObject()) return false;
		if(Obj_CheckBox != Menu_MouseInput.GetHiTObject()) return false;
		return true;
	}
	
	public void CursorActive(CURSOR type, int num=0)
	{
		Obj_Cursor_Up.SetActive(false);
		Obj_Cursor_Down.SetActive(false);
		Vector3 pos = base_pos;
		// The down cursor moves 40 units lower per step of num. For example, num 0 leaves it at
		// base_pos, and num 2 puts it 80 below.
		pos.y = pos.y-(40f*(float)num);
		Obj_Cursor_Down.transform.localPosition = pos;
		// Both markers were hidden above, so a CURSOR value that is not listed leaves them hidden
		// even though the down cursor has already moved.
		switch(type)
		{
		case CURSOR.UP:
			Obj_Cursor_Up.SetActive(true);
			Obj_Cursor_Down.SetActive(false);
			break;
		case CURSOR.BOTH:
			Obj_Cursor_Up.SetActive(true);
			Obj_Cursor_Down.SetActive(true);
			break;
		case CURSOR.DOWN:
			Obj_Cursor_Up.SetActive(false);
			Obj_Cursor_Down.SetActive(true);
			break;
		}
	}
	
	public void ChecKBoxActive(bool flg=false)
	{
		// The box itself is always shown; flg only controls the tick inside it.
		Obj_CheckBox.SetActive(true);
		Obj_Check.SetActive(flg);
	}
	void Update() {
	}
}
