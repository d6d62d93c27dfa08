using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PromotionTests;	// the save, scene and new-game helpers shared with it

// Promotion mode (DLC): a broadcaster taken on. The DLC gate stays in force; these tests start
// behind it, loading the mode's scenes as its menus load them.
[Collection("SaveData")]
public class PromotionBroadcastTests : IDisposable
{
	static readonly string[] OrgNames = { "Alpha", "Bravo", "Charlie", "Delta", "Echo" };

	readonly SaveData previousSave = SaveData.inst;
	readonly SaveData save;
	readonly string bootDir = Path.Combine(Path.GetTempPath(), "PromotionBroadcastTests_" + Guid.NewGuid().ToString("N"));
	readonly List<string> exceptions = new List<string>();

	public PromotionBroadcastTests()
	{
		FrameLoop.Reset();
		Application.logMessageReceived += OnLog;
		Application.dataPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../data"));

		// Five promotions with a full group each: the first is the save's own.
		save = PromotionTests.NewSave(OrgNames);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		SaveData.inst = previousSave;
		FP_ProgressData.current = null;
		Org_GlobalParam.isPlayOrg = false;
		FPM_Menu_BeginningMonth._startGame = false;
		FP_BroadcastEvent.Clear();
		FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Main;	// the broadcast screen leaves it on Business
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
		RunScene("Scene_Title");
		SaveData.inst = save;
		foreach (EditWrestlerData ewd in save.editWrestlerData)
		{
			// As the editor dresses them, so their pictures can be drawn.
			ewd.appearanceData.Set(PresetWrestlerDataMan.inst.GetPresetAppearanceData((WrestlerID)0));
		}
	}

	// Runs frames, clicking through the scene's windows, until it hands on to the next scene.
	void RunScene(string next)
	{
		for (int frame = 0; frame < 3000 && SceneManager.GetActiveScene().name != next && exceptions.Count == 0; frame++)
		{
			Input.SetMouseButton(0, frame % 2 == 1);
			FrameLoop.Step();
		}
		Input.SetMouseButton(0, false);
		Assert.True(next == SceneManager.GetActiveScene().name, string.Join("\n", exceptions));
	}

	void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		FrameLoop.Step();
		Input.SetKey(key, false);
		FrameLoop.Run(20);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// The promotion main menu's scene (Scene_OrganizationManagement_MainMenu) as its code and its
	// screens look it up (as PromotionMenuTests builds it), opened past the month's messages.
	void OpenMainMenu()
	{
		FP_MainMenu menu = PromotionMenuTests.PlaceMainMenu();
		FrameLoop.Step();
		for (int frame = 0; frame < 300 && !(menu.enabled && !Fade.GetInst().IsFade()) && exceptions.Count == 0; frame++)
		{
			FrameLoop.Step();
		}
		for (int i = 0; i < 10 && Dialog_Event.inst != null && Dialog_Event.inst.flg_Active; i++)
		{
			Press(KeyCode.Return);
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// The month's beginning (Scene_FP_BeginningMonth) as far as its code looks it up: the roots,
	// the title logo, the year and month figures (each under the holder the scene names) and the
	// driver, on the scene's manager.
	static void LoadBeginningMonthScene()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Spawn("UI_Root", "UI_Camera: Camera", "UI_Camera/Obj_Title: UISprite");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Guide guide = Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText").GetComponent<Guide>();
		List<string> scene = new List<string> { ": FPM_Menu_BeginningMonth" };
		foreach (string month in new[] { "Month", "Month_e" })
		{
			scene.Add(month + "/Text: Animator, FPM_beginningMonth_month");
			scene.Add(month + "/Text/Null/Num: UISprite");
			scene.Add(month + "/Text/Str: UISprite");
			scene.Add(month + "/Text: FPM_beginningMonth_month._monthSpr = " + month + "/Text/Null/Num");
			scene.Add(month + "/Text: FPM_beginningMonth_month._monthStr = " + month + "/Text/Str");
			scene.Add(month + "/Text: FPM_beginningMonth_month._nullP = " + month + "/Text/Null");
		}
		scene.Add(": FPM_Menu_BeginningMonth._monthObj = Month");
		scene.Add(": FPM_Menu_BeginningMonth._month_e = Month_e/Text");
		scene.Add("Year/Text: Animator, FPM_beginningMonth_year");
		foreach (string digits in new[] { "_year01", "_year10", "_year11", "_year01_e", "_year10_e", "_year11_e", "_year_3", "_year_3_e" })
		{
			scene.Add("Year/Text/" + digits + "/Digit: UISprite");
			scene.Add("Year/Text: FPM_beginningMonth_year." + digits + " = Year/Text/" + digits + "/Digit");
		}
		scene.Add("Year/Text: FPM_beginningMonth_year._yearStr = []");
		scene.Add("Year/Text: FPM_beginningMonth_year._yearStr_e = []");
		scene.Add(": FPM_Menu_BeginningMonth._yearObj = Year");
		GameObject manager = PrefabPlaceholder.Create("Scene_Manager", scene.ToArray());
		typeof(FPM_Menu_BeginningMonth).GetField("_guide", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(manager.GetComponent<FPM_Menu_BeginningMonth>(), guide);
		UnityEngine.Object.Instantiate(manager).name = "Scene_Manager";
	}

	// The broadcast contracts screen (Scene_FP_Broadcast) as far as its code looks it up: the
	// roots, and the driver with the scene's contract title (the shipped FPM_broadcast_title), the
	// holder of its boards and its button.
	static FPM_Menu_Broadcast LoadBroadcastScene()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Spawn("UI_Root", "UI_Camera: Camera");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Guide guide = Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText").GetComponent<Guide>();
		GameObject manager = PrefabPlaceholder.Create("Scene_Manager", ": FPM_Menu_Broadcast", "Boards", "Button: UISprite",
			": FPM_Menu_Broadcast._boad_prefab = @Interface/FPM_broadcast/prefab/FPM_broadcast_title", ": FPM_Menu_Broadcast._board_parent = Boards",
			": FPM_Menu_Broadcast._btn_obj = Button");
		typeof(FPM_Menu_Broadcast).GetField("_guide", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(manager.GetComponent<FPM_Menu_Broadcast>(), guide);
		GameObject scene = UnityEngine.Object.Instantiate(manager);
		scene.name = "Scene_Manager";
		return scene.GetComponent<FPM_Menu_Broadcast>();
	}

	// A promotion a year and a half on (each month's close, Dialog_FPM_Result, counts every area's
	// wait down by one, from 18, while no contract runs): no area keeps its broadcasters waiting.
	static void WaitOver(FP_ProgressData pd)
	{
		for (int i = 0; i < pd.broadcast_interval.Length; i++)
		{
			pd.broadcast_interval[i] = 0;
		}
	}

	// From the main menu, Next Month closes the month through the month-end CPU logic, which hands
	// on to the next scene (the year end after December).
	void NextMonth(string next)
	{
		OpenMainMenu();
		Press(KeyCode.Return);	// Next Month
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);	// Yes
		RunScene("Scene_OrganizationManagement_CpuLogic");
		LoadCpuLogicScene();
		RunScene(next);
	}

	// The month closed (NextMonth) hands on to the next month's beginning; its events (answered No,
	// but a broadcaster's offer, which takes the given answer) hand on to the main menu. Returns the
	// broadcast offered, or 0.
	int CloseTheMonth(bool accept)
	{
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		NextMonth("Scene_FP_BeginningMonth");
		LoadBeginningMonthScene();
		int offered = 0;
		for (int frame = 0; frame < 5000 && SceneManager.GetActiveScene().name != "Scene_FP_MainMenu" && exceptions.Count == 0; frame++)
		{
			EndOpenAnimations();
			if (Dialog_EventSelect.inst != null && Dialog_EventSelect.inst.flg_Active)
			{
				Input.SetKey(KeyCode.Return, false);
				FrameLoop.Run(5);
				// The offer's board stands beside its choice; the offer is in its slot till answered.
				bool offer = UnityEngine.Object.FindObjectOfType<FPM_Broadcast_title>() != null;
				if (offer)
				{
					offered = pd.regist_broadcast[pd.regist_broadcast[1].BroadcastID != 0 ? 1 : 0].BroadcastID;
				}
				Press(offer && accept ? KeyCode.RightArrow : KeyCode.LeftArrow);
				Press(KeyCode.Return);
				continue;
			}
			Input.SetKey(KeyCode.Return, frame % 2 == 1);
			FrameLoop.Step();
		}
		Input.SetKey(KeyCode.Return, false);
		Assert.True(SceneManager.GetActiveScene().name == "Scene_FP_MainMenu", string.Join("\n", exceptions));
		return offered;
	}

	// Closes months till a broadcaster's offer comes. Half the months bring none
	// (Organization_PlayerEvent.Add_ContractBroadcast): the game's random numbers start from a
	// fixed seed, and a month without an offer is closed again.
	int CloseMonthsTillAnOffer(bool accept)
	{
		UnityEngine.Random.InitState(1);
		int offered = 0;
		for (int month = 0; month < 8 && offered == 0; month++)
		{
			offered = CloseTheMonth(accept);
		}
		Assert.NotEqual(0, offered);
		return offered;
	}

	// A booted new game, its probability data loaded as the top menu loads it.
	FP_ProgressData StartBootedPromotion()
	{
		Boot();
		FP_ProgressData pd = StartNewPromotion();
		System.Collections.IEnumerator load = FP_MatchCardMaker.LoadProbabilityData();
		while (load.MoveNext()) { }
		return pd;
	}

	// From the main menu: Business, then down twice (to Sponsor; without a sponsor it is passed
	// over).
	void OpenBusinessSecondDown()
	{
		OpenMainMenu();
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);	// Business
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
	}

	// A broadcaster taken on by keys: the month closes, the next month's beginning brings a
	// broadcaster's offer with its board, Yes takes it, and the main menu's Business > Broadcast
	// Contracts (enabled now) shows the contract's board.
	[Fact]
	public void BroadcastersOfferIsTakenAndItsContractShown()
	{
		FP_ProgressData pd = StartBootedPromotion();
		WaitOver(pd);
		int offered = CloseMonthsTillAnOffer(true);
		Assert.Equal(offered, pd.regist_broadcast[0].BroadcastID);
		FP_BroadcastData contract = FP_BroadcastDataTable.GetBroadcastData(pd.regist_broadcast[0].BroadcastID);
		Assert.NotNull(contract);
		Assert.Equal(contract.ContractMonth, pd.regist_broadcast[0].Contract_Month);
		// The promotion's save keeps it.
		MemoryStream stream = new MemoryStream();
		FP_ProgressData_Save.Wrire_ProgressData(new BinaryWriter(stream), pd);
		stream.Position = 0;
		FP_ProgressData_Load.InitLoadFuncTbl();
		FP_ProgressData loaded = FP_ProgressData_Load.Read_ProgressData(new BinaryReader(stream));
		Assert.Equal(offered, loaded.regist_broadcast[0].BroadcastID);
		Assert.Equal(contract.ContractMonth, loaded.regist_broadcast[0].Contract_Month);

		OpenBusinessSecondDown();
		Press(KeyCode.Return);	// Broadcast Contracts
		RunScene("Scene_FP_Broadcast");
		FPM_Menu_Broadcast screen = LoadBroadcastScene();
		FrameLoop.Run(30);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		FPM_Broadcast_title[] boards = screen.GetComponentsInChildren<FPM_Broadcast_title>();
		Assert.Single(boards);	// the next contract's board is hidden
		UILabel[] labels = boards[0].GetComponentsInChildren<UILabel>();
		int lang = (int)SaveData.GetLanguage();
		Assert.Equal(FP_StringData.Broadcast_Area_Name[lang, (int)contract.Area], labels[1].text);
		Assert.Equal(FP_StringData.GetMoneyString(contract.PriceMonth, true), labels[7].text);

		// Return hands back to the main menu.
		Press(KeyCode.Return);
		RunScene("Scene_FP_MainMenu");
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// An offer while the current contract has six months or fewer left is for the next contract:
	// taken, it waits in the second slot, and Broadcast Contracts shows both boards, the next one
	// greyed below the current.
	[Fact]
	public void OfferNearTheContractsEndIsTakenAsTheNext()
	{
		FP_ProgressData pd = StartBootedPromotion();
		WaitOver(pd);
		pd.regist_broadcast[0].BroadcastID = 1;	// a local contract of nine months, three of them broadcast
		pd.regist_broadcast[0].Contract_Month = 6;
		int offered = CloseMonthsTillAnOffer(true);
		Assert.Equal(1, pd.regist_broadcast[0].BroadcastID);
		Assert.Equal(offered, pd.regist_broadcast[1].BroadcastID);

		OpenBusinessSecondDown();
		Press(KeyCode.Return);	// Broadcast Contracts
		RunScene("Scene_FP_Broadcast");
		FPM_Menu_Broadcast screen = LoadBroadcastScene();
		FrameLoop.Run(30);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		FPM_Broadcast_title[] boards = screen.GetComponentsInChildren<FPM_Broadcast_title>();
		Assert.Equal(2, boards.Length);
		Assert.True(boards[0].transform.localPosition.y > boards[1].transform.localPosition.y);
		int lang = (int)SaveData.GetLanguage();
		FP_BroadcastData next = FP_BroadcastDataTable.GetBroadcastData(offered);
		Assert.Equal(FP_StringData.Broadcast_Area_Name[lang, (int)next.Area], boards[1].GetComponentsInChildren<UILabel>()[1].text);
		Assert.Equal(Color.grey, boards[1].GetBoardObj().transform.Find("Frame").GetComponent<UISprite>().color);
		Assert.NotEqual(Color.grey, boards[0].GetBoardObj().transform.Find("Frame").GetComponent<UISprite>().color);
	}

	// Refused (No), the offer leaves no contract, its area waits one to six months before it
	// offers again, and Business passes Broadcast Contracts over: down twice from the gym is
	// Return, back to the main menu.
	[Fact]
	public void RefusedOfferLeavesNoContractAndItsAreaWaits()
	{
		FP_ProgressData pd = StartBootedPromotion();
		WaitOver(pd);
		int offered = CloseMonthsTillAnOffer(false);
		Assert.Equal(0, pd.regist_broadcast[0].BroadcastID);
		Assert.InRange(pd.broadcast_interval[(int)FP_BroadcastDataTable.GetBroadcastData(offered).Area], 1, 6);

		OpenBusinessSecondDown();
		Press(KeyCode.X);	// on Return, it leaves
		Assert.False(FP_MainMenu_Manage.inst.gameObject.activeSelf);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// Which broadcasters offer (FP_BroadcastDataTable.GetBroadcastList): none while an area's wait
	// has not run out (a new promotion's lasts 18 months); then those whose area's terms the
	// promotion meets (a regional one asks 50,000,000 MP of it, a local one none).
	[Fact]
	public void BroadcastersOfferOnceTheWaitIsOverAndTheTermsAreMet()
	{
		FP_ProgressData pd = StartNewPromotion();
		Assert.Empty(FP_BroadcastDataTable.GetBroadcastList());
		WaitOver(pd);
		FP_OrgData org = pd.Get_playerOrganization();
		org.mp = 50000000 - 1;
		List<FP_BroadcastData> offers = FP_BroadcastDataTable.GetBroadcastList();
		Assert.NotEmpty(offers);
		Assert.All(offers, b => Assert.Equal(FP_BroadcastData.eArea.Local, b.Area));
		org.mp = 50000000;
		Assert.Contains(FP_BroadcastDataTable.GetBroadcastList(), b => b.Area == FP_BroadcastData.eArea.Regional);
	}

	// December's close, then the next January's start, which opens the sponsor screen. The year
	// end's screens (PromotionTests.YearEndPassesAndTheRankingOpensFromTheMainMenu) are passed over:
	// as it hands on, the year's money records are cleared.
	void CloseTheYearToTheSponsorScreen(FP_ProgressData pd)
	{
		NextMonth("Scene_FP_YearEnd");
		pd.InitMpEvent();
		UnityEngine.Random.InitState(1);
		SceneManager.LoadScene("Scene_FP_BeginningMonth");
		FrameLoop.Step();
		LoadBeginningMonthScene();
		for (int frame = 0; frame < 5000 && SceneManager.GetActiveScene().name == "Scene_FP_BeginningMonth" && exceptions.Count == 0; frame++)
		{
			EndOpenAnimations();
			Input.SetKey(KeyCode.Return, frame % 2 == 1);
			FrameLoop.Step();
		}
		Input.SetKey(KeyCode.Return, false);
		Assert.True(SceneManager.GetActiveScene().name == "Scene_FP_Sponsor", string.Join("\n", exceptions));
	}

	// The sponsor screen (Scene_FP_Sponsor) as far as its code looks it up: the roots, and the driver with the holder
	// of its dialogs (Dialog_Ok), its picker (FPM_Sponsor_Select) and its check (FPM_Sponsor_Check): each a panel
	// with the holder of its boards (the shipped FPM_sponsor_board), its buttons (Button_Dialog; the check's OK and
	// Return), a scroll bar and the arrows beside it (the shipped FPM_sponsor_arrow made under its two holders); the
	// picker with its title, the four picked sponsors' names and the picked and most counts.
	static void LoadSponsorScene()
	{
		new GameObject("Sound_Manager").AddComponent<Menu_SoundManager>();
		Spawn("UI_Root", "UI_Camera: Camera");
		Spawn("UI_Root_Dialog", "UI_DialogCamera: Camera");
		Guide guide = Spawn("Guide", ": Guide", "ButtonObj/Sprite: SpriteRenderer", "TextObj/Sprite: SpriteRenderer", "TextObj/ScrollView/Label: UILabel, ScrollText").GetComponent<Guide>();
		string[] labels = { "Select/Name1", "Select/Name2", "Select/Name3", "Select/Name4", "Select/Num", "Select/Max" };
		string arrow = "@Interface/FPM_sponsor/prefab/FPM_sponsor_arrow";
		List<string> scene = new List<string> { ": FPM_Menu_Sponsor", "Dialogs", "Select: FPM_Sponsor_Select, UIPanel", "Select/Title: UISprite", "Select/Ok",
			"Check: FPM_Sponsor_Check, UIPanel", "Check/Ok", "Check/Return" };
		foreach (string label in labels)
		{
			scene.Add(label + ": UILabel");
		}
		scene.AddRange(new[] { "Select: FPM_Sponsor_Select._title_select = Select/Title", "Select: FPM_Sponsor_Select._text_list = " + string.Join(", ", labels),
			"Select: FPM_Sponsor_Select._btn_parent = Select/Ok", "Check: FPM_Sponsor_Check._btn_parent = Check/Ok, Check/Return",
			": FPM_Menu_Sponsor._dlg_ok_prefab = @Interface/Prefab/Dialog_Ok", ": FPM_Menu_Sponsor._dlg_parent = Dialogs",
			": FPM_Menu_Sponsor._select_base = Select", ": FPM_Menu_Sponsor._check_base = Check" });
		foreach (string panel in new[] { "Select", "Check" })
		{
			string driver = panel + ": FPM_Sponsor_" + panel + ".";
			scene.AddRange(new[] { panel + "/Boards", panel + "/ScrollBar: ScrollBarController", panel + "/ScrollBar/Knob: UISprite",
				panel + "Arrow: FPM_Sponsor_Arrow, InstanceObject", panel + "Arrow/Up", panel + "Arrow/Down",
				panel + "Arrow: InstanceObject.prefab = " + arrow + ", " + arrow, panel + "Arrow: InstanceObject.parent = " + panel + "Arrow/Up, " + panel + "Arrow/Down",
				driver + "_btn_prefab = @Interface/Prefab/Button_Dialog", driver + "_board_prefab = @Interface/FPM_sponsor/prefab/FPM_sponsor_board",
				driver + "_board_parent = " + panel + "/Boards", driver + "_scroll_bar = " + panel + "/ScrollBar", driver + "_arrow = " + panel + "Arrow" });
		}
		GameObject manager = PrefabPlaceholder.Create("Scene_Manager", scene.ToArray());
		typeof(FPM_Menu_Sponsor).GetField("_guide", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(manager.GetComponent<FPM_Menu_Sponsor>(), guide);
		UnityEngine.Object.Instantiate(manager).name = "Scene_Manager";
	}

	// Sponsors taken on by keys. At the second year's January (as the year end hands on to the month's beginning) the
	// beginning draws the sponsors' offers and hands on to the sponsor screen: past its introduction a main sponsor is
	// picked (a second is refused: one at most) and confirmed, then two sub sponsors, and the check's OK keeps them in
	// the promotion's contracts. The month's close pays each its monthly price, and the main menu's Business > Sponsor
	// (enabled now) shows their boards.
	[Fact]
	public void SponsorsArePickedPaidAndShown()
	{
		FP_ProgressData pd = StartBootedPromotion();
		pd.date.month = 12;
		CloseTheYearToTheSponsorScreen(pd);
		LoadSponsorScene();
		FrameLoop.Run(30);
		Press(KeyCode.Return);	// the introduction
		FrameLoop.Run(30);
		Press(KeyCode.LeftArrow);	// to the main sponsors' boards
		Press(KeyCode.Return);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		int lang = (int)SaveData.GetLanguage();
		Assert.Equal(FP_StringData.Sponsor_Orver_Select[lang], UnityEngine.Object.FindObjectOfType<Dialog_OK>().GetComponentInChildren<UILabel>().text);	// one main at most
		Press(KeyCode.Return);
		FrameLoop.Run(30);
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);	// OK: on to the sub sponsors
		FrameLoop.Run(30);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.Return);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);	// OK: on to the check
		FrameLoop.Run(30);
		Assert.Equal(3, UnityEngine.Object.FindObjectOfType<FPM_Sponsor_Check>().GetComponentsInChildren<FPM_Sponsor_Board>().Length);
		Press(KeyCode.Return);	// the check's OK
		RunScene("Scene_FP_MainMenu");
		List<FP_SponsorData> sponsors = new List<FP_SponsorData>();
		for (int i = 0; i < 3; i++)
		{
			sponsors.Add(FP_SponsorDataTable.GetSponsorData(pd.regist_sponsor[i].SponsorID));
			Assert.Equal(i == 0 ? FP_SponsorData.eType.Main : FP_SponsorData.eType.Sub, sponsors[i].Type);
			Assert.Equal(sponsors[i].AgreementYear * 12, pd.regist_sponsor[i].Contract_Month);
		}
		Assert.NotEqual(sponsors[1].SponsorID, sponsors[2].SponsorID);
		Assert.Equal(0, pd.regist_sponsor[3].SponsorID);

		FP_OrgData org = pd.Get_playerOrganization();
		long mp = org.mp;
		CloseTheMonth(false);
		Assert.Equal(sponsors[0].Price + sponsors[1].Price + sponsors[2].Price, pd.GetAddMpEventSum(1));
		Assert.Equal(mp + pd.GetMpEventSum(1)[2], org.mp);

		OpenBusinessSecondDown();
		Press(KeyCode.Return);	// Sponsor
		RunScene("Scene_FP_Sponsor");
		LoadSponsorScene();
		FrameLoop.Run(30);
		FPM_Sponsor_Board[] boards = UnityEngine.Object.FindObjectOfType<FPM_Sponsor_Check>().GetComponentsInChildren<FPM_Sponsor_Board>();
		Assert.Equal(3, boards.Length);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(FP_CompanyDataTable.GetCompanyData(sponsors[i].CompanyID).Name[lang], boards[i].GetComponentsInChildren<UILabel>()[1].text);
		}
		Press(KeyCode.Return);
		RunScene("Scene_FP_MainMenu");
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}

	// A sub sponsor signed in a year without a main one sits in the first slot. When a main sponsor is taken on at the
	// next year's January, the sub keeps its own contract (its months left), not fresh terms.
	[Fact]
	public void SponsorTakenBeforeAMainKeepsItsContract()
	{
		FP_ProgressData pd = StartBootedPromotion();
		FP_SponsorData sub = FP_SponsorDataTable.GetSponsorData(2);
		Assert.Equal(FP_SponsorData.eType.Sub, sub.Type);
		pd.regist_sponsor[0].SponsorID = sub.SponsorID;
		pd.regist_sponsor[0].Contract_Month = 10;
		pd.date.month = 12;
		CloseTheYearToTheSponsorScreen(pd);
		int monthsLeft = pd.regist_sponsor[0].Contract_Month;
		Assert.InRange(monthsLeft, 1, sub.AgreementYear * 12 - 1);
		LoadSponsorScene();
		FrameLoop.Run(30);
		Press(KeyCode.Return);	// the introduction
		FrameLoop.Run(30);
		Press(KeyCode.LeftArrow);	// a main sponsor
		Press(KeyCode.Return);
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);	// OK: on to the sub sponsors, none more
		FrameLoop.Run(30);
		Press(KeyCode.RightArrow);
		Press(KeyCode.Return);	// OK: on to the check
		FrameLoop.Run(30);
		Press(KeyCode.Return);	// the check's OK
		RunScene("Scene_FP_MainMenu");
		Assert.Equal(FP_SponsorData.eType.Main, FP_SponsorDataTable.GetSponsorData(pd.regist_sponsor[0].SponsorID).Type);
		Assert.Equal(sub.SponsorID, pd.regist_sponsor[1].SponsorID);
		Assert.Equal(monthsLeft, pd.regist_sponsor[1].Contract_Month);
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
	}
}
