/*
 * Drives a single clickable row holding a title label and a move-name label. A Confirm press on
 * the gamepad clears flg_Active, which Awake sets to true. InputMouse only reports whether the
 * pointer is over the move-name button.
 */
using UnityEngine;

public class Button_CpuArts : MonoBehaviour {
	public	bool	flg_Active;
	public	bool	flg_arts_set;

	private Ngui_Lib		ngui;

	private GameObject		Obj_Button;
	private GameObject[]	Obj_ButtonLabel;

	public void SetLabel(string title_str,string arts_name)
	{
		Ngui_Lib.setText(Obj_ButtonLabel[0],title_str);
		Ngui_Lib.setText(Obj_ButtonLabel[1],arts_name);
	}
	public string GetResultName()
	{
		UILabel label_obj = Obj_ButtonLabel[1].GetComponent<UILabel>();

		return label_obj.text;
	}
	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();

		int i;

		Obj_ButtonLabel = new GameObject[2];

		Obj_Button = transform.Find("BasePlane/ArtsName").gameObject;
		Ngui_Lib.AddBoxCollider(Obj_Button, -30f);
		string call_obj_name = "ButtonListName/Label";
		// The path is swapped after the first pass, so index 0 finds ButtonListName/Label and
		// index 1 finds ArtsName/Label.
		for (i = 0; i < 2; i++)
		{
			Obj_ButtonLabel[i] = transform.Find("BasePlane/" + call_obj_name).gameObject;
			call_obj_name = "ArtsName/Label";
		}

		ChangeState(false);
		flg_Active = true;
	}
	public void ChangeState(bool flg)
	{
		if (flg)
		{
			ngui.changeTexture(Obj_Button, "None_button_on");
		}
		else
		{
			ngui.changeTexture(Obj_Button, "tournament_Nameplate");
		}
	}
	private void UserInput()
	{
 		// This runs every frame from Update, so a Confirm press clears flg_Active even while the
 		// row is not highlighted.
 		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			flg_Active = false;
		}
	}

	public bool InputMouse()
	{
		if(!Menu_MouseInput.Check_HitObject()){
			return false;
		}

		if(Obj_Button != Menu_MouseInput.GetHiTObject()){
			return false;
		}
		return true;
	}
	void Update()
	{
		UserInput();
	}
}
