/*
 * Runs one button of a scrolling list with a label and a cursor highlight. The button plane starts
 * fully transparent and is revealed through Update_AlphaAnim. SetWidthSize keeps the collider and
 * the cursor as wide as the button. InputMouse reports a pointer hit on the plane.
 */
using UnityEngine;

public class Button_ScrollSelect : MonoBehaviour
{
	
    private Ngui_Lib		ngui;

	private GameObject		Obj_Button; //ボタン画像のオブジェクト
	private GameObject		Obj_Label; //ボタン名のオブジェクト
	private GameObject		Obj_Cursor; //カーソルのオブジェクト

	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();

		//オブジェクト取得
		Obj_Button = transform.Find("BasePlane").gameObject;
		Ngui_Lib.AddBoxCollider( Obj_Button, -30f ); // ボックスコライダー
		Obj_Label = transform.Find("BasePlane/Label").gameObject;
		// The plane starts at alpha 0, so it stays invisible until Update_AlphaAnim raises it.
		Ngui_Lib.change_color_alpha(Obj_Button,0f);
		Obj_Cursor = transform.Find("BasePlane/Cursor").gameObject;
		Obj_Cursor.SetActive(false);
	}
	//ボタン位置調整
	public void SetPosition(Vector3 pos)
	{
		Obj_Button.transform.localPosition=pos;
	}
	public void SetWidthSize(int w){
		UIWidget wdg = Obj_Button.GetComponent<UIWidget>();
		wdg.width = w;
		
		// The collider takes the widget's new width and current height, with zero depth.
		Vector3 coll_size = new Vector3(wdg.width,wdg.height,0);
		Ngui_Lib.ChangeWidgetColliderSize(Obj_Button,coll_size);
		
		wdg = Obj_Cursor.GetComponent<UIWidget>();
		wdg.width = w;
	}
	
	//ボタン名を変更
	public void SetLabel(string text)
	{
		Ngui_Lib.setText(Obj_Label,text);
	}
	/// ボタンをアクティブにする
	public void ChangeState( bool flg )
	{
		Obj_Cursor.SetActive(flg);
	}

	public void	OnButton(){
	}
	public void Delete(){
		// The component and the plane are destroyed; the label and the cursor both sit under
		// BasePlane in the hierarchy.
		Destroy(this);
		Destroy(Obj_Button);
		Destroy(Obj_Label);
	}
	public void Update_AlphaAnim( float alpha ){
		Ngui_Lib.change_color_alpha(Obj_Button,alpha);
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

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
