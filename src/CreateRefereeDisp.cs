/*
 * Builds and drives a referee preview inside the dialog camera's UI. Awake finds or creates the
 * "RefereeLayer_Dialog" parent, scales it by 130 and creates a referee through RefereeMan. The two
 * InitReferee_* entry points only choose the appearance data and parameters, then hand off to
 * InitReferee_Costume, which rebuilds the sprites, parents the referee to the layer and places it.
 * While flg_view is set, Update animates the referee fetched from RefereeMan, and Delete tears
 * down the shadow, sprites, referee object and layer.
 */
using UnityEngine;

// プレビューに表示するキャラクター
public class CreateRefereeDisp : MonoBehaviour
{
	// 表示フラグ
	public bool flg_view = false;

	//親のオブジェクト
	private GameObject Obj_ParentReferee = null;

    // レフェリー
    public Referee referee;

	// 起動初期処理
	private void Awake()
	{
		//親のオブジェクトの取得
		Obj_ParentReferee = GameObject.Find("UI_Root_Dialog/UI_DialogCamera/RefereeLayer_Dialog");

		// 存在しない場合、プレビューレイヤーを生成して親子にする
		if(Obj_ParentReferee == null){
			// Fallback when the layer is absent. It requires the dialog camera object to exist,
			// because parent.transform is read without a check.
			GameObject parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera");
			Obj_ParentReferee = new GameObject();
			Obj_ParentReferee.transform.parent = parent.transform;
			Obj_ParentReferee.name = "RefereeLayer_Dialog";
			Obj_ParentReferee.transform.localPosition = Vector3.zero;
			Obj_ParentReferee.transform.localScale = Vector3.one;
			Obj_ParentReferee.layer = LayerMask.NameToLayer("UI_Dialog");
		}

        // Runs in both branches and overrides the Vector3.one set above, so every preview unit is
        // multiplied by 130 under this layer.
        float referee_size = 130.0f;
        Obj_ParentReferee.transform.localScale = new Vector3(referee_size, referee_size, referee_size);

        // レフェリーオブジェクト作成
        referee = RefereeMan.GetInst().CreateReferee();

    }
		
	/// <summary>
	/// Frees only the sprites and leaves the referee object in place; both null checks make this a
	/// no-op before Awake or after teardown.
	/// </summary>
	public void DestoroySprite(){
        if (referee != null && referee.FormRen != null) referee.FormRen.DestroySprite();
    }

	// プレビュー上のキャラクターを設定
	public void InitReferee_EditIdx(int referee_num,Vector2 pos)
    {

        SaveData saveData = SaveData.inst;
        WrestlerAppearanceData ad;

        // A negative index means the menu's in-progress buffer, Menu_RefereeCreate.referee_data.
        // Zero or more indexes saved editRefereeData and must be within that list.
        if (referee_num >= 0)
        {
            // レフェリーネーム
            referee.RefePrm = saveData.editRefereeData[referee_num].Prm;
            ad = saveData.editRefereeData[referee_num].appearanceData;

        }
        else
        {
            // レフェリーネーム
            referee.RefePrm = Menu_RefereeCreate.referee_data.Prm;
            ad = Menu_RefereeCreate.referee_data.appearanceData;

        }

        InitReferee_Costume(ad,pos);

    }

	//レフェリーIDから呼びだすタイプ レフェリーメニュー用
	public void InitReferee_RefereeID(RefereeID rid,Vector2 pos){

		SaveData saveData = SaveData.inst;

		// レフェリーネーム
		referee.RefePrm = DataBase.GetRefereeParam ( rid )  ; 

        WrestlerAppearanceData ad;

		// カスタムレフェリーは編集差分箇所データから引っ張る
		if((int)rid >= 10000){
		
			RefereeData editReferee = SaveData.inst.GetEditRefereeData (rid);
			ad = editReferee.appearanceData;
            
        }
        // それ以外はプリセットから
        else{
			string fileName = RefereeDataManager.inst.GetCostumeFileName (rid);
			// プリセットコスチュームの取得
			ad = PresetCostumeDataMan.inst.GetPresetRefereeData (fileName);
		}

        InitReferee_Costume (ad,pos);
}

	//外見データから呼びだすタイプ
	public void InitReferee_Costume(WrestlerAppearanceData ad , Vector2 pos){

		// Replaces the referee created in Awake with RefereeMan's current object, so later Draw,
		// SetPosition and Delete calls act on this one.
		referee = RefereeMan.inst.GetRefereeObj (); 

		// レフェリーの初期化
		referee.Init ( ad.costumeData[0] , ad.formSize );

		// 衣装と体形データの作成
		referee.FormRen.DestroySprite ();
		// The old sprites are destroyed first, then textures and sprites are rebuilt from the
		// first costume entry only.
		referee.FormRen.InitTexture (ad.costumeData [0], null);

		referee.FormRen.InitSprite ( false );
		// The stand pose is requested before UpdateRefereeAnm and UpdateForm, so the first drawn
		// frame already shows it.
		referee.ReqRefereeAnm ( BasicSkillEnum.Stand_Referee_Menu );

		referee.transform.parent = Obj_ParentReferee.transform;
		// Maps the 2D screen position onto the ground plane: pos.x goes to x, pos.y goes to z, and
		// height is 0.
		referee.PlPos = new Vector3 ( pos.x , 0, pos.y );
        
        referee.UpdateRefereeAnm ();
        referee.UpdateForm();
    }

	public void Draw(bool flg){
		// Overrides whatever position the Init call used, pinning the preview at (0.65, 0, 0.05)
		// before the whole layer is shown or hidden.
		SetPosition (0.65f, 0.05f);//プレビューのポジションを固定
		Obj_ParentReferee.SetActive (flg);
	}
    

    public void SetPosition(float x, float y)
    {
        referee.PlPos = new Vector3(x, 0f, y);
    }

    // キャラクターの更新
    private void Update_Referee()
	{
		if(!flg_view){
			return;
		}

		// Uses RefereeMan's current referee rather than the field, and waits until it has a shadow
		// before animating.
		Referee referee = RefereeMan.GetInst().GetRefereeObj();
        
		if(referee.Shadow == null){
			return;
		}

		// Sort keys are cleared before the form update and sorted after it, so ApplySortingOrder
		// uses only this frame's parts.
		PriorityManager.GetInst().ClearSortKeys();

		referee.UpdateForm ();

		referee.UpdateRefereeAnm();

		PriorityManager.GetInst().SortFormPartsLayer();

		referee.FormRen.ApplySortingOrder();
	}

    public void Delete()
    {
        if (referee != null)
        {

            // The shadow is destroyed and nulled before the sprites and object, and the parent
            // layer is destroyed even when no referee exists.
            if (referee.Shadow)
            {
                Destroy(referee.Shadow);
                referee.Shadow = null;
            }
            if(referee.FormRen != null) {
				referee.FormRen.DestroySprite ();
            }
			Destroy (referee.gameObject);

        }
		Destroy ( Obj_ParentReferee  );
    }

	// プレビュー上のキャラクターを動かす
	private void Update(){
        Update_Referee();
	}
}
