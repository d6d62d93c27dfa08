/*
 * Runs the title scene as a per-frame state machine in Update, keyed on the Seq field. On a first
 * visit it checks save data, plays the maker logo, downloads workshop items when online, installs
 * DLC and builds texture caches before showing the title loop. Returning visits go straight to the
 * title loop. Awake caches and hides the scene objects. The Start coroutine keeps the component
 * disabled until the downloading dialog and BGM are ready. The download and cache coroutines
 * report back through state that Update polls each frame, and the loop ends by loading the main
 * menu or a demo match.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu_Title : MonoBehaviour
{
	/// <summary>
	/// GameObject.Find only returns active objects, so each reference is cached here before its
	/// object is deactivated. Later states reactivate them through these fields. The fade colour is
	/// opaque black, so nothing shows until a FadeIn runs.
	/// </summary>
	void Awake()
	{
		this.language = (int)SaveData.inst.optionSettings.language;
		Fade.GetInst().SetFadeColor(new Color(0f, 0f, 0f, 1f));
		this.ngui = Menu_ResourceManager.Get_Ngui();
		Cursor.visible = true;
		Menu_SoundManager.StopBGM();
		this.Obj_Button = GameObject.Find("Obj_StartButton");
		this.Obj_Button.SetActive(false);
		Ngui_Lib.change_color_alpha(this.Obj_Button, 0f);
		this.Obj_MainCamera = GameObject.Find("MainCamera");
		this.Obj_MainCamera.SetActive(false);
		this.Obj_MovieTexture = GameObject.Find("UI_Camera/MovieTexture");
		this.Obj_MovieTexture.SetActive(false);
		this.script_Obj_MovieTexture = this.Obj_MovieTexture.GetComponent<Movie_Texture>();
		this.Obj_Version = GameObject.Find("UI_Camera/Obj_Version");
		UILabel component = this.Obj_Version.GetComponent<UILabel>();
		component.text = CmnConst.GetVersionString();
		this.Obj_DialogOK = GameObject.Find("UI_Camera/Dialog_Ok");
		this.dialogOK = this.Obj_DialogOK.GetComponent<StaticDialog_OK>();
		this.Obj_DialogOK.SetActive(false);
		this.Obj_CacheAbortMessage = GameObject.Find("Canvas/CacheAbortMessage");
		GameObject gameObject = this.Obj_CacheAbortMessage.transform.Find("Text").gameObject;
		this.text_CacheAbortMessage = gameObject.GetComponent<Text>();
		// The language enum is cast to int to index the per-language string arrays. The same
		// pattern is used for every dialog message below.
		this.text_CacheAbortMessage.text = StringData.TextureCache_AbortOperation[(int)SaveData.inst.optionSettings.language];
		this.Obj_CacheAbortMessage.SetActive(false);
		this.Seq = Menu_Title.SeqEnum.StartBranch;
	}
	
	/// <summary>
	/// Disabling the component stops Update, and so the whole sequence, until assets and BGM are
	/// ready. The downloading dialog must be instantiated first, because its ProgressUpdate is
	/// wired to the workshop component below.
	/// </summary>
	private IEnumerator Start()
	{
		base.enabled = false;
		yield return base.StartCoroutine(this.LoadAsyncAsset("Interface/Workshop/Prefabs/Dialog_Downloading", delegate(object asset)
		{
			Transform transform = GameObject.Find("Canvas").transform;
			m_Downloading = UnityEngine.Object.Instantiate<GameObject>(asset as GameObject, transform, false).GetComponent<Menu_Workshop_Downloading>();
			m_Downloading.SetActive(false);
		}));
		yield return Menu_SoundManager.CoChange_BGM_Progress(MenuBGM.TITLE, true, false);
		// When offline, m_SteamWorkshop stays null and m_IsDownload stays false, so the download
		// states are never entered.
		if (Network.Network_OnlineCheck())
		{
			m_SteamWorkshop = base.gameObject.AddComponent<SteamWorkshop_UGC>();
			m_SteamWorkshop.onInstallItem = SubscribeItemManager.GetInst().InstallItem;
			m_SteamWorkshop.onInstallItemProgress = m_Downloading.ProgressUpdate;
			m_IsDownload = true;
		}
		Camera cam = GameObject.Find("UI_Camera").GetComponent<Camera>();
		Menu_MouseInput.Set_Camera(cam);
		Fade.GetInst().FadeIn(60, 0);
		base.enabled = true;
		yield break;
	}
	
	/// <summary>
	/// Polls the request once per frame until it finishes, then hands the loaded asset to the
	/// callback if one was given.
	/// </summary>
	private IEnumerator LoadAsyncAsset(string path, Action<object> callback)
	{
		ResourceRequest resReq = Resources.LoadAsync(path);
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
	
	/// <summary>
	/// Alpha is a phase in seconds, mapped through a sine to an opacity from 0 to 1 with a
	/// two-second period. For example, Alpha 0 gives sin(-π/2)=-1 and opacity 0, Alpha 0.5 gives
	/// 0.5, and Alpha 1 gives 1. Once flg_StopAnim is set, the opacity is still applied but the
	/// phase no longer advances.
	/// </summary>
	private void Update_ButtonAnimation()
	{
		float num = this.Alpha;
		num = ((float)Math.Sin(3.1415926535897931 * (num - 0.5f)) + 1f) / 2f;
		Ngui_Lib.change_color_alpha(this.Obj_Button, num);
		if (this.flg_StopAnim)
		{
			return;
		}
		this.Alpha += Time.deltaTime * 1f;
	}
	
	/// <summary>
	/// Any keyboard or mouse key, or either of the two shoulder-2 pad actions, counts as a press.
	/// The select sound plays and the button switches to its pressed texture.
	/// </summary>
	private bool UserInput()
	{
		if (Input.anyKeyDown || GamePadMan.GetButton(PadPort.Any, ButtonAct.LShoulder2) || GamePadMan.GetButton(PadPort.Any, ButtonAct.RShoulder2))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			this.ngui.changeTexture(this.Obj_Button, "start_button_on");
			return true;
		}
		return false;
	}
	
	private void Set_MovieTextureAlpha(float alpha)
	{
	}
	
	/// <summary>
	/// While the exit-confirmation dialog is up, the sequence is paused and only the dialog is
	/// polled.
	/// </summary>
	private void Update()
	{
		if (this.flg_Dialog_Select)
		{
			this.Check_Dialog_Select();
		}
		else
		{
			switch (this.Seq)
			{
			case Menu_Title.SeqEnum.StartBranch:
				// The flag is false on the first visit, so the save checks and logo run. After the
				// scene has been left once, the flag skips straight to the title screen.
				if (!GlobalParam.flg_Disp_MakerLogo)
				{
					this.Seq = Menu_Title.SeqEnum.CheckSaveData_CheckVer;
				}
				else
				{
					this.Seq = Menu_Title.SeqEnum.TitleScreen_Start;
					this.Obj_Button.SetActive(true);
				}
				break;
			// An unrecognised save version shows a dialog. The next state quits the application
			// once it closes.
			case Menu_Title.SeqEnum.CheckSaveData_CheckVer:
				if (SaveData.inst.IsUnkownSaveDataVersion())
				{
					Fade.GetInst().FadeIn(10, 0);
					this.dialogOK.Open(StringData.SaveDataCheck_IllegalVersion[(int)SaveData.inst.optionSettings.language]);
					this.Seq = Menu_Title.SeqEnum.CheckSaveData_IllegalWarning;
				}
				else
				{
					this.Seq = Menu_Title.SeqEnum.CheckSaveData_CheckUpdate;
				}
				break;
			case Menu_Title.SeqEnum.CheckSaveData_IllegalWarning:
				if (!this.dialogOK.flg_Active)
				{
					Application.Quit();
					this.Seq = Menu_Title.SeqEnum.Quit;
				}
				break;
			// If the save data needs converting, the user is told first, and the converted data is
			// saved after the dialog closes.
			case Menu_Title.SeqEnum.CheckSaveData_CheckUpdate:
				if (SaveData.inst.CheckUpdateSaveData())
				{
					Fade.GetInst().FadeIn(10, 0);
					this.dialogOK.Open(StringData.SaveDataCheck_Convert[(int)SaveData.inst.optionSettings.language]);
					this.Seq = Menu_Title.SeqEnum.CheckSaveData_UpdateWarning;
				}
				else
				{
					this.Seq = Menu_Title.SeqEnum.FPSaveDataList_CheckLoaded;
				}
				break;
			case Menu_Title.SeqEnum.CheckSaveData_UpdateWarning:
				if (!this.dialogOK.flg_Active)
				{
					SaveData.inst.Save();
					this.Seq = Menu_Title.SeqEnum.FPSaveDataList_CheckLoaded;
				}
				break;
			// A failed save-list load only warns. Either way the sequence continues to the logo.
			case Menu_Title.SeqEnum.FPSaveDataList_CheckLoaded:
				if (FP_SaveFileListManager.inst.GetResult() == FP_SaveFileListManager.LoadResult.Failed)
				{
					Fade.GetInst().FadeIn(10, 0);
					this.dialogOK.Open(FP_StringData.FP_LoadSaveDataList_FailedToLoad[this.language]);
					this.Seq = Menu_Title.SeqEnum.FPSaveDataList_FailedWarning;
				}
				else
				{
					this.Seq = Menu_Title.SeqEnum.MakerLogo_Start;
				}
				break;
			case Menu_Title.SeqEnum.FPSaveDataList_FailedWarning:
				if (!this.dialogOK.flg_Active)
				{
					this.Seq = Menu_Title.SeqEnum.MakerLogo_Start;
				}
				break;
			// The movie starts only after delay, 0.1 s from its initial value, has counted down.
			// Logo_Time is reset at the same moment.
			case Menu_Title.SeqEnum.MakerLogo_Start:
				if (this.script_Obj_MovieTexture != null)
				{
					this.Obj_MovieTexture.SetActive(true);
					this.delay -= Time.deltaTime;
					if (this.delay <= 0f)
					{
						this.script_Obj_MovieTexture.Play();
						Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.TITLE_LOGO, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
						this.Logo_Time = 0f;
						this.Seq = Menu_Title.SeqEnum.MakerLogo_WaitFadeIn;
					}
				}
				break;
			case Menu_Title.SeqEnum.MakerLogo_WaitFadeIn:
				if (Fade.GetInst().IsFadeFinish())
				{
					this.Seq = Menu_Title.SeqEnum.MakerLogo_WaitMovie;
				}
				break;
			// Logo_Time only accumulates in this state. After 4.5 s the screen fades out and the
			// title screen is set up.
			case Menu_Title.SeqEnum.MakerLogo_WaitMovie:
				this.Logo_Time += Time.deltaTime;
				if (this.Logo_Time > 4.5f)
				{
					Fade.GetInst().FadeOut(1, -1);
					this.Seq = Menu_Title.SeqEnum.TitleScreen_Start;
				}
				break;
			// The start button is shown here only when no download is pending. Otherwise the
			// download and cache states reveal it once they finish.
			case Menu_Title.SeqEnum.TitleScreen_Start:
				this.Obj_MainCamera.SetActive(true);
				this.Obj_MovieTexture.SetActive(false);
				if (!m_IsDownload)
				{
					this.Obj_Button.SetActive(true);
				}
				Fade.GetInst().FadeIn(30, 0);
				this.Seq = Menu_Title.SeqEnum.TitleScreen_PlaybackMovie;
				break;
			case Menu_Title.SeqEnum.TitleScreen_PlaybackMovie:
				this.Seq = Menu_Title.SeqEnum.TitleScreen_WaitFadeIn;
				break;
			// The title BGM starts only after the fade-in completes. A first visit then goes to
			// the workshop download, or straight to the cache check when offline.
			case Menu_Title.SeqEnum.TitleScreen_WaitFadeIn:
				if (Fade.GetInst().IsFadeFinish())
				{
					Menu_SoundManager.Change_BGM_Progress(MenuBGM.TITLE, false, false);
					Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
					if (!GlobalParam.flg_Disp_MakerLogo)
					{
						if (m_IsDownload)
						{
							this.Seq = Menu_Title.SeqEnum.DownloadSubscribedItems_Start;
						}
						else
						{
							this.Seq = Menu_Title.SeqEnum.CreateTextureCache_Check;
						}
					}
					else
					{
						this.Seq = Menu_Title.SeqEnum.TitleScreen_Loop;
					}
				}
				break;
			// The download coroutine runs alongside Update, and the Wait state polls the workshop
			// component until no call result is pending.
			case Menu_Title.SeqEnum.DownloadSubscribedItems_Start:
				base.StartCoroutine(m_SteamWorkshop.DownloadSubscribedItems(true));
                m_Downloading.SetTitleText("Downloading...");
				this.Seq = Menu_Title.SeqEnum.DownloadSubscribedItems_Wait;
				break;
			case Menu_Title.SeqEnum.DownloadSubscribedItems_Wait:
				// After downloading, item cleanup runs and m_IsDownload is cleared before DLC
				// installation and the cache step.
				if (!m_SteamWorkshop.IsWaitCallResult())
				{
					SubscribeItemManager.DeleteUnsubscribedItem();
					SubscribeItemManager.ModifyInvalidEditItem();
					this.m_IsDownload = false;
					Seq = Menu_Title.SeqEnum.InstallDlcContents;
				}
				break;
			case Menu_Title.SeqEnum.InstallDlcContents:
				DLC.DLCManager.Update();
				Seq = Menu_Title.SeqEnum.CreateTextureCache_Check;
				break;
			// Waits while a save is running, because this state saves again after checking the
			// cache IDs. With caching turned off, cache files are deleted and the button is
			// revealed directly.
			case Menu_Title.SeqEnum.CreateTextureCache_Check:
				if (SaveData.IsSaving())
				{
					break;
				}
				WrestlerTexCache.CheckAllCacheID();
				SaveData.GetInst().Save();
				Debug.Log("CreateTextureCache_Check:" + SaveData.inst.optionSettings.useTextureCache);
				if (SaveData.inst.optionSettings.useTextureCache)
				{
					this.Seq = Menu_Title.SeqEnum.CreateTextureCache_Start;
				}
				else
				{
					WrestlerTexCache.DeleteAllCahceFiles();
					this.m_Downloading.SetActive(false);
					this.Obj_Button.SetActive(true);
					// Resetting Alpha and applying it at once makes the button start fully
					// transparent, rather than at whatever opacity it last had.
					this.Alpha = 0f;
					this.Update_ButtonAnimation();
					this.Seq = Menu_Title.SeqEnum.TitleScreen_Loop;
				}
				break;
			case Menu_Title.SeqEnum.CreateTextureCache_Start:
				base.StartCoroutine(this.MakeTextureCache_AllEditWrestler_Async());
                m_Downloading.SetTitleText("Preparing Wrestler Data...");
				this.Seq = Menu_Title.SeqEnum.CreateTextureCache_Wait;
				break;
			// createCacheResult is written by the cache coroutine. Failed and Aborted both show a
			// dialog and wait in CreateTextureCache_Failed before revealing the button.
			case Menu_Title.SeqEnum.CreateTextureCache_Wait:
				if (this.createCacheResult != Menu_Title.CreateCacheResult.NotCompleted)
				{
					this.m_Downloading.SetActive(false);
					if (this.createCacheResult == Menu_Title.CreateCacheResult.Failed)
					{
						this.dialogOK.Open(StringData.TextureCache_FailedToCreate[(int)SaveData.inst.optionSettings.language]);
						Seq = Menu_Title.SeqEnum.CreateTextureCache_Failed;
					}
					else if (this.createCacheResult == Menu_Title.CreateCacheResult.Aborted)
					{
						this.dialogOK.Open(StringData.TextureCache_AbortedToCreate[(int)SaveData.inst.optionSettings.language]);
						Seq = Menu_Title.SeqEnum.CreateTextureCache_Failed;
					}
					else
					{
						this.Obj_Button.SetActive(true);
						this.Alpha = 0f;
						this.Update_ButtonAnimation();
						this.Seq = Menu_Title.SeqEnum.TitleScreen_Loop;
					}
				}
				break;
			case Menu_Title.SeqEnum.CreateTextureCache_Failed:
				if (!this.dialogOK.flg_Active)
				{
					this.Obj_Button.SetActive(true);
					this.Alpha = 0f;
					this.Update_ButtonAnimation();
					this.Seq = Menu_Title.SeqEnum.TitleScreen_Loop;
				}
				break;
			// A press freezes the button at full opacity (Alpha 1) and fades out. Otherwise the
			// idle timer runs, and once the demo flag is set the screen also fades out.
			case Menu_Title.SeqEnum.TitleScreen_Loop:
				this.Update_ButtonAnimation();
				if (this.UserInput())
				{
					this.Alpha = 1f;
					this.flg_StopAnim = true;
					this.Update_ButtonAnimation();
					Fade.GetInst().FadeOut(30, -1);
					this.Seq = Menu_Title.SeqEnum.TitleScreen_WaitFadeOut;
				}
				else
				{
					this.Check_Demo();
					if (this.flg_DemoStart)
					{
						Fade.GetInst().FadeOut(30, -1);
						this.Seq = Menu_Title.SeqEnum.TitleScreen_WaitFadeOut;
					}
				}
				break;
			// Setting the flag here makes the next title visit skip the checks and logo. The fade
			// must finish before the next scene is requested.
			case Menu_Title.SeqEnum.TitleScreen_WaitFadeOut:
				if (Fade.GetInst().IsFadeFinish())
				{
					GlobalParam.flg_Disp_MakerLogo = true;
					if (this.flg_DemoStart)
					{
						this.Set_MatchDemo();
					}
					else
					{
						StartCoroutine("LoadNext", "Scene_MainMenu");
						this.flg_Exit = true;
					}
					this.Seq = Menu_Title.SeqEnum.Quit;
				}
				break;
			// Terminal state: nothing more happens in this scene.
			case Menu_Title.SeqEnum.Quit:
				break;
			}
			if (this.flg_Exit)
			{
			}
		}
	}
	
	private void OnDestroy()
	{
	}
	
	/// <summary>
	/// With activation disallowed, the load progress stops at 0.9. The loop waits for that point,
	/// then allows activation and waits for the scene switch to complete.
	/// </summary>
	private IEnumerator LoadNext(string _scene_name)
	{
		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0f);
		}
		async.allowSceneActivation = true;
		yield return async;
		yield break;
	}
	
	/// <summary>
	/// DemoTimer only grows while the title loop sees no input. Past 30 seconds of idling, the demo
	/// flag is set and the loop fades out.
	/// </summary>
	private void Check_Demo()
	{
		this.DemoTimer += Time.deltaTime;
		if (this.DemoTimer > 30f)
		{
			this.flg_DemoStart = true;
		}
	}
	
	/// <summary>
	/// Clears wrestler resources, sets the before, keep and next scene names to the title scene,
	/// configures the demo match, and starts loading the match scene.
	/// </summary>
	private void Set_MatchDemo()
	{
		GlobalParam.Erase_WrestlerResource();
		GlobalParam.befor_scene = "Scene_Title";
		GlobalParam.keep_scene = "Scene_Title";
		GlobalParam.next_scene = "Scene_Title";
		GlobalParam.flg_CallDebugMenu = false;
		GlobalParam.Setting_Match_Demo();
		this.ProgressMessage_Start();
	}
	
	/// <summary>
	/// Instantiates the exit-confirmation prefab and sets flg_Dialog_Select, which makes Update
	/// poll Check_Dialog_Select instead of running the sequence.
	/// </summary>
	private void Wakeup_Dialog_Select()
	{
		int num = (int)SaveData.GetLanguage();
		this.Obj_Dialog_Select = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Interface/Prefab/Dialog_Select", typeof(GameObject)));
		this.script_Dialog_Select = this.Obj_Dialog_Select.GetComponent<Dialog_Select>();
		this.script_Dialog_Select.Set_Label("Do you want to exit the application?");
		this.script_Dialog_Select.Set_ButtonLabel(StringData.Decide[num], StringData.Cancel[num]);
		this.flg_Dialog_Select = true;
	}
	
	/// <summary>
	/// Returns true while the dialog is open. On confirm the application quits. On cancel the
	/// dialog object is destroyed and the flag cleared, so the sequence resumes on the next frame.
	/// </summary>
	private bool Check_Dialog_Select()
	{
		if (!this.flg_Dialog_Select)
		{
			return false;
		}
		if (this.script_Dialog_Select.flg_Active)
		{
			return true;
		}
		if (this.script_Dialog_Select.GetResult())
		{
			Application.Quit();
			return false;
		}
		UnityEngine.Object.Destroy(this.Obj_Dialog_Select);
		this.Obj_Dialog_Select = null;
		this.script_Dialog_Select = null;
		this.flg_Dialog_Select = false;
		return false;
	}

    /// <summary>
    /// Waits one second after the BGM stops, then loads the match scene with the same hold-at-0.9
    /// activation pattern as LoadNext.
    /// </summary>
    IEnumerator ProgressMessage_Active()
    {
        yield return new WaitForSeconds(1f);
        this._async = SceneManager.LoadSceneAsync("Match");
        this._async.allowSceneActivation = false;
        while (this._async.progress < 0.9f)
        {
            yield return 0;
        }
        this._async.allowSceneActivation = true;
        yield return this._async;
    }

    void ProgressMessage_Start()
    {
        Menu_SoundManager.StopBGM();
        StartCoroutine("ProgressMessage_Active");
    }

	/// <summary>
	/// Builds caches for every wrestler: presets first, then edit wrestlers. Example: 3 presets and
	/// 2 edits give wnum 5; i 0 to 2 are presets, and i 3 and 4 map to editWrestlerData[0] and [1].
	/// The abort message is visible for the run and hidden on every exit path. createCacheResult
	/// tells Update how it ended.
	/// </summary>
	private IEnumerator MakeTextureCache_AllEditWrestler_Async()
	{
		uint wnum = (uint)(SaveData.inst.editWrestlerData.Count + SaveData.inst.presetWrestlerNum);
		this.Obj_CacheAbortMessage.SetActive(true);
		this.createCacheResult = CreateCacheResult.NotCompleted;
		// Progress 0 is reported before the loop, each later index at the start of its iteration,
		// and wnum/wnum after the loop.
		m_Downloading.ProgressUpdate(0u, wnum);
		for (int i = 0; i < wnum; i++)
		{
			if (i > 0)
			{
                m_Downloading.ProgressUpdate((uint)i, wnum);
			}
			if (i < SaveData.inst.presetWrestlerNum)
			{
				WrestlerID wid = PresetWrestlerDataMan.inst.presetWrestlerList[i].id;
				ChacheMakeResult res = WrestlerTexCache.MakeCache(wid, 0);
				if (res == ChacheMakeResult.Failed)
				{
					this.createCacheResult = Menu_Title.CreateCacheResult.Failed;
					this.Obj_CacheAbortMessage.SetActive(false);
					yield break;
				}
				// A NotChanged result yields one frame.
				if (res == ChacheMakeResult.NotChanged)
				{
					yield return null;
				}
			}
			else
			{
				EditWrestlerData ed = SaveData.inst.editWrestlerData[i - SaveData.inst.presetWrestlerNum];
				WrestlerID editWrestlerID = ed.editWrestlerID;
				ChacheMakeResult chacheMakeResult = WrestlerTexCache.MakeTextureCache_EditWrestler(editWrestlerID, false);
				if (chacheMakeResult == ChacheMakeResult.Failed)
				{
					this.createCacheResult = Menu_Title.CreateCacheResult.Failed;
					this.Obj_CacheAbortMessage.SetActive(false);
					yield break;
				}
				if (chacheMakeResult == ChacheMakeResult.NotChanged)
				{
					yield return null;
				}
			}
			// Cancel is checked after each wrestler, so an abort takes effect between items, never
			// in the middle of one.
			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.Cancel))
			{
				this.createCacheResult = Menu_Title.CreateCacheResult.Aborted;
				this.Obj_CacheAbortMessage.SetActive(false);
				yield break;
			}
			// Besides the per-item yields, a frame is yielded after every 100 processed items so
			// the progress display can update.
			this.MakeCacheSkipCnt++;
			if (this.MakeCacheSkipCnt >= 100)
			{
				yield return null;
				this.MakeCacheSkipCnt = 0;
			}
		}
        m_Downloading.ProgressUpdate(wnum, wnum);
		this.createCacheResult = CreateCacheResult.Successed;
		this.Obj_CacheAbortMessage.SetActive(false);
		yield break;
	}
	
	/// <summary>
	/// Helper used to swap the start button's texture when it is pressed.
	/// </summary>
	private Ngui_Lib ngui;

	private bool flg_Exit;
	
	private float Logo_Time;
	
	private GameObject Obj_Button;
	
	public GameObject Obj_MovieTexture;
	
	public GameObject Obj_MainCamera;
	
	private GameObject Obj_DialogOK;
	
	private StaticDialog_OK dialogOK;
	
	private GameObject Obj_CacheAbortMessage;
	
	private Text text_CacheAbortMessage;
	
	private Movie_Texture script_Obj_MovieTexture;
	
	public GameObject Obj_Version;
	
	/// <summary>
	/// Current step of the state machine, read and advanced only in Update.
	/// </summary>
	private Menu_Title.SeqEnum Seq;
	
	/// <summary>
	/// Written by the cache coroutine and polled by Update. Its default, NotCompleted, keeps
	/// CreateTextureCache_Wait waiting until the coroutine sets a final value.
	/// </summary>
	private Menu_Title.CreateCacheResult createCacheResult;
	
	/// <summary>
	/// True only when the online check passed in Start, and cleared once subscribed items have been
	/// downloaded.
	/// </summary>
	private bool m_IsDownload;
	
	private SteamWorkshop_UGC m_SteamWorkshop;
	
	private Menu_Workshop_ItemFileManager m_ItemFileManager;
	
	/// <summary>
	/// Progress dialog created in Start from the loaded prefab. The download and cache steps report
	/// into it.
	/// </summary>
	private Menu_Workshop_Downloading m_Downloading;
	
	private const float DEMO_TIME = 30f;

	/// <summary>
	/// Seconds of idle time in the title loop, compared against 30 in Check_Demo.
	/// </summary>
	private float DemoTimer;

	private bool flg_DemoStart;
	
	private int MakeCacheSkipCnt;
	
	private int language;

	/// <summary>
	/// Animation phase for the start button, advanced by deltaTime in Update_ButtonAnimation.
	/// </summary>
	private float Alpha;

	private bool flg_StopAnim;
	
	private GameObject Obj_Dialog_Select;
	
	private Dialog_Select script_Dialog_Select;
	
	private bool flg_Dialog_Select;
	
    private AsyncOperation _async;

    /// <summary>
    /// Seconds the logo step waits after showing the movie texture before playing it.
    /// </summary>
    private float delay = 0.1f;
	
	/// <summary>
	/// The declaration order does not follow the run order; every transition is an explicit
	/// assignment in Update.
	/// </summary>
	private enum SeqEnum
	{
		StartBranch,
		CheckSaveData_CheckVer,
		CheckSaveData_IllegalWarning,
		CheckSaveData_CheckUpdate,
		CheckSaveData_UpdateWarning,
		FPSaveDataList_CheckLoaded,
		FPSaveDataList_FailedWarning,
		MakerLogo_Start,
		MakerLogo_WaitFadeIn,
		MakerLogo_WaitMovie,
		TitleScreen_Start,
		TitleScreen_PlaybackMovie,
		TitleScreen_WaitFadeIn,
		TitleScreen_Loop,
		TitleScreen_WaitFadeOut,
		CreateTextureCache_Check,
		CreateTextureCache_Start,
		CreateTextureCache_Wait,
		CreateTextureCache_Failed,
		DownloadSubscribedItems_Start,
		DownloadSubscribedItems_Wait,
		InstallDlcContents,
		Quit
	}
	
	/// <summary>
	/// Final outcome of the cache coroutine. NotCompleted means it is still running or has not
	/// started.
	/// </summary>
	private enum CreateCacheResult
	{
		NotCompleted,
		Successed,
		Failed,
		Aborted
	}
}
