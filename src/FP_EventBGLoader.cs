/*
 * Finds and loads event background images, each stored as its own asset bundle named ev_ plus the
 * background's enum value padded to four digits, so 12 becomes ev_0012. Names on ReplaceFileList
 * are read from StreamingAssets and all others from dlc_assets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class FP_EventBGLoader {

	// StreamingAssetsにあるファイルを読み込むかどうか
	static List<string> ReplaceFileList = new List<string>();
	/// <summary>
	/// Only the file-name part is compared, so any folder prefix in fname is ignored.
	/// </summary>
	public static bool IsReplace(string fname){
		string fileName = Path.GetFileName(fname);
		if(ReplaceFileList.IndexOf(fileName) >= 0){
			return true;
		}else{
			return false;
		}
	}

	public static string GetAssetBundleRoot(string fname){
		if (IsReplace (fname)){
			return  Application.streamingAssetsPath + "/";
		}else{
			return "dlc_assets/";
		}
	}

	/// <summary>
	/// Returns an empty string for None.
	/// </summary>
	public static string GetFileName(FP_EventBG bg) {
		if(bg == FP_EventBG.None) {
			return string.Empty;
		}

		// ファイル名を特定
		string folen = "ev_" + string.Format("{0:D4}", (int)bg);
		// ここからの相対パスを返す
		string path = GetAssetBundleRoot(folen) + "firepromoter/images/" + folen;
		return path;
	}

	public static Texture LoadEventImage(FP_EventBG bg) {
		if(bg == FP_EventBG.None) {
			// 引数なしなのでぬるぽが帰ってきても処理を続行
			return null;
		}

		// ファイル名を特定
		string folen = "ev_" + string.Format("{0:D4}", (int)bg);
		AssetBundle ab;

		if(IsReplace(folen) == true)
		{
			// AssetBundle読み込み
			ab = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/AssetBundles/StandaloneWindows/firepromoter/images/" + folen);
		}else{
			// AssetBundle読み込み
			ab = AssetBundle.LoadFromFile("dlc_assets/firepromoter/images/" + folen);
		}
		// The texture is looked up by the bundle's own name. Unloading the bundle with false keeps
		// that texture alive, so the caller owns the texture and must release it, as Set_Bg does
		// with Resources.UnloadAsset. Returns null when the bundle cannot be opened.
		if(ab != null) {
			Texture tex = ab.LoadAsset<Texture> (Path.GetFileName (folen));
			// 親AssetBundleをアンロード
			if(ab != null) {
				ab.Unload(false);
			}
			return tex;
		}

		// アセットバンドルそのものが取得できなかった
		return null;
	}
}
