using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PromotionTests;	// the save, scene and new-game helpers shared with it

// Promotion mode (DLC) menus: the top menu's new-game dialogs and the main menu's own screens. The DLC
// gate stays in force; these tests start behind it, loading the mode's scenes as its menus load them.
[Collection("SaveData")]
public class PromotionMenuTests : IDisposable
{
	static readonly string[] OrgNames = { "Alpha", "Bravo", "Charlie", "Delta", "Echo" };

	readonly SaveData previousSave = SaveData.inst;
	readonly SaveData save;
	readonly string bootDir = Path.Combine(Path.GetTempPath(), "PromotionMenuTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> exceptions = new List<string>();

	public PromotionMenuTests()
	{
		FrameLoop.Reset();
		Application.logMessageReceived += OnLog;
		Application.dataPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data"));

		// Five promotions with a full group each: the first is the save's own, the other four meet
		// the new game's conditions.
		save = PromotionTests.NewSave(OrgNames);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		SaveData.inst = previousSave;
		FP_ProgressData.current = null;
		Org_GlobalParam.isPlayOrg = false;
		FPM_Menu_BeginningMonth._startGame = false;
		GlobalParam.keep_scene = string.Empty;
		Input.inputString = "";
		FrameLoop.Reset();
		GamePadMan.initialized = false;
		try { Directory.Delete(bootDir, true); } catch (IOException) { }
	}

	void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Exception) exceptions.Add(condition + "\n" + stackTrace);
	}

	void Boot()
	{
		GameStart.Boot(bootDir);
		for (int frame = 0; frame < 3000 && SceneManager.GetActiveScene().name != "Scene_Title" && exceptions.Count == 0; frame++)
		{
			Input.SetMouseButton(0, frame % 2 == 1);
			FrameLoop.Step();
		}
		Input.SetMouseButton(0, false);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		SaveData.inst = save;
		foreach (EditWrestlerData ewd in save.editWrestlerData)
		{
			// As the editor dresses them, so their pictures can be drawn.
			ewd.appearanceData.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData((WrestlerID)0));
		}
	}

	void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(20);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	void Type(string text)
	{
		Input.inputString = text;
		FrameLoop.Step();
		Input.inputString = "";
		FrameLoop.Run(5);
	}

	// The promotion top menu's scene as PromotionTests builds it, opened.
	FP_TopMenu OpenTopMenu()
	{
		FP_TopMenu top = PromotionTests.OpenTopMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(top.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return top;
	}

	// New Game, New Promotion: its set-up names it (an emptied name cannot be confirmed: the input
	// dialog's own check keeps OK out of reach, and its cancel keeps the name before), the
	// confirmation creates it, and the difficulty and entry dialogs choose the game's; the top menu
	// hands on to the new game's set-up with the choices.
	[Fact]
	public void NewPromotionIsNamedAndItsDifficultyAndEntryChosen()
	{
		Boot();
		FP_TopMenu top = OpenTopMenu();
		Press(KeyCode.Return);	// New Game
		Press(KeyCode.Return);	// New Promotion
		FP_NewOrgSetting setting = UnityEngine.Object.FindObjectOfType<FP_NewOrgSetting>();
		Assert.NotNull(setting);
		FrameLoop.Run(20);

		// The short name: emptied, the dialog answers Return on it with Cancel, and the name stays.
		Press(KeyCode.Return);
		Dialog_InputText input = setting.GetComponentInChildren<Dialog_InputText>();
		Assert.NotNull(input);
		Type("\b\b\b\b\b\b");
		Type("\r");
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Assert.Null(setting.GetComponentInChildren<Dialog_InputText>());
		Assert.NotEqual(string.Empty, setting.Org_Name_Short);
		string before = setting.Org_Name_Short;

		// Typed, submitted and confirmed, it is the promotion's short name.
		Press(KeyCode.Return);
		Type(new string('\b', before.Length) + "NEW");
		Type("\r");
		Press(KeyCode.Return);	// OK
		FrameLoop.Run(40);
		Assert.Equal("NEW", setting.Org_Name_Short);

		// Up to OK (the cursor wraps round), confirmed; the confirmation's Yes opens the difficulty
		// dialog.
		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		FrameLoop.Run(20);
		Assert.True(top.isNewOrgCreated);
		Assert.Equal("NEW", top.NewOrgNameShort);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FP_Dialog_DifficultySelect>());
		FrameLoop.Run(20);
		Press(KeyCode.DownArrow);	// Normal
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Assert.Equal((int)FP_Difficulty.Normal, top.SelectDifficulty);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_EntrySelect>());
		FrameLoop.Run(20);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);	// 8 promotions
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Assert.Equal(8, top.SelectOrgCount);
		Assert.True(FP_NewGameSetting.inst.gameObject.activeSelf);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Going back through the new game's dialogs: the entry dialog's cancel reopens the difficulty
	// dialog, whose cancel reopens the new promotion's set-up with its typed name kept (not reset to
	// the defaults); the set-up's Return leaves no promotion created.
	[Fact]
	public void NewPromotionDialogsGoBackKeepingTheName()
	{
		Boot();
		FP_TopMenu top = OpenTopMenu();
		Press(KeyCode.Return);	// New Game
		Press(KeyCode.Return);	// New Promotion
		FrameLoop.Run(20);
		FP_NewOrgSetting setting = UnityEngine.Object.FindObjectOfType<FP_NewOrgSetting>();
		Press(KeyCode.Return);
		Type(new string('\b', setting.Org_Name_Short.Length) + "NEW");
		Type("\r");
		Press(KeyCode.Return);	// OK
		FrameLoop.Run(40);
		Press(KeyCode.UpArrow);
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		FrameLoop.Run(40);
		Press(KeyCode.Return);	// Easy
		FrameLoop.Run(40);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_EntrySelect>());

		Press(KeyCode.X);
		FrameLoop.Run(40);
		Assert.Null(UnityEngine.Object.FindObjectOfType<Dialog_EntrySelect>());
		Assert.Equal(-1, top.SelectOrgCount);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FP_Dialog_DifficultySelect>());
		Press(KeyCode.X);
		FrameLoop.Run(40);
		Assert.Null(UnityEngine.Object.FindObjectOfType<FP_Dialog_DifficultySelect>());
		Assert.Equal(-1, top.SelectDifficulty);
		Assert.Equal("NEW", setting.Org_Name_Short);
		Assert.False(setting.IsEnd());

		Press(KeyCode.UpArrow);
		Press(KeyCode.LeftArrow);	// Return
		Press(KeyCode.Return);
		FrameLoop.Run(40);
		Assert.True(setting.IsReturn());
		Assert.False(top.isNewOrgCreated);
		Assert.False(FP_NewGameSetting.inst.gameObject.activeSelf);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// The promotion main menu's scene (Scene_OrganizationManagement_MainMenu) as far as its code and
	// its screens look it up: the roots, the wrestlers' pictures and draw order, the month's data
	// labels and the five sub-menus, which sit under the UI camera (the screens hand back to them
	// there by name).
	internal static FP_MainMenu PlaceMainMenu()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		new GameObject("Scene_Manager").AddComponent<Menu_ResourceManager>();
		new GameObject("PriorityManager").AddComponent<PriorityManager>();
		new GameObject("Ring").AddComponent<Ring>();
		new GameObject("PlayerMan").AddComponent<PlayerMan>().Prefab_Player = PrefabPlaceholder.Create("Player", ": Player", "UserName", "Shadow", ": Player.Prefab_Shadow = Shadow");
		Spawn("UI_Root", "UI_Camera: Camera", "UI_Camera/Title: UISprite", "UI_Camera/Bg: UITexture", "UI_Camera/Event_Menu: FP_MainMenu_Event",
			"UI_Camera/Management_Menu: FP_MainMenu_Manage", "UI_Camera/Personnel_Menu: FP_MainMenu_Talent", "UI_Camera/Group_Menu: FP_MainMenu_Stable",
			"UI_Camera/Records_Menu: FP_MainMenu_Records");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera", "UI_DialogCamera/Obj_BackGround");
		Spawn("UI", "Data/Year: UILabel", "Data/Month: UILabel", "Data/Label: UILabel", "Data/Expenses_MP: UILabel", "Data/MP: UILabel", "Data/Expenses: UILabel");
		Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText");
		new GameObject("Canvas").AddComponent<Canvas>();
		return Spawn("FP_MainMenu", ": FP_MainMenu").GetComponent<FP_MainMenu>();
	}

	// The main menu's scene, opened past the first month's message.
	FP_MainMenu OpenMainMenu()
	{
		FP_MainMenu menu = PlaceMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		for (int i = 0; i < 10 && Dialog_Event.inst != null; i++)
		{
			Press(KeyCode.Return);
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return menu;
	}

	// Closes the event message a screen shows after its choice.
	void PassEvents()
	{
		FrameLoop.Run(20);
		for (int i = 0; i < 10 && Dialog_Event.inst != null && Dialog_Event.inst.flg_Active; i++)
		{
			Press(KeyCode.Return);
		}
		FrameLoop.Run(20);
	}

	// Business, from the main menu's own buttons: the facilities screen builds the gym (its
	// expansion, confirmed, charges the month's expenses), and the goods screen produces the first
	// product; each screen's Return hands back to the business menu.
	[Fact]
	public void BusinessMenuBuildsAFacilityAndProducesGoods()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		OpenMainMenu();
		Assert.Null(FP_FacilityData.GetFacilityData(0, FP_FacilityData.FP_Facility.dojo));
		long spent = pd.GetSubMpEventSum(pd.date.month);

		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Business
		Press(KeyCode.Return);	// Expand the gym
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FPM_facility_matome>());
		Press(KeyCode.Return);	// the gym's expansion
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		PassEvents();
		Assert.Equal(1, FP_FacilityData.GetFacilityData(0, FP_FacilityData.FP_Facility.dojo).lv);
		Assert.True(pd.GetSubMpEventSum(pd.date.month) < spent);	// expenses are kept negative
		Press(KeyCode.X);
		Press(KeyCode.X);
		Assert.Null(UnityEngine.Object.FindObjectOfType<FPM_facility_matome>());

		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Produce goods
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<FPM_Goods_matome>());
		Press(KeyCode.Return);	// the first product
		FrameLoop.Run(20);
		Press(KeyCode.DownArrow);	// OK
		Press(KeyCode.Return);
		PassEvents();
		Assert.Equal(FP_UserGoodsData.eState.Sale, pd.goods[0].State);
		Assert.Equal(1000, pd.goods[0].Stock);
		Press(KeyCode.X);
		Press(KeyCode.X);
		Assert.Null(UnityEngine.Object.FindObjectOfType<FPM_Goods_matome>());
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Business > Produce goods on goods sold past their shelf life: the description counts a
	// month's sales of a third of the in-period threshold or more as strong (the first product)
	// and fewer as weak (the second).
	[Fact]
	public void GoodsPastTheirShelfLifeAreDescribedByTheirSales()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		for (int i = 0; i < 2; i++)
		{
			pd.goods[i].State = FP_UserGoodsData.eState.Sale;
			pd.goods[i].Month = FP_GoodsDataTable.GetGoodsData(pd.goods[i].GoodsID).Limit;
			pd.goods[i].CreateNum = 1000;
			pd.goods[i].Stock = 500;
		}
		pd.goods[0].BuyCntMonth = 200;	// over 1000 / (3 * 3)
		pd.goods[1].BuyCntMonth = 20;	// under 1000 / (6 * 3)
		OpenMainMenu();
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Business
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Produce goods
		FPM_Goods_description description = UnityEngine.Object.FindObjectOfType<FPM_Goods_description>();
		Assert.NotNull(description);
		int lang = (int)SaveData.GetLanguage();
		Func<string[]> texts = () => Array.ConvertAll(description.GetComponentsInChildren<UILabel>(), l => l.text);
		Assert.Contains(FP_StringData.Goods_SaleStateSummary[lang, 4], texts());	// strong near the end
		Assert.DoesNotContain(FP_StringData.Goods_SaleStateSummary[lang, 5], texts());
		Press(KeyCode.DownArrow);
		Assert.Contains(FP_StringData.Goods_SaleStateSummary[lang, 5], texts());	// weak near the end
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Personnel, from the main menu's own buttons: the scouting screen sends the first scout (its
	// status pulled down to a request, then OK and Yes), who is booked with his cost for the month.
	[Fact]
	public void PersonnelMenuSendsAScout()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		OpenMainMenu();
		Assert.Equal(0, pd.scout[0].scout_count);
		long spent = pd.GetSubMpEventSum(pd.date.month);

		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Personnel
		Press(KeyCode.Return);	// Scout
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_OrgScout>());
		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.RightArrow);
		}
		Press(KeyCode.Return);	// the first scout's status
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// request
		FrameLoop.Run(30);
		Press(KeyCode.UpArrow);	// OK
		Press(KeyCode.Return);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		PassEvents();
		Assert.Null(UnityEngine.Object.FindObjectOfType<Dialog_OrgScout>());
		Assert.True(pd.scout[0].scout_count > 0);
		Assert.True(pd.GetSubMpEventSum(pd.date.month) < spent);
		Assert.True(FP_MainMenu_Talent.inst.enabled);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Personnel, from the main menu's own buttons: Training Expedition picks a wrestler of the
	// promotion, whose training dialog (beside his information panel) sends him abroad for the fee.
	[Fact]
	public void PersonnelMenuSendsAWrestlerTraining()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		OpenMainMenu();
		long spent = pd.GetSubMpEventSum(pd.date.month);

		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Personnel
		for (int i = 0; i < 4; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Training Expedition
		Assert.NotNull(Dialog_WrestlerSelect.inst);
		Press(KeyCode.Return);	// the first wrestler
		FrameLoop.Run(30);
		Assert.NotNull(Dialog_OrgWarriorTraining.inst);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Dialog_OrgWrestlerInfo>());
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.RightArrow);	// OK
		Press(KeyCode.Return);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		PassEvents();
		FP_WrestlerData trained = pd.wrestlerList.Find(w => w.state == FP_WrestlerState.Training);
		Assert.NotNull(trained);
		Assert.Equal(1, trained.period);
		Assert.True(pd.GetSubMpEventSum(pd.date.month) < spent);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Personnel, from the main menu's own buttons: Offer Contract picks another promotion's
	// wrestler, whose summary (the talent screen) stands beside the event choice; Yes pays the
	// negotiation fee, the middle amount is offered and confirmed, and the month's offer is spent.
	[Fact]
	public void PersonnelMenuOffersAContract()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		OpenMainMenu();
		long spent = pd.GetSubMpEventSum(pd.date.month);

		for (int i = 0; i < 3; i++)
		{
			Press(KeyCode.DownArrow);
		}
		Press(KeyCode.Return);	// Personnel
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Offer Contract
		Assert.NotNull(Dialog_WrestlerSelect.inst);
		Press(KeyCode.Return);	// the first wrestler listed
		FrameLoop.Run(30);
		Assert.NotNull(Dialog_EventSelect.inst);
		Dialog_WrestlerInfoSimple summary = UnityEngine.Object.FindObjectOfType<Dialog_WrestlerInfoSimple>();
		Assert.NotNull(summary);
		Assert.NotEqual(string.Empty, summary.transform.Find("Label_Name").GetComponent<UILabel>().text);
		Press(KeyCode.RightArrow);	// Yes
		Press(KeyCode.Return);
		FrameLoop.Run(30);
		Press(KeyCode.DownArrow);	// the middle amount
		Press(KeyCode.Return);
		FrameLoop.Run(30);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		PassEvents();
		Assert.True(pd.CheckFlag(FP_ProgressFlag.WrestlerOfferContract));
		Assert.True(pd.GetSubMpEventSum(pd.date.month) < spent);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}
}
