using UnityEngine;
using UnityEngine.UI;

//肌表示色変更設定
public class Cos_SkinColorSetting : MonoBehaviour {
    //Text
    [SerializeField]
    private Text skinColorText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        SetText(Cos_Main.Context.skinColor);
    }

    /// <summary>
    /// テキストを設定する
    /// </summary>
    /// <param name="skinColor">現在の選択項目の列挙体</param>
    public void SetText(Cos_SkinColorChangeEnum skinColor)
    {
        // The enum value indexes the name table, so its entries must follow the enum order.
        skinColorText.text = Cos_CmnConst.SkinColorTypeName[(int)skinColor];    //肌表示色の項目名テキスト
    }
}
