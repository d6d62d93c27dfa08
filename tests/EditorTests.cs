using System;
using System.IO;
using PaintTool;
using PaintTool.Paint;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Xunit;

[Collection("SaveData")]
public class EditorTests : IDisposable
{
	readonly string m_Dir;
	readonly string m_DataPath = Application.dataPath;
	readonly string m_PersistentDataPath = Application.persistentDataPath;
	readonly List<string> m_Exceptions = new List<string>();

	public EditorTests()
	{
		m_Dir = Path.Combine(Path.GetTempPath(), "EditorTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_Dir);
	}

	// The data folder that ships with the game (data/ beside tests/).
	static string DataFolder()
	{
		DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
		while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "data", "Resources")))
		{
			dir = dir.Parent;
		}
		return Path.Combine(dir.FullName, "data");
	}

	public void Dispose()
	{
		Application.dataPath = m_DataPath;
		Application.persistentDataPath = m_PersistentDataPath;
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
	}

	// The paint tool's save: the canvas is drawn on, encoded into the work data and written to a
	// .bin file, then read back and decoded as Pnt_PaintToolGlobal.ApplyCanvas does.
	[Fact]
	public void PaintedLineSurvivesWorkDataSaveAndLoad()
	{
		Texture2D canvas = new Texture2D(64, 48);
		Pnt_PaintUtil.Fill(canvas, Color.clear);
		// A 3 pixel line across the canvas, 10 pixels below its top edge (the tool draws in top-left
		// coordinates).
		Pnt_PaintUtil.DrawLine(canvas, 4, 10, 40, 10, 3, Color.red);
		int row = Pnt_PaintUtil.ConvertCoordinateY(10, canvas.height);

		Pnt_WorkData work = new Pnt_WorkData();
		work.textureName = "line";
		work.textureWidth = canvas.width;
		work.textureHeight = canvas.height;
		work.textureFormat = canvas.format;
		work.textureData = canvas.EncodeToPNG();
		work.textureDataSize = work.textureData.Length;
		string path = Path.Combine(m_Dir, "line" + Pnt_PaintToolConst.WorkDataExtension);
		Pnt_PaintToolIO.SaveWorkData(path, work);

		Pnt_WorkData loaded = new Pnt_WorkData();
		Pnt_PaintToolIO.LoadWorkData(path, loaded);
		Texture2D back = new Texture2D(loaded.textureWidth, loaded.textureHeight, loaded.textureFormat, false);
		back.LoadImage(loaded.textureData);

		Assert.Equal(64, back.width);
		Assert.Equal(48, back.height);
		Assert.Equal(Color.red, back.GetPixel(20, row));
		Assert.Equal(Color.red, back.GetPixel(40, row));
		Assert.Equal(0f, back.GetPixel(50, row).a);
		Assert.Equal(0f, back.GetPixel(20, row + 5).a);
		Assert.Equal(canvas.GetPixels(), back.GetPixels());
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + "\n" + stackTrace);
	}

	// Presses a key for one frame, then lets the screen run.
	static void Press(KeyCode key, int frames = 30)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(frames);
	}

	// The objects an edit menu scene holds that its screens look up by name.
	static void BuildMenuScene<T>() where T : Component
	{
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
			"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText")).name = "UI_Root";
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root_Dialog", "UI_DialogCamera: Camera")).name = "UI_Root_Dialog";
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		GameObject manager = new GameObject("Scene_Manager");
		manager.SetActive(false);
		manager.AddComponent<Menu_ResourceManager>();
		manager.AddComponent<T>();
		manager.SetActive(true);
	}

	// Scene_WrestlerEditMenu.
	static void BuildEditScene()
	{
		BuildMenuScene<EditMenu_SceneManager>();
		BuildWrestlerDisplay();
		FrameLoop.Run(60);
	}

	// The scene objects a menu's wrestler display (CreateWrestlerDisp, WrestlerDraw_Dialog) draws
	// through.
	internal static void BuildWrestlerDisplay()
	{
		PlayerMan pm = new GameObject("PlayerMan").AddComponent<PlayerMan>();
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		pm.prefab_Weapon = PrefabPlaceholder.Create("Weapon", ": Weapon, SpriteRenderer", ": Weapon.sprRen = ");
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
	}

	// The workshop's uGUI menus: the cursor moved to a button and submit pressed on it, as the
	// EventSystem's input module sends them.
	static void Submit(string path)
	{
		GameObject button = GameObject.Find(path);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(button);
		FrameLoop.Run(10);
		UnityEngine.EventSystems.ExecuteEvents.Execute<UnityEngine.EventSystems.ISubmitHandler>(button, new UnityEngine.EventSystems.BaseEventData(UnityEngine.EventSystems.EventSystem.current), (h, d) => h.OnSubmit(d));
		FrameLoop.Run(30);
	}

	// Runs frames until the scene named next is active.
	static void RunTo(string next)
	{
		for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != next; i++) FrameLoop.Step();
		Assert.Equal(next, SceneManager.GetActiveScene().name);
		FrameLoop.Step();
	}

	// Wrestler edit, as a user goes: "Load" with nothing saved says so; "Create Wrestler" opens
	// Dialog_Create on a new wrestler made from the preset John Smith, who keeps his own values
	// when the new one is renamed; the saved wrestler is loaded again, renamed and overwritten
	// through Dialog_Create, and a new SaveData reads that back from savedata.dat.
	[Fact]
	public void NewWrestlerIsMadeAndOverwrittenThroughTheEditScreens()
	{
		Application.logMessageReceived += OnLog;
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			SaveData.inst.SetLanguage(Language.EN);
			string johnSmith = PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith).name1;

			SceneManager.LoadScene("Scene_CreateMenu");
			FrameLoop.Step();
			BuildMenuScene<CreateMenu_SceneManager>();
			FrameLoop.Run(60);
			Press(KeyCode.DownArrow);
			Press(KeyCode.Z);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal("No wrestler data.", GameObject.Find("Dialog_Ok(Clone)/BasePlane/Label").GetComponent<UILabel>().text);
			Press(KeyCode.Z, 90);
			Assert.Null(GameObject.Find("Dialog_Ok(Clone)"));
			Press(KeyCode.UpArrow);
			Press(KeyCode.Z);
			RunTo("Scene_WrestlerEditMenu");
			BuildEditScene();
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			// The new wrestler starts from John Smith; renaming it (as the profile dialog writes
			// Dialog_Create.wparam) leaves the preset as it was.
			Assert.StartsWith(johnSmith, GameObject.Find("Dialog_Create(Clone)/BasePlane/WrestlerParam/BasePlane/Plane_CharacterInfo/Wrestler_Name").GetComponent<UILabel>().text);
			Dialog_Create.wparam.name1 = "Marisol";
			Assert.Equal("Marisol", CreateMenu_SceneManager.edit_data.wrestlerParam.name1);
			Assert.Equal(johnSmith, PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith).name1);

			// Saved through WrestlerSave's "NEW SAVE"; the transfer list that follows is cancelled
			// (the wrestler stays retired) and Dialog_Create saves and goes back to the create menu.
			// Loaded as the create menu's load list loads it, Dialog_Create offers "Overwrite";
			// renamed again and overwritten, the save holds the new name.
			Press(KeyCode.Z);
			Press(KeyCode.Z);
			Press(KeyCode.X, 90);
			RunTo("Scene_CreateMenu");
			WrestlerID wid = CreateMenu_SceneManager.editWrestlerID;
			CreateMenu_SceneManager.Init_LoadWrestler(SaveData.inst.GetEditWrestlerIdx(wid));
			SceneManager.LoadScene("Scene_WrestlerEditMenu");
			FrameLoop.Step();
			BuildEditScene();
			Assert.Equal("Overwrite", GameObject.Find("Dialog_Create(Clone)/BasePlane/Button0/Label").GetComponent<UILabel>().text);
			Dialog_Create.wparam.name1 = "Marisol2";
			Press(KeyCode.Z);
			Press(KeyCode.LeftArrow);
			Press(KeyCode.Z, 90);
			RunTo("Scene_CreateMenu");
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			UnityEngine.Object.DestroyImmediate(SaveData.inst);
			SaveData reloaded = new GameObject("SaveData").AddComponent<SaveData>();
			Assert.Equal("Marisol2", reloaded.GetEditWrestlerData(wid).wrestlerParam.name1);
			Assert.Equal(johnSmith, PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith).name1);
		}
		finally
		{
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}

	// "Load Edit Wrestler" when the only saved wrestler is a workshop install: the load list opens
	// empty, and confirming it closes it as a cancel, back to the create menu.
	[Fact]
	public void ConfirmOnAnEmptyLoadListClosesIt()
	{
		Application.logMessageReceived += OnLog;
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			SaveData.inst.AddEditWrestlerData(SaveData.inst.CreateEditWrestler_Sample(), true);
			SaveData.inst.subscribeItemInfoData.Add(new SubscribeItemInfo(1, "", 0, Workshop_Item.Wrestler, 0, 0, "", ""));
			SceneManager.LoadScene("Scene_CreateMenu");
			FrameLoop.Step();
			BuildMenuScene<CreateMenu_SceneManager>();
			BuildWrestlerDisplay();
			FrameLoop.Run(60);
			Press(KeyCode.DownArrow);
			Press(KeyCode.Z);
			Assert.NotNull(GameObject.Find("Dialog_SaveLoad(Clone)"));
			Press(KeyCode.Z);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Null(GameObject.Find("Dialog_SaveLoad(Clone)"));
			Assert.Equal("Scene_CreateMenu", SceneManager.GetActiveScene().name);
		}
		finally
		{
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}

	static void WaitCallResult(SteamWorkshop_UGC ugc)
	{
		for (int i = 0; i < 200 && ugc.IsWaitCallResult(); i++) FrameLoop.Step();
		Assert.False(ugc.IsWaitCallResult());
	}

	// Menu_Title's download of the subscribed items.
	static void DownloadSubscribedItems(SteamWorkshop_UGC ugc)
	{
		ugc.StartCoroutine(ugc.DownloadSubscribedItems(true));
		FrameLoop.Step();
		WaitCallResult(ugc);
	}

	// Workshop: an edit wrestler is published as Menu_Workshop_Wrestler_PublishMain.UploadItem
	// does it (item file, CreateItem, StartItemUpdate -> Set* -> Submit) on the Steamworks
	// stand-in; once subscribed, each title download installs it once, with its record; the
	// uninstall screen (Menu_Workshop_UninstallMain), past the second confirmation that a belt
	// holder gets, unsubscribes it and removes the wrestler and the record.
	[Fact]
	public void PublishedWrestlerInstallsOnceAndUninstalls()
	{
		Application.logMessageReceived += OnLog;
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			Application.temporaryCachePath = Path.Combine(m_Dir, "Temp");
			Directory.CreateDirectory(Application.temporaryCachePath);
			SaveData save = SaveData.inst;
			EditWrestlerData wrestler = save.CreateEditWrestler_Sample();
			wrestler.wrestlerParam.name1 = "Workshop";
			save.AddEditWrestlerData(wrestler, true);
			int itemId = save.editWrestlerData.Count - 1;

			GameObject scene = new GameObject("Scene_Workshop_PublishWrestler");
			Menu_Workshop_ItemFileManager files = scene.AddComponent<Menu_Workshop_ItemFileManager>();
			SteamWorkshop_UGC ugc = scene.AddComponent<SteamWorkshop_UGC>();
			ugc.onInstallItem = SubscribeItemManager.GetInst().InstallItem;
			Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.Wrestler, itemId);
			files.CreateFile(info);
			ugc.CreateItem();
			WaitCallResult(ugc);
			ulong published = ugc.GetCreateItemResult().m_nPublishedFileId.m_PublishedFileId;
			ugc.StartItemUpdate(published);
			Assert.True(ugc.SetItemTitle("Workshop"));
			Assert.True(ugc.SetItemContent(files.GetFilePath()));
			ugc.SubmitItemUpdate(string.Empty);
			WaitCallResult(ugc);
			Assert.Equal(Steamworks.EResult.k_EResultOK, ugc.GetSumitItemUpdateResult().m_eResult);

			Steamworks.SteamUGC.SubscribeItem(new Steamworks.PublishedFileId_t(published));
			FrameLoop.Step();
			DownloadSubscribedItems(ugc);
			DownloadSubscribedItems(ugc);
			Assert.Equal(itemId + 2, save.editWrestlerData.Count);
			Assert.Equal("Workshop", save.editWrestlerData[itemId + 1].wrestlerParam.name1);
			SubscribeItemInfo record = Assert.Single(save.subscribeItemInfoData);
			Assert.Equal(published, record.GetPublishFileId());
			Assert.Equal(Workshop_Item.Wrestler, record.GetItemType());
			Assert.Equal(itemId + 1, record.GetItemId());

			// The uninstall screen, in English, on the installed wrestler made a belt's champion:
			// "Wrestler", the installed wrestler, "Uninstall", then "Uninstall" again on the dialog
			// that lists the belt.
			save.SetLanguage(Language.EN);
			TitleMatch_Data belt = new TitleMatch_Data();
			belt.titleName = "Workshop Belt";
			belt.wrestlerID[0] = save.editWrestlerData[itemId + 1].editWrestlerID;
			save.titleMatch_Data.Add(belt);
			SceneManager.LoadScene("Scene_Workshop_Uninstall");
			FrameLoop.Step();
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
				"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText")).name = "UI_Root";
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root_Dialog", "UI_DialogCamera: Camera")).name = "UI_Root_Dialog";
			new GameObject("Canvas").AddComponent<Canvas>();
			new GameObject("Canvas3D").AddComponent<Canvas>();
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
			BuildWrestlerDisplay();
			new GameObject("RefereeMan").AddComponent<RefereeMan>().Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
			GameObject manager = new GameObject("Scene_Manager");
			manager.SetActive(false);
			manager.AddComponent<Menu_ResourceManager>();
			manager.AddComponent<SteamWorkshop_UGC>();
			manager.AddComponent<Menu_Workshop_UninstallMain>();
			manager.SetActive(true);
			FrameLoop.Run(60);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Submit("Canvas/UninstallMenu(Clone)/Wrestler");
			Press(KeyCode.Z);
			Submit("Canvas/Dialog_UninstallDecide(Clone)/Btn_Uninstall");
			// The installed wrestler holds a belt, so a second confirmation follows, its message in English.
			Assert.Matches("^[ -~\n]+$", GameObject.Find("Canvas/Dialog_UninstallRedecide(Clone)/Message").GetComponent<UnityEngine.UI.Text>().text);
			Submit("Canvas/Dialog_UninstallRedecide(Clone)/Btn_Uninstall");
			FrameLoop.Run(600);
			Assert.Equal(itemId + 1, save.editWrestlerData.Count);
			Assert.Empty(save.subscribeItemInfoData);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}

	// Workshop: the main menu opens on the booted game with its scene's objects; "Publish Item"
	// then "Wrestler" lead to the wrestler publish screen, which lists the edit wrestler; its
	// description input keeps as many characters as fit its byte limit.
	[Fact]
	public void WorkshopMenuLeadsToTheWrestlerPublishScreenListingTheEditWrestler()
	{
		Application.logMessageReceived += OnLog;
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			SaveData.inst.SetLanguage(Language.EN);
			EditWrestlerData wrestler = SaveData.inst.CreateEditWrestler_Sample();
			wrestler.wrestlerParam.name1 = "Listed";
			SaveData.inst.AddEditWrestlerData(wrestler, true);
			SceneManager.LoadScene("Scene_Workshop_Main");
			FrameLoop.Step();
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera/Obj_Title: UISprite", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
				"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText")).name = "UI_Root";
			new GameObject("Canvas").AddComponent<Canvas>();
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
			new GameObject("Scene_Manager").AddComponent<Menu_Workshop_Main>();
			FrameLoop.Run(60);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal("View Workshop", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
			Submit("Canvas/Menu(Clone)/Publish Item");
			Submit("Canvas/SelectItemCategory(Clone)/Wrestler");
			RunTo("Scene_Workshop_PublishWrestler");
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));

			// The publish scene lists the edit wrestlers that may be published.
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
				"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText")).name = "UI_Root";
			new GameObject("Canvas").AddComponent<Canvas>();
			new GameObject("Canvas3D").AddComponent<Canvas>();
			BuildWrestlerDisplay();
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
			GameObject manager = new GameObject("Scene_Manager");
			manager.SetActive(false);
			manager.AddComponent<Menu_ResourceManager>();
			manager.AddComponent<Menu_Workshop_ThumbnailManager>();
			manager.AddComponent<Menu_Workshop_ItemFileManager>();
			manager.AddComponent<SteamWorkshop_UGC>();
			manager.AddComponent<Menu_Workshop_Wrestler_PublishMain>();
			manager.SetActive(true);
			FrameLoop.Run(60);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal("Listed Smith", GameObject.Find("Canvas/Dialog_PublishItemListWindow(Clone)/Item0/Name").GetComponent<UnityEngine.UI.Text>().text);

			// The wrestler's publish information, its description: 3000 three-byte characters
			// (9000 UTF-8 bytes) are cut to the 2666 that fit the description's 8000 bytes.
			Press(KeyCode.Z);
			Submit("Canvas/Dialog_InputPublishInfo(Clone)/Btn_Description");
			TMPro.TMP_InputField description = GameObject.Find("Canvas/Dialog_InputProDescription(Clone)/Input/TextMeshPro - InputField").GetComponent<TMPro.TMP_InputField>();
			description.text = new string('\u3042', 3000);
			FrameLoop.Run(10);
			Assert.Equal(new string('\u3042', 2666), description.text);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
		}
		finally
		{
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}

	// The paint tool's start menu (Pnt_StartMenu): its scene's menus and windows, as the character
	// craft opens it from the main menu; "Blank" and a part type lead to the paint scene.
	[Fact]
	public void PaintStartMenuOpensAndABlankPartLeadsToThePaintScene()
	{
		Application.logMessageReceived += OnLog;
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			Pnt_PaintToolGlobal.GetInst().craftType = CraftTypeEnum.CharaCraft;
			SceneManager.LoadScene("Pnt_StartMenu");
			FrameLoop.Step();
			string[] fileList = { "FileListWindow: PaintTool.StartMenu.Pnt_FileListWindow", "FileListWindow/Cursor: RectTransform",
				"FileListWindow/Scrollbar: Scrollbar", "FileListWindow/ScrollUp: Image", "FileListWindow/ScrollDown: Image",
				"FileListWindow/Item: PaintTool.StartMenu.Pnt_FileListItem", "FileListWindow/Item/Name: Text", "FileListWindow/Item/Slash: Text", "FileListWindow/Item/Date: Text" };
			List<string> chara = new List<string>(fileList);
			chara.AddRange(new[] { ": PaintTool.StartMenu.Pnt_CharaCraftMenu", "MenuWindow: PaintTool.StartMenu.Pnt_CharaCraftMenuWindow", "MenuWindow/Cursor: PaintTool.StartMenu.Pnt_MenuCursor",
				"MenuWindow/Items/LoadWorkData: Image, PaintTool.StartMenu.Pnt_MainMenuItem", "MenuWindow/Items/LoadPreset: Image, PaintTool.StartMenu.Pnt_MainMenuItem",
				"MenuWindow/Items/LoadWrestler: Image, PaintTool.StartMenu.Pnt_MainMenuItem", "MenuWindow/Items/LoadExternalImage: Image, PaintTool.StartMenu.Pnt_MainMenuItem",
				"MenuWindow/Items/Blank: Image, PaintTool.StartMenu.Pnt_MainMenuItem",
				"PresetPartsWindow: PaintTool.StartMenu.Pnt_SelectPresetPartsWindow", "PresetPartsWindow/Scroll View: ScrollRect", "PresetPartsWindow/Scroll View/Viewport/Content: RectTransform",
				"PresetPartsWindow/Scroll View/Viewport/Content/Cursor: RectTransform", "PresetPartsWindow/Scroll View/Viewport/Content/Item: RectTransform, GridLayoutGroup",
				"PresetPartsWindow/Scroll View: ScrollRect.m_Content = PresetPartsWindow/Scroll View/Viewport/Content",
				"WrestlerWindow: PaintTool.StartMenu.Pnt_SelectWrestlerWindow", "WrestlerWindow/Profile/Form", "WrestlerWindow/Country/Text: Text", "WrestlerWindow/Country/LB", "WrestlerWindow/Country/RB",
				"WrestlerWindow/WrestlerList/List: GridLayoutGroup", "WrestlerWindow/WrestlerList/List/0: Image", "WrestlerWindow/Scrollbar: Scrollbar" });
			foreach (string t in new[] { "Name", "Nickname", "Class", "Sex", "BirthPlace", "Birthday", "HeightWeight", "KillerTechnique/Name", "FavoriteTechnique/Name_0",
				"FavoriteTechnique/Name_1", "FavoriteTechnique/Name_2", "FavoriteTechnique/Name_3" })
				chara.Add("WrestlerWindow/Profile/" + t + ": Text");
			foreach (string w in new[] { "SelectPartsTypeWindow", "SelectPartsTypeWindowWithWrestler" })
			{
				chara.Add(w + ": PaintTool.StartMenu.Pnt_SelectPartsTypeWindow");
				chara.Add(w + "/Cursor: RectTransform");
				foreach (string part in new[] { "Face", "Chest", "Body", "UpperArm", "ForeArm", "Shin", "Thigh", "Hand", "Foot" })
					chara.Add(w + "/Items/" + part + ": RectTransform");
			}
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("CharaCraftMenu", chara.ToArray())).name = "CharaCraftMenu";
			List<string> signboard = new List<string>(fileList);
			signboard.AddRange(new[] { ": PaintTool.StartMenu.Pnt_SignboardCraftMenu", "MenuWindow: PaintTool.StartMenu.Pnt_SignboardCraftMenuWindow", "MenuWindow/Cursor: PaintTool.StartMenu.Pnt_MenuCursor",
				"MenuWindow/Items/LoadWorkData: Image, PaintTool.StartMenu.Pnt_MainMenuItem", "MenuWindow/Items/LoadExternalImage: Image, PaintTool.StartMenu.Pnt_MainMenuItem",
				"MenuWindow/Items/Blank: Image, PaintTool.StartMenu.Pnt_MainMenuItem" });
			UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("SignboardCraftMenu", signboard.ToArray())).name = "SignboardCraftMenu";
			new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
			new GameObject("StartMenuMain").AddComponent<PaintTool.StartMenu.Pnt_StartMenuMain>();
			FrameLoop.Run(90);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Null(GameObject.Find("SignboardCraftMenu"));
			for (int i = 0; i < 4; i++) Press(KeyCode.DownArrow, 5);
			Press(KeyCode.Z);
			Press(KeyCode.Z);
			RunTo("Pnt_Paint");
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal(PartsTypeEnum.Face, Pnt_PaintToolGlobal.GetInst().workData.partsType);
			Assert.Equal(532, Pnt_PaintToolGlobal.GetInst().workData.textureWidth);
		}
		finally
		{
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}

	// The belt craft's uGUI menus: the pointer moves onto a control (it becomes the selected one)
	// and submits it, as the EventSystem's input module sends it.
	static void PointAndSubmit(GameObject button)
	{
		UnityEngine.EventSystems.EventSystem ev = UnityEngine.EventSystems.EventSystem.current;
		ev.SetSelectedGameObject(button);
		foreach (Component c in button.GetComponents<Component>())
		{
			if (c is Behaviour && !((Behaviour)c).isActiveAndEnabled) continue;
			if (c is UnityEngine.EventSystems.ISubmitHandler) ((UnityEngine.EventSystems.ISubmitHandler)c).OnSubmit(new UnityEngine.EventSystems.BaseEventData(ev));
		}
		FrameLoop.Run(30);
	}

	// The input module's part in a right click over empty space: the press over no object clears
	// the selection in the frame of the click (Blt_Main puts it back on the next frame).
	class RightClickOnEmptySpace : MonoBehaviour
	{
		void Update()
		{
			if (Input.GetMouseButtonDown(1)) UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		}
	}

	// Belt craft (Blt_Main) with two edit belts, the league's title on the second: the first is
	// loaded from "Load"; a right click on empty space (nothing selected) ends the config as its
	// Enter does; "Delete" and "Yes" remove it, and the league's title moves to the
	// second belt's new number.
	[Fact]
	public void DeletedBeltRenumbersTheLeaguesTitleAndRightClickOnEmptySpaceEndsTheConfig()
	{
		Application.logMessageReceived += OnLog;
		try
		{
			FrameLoop.Reset();
			GameStart.Boot(m_Dir);
			FrameLoop.Run(300);
			new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
			int first = SaveData.inst.titleMatch_Data.Count;
			foreach (string name in new[] { "First Title", "League Title" })
				SaveData.inst.AddEditBeltData(new TitleMatch_Data { presetBeltID = PresetBeltID.Edit, titleName = name });
			LeagueController.OpenLeague_Data.Belt_No_League = first + 1;

			new GameObject("Canvas");
			new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
			GameObject scene = new GameObject("Blt_Main");
			scene.AddComponent<Blt_Belt>();
			scene.AddComponent<Blt_BeltTexManager>();
			scene.AddComponent<Blt_Main>();
			scene.AddComponent<RightClickOnEmptySpace>();
			FrameLoop.Run(60);
			PointAndSubmit(GameObject.Find("Canvas/MainMenu(Clone)/DataLoad"));
			PointAndSubmit(GameObject.Find("Canvas/FileListWindow(Clone)/List/Viewport/Content/0/Button"));
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));

			Input.SetMouseButton(1, true);
			FrameLoop.Step();
			Input.SetMouseButton(1, false);
			FrameLoop.Run(30);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal("Edit", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);

			PointAndSubmit(GameObject.Find("Canvas/SubMenu(Clone)/Delete"));
			PointAndSubmit(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.Find("Yes").gameObject);
			Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
			Assert.Equal("League Title", SaveData.inst.titleMatch_Data[first].titleName);
			Assert.Equal(first, LeagueController.OpenLeague_Data.Belt_No_League);
		}
		finally
		{
			LeagueController.OpenLeague_Data.Belt_No_League = -1;
			Application.logMessageReceived -= OnLog;
			FrameLoop.Reset();
		}
	}
}
