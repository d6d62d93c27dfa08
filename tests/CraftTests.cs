using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PaintTool;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The craft jobs: costume files, edit referees, rings and belts, move files, workshop publishing.
public class CraftTests : IDisposable
{
	readonly string m_Dir;
	readonly List<string> m_Exceptions = new List<string>();

	public CraftTests()
	{
		Application.logMessageReceived += OnLog;
		FrameLoop.Reset();
		m_Dir = Path.Combine(Path.GetTempPath(), "CraftTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(m_Dir);
		Application.dataPath = DataFolder();
		Application.persistentDataPath = m_Dir;
		Application.temporaryCachePath = Path.Combine(m_Dir, "Temp");
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) m_Exceptions.Add(condition + stackTrace);
	}

	// Nothing the game ran along the way threw.
	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		FrameLoop.Reset();
		try { Directory.Delete(m_Dir, true); } catch (IOException) { }
		Assert.True(m_Exceptions.Count == 0, string.Join("\n", m_Exceptions));
	}

	// The booted game (GameStart.Boot: the shipped data and the resident managers) in the test's folder.
	void BootGame()
	{
		GameStart.Boot(m_Dir);
		FrameLoop.Run(300);
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
	}

	// The editors' guide character (UI_Root/Guide in their scenes).
	static void Guide()
	{
		GameObject root = GameObject.Find("UI_Root") ?? new GameObject("UI_Root");
		GameObject guide = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer",
			"TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText"));
		guide.name = "Guide";
		guide.transform.SetParent(root.transform);
	}

	// Presses a key for one frame, then lets the screen run.
	static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(30);
	}

	// The UGUI editors' input module: submit (or cancel) goes to the selected control, as the scene's
	// EventSystem module sends it on the confirm (cancel) key; then the frames run.
	// The pointer moves onto a control (it becomes the selected one) and, if asked, submits it.
	static void Point(string path, bool submit)
	{
		EventSystem.current.SetSelectedGameObject(GameObject.Find(path));
		if (submit) Send(true);
	}

	static void Send(bool submit)
	{
		EventSystem ev = EventSystem.current;
		foreach (Component c in ev.currentSelectedGameObject.GetComponents<Component>())
		{
			if (c is Behaviour && !((Behaviour)c).isActiveAndEnabled) continue;
			if (submit && c is ISubmitHandler) ((ISubmitHandler)c).OnSubmit(new BaseEventData(ev));
			if (!submit && c is ICancelHandler) ((ICancelHandler)c).OnCancel(new BaseEventData(ev));
		}
		FrameLoop.Run(30);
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

	// The boot managers SaveData's Awake reads, added in ResidentObj's order; SaveData writes a new
	// savedata.dat into the empty folder.
	static SaveData Boot()
	{
		GameObject boot = new GameObject("ResidentObj");
		boot.AddComponent<PartsInfoManager>();
		boot.AddComponent<GroupDataManager>();
		boot.AddComponent<OrganizationDataManager>();
		boot.AddComponent<PresetWrestlerDataMan>();
		boot.AddComponent<RefereeDataManager>();
		boot.AddComponent<PresetBeltDataManager>();
		boot.AddComponent<PresetRingDataManager>();
		SaveData save = boot.AddComponent<SaveData>();
		boot.AddComponent<PresetCostumeDataMan>();
		return save;
	}

	// A new SaveData reads savedata.dat again.
	static SaveData Reload(SaveData save)
	{
		UnityEngine.Object.DestroyImmediate(save);
		return new GameObject("SaveData").AddComponent<SaveData>();
	}

	static void AssertSameCostume(CostumeData expected, CostumeData actual)
	{
		Assert.Equal(expected.valid, actual.valid);
		for (int i = 0; i < 9; i++)
		{
			Assert.Equal(expected.partsScale[i], actual.partsScale[i]);
			for (int j = 0; j < 16; j++)
			{
				Assert.Equal(expected.layerTex[i, j] ?? string.Empty, actual.layerTex[i, j] ?? string.Empty);
				Assert.Equal(expected.color[i, j], actual.color[i, j]);
				Assert.Equal(expected.highlightIntensity[i, j], actual.highlightIntensity[i, j]);
			}
		}
	}

	static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static void CallStart(MonoBehaviour behaviour)
	{
		behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);
	}

	// Move craft ("waza_make"): a move in file bank 2 is written as a .hsf file (Wmt_WazaData's
	// save below its dialog) and read into the selected bank 1 as the open dialog's .hsf branch
	// does (the dialog cannot open without a display); the move reads back equal, its frames taking
	// their parts from the shape they name, and the status list shows it: a +1 click on the ones
	// digit of the animation loop count, the attack start distance, the fly range and the hit type
	// raises each read value by one, in the bank and in the file saved after it.
	[Fact]
	public void MoveFileIsWrittenAndReadBackEqual()
	{
		// The tool scene with its windows, the status list among them, on the booted game.
		Application.dataPath = Path.Combine(m_Dir, "Data");
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		Wmt_Data data = GameObject.Find("Data").GetComponent<Wmt_Data>();
		Wmt_WazaData waza = data.GetComponent<Wmt_WazaData>();

		// The shape the frames show: two parts in the return area.
		FormData shape = data.GetFormData(5);
		shape.partsNum = 2;
		shape.formPartsList[0].texKind = PartsTexEnum.Face;
		shape.formPartsList[0].cellIdx = 12;
		shape.formPartsList[0].pos[1] = new Vector2(3f, -4f);
		shape.formPartsList[1].texKind = PartsTexEnum.Chest;
		shape.formPartsList[1].cellIdx = 7;
		shape.formPartsList[1].scale[2] = 1.5f;

		SkillData move = data.GetWazaData(1);
		move.ver = 3;
		move.skillType = (SkillTypeEnum)2;
		move.anmType = (SkillAnmTypeEnum)1;
		move.anmNum = 2;
		move.flags = SkillData.SkillFlags.Sexual;
		move.atkStartDist = 40;
		move.hitDmgType_Single = 5;
		move.hitDmgType_Combo = 6;
		move.atkPow_HP = 11;
		move.atkPow_SP = 12;
		move.atkPow_Neck = 13;
		move.atkPow_Arm = 14;
		move.atkPow_Waist = 15;
		move.atkPow_Leg = 16;
		move.atkPow_BP = 17;
		move.atkPrmType_Main = (AtkPrmType)1;
		move.atkPrmType_Sub = (AtkPrmType)2;
		move.defPrmType_Main = (DefPrmType)3;
		move.defPrmType_Sub = (DefPrmType)1;
		move.suicideDamage_HP = 21;
		move.suicideDamage_Leg = 26;
		move.bleedingRate = 30;
		move.anmLoopTimes = 2;
		move.flyRangeDist = 50;
		move.flyFrm = 18;
		move.flyV0 = 9;
		move.flyStartY = 1.25f;
		move.flyEndY = -0.5f;
		move.winningTechDispType = (WinningTechDispType)1;
		move.artPoint = (SkillArtPoint)2;
		move.cheerLevel = (SkillCheerLevel)3;
		move.cheerType = (CheerType)1;
		move.ropeEscapeDir = (SkillData.RopeEscapeDirFlags)1;
		move.reversalSkillType = 4;
		move.reversalRateType = 2;
		for (int i = 0; i < 2; i++)
		{
			WrestlerAnmData anm = move.anmData[i];
			anm.formNum = 2 - i;
			anm.loopReturnPoint = 1 + i;
			anm.fallTiming = 8 + i;
			anm.terrainColType = (WrestlerAnmData.TerrainColTypeEnum)1;
			anm.atkColPos = new Vector2(1.5f, 2.5f + i);
			anm.atkColSize = new Vector2(4f, 5f);
			anm.atkColAng = 30f;
			anm.hitSE = 3;
			anm.cheerLevel = 100;
			anm.anmStartState = (WrestlerAnmData.AnmStartStateEnum)1;
			anm.anmEndState = (WrestlerAnmData.AnmEndStateEnum)2;
			for (int j = 0; j < anm.formNum; j++)
			{
				FormDispInfo form = anm.formDispList[j];
				form.centerPos = new Vector2(10f + j, 20f);
				form.formIdx = 5;
				form.formOfsPos = new Vector2(-1f, 2f * j);
				form.dispFrm = 4 + j;
				form.formPri = 2;
				form.ringPri = (SpecialPriProcessEnum)1;
				form.dir_LR = -1;
				form.dir_UD = 1;
				form.altitude = 6;
				form.seID = (MatchSEEnum)3;
				form.effectID = 9;
				form.ringVibration = 2;
				form.flags = (FormDispInfo.FormDispFlags)1;
				form.seLevel = 80;
			}
		}
		string path = Path.Combine(m_Dir, "move.hsf");
		waza.WriteHSF(path, move);
		waza.ReadHSFData(path, GameObject.Find("FileBankList").GetComponent<Wmt_FileBankList>().GetSelecting());

		SkillData back = data.GetWazaData(0);
		foreach (FieldInfo field in typeof(SkillData).GetFields())
		{
			if (field.FieldType.IsValueType)
			{
				Assert.True(Equals(field.GetValue(move), field.GetValue(back)), field.Name);
			}
		}
		for (int i = 0; i < 2; i++)
		{
			foreach (FieldInfo field in typeof(WrestlerAnmData).GetFields())
			{
				if (field.FieldType.IsValueType)
				{
					Assert.True(Equals(field.GetValue(move.anmData[i]), field.GetValue(back.anmData[i])), field.Name);
				}
			}
			for (int j = 0; j < move.anmData[i].formNum; j++)
			{
				FormDispInfo form = back.anmData[i].formDispList[j];
				foreach (FieldInfo field in typeof(FormDispInfo).GetFields())
				{
					if (field.FieldType.IsValueType)
					{
						Assert.True(Equals(field.GetValue(move.anmData[i].formDispList[j]), field.GetValue(form)), field.Name);
					}
				}
				Assert.Equal(PartsTexEnum.Face, form.formPartsList[0].texKind);
				Assert.Equal(12, form.formPartsList[0].cellIdx);
				Assert.Equal(new Vector2(3f, -4f), form.formPartsList[0].pos[1]);
				Assert.Equal(PartsTexEnum.Chest, form.formPartsList[1].texKind);
				Assert.Equal(1.5f, form.formPartsList[1].scale[2]);
				Assert.Equal(PartsTexEnum.Unknown, form.formPartsList[2].texKind);
			}
		}

		string[] names = { "AnimLoopKaisuu", "KougekiKaishiKyori", "TobiWazaShateiKyori", "YarareType" };
		Func<SkillData, int>[] values = { s => s.anmLoopTimes, s => s.atkStartDist, s => s.flyRangeDist, s => s.hitDmgType_Single };
		for (int i = 0; i < names.Length; i++)
		{
			Transform status = GameObject.Find("Canvas/StatusList/" + names[i]).transform;
			Assert.Equal(values[i](move), int.Parse(string.Concat(new[] { "Number100", "Number10", "Number1" }.Where(n => status.Find(n) != null).Select(n => status.Find(n).GetComponent<UnityEngine.UI.Text>().text))));
			GameObject one = status.Find("Number1").gameObject;
			PointerEventData click = new PointerEventData(EventSystem.current) { pointerCurrentRaycast = new RaycastResult { gameObject = one } };
			ExecuteEvents.Execute<IPointerDownHandler>(one, click, (h, d) => h.OnPointerDown((PointerEventData)d));
			Assert.Equal(values[i](move) + 1, values[i](data.GetWazaData(0)));
		}
		waza.WriteHSF(path, data.GetWazaData(0));
		waza.ReadHSFData(path, 0);
		Assert.Equal(values.Select(v => v(move) + 1), values.Select(v => v(data.GetWazaData(0))));
	}

	// Move craft: a move one of whose frames has no shape (shape index -1) is written as a .hsf
	// file and read back into the selected bank with that frame (the read threw).
	[Fact]
	public void MoveFileWithAFrameWithoutShapeIsReadBack()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		Wmt_Data data = GameObject.Find("Data").GetComponent<Wmt_Data>();
		SkillData move = data.GetWazaData();
		move.anmNum = 1;
		move.anmData[0].formNum = 2;
		move.anmData[0].formDispList[1].formIdx = -1;
		move.anmData[0].formDispList[1].dispFrm = 7;
		string path = Path.Combine(m_Dir, "move.hsf");
		Wmt_WazaData waza = data.GetComponent<Wmt_WazaData>();
		waza.WriteHSF(path, move);
		waza.ReadHSFData(path, 0);
		Assert.Equal(-1, data.GetWazaData().anmData[0].formDispList[1].formIdx);
		Assert.Equal(7, data.GetWazaData().anmData[0].formDispList[1].dispFrm);
	}

	// Move craft, the built-in move loader's LOAD (Wmt_WazaData.WazaConvert into the selected
	// bank): the bank keeps the move's rope escape directions and each frame's ring priority,
	// effect (none: -1) and sound level.
	[Fact]
	public void MoveCraftLoadsABuiltInMoveWithItsEscapeAndFrameSettings()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		SkillData source = SkillDataMan.inst.GetSkillData(SkillAnmEnum.FPR_0000_RSF);
		source.anmData[0].formDispList[0].ringPri = (SpecialPriProcessEnum)1;
		source.anmData[0].formDispList[0].seLevel = 2;
		GameObject.Find("FileBankList").GetComponent<Wmt_ReadFromFPRSkill>().OnClickLOAD();
		SkillData move = GameObject.Find("Data").GetComponent<Wmt_Data>().GetWazaData();
		Assert.Equal(source.ropeEscapeDir, move.ropeEscapeDir);
		for (int i = 0; i < source.anmNum; i++)
		{
			for (int j = 0; j < source.anmData[i].formNum; j++)
			{
				FormDispInfo want = source.anmData[i].formDispList[j], got = move.anmData[i].formDispList[j];
				Assert.Equal(new object[] { want.ringPri, want.effectID, want.seLevel }, new object[] { got.ringPri, got.effectID, got.seLevel });
			}
		}
	}

	// Move craft's form files: Wmt_AutoBackUp writes the work areas (return area as frpform.hff,
	// work areas as work_A.hwf, work_B.hwf) and the tool's form reader reads each back with every
	// form it holds; two backups land in two slots.
	[Fact]
	public void BackedUpWorkAreasAreReadBackByTheFormReader()
	{
		// The backup goes beside the game's data folder, here a temporary one.
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		GameObject tool = new GameObject("Data");
		Wmt_WindouwsMenuSetting menu = tool.AddComponent<Wmt_WindouwsMenuSetting>();
		Wmt_Data data = tool.AddComponent<Wmt_Data>();
		Wmt_AutoBackUp backUp = tool.AddComponent<Wmt_AutoBackUp>();
		CallStart(menu);
		CallStart(data);
		CallStart(backUp);

		Wmt_Data.WORKAREA[] areas = { Wmt_Data.WORKAREA.RETURNS, Wmt_Data.WORKAREA.WORKA, Wmt_Data.WORKAREA.WORKB };
		foreach (Wmt_Data.WORKAREA area in areas)
		{
			Wmt_ToolFormFileHeader header = data.GetFormData(area);
			for (int f = 0; f < 3; f++)
			{
				FormData form = header.formList[f];
				form.partsNum = f + 1;
				for (int p = 0; p < form.partsNum; p++)
				{
					FormPartsData part = form.formPartsList[p];
					part.texKind = (PartsTexEnum)p;
					part.cellIdx = 10 * f + p;
					part.brightness = 3;
					part.pri = p;
					part.ang = 15f * f;
					part.pos = new Vector2[] { new Vector2(f, p), new Vector2(1f, 2f), new Vector2(3f, 4f), new Vector2(5f, 6f), new Vector2(7f, (int)area) };
					part.scale = new float[] { 1f, 1.1f, 1.2f, 1.3f, 1.4f + f };
				}
				data.AddFormNum(header.startFormIdx + f);
			}
		}
		backUp.BackUp();
		backUp.BackUp();

		string slots = Application.dataPath + Wmt_ToolSettingInfoDefine.path + Wmt_ToolSettingInfoDefine.path2 + Wmt_ToolSettingInfoDefine.path3;
		Assert.True(File.Exists(slots + "/バックアップフォルダ１/frpform.hff"));
		string folder = slots + "/バックアップフォルダ２";
		string[] files = { "/frpform.hff", "/work_A.hwf", "/work_B.hwf" };
		Wmt_FromDataLoad reader = new GameObject("FormDataLoad").AddComponent<Wmt_FromDataLoad>();
		for (int a = 0; a < areas.Length; a++)
		{
			Wmt_ToolFormFileHeader expected = data.GetFormData(areas[a]);
			Wmt_ToolFormFileHeader back;
			using (BinaryReader br = new BinaryReader(File.OpenRead(folder + files[a])))
			{
				back = reader.ToolFormDataRead(br);
				Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
			}
			Assert.Equal(expected.startFormIdx, back.startFormIdx);
			Assert.Equal(3, back.formNum);
			for (int f = 0; f < 3; f++)
			{
				Assert.Equal(f + 1, back.formList[f].partsNum);
				for (int p = 0; p <= f; p++)
				{
					FormPartsData want = expected.formList[f].formPartsList[p];
					FormPartsData got = back.formList[f].formPartsList[p];
					Assert.Equal(want.texKind, got.texKind);
					Assert.Equal(want.cellIdx, got.cellIdx);
					Assert.Equal(want.brightness, got.brightness);
					Assert.Equal(want.pri, got.pri);
					Assert.Equal(want.ang, got.ang);
					Assert.Equal(want.pos, got.pos);
					Assert.Equal(want.scale, got.scale);
				}
			}
		}
	}

	static void SetStatic(Type type, string name, object value)
	{
		type.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}

	// The move craft's objects that its exit and its tool settings go through: "Data" (Wmt_Data, the
	// backup), the file bank with its ten named slots (unstarted: the scene wires its slots), and the
	// object holding the settings and the exit window. The setting windows are stood for by the
	// contexts their Starts make, or are built (windows) before the settings' object.
	static Wmt_ToolSettingInfo MoveCraftExitScene(Action<GameObject> windows = null)
	{
		new GameObject("EventSystem").AddComponent<EventSystem>();
		GameObject data = new GameObject("Data");
		data.AddComponent<Wmt_WindouwsMenuSetting>();
		Wmt_Data wmtData = data.AddComponent<Wmt_Data>();
		data.AddComponent<Wmt_AutoBackUp>();
		GameObject bank = new GameObject("FileBankList");
		bank.SetActive(false);
		Wmt_FileBankList bankList = bank.AddComponent<Wmt_FileBankList>();
		bank.AddComponent<Wmt_ReadFromFPRSkill>();
		Type slot = typeof(Wmt_FileBankList).GetNestedType("Bank", BindingFlags.NonPublic);
		Array slots = Array.CreateInstance(slot, 10);
		for (int i = 0; i < 10; i++)
		{
			object s = Activator.CreateInstance(slot);
			slot.GetField("text").SetValue(s, new GameObject((i + 1).ToString()).AddComponent<UnityEngine.UI.Text>());
			slot.GetField("path").SetValue(s, string.Empty);
			slots.SetValue(s, i);
		}
		SetField(bankList, "mBank", slots);
		SetField(wmtData, "mFileBanklist", bankList);
		SetStatic(typeof(Wmt_FileBankList), "mContext", new Wmt_FileBankListContext());
		SetStatic(typeof(Wmt_SoubiCategorySetting), "mSoubiCategoryContext", new Wmt_SoubiCategoryContext());
		SetStatic(typeof(Wmt_CategoryKindSetting), "mCategoryKindContext", new Wmt_CategoryKindContext());
		SetStatic(typeof(Wmt_AnimBankSetting), "context", new Wmt_AnimBankContext());
		SetStatic(typeof(Wmt_ConfigWindowSetting), "context", new Wmt_ConfigWindowContext());
		SetStatic(typeof(Wmt_CommandList), "context", new Wmt_CommandListContext());
		SetStatic(typeof(Wmt_WrestlerSize), "mContext", new Wmt_WrestlerSizeContext());
		SetStatic(typeof(Wmt_StatusWindowSetting), "mStatusWindowContext", new Wmt_StatusWindowContext());
		SetStatic(typeof(Wmt_FormBankSetting), "mFormBankContext", new Wmt_FormBankContext());
		SetStatic(typeof(Wmt_FormNumber), "mContext", new Wmt_FormNumberContext());
		if (windows != null) windows(bank);

		GameObject tool = PrefabPlaceholder.Create("Exit", "ExitWindow/OK: Button", "ExitWindow/Cancel: Button", "Blocker");
		tool.SetActive(false);
		Wmt_ToolSettingInfo settings = tool.AddComponent<Wmt_ToolSettingInfo>();
		SetField(settings, "mFileBankList", bank);
		SetField(settings, "mData", wmtData);
		SetField(settings, "mRingOnLine", new GameObject("RingOnLine"));
		tool.AddComponent<Wmt_ExitTool>();
		tool.SetActive(true);
		FrameLoop.Run(2);
		return settings;
	}

	// Move craft ("waza_make"), leaving: Escape saves the tool settings to ToolConfig.dat and backs
	// the work areas up; once saved, the exit window opens and its OK quits (no fade in the tool
	// scene). At the next start (a new boot, the tool's scene built again) the settings' Start reads
	// ToolConfig.dat and gives the windows, the file bank's move and the work area's form back.
	[Fact]
	public void MoveCraftEscapeSavesTheToolSettingsBacksUpAndExits()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		Wmt_ToolSettingInfo settings = MoveCraftExitScene();
		Wmt_Data data = GameObject.Find("Data").GetComponent<Wmt_Data>();
		Wmt_WindouwsMenuSetting.Context.menu.weapon = 3;
		Wmt_WindouwsMenuSetting.Context.menu.ringLine = true;
		Wmt_ConfigWindowSetting.context.config.zoom = 150;
		Wmt_SoubiCategorySetting.Context.value = 2;
		Wmt_CommandList.context.playing[1] = true;
		Wmt_FormBankSetting.Context.bank.formNo[1] = 7;
		Wmt_WrestlerSize.Context.Size = (FormSizeEnum)1;
		data.GetWazaData(2).atkPow_HP = 33;
		FormData form = data.GetFormData(Wmt_Data.WORKAREA.RETURNS).formList[0];
		form.partsNum = 1;
		form.formPartsList[0].cellIdx = 9;
		data.AddFormNum(0);

		Press(KeyCode.Escape);
		Assert.True(settings.GetSaveEnd());
		Assert.True(settings.transform.Find("ExitWindow").gameObject.activeSelf);
		string folder = Application.dataPath + Wmt_ToolSettingInfoDefine.path + Wmt_ToolSettingInfoDefine.path2 + Wmt_ToolSettingInfoDefine.path3;
		Assert.True(File.Exists(folder + "/バックアップフォルダ１/frpform.hff"));
		EventSystem.current.SetSelectedGameObject(settings.transform.Find("ExitWindow/OK").gameObject);
		Send(true);
		Assert.Equal(0, FrameLoop.Run(5));

		// The next start: a new boot, the tool's windows, and its settings' own Start after theirs.
		FrameLoop.Reset();
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		Wmt_Data next = GameObject.Find("Data").GetComponent<Wmt_Data>();
		Assert.Equal(3, Wmt_WindouwsMenuSetting.Context.menu.weapon);
		Assert.True(Wmt_WindouwsMenuSetting.Context.menu.ringLine);
		Assert.Equal("5", GameObject.Find("Canvas/ConfigWindow/BG/ConfigView/Zoom/Num10").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(2, GameObject.Find("Canvas/SoubiCategory").GetComponent<UnityEngine.UI.Dropdown>().value);
		Assert.True(Wmt_CommandList.context.playing[1]);
		Assert.Equal(7, Wmt_FormBankSetting.Context.bank.formNo[1]);
		Assert.Equal((FormSizeEnum)1, Wmt_WrestlerSize.Context.Size);
		Assert.Equal(33, next.GetWazaData(2).atkPow_HP);
		Assert.Equal(9, next.GetFormData(0).formPartsList[0].cellIdx);
	}

	// Move craft, leaving with a move one of whose frames has no shape (shape index -1): Escape saves
	// the tool settings, and the next start reads the move back (the save and the read threw).
	[Fact]
	public void MoveCraftEscapeSavesAMoveWithAFrameWithoutShape()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		Wmt_ToolSettingInfo settings = MoveCraftExitScene();
		SkillData move = GameObject.Find("Data").GetComponent<Wmt_Data>().GetWazaData(2);
		move.anmNum = 1;
		move.anmData[0].formNum = 2;
		move.anmData[0].formDispList[1].formIdx = -1;
		Press(KeyCode.Escape);
		Assert.True(settings.GetSaveEnd());

		FrameLoop.Reset();
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		SkillData next = GameObject.Find("Data").GetComponent<Wmt_Data>().GetWazaData(2);
		Assert.Equal(2, next.anmData[0].formNum);
		Assert.Equal(-1, next.anmData[0].formDispList[1].formIdx);
	}

	// The move craft's windows that the tool settings' Start applies its settings to, as the scene
	// holds them under "Canvas" (each window's serialized objects and the children it finds by name;
	// a context menu and its blocker beside the windows that find theirs beside them), the preview
	// stage and the ring cameras. Their Starts run before the settings' Start.
	static void MoveCraftWindows(GameObject bank)
	{
		GameObject canvas = new GameObject("Canvas");
		Func<string, IEnumerable<string>, GameObject> window = (name, lines) =>
		{
			GameObject w = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create(name, lines.ToArray()));
			w.name = name;
			w.transform.SetParent(canvas.transform);
			return w;
		};
		Func<string, string[]> menu = type => new[] { "ContextMenu: " + type, "ContextMenu/Copy: Button", "ContextMenu/Copy/Text: Text",
			"ContextMenu/Cut: Button", "ContextMenu/Paste: Button", "ContextMenu/Insert: Button", "ContextMenu/Delete: Button", "Blocker: Button" };
		Func<string, string[]> dropdown = type => new[] { ": Dropdown, " + type, "Label: Text", ": Dropdown.m_CaptionText = Label", ": " + type + ".mDrop = " };
		GameObject cameras = new GameObject("DispRingCamera");
		cameras.SetActive(false);
		Wmt_DispRingCamera camera = cameras.AddComponent<Wmt_DispRingCamera>();
		foreach (string name in (string[])typeof(Wmt_DispRingCamera).GetField("CamObjNameList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(camera))
			new GameObject(name).AddComponent<Camera>();
		cameras.SetActive(true);
		GameObject ring = new GameObject("Ring");
		ring.SetActive(false);
		Ring.inst = ring.AddComponent<Ring>();
		Ring.inst.ringObj = new GameObject("RingObj");
		Ring.inst.ropeRoot = new GameObject("RopeRoot");
		new GameObject("FormBankPreview");
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("Preview", Enumerable.Range(0, 4).SelectMany(i => new[] { i + "/FormObj", i + "/Shadow" })
			.Concat(new[] { "4/FormObj/1", "4/Shadow/1" })
			.Concat(new[] { ": Wmt_Preview" }).ToArray())).name = "Preview";

		window("WindowsMenu", new[] { ": CanvasGroup, Wmt_WindowsMenu, Wmt_WindouwsMenuSetting", "Bar/FileMenu", "Bar/HyoujiMenu", "Bar/OptionMenu",
			"Bar/VersionMenu", "Bar/File", "Bar/WorkArea", "Bar/Hyouji", "Bar/Option", "Bar/Version", "Blocker", "Bar/WorkAreaNo: Wmt_WorkAreaNo",
			"Bar/WorkAreaNo/Mark: RectTransform", "Bar/WorkAreaNo: Wmt_WorkAreaNo.mMrak = Bar/WorkAreaNo/Mark" }
			.Concat("BCDEFGHIJ".Select(c => "Bar/WorkAreaNo/" + c + "/Text: Text")).Concat(Fields<Wmt_WindouwsMenuSetting>()));
		window("SoubiCategory", dropdown("Wmt_SoubiCategorySetting"));
		window("CategoryKind", dropdown("Wmt_CategoryKindSetting"));
		window("StatusWindow", new[] { ": Wmt_StatusWindowSetting", "BG/StatusView/Scrollbar Vertical: Scrollbar", "Blocker",
			": Wmt_StatusWindowSetting.statusWindowBG = BG", ": Wmt_StatusWindowSetting.blocker = Blocker" });
		window("ConfigWindow", new[] { "LoopNum", "FallTime", "RepeatWait", "GridSize", "Zoom" }.SelectMany(n => new[] { n + "/Num100", n + "/Num10", n + "/Num1" })
			.Concat(new[] { "ViewPosH", "ViewPosV", "RingPosX", "RingPosY" }.SelectMany(n => new[] { n + "/Num/Sign", n + "/Num/Num100", n + "/Num/Num10", n + "/Num/Num1" }))
			.Concat(new[] { "Grid/Draw", "Shadow/Draw" }).Select(n => "BG/ConfigView/" + n + ": Text")
			.Concat(new[] { ": Wmt_ConfigWindowSetting", "Blocker", "Grid", "View", "RingDraw: Text", ": Wmt_ConfigWindowSetting.ConfigWindowBG = BG",
			": Wmt_ConfigWindowSetting.blocker = Blocker", ": Wmt_ConfigWindowSetting.RingDraw = RingDraw", ": Wmt_ConfigWindowSetting.mGrid = Grid",
			": Wmt_ConfigWindowSetting.mPreview = View" }));
		GameObject animList = window("AnimList", new[] { ": Wmt_AnimList", "BG", "animListContent: RectTransform", ": Wmt_AnimList.mListContent = animListContent" }
			.Concat(Fields<Wmt_AnimList>()).Concat(menu("Wmt_AnimListContextMenu")));
		SetField(animList.GetComponent<Wmt_AnimList>(), "animListDataPrefab", PrefabPlaceholder.Create("AnimListData",
			new[] { ": RectTransform, Wmt_AnimListData" }.Concat(Fields<Wmt_AnimListData>()).ToArray()));
		window("AnimBank", Enumerable.Range(1, 4).SelectMany(b => new[] { b + "/Drop: Dropdown", b + "/Valid: Text", b + "/Content/Text: Text" })
			.Concat(new[] { ": Wmt_AnimBankSetting", ": Wmt_AnimBankSetting.dropDown = 1/Drop, 2/Drop, 3/Drop, 4/Drop",
			": Wmt_AnimBankSetting.validText = 1/Valid, 2/Valid, 3/Valid, 4/Valid", ": Wmt_AnimBankSetting.content = 1/Content, 2/Content, 3/Content, 4/Content" })
			.Concat(menu("Wmt_AnimBankContextMenu")));
		window("FormBank", new[] { ": Wmt_FormBankSetting", "Preview/BG/CopyBase/Copy: Button", "Preview/BG/PasteBase/Paste: Button",
			"Preview/BG/FormNo/Text: Text", ": Wmt_FormBankSetting.formBankPreview = Preview" }
			.Concat(Enumerable.Range(1, 14).Select(b => "LayoutGroup/" + b + "/BG: Image")));
		window("FormNumber", new[] { "Window: Wmt_FormNumber", "Window/Text/Button" }.Concat(Enumerable.Range(0, 6).Select(d => "Window/Number/Number/" + d + ": Text"))
			.Concat(menu("Wmt_FormNumberContextMenu")));
		window("PartsList", new[] { "Window: Wmt_PartsListHeader, Wmt_PartsList" }.Concat(new[] { "Size", "CHAR", "HV", "ROL", "P", "B" }
			.Concat(Enumerable.Range(0, 8).Select(n => "Pos/" + n)).SelectMany(n => new[] { "Window/" + n + "/Text: Text", "Window/" + n + "/BG: Image" }))
			.Concat(menu("Wmt_PartsListContextMenu")));
		window("WrestlerSize", new[] { "Window: Wmt_WrestlerSize", "Window/Text/Button", "Window/Size: Dropdown",
			"Window/Size: Dropdown.m_Options = {\"m_Options\":[{},{},{},{},{}]}" }.Concat(menu("Wmt_WrestlerSizeContextMenu")));
		window("StatusList", new[] { ": Wmt_StatusList" }.Concat(Fields<Wmt_StatusList>("Number1", "Number10", "Number100", "Settei", "TypeText")));
		GameObject data = GameObject.Find("Data");
		SetField(data.AddComponent<Wmt_WazaData>(), "mData", data.GetComponent<Wmt_Data>());
		window("CommandList", new[] { ": Wmt_CommandList", "Play/Button: Button", "Undo/Button: Button", "Redo/Button: Button", "Config/Button: Button" });
		window("FileBankMenu", new[] { ": Wmt_FileBankMenu", "Menu", ": Wmt_FileBankMenu.mMenu = Menu" });
		GameObject fileBank = window("FileBank", new[] { "ContextMenu: Wmt_FileBankListContextMenu", "ContextMenu/Copy: Button", "ContextMenu/Copy/Text: Text",
			"ContextMenu/Paste: Button", "ContextMenu/Delete: Button", "Blocker: Button", "Marker: RectTransform", "On: Image", "Off: Image" });
		bank.transform.SetParent(fileBank.transform);
		GameObject parts = UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("Parts", Enumerable.Range(1, 10).Select(i => "List/Text/" + i)
			.Concat(new[] { "1000", "100", "10", "1", "_1", "_" }.Select(d => "Control/Number/Num" + d + "/Text: Text")).ToArray()));
		foreach (Transform child in parts.transform.Cast<Transform>().ToList()) child.SetParent(bank.transform);
		SetField(bank.GetComponent<Wmt_FileBankList>(), "mMraker", fileBank.transform.Find("Marker").gameObject);
		SetField(bank.GetComponent<Wmt_FileBankList>(), "mOn", fileBank.transform.Find("On").GetComponent<UnityEngine.UI.Image>());
		SetField(bank.GetComponent<Wmt_FileBankList>(), "mOff", fileBank.transform.Find("Off").GetComponent<UnityEngine.UI.Image>());
		bank.SetActive(true);
	}

	// Move craft's animation banks, nothing copied yet: Ctrl+V and Ctrl+Shift+V on the selected bank
	// leave the move's animations as they were (paste threw; insert shifted the slots, then threw).
	[Fact]
	public void MoveCraftAnimationPasteWithNothingCopiedLeavesTheMove()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		SkillData move = GameObject.Find("Data").GetComponent<Wmt_Data>().GetWazaData();
		WrestlerAnmData first = move.anmData[0], second = move.anmData[1];

		EventSystem.current.SetSelectedGameObject(GameObject.Find("Canvas/AnimBank/1/Content"));
		Input.SetKey(KeyCode.LeftControl, true);
		Press(KeyCode.V);
		Input.SetKey(KeyCode.LeftShift, true);
		Press(KeyCode.V);
		Input.SetKey(KeyCode.LeftShift, false);
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.Same(first, move.anmData[0]);
		Assert.Same(second, move.anmData[1]);
	}

	// Move craft's size window, nothing copied yet: Ctrl+V on the size label leaves size S's offsets
	// and scales as they were (the empty clipboard was pasted: no offset, scale 1).
	[Fact]
	public void MoveCraftSizePasteWithNothingCopiedLeavesTheSize()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		Wmt_WrestlerSize.Instance.SetDropdownValue(FormSizeEnum.S);
		int formIdx = Wmt_Preview.inst.GetFormIndex(Wmt_AnimBankSetting.context.bank.number);
		FormData form = GameObject.Find("Data").GetComponent<Wmt_Data>().GetFormData(formIdx);
		Wmt_PartsList.inst.mParts.AddRange(form.formPartsList.Take(20).Select(p => p.Clone())); // its rows, left out of the scene
		form.partsNum = 1;
		FormPartsData part = form.formPartsList[0];
		part.pos[(int)FormSizeEnum.S] = new Vector2(3, 4);
		part.scale[(int)FormSizeEnum.S] = 2.0f;

		EventSystem.current.SetSelectedGameObject(GameObject.Find("Canvas/WrestlerSize/Window/Text/Button"));
		Input.SetKey(KeyCode.LeftControl, true);
		Press(KeyCode.V);
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.Equal(new Vector2(3, 4), part.pos[(int)FormSizeEnum.S]);
		Assert.Equal(2.0f, part.scale[(int)FormSizeEnum.S]);
	}

	// Move craft's frame list: all 96 frames copied (Ctrl+A, Ctrl+C), then pasted (Ctrl+V) and
	// inserted (Ctrl+Shift+V) at row 90: the frames past the last row are left out and the count
	// stays at the 96 rows (it ran past them and the list threw).
	[Fact]
	public void MoveCraftFramesPastedNearTheListEndStopAtTheLastRow()
	{
		Application.dataPath = Path.Combine(m_Dir, "Data");
		Directory.CreateDirectory(Application.dataPath);
		BootGame();
		MoveCraftExitScene(MoveCraftWindows);
		SkillData move = GameObject.Find("Data").GetComponent<Wmt_Data>().GetWazaData();
		move.anmNum = 1;
		move.anmData[0].formNum = 4;
		GameObject[] rows = (GameObject[])typeof(Wmt_AnimList).GetField("animListData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Wmt_AnimList.inst);

		Input.SetKey(KeyCode.LeftControl, true);
		Press(KeyCode.A);
		Press(KeyCode.C);
		foreach (bool insert in new[] { false, true })
		{
			Wmt_AnimList.inst.OnItemBeginDrag(rows[90].GetComponent<Wmt_AnimListData>());
			Wmt_AnimList.inst.OnItemEndDrag();
			Input.SetKey(KeyCode.LeftShift, insert);
			Press(KeyCode.V);
			Assert.Equal(Wmt_AnimListConst.ListDataMax + 1, move.anmData[0].formNum);
		}
		Input.SetKey(KeyCode.LeftShift, false);
		Input.SetKey(KeyCode.LeftControl, false);
	}

	// A placeholder's lines for the serialized objects of a T on its root: each a child of the
	// field's name holding a Text, as the windows' labels are, with the named label children.
	static IEnumerable<string> Fields<T>(params string[] children)
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (f.FieldType != typeof(GameObject) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
			yield return f.Name + ": Text";
			foreach (string child in children.Concat(new[] { "Text" })) yield return f.Name + "/" + child + ": Text";
			yield return ": " + typeof(T).Name + "." + f.Name + " = " + f.Name;
		}
	}

	// Move craft, saving by keys: Ctrl+S writes the selected bank's move over its own file; Ctrl+Shift+S
	// (save as) goes to the save dialog alone and leaves that file as it was. The dialog cannot open
	// without a display: its failure is the one exception expected.
	[Fact]
	public void MoveCraftSaveAsLeavesTheFirstMovesFileAsItWas()
	{
		Environment.SetEnvironmentVariable("DISPLAY", null);
		Application.dataPath = Path.Combine(m_Dir, "Data");
		MoveCraftExitScene();
		Wmt_Data data = GameObject.Find("Data").GetComponent<Wmt_Data>();
		Wmt_FileBankList bankList = (Wmt_FileBankList)data.GetType().GetField("mFileBanklist", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(data);
		Wmt_WazaData waza = data.gameObject.AddComponent<Wmt_WazaData>();
		SetField(waza, "mData", data);
		SetField(waza, "mFileBankList", bankList);
		string first = Path.Combine(m_Dir, "first.hsf");
		waza.WriteHSF(first, data.GetWazaData(0));
		bankList.SetPathBank(0, first);
		byte[] empty = File.ReadAllBytes(first);

		data.GetWazaData(0).atkPow_HP = 20;
		Input.SetKey(KeyCode.LeftControl, true);
		Press(KeyCode.S);
		byte[] saved = File.ReadAllBytes(first);
		Assert.NotEqual(empty, saved);

		// A bank opened from an upper-case .RSF goes back to .hsf as a .rsf does, not into the .RSF.
		string old = Path.Combine(m_Dir, "old.RSF");
		File.WriteAllBytes(old, new byte[] { 1 });
		bankList.SetPathBank(0, old);
		Press(KeyCode.S);
		Assert.False(File.Exists(old));
		Assert.Equal(saved, File.ReadAllBytes(Path.Combine(m_Dir, "old.hsf")));
		bankList.SetPathBank(0, first);

		data.GetWazaData(0).atkPow_HP = 30;
		Input.SetKey(KeyCode.LeftShift, true);
		Press(KeyCode.S);
		Input.SetKey(KeyCode.LeftShift, false);
		Input.SetKey(KeyCode.LeftControl, false);
		Assert.Equal(saved, File.ReadAllBytes(first));
		string dialog = Assert.Single(m_Exceptions);
		Assert.Contains("SaveHSFAs", dialog);
		m_Exceptions.Clear();
	}

	// Move craft ("waza_make"): the built-in move list (Wmt_BuiltInDataLoad) starts on the booted game
	// and lists the moves of the shipped SkillInfo in the first category; its two previews start on
	// the preset costume. The tool's other panels stay unstarted, as in the tests above.
	[Fact]
	public void MoveCraftListsTheShippedMovesOfACategory()
	{
		BootGame();
		GameObject skills = new GameObject("Skills");
		MoveCraftMoveList(skills);

		List<string> names = new List<string>();
		foreach (Transform row in skills.transform) names.Add(row.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(new[] { "チョップ" }, names);
	}

	// The built-in move list started, its rows under skills.
	static Wmt_BuiltInDataLoad MoveCraftMoveList(GameObject skills)
	{
		GameObject data = new GameObject("Data");
		data.AddComponent<Wmt_Data>();
		data.AddComponent<Wmt_WazaData>();
		new GameObject("FileBankList").AddComponent<Wmt_FileBankList>();
		GameObject previews = new GameObject("SkillDataPreview");
		new GameObject("1").transform.SetParent(previews.transform);
		new GameObject("2").transform.SetParent(previews.transform);

		// The panel's serialized children and item templates.
		GameObject panel = new GameObject("BuiltInDataLoad");
		panel.SetActive(false);
		Wmt_BuiltInDataLoad list = panel.AddComponent<Wmt_BuiltInDataLoad>();
		SetField(list, "mCateListParent", new GameObject("Category"));
		SetField(list, "mFilterParent", new GameObject("Filter", typeof(RectTransform)));
		SetField(list, "mSkillListParent", skills);
		SetField(list, "mSkillListContent", skills.AddComponent<RectTransform>());
		SetField(list, "mCategoryPre", PrefabPlaceholder.Create("Category", ": RectTransform", "Text: Text", "Mraker"));
		SetField(list, "mFilterPre", PrefabPlaceholder.Create("Filter", ": RectTransform", "Toggle/Label: Text"));
		SetField(list, "mSkillNamePre", PrefabPlaceholder.Create("SkillName", ": RectTransform", "Text: Text", "Mraker"));
		CallStart(list);
		return list;
	}

	// Move craft's built-in move list: after picking a category with no shipped moves (走り), the
	// loader opens again on it (it threw on the empty list).
	[Fact]
	public void MoveCraftMoveListOpensOnACategoryWithNoMoves()
	{
		BootGame();
		GameObject skills = new GameObject("Skills");
		Wmt_BuiltInDataLoad list = MoveCraftMoveList(skills);
		GameObject loader = new GameObject("DataLoad");
		SetField(list, "mBlocker", new GameObject("Blocker"));
		SetField(list, "mDataLoad", loader);

		Transform run = ((GameObject[])typeof(Wmt_BuiltInDataLoad).GetField("mCateItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list))[3].transform;
		PointerEventData down = new PointerEventData(EventSystem.current);
		down.pointerCurrentRaycast = new RaycastResult { gameObject = run.Find("Text").gameObject };
		foreach (EventTrigger trigger in run.GetComponents<EventTrigger>()) trigger.OnPointerDown(down);
		list.OpenDataLoad();
		Assert.True(loader.activeSelf);
	}

	static void WaitCallResult(SteamWorkshop_UGC ugc)
	{
		for (int i = 0; i < 200 && ugc.IsWaitCallResult(); i++)
		{
			FrameLoop.Step();
		}
		Assert.False(ugc.IsWaitCallResult());
	}

	// Menu_Workshop_Referee_PublishMain.UploadItem's steps for one entry, on the publish scene's
	// managers: the thumbnail (made when the entry is picked, written by the upload), the item
	// file, CreateItem on a first publish, then StartItemUpdate -> Set* -> Submit, and the publish
	// info saved as the upload saves it.
	static ulong PublishReferee(GameObject scene, int itemId)
	{
		Menu_Workshop_ThumbnailManager thumbnails = scene.GetComponent<Menu_Workshop_ThumbnailManager>();
		Menu_Workshop_ItemFileManager files = scene.GetComponent<Menu_Workshop_ItemFileManager>();
		SteamWorkshop_UGC ugc = scene.GetComponent<SteamWorkshop_UGC>();

		bool thumbnailDone = false;
		thumbnails.onThumbnailSuccess = () => thumbnailDone = true;
		thumbnails.StartCoroutine(thumbnails.CreateThumbnail(Workshop_Item.Referee, itemId, 640, 360));
		for (int i = 0; i < 10 && !thumbnailDone; i++)
		{
			FrameLoop.Step();
		}
		thumbnails.FileWriteThumbnail(itemId);
		Assert.True(thumbnails.IsThumbnailFile(itemId));

		Menu_Workshop_PublishInfo info = new Menu_Workshop_PublishInfo(Workshop_Item.Referee, itemId);
		files.CreateFile(info);
		if (!info.IsOverwrite())
		{
			ugc.CreateItem();
			WaitCallResult(ugc);
			Steamworks.CreateItemResult_t created = ugc.GetCreateItemResult();
			Assert.Equal(Steamworks.EResult.k_EResultOK, created.m_eResult);
			info.SetServerId(created.m_nPublishedFileId.m_PublishedFileId);
		}
		info.is_auto_edited = false;
		info.LocalSave();

		ugc.StartItemUpdate(info.GetServerId());
		Assert.True(ugc.SetItemTitle(info.title));
		Assert.True(ugc.SetItemDescription(info.description));
		Assert.True(ugc.SetItemUpdateLanguage("english"));
		Assert.True(ugc.SetItemTags(info.GetTags()));
		Assert.True(ugc.SetItemVisibility(info.GetSteamVisibility()));
		Assert.True(ugc.SetItemContent(files.GetFilePath()));
		Assert.True(ugc.SetItemPreview(thumbnails.GetFilePath(info.GetClientId())));
		ugc.SubmitItemUpdate(info.changeNotes);
		WaitCallResult(ugc);
		thumbnails.DeleteFile(info.GetClientId());
		files.DeleteFile();
		Assert.Equal(Steamworks.EResult.k_EResultOK, ugc.GetSumitItemUpdateResult().m_eResult);

		info.is_initial_publish_success = true;
		info.LocalSave();
		return info.GetServerId();
	}

	// The publish scene's object and the managers it carries; the title's workshop component hands
	// installs to SubscribeItemManager as Menu_Title sets it up.
	static GameObject WorkshopScene()
	{
		Directory.CreateDirectory(Application.temporaryCachePath);
		GameObject scene = new GameObject("Scene_Workshop_PublishReferee");
		scene.AddComponent<Menu_Workshop_ThumbnailManager>();
		scene.AddComponent<Menu_Workshop_ItemFileManager>();
		scene.AddComponent<SteamWorkshop_UGC>().onInstallItem = SubscribeItemManager.GetInst().InstallItem;
		return scene;
	}

	// Menu_Title's download of the subscribed items.
	static void DownloadSubscribedItems(GameObject scene)
	{
		SteamWorkshop_UGC ugc = scene.GetComponent<SteamWorkshop_UGC>();
		ugc.StartCoroutine(ugc.DownloadSubscribedItems(true));
		FrameLoop.Step();
		WaitCallResult(ugc);
	}

	static RefereeData NewReferee(string name)
	{
		RefereeData referee = new RefereeData();
		RefereeDataManager.inst.SetDefaultRefereeData(referee);
		referee.Prm.name = name;
		return referee;
	}

	// Workshop updates: publishing again updates the same item (no new one is created); the next
	// download replaces the installed referee in place, keeping its slot and referee ID; a download
	// with no newer update leaves the installed referee as it is.
	[Fact]
	public void WorkshopUpdateReplacesTheInstalledRefereeOnlyWhenNewer()
	{
		SaveData save = Boot();
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			Assert.True(SteamManager.Initialized);
			save.AddEditReferee(NewReferee("First Cut"), true);
			int itemId = save.editRefereeData.Count - 1;
			GameObject scene = WorkshopScene();
			ulong published = PublishReferee(scene, itemId);
			Steamworks.SteamUGC.SubscribeItem(new Steamworks.PublishedFileId_t(published));
			FrameLoop.Step();
			DownloadSubscribedItems(scene);
			RefereeID installedId = save.editRefereeData[itemId + 1].editRefereeID;

			save.editRefereeData[itemId].Prm.name = "Second Cut";
			Assert.Equal(published, PublishReferee(scene, itemId));
			Assert.Equal(1u, Steamworks.SteamUGC.GetNumSubscribedItems());
			DownloadSubscribedItems(scene);
			Assert.Equal(itemId + 2, save.editRefereeData.Count);
			Assert.Equal("Second Cut", save.editRefereeData[itemId + 1].Prm.name);
			Assert.Equal(installedId, save.editRefereeData[itemId + 1].editRefereeID);
			Assert.Single(save.subscribeItemInfoData);

			save.editRefereeData[itemId + 1].Prm.name = "Kept";
			DownloadSubscribedItems(scene);
			Assert.Equal(itemId + 2, save.editRefereeData.Count);
			Assert.Equal("Kept", save.editRefereeData[itemId + 1].Prm.name);
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		}
	}

	static void Submit(string path)
	{
		EventSystem.current.SetSelectedGameObject(GameObject.Find(path));
		FrameLoop.Run(10);
		Send(true);
	}

	// A workshop screen's scene: the objects it finds by name, the wrestler and referee display, and
	// its manager object with the workshop managers and the screen's driver T.
	static void WorkshopScreen<T>(string scene) where T : Component
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		FrameLoop.Step();
		Directory.CreateDirectory(Application.temporaryCachePath);
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer",
			"Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText")).name = "UI_Root";
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root_Dialog", "UI_DialogCamera: Camera")).name = "UI_Root_Dialog";
		new GameObject("Canvas").AddComponent<Canvas>();
		new GameObject("Canvas3D").AddComponent<Canvas>();
		new GameObject("EventSystem").AddComponent<EventSystem>();
		MainCamera();
		PlayerMan pm = new GameObject("PlayerMan").AddComponent<PlayerMan>();
		pm.Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		new GameObject("RefereeMan").AddComponent<RefereeMan>().Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		GameObject manager = new GameObject("Scene_Manager");
		manager.SetActive(false);
		manager.AddComponent<Menu_ResourceManager>();
		manager.AddComponent<Menu_Workshop_ThumbnailManager>();
		manager.AddComponent<Menu_Workshop_ItemFileManager>();
		manager.AddComponent<SteamWorkshop_UGC>();
		manager.AddComponent<T>();
		manager.SetActive(true);
		FrameLoop.Run(60);
	}

	// A publish screen, by its keys and buttons: the first listed item, its publish information
	// finalized (the thumbnail is made), Add, the decision's Add, then the result closed; returns
	// the item's published id, read from its publish information.
	static ulong PublishFirstItem(Func<Menu_Workshop_PublishInfo> info)
	{
		Press(KeyCode.Z);
		Submit("Canvas/Dialog_InputPublishInfo(Clone)/Btn_FinalizeRevision");
		FrameLoop.Run(30);
		Submit("Canvas/PublishMenu(Clone)/AddItem");
		Submit("Canvas/Dialog_PublishDecide(Clone)/Btn_AddItem");
		FrameLoop.Run(600);
		Press(KeyCode.Z);
		Assert.True(info().is_initial_publish_success);
		return info().GetServerId();
	}

	// The title's first visit with its scene's objects (Menu_Title): it downloads the subscribed items.
	static void TitleDownload()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Title");
		FrameLoop.Step();
		GlobalParam.flg_Disp_MakerLogo = false;
		MatchJobsTests.PlaceTitleScene();
		FrameLoop.Run(900);
	}

	// The title's download of a subscribed item, then the uninstall screen: the item's category, its
	// row, "Uninstall".
	static void InstallAndUninstall(ulong published, string category, Action installed)
	{
		Steamworks.SteamUGC.SubscribeItem(new Steamworks.PublishedFileId_t(published));
		FrameLoop.Step();
		TitleDownload();
		Assert.Equal(published, Assert.Single(SaveData.inst.subscribeItemInfoData).GetPublishFileId());
		installed();

		WorkshopScreen<Menu_Workshop_UninstallMain>("Scene_Workshop_Uninstall");
		Submit("Canvas/UninstallMenu(Clone)/" + category);
		Press(KeyCode.Z);
		Submit("Canvas/Dialog_UninstallDecide(Clone)/Btn_Uninstall");
		FrameLoop.Run(600);
		Assert.Empty(SaveData.inst.subscribeItemInfoData);
	}

	// Workshop, referee: the referee publish screen lists the edit referee and publishes it by its
	// keys and buttons on the Steamworks stand-in (turned on as it documents); subscribed, the title's
	// download hands it to SubscribeItemManager.InstallItem, which adds it as a new edit referee and
	// records the subscription; the uninstall screen ("Referee", the row, "Uninstall") removes it
	// and its record.
	[Fact]
	public void RefereeIsPublishedInstalledAndUninstalledThroughTheWorkshopScreens()
	{
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			BootGame();
			SaveData save = SaveData.inst;
			RefereeData referee = NewReferee("Workshop Referee");
			referee.Prm.outCount = 4;
			referee.appearanceData.costumeData[0].color[0, 0] = new Color(1f, 0f, 0f, 1f);
			save.AddEditReferee(referee, true);
			int itemId = save.editRefereeData.Count - 1;
			WorkshopScreen<Menu_Workshop_Referee_PublishMain>("Scene_Workshop_PublishReferee");
			Assert.Equal("Workshop Referee", GameObject.Find("Canvas/Dialog_PublishItemListWindow(Clone)/Item" + itemId + "/Name").GetComponent<UnityEngine.UI.Text>().text);
			ulong published = PublishFirstItem(() => new Menu_Workshop_PublishInfo(Workshop_Item.Referee, itemId));
			InstallAndUninstall(published, "Referee", () =>
			{
				Assert.Equal(itemId + 2, save.editRefereeData.Count);
				RefereeData installed = save.editRefereeData[itemId + 1];
				Assert.Equal("Workshop Referee", installed.Prm.name);
				Assert.Equal(4, installed.Prm.outCount);
				Assert.Equal(new Color(1f, 0f, 0f, 1f), installed.appearanceData.costumeData[0].color[0, 0]);
				Assert.Equal(Workshop_Item.Referee, save.subscribeItemInfoData[0].GetItemType());
				Assert.Equal(itemId + 1, save.subscribeItemInfoData[0].GetItemId());
			});
			Assert.Equal(itemId + 1, save.editRefereeData.Count);
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		}
	}

	// Workshop, ring craft: a ring mat picture in the Decal/Mat folder is listed by the ring craft
	// publish screen and published by its keys and buttons; subscribed, the title's download installs
	// it under the workshop's name beside it; the uninstall screen ("RingCraft") removes that file
	// and the record, and leaves the player's own picture.
	[Fact]
	public void RingCraftIsPublishedInstalledAndUninstalledThroughTheWorkshopScreens()
	{
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			BootGame();
			string folder = Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Ring_Mat);
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(folder + "MyMat.png", new Texture2D(8, 8).EncodeToPNG());
			WorkshopScreen<Menu_Workshop_RingCraft_PublishMain>("Scene_Workshop_PublishRingCraft");
			Assert.Equal("MyMat", GameObject.Find("Canvas/Dialog_PublishItemListWindow(Clone)/Item0/Name").GetComponent<UnityEngine.UI.Text>().text);
			ulong published = PublishFirstItem(() => new Menu_Workshop_PublishInfo(Workshop_Item.RingCraft, (int)Workshop_SubItem_RingCraft.RingMat, "MyMat"));
			InstallAndUninstall(published, "RingCraft", () => Assert.Equal(2, Directory.GetFiles(folder).Length));
			Assert.Equal(new[] { folder + "MyMat.png" }, Directory.GetFiles(folder));
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		}
	}

	// A blank 8x8 picture of the given kind, saved as the paint tool's character craft game data
	// (name.pttex), which the character craft publish screen lists.
	static void SaveCharaCraftTexture(EditTexKindEnum kind, string name)
	{
		string folder = Pnt_PaintToolGlobal.GetGameDataPath(CraftTypeEnum.CharaCraft);
		Directory.CreateDirectory(folder);
		Pnt_UserTexture texture = new Pnt_UserTexture();
		texture.kind = (int)kind;
		texture.image = ZipLib.Compress(name, new Texture2D(8, 8).EncodeToPNG());
		texture.size = texture.image.Length;
		Pnt_PaintToolIO.SaveAsGameData(folder + name + ".pttex", texture);
	}

	// Workshop, character craft: a face texture saved as the paint tool's game data (.pttex) is
	// listed by the character craft publish screen and published by its keys and buttons;
	// subscribed, the title's download installs its picture in the paint tool's image folder; the
	// uninstall screen ("CharaCraft") removes it and the record.
	[Fact]
	public void CharaCraftIsPublishedInstalledAndUninstalledThroughTheWorkshopScreens()
	{
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			BootGame();
			SaveCharaCraftTexture(EditTexKindEnum.Parts_Face, "MyFace");
			WorkshopScreen<Menu_Workshop_CharaCraft_PublishMain>("Scene_Workshop_PublishCharaCraft");
			Assert.Equal("MyFace", GameObject.Find("Canvas/Dialog_PublishItemListWindow(Clone)/Item0/Name").GetComponent<UnityEngine.UI.Text>().text);
			ulong published = PublishFirstItem(() => new Menu_Workshop_PublishInfo(Workshop_Item.CharaCraft, (int)Workshop_SubItem_CharaCraft.Parts_Face, "MyFace"));
			string images = Pnt_PaintToolGlobal.GetExternalImagePath(EditTexKindEnum.Parts_Face);
			InstallAndUninstall(published, "CharaCraft", () => Assert.Single(Directory.GetFiles(images)));
			Assert.Empty(Directory.GetFiles(images));
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		}
	}

	// Workshop, character craft: a .pttex whose picture is not a character craft item (a ring mat)
	// is listed but cannot be loaded; confirming it leaves the screen on its list, and nothing throws.
	[Fact]
	public void CharaCraftPublishIgnoresAConfirmOnAnItemThatDidNotLoad()
	{
		Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
		try
		{
			BootGame();
			SaveCharaCraftTexture(EditTexKindEnum.Ring_Mat, "MyMat");
			WorkshopScreen<Menu_Workshop_CharaCraft_PublishMain>("Scene_Workshop_PublishCharaCraft");
			Press(KeyCode.Z);
			Assert.False(GameObject.Find("Canvas/Dialog_InputPublishInfo(Clone)").activeInHierarchy);
		}
		finally
		{
			Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
		}
	}

	// Costume edit hand-back: the costume editor is opened from the referee edit menu as a tool
	// scene (Menu_RefereeEdit's load with GlobalParam.Call_ToolSceneAsync); when the editor leaves
	// ("DebugMenu", routed by GlobalParam) the referee edit menu loads again, and its Awake must
	// still see where the editor was opened from: that is what makes it take the edited costume
	// back (Menu_RefereeEdit.GetCos; Dialog_Create does the same for wrestlers).
	[Fact]
	public void CostumeEditorReturnsToTheMenuThatOpenedIt()
	{
		typeof(GlobalParam).GetField("flg_InMatch", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		GlobalParam.flg_CallDebugMenu = false;
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_RefereeEdit");
		FrameLoop.Step();
		GlobalParam.Call_ToolSceneAsync("COSEDIT");
		UnityEngine.SceneManagement.SceneManager.LoadScene("COSEDIT");
		FrameLoop.Step();

		string back = GlobalParam.LoadSceneAsync("DebugMenu", false);
		Assert.Equal("Scene_RefereeEdit", back);
		UnityEngine.SceneManagement.SceneManager.LoadScene(back);
		FrameLoop.Step();
		Assert.Equal("Scene_RefereeEdit", GlobalParam.befor_scene);
	}

	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	// The objects a referee menu scene holds that its screens look up by name, and its driver.
	static void RefereeScene<T>(params string[] basePlane) where T : Component
	{
		string[] lines = { "UI_Camera: Camera", "Guide: Guide", "Guide/ButtonObj/Sprite: SpriteRenderer", "Guide/TextObj/Sprite: SpriteRenderer", "Guide/TextObj/ScrollView/Label: UILabel, ScrollText" };
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root", lines.Concat(basePlane).ToArray())).name = "UI_Root";
		UnityEngine.Object.Instantiate(PrefabPlaceholder.Create("UI_Root_Dialog", "UI_DialogCamera: Camera")).name = "UI_Root_Dialog";
		MainCamera();
		GameObject manager = new GameObject("Scene_Manager");
		manager.SetActive(false);
		manager.AddComponent<Menu_ResourceManager>();
		manager.AddComponent<T>();
		manager.SetActive(true);
	}

	// Runs frames until the scene named next is active.
	static void RunTo(string next)
	{
		for (int i = 0; i < 600 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != next; i++) FrameLoop.Step();
		Assert.Equal(next, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		FrameLoop.Step();
	}

	// Referee create: the booted game's Menu_RefereeCreate, "Create Referee", then the edit menu
	// (Menu_RefereeEdit) on the new referee with its scene's objects.
	static void OpenRefereeEdit()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_CreateReferee");
		FrameLoop.Step();
		RefereeScene<Menu_RefereeCreate>();
		FrameLoop.Run(60);
		Press(KeyCode.Z);
		RunTo("Scene_RefereeEdit");
		List<string> plane = new List<string> { "UI_Camera/BasePlane: UISprite", "UI_Camera/BasePlane/RefereeView", "UI_Camera/BasePlane/RefereeView/RefereeName: UILabel" };
		for (int i = 0; i < 5; i++) plane.Add("UI_Camera/BasePlane/Curosr" + i + "/BasePlane: UISprite");
		for (int i = 0; i < 5; i++) plane.Add("UI_Camera/BasePlane/Curosr" + i + "/BasePlane/Label: UILabel");
		GameObject referee = new GameObject("RefereeMan");
		referee.SetActive(false);
		referee.AddComponent<RefereeMan>().Prefab_Referee = PrefabPlaceholder.Create("Referee", ": Referee", "Shadow", ": Referee.Prefab_Shadow = Shadow");
		referee.SetActive(true);
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		RefereeScene<Menu_RefereeEdit>(plane.ToArray());
		FrameLoop.Run(60);
	}

	// Referee create and edit, as a user goes: "Create Referee" opens the edit menu on a new
	// referee; its name and skills dialog sets the fall count from its list; Save's new row adds
	// the referee; a fresh SaveData reads it back.
	[Fact]
	public void NewEditRefereeIsSavedAndReadBack()
	{
		BootGame();
		int before = SaveData.inst.editRefereeData.Count;
		OpenRefereeEdit();
		int fallCount = Menu_RefereeCreate.referee_data.Prm.fallCount;

		Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		Press(KeyCode.X);
		Press(KeyCode.X);
		FrameLoop.Run(30);
		Assert.Null(GameObject.Find("Dialog_RefereeSkil(Clone)"));
		Press(KeyCode.UpArrow);
		Press(KeyCode.Z);
		Press(KeyCode.Z);

		RefereeData back = Reload(SaveData.inst).GetEditRefereeData_Idx(before);
		Assert.Equal(RefereeDataManager.inst.GetPresetRefereeParam(RefereeID.MrJudgement).name, back.Prm.name);
		Assert.Equal(fallCount + 1, back.Prm.fallCount);
		Assert.Equal(StanceEnum.Referee, back.appearanceData.stance);
	}

	// Referee edit, overwrite: a new referee saved over a saved one's row (the save list's row,
	// the overwrite question answered yes) takes its place and keeps its slot and referee ID.
	[Fact]
	public void OverwrittenEditRefereeKeepsItsSlotAndId()
	{
		BootGame();
		SaveData.inst.AddEditReferee(NewReferee("Old Name"), true);
		int slot = SaveData.inst.editRefereeData.Count - 1;
		RefereeID id = SaveData.inst.editRefereeData[slot].editRefereeID;
		SaveData.inst.Save();
		OpenRefereeEdit();

		Press(KeyCode.Z);
		for (int i = 0; i <= slot; i++) Press(KeyCode.DownArrow);
		Press(KeyCode.Z);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Z);
		FrameLoop.Run(30);

		SaveData reloaded = Reload(SaveData.inst);
		Assert.Equal(slot + 1, reloaded.editRefereeData.Count);
		Assert.Equal(id, reloaded.editRefereeData[slot].editRefereeID);
		Assert.Equal(RefereeDataManager.inst.GetPresetRefereeParam(RefereeID.MrJudgement).name, reloaded.editRefereeData[slot].Prm.name);
	}

	// Ring craft: Rng_Main opens on its scene's objects; New, a turnbuckle style picked in the design
	// window, then Save and the save window's new row add the ring and save; a fresh SaveData reads
	// it back.
	[Fact]
	public void RingCraftSavesANewRingThroughItsSaveWindow()
	{
		BootGame();
		Guide();
		// The decal folders beside the game's data folder, as installed.
		foreach (string decal in new[] { "Mat", "Apron", "Cornermat", "Post" })
			Directory.CreateDirectory(Path.Combine(Application.dataPath, "..", "Decal", decal));
		new GameObject("Canvas");
		new GameObject("EventSystem").AddComponent<EventSystem>();
		MainCamera();
		// The ring model's named materials are art that its placeholder does not hold.
		foreach (MeshRenderer r in ((GameObject)Resources.Load("Stage/Ring/Ring")).GetComponentsInChildren<MeshRenderer>(true))
		{
			string[] names = r.name != "Mat" ? new[] { r.name.TrimEnd('A', 'B', 'C').TrimEnd('_') } : new[] { "Mat_West_In", "Mat_East_In", "Mat_West_Down", "Mat_East_Down", "Mat_West_Out", "Mat_East_Out" };
			r.sharedMaterials = Array.ConvertAll(names, n => new Material((Shader)null) { name = n });
		}
		GameObject rope = PrefabPlaceholder.Create("RopeBundle", ": RopeBundle");
		foreach (string r in new[] { "Rope_Top", "Rope_Middle", "Rope_Bottom", "Shadow_Top", "Shadow_Middle", "Shadow_Bottom" })
		{
			RopeMesh m = PrefabPlaceholder.Create(r, ": RopeMesh, MeshFilter, MeshRenderer").GetComponent<RopeMesh>();
			m.ropeTex = new Texture[4];
			m.GetComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
			m.transform.SetParent(rope.transform);
		}
		GameObject scene = new GameObject("Rng_Main");
		scene.SetActive(false);
		Rng_Main main = scene.AddComponent<Rng_Main>();
		main.prefab_RopeBundle = rope;
		SetField(main, "m_Title", new[] { new GameObject("Title"), new GameObject("Title_Signboard") });
		scene.SetActive(true);
		FrameLoop.Run(60);
		int before = SaveData.inst.editRingData.Count;

		Send(true);
		Point("Canvas/SubMenu(Clone)/Menu/Items/RingDesign", true);
		GameObject.Find("Canvas/RingDesign(Clone)/SettingPanel/CornerMat/Content").GetComponent<Cos_Dropdown>().value = (int)CornerMatType.Triangle2;
		Point("Canvas/RingDesign(Clone)/Decide", true);
		Point("Canvas/SubMenu(Clone)/Menu/Items/Save", true);
		Send(true);

		SaveData reloaded = Reload(SaveData.inst);
		Assert.Equal(before + 1, reloaded.editRingData.Count);
		Assert.Equal(Rng_TextResources.GetText(Rng_Text.NewSaveData), reloaded.editRingData[before].name);
		Assert.Equal(CornerMatType.Triangle2, reloaded.editRingData[before].cornerMatType);
		Assert.Equal("New", EventSystem.current.currentSelectedGameObject.name);
	}

	// Belt craft: Blt_Main opens on its scene's objects; New, the title's name typed in the config
	// window's input, then Save and the save list's "new save" row add the belt and save. A second
	// belt is saved the same way over a list that now holds a row; a new boot reads both back, and
	// the load list lists them.
	[Fact]
	public void BeltCraftSavesTwoNewBeltsThroughItsSaveList()
	{
		BootGame();
		int before = SaveData.inst.titleMatch_Data.Count;
		BeltScene();
		SaveBelt("Craft Title");
		Assert.Equal("NewCreate", EventSystem.current.currentSelectedGameObject.name);
		SaveBelt("Second Title");

		FrameLoop.Reset();
		GamePadMan.initialized = false;
		BootGame();
		List<TitleMatch_Data> back = SaveData.inst.titleMatch_Data;
		Assert.Equal(before + 2, back.Count);
		Assert.Equal(PresetBeltID.Edit, back[before].presetBeltID);
		Assert.Equal("Craft Title", back[before].titleName);
		Assert.Equal("Second Title", back[before + 1].titleName);
		BeltScene();
		Point("Canvas/MainMenu(Clone)/DataLoad", true);
		Transform row = EventSystem.current.currentSelectedGameObject.transform.parent;
		Assert.Equal("Craft Title", row.Find("Button/name").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("Second Title", row.parent.Find("1/Button/name").GetComponent<UnityEngine.UI.Text>().text);
	}

	static void BeltScene()
	{
		new GameObject("Canvas");
		new GameObject("EventSystem").AddComponent<EventSystem>();
		GameObject scene = new GameObject("Blt_Main");
		scene.AddComponent<Blt_Belt>();
		scene.AddComponent<Blt_BeltTexManager>();
		scene.AddComponent<Blt_Main>();
		FrameLoop.Run(60);
	}

	// From the main menu's New: the config window, the name typed, Save, the "new save" row.
	static void SaveBelt(string title)
	{
		Point("Canvas/MainMenu(Clone)/NewCreate", true);
		Point("Canvas/SubMenu(Clone)/Edit", true);
		Send(true);
		Send(true);
		GameObject.Find("Canvas/InputNameWindow(Clone)/InputWindow/InputField").GetComponent<Blt_InputField>().text = title;
		Point("Canvas/InputNameWindow(Clone)/InputWindow/Ok", true);
		Point("Canvas/BeltConfigWindow(Clone)/ConfigPanel/Enter/Button", true);
		Point("Canvas/SubMenu(Clone)/Save", true);
		Send(true);
	}

	// Costume edit on a wrestler: the create menu hands the edit wrestler's costume to the editor
	// (Dialog_Create.SendCos: a new editor context starts on JohnSmith's base parts from the parts
	// list, then takes the wrestler's banks), the editor's start takes that context as its own, a
	// change made there goes back with Dialog_Create.GetCos, the costume is written as a .cos
	// file and read back equal by Cos_CoseditIO, and the editor opens the read-back costume with the change.
	[Fact]
	public void CostumeEditorOpensAWrestlersCostumeAndItsChangeReadsBack()
	{
		Boot();
		EditWrestlerData wrestler = new EditWrestlerData();
		wrestler.wrestlerParam.Set(PresetWrestlerDataMan.inst.GetPresetWrestlerParam(WrestlerID.JohnSmith));
		wrestler.appearanceData.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData(WrestlerID.JohnSmith));
		CreateMenu_SceneManager.edit_data = wrestler;
		Dialog_Create.wparam = wrestler.wrestlerParam;
		Dialog_Create.SendCos(wrestler);

		// Cos_Main.Start's first steps (the rest wires the editor scene's UI).
		typeof(Cos_Main).GetField("mGlobalContext", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Dialog_Create.g_cos_data);
		typeof(Cos_Main).GetMethod("LoadPreset", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new GameObject("Cos_Main").AddComponent<Cos_Main>(), null);
		Cos_GlobalContext context = Cos_Main.Context;
		Assert.Equal("b_ch_0000_m", context.parts[0].layerTex[(int)PartsTexEnum.Chest, 0]);
		Assert.True(context.bank.valid[0]);

		Color red = new Color(0.75f, 0.125f, 0.25f, 1f);
		context.parts[0].color[(int)PartsTexEnum.Chest, 0] = red;
		context.parts[0].contrast[(int)PartsTexEnum.Chest, 0] = 2;
		context.parameter[0].partsScale[(int)PartsTexEnum.Body] = 125;
		Dialog_Create.GetCos(wrestler);

		string path = Path.Combine(m_Dir, "wrestler.cos");
		PresetCostumeDataMan.OutputCostumeData(path, CreateMenu_SceneManager.edit_data.appearanceData);
		WrestlerAppearanceData back = new WrestlerAppearanceData();
		Cos_CoseditIO.ReadCosData(path, back);
		Assert.Equal(1.25f, back.costumeData[0].partsScale[(int)PartsTexEnum.Body]);
		Assert.Equal(CreateMenu_SceneManager.edit_data.appearanceData.formSize, back.formSize);
		for (int slot = 0; slot < 4; slot++) AssertSameCostume(CreateMenu_SceneManager.edit_data.appearanceData.costumeData[slot], back.costumeData[slot]);

		CreateMenu_SceneManager.edit_data.appearanceData = back;
		Dialog_Create.SendCos(wrestler);
		Cos_GlobalContext reopened = Dialog_Create.g_cos_data;
		Assert.Equal("b_ch_0000_m", reopened.parts[0].layerTex[(int)PartsTexEnum.Chest, 0]);
		Assert.Equal(red, reopened.parts[0].color[(int)PartsTexEnum.Chest, 0]);
		Assert.Equal(2, reopened.parts[0].contrast[(int)PartsTexEnum.Chest, 0]);
		Assert.Equal(125, reopened.parameter[0].partsScale[(int)PartsTexEnum.Body]);
		Assert.Equal(wrestler.appearanceData.stance, (StanceEnum)reopened.kamae);
	}
}
