/*
 * In story mode, adds a title image to three story menu scenes. When the save data names a main
 * background, it also attaches a textured wall to the menu background object. Start runs as a
 * coroutine so it can wait for that object to exist, and OnDestroy destroys whatever the component
 * created.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestBg : MonoBehaviour
{
	private void Awake()
	{
		this.m_new_sub_bg = null;
		this.m_obj_title = null;
	}

	private IEnumerator Start()
	{
		if (GlobalParam.IsStoryMode())
		{
			switch (SceneManager.GetActiveScene().name)
			{
			case "Scene_StoryMainMenu":
			case "Scene_StoryTraining":
			case "Scene_StorySave":
			{
				string text = "Interface/Common/title_18";
				this.m_obj_title = SUT.CreateObj("Interface/Story/image/p_scp_title_ngui", (string)null);
				// The training scene gets its own title image; the other two scenes share the
				// default one.
				if (SceneManager.GetActiveScene().name == "Scene_StoryTraining")
				{
					text = "Interface/Common/title_19";
				}
				SUT.SetTexture(this.m_obj_title, text, false);
				GameObject uiCamera = GameObject.Find("UI_Camera");
				// Without a UI camera, the title stays unparented at its prefab position.
				if (null != uiCamera)
				{
					this.m_obj_title.transform.parent = uiCamera.transform;
					this.m_obj_title.transform.localPosition = StoryScpWork.TITLE_POS;
					this.m_obj_title.transform.localScale = Vector3.one;
				}
				break;
			}
			}
			if (SaveData.story_data.m_main_bg != 0)
			{
				// Polls once per frame until Menu_CtrlBG has an object, because CreateSubBg
				// parents the wall to it.
				while (null == Menu_CtrlBG.GetObject())
				{
					yield return null;
				}
				this.CreateSubBg();
			}
		}
		yield break;
	}

	private void OnDestroy()
	{
		if (null != this.m_new_sub_bg)
		{
			UnityEngine.Object.Destroy(this.m_new_sub_bg);
			this.m_new_sub_bg = null;
		}
		if (null != this.m_obj_title)
		{
			UnityEngine.Object.Destroy(this.m_obj_title);
			this.m_obj_title = null;
		}
	}

	/// <summary>
	/// Creates the wall only once, then loads the texture named by the background number in two
	/// digits, so 3 gives scp_main_bg03. The previous texture is unloaded when it differs.
	/// </summary>
	private void CreateSubBg()
	{
		if (null == this.m_new_sub_bg)
		{
			this.m_new_sub_bg = SUT.CreateObj("FPW_MenuBG_Bar/Prefabs/BG_wall2", (string)null);
			this.m_new_sub_bg.transform.parent = Menu_CtrlBG.GetObject().transform;
			this.m_new_sub_bg.transform.localPosition = new Vector3(0f, 0f, 6.22f);
			this.m_new_sub_bg.SetActive(true);
		}
		int main_bg = SaveData.story_data.m_main_bg;
		if (main_bg != 0)
		{
			Renderer component = this.m_new_sub_bg.GetComponent<Renderer>();
			if (null != component && null != component.material)
			{
				Material material = component.material;
				Texture texture = Resources.Load<Texture>("Interface/Story/image/scp_main_bg" + string.Format("{0:D2}", main_bg));
				if (null != material.mainTexture && material.mainTexture != texture)
				{
					Resources.UnloadAsset(material.mainTexture);
				}
				material.mainTexture = texture;
			}
		}
	}

	private GameObject m_new_sub_bg;

	private GameObject m_obj_title;
}
