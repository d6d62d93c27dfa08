/*
 * Hosts three organization-management dialogs loaded from Resources in Awake and shows only the
 * one whose index equals the static select_mode. Each Update handles cancel first. Then, only when
 * select_mode has changed, it activates that dialog, sets the guide ID and passes Global_Cursor to
 * it. Other code switches dialogs by writing these statics, and Start resets them to 0.
 */
using UnityEngine;

public class Organization_DataView : MonoBehaviour
{
    public static Organization_DataView inst = null;
	//
	public static int select_mode;
	public static int Global_Cursor;
	//
	public static bool flg_test;
	public static bool flg_cancel;
	//
	int before_mode;
	GameObject[] obj_dialog;
    Dialog_OrgGroupDataView group_data_view;
    Dialog_PerformanceDataView performance_data_view;
//-------------------------------------------------
void Awake()
{
    inst = this;
	obj_dialog = new GameObject[3];
    //協力関係
	obj_dialog[0] = GameObject.Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/Dialog_OrgCooperation", typeof(GameObject))) as GameObject;
	// Initialised through the static Dialog_OrgCooperation.inst, not through obj_dialog[0].
	Dialog_OrgCooperation.inst.Init(Dialog_OrgCooperation.MenuType.Information);
    //団体データ
	obj_dialog[1] = GameObject.Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/Dialog_OrgGroupDataView", typeof(GameObject))) as GameObject;
	group_data_view = obj_dialog[1].GetComponent<Dialog_OrgGroupDataView>();
    //興行データ
	obj_dialog[2] = GameObject.Instantiate(Resources.Load("Interface/OrganizationManagement/Prefab/Dialog_OrgPerformanceDataView", typeof(GameObject))) as GameObject;
	performance_data_view = obj_dialog[2].GetComponent<Dialog_PerformanceDataView>();
}
//-------------------------------------------------
void User_Input()
{
	// The right mouse button also cancels; flg_test blocks cancelling entirely.
	if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
	{
	    if (flg_test)
	        return;
        Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        //レスラーを消す
        performance_data_view.Delete_Wrestler();
		//メニュー削除
		for(int i = 0; i < obj_dialog.Length; ++i) Destroy(obj_dialog[i]);
		// This destroys the component; the three dialogs were destroyed just before.
		Destroy(inst);
	}
}
//-------------------------------------------------
void Update_Dialog()
{
	if(before_mode == select_mode) return;
    for (int i = 0; i < obj_dialog.Length; ++i)
    {
        // A select_mode outside 0 to 2 deactivates all three dialogs.
        if (select_mode == i)
        {
            obj_dialog[i].SetActive(true);
            switch (i)
            {
                case 0:
                    Dialog_OrgCooperation.inst.Get_Cursor(Global_Cursor);
                    break;
                //団体データ
                case 1:
                    Guide.inst.ChangeID(302);
                    group_data_view.Get_Cursor(Global_Cursor);
                    break;
                //興行データ
                case 2:
                    Guide.inst.ChangeID(306);
                    performance_data_view.Get_Cursor(Global_Cursor);
                    break;
            }
        }
        else
        {
            obj_dialog[i].SetActive(false);
        }
    }
    before_mode = select_mode;
}
//-------------------------------------------------
void Start()
{
	select_mode = 0;
	Global_Cursor = 0;
	// -1 never equals a mode, so the first Update_Dialog call always applies select_mode.
	before_mode = -1;
	flg_test = false;
	Update_Dialog();
}
//-------------------------------------------------
void Update()
{
	// Cancel is handled before the dialog switch in each frame.
	User_Input();
	Update_Dialog();
}
//-------------------------------------------------
}
