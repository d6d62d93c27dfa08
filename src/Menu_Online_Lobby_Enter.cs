/*
 * Clears two static scene-transition flags and, when a Fade instance exists, sets its alpha to 1
 * on Awake; LoadNext loads a scene asynchronously and holds back activation until loading is
 * ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;	
using System.Collections;

public class Menu_Online_Lobby_Enter : MonoBehaviour
{
	//シーン遷移が完了したかどうかのフラグ
	static bool IsSuccess = false;

	//次のシーンに行くかどうかのフラグ
	static bool IsNextLoadScene = false;

	public static void Reset()
	{
		Menu_Online_Lobby_Enter.IsSuccess = false;
		Menu_Online_Lobby_Enter.IsNextLoadScene = false;
	}

	void Awake()
	{
		Menu_Online_Lobby_Enter.Reset ();
		if(Fade.GetInst() != null)
			Fade.GetInst ().SetAlpha (1f);
	}


	void Update()
	{
	}

	IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;	
		// With allowSceneActivation false, Unity stops progress at 0.9, so this loop polls each
		// frame until that point before letting the scene switch.
		while(async.progress < 0.9f){
			yield return new WaitForSeconds(0);
		}
		async.allowSceneActivation = true;
		yield return async;
	}		
}
