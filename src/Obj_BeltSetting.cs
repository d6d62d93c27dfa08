/*
 * Configures one title-belt display made of two cached child sprites, a belt base and a plate.
 * Awake must run before Set_Depth or Set_Parameter, because both use those cached children.
 * Set_Parameter looks up one entry in the save data's title-match list and applies that entry's
 * texture numbers and colours to the two sprites.
 */
using UnityEngine;

public class Obj_BeltSetting : MonoBehaviour {
	private GameObject		Obj_Plate;
	private GameObject		Obj_BaseBelt;	

	// Use this for initialization
	void Awake () {
		Obj_BaseBelt	= transform.Find( "Obj_Belt"	).gameObject;
		Obj_Plate		= transform.Find( "Obj_BeltPlate"	).gameObject;

	}

	public void Set_Position( Vector3 pos ) {
		gameObject.transform.localPosition = pos;
	}
	public void Set_LayerName( string layer_name ) {
		gameObject.layer = LayerMask.NameToLayer( layer_name );
	}

	public void Set_Depth( int no ) {
		UISprite	sp;

		sp = (UISprite)Obj_BaseBelt.GetComponent( "UISprite" );
		sp.depth = no;
		sp = (UISprite)Obj_Plate.GetComponent( "UISprite" );
		// The plate always sits one depth above the base so it draws on top, e.g. Set_Depth(10)
		// gives base 10 and plate 11.
		sp.depth = no + 1;
	}

	public void Set_Scale( float scale ) {
		gameObject.transform.localScale = new Vector3( scale,scale,scale );
	}

	public bool Set_Parameter( int plate_no ) {
		UIWidget		col;
		int				num;

		//データ数以上で呼んできたときは無視
		num = SaveData.GetInst().titleMatch_Data.Count;
		// An index at or past the list count leaves both sprites unchanged but still returns true.
		if( plate_no >= num ) { 
			return true; 
		}

		TitleMatch_Data	dat = SaveData.GetInst().titleMatch_Data[plate_no];

		dat.baseColor.a = 1f;
		dat.plateColor.a = 1f;
		// タイトルマッチデータの表示
		Ngui_Lib.ChangeTexture( Obj_BaseBelt, "Belt_0" + dat.baseType );
		col = Obj_BaseBelt.GetComponent<UIWidget>();
		col.color = dat.baseColor;

		Ngui_Lib.ChangeTexture( Obj_Plate, "BeltPlate_0" + dat.plateType );
		col = Obj_Plate.GetComponent<UIWidget>();
		col.color = dat.plateColor;

		return true;
	}
}
