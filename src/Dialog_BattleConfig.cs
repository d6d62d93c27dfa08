/*
 * Runs a match-rules settings dialog. Start loads three prefabs one after another, builds a
 * two-column grid of rule buttons from the table that Init or InitForFP picked, then turns the
 * component on. From then on Update drives a state machine: fade in, menu input, a popup list box
 * for choosing one value, fade out, end. In Normal mode values are read from and written to
 * GlobalParam's battle config, or to story data. In the FP modes they go to the match setting of
 * the card chosen by cardIdx. After each change, consistency checks adjust dependent values and
 * each button's valChangeType, and UpdateMenu or UpdateMenu_FP redraws the labels. Callers watch
 * flg_Active, which goes false once the fade-out finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog_BattleConfig : MonoBehaviour {	
	/// <summary>
	/// Column break for the button grid. PrepareButtons moves to the second column after placing
	/// index 13, so the first column holds indices 0 to 13 (14 buttons) and index 14 starts the
	/// second. PadControl's left and right keys therefore jump by VERTICAL_LIST_NUM + 1 = 14.
	/// </summary>
	const int VERTICAL_LIST_NUM = 13;
	/// <summary>
	/// Texture names for the control marks on the name plates. The row is a CornerSide cast to int;
	/// the column is a MenuPadKind cast to int in Set_Ctrl, and column 0 is also the default
	/// applied to every mark first. With two columns, a cast control value must be 0 or 1.
	/// </summary>
	static readonly string[,] PartsName = {
		{"L_cp", "L_01"},
		{"R_cp", "R_01"},
	};

	/// <summary>
	/// Number of built-in entries at the top of the BGM list. A stored BGM value at or above this
	/// indexes MyMusic.FileList_Match after subtracting it, so value 5 means custom file 2.
	/// </summary>
	public const int SELECT_MATCH_BGM_NUM = 3;

	/// <summary>
	/// Trim length for custom BGM file names in the Normal menu label and in the list box; the FP
	/// menu label trims to 14 instead.
	/// </summary>
	public const int MAX_FILE_NAME = 26;
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened dialog.
	/// </summary>
	public static Dialog_BattleConfig inst;	//------ 擬似シングルトン

	/// <summary>
	/// Update moves WaitFadeIn to Menu when the fade-in ends, and Menu to WaitFadeOut when
	/// PadControl asks to close. CreateListBox moves Menu to ListBox, and UpdateListBox returning
	/// false moves it back. WaitFadeOut moves to End after cleanup. The default value 0 is
	/// WaitFadeIn, so the dialog starts fading in once Start enables it.
	/// </summary>
	enum Seq{
		WaitFadeIn = 0,
		Menu,
		ListBox,
		WaitFadeOut,
		End,
	}

	Seq seq;

	/// <summary>
	/// True from Awake until the fade-out completes and the buttons are destroyed; owners poll it
	/// to know when the dialog has finished.
	/// </summary>
	public bool flg_Active;
	Ngui_Lib ngui;
	/// <summary>
	/// Shared fade value that Update_AlphaAnim applies to every panel, arrow and name plate, so
	/// they all fade together.
	/// </summary>
	float Plane_alpha;
	/// <summary>
	/// Index into buttonList, ButtonLabel and ButtonLabel_Element for the highlighted button.
	/// Navigation skips NotActive entries.
	/// </summary>
	int Active_Cursor = 0;

	/// <summary>
	/// Index of the FP card being edited, within matchList of the current booking. Page keys and
	/// arrow clicks wrap it within 0 to card_max - 1.
	/// </summary>
	int cardIdx;

	/// <summary>
	/// Index of the button the pointer hovered last frame, or -1 when the pointer hit nothing.
	/// Mouse_Input only accepts a click once this is not -1.
	/// </summary>
	int mouse_pos;

	int language = 0;	//------ 0:JPN  1:ENG

	/// <summary>
	/// Normal edits GlobalParam values. FP_Booking and FP_Match edit the current card's match
	/// setting, and FP_Match leaves only COM level, game speed, COM skip and match BGM editable.
	/// </summary>
	public enum MenuKind {
		Normal,
		FP_Booking,		// タッグタイトルブッキング
		FP_Match,		// タッグタイトル対戦
	}
	public MenuKind menuKind;

	/// <summary>
	/// Picks the button table column and decides which CheckConsistency rules apply.
	/// </summary>
	MatchType matchType;

	GameObject prefab_MenuButton;

	GameObject prefab_ListBox;

	GameObject prefab_CustomBGMDesc;

	/// <summary>
	/// Root object of each button, parallel to buttonList; ButtonLabel_Element holds each root's
	/// "Button_Element" child, which shows the value.
	/// </summary>
	GameObject[] ButtonLabel;
	GameObject[] ButtonLabel_Element;

	GameObject Obj_Base_Plane;	/* 背景用 */
	GameObject objBG;	//------ タッグ用背景

	/// <summary>
	/// Comes from a table in Dialog_BattleConfig_Param. This class writes valChangeType and
	/// dialog_type on its entries as the consistency rules change.
	/// </summary>
	MatchConfig_ButtonData[] buttonList;	//------ 各コンフィグ項目情報

	ScrollListBox listBox;

	//------ Banner Scrollクラス
	Guide GuideScript;
	/// <summary>
	/// Guide text captured in Awake and restored when the dialog finishes fading out.
	/// </summary>
	string m_guide_tmp;

	//------ Tag Config
	GameObject Obj_Label_Match;	//------ ２択目
	/// <summary>
	/// Indexed by CornerSide cast to int; shown only for FP exhibition cards.
	/// </summary>
	GameObject[] objNamePlate = new GameObject[2];
	/// <summary>
	/// Pad read for cursor, confirm and cancel input, and handed on to each list box; page keys
	/// read any pad.
	/// </summary>
	PadPort padPort = PadPort.Any;

	GameObject Obj_Cursor_L;
	GameObject Obj_Cursor_R;
	/// <summary>
	/// Seconds left before the pressed arrow textures switch back; Change_Cursor sets it to 0.1.
	/// </summary>
	float arrowAnmTimer;

	FP_MatchKind matchKind;
	/// <summary>
	/// Number of cards the page keys cycle through, set by InitForFP.
	/// </summary>
	int card_max;

	/// <summary>
	/// Setting kind and list type being edited by the open list box, recorded by MenuSelected and
	/// used by UpdateListBox to commit the choice.
	/// </summary>
	GlobalParam.CFG_VAL currentSettingKind;
	MatchConfigOptionKind currentListType;

	//------ 試合BGM確認一覧表
	GameObject Obj_Dialog_MyMusic_SettingInfo;

	/// <summary>
	/// Caches child objects and hides every tag-match widget. Start shows them again only for FP
	/// exhibition cards, and the background starts transparent so the fade-in brings it up.
	/// </summary>
	void Awake() {
		inst = this;
		ngui = Menu_ResourceManager.Get_Ngui();

		// Read once here and used as the second index into every label array, so a language change
		// while the dialog is open is not picked up.
		language = (int)SaveData.GetLanguage();

		flg_Active = true;

		// The guide banner is optional; when it is missing, Set_ScrollText does nothing and no
		// text is restored at the end.
		GameObject objGuide = GameObject.Find("Guide");
		if(objGuide != null){
			GuideScript = objGuide.GetComponent<Guide>();
			m_guide_tmp = GuideScript.GetText();
		}

		Obj_Base_Plane = transform.Find("BasePlane").gameObject;
		Obj_Base_Plane.transform.localPosition = new Vector3(-378f, 274f, 1f);
		this.objBG = transform.Find("BG_Plane").gameObject;

		this.Obj_Label_Match = transform.Find("Label_Match").gameObject;
		this.objNamePlate[(int)CornerSide.Blue] = transform.Find("Plate_L").gameObject;
		this.objNamePlate[(int)CornerSide.Red] = transform.Find("Plate_R").gameObject;

		this.Obj_Cursor_L = transform.Find("Cursor_L").gameObject;
		this.Obj_Cursor_R = transform.Find("Cursor_R").gameObject;
		// Gives the arrows colliders so Menu_MouseInput can report them as hit objects for the
		// arrow clicks in Mouse_Input.
		Ngui_Lib.AddBoxCollider(this.Obj_Cursor_L, 0f);
		Ngui_Lib.AddBoxCollider(this.Obj_Cursor_R, 0f);

		this.Obj_Label_Match.SetActive(false);
		this.objNamePlate[(int)CornerSide.Blue].SetActive(false);
		this.objNamePlate[(int)CornerSide.Red].SetActive(false);
		this.Obj_Cursor_L.SetActive(false);
		this.Obj_Cursor_R.SetActive(false);
		
		Ngui_Lib.change_color_alpha(this.objBG, 0f);
	}

	// Use this for initialization
	IEnumerator Start () {
		//------ ボタンの作成
		enabled = false;
		// The loads run one after another; each callback stores the asset cast to GameObject
		// before the next load starts.
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Label", asset => { prefab_MenuButton = asset as GameObject; }));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/ScrollListBox", asset => { prefab_ListBox = asset as GameObject; }));
		yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Dialog_BgmSetting", asset => { prefab_CustomBGMDesc = asset as GameObject; }));

		PrepareButtons();
		// One fade-in step from the starting alpha 0 to 0.1, so the textures are set before the
		// first frame.
		Update_AlphaAnim(false);
		// Paints the highlight on Active_Cursor, then the Normal or FP refresh fills in every
		// value label.
		ChangeState();
		if(menuKind == MenuKind.Normal){
			UpdateMenu();
		}
		else{
			// Fills the match label and name plates for the current card, then runs the checks and
			// the menu refresh; the two calls below run them again on the same card.
			Update_MatchInfomation_FP();
			CheckConsistency();
			UpdateMenu_FP();
		}
		// The base plane goes back to fully transparent after that step; the WaitFadeIn state then
		// raises it along with the other widgets.
		Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, 0);
		if(menuKind != MenuKind.Normal && matchKind == FP_MatchKind.Exhibition){
			this.Obj_Label_Match.SetActive(true);
			this.objNamePlate[(int)CornerSide.Blue].SetActive(true);
			this.objNamePlate[(int)CornerSide.Red].SetActive(true);
			this.Obj_Cursor_L.SetActive(true);
			this.Obj_Cursor_R.SetActive(true);
		}

		// The BGM info panel is created hidden and shown only while the BGM list box is open.
		if(prefab_CustomBGMDesc != null) {
			Obj_Dialog_MyMusic_SettingInfo = Instantiate(prefab_CustomBGMDesc, this.gameObject.transform) as GameObject;
			Obj_Dialog_MyMusic_SettingInfo.transform.localScale = Vector3.one;
			Obj_Dialog_MyMusic_SettingInfo.transform.localPosition = new Vector3(-301f, 0f, 0f);

			Obj_Dialog_MyMusic_SettingInfo.SetActive(false);
		}


		// Turns Update on; seq is still WaitFadeIn, so the fade-in starts on the next frame.
		enabled = true;
	}

	/// <summary>
	/// Polls the request once per frame until it completes, then passes the loaded asset to the
	/// callback once.
	/// </summary>
	IEnumerator LoadAsyncAsset(string path, System.Action<object> callback){
		ResourceRequest resReq = Resources.LoadAsync(path);
		while(resReq.isDone == false) {
			yield return 0;
		}
		if(callback != null) {
			callback(resReq.asset);
		}
	}

	/// <summary> 初期化 </summary>
	public void Init(){
		menuKind = MenuKind.Normal;
		matchType = GlobalParam.m_BattleRule;

		buttonList = Dialog_BattleConfig_Param.ButtonListTbl[(int)GlobalParam.m_BattleMode, (int)matchType];
	}

	/// <summary>
	/// Sets up an FP dialog. match_no becomes cardIdx, and card_max is the number of booked matches
	/// for FP_Match, 5 for cross promotion, or 10 otherwise. With card_max 10, PrevPage on card 0
	/// goes to card 9.
	/// </summary>
	public void InitForFP(FP_MatchKind kind, MatchType type, MenuKind menu_kind, int match_no = 0){
		this.matchKind = kind;
		this.matchType = type;
		this.menuKind = menu_kind;
		this.cardIdx = match_no;

		if(menuKind == MenuKind.FP_Match){
			card_max = FP_ProgressData.GetCurrent().myMatchBookingData.matchList.Count;
		}
		else if(FP_ProgressData.GetCurrent().IsCrossPromotion()){
			card_max = 5;
		}
		else{
			card_max = 10;
		}

		// Buttons come from the FP table indexed by match kind and match type, not from the global
		// mode.
		buttonList = Dialog_BattleConfig_Param.FP_ButtonListTbl[(int)this.matchKind, (int)this.matchType];
	}

	/// <summary>
	/// In story mode, returns true for every option kind except MATCH_BGM, GROUP and RETURN, which
	/// blocks confirm and click selection on those buttons. Outside story mode it returns false.
	/// </summary>
	bool IsStoryModeLimit(MatchConfigOptionKind kind){
		if(GlobalParam.IsStoryMode()){
			switch(kind)
			{
			case MatchConfigOptionKind.MATCH_BGM:
			case MatchConfigOptionKind.GROUP:
			case MatchConfigOptionKind.RETURN:
				break;
			default:
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Must be set before a list box is created, since CreateListBox copies it then.
	/// </summary>
	public void SetPadPort(PadPort pad) {
		padPort = pad;
	}

	//--------------------------------------------------
	// スクロールリスト生成
	//--------------------------------------------------
	void PrepareButtons(){
		Vector3 buttonPos = Vector3.zero;
		float vertMargin = 40;

		ButtonLabel = new GameObject[buttonList.Length];
		ButtonLabel_Element = new GameObject[buttonList.Length];
		for(int i = 0; i < buttonList.Length; ++i){
			GameObject btn = ButtonLabel[i] = Instantiate(prefab_MenuButton) as GameObject;
			btn.transform.parent = Obj_Base_Plane.transform;
			btn.transform.localScale = Vector3.one;
			btn.transform.localPosition = buttonPos;

			//------ 最後の要素だけコライダサイズ調整
			if(i == (buttonList.Length - 1)){
				Collider collider = btn.GetComponent<Collider>();
				BoxCollider boxCollider = collider as BoxCollider;
				{
					boxCollider.center = new Vector3(0f, 0f, -10f);
					boxCollider.size = new Vector3(250, boxCollider.size.y, boxCollider.size.z);
					boxCollider.isTrigger = true;
				}
			}

			//------ ボタンの要素を取得
			ButtonLabel_Element[i] = btn.transform.Find("Button_Element").gameObject;

			//------ ボタンパネルからConfigのラベルを参照する
			string labelStr = StringData.GetButtonLabel(buttonList[i].settingKind);
			Set_Label(btn, labelStr);

			if(i == VERTICAL_LIST_NUM){
				buttonPos.x += 510f;
				buttonPos.y = 0f;
			}
			else{
				buttonPos.y -= vertMargin;
			}

			//------ ルール数値
			if(buttonList[i].settingKind == GlobalParam.CFG_VAL.BGM_BATTLE){
				GameObject valLabel = ButtonLabel_Element[i].transform.Find("Label").gameObject;

				UILabel uiLabel = valLabel.GetComponent<UILabel>();
				uiLabel.width = 240;
				uiLabel.maxLineCount = 1;
			}
		}
	}

	//--------------------------------------------------
	// スクロールリスト破棄
	//--------------------------------------------------
	public void DeleteElement(){
		for(int i = 0;i < buttonList.Length;++i){
			Destroy(ButtonLabel[i]);
		}
		ButtonLabel = null;
	}

	/// <summary>
	/// ボタン説明を変更する
	/// </summary>
	void Set_ScrollText(string str){
		if(GuideScript != null){
			GuideScript.SetText(str);
		}
	}

	void Set_Label(GameObject obj, string text){
		GameObject label = obj.transform.Find("Label").gameObject;
		UILabel uiLabel = label.GetComponent<UILabel>();
		uiLabel.text = text;
	}

	/// <summary>
	/// Writes a button's value text and styles it by change type. Changeable gives white text.
	/// Fixed gives greyed text on the off texture but keeps the value. NotActive replaces the text
	/// with a dash on the fixed texture and leaves the colour unchanged. ChangeState repaints the
	/// element texture afterwards.
	/// </summary>
	void Set_Element(GameObject obj, string text, MatchConfig_ButtonData.ValueChangeType valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable){
		GameObject label = obj.transform.Find("Button_Element/Label").gameObject;
		UILabel uiLabel = label.GetComponent<UILabel>();
		uiLabel.text = text;

		switch(valChangeType){
		case MatchConfig_ButtonData.ValueChangeType.Changeable:
			uiLabel.color = Color.white;
			break;
		case MatchConfig_ButtonData.ValueChangeType.Fixed:
			GameObject element = obj.transform.Find("Button_Element").gameObject;
			uiLabel.color = GlobalParam.System_NotSelectable;
			ngui.changeTexture(element, "button_012_rect_off");
			break;
		case MatchConfig_ButtonData.ValueChangeType.NotActive:
			GameObject objEle = obj.transform.Find("Button_Element").gameObject;
			uiLabel.text = "―";
			ngui.changeTexture(objEle, "button_012_rect_fixed");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Uses the same child path as Set_Element, so it resizes the value text, not the setting name.
	/// </summary>
	void Set_ElementFontSize(GameObject obj, int fontsize){
		GameObject label = obj.transform.Find("Button_Element/Label").gameObject;
		UILabel uiLabel = label.GetComponent<UILabel>();
		uiLabel.fontSize = fontsize;
	}

	/// <summary>
	/// For tournament cards the card arrows stay hidden, since only exhibition cards are cycled.
	/// </summary>
	void Init_MatchInfomation(){
		if(this.matchKind == FP_MatchKind.Tournament){
			Obj_Cursor_L.SetActive(false);
			Obj_Cursor_R.SetActive(false);
		}
	}

	/// <summary>
	/// Refreshes everything that depends on cardIdx. For exhibition cards it sets the match title
	/// from a table indexed by language and card, and each corner's name and control marks, so
	/// cardIdx must stay within that table. Other kinds hide the plates. It then recomputes COM
	/// level availability and the consistency rules and redraws the menu, so it runs after every
	/// card change.
	/// </summary>
	void Update_MatchInfomation_FP(){
		if(matchKind == FP_MatchKind.Exhibition){
			this.Set_Label(this.Obj_Label_Match, FP_StringData.RuleSetting_MatchIdx[this.language,this.cardIdx]);
			for(CornerSide corner = CornerSide.Blue; corner < CornerSide.Num; ++corner){
				string name = this.Get_WrestlerName(this.cardIdx, corner);
				this.Set_Label(this.objNamePlate[(int)corner], name);
				this.Set_Ctrl(this.cardIdx, corner);
			}
		}
		else{
			this.Obj_Label_Match.SetActive(false);
			for(CornerSide corner = CornerSide.Blue; corner < CornerSide.Num; ++corner){
				this.objNamePlate[(int)corner].SetActive(false);
			}
		}

		this.CheckComLevel();
		this.CheckConsistency();
		UpdateMenu_FP();
	}

	/// <summary>
	/// Builds a corner's display name for an exhibition card; other kinds get an empty string. It
	/// counts the corner's valid wrestler IDs among four slots. 0 gives "No Entry", 1 gives slot
	/// 0's full name, 2 gives "A &amp; B" from the name1 of slots 0 and 1, and 3 or 4 gives slot
	/// 0's name1 plus a team suffix. In FP_Match mode, a card index past the list leaves every slot
	/// invalid, so the result is "No Entry".
	/// </summary>
	string Get_WrestlerName(int match_no, CornerSide corner){
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		if(matchKind != FP_MatchKind.Exhibition){
			return string.Empty;
		}
		if(progress.IsCrossPromotion()){
			FP_MatchData md = null;
			// Cross promotion while booking: when slot 0 of the corner holds a wrestler who is not
			// in any group of orgList[0], "???" is shown. An empty slot 0 counts as registered.
			if(menuKind == MenuKind.FP_Booking){
				md = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[match_no];
				if(md == null){
					return "No Entry";
				}
				bool entryFinish = false;
				if(md.corner[(int)corner, 0].wrestlerID != WrestlerID.Invalid){
					for(int i = 0; i < progress.orgList[0].group.Count; ++i){
						FP_GroupData groupData = progress.orgList[0].group[i];
						for(int j = 0; j < groupData.wrestler.Count; ++j){
							if(groupData.wrestler[j] == md.corner[(int)corner, 0].wrestlerID){
								entryFinish = true;
								break;
							}
						}
						if(entryFinish){ break;}
					}
				}
				else{
					entryFinish = true;
				}
				if(entryFinish == false){
					return "???";	// まだ未登録
				}
			}
		}

		// The card is fetched again for each of the four slots; all slots read the same card, and
		// a missing card marks all four invalid.
		WrestlerID[] wrestlerIDs = new WrestlerID[4];
		for(int i = 0; i < 4; ++i){
			FP_MatchData md = null;
			if(menuKind == MenuKind.FP_Booking){
				md = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[match_no];
			}
			else{
				if(progress.myMatchBookingData.matchList.Count > match_no){
					md = progress.myMatchBookingData.matchList[match_no];
				}
			}
			if(md == null){
				wrestlerIDs[i] = WrestlerID.Invalid;
				continue;
			}
			wrestlerIDs[i] = md.corner[(int)corner, i].wrestlerID;
		}

		int wrestlerNum = 0;
		for(int i = 0; i < 4; ++i){
			if(wrestlerIDs[i] == WrestlerID.Invalid){
				continue;
			}
			++wrestlerNum;
		}

		string ret = string.Empty;
		switch(wrestlerNum){
		case 0:
			ret = "No Entry";
			break;
		case 1:
			ret = GlobalParam.CheckFullName_Newline(wrestlerIDs[0]);
			break;
		case 2:
		{
			WrestlerParam wp1 = DataBase.GetWrestlerParam(wrestlerIDs[0]);
			WrestlerParam wp2 = DataBase.GetWrestlerParam(wrestlerIDs[1]);
			ret = wp1.name1 + " & " + wp2.name1;
			break;
		}
		default:
		{
			// Indexed by the saved language setting, 0 for Japanese and 1 for English, matching
			// the language field.
			string[] teamStr = { "組", "Team" };
			WrestlerParam wp = DataBase.GetWrestlerParam(wrestlerIDs[0]);
			ret = wp.name1 + teamStr[(int)SaveData.inst.optionSettings.language];
			break;
		}
		}

		return ret;
	}

	/// <summary>
	/// Decides whether the COM level can be changed. Booking an exhibition checks that one card.
	/// Booking any other kind returns true if any of the first four tournament cards qualifies,
	/// whatever cardIdx is. Otherwise it checks the progress card when the index is in range.
	/// Missing data gives false.
	/// </summary>
	bool IsEnableComLevel(int matchNo){
		FP_MatchData md = null;
		bool ret = false;
		if(menuKind == MenuKind.FP_Booking){
			if(matchKind == FP_MatchKind.Exhibition){
				md = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[matchNo];
			}
			else{
				for(int i = 0; i < 4; ++i){
					ret = IsEnableComLevelAtMatchData(FP_MatchMenuScene_Tournament.inst.matchBookingData.matchList[i]);
					if(ret){ break;}
				}
			}
		}
		else{
			FP_ProgressData progress = FP_ProgressData.GetCurrent();
			if(progress.myMatchBookingData.matchList.Count > matchNo){
				md = progress.myMatchBookingData.matchList[matchNo];
			}
		}
		if(md != null){
			ret = IsEnableComLevelAtMatchData(md);
		}
		return ret;
	}

	/// <summary>
	/// Returns true when one corner has at least one COM slot and the other has at least one player
	/// slot, meaning a control that is neither COM nor Invalid. Each flag latches once set. Blue
	/// with a player and red with COM gives true; both corners all COM, or all players, gives
	/// false.
	/// </summary>
	public static bool IsEnableComLevelAtMatchData(FP_MatchData md){
		bool ret = false;
		bool findCOM_blue = false;
		bool findCOM_red = false;
		bool findPlayer_blue = false;
		bool findPlayer_red = false;
		for(int i = 0; i < 4; ++i){
			if(!findCOM_blue){
				findCOM_blue = (md.corner[(int)CornerSide.Blue,i].control == MenuPadKind.COM);
			}
			if(!findPlayer_blue){
				findPlayer_blue = ((md.corner[(int)CornerSide.Blue,i].control != MenuPadKind.COM) &&
				                   (md.corner[(int)CornerSide.Blue,i].control != MenuPadKind.Invalid));
			}
			if(!findCOM_red){
				findCOM_red = (md.corner[(int)CornerSide.Red,i].control == MenuPadKind.COM);
			}
			if(!findPlayer_red){
				findPlayer_red = ((md.corner[(int)CornerSide.Red,i].control != MenuPadKind.COM) &&
				                  (md.corner[(int)CornerSide.Red,i].control != MenuPadKind.Invalid));
			}
		}
		if((findCOM_blue && findPlayer_red) ||
		   (findPlayer_blue && findCOM_red)){
			ret = true;
		}
		return ret;
	}

	/// <summary>
	/// Sets up the four control marks on a corner's plate. The first pass shows each mark with
	/// column 0's texture at its default height: 12 for marks 1-2 and -12 for marks 3-4. The second
	/// pass hides marks past the wrestler count and textures the rest by control. One or two
	/// wrestlers are centred at 0, three or four use two rows. With three wrestlers, Mark1 and
	/// Mark2 sit at 12, Mark3 at -12 and Mark4 is hidden. A missing card leaves every mark hidden.
	/// </summary>
	void Set_Ctrl(int match_no, CornerSide corner){
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		WrestlerID[] wrestlerIDs = new WrestlerID[4];
		MenuPadKind[] controls = new MenuPadKind[4];
		for(int i = 0; i < 4; ++i){
			FP_MatchData md = null;
			if(menuKind == MenuKind.FP_Booking){
				md = FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[match_no];
			}
			else{
				if(progress.myMatchBookingData.matchList.Count > match_no){
					md = progress.myMatchBookingData.matchList[match_no];
				}
			}
			if(md == null){
				wrestlerIDs[i] = WrestlerID.Invalid;
				controls[i] = MenuPadKind.COM;
			}
			else{
				wrestlerIDs[i] = md.corner[(int)corner,i].wrestlerID;
				controls[i] = md.corner[(int)corner,i].control;
			}
		}

		int wrestlerNum = 0;
		for(int i = 0; i < 4; ++i){
			if(wrestlerIDs[i] == WrestlerID.Invalid){
				continue;
			}
			++wrestlerNum;
		}

		for(int i = 0; i < 4; ++i){
			GameObject plate = objNamePlate[(int)corner].transform.Find("Mark"+(i+1)).gameObject;
			plate.SetActive(true);
			Ngui_Lib.ChangeTexture(plate, PartsName[(int)corner,0]);
			if(i < 2){
				Object_SetHeight(plate, 12);
			}
			else{
				Object_SetHeight(plate, -12);
			}
		}

		for(int i = 0; i < 4; ++i){
			GameObject plate = objNamePlate[(int)corner].transform.Find("Mark"+(i+1)).gameObject;
			if(i >= wrestlerNum){
				plate.SetActive(false);
			}
			else{
				plate.SetActive(true);
				Ngui_Lib.ChangeTexture(plate, PartsName[(int)corner,(int)controls[i]]);
				if(wrestlerNum < 3){
					Object_SetHeight(plate, 0);
				}
				else{
					if(i < 2){
						Object_SetHeight(plate, 12);
					}
					else{
						Object_SetHeight(plate, -12);
					}
				}
			}
		}
	}

	/// <summary>
	/// Changes only the local y; x and z stay as the prefab placed them.
	/// </summary>
	void Object_SetHeight(GameObject obj, float height){
		Vector3 pos = obj.transform.localPosition;
		pos.y = height;
		obj.transform.localPosition = pos;
	}

	/// <summary>
	/// Converts a list row into the value that row stores; idx must be a valid row of that list.
	/// </summary>
	int GetListItemValue(MatchConfigOptionKind list_type, int idx){
		MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(list_type);
		return list[idx].val;
	}
	
	/// <summary>
	/// Any nonzero value is true, so for on/off items row 0 means off and every other row means on.
	/// </summary>
	static bool ToBool(int val){
		if(val == 0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Commits a chosen list row to the current card's setting. Most kinds store the row's value,
	/// but the on/off kinds store ToBool of the row index and CRITICAL_LEVEL stores the row index
	/// cast to the enum. Kinds not listed are ignored.
	/// </summary>
	void SetSettingValue(GlobalParam.CFG_VAL kind, MatchConfigOptionKind list_type, int idx){
		FP_CustomMatchSetting cms = GetCurrentMatchSetting();
		int listVal = this.GetListItemValue(list_type, idx);
		switch(kind){
		case GlobalParam.CFG_VAL.SETTLE1:
		case GlobalParam.CFG_VAL.SETTLE2:
			cms.VictoryCondition = (VictoryConditionEnum)listVal;
			break;
		case GlobalParam.CFG_VAL.TIME:
			cms.MatchTime = listVal;
			break;
		case GlobalParam.CFG_VAL.MATCH_COUNT:
			cms.is3GameMatch = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.OVER_THE_TOPROPE:
			cms.isOverTheTopRopeOn = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_ROPE:
			cms.isRopeCheck = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_ELIMINAION:
			cms.isElimination = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_LUMBER_JACK:
			cms.isLumberjack = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_TORNADO:
			cms.isTornadoBattle = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_CUT_PLAY:
			cms.isCutPlay = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_FOUL_PLAY:
			cms.isFoulCount = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT:
			cms.isOutOfRingCount = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.COM_LEVEL:
			cms.ComLevel = listVal;
			break;
		case GlobalParam.CFG_VAL.GAME_SPEED:
			cms.GameSpeed = (uint)listVal;
			break;
		case GlobalParam.CFG_VAL.CRITICAL_LEVEL:
			cms.CriticalRate = (CriticalRateEnum)idx;
			break;
		case GlobalParam.CFG_VAL.DEADLY_WEAPON:
			cms.InitialWeaponNum = listVal;
			break;
		case GlobalParam.CFG_VAL.EXPLOSION_TIME:
			cms.ExplosionTime = listVal;
			break;
		case GlobalParam.CFG_VAL.ROUND_COUNT:
			cms.RoundNum = listVal;
			break;
		case GlobalParam.CFG_VAL.TKO_COUNT:
			cms.TKOCount = listVal;
			break;
		case GlobalParam.CFG_VAL.CORNER_OPTION:
			cms.cornerWeapon = (CornerWeapon)listVal;
			break;
		case GlobalParam.CFG_VAL.CHK_COM_SKIP:
			cms.isFastForwardMatch = ToBool(idx);
			break;
		case GlobalParam.CFG_VAL.POINT_TYPE:
			cms.leaguePointMode = (LeaguePointMode)listVal;
			break;
		case GlobalParam.CFG_VAL.BGM_BATTLE:
			cms.matchBGM = listVal;
			break;
		case GlobalParam.CFG_VAL.ENTRANCE_MODE:
			cms.entranceSceneMode = (EntranceSceneMode)listVal;
			break;
		case GlobalParam.CFG_VAL.STYLE:
			cms.matchStyle = (FP_MatchStyle)listVal;
			break;
		}
	}
	/// <summary>
	/// Reads a setting back as an int; bools go through Misc.ToInt and kinds not listed return 0.
	/// Callers that need a list row pass the result through GetListItemIdx.
	/// </summary>
	int GetSettingValue(GlobalParam.CFG_VAL kind){
		FP_CustomMatchSetting cms = GetCurrentMatchSetting();
		switch(kind){
		case GlobalParam.CFG_VAL.SETTLE1:
		case GlobalParam.CFG_VAL.SETTLE2:
			return ((int)cms.VictoryCondition);
		case GlobalParam.CFG_VAL.TIME:
			return cms.MatchTime;
		case GlobalParam.CFG_VAL.MATCH_COUNT:
			return Misc.ToInt(cms.is3GameMatch);
		case GlobalParam.CFG_VAL.OVER_THE_TOPROPE:
			return Misc.ToInt(cms.isOverTheTopRopeOn);
		case GlobalParam.CFG_VAL.CHK_ROPE:
			return Misc.ToInt(cms.isRopeCheck);
		case GlobalParam.CFG_VAL.CHK_ELIMINAION:
			return Misc.ToInt(cms.isElimination);
		case GlobalParam.CFG_VAL.CHK_LUMBER_JACK:
			return Misc.ToInt(cms.isLumberjack);
		case GlobalParam.CFG_VAL.CHK_TORNADO:
			return Misc.ToInt(cms.isTornadoBattle);
		case GlobalParam.CFG_VAL.CHK_CUT_PLAY:
			return Misc.ToInt(cms.isCutPlay);
		case GlobalParam.CFG_VAL.CHK_FOUL_PLAY:
			return Misc.ToInt(cms.isFoulCount);
		case GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT:
			return Misc.ToInt(cms.isOutOfRingCount);
		case GlobalParam.CFG_VAL.COM_LEVEL:
			return cms.ComLevel;
		case GlobalParam.CFG_VAL.GAME_SPEED:
			return (int)cms.GameSpeed;
		case GlobalParam.CFG_VAL.CRITICAL_LEVEL:
			return ((int)cms.CriticalRate);
		case GlobalParam.CFG_VAL.DEADLY_WEAPON:
			return cms.InitialWeaponNum;
		case GlobalParam.CFG_VAL.EXPLOSION_TIME:
			return cms.ExplosionTime;
		case GlobalParam.CFG_VAL.ROUND_COUNT:
			return cms.RoundNum;
		case GlobalParam.CFG_VAL.TKO_COUNT:
			return cms.TKOCount;
		case GlobalParam.CFG_VAL.CORNER_OPTION:
			return ((int)cms.cornerWeapon);
		case GlobalParam.CFG_VAL.CHK_COM_SKIP:
			return Misc.ToInt(cms.isFastForwardMatch);
		case GlobalParam.CFG_VAL.POINT_TYPE:
			return ((int)cms.leaguePointMode);
		case GlobalParam.CFG_VAL.BGM_BATTLE:
			return cms.matchBGM;
		case GlobalParam.CFG_VAL.ENTRANCE_MODE:
			return (int)cms.entranceSceneMode;
		case GlobalParam.CFG_VAL.STYLE:
			return (int)cms.matchStyle;
		}
		return 0;
	}

	/// <summary>
	/// Applies the FP dependency rules to the current card's setting. Each rule returns early
	/// unless matchType matches, and each may change a setting and a button's valChangeType, so it
	/// runs before UpdateMenu_FP redraws.
	/// </summary>
	void CheckConsistency(){
		this.CheckConsistency_SWAMatchTime();
		this.CheckConsistency_CutPlay();
		this.CheckConsistency_RingOutCount();
		this.CheckConsistency_Critical();
	}
	/// <summary>
	/// SWA only. With more than one round, a match time of 0 is replaced by 60. The TIME button
	/// then switches between the BATTLE_TIME list for one round and BATTLE_TIME_LI otherwise; only
	/// the first TIME button is updated.
	/// </summary>
	void CheckConsistency_SWAMatchTime(){
		FP_CustomMatchSetting cms = this.GetCurrentMatchSetting();
		if(matchType != MatchType.SWA){ return;}

		if(cms.RoundNum > 1){
			if(cms.MatchTime == 0){
				cms.MatchTime = 60;
			}
		}

		foreach(MatchConfig_ButtonData item in buttonList){
			if(item.settingKind == GlobalParam.CFG_VAL.TIME){
				if(cms.RoundNum == 1){
					item.dialog_type = MatchConfigOptionKind.BATTLE_TIME;
				}
				else{
					item.dialog_type = MatchConfigOptionKind.BATTLE_TIME_LI;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Normal rule only. Tornado battle forces cut play off and disables its button, and turning
	/// tornado off makes it changeable again.
	/// </summary>
	void CheckConsistency_CutPlay(){
		FP_CustomMatchSetting cms = this.GetCurrentMatchSetting();

		if(matchType != MatchType.Normal){ return;}

		if(cms.isTornadoBattle){
			cms.isCutPlay = false;
		}

		foreach(MatchConfig_ButtonData item in buttonList){
			if(item.settingKind == GlobalParam.CFG_VAL.CHK_CUT_PLAY){
				if(cms.isTornadoBattle){
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;
				}
				else{
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Normal and SWA only. Lumberjack forces the ring-out count off and disables that button.
	/// </summary>
	void CheckConsistency_RingOutCount(){
		FP_CustomMatchSetting cms = this.GetCurrentMatchSetting();
		if(matchType != MatchType.Normal && matchType != MatchType.SWA){ return;}

		if(cms.isLumberjack){
			cms.isOutOfRingCount = false;
		}

		foreach(MatchConfig_ButtonData item in buttonList){
			if(item.settingKind == GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT){
				if(cms.isLumberjack){
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;
				}
				else{
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Cage only. An OnlyEscape victory condition forces the critical rate Off and marks the button
	/// Fixed. Fixed buttons can still be reached by the cursor but cannot be edited, unlike
	/// NotActive ones, which navigation skips.
	/// </summary>
	void CheckConsistency_Critical(){
		FP_CustomMatchSetting cms = this.GetCurrentMatchSetting();
		if(matchType != MatchType.Cage){ return;}

		if(cms.VictoryCondition == VictoryConditionEnum.OnlyEscape){
			cms.CriticalRate = CriticalRateEnum.Off;
		}

		foreach(MatchConfig_ButtonData item in buttonList){
			if(item.settingKind == GlobalParam.CFG_VAL.CRITICAL_LEVEL){
				if(cms.VictoryCondition == VictoryConditionEnum.OnlyEscape){
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.Fixed;
				}
				else{
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Disables the COM level button when the current card has no side with COM against a player.
	/// </summary>
	void CheckComLevel(){
		foreach(MatchConfig_ButtonData item in buttonList){
			if(item.settingKind == GlobalParam.CFG_VAL.COM_LEVEL){
				if(IsEnableComLevel(cardIdx)){
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
				}
				else{
					item.valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;
				}
				break;
			}
		}
	}

	/// <summary>
	/// false presses the left arrow and true the right one, in exhibition only; after 0.1 seconds
	/// Update_Cursor restores both arrows.
	/// </summary>
	void Change_Cursor(bool flg){
		if(matchKind == FP_MatchKind.Exhibition){
			if(flg == false){
				this.ngui.changeTexture(this.Obj_Cursor_L, "button_Left_off");
			}
			else{
				this.ngui.changeTexture(this.Obj_Cursor_R, "button_Right_off");
			}
			this.arrowAnmTimer = 0.1f;
		}
	}
	/// <summary>
	/// Counts the timer down by frame time and restores both arrow textures on the frame it reaches
	/// zero, about six frames at 60 fps.
	/// </summary>
	void Update_Cursor(){
		if(matchKind == FP_MatchKind.Exhibition){
			if(this.arrowAnmTimer <= 0){ return;}
			this.arrowAnmTimer -= Time.deltaTime;
			if(this.arrowAnmTimer <= 0){
				this.ngui.changeTexture(this.Obj_Cursor_L, "button_Left_on");
				this.ngui.changeTexture(this.Obj_Cursor_R, "button_Right_on");
				this.arrowAnmTimer = 0;
			}
		}
	}

	/// <summary> 装備の数などを変更不可 </summary>
	void Check_Condition(){
		// Elimination is editable only where GlobalParam allows it for the current mode and rule;
		// otherwise its button is disabled.
		bool isEliminationOk = GlobalParam.IsEliminationAvailable(GlobalParam.m_BattleMode, GlobalParam.m_BattleRule);

		foreach(MatchConfig_ButtonData data in buttonList){
			if(data.settingKind == GlobalParam.CFG_VAL.CHK_ELIMINAION){
				if(isEliminationOk){
					data.valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
				}
				else{
					data.valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;
				}
			}
		}

		// カットプレイの有無
		if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague && GlobalParam.m_BattleRule == MatchType.Normal){
			bool Flg_On = false;
			// A stored tornado value of 0 keeps cut play editable; any other value disables it and
			// stores 0 for cut play.
			if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_TORNADO) == 0){
				Flg_On = true;
			}
			else{
				Flg_On = false;
			}

			for(int i = 0;i < buttonList.Length;++i){
				if(buttonList[i].settingKind == GlobalParam.CFG_VAL.CHK_CUT_PLAY){
					if(Flg_On){
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
					}
					else{
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;

						GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_CUT_PLAY, 0);
					}
					break;
				}
			}
		}

		// リングアウトカウントの有無
		if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch && GlobalParam.m_BattleRule == MatchType.SWA ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament && GlobalParam.m_BattleRule == MatchType.SWA ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague && GlobalParam.m_BattleRule == MatchType.SWA ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal && GlobalParam.m_BattleRule == MatchType.Normal ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal && GlobalParam.m_BattleRule == MatchType.BarbedWire ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal && GlobalParam.m_BattleRule == MatchType.Landmine ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal && GlobalParam.m_BattleRule == MatchType.SWA){
			bool Flg_On = false;
			// A stored lumberjack value of 0 keeps the ring-out count editable; otherwise it is
			// disabled and set to 0.
			if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_LUMBER_JACK) == 0){
				Flg_On = true;
			}
			else{
				Flg_On = false;
			}
			
			for(int i = 0;i < buttonList.Length;++i){
				if(buttonList[i].settingKind == GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT){
					if(Flg_On){
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
					}
					else{
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.NotActive;
						
						GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT, 0);
					}
					break;
				}
			}
		}

		// SWAは"一定時間"の値が違うので、選択リストを入れ替え
		if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch && GlobalParam.m_BattleRule == MatchType.SWA ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament && GlobalParam.m_BattleRule == MatchType.SWA ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague && GlobalParam.m_BattleRule == MatchType.SWA){

			bool Flg_Only1Round = false;
			// Round count row 0 uses the BATTLE_TIME list; any other row uses BATTLE_TIME_LI.
			if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.ROUND_COUNT) == 0){
				Flg_Only1Round = true;
			}

			for(int i = 0;i < buttonList.Length;++i){
				if(buttonList[i].settingKind == GlobalParam.CFG_VAL.TIME){
					if(Flg_Only1Round){
						buttonList[i].dialog_type = MatchConfigOptionKind.BATTLE_TIME;
					}
					else{
						buttonList[i].dialog_type = MatchConfigOptionKind.BATTLE_TIME_LI;
					}
					break;
				}
			}
		}

		// ケージマッチで決着が脱出のみの場合はクリティカルを固定にする
		if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch && GlobalParam.m_BattleRule == MatchType.Cage ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament && GlobalParam.m_BattleRule == MatchType.Cage ||
		   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague && GlobalParam.m_BattleRule == MatchType.Cage){

			bool Flg_Condition2 = false;
			// A SETTLE2 row of 0 fixes the critical level and stores row 0 for it; otherwise it
			// stays changeable.
			if(GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.SETTLE2) == 0){
				Flg_Condition2 = true;
			}

			for(int i = 0;i < buttonList.Length;++i){
				if(buttonList[i].settingKind == GlobalParam.CFG_VAL.CRITICAL_LEVEL){
					if(Flg_Condition2){
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.Fixed;
						
						GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.CRITICAL_LEVEL, 0);
					}
					else{
						buttonList[i].valChangeType = MatchConfig_ButtonData.ValueChangeType.Changeable;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Redraws every Normal-mode value label. It runs Check_Condition first so the lock states are
	/// current. Each value comes from the story-mode getter or the global config and is used
	/// directly as a row index into the button's list. The story-mode flag is read once into
	/// isStoryMode, but the value lookup calls IsStoryMode again. ChangeState repaints the
	/// highlight at the end.
	/// </summary>
	void UpdateMenu(){
		Check_Condition();

		bool isStoryMode = GlobalParam.IsStoryMode();
		for(int i = 0;i < buttonList.Length;++i){
			MatchConfig_ButtonData buttonData = buttonList[i];
			GlobalParam.CFG_VAL settingKind = buttonData.settingKind;
			if(settingKind == GlobalParam.CFG_VAL.NotVal){
				// 表示項目なし
				ButtonLabel_Element[i].SetActive(false);
				continue;
			}
			MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(buttonData.dialog_type);
			int val;
			if(GlobalParam.IsStoryMode()){
				val = GlobalParam.GetMatchSettingMenuValue_StoryMode(settingKind, buttonData.dialog_type);
			}
			else{
				val = GlobalParam.Get_BattleConfig_Value(settingKind);
			}

			// BGM values below 3 are built-in rows. A higher value refers to custom file value -
			// 3, and a value with no matching file, or a file that fails Check_File, is reset to
			// row 0. With value 4 and two files, custom index 1 selects the second file, which
			// MyMusic.Set loads.
			if(buttonData.dialog_type == MatchConfigOptionKind.MATCH_BGM){
				//------ カスタム音楽の値チェック
				if(val < Dialog_BattleConfig.SELECT_MATCH_BGM_NUM){
					// 通常時
					Set_Element(ButtonLabel[i], list[val].label[language], buttonData.valChangeType); 
					Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
				}
				else{
					// カスタム
					int customIdx = val - Dialog_BattleConfig.SELECT_MATCH_BGM_NUM;
					if(customIdx >= MyMusic.FileList_Match.Count){
						// 存在しない
						GlobalParam.Set_BattleConfig_Value(settingKind , 0);

						Set_Element(ButtonLabel[i], list[0].label[language], buttonData.valChangeType);
						Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
					}
					else if((customIdx < 0) || (MyMusic.FileList_Match.Count < customIdx) || MyMusic.FileList_Match.Count == 0 || 
					        MyMusic.Check_File(MyMusic.FileList_Match[customIdx].name) == false){
						// 破損ファイル
						GlobalParam.Set_BattleConfig_Value(settingKind , 0);

						Set_Element(ButtonLabel[i], list[0].label[language], buttonData.valChangeType);
						Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
					}
					else{
						string displayName = MyMusic.TrimFileName(MyMusic.FileList_Match[customIdx].name, Dialog_BattleConfig.MAX_FILE_NAME);
						Set_Element(ButtonLabel[i], displayName, MatchConfig_ButtonData.ValueChangeType.Changeable); 
						MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, MyMusic.FileList_Match[customIdx].name);
					}
				}
			}
			else{
				//------ LEAGUEでブロック数と決勝戦は個別で変更する
				if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague){
					if(buttonData.dialog_type == MatchConfigOptionKind.BLOCK_COUNT){
						Set_Element(ButtonLabel[i], LeagueController.OpenLeague_Data.Block_Num.ToString(), buttonData.valChangeType);
						continue;
					}
					if(buttonData.dialog_type == MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM){
						Set_Element(ButtonLabel[i], LeagueController.OpenLeague_Data.FinalMatch_EntryNum.ToString(), buttonData.valChangeType);
						continue;
					}
				}

				//------ ストーリーモード中も入場演出は変更できるように
				MatchConfig_ButtonData.ValueChangeType cmntVal = buttonData.valChangeType;
				// In story mode every other setting is shown as Fixed, except the entrance mode,
				// which stays editable.
				if(isStoryMode){
					switch(settingKind){
					case GlobalParam.CFG_VAL.ENTRANCE_MODE:
						break;
					// The intrusion rate shown is the higher of the two stored rates, relying on
					// the enum's order, with Must shown as High, and then mapped to its row in the
					// IntrutionRate list.
					case GlobalParam.CFG_VAL.IntrutionRate:
						{
							cmntVal = MatchConfig_ButtonData.ValueChangeType.Fixed;
							MatchSetting ms = GlobalWork.inst.MatchSetting;
							IntrusionRate rate = IntrusionRate.None;
							if(rate < ms.intrusionRate[0]){
								rate = ms.intrusionRate[0];
							}
							if(rate < ms.intrusionRate[1]){
								rate = ms.intrusionRate[1];
							}
							if(rate == IntrusionRate.Must){
								rate = IntrusionRate.High;
							}
							val = Dialog_BattleConfig_Param.GetButtonListIdx(MatchConfigOptionKind.IntrutionRate, (int)rate);
						}
						break;
					default:
						cmntVal = MatchConfig_ButtonData.ValueChangeType.Fixed;
						break;
					}
				}

				Set_Element(ButtonLabel[i], list[val].label[language], cmntVal);
			}
		}

		ChangeState();
	}

	/// <summary>
	/// Redraws every FP value label. It hides the RETURN entry's value, reads each setting and maps
	/// it to a list row, where an unmatched value falls back to row 0. In FP_Match mode every
	/// button except the four editable kinds is drawn Fixed for this redraw only; buttonList keeps
	/// its stored type, so navigation is unaffected.
	/// </summary>
	void UpdateMenu_FP(){
		FP_CustomMatchSetting cms = this.GetCurrentMatchSetting();
		for(int i = 0; i < buttonList.Length; ++i){
			MatchConfig_ButtonData buttonData = buttonList[i];
			GlobalParam.CFG_VAL settingKind = buttonData.settingKind;
			if(buttonData.dialog_type == MatchConfigOptionKind.RETURN){
				// 表示項目なし
				ButtonLabel_Element[i].SetActive(false);
				continue;
			}
			int val = GetSettingValue(settingKind);
			int val_on_list = GetListItemIdx(buttonData.dialog_type, val);
			MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(buttonData.dialog_type);
			MatchConfig_ButtonData.ValueChangeType valChangeType = buttonData.valChangeType;
			if(menuKind == MenuKind.FP_Match){
				if(buttonData.settingKind != GlobalParam.CFG_VAL.COM_LEVEL &&
				   buttonData.settingKind != GlobalParam.CFG_VAL.GAME_SPEED &&
				   buttonData.settingKind != GlobalParam.CFG_VAL.CHK_COM_SKIP &&
				   buttonData.settingKind != GlobalParam.CFG_VAL.BGM_BATTLE){
					valChangeType = MatchConfig_ButtonData.ValueChangeType.Fixed;
				}
			}
			
			// Custom BGM rows are resolved as in UpdateMenu, except that an invalid file resets
			// the card's matchBGM to 0 and the shown name is trimmed to 14 characters.
			if(buttonData.dialog_type == MatchConfigOptionKind.MATCH_BGM){
				//------ カスタム音楽の値チェック
				if(val_on_list < Dialog_BattleConfig.SELECT_MATCH_BGM_NUM){
					// 通常時
					Set_Element(ButtonLabel[i], list[val_on_list].label[language], valChangeType); 
					Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
				}
				else{
					// カスタム
					int customIdx = val_on_list - Dialog_BattleConfig.SELECT_MATCH_BGM_NUM;
					if(customIdx >= MyMusic.FileList_Match.Count){
						// 存在しない
						cms.matchBGM = 0;

						Set_Element(ButtonLabel[i], list[0].label[language], valChangeType);
						Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
					}
					else if((customIdx < 0) || (customIdx > MyMusic.FileList_Match.Count) 
					        || MyMusic.FileList_Match.Count == 0 
					        || MyMusic.Check_File(MyMusic.FileList_Match[customIdx].name) == false){
						// 破損ファイル
						cms.matchBGM = 0;

						Set_Element(ButtonLabel[i], list[0].label[language], valChangeType);
						Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
					}else{
						string displayName = MyMusic.TrimFileName(MyMusic.FileList_Match[customIdx].name, 14);
						Set_Element(ButtonLabel[i], displayName, MatchConfig_ButtonData.ValueChangeType.Changeable); 
						MyMusic.Set(Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, MyMusic.FileList_Match[customIdx].name);
					}
				}
			}
			else
			{
				Set_Element(ButtonLabel[i], list[val_on_list].label[language], valChangeType);
			}
		}

		ChangeState();
	}

	/// <summary>
	/// Returns the first row whose stored value equals val, or 0 if none matches, so an unknown
	/// value is shown as the first row.
	/// </summary>
	int GetListItemIdx(MatchConfigOptionKind list_type, int val){
		MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(list_type);
		for(int i = 0; i < list.Length; ++i){
			if(list[i].val == val){
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Booking reads the exhibition or tournament scene's list, depending on the match kind; the
	/// other modes read the progress data's list. cardIdx must be within the chosen list, because
	/// this method does no range check.
	/// </summary>
	FP_MatchData GetCurrentMatchData(){
		FP_ProgressData progress = FP_ProgressData.GetCurrent();
		if(menuKind == MenuKind.FP_Booking){
			if(matchKind == FP_MatchKind.Exhibition){
				return FP_MatchMenuScene_Normal.inst.matchBookingData.matchList[cardIdx];
			}
			else{
				return FP_MatchMenuScene_Tournament.inst.matchBookingData.matchList[cardIdx];
			}
		}
		return progress.myMatchBookingData.matchList[cardIdx];
	}

	FP_CustomMatchSetting GetCurrentMatchSetting(){
		FP_MatchData md = GetCurrentMatchData();
		return md.matchSetting;
	}

	/// <summary>
	/// Repaints every button: all are reset to the off texture, NotActive ones get the dimmed
	/// textures, then the cursor button is highlighted unless it is NotActive. The guide text is
	/// set from the cursor button's setting kind, so this runs after every cursor move or value
	/// change.
	/// </summary>
	void ChangeState()
	{
		for(int i = 0;i < buttonList.Length;++i){
			MatchConfig_ButtonData.ValueChangeType valChangeType = GetVCT(buttonList[i]);
			ngui.changeTexture(ButtonLabel[i], "button_01_off");
			if(valChangeType == MatchConfig_ButtonData.ValueChangeType.NotActive){
				ngui.changeTexture(ButtonLabel[i], "button_01_none_lightoff");
				ngui.changeTexture(ButtonLabel_Element[i], "button_012_rect_fixed");
			}
			else{
				ngui.changeTexture(ButtonLabel_Element[i], "button_012_rect_off");
			}
		}

		ngui.changeTexture(ButtonLabel[Active_Cursor], "button_01_off");

		MatchConfig_ButtonData.ValueChangeType activeCursorVal = this.GetVCT(buttonList[Active_Cursor]);
		if(activeCursorVal != MatchConfig_ButtonData.ValueChangeType.NotActive){
			ngui.changeTexture(ButtonLabel[Active_Cursor], "button_01_active");
			ngui.changeTexture(ButtonLabel_Element[Active_Cursor], "button_012_rect_active");
		}

		//----- スクロールガイドの文字列を変える
		Set_ScrollText(StringData.GetButtonDescription(buttonList[Active_Cursor].settingKind));
	}

	/// <summary>
	/// Returns the stored type unchanged; the display-only Fixed override in UpdateMenu_FP does not
	/// reach here.
	/// </summary>
	MatchConfig_ButtonData.ValueChangeType GetVCT(MatchConfig_ButtonData buttonData){
		MatchConfig_ButtonData.ValueChangeType valChangeType = buttonData.valChangeType;
		return valChangeType;
	}

	/// <summary>
	/// One fade step per call. Fading in adds 0.1 and returns true on the call that passes 1.0,
	/// about ten calls from 0.1. Fading out multiplies by 0.8 and snaps to 0 below 0.02; from 1.0
	/// that takes 18 calls, since 0.8^17 ≈ 0.0225 and 0.8^18 ≈ 0.018.
	/// </summary>
	bool Update_AlphaAnim(bool flg){
		bool ret = false;
		if(flg == false){
			Plane_alpha += 0.1f;	//------ アルファ値を0 -> 1.0
			if(Plane_alpha > 1.0f){
				ret = true;
				Plane_alpha = 1.0f;
			}
		}else{
			Plane_alpha *= 0.8f;	//------ アルファ値を1.0 -> 0
			if(Plane_alpha < 0.02f){
				ret = true;
				Plane_alpha = 0.0f;
			}
		}

		Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
		Ngui_Lib.change_color_alpha(this.objBG, Plane_alpha);

		Ngui_Lib.change_color_alpha(this.Obj_Label_Match, Plane_alpha);
		Ngui_Lib.change_color_alpha(this.objNamePlate[(int)CornerSide.Blue], Plane_alpha);
		Ngui_Lib.change_color_alpha(this.objNamePlate[(int)CornerSide.Red], Plane_alpha);

		Ngui_Lib.change_color_alpha(this.Obj_Cursor_L, Plane_alpha);
		Ngui_Lib.change_color_alpha(this.Obj_Cursor_R, Plane_alpha);

		return ret;
	}

	/// <summary>
	/// Returns true only for RETURN and DUMMY entries, which asks the caller to close the dialog.
	/// It returns false when the entry is locked by FP_Match, Fixed, NotActive or
	/// flg_Lock_Condition. Otherwise it records the edited setting, opens a list box at the current
	/// selection and returns false.
	/// </summary>
	bool MenuSelected(int item_idx){
		GlobalParam.CFG_VAL settingKind = buttonList[item_idx].settingKind;
		MatchConfig_ButtonData.ValueChangeType valChangeType = buttonList[item_idx].valChangeType;
		MatchConfigOptionKind dialogType = buttonList[item_idx].dialog_type;

		if(dialogType == MatchConfigOptionKind.RETURN ||
		   dialogType == MatchConfigOptionKind.DUMMY){
			return true;
		}

		if(menuKind == MenuKind.FP_Match){
			if(settingKind != GlobalParam.CFG_VAL.COM_LEVEL &&
			   settingKind != GlobalParam.CFG_VAL.GAME_SPEED &&
			   settingKind != GlobalParam.CFG_VAL.CHK_COM_SKIP &&
			   settingKind != GlobalParam.CFG_VAL.BGM_BATTLE){
				return false;
			}
		}

		// 変更不可な値を選択したときは処理しない
		if(valChangeType == MatchConfig_ButtonData.ValueChangeType.Fixed ||
		   valChangeType == MatchConfig_ButtonData.ValueChangeType.NotActive){ return false;}
		if(buttonList[item_idx].flg_Lock_Condition){ return false;}

		currentSettingKind = settingKind;
		currentListType = dialogType;

		MatchConfigMenu_ListItemData[] list = Dialog_BattleConfig_Param.GetButtonList(dialogType);
		// The BGM list is rebuilt each time: the three built-in labels followed by every trimmed
		// custom file name, after MyMusic.Init. The stored value is used as the row as it is, so
		// value 3 selects the first custom file.
		if(dialogType == MatchConfigOptionKind.MATCH_BGM){
			MyMusic.Init();
			List<string> paramStr = new List<string>();
			for(int i = 0; i < Dialog_BattleConfig.SELECT_MATCH_BGM_NUM; ++i){
				paramStr.Add(list[i].label[language]);
			}
			for(int i = 0;i < MyMusic.FileList_Match.Count;++i){
				paramStr.Add(MyMusic.TrimFileName(MyMusic.FileList_Match[i].name, Dialog_BattleConfig.MAX_FILE_NAME));
			}
			int selectedVal;
			if(menuKind == MenuKind.Normal){
				selectedVal = GlobalParam.Get_BattleConfig_Value(currentSettingKind);
			}
			else{
				selectedVal = GetSettingValue(currentSettingKind);
			}
			CreateListBox(paramStr.ToArray(), selectedVal);

			//------ 曲情報一覧を表示させる
			if(this.Obj_Dialog_MyMusic_SettingInfo != null) {
				Obj_Dialog_MyMusic_SettingInfo.SetActive(true);
			}
		}
		else{
			string[] paramStr = new string[list.Length];
			for(int i = 0; i < list.Length; ++i){
				paramStr[i] = list[i].label[language];
			}
			int selectedVal;
			// Normal mode stores rows, so the stored value is the row; FP stores values, so the
			// value is mapped back to its row first.
			if(menuKind == MenuKind.Normal){
				selectedVal = GlobalParam.Get_BattleConfig_Value(currentSettingKind);
			}
			else{
				selectedVal = GetSettingValue(currentSettingKind);
				selectedVal = GetListItemIdx(currentListType, selectedVal);
			}
			CreateListBox(paramStr, selectedVal);
		}
		return false;
	}

	/// <summary>
	/// Handles one frame of menu input and returns true when the dialog should close. Each cursor
	/// move wraps around and then keeps stepping in the same direction past NotActive buttons, so
	/// at least one button must not be NotActive or the loop never ends. With 20 buttons, Right
	/// from 10 gives 24, which wraps to 0; Left from 3 gives -11, which wraps to 19.
	/// </summary>
	bool PadControl(){
		bool ret = false;

		if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorUp)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor -= 1;
			while(true){
				if(Active_Cursor < 0){
					Active_Cursor = buttonList.Length - 1;
				}
				
				if(GetVCT(buttonList[Active_Cursor]) != MatchConfig_ButtonData.ValueChangeType.NotActive){
					break;
				}
				Active_Cursor -= 1;
			}
			
			ChangeState();
			return ret;
		}else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorDown)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor += 1;
			while(true){
				if(Active_Cursor >= buttonList.Length){
					Active_Cursor = 0;
				}
				
				if(GetVCT(buttonList[Active_Cursor]) != MatchConfig_ButtonData.ValueChangeType.NotActive){
					break;
				}
				Active_Cursor += 1;
			}
			
			ChangeState();
			return ret;
		}
		else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorRight)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor += Dialog_BattleConfig.VERTICAL_LIST_NUM + 1;
			while(true){
				if(Active_Cursor >= buttonList.Length){
					Active_Cursor = 0;
				}
				
				if(GetVCT(buttonList[Active_Cursor]) != MatchConfig_ButtonData.ValueChangeType.NotActive){
					break;
				}
				Active_Cursor += 1;
			}

			ChangeState();
			return ret;
		}else if(GamePadMan.GetButtonRepeating(padPort, ButtonAct.CursorLeft)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			Active_Cursor -= Dialog_BattleConfig.VERTICAL_LIST_NUM + 1;
			while(true){
				if(Active_Cursor < 0){
					Active_Cursor = buttonList.Length - 1;
				}
				
				if(GetVCT(buttonList[Active_Cursor]) != MatchConfig_ButtonData.ValueChangeType.NotActive){
					break;
				}
				Active_Cursor -= 1;
			}
			ChangeState();
			return ret;
		}
		else if(menuKind != MenuKind.Normal && matchKind == FP_MatchKind.Exhibition){
			if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.PrevPage)){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				cardIdx -= 1;
				if(cardIdx < 0){
					cardIdx = card_max -1;
				}

				Change_Cursor(false);
				Update_MatchInfomation_FP();
				return ret;
			}
			else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.NextPage)){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

				cardIdx += 1;
				if(cardIdx >= card_max){
					cardIdx = 0;
				}

				Change_Cursor(true);
				Update_MatchInfomation_FP();
				return ret;
			}
		}

		// Confirm on RETURN or DUMMY asks to close; any other entry goes to MenuSelected, which
		// may open a list box. Story-mode-limited entries ignore confirm.
		if(GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm) == true
			&& !IsStoryModeLimit(buttonList[Active_Cursor].dialog_type)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			switch(buttonList[Active_Cursor].dialog_type){
			default:
				MenuSelected(Active_Cursor);
				break;
			
			case MatchConfigOptionKind.RETURN:	//------ ＢＡＣＫ
			case MatchConfigOptionKind.DUMMY:
				ret = true;
				break;
			}
		}

		// The first cancel moves the cursor to the last button, and a cancel while already there
		// closes the dialog.
		if(GamePadMan.IsCancelButtonPushed(padPort)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			if(Active_Cursor != buttonList.Length - 1){
				Active_Cursor = buttonList.Length - 1;
				ChangeState();
				return false;
			}else{
				return true;
			}
		}

		// Mouse input is checked every frame unless a key or pad branch above has already
		// returned.
		if(Mouse_Input()){
			ret = true;
		}


		return ret;
	}

	/// <summary>
	/// Returns the index of the button whose root object the pointer hits, or -1. Hits on child
	/// objects, or on the arrows, are not counted.
	/// </summary>
	int GetMenuItem_MouseHits(){
		if(Menu_MouseInput.Check_HitObject() == false){
			return -1;
		}
		
		for(int i=0; i < buttonList.Length; i++){
			if(ButtonLabel[i] == Menu_MouseInput.GetHiTObject())
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Pointer input. Clicking an arrow in an FP exhibition cycles cards. Hovering a button that is
	/// not NotActive moves the cursor, with a sound. A click selects only when mouse_pos is not -1,
	/// so on the first frame over a button the pointer only moves the cursor. The story-mode check
	/// uses mouse_pos, the button hovered on the previous frame, and true is returned only when
	/// MenuSelected asks to close.
	/// </summary>
	bool Mouse_Input(){
		if(Menu_MouseInput.Check_HitObject() == false){
			//カーソル戻し
			mouse_pos = -1;
			return false;
		}

		if(menuKind != MenuKind.Normal && matchKind == FP_MatchKind.Exhibition){
			if(this.Obj_Cursor_L == Menu_MouseInput.GetHiTObject()){
				if(Input.GetMouseButtonDown(0)){
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					cardIdx -= 1;
					if(cardIdx < 0){
						cardIdx = card_max -1;
					}

					Change_Cursor(false);
					Update_MatchInfomation_FP();
				}
				return false;
			}
			else if(this.Obj_Cursor_R == Menu_MouseInput.GetHiTObject()){
				if(Input.GetMouseButtonDown(0)){
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					cardIdx += 1;
					if(cardIdx >= card_max){
						cardIdx = 0;
					}

					Change_Cursor(true);
					Update_MatchInfomation_FP();
				}
				return false;
			}
		}

		int tmp = GetMenuItem_MouseHits();
		if(tmp < 0){
			//カーソル戻し
			return false;
		}

		if(GetVCT(buttonList[tmp]) == MatchConfig_ButtonData.ValueChangeType.NotActive ){
			return false;
		}

		// mouse_pos is still last frame's index here; it is updated to tmp at the end of the
		// method.
		if(Input.GetMouseButtonDown(0) == true
		   && mouse_pos != -1
		   && !IsStoryModeLimit(buttonList[mouse_pos].dialog_type)){
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			if(tmp != Active_Cursor){
				//------[カーソル移動後に選択する]
				mouse_pos = tmp;
				Active_Cursor = mouse_pos;
				ChangeState();
			}
			if(MenuSelected(this.Active_Cursor)){
				//------ [戻るボタンが押されたので消します]
				return true;
			}
			return false;
		}else{
			if(mouse_pos != tmp){
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				mouse_pos = tmp;
				Active_Cursor = tmp;
				ChangeState();
			}
		}
		mouse_pos = tmp;
		return false;
	}

	/// <summary> ListBoxを生成 </summary>
	/// <param name="list_str">選択肢の文字列リスト</param>
	/// <param name="init_val">生成時にフォーカスが合っている値</param>
	void CreateListBox(string[] list_str, int init_val){
		GameObject objSceneManager = GameObject.Find("Scene_Manager");
		GameObject newListBox = Instantiate(prefab_ListBox, objSceneManager.transform) as GameObject;
		this.listBox = newListBox.GetComponent<ScrollListBox>();
		{
			listBox.CreateButton(list_str, 7, 200);
			Vector3 menuLocalPos = ButtonLabel[Active_Cursor].transform.localPosition + new Vector3(-125, 233);
			int menu_num = (list_str.Length < 7) ? list_str.Length : 7;
			float menu_bottom_pos = menu_num * (-40) + menuLocalPos.y;
			if(menu_bottom_pos < -330){
				menuLocalPos.y += menu_num * 40;
				menuLocalPos.x = 130f;
			}
			listBox.gameObject.transform.localPosition = menuLocalPos;
			listBox.Set_WidthSize(280);
			listBox.Set_CurosrPos(init_val);
			listBox.SetPadPort(padPort);
		}
		seq = Seq.ListBox;
	}

	/// <summary>
	/// Returns true while the list box is still open. Once it closes, it hides the BGM info, writes
	/// the picked text to a non-BGM label (UpdateMenu redraws BGM), commits the choice unless it
	/// was cancelled, destroys the box and returns false so Update goes back to Menu.
	/// </summary>
	bool UpdateListBox(){
		if(listBox == null){
			return false;
		}
		if(listBox.flg_Active){
			return true;
		}

		//------ 試合BGM一覧表を消す
		if(Obj_Dialog_MyMusic_SettingInfo != null) {
			Obj_Dialog_MyMusic_SettingInfo.SetActive(false);
		}

		int lbval = listBox.result;

		if(currentSettingKind != GlobalParam.CFG_VAL.BGM_BATTLE){
			string paramStr = listBox.itemList[lbval];
			Set_Element(ButtonLabel[Active_Cursor], paramStr, MatchConfig_ButtonData.ValueChangeType.Changeable);
		}

		if(!listBox.flg_Cancel){
			// 決定ボタンを押した
			if(menuKind == MenuKind.Normal){
				// In story mode only the BGM and entrance choices are saved to the story data,
				// both as the chosen row; other kinds are not stored.
				if(GlobalParam.IsStoryMode()){
					if(currentSettingKind == GlobalParam.CFG_VAL.BGM_BATTLE){
						SaveData.story_data.m_match_bgm_id = (MatchBGM)lbval;
					}
					else if(currentSettingKind == GlobalParam.CFG_VAL.ENTRANCE_MODE){
						SaveData.story_data.m_entrance_scene_mode = (EntranceSceneMode)lbval;
					}
				}
				else{
					GlobalParam.Set_BattleConfig_Value(currentSettingKind, lbval);
				}
				//------ 一定時間のタイムを自動設定しなおす[設定値が１分の場合は３分にする]
				if(currentSettingKind == GlobalParam.CFG_VAL.ROUND_COUNT){
					if(GlobalParam.m_BattleRule == MatchType.SWA){
						if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.OneNightMatch ||
						   GlobalParam.m_BattleMode == GlobalParam.BattleMode.Tournament ||
						   GlobalParam.m_BattleMode == GlobalParam.BattleMode.OpenLeague){
							if(lbval != 0){
								int time = GlobalParam.Get_BattleConfig_Value(GlobalParam.CFG_VAL.TIME);
								//------ 1分->3分 / 3分->3分　に設定されたのであとは個別で制度を上げるようにする
								if(time == 8){
									GlobalParam.Set_BattleConfig_Value(GlobalParam.CFG_VAL.TIME, 7);
								}							
							}
						}		
					}
				}
				UpdateMenu();
			}
			else{
				// FP commits go through SetSettingValue, then the dependency rules and a redraw,
				// before the edit state is reset to fixed placeholder kinds.
				SetSettingValue(currentSettingKind, currentListType, lbval);
				CheckConsistency();
				UpdateMenu_FP();

				this.currentSettingKind = GlobalParam.CFG_VAL.TagType;
				this.currentListType = MatchConfigOptionKind.ONOFF;
			}
		}

		Destroy(listBox.gameObject);
		listBox = null;

		return false;
	}

	/// <summary>
	/// Computes a list position for a cursor index: indices above 13 move to the second column, 510
	/// to the right, and their row restarts. If item_num rows of 40 would end below -375, the
	/// position moves up by the overflow. For cursor 13 with 7 items, y is 234.1 - 520 = -285.9 and
	/// the bottom is -565.9, so y moves up by 190.9 to -95.
	/// </summary>
	Vector3 Get_ButtonPosition(int cursor_pos, int item_num){
		float vertMargin = 40;
		Vector3 local_pos = new Vector3(-130f, 234.1f, 0);
		float offsetPos = 0;

		if(cursor_pos > Dialog_BattleConfig.VERTICAL_LIST_NUM){
			local_pos.x += 510f;
			cursor_pos -= Dialog_BattleConfig.VERTICAL_LIST_NUM + 1;
		}

		local_pos.y -= offsetPos*vertMargin;
		local_pos.y -= cursor_pos*vertMargin;
		
		//------ リストが大きすぎて見切れそうなときは上にずらす
		float over_bottom_pos = -375;
		float list_bottom_pos = local_pos.y - vertMargin * item_num;	//------ ここから下にボタン表示開始
		if(over_bottom_pos > list_bottom_pos){
			local_pos.y = local_pos.y + (over_bottom_pos - list_bottom_pos);
		}
		
		return local_pos;
	}

	/// <summary>
	/// Runs one state per frame. Update is off until Start finishes loading and building the
	/// buttons.
	/// </summary>
	void Update(){
		//------ シーケンス処理
		switch(seq){
		case Seq.WaitFadeIn:
			if(Update_AlphaAnim(false) == true){
				seq = Seq.Menu;
			}
			break;
		
		case Seq.Menu:
			if(PadControl()){
				seq = Seq.WaitFadeOut;
			}
			break;
		
		case Seq.ListBox:
			if(!UpdateListBox()){
				seq = Seq.Menu;
			}
			break;
		
		case Seq.WaitFadeOut:
			if(Update_AlphaAnim(true) == true){
				// Buttons are destroyed only once the fade-out reports done, and flg_Active drops
				// after that, so owners see the dialog finished only when it is fully gone.
				DeleteElement();

				flg_Active = false;
				//------ ガイドをもとの文字列に戻す
				Set_ScrollText(m_guide_tmp);
				seq = Seq.End;
			}
			break;
		
		case Seq.End:
			break;
		}
	}

}
