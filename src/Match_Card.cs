/*
 * Drives the UI for one match card: two corner nameplates with names and control marks,
 * win/lose/draw telops, an evaluation line, a rank tag, a style button and an optional title-belt
 * label. UpdateCard and Update_Result_Card first copy one corner at a time into the shared
 * wres_ctrl and wres_index buffers; Get_WrestlerName and Control_View then read those buffers. The
 * several UpdateImage methods only swap nameplate textures and tints, and the HitCheck methods map
 * the mouse-hit object to a card element.
 */
using UnityEngine;

public class Match_Card : MonoBehaviour
{
	/// <summary>
	/// X positions of the left and right mark columns used when laying out the red corner's marks.
	/// </summary>
	private const float cRED_CORNER_LEFT_LINE = 96f;
	private const float cRED_CORNER_RIGHT_LINE = 152f;
	private int language;
	public bool flg_not_operation;
	public GameObject[] obj_Side;
	public GameObject obj_Evaluation;
	public GameObject[] obj_MatchResult = new GameObject[2];
	public GameObject obj_MatchCount;
	private GameObject matchCountLabel;

	public GameObject obj_Style;
	public GameObject obj_TitleName;
	public UISprite obj_matchRank;
	public GameObject obj_vs;
	public TagType _tagType;

	/// <summary>
	/// Four-slot scratch buffers holding the corner most recently loaded. They are overwritten for
	/// each side, so they must be refilled before Get_WrestlerName or Control_View runs.
	/// </summary>
	private MenuPadKind[] wres_ctrl;
	private WrestlerID[] wres_index;

	private MatchType select_rule;
	private Ngui_Lib ngui = null;

	private FP_CustomMatchSetting _customMS;

	/// <summary>
	/// Row is the match count minus one and column is this card's index. The cell chooses the tag
	/// sprite: 0 rookie, 1 middle, 2 main. For example, with 4 matches, card 0 reads row 3 column 0
	/// = 0 (rookie_tag) and card 3 reads 2 (main_tag).
	/// </summary>
	static int[,] matchRankTable = new int[10,10]
	{
		{2, 0, 0, 0, 0, 0, 0, 0, 0, 0},
		{1, 2, 0, 0, 0, 0, 0, 0, 0, 0},
		{0, 1, 2, 0, 0, 0, 0, 0, 0, 0},
		{0, 1, 1, 2, 0, 0, 0, 0, 0, 0},
		{0, 0, 1, 1, 2, 0, 0, 0, 0, 0},
		{0, 0, 1, 1, 1, 2, 0, 0, 0, 0},
		{0, 0, 0, 1, 1, 1, 2, 0, 0, 0},
		{0, 0, 0, 1, 1, 1, 1, 2, 0, 0},
		{0, 0, 0, 1, 1, 1, 1, 1, 2, 0},
		{0, 0, 0, 1, 1, 1, 1, 1, 2, 2},
	};

	/// <summary>
	/// Looks up the result telops and evaluation label by child path, so the card prefab must
	/// contain Left/Result, Right/Result and Evaluation.
	/// </summary>
	void Awake()
	{
		ngui = Menu_ResourceManager.Get_Ngui();
		language = (int)SaveData.GetLanguage();
		wres_ctrl = new MenuPadKind[4];
		wres_index = new WrestlerID[4];

		obj_MatchResult[0] = gameObject.transform.Find("Left/Result").gameObject;
		obj_MatchResult[1] = gameObject.transform.Find("Right/Result").gameObject;

		obj_Evaluation = gameObject.transform.Find("Evaluation").gameObject;
	}

	/// <summary>
	/// Colliders are added only when flg_collision is set. The title label and evaluation line
	/// start hidden until SetTitleMatchName or UpdateMatchResult turns them on.
	/// </summary>
	public void Init_Card(int match_no, bool flg_collision)
	{
		Ngui_Lib.setText(
			obj_MatchCount.transform.Find("Label").gameObject,
			Get_MatchName(match_no));

		if(flg_collision){
			Ngui_Lib.AddBoxCollider(obj_MatchCount);
			Ngui_Lib.AddBoxCollider(obj_Style);
		}

		obj_TitleName.SetActive(false);

		Ngui_Lib.ChangeWidgetCollider(obj_vs, flg_collision);
		obj_Evaluation.SetActive(false);
	}

	/// <summary>
	/// Turns the stored match style into a button-list index and shows that entry's label in the
	/// current language on the style button's first child.
	/// </summary>
	public void SetMatchCustomClass(FP_CustomMatchSetting sd)
	{
		_customMS = sd;
		int langage = (int)SaveData.GetLanguage();
		int idx = Dialog_BattleConfig_Param.GetButtonListIdx( MatchConfigOptionKind.MATCH_STYLE, (int)sd.matchStyle );
		string txt = Dialog_BattleConfig_Param.GetButtonList( MatchConfigOptionKind.MATCH_STYLE )[idx].label[langage];
		obj_Style.SetActive( true );
		Ngui_Lib.setText( obj_Style.transform.GetChild(0).gameObject, txt );
	}

	/// <summary>
	/// For each corner, copies four entry slots into the buffers, then sets the name and marks.
	/// _tagType becomes Unknown only when every slot in both corners is invalid.
	/// </summary>
	public void UpdateCard(FP_WrestlerEntryData[,] elist, bool flg_result_view, bool flg_collision, bool is_reveal_opponent)
	{
		FP_ProgressData fpDataCur = FP_ProgressData.GetCurrent();
		bool isWrestlerNotEntered = true;
		for (var side = CornerSide.Blue; (int)side < 2; side++) 
		{
			Ngui_Lib.ChangeWidgetCollider(obj_Side[(int)side], flg_collision);
			
			// 複数人か一人か
			for (int i= 0; i < 4; i++) 
			{
				FP_WrestlerEntryData fmd = elist[(int)side, i];

				// リモートプレイ対応
				wres_ctrl[i] = fmd.control;
				wres_index[i] = fmd.wrestlerID;
				if( wres_index[i] != WrestlerID.Invalid )
				{
					isWrestlerNotEntered = false;
				}
			}
			select_rule = fpDataCur.myMatchBookingData.matchType;
			// 結果表示
			obj_Side[(int)side].transform.Find("Result").gameObject.SetActive(flg_result_view);

			// 名前
			string playerName = Get_WrestlerName(side);
			// クロスプロモーションかつ未発見
			if (fpDataCur.IsCrossPromotion() && !is_reveal_opponent)
			{
				// 対戦カード先頭レスラー取得
				WrestlerID ID = wres_index[0];
				// プレイヤー所属でないなら未発見処理
				if (ID != WrestlerID.Invalid && !FP_ParamUtil.IsWrestlerBelongingToPromoter(ID, 0))
				{
					playerName = "???";
				}
			}
			Ngui_Lib.setText(obj_Side[(int)side].transform.Find("Name").gameObject, playerName);
			
			// CPU or Player管理
			Control_View(side);
		}
		if(isWrestlerNotEntered)
		{
			_tagType = TagType.Unknown;
		}
	}

	public void SetMatchEvaluationText(string txt)
	{
		UILabel sl = obj_Evaluation.GetComponent<UILabel>();
		sl.text = txt;
	}

	public void SetMatchResult(CornerSide side, WinLose res)
	{
		switch(res)
		{
		case WinLose.Win:
			Ngui_Lib.ChangeTexture(obj_MatchResult[(int)side], "telop_win");
			break;
		case WinLose.Lose:
			Ngui_Lib.ChangeTexture(obj_MatchResult[(int)side], "telop_lose");
			break;
		case WinLose.Draw:
			Ngui_Lib.ChangeTexture(obj_MatchResult[(int)side], "telop_draw");
			break;
		}
	}

	/// <summary>
	/// An index of -1 leaves the sprite name empty and the count label at y 0. Otherwise the
	/// English language adds the "_e" suffix and the label drops to y -9. A max outside 1 to 10
	/// skips the table, so only the suffix remains.
	/// </summary>
	public void SetOrderIdx(int thisIdx, int maxNum)
	{
		string s = string.Empty;
		string o = string.Empty;
		Vector3 localPos = Vector3.zero;

		if(thisIdx != -1)
		{
			if ( SaveData.GetLanguage() == Language.EN ) {
				o = "_e";
			} 

			if (maxNum >= 1 && maxNum <= 10)
			{
				switch (matchRankTable[maxNum - 1, thisIdx])
				{
				case 0: s = "rookie_tag"; break;
				case 1: s = "middle_tag"; break;
				case 2: s = "main_tag";   break;
				}
			}
			localPos.y = -9f;
		}

		obj_matchRank.gameObject.SetActive (true);
		obj_matchRank.spriteName = s + o;
		
		// The label is looked up once and cached for later calls.
		if(matchCountLabel == null)
		{
			matchCountLabel = obj_MatchCount.transform.Find("Label").gameObject;
		}
		matchCountLabel.transform.localPosition = localPos;
	}

	/// <summary>
	/// Unknown hides both telops and the evaluation line. Any decided result shows telops and text
	/// such as "&lt;evaluation label&gt; &lt;style name&gt; 85%".
	/// </summary>
	public void UpdateMatchResult(FP_MatchData md)
	{
		switch(md.matchResult)
		{
		case FP_MatchResult.Unknown:
			obj_MatchResult[0].SetActive(false);
			obj_MatchResult[1].SetActive(false);
			break;
		case FP_MatchResult.Draw:
			SetMatchResult(CornerSide.Blue, WinLose.Draw);
			SetMatchResult(CornerSide.Red,  WinLose.Draw);
			break;
		case FP_MatchResult.BlueWin:
			SetMatchResult(CornerSide.Blue, WinLose.Win);
			SetMatchResult(CornerSide.Red,  WinLose.Lose);
			break;
		case FP_MatchResult.RedWin:
			SetMatchResult(CornerSide.Blue, WinLose.Lose);
			SetMatchResult(CornerSide.Red,  WinLose.Win);
			break;
		}

		if(md.matchResult == FP_MatchResult.Unknown)
		{
			obj_Evaluation.SetActive(false);
		}
		else
		{
			obj_Evaluation.SetActive(true);
			string evalStr = FP_StringData.MatchEvaluation[language] + " " +
							 FP_StringData.FP_Style[language, (int)md.matchSetting.matchStyle] + " " +
							 md.matchEvaluation + "%";
			SetMatchEvaluationText(evalStr);
		}
	}

	/// <summary>
	/// リザルトカードの更新
	/// </summary>
	/// <param name="data">Data.</param>
	/// <param name="match_no">Match no.</param>
	public void Update_Result_Card(MatchBookingData data, int match_no)
	{
		for (var side = CornerSide.Blue; (int)side < 2; side++) 
		{
			// マッチルール
			// 複数人か一人か
			for (int i= 0; i < 4; i++) 
			{
				wres_ctrl[i] = data.matchList[match_no].corner[(int)side, i].control;
				wres_index[i]= data.matchList[match_no].corner[(int)side, i].wrestlerID;
			}
			select_rule =  data.matchType;
			
			// CPU or Player管理
			Control_View(side);
		}
	}
	

	/// <summary>
	/// カード表示（色）
	/// 試合枠を選択時の色表示
	/// </summary>
	/// <param name="corner">Corner.</param>
	/// <param name="highligth">true:選択色表示</param>
	public void Update_CardView_MatchSlot(CornerSide corner, bool highligth)
	{
		Color color_on = Color.white;
		Color color_off= new Color(0.5f+0.1f, 0.5f+0.1f, 0.5f+0.1f, 1.0f);

		UILabel name = 
			obj_Side[(int)corner].transform.Find("Name").gameObject.GetComponent<UILabel>();
		if (highligth)
		{
			name.color = color_on;
			Ngui_Lib.ChangeTexture(obj_Side[(int)corner], obj_label[(int)corner] + "_on_active");
			Control_Color(corner, true);
		} else {
			Ngui_Lib.ChangeTexture(obj_Side[(int)corner], obj_label[(int)corner] + "_off");
			name.color = color_off;
			Control_Color(corner, false);
		}
	}

	/// <summary>
	/// styleMode first dims both corners; decide switches the style frame between "frame_g" and
	/// "frame01".
	/// </summary>
	public void UpdateImage_Style(bool styleMode, bool decide)
	{
		// コーナー表示も戻しておく(試合数が4以上の時はコーナーは使っていないので不要)
		if (styleMode)
		{
			UpdateImage_BothOff();
		}

		// スタイル表示色更新
		if (decide)
		{
			Ngui_Lib.ChangeTexture(obj_Style, "frame_g");
		} else {
			Ngui_Lib.ChangeTexture(obj_Style, "frame01");
		}
	}

	/// <summary>
	/// カード表示（色）
	/// </summary>
	/// <param name="corner">Corner.</param>
	public void UpdateImage(CornerSide corner)
	{
		Color color_on = Color.white;
		for (var idx = CornerSide.Blue; (int)idx < 2; idx++) 
		{
			GameObject bg = obj_Side[(int)idx];
			string label = obj_label[(int)idx];
			UILabel name = 
				bg.transform.Find("Name").gameObject.GetComponent<UILabel>();
			
			name.color = color_on;
			
			if (corner == idx)
			{
				Ngui_Lib.ChangeTexture(bg, label + "_on_active");
			} else {
				Ngui_Lib.ChangeTexture(bg, label + "_on");
			}
			Control_Color(idx, true);
		}
	}

	public void UpdateImage_BothOff()
	{
		Color color_off= new Color(0.5f+0.1f, 0.5f+0.1f, 0.5f+0.1f, 1.0f);
		for (var idx = CornerSide.Blue; (int)idx < 2; idx++) 
		{
			GameObject bg = obj_Side[(int)idx];
			string label = obj_label[(int)idx];
			UILabel name = 
				bg.transform.Find("Name").gameObject.GetComponent<UILabel>();
			
			Ngui_Lib.ChangeTexture(bg, label + "_off");
			name.color = color_off;
			Control_Color(idx, false);
		}
	}

	/// <summary>
	/// リザルトのカード表示（色）
	/// </summary>
	/// <param name="flg">If set to <c>true</c> highligth.</param>
	public void Update_Result_CardView(bool flg = false)
	{
		Color color_on = Color.white;
		Color color_off= new Color(0.5f+0.1f, 0.5f+0.1f, 0.5f+0.1f, 1.0f);
		for (var corner = CornerSide.Blue; (int)corner < 2; corner++) 
		{
			GameObject bg = obj_Side[(int)corner];
			UILabel name = 
				bg.transform.Find("Name").gameObject.GetComponent<UILabel>();
			if (flg)
			{
				name.color = color_on;
				Ngui_Lib.ChangeTexture(bg, obj_label[(int)corner] + "_on_active");
				Control_Color(corner, true);
			} else {
				name.color = color_off;
				Ngui_Lib.ChangeTexture(bg, obj_label[(int)corner] + "_off");
				Control_Color(corner, false);
			}
		}
	}

	/// <summary>
	/// A negative belt number hides the label. Otherwise the number indexes org_belt in the current
	/// progress data.
	/// </summary>
	public void SetTitleMatchName( int belt_num ) {
		FP_ProgressData fpDataCur = FP_ProgressData.GetCurrent();

		if ( belt_num < 0 ) {
			obj_TitleName.SetActive( false );
		} else {

			obj_TitleName.SetActive( true );
			Dialog_Title_Name tn = obj_TitleName.GetComponent<Dialog_Title_Name>();
			if (tn != null) {
				tn.Set_TitleMatch_NameSize( UIWidget.Pivot.Bottom, 274, 14 );
			}

			var titleParam = fpDataCur.org_belt[ belt_num ].data;
			string name = titleParam.titleName;
			Ngui_Lib.setText( obj_TitleName.transform.Find( "BasePlane/Label" ).gameObject, name );
		}
	}

	string Get_MatchName(int count)
	{
        return FP_StringData.RuleSetting_MatchIdx[(int)SaveData.GetLanguage(), count];
	}

	/// <summary>
	/// Counts valid slots but always reads names from slots 0 and 1. One entry gives the full name,
	/// two give "A &amp; B", and three or more give the first name plus a team suffix chosen by the
	/// language option.
	/// </summary>
	private string Get_WrestlerName(CornerSide corner)
	{
		string result = "No Entry";
		// 参戦選手の人数
		int num = 0;
		for( int i = 0; i < 4; i++ ) 
		{
			if (wres_index[i] == WrestlerID.Invalid)
				continue;
			num++;
		}

		WrestlerParam wp1 = null;
		WrestlerParam wp2 = null;
		switch(num)
		{
		case 0:
			// No entry
			break;
		case 1:
            result = GlobalParam.CheckFullName_Newline(wres_index[0]);
			break;
		case 2:
			wp1 = DataBase.GetWrestlerParam(wres_index[0]);
			wp2 = DataBase.GetWrestlerParam(wres_index[1]);
			result = wp1.name1 + " & " + wp2.name1;
			break;
		default:
			string[] str_team_jp_en1 = new string[2] { 
				"組",
				"Team"
			};
			wp1 = DataBase.GetWrestlerParam(wres_index[0]);
			result = wp1.name1 + str_team_jp_en1[(int)SaveData.inst.optionSettings.language];
			break;
		}
		return result;
	}

	/// <summary>
	/// Lays out the four Mark children for the corner held in the buffers. Marks 1 and 2 start on
	/// the upper row at y 10 with height 20.
	/// </summary>
	void Control_View(CornerSide corner)
	{
		GameObject[] nomal = new GameObject[4];
		for(int i = 0; i < nomal.Length; i++)
		{
			nomal[i] = obj_Side[(int)corner].transform.Find("Mark"+(i+1)).gameObject;
			// 下の段は位置変更
			if (i <= 1)
			{
				Ctrl_ChangePosition(nomal[i], 10);
			}
		}

		// 赤コーナーならば表示位置変更（1列・2列）
		if (corner == CornerSide.Red)
		{
			int redPlayerNum = 0;

			for(int i = 0; i < nomal.Length; i++)
			{
				Vector3 localPos = nomal[i].transform.localPosition;
				if (i % 2 == 0)
				{
					localPos.x = cRED_CORNER_LEFT_LINE;
				} else {
					localPos.x = cRED_CORNER_RIGHT_LINE;
				}
				nomal[i].transform.localPosition = localPos;
			}

			// プレイヤーの数を指定
			for(int i = 0; i < wres_index.Length; i++)
			{
				if (wres_index[i] != WrestlerID.Invalid) redPlayerNum++;
			}

			// 偶数は不要
			if(redPlayerNum > 0 && redPlayerNum % 2 != 0)
			{
				// 右列に移動
				Vector3 localPos = nomal[redPlayerNum-1].transform.localPosition;
				localPos.x = cRED_CORNER_RIGHT_LINE;
				nomal[redPlayerNum-1].transform.localPosition = localPos;
			}
		}

		for(int i = 0; i < 4; i++)
		{
			nomal[i].SetActive(false);
			
			// レスラーがいない
			if (wres_index[0] == WrestlerID.Invalid)
			{
				ngui.changeTexture(nomal[i], "Player00s");
				nomal[i].SetActive(false);
			}
			else
			// UIも変更
			{
				if(wres_ctrl[i] == MenuPadKind.COM ||
				   wres_ctrl[i] == MenuPadKind.Invalid){
					ngui.changeTexture(nomal[i], "Player00s");
				} else {
					ngui.changeTexture(nomal[i], "Player01s");
				}

				if(wres_index[i] == WrestlerID.Invalid)
				{
					// tagの下
					// cpu操作の場合は中央表示
					if (i == 2)
					{
						for (int j = 0; j < 2; j++) 
						{
							// 中央へ移動(通常表示)
							Ctrl_ChangePosition(nomal[j], 0);

							if(wres_ctrl[j] == MenuPadKind.COM ||
							   wres_ctrl[j] == MenuPadKind.Invalid){
								ngui.changeTexture(nomal[j], "Player00l");
							} else {
								ngui.changeTexture(nomal[j], "Player01l");
							}
						}
					}
				} else {

					// tagの下
					if (i == 2)
					{
						Ctrl_ChangePosition(nomal[0], 10);
						Ctrl_ChangePosition(nomal[1], 10);
					}

					nomal[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Tints all four marks white or 0.5 grey, a little darker than the 0.6 grey used for nameplate
	/// text.
	/// </summary>
	void Control_Color(CornerSide corner, bool flg = false)
	{
		Color color;
		if (flg)
		{
			color = Color.white;
		} else {
			color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		for (int i = 0; i < 4; i++) 
		{
			GameObject nomal = obj_Side[(int)corner].transform.Find("Mark"+(i+1)).gameObject;
			Ngui_Lib.change_color(nomal, color);
		}
	}

	/// <summary>
	/// y 0 means the centred single-row layout at height 40; any other y gives height 20.
	/// </summary>
	void Ctrl_ChangePosition(GameObject obj, int pos_y)
	{
		Vector3 placePos = Vector3.zero;
		UISprite playSprite = obj.GetComponent<UISprite>();
		UIWidget playWidget = playSprite.GetComponent<UIWidget>();

		placePos = obj.transform.localPosition;
		placePos.y = pos_y;
		obj.transform.localPosition = placePos;
		if (pos_y == 0) {
			playWidget.height = 40;
		} else {
			playWidget.height = 20;
		}
	}

	/// <summary>
	/// A hit on the match-count object reports Blue. Otherwise nothing is reported unless the hit
	/// is one of the two nameplates.
	/// </summary>
	public CornerSide HitCheck_NamePlate()
	{
		if( !Menu_MouseInput.Check_HitObject() )
			return CornerSide.Unknown;

		GameObject obj = Menu_MouseInput.GetHiTObject();
		if (obj == obj_MatchCount)
		{
			return CornerSide.Blue;
		}

		// Turns off the vs collider before the nameplate check; HitCheck_VSMark turns it back on.
		Ngui_Lib.ChangeWidgetCollider(obj_vs, false);
		for (var side = CornerSide.Blue; (int)side < 2; side++)
		{
			if (obj == obj_Side[(int)side])
			{
				return side;
			}
		}
		return CornerSide.Unknown;
	}

	public bool HitCheck_Styel()
	{
		if( !Menu_MouseInput.Check_HitObject() )
			return false;

		GameObject obj = Menu_MouseInput.GetHiTObject();
		if (obj == obj_Style)
		{
			return true;
		}
		return false;
	}

	public bool HitCheck_VSMark()
	{
		if( !Menu_MouseInput.Check_HitObject() )
			return false;
		
		GameObject obj = Menu_MouseInput.GetHiTObject();
		if (obj == obj_MatchCount)
		{
			return true;
		}
		else
		{
			Ngui_Lib.ChangeWidgetCollider(obj_vs, true);
			if (obj == obj_vs)
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Base texture names per corner, indexed by CornerSide; suffixes such as "_on", "_off" and
	/// "_on_active" are added to them.
	/// </summary>
	readonly static string[] obj_label = new string[2] { "blue_corner", "red_corner" };
}
