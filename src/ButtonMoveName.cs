/*
 * Name plate with a clickable collider. Awake adds a collider to BasePlane and centers it at half
 * the plate width, and SetScale resizes the plate and the collider together. ChangeState chooses
 * the plate texture and label color from two flags, and InputMouse reports whether the mouse is
 * over the plate.
 */
using UnityEngine;

//トーナメントの名前部分を制御するスクリプト
public class ButtonMoveName : MonoBehaviour
{
	//表示オブジェクト
	private GameObject Obj_Button;
	private GameObject Obj_Label;
	
	//制御オブジェクト
	Ngui_Lib ngui;
	
	//-----------------------------------------------
	// 自身が起動する前に実行します
	//-----------------------------------------------
	void Awake ()
	{
		Obj_Button = transform.Find("BasePlane").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Button, 0f);

		UISprite sprite = Obj_Button.GetComponent<UISprite>();
		UIWidget widgetbar = sprite.GetComponent<UIWidget>();
		// widgetbar.width is an int, so the halving is integer division: width 161 gives 80.
		float width_harf = widgetbar.width/2;
		Vector3 pos = new Vector3(width_harf, 0, 0);
		Ngui_Lib.ChangeWidgetColliderPosition(Obj_Button, pos);
		
		Obj_Label = transform.Find("BasePlane/Label").gameObject;
	}
	public void SetLabel(string str)
	{
		UILabel text = Obj_Label.GetComponent<UILabel>();
		text.text = str;
	}
	public void SetLabelScale(int size  = 208)
	{
		UILabel text = Obj_Label.GetComponent<UILabel>();
		UIWidget widgetbar = text.GetComponent<UIWidget>();
		widgetbar.width = size;
	}


	public void SetScale(int size = 160)
	{
		UISprite sprite = Obj_Button.GetComponent<UISprite>();
		UIWidget widgetbar = sprite.GetComponent<UIWidget>();
		widgetbar.width = size;

		// The collider takes the new width and keeps the current height, and is then recentered at
		// half the new width.
		Vector3 setsize = new Vector3(size, widgetbar.height, 0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Button, setsize);

		float width_harf = widgetbar.width/2;
		Vector3 pos = new Vector3(width_harf, 0, 0);
		Ngui_Lib.ChangeWidgetColliderPosition(Obj_Button, pos);
	}
	void SetLabelColor(bool flg = false)
	{
		UILabel text = Obj_Label.GetComponent<UILabel>();
		Color col = Color.white;
		if(flg)
		{
			col = Color.red;
			text.color = col;
		}else
		{
			text.color = col;
		}
	}
	
	public void ChangeState(bool change_flg , bool select_flg = false)
	{
		// ngui is fetched here as well, since ChangeState can run before Start has set it.
		if(ngui == null)
		{
			ngui = Menu_ResourceManager.Get_Ngui();
		}

		SetLabelColor(change_flg);

		// Selection takes precedence: the select texture is shown whatever change_flg is, though
		// the label still turns red when change_flg is set. Otherwise the plain plate is applied
		// first and replaced with the "on" texture only when change_flg is true.
		if(select_flg)
		{
			ngui.changeTexture(Obj_Button, "tournament_Nameplate_select");
		}else
		{
			ngui.changeTexture(Obj_Button, "tournament_Nameplate");
			if(change_flg == false)return;
			ngui.changeTexture(Obj_Button, "tournament_Nameplate_on");
		}
	}
	
	//-----------------------------------------------
	// 外部クラスから呼ばれるメソッド
	//-----------------------------------------------

	public bool InputMouse()
	{
		if(!Menu_MouseInput.Check_HitObject())
			return false;
		if(Obj_Button != Menu_MouseInput.GetHiTObject())
			return false;
		return true;
	}

	//-----------------------------------------------
	// 自身が起動する直前に実行します
	//-----------------------------------------------
	void Start ()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
	}
	
	//-----------------------------------------------
	// 毎フレーム呼び出される
	//-----------------------------------------------
	void Update ()
	{
	}
}
