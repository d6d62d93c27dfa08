/*
    概要：   コスチュームデータに関するユーティリティ
*/
using UnityEngine;

/// <summary>
/// コスチュームモジュールのユーティリティクラス
/// </summary>
public class CostumeDataUtility {

    /// <summary>
    /// 立ち姿コスチューム情報を初期化する
    /// </summary>
    public static void InitAppearanceData(WrestlerAppearanceData ad) {
        // バージョン
        ad.ver = 0;
        // スタイル種別
        ad.stance = StanceEnum.Strong;
        // 体格種別
        ad.formSize = FormSizeEnum.S;
    }
    /// <summary>
    /// コスチュームデータを初期化する
    /// </summary>
    public static void InitCostumeData(CostumeData cd, bool isValid) {
        // New 9 by 16 arrays (parts by layers) replace any previous contents.
        cd.valid = isValid;
        cd.layerTex = new string[9, 16];      // レイヤーテクスチャ情報
        cd.color = new Color[9, 16];          // レイヤーカラー情報
        cd.highlightIntensity = new float[9, 16]; // ハイライト情報
        // The base-layer textures come from the first costume of a preset wrestler's appearance.
        WrestlerAppearanceData ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith);

        for (int i = 0; i < 9; i++) {
            for (int j = 0; j < 16; j++) {
                if (j == 0) {
                    // base レイヤーの初期状態
                    // テクスチャ
                    string id = ad.costumeData[0].layerTex[i, (int)Cos_PartsLayerEnum.Base];
                    cd.layerTex[i, j] = id;
                    // カラー
                    cd.color[i, j] = Color.white;
                    // 強制表示テクスチャがあるかどうか
                    CostumePartsInfo info = PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)i, id);
                    // あれば初期化
                    for (int k = 0, l = info.GetForceDispTexNum(); k < l; ++k) {
                        // This advances the outer j, so the forced textures fill the layers after
                        // the base. With two of them, layers 1 and 2 are filled and the outer loop
                        // resumes at j = 3. Their highlight stays at the 0 the new array starts
                        // with.
                        j++;
                        cd.layerTex[i, j] = info.forcedDispTexID[k];
                        cd.color[i, j] = cd.color[i, j - 1];
                    }
                }
                else {
                    // それ以外のレイヤーの初期状態
                    // テクスチャ
                    cd.layerTex[i, j] = null;
                    // カラー
                    cd.color[i, j] = Color.white;
                }
                // ハイライト
                cd.highlightIntensity[i, j] = 0.0f;
            }
        }
        // パーツごとの拡大率
        cd.partsScale = new float[9];
        // Every part starts at scale 1.0, that is 100%.
        for (int i = 0; i < 9; i++) {
            cd.partsScale[i] = 1.0f;
        }
    }

    /// <summary>
    /// Writes into arrays that already exist, so cd must have been set up first, for example by
    /// InitCostumeData. Stored contrast indices become alphas, so index 2 becomes 0.50.
    /// </summary>
    public static void Set(CostumeData cd, Cos_Parameter parameter, Cos_GlobalContext.Cos_PartsInfo parts) {
        for (int i = 0; i < 9; i++) {
            for (int j = 0; j < 16; j++) {
                cd.layerTex[i, j] = parts.layerTex[i, j];
                cd.color[i, j] = parts.color[i, j];
                cd.highlightIntensity[i, j] = Cos_CmnConst.ContrastAlpha[parts.contrast[i, j]];
            }
        }
        // The existing partsScale array is handed to the parameter object rather than replaced.
        parameter.GetPartsScale(cd.partsScale);
    }
}
