/*
 * Maps numbers to picture names of the form FPM_picture plus two digits and loads the matching
 * texture from an asset bundle. When FP_EventBGLoader.IsReplace accepts the name, the bundle is
 * read from the StandaloneWindows folder under streaming assets. Otherwise it is read from
 * AssetBundlePath. The bundle is unloaded straight after the texture is read.
 */
using UnityEngine;
using System;
using System.IO;

public class FPM_PictureLoader {

	#region 定数.

	private const int cMAX_NUM = 30;

	public const string AssetBundlePath = "dlc_assets/firepromoter/images/";

	#endregion.

	/// <summary>
	/// Returns the name only for numbers below 30 and an empty string otherwise, e.g. 7 gives
	/// "FPM_picture07".
	/// </summary>
	public static string GetFileName(int no){
		string file = string.Empty;
		if(no < cMAX_NUM){
			string name = "FPM_picture" + (no.ToString("D2"));
			file = name;
		} 
		return file;
	}

	public static string GetRandomFileName(){
		// Range with int bounds excludes the maximum, so no runs from 1 to 30. The names run from
		// FPM_picture01 to FPM_picture30, while LoadPictureImage covers 00 to 29.
		int no = UnityEngine.Random.Range(0, cMAX_NUM) + 1;
		string name = "FPM_picture" + (no.ToString("D2"));
		return name;
	}

    public static Texture LoadPictureImage(int no)
    {
	    // Only 0 to 29 pass here, and GetFileName returns a name for all of them.
	    if (no < 0 || no > 29) return null;

		string file = GetFileName(no);

	    AssetBundle bundle;
	    if(FP_EventBGLoader.IsReplace(file))
	    {
			bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/AssetBundles/StandaloneWindows" + "/firepromoter/images/" + file);
	    }	    
	    else
	    {
			bundle = AssetBundle.LoadFromFile(AssetBundlePath + file);
		}
        if (bundle != null)
        {
            // The name has no directory part, so Path.GetFileName leaves it unchanged.
            var image = bundle.LoadAsset<Texture>(Path.GetFileName(file));
            if (bundle != null)
            {
                // Unload(false) releases the bundle but keeps assets already loaded from it, so
                // the returned texture stays usable.
                bundle.Unload(false);
            }
            return image;
        }
        // LoadFromFile returns null when the bundle cannot be read, so a missing file yields a
        // null texture.
        return null;
    }

     public static Texture LoadRandomPictureImage()
     {
		string file = GetRandomFileName();
	    AssetBundle bundle;
	    if(FP_EventBGLoader.IsReplace(file))
	    {
	      bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/AssetBundles/StandaloneWindows" + "/firepromoter/images/" + file);
	    }	    
	    else
	    {
	        bundle = AssetBundle.LoadFromFile(AssetBundlePath + file);
	    }
        // The loading steps repeat those in LoadPictureImage, applied to a randomly chosen name.
        if (bundle != null)
        {
            var image = bundle.LoadAsset<Texture>(Path.GetFileName(file));
            if (bundle != null)
            {
                bundle.Unload(false);
            }
            return image;
        }
        return null;
    }

    void OnDestroy()
    {
    }
}
