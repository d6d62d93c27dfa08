/*
 * A list button whose plate fades in over about 0.13 s, at 7.5 alpha per second, from Start
 * onward. Set_Active switches its texture between active and off. Awake needs an object named
 * "Scene_Manager" carrying Menu_SceneManager, because ngui comes from it and Set_Active depends on
 * ngui.
 */
using UnityEngine;

public class ButtonList : MonoBehaviour
{
	private Ngui_Lib ngui;
	private GameObject Obj_Base_Plane;

	private Vector3 RightMark_BasePos;

	private int Button_Type;
	private float Plane_alpha;
	private bool flg_InitFade;

	//読み書き
	public void Set_Label(string text)
	{
		GameObject obj = transform.Find("BasePlane/Label").gameObject;
		UILabel label = obj.GetComponent<UILabel>();
		label.text = text;
	}
	
	public void Set_Active(bool flg)
	{
		if(flg)
		{
			ngui.changeTexture(Obj_Base_Plane, "button_032_active");
		}
		else
		{
			ngui.changeTexture(Obj_Base_Plane, "button_032_off");
		}
	}
	
	//オブジェクト削除するための固有関数
	public void DeleteElement()
	{
		GameObject obj = transform.Find("BasePlane/Label").gameObject;
		Destroy(obj);

		Destroy(Obj_Base_Plane);
		// Destroys the label, the plate and this component; the GameObject itself remains.
		Destroy(this);
	}
	
	//-----------------------------------------------
	// 自身が起動する前に実行します
	//-----------------------------------------------
	void Awake ()
	{	
		GameObject Scene_Manager = GameObject.Find("Scene_Manager");
		Menu_SceneManager scene_manager = Scene_Manager.GetComponent<Menu_SceneManager>();
		ngui = scene_manager.Get_Ngui();
		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
	}
	
	//-----------------------------------------------
	// 自身が起動する直前に実行します
	//-----------------------------------------------
	void Start ()
	{
		InitFade();
	}
	
	//-----------------------------------------------
	// フェードインで表示します
	//-----------------------------------------------
	private void InitFade()
	{
		if(flg_InitFade)return;
		// The step is scaled by Time.deltaTime, so at 60 fps each frame adds about 0.125 and full
		// opacity arrives after roughly eight or nine frames.
		Plane_alpha += Time.deltaTime*7.5f;
		if(Plane_alpha > 1.0f)
		{
			Plane_alpha = 1.0f;
			flg_InitFade = true;
		}
		Ngui_Lib.change_color_alpha(Obj_Base_Plane,Plane_alpha);
	}

	//-----------------------------------------------
	// 毎フレーム呼び出される
	//-----------------------------------------------
	void Update ()
	{
		InitFade();
	}
}
