/*
 * Runs the story-mode training screen. The player moves a cursor over up to six training icons,
 * spends training points on the chosen menu, watches it play in a separately created executor, and
 * the menu's experience gains are then turned into saved wrestler levels. Awake caches the child
 * widgets, and Start loads fifteen rank-up rows before enabling the script. After that, Update
 * animates the icons, and an outside caller must call InputMain each frame to read input and step
 * the fade and training modes. Experience is kept in SaveData.story_work, and LevelUpFromIndex
 * writes level changes into SaveData.story_data.
 */
using UnityEngine;
using System;
using System.Collections;

public class StoryTraining : MonoBehaviour {
	/// <summary>
	/// Stages of the screen. Menu takes input, and the other three stages follow one another after
	/// a menu is confirmed, ending back at Menu.
	/// </summary>
	private enum Mode {
		Menu,
		TrainingFadeOut,
		Training,
		TrainingFadeIn,
	};

	/// <summary>
	/// Number of icon slots, laid out as three rows of two columns. Slot i sits at column i % 2 and
	/// row i / 2.
	/// </summary>
	private const int MAX_ICON = 6;
	private const int MAX_SKILL = 4;
	private const int MAX_RANKUP_ITEM = 15;

	private Ngui_Lib Ngui = null;
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	static public StoryTraining m_Instance = null;

	private GameObject m_ObjectWindowPoint = null;
	private GameObject m_ObjectWindowMenuInfo = null;
	private GameObject m_ObjectWindowIcon = null;
	private GameObject m_ObjectWindowRankupInfo = null;

	private GameObject m_ObjectPoint = null;
	private GameObject m_ObjectIconTitle = null;
	/// <summary>
	/// The frame object of each icon. Update swaps its texture to show the highlight, and
	/// InputMouse compares it with the object under the mouse.
	/// </summary>
	private GameObject[] m_ObjectIcon = null;
	private GameObject[] m_ObjectIconBase = null;
	private GameObject[] m_ObjectIconText = null;
	private GameObject m_ObjectMenuBase = null;
	private GameObject m_ObjectMenuTitle = null;
	private GameObject m_ObjectMenuPoint = null;
	private GameObject m_ObjectMenuSkillTitle = null;
	private GameObject[] m_ObjectMenuSkillRoot = null;
	private GameObject[] m_ObjectMenuSkillName = null;
	private GameObject[] m_ObjectMenuSkillPoint = null;
	private GameObject m_ObjectMenuParameterTitle = null;
	private GameObject[] m_ObjectMenuParameterRoot = null;
	private GameObject[] m_ObjectMenuParameterIcon = null;
	private GameObject[] m_ObjectMenuParameterName = null;
	private GameObject[] m_ObjectMenuParameterPoint = null;

	private GameObject m_ObjectRankLeft = null;
	private GameObject m_ObjectRankRight = null;
	private GameObject[] m_ObjectRankTitle = null;
	private GameObject[] m_ObjectRankItem = null;

	/// <summary>
	/// Row components taken from the instantiated rank-up prefabs. They are filled in Start, so
	/// they are null until every load has finished.
	/// </summary>
	private StoryTrainingItem[] m_RankItem;

	private GameObject m_ObjectTrainingExec = null;
	private StoryTrainingExec m_TrainingExec = null;

	//アイコン状態
	StoryTrainingData.Type m_Type = StoryTrainingData.Type.Power;
	StoryTrainingData.Menu m_Menu = StoryTrainingData.Menu.Bridge;
	/// <summary>
	/// Index of the highlighted icon, or -1 for none. At -1 Update highlights nothing and the icon
	/// animation is skipped.
	/// </summary>
	int m_CursorPos = -1;
	int m_CursorPosX = 0;
	int m_CursorPosY = 0;
	/// <summary>
	/// Last icon the mouse hovered. It lets the hover sound and refresh happen once per new icon
	/// instead of every frame.
	/// </summary>
	int m_CursorMouse = 0;

	/// <summary>
	/// Which of the three rank-up pages is shown. It always stays in the range 0 to 2.
	/// </summary>
	int m_CursorRankup = 0;

	/// <summary>
	/// Current animation cel of the selected icon, and how many frames it has been shown.
	/// SetTrainingIcon resets both, so any cursor move restarts the animation.
	/// </summary>
	int m_AnimetionIndex	= 0;
	int m_AnimetionFrame	= 0;

	/// <summary>
	/// Written by SetSelectMode and SetActive, and only read back through IsActive.
	/// </summary>
	bool m_IsActive = false;

	//モード
	Mode m_Mode;

	void Awake () {
		//BGM
		Menu_SoundManager.Change_BGM_Story("BGIN_005");
		Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_STORY);

		m_Instance = this;

		Ngui = Menu_ResourceManager.Get_Ngui();

		//オブジェクトを取得
		m_ObjectWindowPoint = transform.Find ("TrainingPoint").gameObject;
		m_ObjectWindowMenuInfo = transform.Find ("TrainingMenuInfo").gameObject;
		m_ObjectWindowIcon = transform.Find ("TrainingIcon").gameObject;
		m_ObjectWindowRankupInfo = transform.Find ("RankupInfo").gameObject;

		// These windows stay hidden until Start has loaded the rank-up rows and applied the saved
		// levels, so stale values are never drawn.
		m_ObjectWindowPoint.SetActive(false);
		m_ObjectWindowIcon.SetActive(false);
		m_ObjectWindowRankupInfo.SetActive(false);

		m_ObjectPoint = transform.Find ("TrainingPoint/Point").gameObject;
		m_ObjectIconTitle = transform.Find ("TrainingIcon/Title").gameObject;
		m_ObjectIcon = new GameObject[MAX_ICON];
		m_ObjectIconBase = new GameObject[MAX_ICON];
		m_ObjectIconText = new GameObject[MAX_ICON];
		for(int i = 0; i < MAX_ICON; i++) {
			// The format produces Icon00 to Icon05, so the hierarchy must name the children with a
			// leading zero.
			string IconPath = string.Format("TrainingIcon/Icon0{0}", i);
			m_ObjectIcon[i] = transform.Find (IconPath).gameObject;

			string IconBasePath = string.Format("TrainingIcon/Icon0{0}/Icon", i);
			m_ObjectIconBase[i] = transform.Find (IconBasePath).gameObject;

			string IconTextPath = string.Format("TrainingIcon/Icon0{0}/Text", i);
			m_ObjectIconText[i] = transform.Find (IconTextPath).gameObject;
		}
		m_ObjectMenuBase = transform.Find ("TrainingMenuInfo/MenuPoint").gameObject;
		m_ObjectMenuTitle = transform.Find ("TrainingMenuInfo/MenuPoint/Title").gameObject;
		m_ObjectMenuPoint = transform.Find ("TrainingMenuInfo/MenuPoint/Point").gameObject;

		m_ObjectMenuSkillTitle = transform.Find ("TrainingMenuInfo/Info/Skill/Title").gameObject;

		m_ObjectMenuSkillRoot = new GameObject[MAX_SKILL];
		m_ObjectMenuSkillName = new GameObject[MAX_SKILL];
		m_ObjectMenuSkillPoint = new GameObject[MAX_SKILL];
		m_ObjectMenuParameterTitle = transform.Find ("TrainingMenuInfo/Info/Parameter/Title").gameObject;

		m_ObjectMenuParameterRoot = new GameObject[MAX_SKILL];
		m_ObjectMenuParameterIcon = new GameObject[MAX_SKILL];
		m_ObjectMenuParameterName = new GameObject[MAX_SKILL];
		m_ObjectMenuParameterPoint = new GameObject[MAX_SKILL];
		// The literal 4 matches MAX_SKILL, which sizes all seven row arrays filled here.
		for (int i = 0; i < 4; i++) {
			string SkillPath = string.Format("TrainingMenuInfo/Info/Skill/Skill0{0}", i);
			string ParmPath = string.Format("TrainingMenuInfo/Info/Parameter/Parameter0{0}", i);

			//技
			m_ObjectMenuSkillRoot[i] = transform.Find (SkillPath).gameObject;
			m_ObjectMenuSkillName[i] = transform.Find (SkillPath + "/Name").gameObject;
			m_ObjectMenuSkillPoint[i] = transform.Find (SkillPath + "/Point").gameObject;

			//能力値
			m_ObjectMenuParameterRoot[i] = transform.Find (ParmPath).gameObject;
			m_ObjectMenuParameterIcon[i] = transform.Find (ParmPath + "/Icon").gameObject;
			m_ObjectMenuParameterName[i] = transform.Find (ParmPath + "/Name").gameObject;
			m_ObjectMenuParameterPoint[i] = transform.Find (ParmPath + "/Point").gameObject;
		}

		m_ObjectRankLeft = transform.Find ("RankupInfo/Base/IconLeft").gameObject;
		m_ObjectRankRight = transform.Find ("RankupInfo/Base/IconRight").gameObject;
		// Index 0 is the centre title, 1 the right title and 2 the left title. SetRankupTitle
		// fills them with consecutive page names.
		m_ObjectRankTitle = new GameObject[3];
		m_ObjectRankTitle[0] = transform.Find ("RankupInfo/Base/Title").gameObject;
		m_ObjectRankTitle[1] = transform.Find ("RankupInfo/Base/TitleRight").gameObject;
		m_ObjectRankTitle[2] = transform.Find ("RankupInfo/Base/TitleLeft").gameObject;
		m_ObjectRankItem = new GameObject[MAX_RANKUP_ITEM];
		m_RankItem = new StoryTrainingItem[MAX_RANKUP_ITEM];

		//テクスチャを変更
		Ngui.changeTexture(m_ObjectWindowPoint, StoryTextResource.GetFileName("training_points"));
		Ngui.changeTexture(m_ObjectMenuBase, StoryTextResource.GetFileName("training_line_01"));
		Ngui.changeTexture(m_ObjectMenuSkillTitle, StoryTextResource.GetFileName("skill_moji"));
		Ngui.changeTexture(m_ObjectMenuParameterTitle, StoryTextResource.GetFileName("parameter_moji"));

		//初期化
		m_Type = StoryTrainingData.Type.Power;
		m_Menu = StoryTrainingData.Menu.Bridge;
		m_CursorPos = -1;
		m_CursorPosX = 0;
		m_CursorPosY = 0;

		m_CursorRankup = 0;

		m_AnimetionIndex = 0;
		m_AnimetionFrame = 0;

		m_IsActive = false;
	}

	/// <summary>
	/// Start runs as a coroutine, so the object exists for several frames before it is ready to
	/// use.
	/// </summary>
	IEnumerator Start() {
		//スクリプトを止める
		this.enabled = false;

		//アイテムを生成
		for (int i = 0; i < MAX_RANKUP_ITEM; i++) {
			// Loads happen one after another. The yield waits for each load to finish, so the
			// callback runs before i is incremented and writes the right slot.
			yield return StartCoroutine(
				LoadAsyncAsset("Interface/Story/Prefabs/TrainingItem",
					delegate(System.Object asset) {
						m_ObjectRankItem[i] = Instantiate(asset as GameObject) as GameObject;
						m_ObjectRankItem[i].SetActive(false);
						m_ObjectRankItem[i].transform.parent = transform.Find("RankupInfo/Menu").transform;
						// Rows are stacked 35 units apart downward. For example, row 3 sits at y =
						// -105.
						m_ObjectRankItem[i].transform.localPosition = new Vector3(0.0f, i * -35.0f, 0.0f);
						m_ObjectRankItem[i].transform.localScale = Vector3.one;
						m_RankItem[i] = m_ObjectRankItem[i].GetComponent<StoryTrainingItem>();
			}));
		}

		// Loads the training tables that the later display and level calculations read.
		StoryTrainingData.GetTrainingEffect();
		StoryTrainingData.GetTrainingParamExp();
		StoryTrainingData.GetTrainingSkillExp();

		//アイコンを表示する
		SetTrainingIcon (StoryTrainingData.Type.Power);
		SetRankupTitle();

		//それぞれを表示する
		SetRankupItem();
		SetTrainingPoint();

		m_ObjectWindowPoint.SetActive(true);
		m_ObjectWindowIcon.SetActive(true);
		m_ObjectWindowRankupInfo.SetActive(true);

		//数値を反映してから表示する
		TrainingExec(false);

		//スクリプトを有効にする
		this.enabled = true;
		for (int i = 0; i < MAX_RANKUP_ITEM; i++) {
			// Rows are shown only after their contents have been set, once the script is enabled
			// again.
			m_ObjectRankItem[i].SetActive(true);
		}
	}

	/// <summary>
	/// Polls the request once per frame and then hands the loaded asset to the callback. The
	/// callback is skipped when it is null.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, Action<object> callback) {
		ResourceRequest resReq = Resources.LoadAsync(path);
		while(!resReq.isDone){
			yield return 0;
		}
		if (callback != null) {
			callback(resReq.asset);
		}
	}

	// Update is called once per frame
	void Update () {
		//アイコンを更新する
		for(int i = 0; i < MAX_ICON; i++) {
			if(m_CursorPos == i) {
				Ngui.changeTexture(m_ObjectIcon[i], "icon_waku_01");
			} else {
				Ngui.changeTexture(m_ObjectIcon[i], "icon_waku_00");
			}
		}

		SetTrainingIconAnimetion();
	}
	//共通コマンド入力
	public void InputCommon ()
	{
		//左ボタン
		if(m_ObjectRankLeft == Menu_MouseInput.GetHiTObject()) {
			Ngui.changeTexture(m_ObjectRankLeft, "button_Left_on");

			//左ボタンを押した
			if(Input.GetMouseButtonDown(0)) {
				AddRankupCursor(-1);
			}
		} else {
			Ngui.changeTexture(m_ObjectRankLeft, "button_Left_off");
		}

		//右ボタン
		if(m_ObjectRankRight == Menu_MouseInput.GetHiTObject()) {
			Ngui.changeTexture(m_ObjectRankRight, "button_Right_on");

			//右ボタンを押した
			if(Input.GetMouseButtonDown(0)) {
				AddRankupCursor(1);
			}
		} else {
			Ngui.changeTexture(m_ObjectRankRight, "button_Right_off");
		}

		//決定ボタンを押した(ボタンを判定)
		if(Input.GetMouseButtonDown(0) && IsHitExpButton()) {
			SetExpMode();
		}

		//決定ボタンを押した(キー入力)
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.XButton)) {
			SetExpMode();
		}

		//左ボタンを押した
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage)) {
			AddRankupCursor(-1);
		}
		//右ボタンを押した
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage)) {
			AddRankupCursor(1);
		}
	}

	//メイン入力コマンド
	public void InputMain () {
		//入力
		if(m_Mode == Mode.Menu) {
			if(InputKey ()) {
				return;
			}
			if(InputMouse ()) {
				return;
			}
			InputCommon();
		}

		//フェードアウトの終了判定
		if(m_Mode == Mode.TrainingFadeOut && Fade.GetInst().IsFadeFinish()) {
			//訓練
			m_ObjectTrainingExec = (GameObject)Instantiate(Resources.Load("Interface/Story/Prefabs/TrainingExec", typeof(GameObject)));
			// The executor is placed under the UI camera by scene path, so that object must exist
			// when a fade-out finishes.
			m_ObjectTrainingExec.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
			m_ObjectTrainingExec.transform.localScale = Vector3.one;
			m_TrainingExec = m_ObjectTrainingExec.GetComponent<StoryTrainingExec>();
			m_TrainingExec.SetTraining(m_Type, m_Menu);

			m_Mode = Mode.Training;
		}

		//技訓練の判定
		if(m_Mode == Mode.Training && !m_TrainingExec.IsActive()) {
			Destroy (m_ObjectTrainingExec);
			TrainingExec(true);
			SetTrainingInfo();
			Fade.GetInst().FadeIn(30, 0);
			Fade.GetInst().SetFadeColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
			Fade.GetInst().SetDestColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));
			m_Mode = Mode.TrainingFadeIn;
		}

		//フェードインの終了判定
		if(m_Mode == Mode.TrainingFadeIn && Fade.GetInst().IsFadeFinish()) {
			m_Mode = Mode.Menu;
		}
	}

	//キー入力
	bool InputKey () {
		//上へ移動
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorUp)) {
			// Moving up or left cannot reach an empty cell, so only the grid edge is checked.
			if(0 < m_CursorPosY) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

				m_CursorPosY--;
				// The table maps category, row and column to an icon index. That index then
				// selects the menu shown for the icon.
				m_CursorPos = StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY, m_CursorPosX];
				m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, m_CursorPos];

				//訓練情報を再構築
				SetTrainingInfo();
				SetTrainingIcon(m_Type);
			}

			return true;
		}

		//下へ移動
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorDown)) {
			// Down and right also require the target cell to be filled. A negative table entry
			// marks an empty cell, with rows limited to 0 to 2 and columns to 0 to 1.
			if(m_CursorPosY < 2 && 0 <= StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY + 1, m_CursorPosX]) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

				m_CursorPosY++;
				m_CursorPos = StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY, m_CursorPosX];
				m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, m_CursorPos];

				//訓練情報を再構築
				SetTrainingInfo();
				SetTrainingIcon(m_Type);
			}

			return true;
		}

		//左へ移動
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft)) {
			if(0 < m_CursorPosX) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

				m_CursorPosX--;
				m_CursorPos = StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY, m_CursorPosX];
				m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, m_CursorPos];

				//訓練情報を再構築
				SetTrainingInfo();
				SetTrainingIcon(m_Type);
			}

			return true;
		}

		//右へ移動
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight)) {
			if(m_CursorPosX < 1 && 0 <= StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY, m_CursorPosX + 1]) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

				m_CursorPosX++;
				m_CursorPos = StoryTrainingData.m_TrainingIconTable[(int)m_Type, m_CursorPosY, m_CursorPosX];
				m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, m_CursorPos];

				//訓練情報を再構築
				SetTrainingInfo();
				SetTrainingIcon(m_Type);
			}

			return true;
		}

		//訓練する
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
			InputConfirm ();
			return true;
		}

		//キャンセル
		if(GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			SetSelectMode(false);
			return true;
		}

		return false;
	}

	//マウス入力
	bool InputMouse () {
		//右ボタンでキャンセル
		if(Input.GetMouseButtonDown(1)) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
			SetSelectMode(false);
			return true;
		}

		if(!Menu_MouseInput.Check_HitObject()) {
			return false;
		}

		//アイコンへ移動
		for(int i = 0; i < MAX_ICON; i++) {
			if(m_ObjectIcon[i] == Menu_MouseInput.GetHiTObject()) {
				//カーソル音を再生する
				if(m_CursorMouse != i || (m_CursorPos != i && Input.GetMouseButtonDown(0))) {
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
					m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, i];
					m_CursorPos = i;
					m_CursorMouse = i;
					m_CursorPosX = i % 2;
					m_CursorPosY = i / 2;

					//訓練情報を再構築
					SetTrainingInfo();
					SetTrainingIcon(m_Type);
				}

				if(Input.GetMouseButtonDown(0)) {
					InputConfirm ();
				}
			}
		}

		return false;
	}

	//決定入力
	void InputConfirm () {
		//ポイントが足りない
		if (StoryTrainingData.m_MenuCost [(int)m_Menu] > SaveData.story_work.m_data.m_tra_point) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.MOR_BAD_2);
			return;
		}

		//決定ボタンの音を再生する
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

		//ポイント
		SaveData.story_work.m_data.m_tra_point -= StoryTrainingData.m_MenuCost[(int)m_Menu];

		// Starts a 30-frame fade from transparent to opaque black. InputMain waits for it to
		// finish before creating the executor.
		Fade.GetInst().FadeOut(30, -1);
		Fade.GetInst().SetFadeColor(new Color(0.0f, 0.0f, 0.0f, 0.0f));
		Fade.GetInst().SetDestColor(new Color(0.0f, 0.0f, 0.0f, 1.0f));
		m_Mode = Mode.TrainingFadeOut;
	}

	//訓練ポイントを設定する
	public void SetTrainingPoint () {
		// Shows the point value from SaveData.story_data.
		Ngui_Lib.setText(m_ObjectPoint, string.Format("{0}", SaveData.story_data.m_tra_point));
	}

	//大項目のアイコン情報を設定する
	public void SetTrainingIcon (StoryTrainingData.Type Type) {
		m_AnimetionIndex = 0;
		m_AnimetionFrame = 0;

		if(0 <= (int)Type && (int)Type < 5){
			m_Type = Type;
			m_ObjectWindowIcon.SetActive (true);
			// Category titles start at text index 48, so type 2 reads text 50.
			Ngui_Lib.setText(m_ObjectIconTitle, StoryTextResource.GetText((StoryText)(48 + (int)Type)));
			for(int i = 0; i < MAX_ICON; i++) {
				StoryTrainingData.Menu MenuData = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, i];
				// Slots whose menu is Unknown are hidden, which gives categories with fewer than
				// six menus their gaps.
				bool Enable = MenuData != StoryTrainingData.Menu.Unknown;
				m_ObjectIcon[i].SetActive(Enable);
				if(Enable) {
					//テキストを表示
					Ngui_Lib.setText(m_ObjectIconText[i], StoryTextResource.GetText((StoryText)(64 + (int)MenuData)));
					Ngui.changeTexture(m_ObjectIconBase[i], StoryTrainingData.m_IconFileName[(int)MenuData]);
				}
			}
		} else {
			m_Type = StoryTrainingData.Type.Unknown;
			m_ObjectWindowIcon.SetActive (false);
		}
	}

	//アイコンのアニメーション情報を設定する
	void SetTrainingIconAnimetion () {
		if(m_CursorPos < 0) {
			return;
		}

		int Index = m_CursorPos;
		string Name = StoryTrainingData.m_IconFileName[(int)m_Menu];
		// Cels are named with a two-digit suffix after the menu's base file name, for example
		// index 3 gives "_03".
		string AnimName = string.Format("_{0:00}", m_AnimetionIndex);
		Ngui.changeTexture(m_ObjectIconBase[Index], Name + AnimName);
		m_AnimetionFrame++;

		// The while loop moves to the next cel once the current one has been shown long enough.
		// From cel 24 onward, the index jumps back to the menu's loop start.
		while(StoryTrainingData.m_IconAnim[(int)m_Menu, m_AnimetionIndex] <= m_AnimetionFrame) {
			m_AnimetionFrame = 0;
			m_AnimetionIndex++;
			if(24 <= m_AnimetionIndex) {
				m_AnimetionIndex = StoryTrainingData.m_IconAnimLoop[(int)m_Menu];
			}
		}
	}

	//訓練情報を再構築する
	void SetTrainingInfo () {
		//技の個数を取得
		int SkillCount = StoryTrainingData.GetMenuSkillCount(m_Menu);
		int ParmCount = StoryTrainingData.GetMenuParamCount(m_Menu);
		Vector3 Pos;
		float AddY = 0;
		// Shared by both loops, so the parameter rows continue reading the menu's entries where
		// the skill rows stopped.
		int skillindex = 0;

		//非表示にする
		m_ObjectMenuSkillTitle.SetActive(false);
		m_ObjectMenuParameterTitle.SetActive(false);
		for (int i = 0; i < MAX_SKILL; i++) {
			m_ObjectMenuSkillRoot[i].SetActive(false);
			m_ObjectMenuParameterRoot[i].SetActive(false);
		}

		//テキスト
		Ngui_Lib.setText(m_ObjectMenuTitle, StoryTextResource.GetText((StoryText)(83 + (int)m_Menu)));
		Ngui_Lib.setText(m_ObjectMenuPoint, string.Format("{0}", StoryTrainingData.m_MenuCost[(int)m_Menu]));

		//技
		if(0 < SkillCount) {
			m_ObjectMenuSkillTitle.SetActive(true);
			Pos = m_ObjectMenuSkillTitle.gameObject.transform.localPosition;
			Pos.y = AddY;
			m_ObjectMenuSkillTitle.gameObject.transform.localPosition = Pos;
			AddY -= 35.0f;

			// If the menu's only skill entry is CornerUpSpeed and the act type is FIXED, that row
			// will be skipped. The skill title is hidden too, and its 35-unit step is given back.
			if(SkillCount == 1 && StoryTrainingData.GetMenuParamIndex(m_Menu, 0) == StoryTrainingData.Param.CornerUpSpeed && SaveData.story_data.m_pc.storyWrestlerGrowthInfo.cornerPostActType == CornerPostActTypeEnum.FIXED) {
				//鉄柱招足なのでスキップする
				m_ObjectMenuSkillTitle.SetActive(false);
				AddY += 35.0f;
			}

			for (int i = 0; i < SkillCount; i++, skillindex++) {
				//鉄柱招足はスキップする
				if(StoryTrainingData.GetMenuParamIndex(m_Menu, skillindex) == StoryTrainingData.Param.CornerUpSpeed && SaveData.story_data.m_pc.storyWrestlerGrowthInfo.cornerPostActType == CornerPostActTypeEnum.FIXED) {
					// A skipped entry leaves row i hidden and does not move AddY, so the next
					// visible row fills the gap.
					continue;
				}

				m_ObjectMenuSkillRoot[i].SetActive(true);
				Pos = m_ObjectMenuSkillRoot[i].gameObject.transform.localPosition;
				Pos.y = AddY;
				m_ObjectMenuSkillRoot[i].gameObject.transform.localPosition = Pos;
				AddY -= 35.0f;

				StoryTrainingData.Param SkillParamIndex = StoryTrainingData.GetMenuParamIndex(m_Menu, skillindex);
				int SkillParam = StoryTrainingData.m_Param[(int)m_Menu, (int)SkillParamIndex];
				// Skill and parameter names both start at text index 105 and are indexed by the
				// parameter's value.
				Ngui_Lib.setText(m_ObjectMenuSkillName[i], StoryTextResource.GetText((StoryText)(105 + (int)SkillParamIndex)));
				Ngui_Lib.setText(m_ObjectMenuSkillPoint[i], string.Format("+{0}", SkillParam));

			}
		}

		//能力値
		if(0 < ParmCount) {
			m_ObjectMenuParameterTitle.SetActive(true);
			Pos = m_ObjectMenuParameterTitle.gameObject.transform.localPosition;
			Pos.y = AddY;
			m_ObjectMenuParameterTitle.gameObject.transform.localPosition = Pos;
			AddY -= 35.0f;

			for (int i = 0; i < ParmCount; i++, skillindex++) {
				m_ObjectMenuParameterRoot[i].SetActive(true);
				Pos = m_ObjectMenuParameterRoot[i].gameObject.transform.localPosition;
				Pos.y = AddY;
				m_ObjectMenuParameterRoot[i].gameObject.transform.localPosition = Pos;
				AddY -= 35.0f;

				StoryTrainingData.Param ParamIndex = StoryTrainingData.GetMenuParamIndex(m_Menu, skillindex);
				// Entries 15 to 26 get the attack icon and 27 to 38 the defence icon. Other
				// entries keep whatever texture the icon had before.
				if(15 <= (int)ParamIndex && (int)ParamIndex <= 26) {
					//攻撃力
					Ngui.changeTexture(m_ObjectMenuParameterIcon[i], StoryTextResource.GetFileName("attack_line"));
				}
				if(27 <= (int)ParamIndex && (int)ParamIndex <= 38) {
					//防御力
					Ngui.changeTexture(m_ObjectMenuParameterIcon[i], StoryTextResource.GetFileName("defense_line"));
				}
				int Parameter = StoryTrainingData.m_Param[(int)m_Menu, (int)ParamIndex];
				Ngui_Lib.setText(m_ObjectMenuParameterName[i], StoryTextResource.GetText((StoryText)(105 + (int)ParamIndex)));
				Ngui_Lib.setText(m_ObjectMenuParameterPoint[i], string.Format("+{0}", Parameter));
			}
		}
	}

	//ランクアップ情報のタイトルを再設定する
	void SetRankupTitle () {
		for(int i = 0; i < 3; i++) {
			int Rank = m_CursorRankup + i;
			if(3 <= Rank)
				Rank -= 3;
			Ngui_Lib.setText(m_ObjectRankTitle[i], StoryTextResource.GetText((StoryText)(102 + Rank)));
		}
	}

	//ランクアップ情報のアイテムを再設定する
	public void SetRankupItem () {
		// Each row redraws itself for the current page and its own row index.
		for(int i = 0; i < MAX_RANKUP_ITEM; i++) {
			m_RankItem[i].SetItem(m_CursorRankup, i);
		}
	}

	//状態を更新する
	public void AddRankupCursor(int Add) {
		//カーソルを移動する
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
		// Wraps the page at both ends. From 0, -1 gives 2, and from 2, +1 gives 3, which resets to
		// 0.
		m_CursorRankup += Add;
		if(m_CursorRankup < 0) {
			m_CursorRankup = 2;
		}
		if(3 <= m_CursorRankup) {
			m_CursorRankup = 0;
		}

		//ランクアップ情報を再描画
		SetRankupTitle();
		SetRankupItem();
	}

	//選択モードに変更する
	public void SetSelectMode(bool IsEnable) {
		if(IsEnable){
			m_Menu = StoryTrainingData.m_TrainingIconMenu[(int)m_Type, 0];
			m_CursorPos = 0;
			m_CursorPosX = 0;
			m_CursorPosY = 0;
			m_IsActive = true;
			m_ObjectWindowMenuInfo.SetActive(true);
			SetTrainingInfo();
		} else {
			m_CursorPos = -1;
			m_IsActive = false;
			m_ObjectWindowMenuInfo.SetActive(false);
			SetTrainingInfo();
		}
		SetTrainingIcon(m_Type);
	}

	//経験値のボタンに当たっているか判定
	bool IsHitExpButton () {

		for(int i = 0; i < MAX_RANKUP_ITEM; i++) {
			if(m_RankItem[i].IsHitExpButton()) {
				return true;
			}
		}
		return false;
	}

	//経験値と表記を切り替える
	void SetExpMode () {
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);

		for(int i = 0; i < MAX_RANKUP_ITEM; i++) {
			m_RankItem[i].ChangeExp();
		}
	}

	//訓練を実施する
	public void TrainingExec (bool IsExpEnable) {
		for (int ParamIndex = 0; ParamIndex < 39; ParamIndex++) {
			int BeforeLevel = StoryTrainingData.GetLevelFromIndex((StoryTrainingData.Param)ParamIndex);
			int ParamMaxLevel = StoryTrainingData.m_ParamMaxLevel[ParamIndex];

			//最大レベルでなければ経験値を加算する
			if(BeforeLevel < ParamMaxLevel && IsExpEnable) {
				SaveData.story_work.m_data.m_exp[ParamIndex] += (ushort)StoryTrainingData.m_Param[(int)m_Menu, ParamIndex];
			}

			// Levels are derived from experience, never stored separately here. The difference can
			// be more than one, or negative if experience is below the stored level.
			int CurLevel = GetLevelFromExp(ParamIndex);
			if(BeforeLevel != CurLevel) {
				LevelUpFromIndex(ParamIndex, CurLevel - BeforeLevel);
			}

			//コーナー登りが0レベルなら次の項目を飛ばす
			if(ParamIndex == 13 && BeforeLevel == 0) {
				ParamIndex++;
			}
		}
		SetTrainingPoint();
		SetRankupItem();
	}

	//経験値からパラメータを更新する
	static public void UpdateParameter () {
		for(int i = 0; i < 39; i++) {
			int BeforeLevel = StoryTrainingData.GetLevelFromIndex((StoryTrainingData.Param)i);
			int CurLevel = GetLevelFromExp(i);
			if(BeforeLevel != CurLevel) {
				LevelUpFromIndex(i, CurLevel - BeforeLevel);
			}
		}
	}

	//経験値とインデックスからレベルアップ処理を行う
	static void LevelUpFromIndex (int Index, int LevelUp) {
		//体力
		if((int)StoryTrainingData.Param.HpRecovery == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery += LevelUp;
		}
		if((int)StoryTrainingData.Param.HpRecoveryBleeding == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery_Bleeding += LevelUp;
		}
		if((int)StoryTrainingData.Param.BpRecovery == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery += LevelUp;
		}
		if((int)StoryTrainingData.Param.BpRecoveryBleeding == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery_Bleeding += LevelUp;
		}
		if((int)StoryTrainingData.Param.SpRecovery == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery += LevelUp;
		}
		if((int)StoryTrainingData.Param.SpRecoveryBleeding == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery_Bleeding += LevelUp;
		}
		if((int)StoryTrainingData.Param.DefNeck == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defNeck += LevelUp;
		}
		if((int)StoryTrainingData.Param.DefArm == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defArm += LevelUp;
		}
		if((int)StoryTrainingData.Param.DefWaist == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defWaist += LevelUp;
		}
		if((int)StoryTrainingData.Param.DefLeg == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defLeg += LevelUp;
		}

		//技術
		if((int)StoryTrainingData.Param.WalkSpeed == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.walkSpeed += LevelUp;
		}
		if((int)StoryTrainingData.Param.CornerUpSpeed == Index) {
			// The level change is added directly to the act-type enum value, so each level moves
			// it one enum step.
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.cornerPostActType += LevelUp;
		}
		if((int)StoryTrainingData.Param.UpDownSpeed == Index) {
			SaveData.story_data.m_pc.storyWrestlerGrowthInfo.upDownSpeed += LevelUp;
		}

		//攻撃力
		if(15 <= Index && Index <= 26) {
			int punchIndex = Index - 15;
			SaveData.story_data.m_pc.wrestlerParam.atkParam[punchIndex] += LevelUp;
		}
		//防御力
		if(27 <= Index && Index <= 38) {
			int defIndex = Index - 27;
			SaveData.story_data.m_pc.wrestlerParam.defParam[defIndex] += LevelUp;
		}

		// Copies every growth field into wrestlerParam on each call, so wrestlerParam always
		// matches growth info, whichever index changed.
		SaveData.story_data.m_pc.wrestlerParam.hpRecovery = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery;
		SaveData.story_data.m_pc.wrestlerParam.hpRecovery_Bleeding = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery_Bleeding;
		SaveData.story_data.m_pc.wrestlerParam.bpRecovery = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery;
		SaveData.story_data.m_pc.wrestlerParam.bpRecovery_Bleeding = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery_Bleeding;
		SaveData.story_data.m_pc.wrestlerParam.spRecovery = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery;
		SaveData.story_data.m_pc.wrestlerParam.spRecovery_Bleeding = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery_Bleeding;
		SaveData.story_data.m_pc.wrestlerParam.defNeck = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defNeck;
		SaveData.story_data.m_pc.wrestlerParam.defArm = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defArm;
		SaveData.story_data.m_pc.wrestlerParam.defWaist = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defWaist;
		SaveData.story_data.m_pc.wrestlerParam.defLeg = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defLeg;
		SaveData.story_data.m_pc.wrestlerParam.walkSpeed = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.walkSpeed;
		SaveData.story_data.m_pc.wrestlerParam.cornerPostActType = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.cornerPostActType;
		SaveData.story_data.m_pc.wrestlerParam.upDownSpeed = SaveData.story_data.m_pc.storyWrestlerGrowthInfo.upDownSpeed;
	}

	//経験値からレベルを取得する
	static int GetLevelFromExp(int Index) {
		int Exp = SaveData.story_work.m_data.m_exp[Index];
		int Level = 0;
		for (int i = 0; i < 11; i++) {
			if(StoryTrainingData.m_ParamExp[Index, i] <= Exp) {
				Level = i;
			} else {
				break;	
			}
		}
		return Level;
	}

	//カーソルを指定する
	public void SetCursor (int Cursor) {
		m_CursorPos = Cursor;
	}

	//カーソルを取得する
	public int GetCursor () {
		return m_CursorPos;
	}

	//有効を設定する
	public void SetActive (bool IsActive) {
		m_IsActive = IsActive;
	}

	public bool IsActive () {
		return m_IsActive;
	}
}
