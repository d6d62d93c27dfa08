/*
 * Builds the edit menu screen. Awake fetches the shared Ngui_Lib, then the Start coroutine waits
 * for the dialog prefab to load, adds a title sprite and a dialog copy under the centre transform,
 * fades in, and re-enables the component.
 */
using System;
using System.Collections;
using UnityEngine;

public class EditMenu_SceneManager : MonoBehaviour
{
	private Ngui_Lib ngui;

	private GameObject Obj_Title;

	private GameObject Obj_SubTitle;

	private GameObject prefab_DialogCreate;

	private void Awake()
	{
		this.ngui = Menu_ResourceManager.Get_Ngui();
	}

	private IEnumerator Start()
	{
		// Stays disabled while assets load and is re-enabled only after the title and dialog
		// exist.
		base.enabled = false;
		Vector3 pos = Vector3.zero;
		Ngui_Lib.POS ParentPos = Ngui_Lib.POS.CC;
		// Start waits here so that prefab_DialogCreate is set by the callback before Instantiate
		// uses it.
		yield return base.StartCoroutine(this.LoadAsyncAsset("Interface/Prefab/Dialog_Create", delegate(object asset)
		{
			this.prefab_DialogCreate = (asset as GameObject);
		}));
		pos.x = -230f;
		pos.y = 310f;
		this.Obj_Title = new GameObject();
		this.ngui.create_sprite(this.Obj_Title, "Obj_Title", "title_04", pos, 1, ParentPos);
		UISprite sprite = this.Obj_Title.GetComponent<UISprite>();
		UIWidget sp_widget = sprite.GetComponent<UIWidget>();
		sp_widget.width = 480;
		sp_widget.height = 64;
		Transform transform_cc = this.ngui.GetTransform_CC();
		this.Obj_SubTitle = UnityEngine.Object.Instantiate<GameObject>(this.prefab_DialogCreate);
		this.Obj_SubTitle.transform.parent = transform_cc;
		this.Obj_SubTitle.transform.localScale = Vector3.one;
		// In story mode this fade-in is skipped.
		if (!GlobalParam.IsStoryMode())
		{
			Fade.GetInst().FadeIn(10, 10);
		}
		base.enabled = true;
		yield break;
	}

	private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
		// Checks once per frame until loading finishes.
		while (!resReq.isDone)
		{
			yield return 0;
		}
		if (callback != null)
		{
			callback(resReq.asset);
		}
		yield break;
	}

	private void Update()
	{
	}
}
