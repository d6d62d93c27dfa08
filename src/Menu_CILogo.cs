/*
 * Loads the title scene as soon as this component runs. The first Update disables the component
 * and starts a coroutine that loads Scene_Title asynchronously, holding activation until progress
 * reaches 0.9, then calling an optional callback and activating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class Menu_CILogo : MonoBehaviour
{
	[Space(1)] [Header("UI Elements")]
	public Image videoImage;

	void Start() {
		enabled = true;
	}

	void Update() {
		enabled = false;
		StartCoroutine(LoadNext("Scene_Title"));
	}
	private IEnumerator LoadNext(string _scene_name, System.Action<string> onLoad = null)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		if (async != null)
		{
			async.allowSceneActivation = false;
			while (async.progress < 0.90f)
			{
				yield return new WaitForSeconds(0.0f);
			}
			if (onLoad != null)
			{
				onLoad(_scene_name);
			}
			async.allowSceneActivation = true;
			yield return async;
		}
	}
}
