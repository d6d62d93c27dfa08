/*
 * Drives one list row button that carries two independent check boxes. It works like the team list
 * button, minus the cursor markers. Awake caches the plate, both boxes and their ticks, and gives
 * each box a 40x40 collider so mouse hits can be told apart. Callers set the label and sprite
 * state and size the plate. They then poll InputMouse for the plate, and InputMouse_CheckBox,
 * which returns 0, 1 or 2 to tell which box was hit. Awake must run before the other methods that
 * use the cached objects.
 */
using UnityEngine;
using Rewired;


public class Button_WrestlerListFPM : MonoBehaviour
{
	private Ngui_Lib			ngui;
	GameObject			Obj_Base_Plane;
	GameObject			Obj_Cursor_Down;
	GameObject			Obj_CheckBox;
	GameObject			Obj_CheckBox2;
	GameObject			Obj_Check;
	GameObject			Obj_Check2;
	float				Plane_alpha;
	bool				flg_InitFade;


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
		// GROUP selects the button_012_rect sprites, and any other TEAM value selects the
		// None_button and tournament nameplate sprites.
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

	//　全部消したいらしい
	public void DeleteElement() {
		// Only the label, the plate and this component are destroyed, at frame end; the GameObject
		// stays.
		GameObject label = this.transform.Find ("BasePlane/Label").gameObject;
		Destroy (label);
		Destroy (Obj_Base_Plane);
		Destroy (this);
	}



	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		Obj_Base_Plane = this.transform.Find ("BasePlane").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Base_Plane, 0f);

		Obj_CheckBox = this.transform.Find ("BasePlane/CheckBox").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_CheckBox, -30f);

		Obj_CheckBox2 = this.transform.Find ("BasePlane/CheckBox2").gameObject;
		// Each box gets its own collider so Menu_MouseInput can report it separately from the
		// plate.
		Ngui_Lib.AddBoxCollider(Obj_CheckBox2, -30f);

		// The same 40x40 size vector is reused for both boxes.
		Vector3 collider_size = new Vector3(40, 40, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_CheckBox, collider_size);
		Obj_Check = this.transform.Find ("BasePlane/CheckBox/Check").gameObject;

		Ngui_Lib.ChangeWidgetColliderSize(Obj_CheckBox2, collider_size);
		Obj_Check2 = this.transform.Find ("BasePlane/CheckBox2/Check").gameObject;
	}


	void Start()
	{
	}

	void InitFade()
	{
		if(!flg_InitFade)
		{
			// Alpha rises from 0 at 7.5 per second, reaching 1 in about 0.13 s, and is then held
			// at 1.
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
		Vector3 temp = new Vector3(base_widget.width, base_widget.height, 0);
		// The collider is resized to the plate's new width and current height so clicks match what
		// is drawn.
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, temp);

		temp = new Vector3(10f, 0, 0);
		Obj_Base_Plane.transform.localPosition	= temp;

	}

	public void Set_OrderButton()
	{
		UISprite SPbase_plane	= Obj_Base_Plane.GetComponent<UISprite>();
		UIWidget base_widget 	= SPbase_plane.GetComponent<UIWidget>();
		// The plate becomes 400 wide and the label 380, and the plate is then moved to local (10,
		// 0, 0).
		base_widget.width = 400;
		Vector3 temp = new Vector3(base_widget.width, base_widget.height, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, temp);

		GameObject label = this.transform.Find ("BasePlane/Label").gameObject;
		UILabel ui_label = label.GetComponent<UILabel>();
		base_widget 	= ui_label.GetComponent<UIWidget>();
		base_widget.width = 380;

		temp = new Vector3(10, 0, 0);
		Obj_Base_Plane.transform.localPosition	= temp;
	}
	
	public bool InputMouse()
	{
		if(!Menu_MouseInput.Check_HitObject()) return false;
		if(Obj_Base_Plane != Menu_MouseInput.GetHiTObject()) return false;
		return true;
	}
	
	public int InputMouse_CheckBox()
	{
		// The first box is tested before the second. A hit on the plate or on anything else
		// returns 0, the same as no hit.
		if(!Menu_MouseInput.Check_HitObject()) return 0;
		if(Obj_CheckBox == Menu_MouseInput.GetHiTObject()) return 1;
		if(Obj_CheckBox2 == Menu_MouseInput.GetHiTObject()) return 2;
		return 0;
	}
	

	public void ChecKBoxActive(bool flg0, bool flg1)
	{
		// Both boxes are always made visible; the two flags only set their ticks.
		Obj_CheckBox.SetActive(true);
		Obj_Check.SetActive(flg0);

		Obj_CheckBox2.SetActive(true);
		Obj_Check2.SetActive(flg1);
	}
	void Update() {
	}
}
