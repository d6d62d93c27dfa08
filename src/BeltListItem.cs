/*
 * Drives one entry of a belt list. Awake looks up the five named child objects with their widgets
 * and labels; if any child is missing, the entry is treated as a plain non-title item.
 * UpdateButtonImage swaps the on/off textures and colors when focus changes. UpdateBeltImage shows
 * either an edited belt, built from base and plate textures with tint colors, or a numbered preset
 * image. SetText fills the four text labels. SetBeltButtonColor only stores the unfocused tint,
 * which takes effect at the next focus update.
 */
using UnityEngine;

/// <summary>
/// ベルトリスト選択肢用コントローラー
/// </summary>
public class BeltListItem : MonoBehaviour {

	/// <summary>
	/// Child object names in the same order as Item, so slot i in Awake is filled from
	/// ObjNameList[i].
	/// </summary>
	private static readonly string[] ObjNameList = {
		"Obj_TitleName",
		"Obj_BeltData",
		"Obj_Style",
		"Obj_MatchFormat",
		"Obj_WrestlerName",
	};

	/// <summary>
	/// Index 0 is the unfocused texture and index 1 the focused one; used for the title cell, and
	/// for the whole button in non-title mode.
	/// </summary>
	private static readonly string[] BtnTexName1 = {
		"button_012_off",
		"button_012_on",
	};

	/// <summary>
	/// Same off/on pair, used for the four cells after the title.
	/// </summary>
	private static readonly string[] BtnTexName2 = {
		"button_012_rect_off",
		"button_012_rect_on",
	};

	private enum Item{
		TitleName,
		BeltImage,
		Class,
		MatchType,
		TitleHolder,
		/// <summary>
		/// Num is the slot count (5) and sizes the three arrays below.
		/// </summary>
		Num,
	}

    /// <summary>
    /// Set when any named child is missing; then only the root texture is changed and the belt
    /// objects are never looked up.
    /// </summary>
    private bool isNonTitleMatch;

    private GameObject objBelt_EditBase;	//ベルトのベース
    private GameObject objBelt_EditPlate;	//ベルトのプレート部分
    private GameObject objBelt_EditBase_HL;	//ベルトのベース　ハイライト
    private GameObject objBelt_EditPlate_HL;	//ベルトのプレート部分　ハイライト
    private GameObject objBelt_Preset;		//プリセットベルト（プレイ時用）

	private GameObject[] objList = new GameObject[(int)Item.Num]; 
	private UIWidget[] widgetList = new UIWidget[(int)Item.Num];
	private UILabel[] labelList = new UILabel[(int)Item.Num];
	/// <summary>
	/// Unfocused tint stored by SetBeltButtonColor; white until it is called.
	/// </summary>
	private Color color = Color.white;

    void Awake()
    {
        isNonTitleMatch = false;

        for (int i = 0; i < (int)Item.Num; i++)
        {
            Transform t = transform.Find(ObjNameList[i]);
            if (t != null)
            {
                objList[i] = t.gameObject;
                widgetList[i] = objList[i].GetComponent<UIWidget>();
                // The belt image cell has no Label child, so its labelList slot stays null, which
                // UpdateBeltButtonColor checks before use.
                if (i != (int)Item.BeltImage)
                    labelList[i] = (objList[i].transform.Find("Label")).gameObject.GetComponent<UILabel>();
            }
            else
            {
                // Stops at the first missing child, so slots after it stay null; this is why
                // UpdateBeltButtonColor returns early in this mode.
                isNonTitleMatch = true;
                break;
            }
        }

        //ベルトサーチid
        if (!isNonTitleMatch)
        {
            //prefabから取得
            Transform trans = objList[(int)Item.BeltImage].transform;
            // Find results are dereferenced directly, so the prefab must contain these children
            // under the belt image cell.
            objBelt_EditBase = trans.Find("Obj_Belt_Base").gameObject;
            objBelt_EditPlate = trans.Find("Obj_Belt_Plate").gameObject;
            objBelt_Preset = trans.Find("Obj_PresetBelt").gameObject;
            //ハイライト
            objBelt_EditBase_HL = objBelt_EditBase.transform.Find("Obj_Belt_Base_Highrlight").gameObject;
            objBelt_EditPlate_HL = objBelt_EditPlate.transform.Find("Obj_Belt_Plate_Highrlight").gameObject;
        }
    }

	/// <summary>
	/// ベルトボタンの色を設定する
	/// </summary>
	/// <param name="col">ボタンの色</param>
	public void SetBeltButtonColor(Color col)
	{
		color = col;
	}

	/// <summary>
	/// ベルトボタンの色を変更する
	/// </summary>
	/// <param name="on">ユーザーフォーカスONフラグ</param>
	private void UpdateBeltButtonColor(bool on)
	{
        if (isNonTitleMatch)
            return;
    
		// A focused entry shows its cell widgets untinted white; otherwise the stored tint is
		// used.
		Color col = color;
		if (on)
			col = Color.white;

		for(int i=0;i<(int)Item.Num;i++)
		{
			widgetList[i].color = col;

			if( labelList[i] != null )
			{
				// Labels take the stored tint in both states, while the widgets switch to white on
				// focus.
				labelList[i].color = color;
			}
		}
	}

    /// <summary>
    /// ボタンのフォーカス状態によって表示画像を更新する
    /// </summary>
    /// <param name="on">ユーザーフォーカスONフラグ</param>
    public void UpdateButtonImage(bool on)
    {
        // Index into BtnTexName1/BtnTexName2: 0 when unfocused, 1 when focused.
        int index = 0;
        if (on)
            index = 1;

        UpdateBeltButtonColor(on);

        //タイトル名が表示されていない時は全てタイトルの色と同じにする
        if (isNonTitleMatch)
        {
            Ngui_Lib.ChangeTexture(gameObject, BtnTexName1[index]);
            return;
        }

        Ngui_Lib.ChangeTexture(objList[(int)Item.TitleName], BtnTexName1[index]);
        Ngui_Lib.ChangeTexture(objList[(int)Item.BeltImage], BtnTexName2[index]);
        Ngui_Lib.ChangeTexture(objList[(int)Item.Class], BtnTexName2[index]);
        Ngui_Lib.ChangeTexture(objList[(int)Item.MatchType], BtnTexName2[index]);
        Ngui_Lib.ChangeTexture(objList[(int)Item.TitleHolder], BtnTexName2[index]);
    }

    /// <summary>
    /// ベルトID（組合せ）から対応するベルト画像を表示する
    /// </summary>
    /// <param name="bd">ベルトデータ</param>
    public void UpdateBeltImage(TitleMatch_Data bd)
    {
        // Edit belts are composed from separate base and plate sprites; any other ID is shown as a
        // single preset image.
        if (bd.presetBeltID == PresetBeltID.Edit)
        {
        objBelt_EditBase.SetActive(true);
        objBelt_EditPlate.SetActive(true);
        objBelt_Preset.SetActive(false);

        //システムベルト
        Ngui_Lib.ChangeTexture(objBelt_EditBase, "Belt_0" + bd.baseType);
        objBelt_EditBase.GetComponent<UIWidget>().color = bd.baseColor;
        Ngui_Lib.ChangeTexture(objBelt_EditPlate, "BeltPlate_0" + bd.plateType);
        objBelt_EditPlate.GetComponent<UIWidget>().color = bd.plateColor;
        Ngui_Lib.ChangeTexture(objBelt_EditBase_HL, "Hi_Belt_0" + bd.baseType);
        Ngui_Lib.ChangeTexture(objBelt_EditPlate_HL, "Hi_BeltPlate_0" + bd.plateType);

        }
        else
        {
            objBelt_EditBase.SetActive(false);
            objBelt_EditPlate.SetActive(false);
		objBelt_Preset.SetActive(true);

            //プリセット
            string bd_img = "PresetBelt_" + string.Format("{0:D3}", (int)bd.presetBeltID);
            Ngui_Lib.ChangeTexture(objBelt_Preset, bd_img);
        }
    }

    /// <summary>
    /// テキスト情報登録用
    /// </summary>
    public void SetText(string belt_name, string cls, string match_type, string champ)
    {
        // BeltImage has no label, so only four of the five slots receive text.
        labelList[(int)Item.TitleName].text = belt_name;
        labelList[(int)Item.Class].text = cls;
        labelList[(int)Item.MatchType].text = match_type;
        labelList[(int)Item.TitleHolder].text = champ;
    }
}
