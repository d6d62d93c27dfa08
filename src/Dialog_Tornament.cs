/*
 * Draws last month's tournament bracket for one booking: entrant names on up to eight cards,
 * winner paths from the ladder atlas, and the members of the winning corner. Awake fills every
 * card with "No Entry", adds an Ngui_Lib bound to the ladder atlas, and finds the
 * WrestlerDraw_Dialog on the same object. Set_ResultView fills the names, lets Set_Tournament pick
 * a bracket builder by entrant count, then draws the winners. Update erases the drawings and
 * destroys the object once Organization_DataView.select_mode is not 2.
 */
using UnityEngine;

public class Dialog_Tornament : MonoBehaviour {
	//	references for each card name, the bracket parts and the title label
  public GameObject[] obj_Card;
  public GameObject[] obj_Parts;
  public GameObject obj_Name;

  WrestlerDraw_Dialog wrestler_draw;
  Ngui_Lib ladder_ngui;

  // Use this for initialization
  void Awake () {
    for (int i = 0; i < obj_Card.Length; i++) {
			Ngui_Lib.setText(obj_Card[i].transform.Find ("Name").gameObject, "No Entry");
		}

    // This separate Ngui_Lib instance is what DeleteAtlas later calls delete_AtlasObj on.
    ladder_ngui = gameObject.AddComponent<Ngui_Lib> ();
    ladder_ngui.init ("Interface/Ladder/ladder");
    wrestler_draw = gameObject.GetComponent<WrestlerDraw_Dialog> ();
  }

  //	shows the bracket, the entrants' names and the winners of last month's tournament at the given booking index
  public void Set_ResultView (int org_id) {
		// The parameter is an index into matchBookingData_LastMonth, as passed by
		// Dialog_PerformanceDataView, not an organization ID.
		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		MatchBookingData data = pd.matchBookingData_LastMonth[org_id];

		for(int i = 0; i < pd.orgList.Count; i++){
			if(i!=data.orgID){
				continue;
			}
			var title = pd.orgList[i].name[0];
			title += (SaveData.inst.optionSettings.language == Language.EN)?"Tournament":"トーナメント";
			Ngui_Lib.setText(obj_Name, title);
			break;
		}
    int num;
		// Booking index 0 uses four first-round cards, and other bookings ask the booking data.
		// Each card has two entrant slots, so num * 2 is what Set_Tournament uses to choose a
		// layout.
		if(org_id == 0){
			num = 4;
		} else{
			num = data.GetTournament1stRoundCardNum_LastMonth_CPU();
		}

    var strList = new string[8];
    for (int match_id = 0; match_id < num; match_id++) {
      FP_MatchData match = data.matchList[match_id];
      for (CornerSide corner = CornerSide.Blue; corner < CornerSide.Num; corner++) {
        if (match.GetWrestlerNum (corner) <= 0) {
          // Each card fills slot match_id*2 plus the corner's value. An empty corner stores an
          // empty string, so that card keeps its "No Entry" text from Awake.
          strList[match_id*2 + (int)corner] = string.Empty;
					continue;
        }
				strList[match_id*2 + (int)corner] = Get_WrestlerName(match.corner, corner);
      }
    }
    // The loop reads all eight slots, so strList is sized eight even when fewer are used; empty
    // slots are skipped.
    for (int card_id = 0; card_id < 8; card_id++) {
      GameObject obj = obj_Card[card_id].transform.Find ("Name").gameObject;
      if (string.IsNullOrEmpty(strList[card_id])) {
        continue;
      }
			Ngui_Lib.setText(obj, strList[card_id]);
    }

    Set_Tournament (data, num * 2);

    wrestler_draw.Draw (true);
    for (int i = 0; i < 4; i++) {
      // The winning corner of the last card in matchList is drawn; any result other than BlueWin
      // uses the Red corner. Invalid entries are hidden with Draw_Wrestler(i, false).
      FP_MatchData match = data.matchList[data.matchList.Count - 1];
      if (match.matchResult == FP_MatchResult.BlueWin) {
        if (match.corner[(int)CornerSide.Blue, i].wrestlerID == WrestlerID.Invalid) {
          wrestler_draw.Draw_Wrestler (i, false);
        } else {
          wrestler_draw.Set (i, match.corner[(int)CornerSide.Blue, i].wrestlerID, (WrestlerDraw_Dialog.POS_TYPE)(i + 10));
        }
      } else {
        if (match.corner[(int)CornerSide.Red, i].wrestlerID == WrestlerID.Invalid) {
          wrestler_draw.Draw_Wrestler (i, false);
        } else {
          wrestler_draw.Set (i, match.corner[(int)CornerSide.Red, i].wrestlerID, (WrestlerDraw_Dialog.POS_TYPE)(i + 10));
        }
      }
    }
  }

  /// <summary>
  /// Counts the valid entries among the corner's four. None gives "No Entry", and one gives entry
  /// 0's name from GlobalParam. Two give the name1 of entries 0 and 1 joined by "&amp;", for
  /// example A&amp;B. Three or four give entry 0's name1 plus a team suffix.
  /// </summary>
  string Get_WrestlerName (FP_WrestlerEntryData[,] data_list, CornerSide corner) {
    string _ret = "No Entry";
    int _num = 0;
    for (int j = 0; j < 4; j++) {
      if (data_list[(int)corner, j].wrestlerID == WrestlerID.Invalid) {
        continue;
      }

      ++_num;
    }

    if (_num == 0) {
      return _ret;
    }

    switch (_num) {
    case 1:
      _ret = GlobalParam.Get_WrestlerName (data_list[(int)corner,0].wrestlerID);
      break;

    case 2:
      _ret = string.Empty;
      for (int j = 0; j < _num; j++) {
        _ret += DataBase.GetWrestlerParam (data_list[(int)corner,j].wrestlerID).name1;
        if (j != 1) {
          _ret += "&";
        }
      }
      break;

    default:
      _ret = DataBase.GetWrestlerParam (data_list[(int)corner,0].wrestlerID).name1;
			_ret+=(SaveData.inst.optionSettings.language == Language.EN)?"team":"組";
      break;
    }

    return (_ret);
  }
  void Set_Tournament (MatchBookingData data, int max) {
    // Entrant counts from 4 to 8 select a builder; any other count draws no bracket lines.
    switch (max) {
    case 4:
      Bulid_Tournament_4 (data);
      break;

    case 5:
      Bulid_Tournament_5 (data);
      break;

    case 6:
      Bulid_Tournament_6 (data);
      break;

    case 7:
      Bulid_Tournament_7 (data);
      break;

    case 8:
      Bulid_Tournament_8 (data);
      break;
    }
  }

  /// <summary>
  /// Each builder textures the first-round parts obj_Parts[0] onward by result: tournament01_1 for
  /// a Blue win and tournament01_2 otherwise. For later rounds, a Blue win textures one part and
  /// any other result textures the next part, as with parts 5 or 6.
  /// </summary>
  void Bulid_Tournament_4 (MatchBookingData data) {
    for (int i = 0; i < 2; i++) {
      if (data.matchList[i].matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_1");
      } else {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_2");
      }
    }
    ladder_ngui.changeTexture (obj_Parts[4], "tournament05_02");

    if (data.matchList[2].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[5], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[6], "tournament04_1_02");
    }
    ladder_ngui.changeTexture (obj_Parts[10], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[11], "tournament04_1_01");
  }

  /// <summary>
  /// Five entrants: three first-round cards, then matchList[3] on parts 5 or 6 and matchList[4] on
  /// parts 11 or 12.
  /// </summary>
  void Bulid_Tournament_5 (MatchBookingData data) {
    for (int i = 0; i < 3; i++) {
      if (data.matchList[i].matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_1");
      } else {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_2");
      }
    }
    ladder_ngui.changeTexture (obj_Parts[4], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[7], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[8], "tournament04_1_01");

    if (data.matchList[3].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[5], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[6], "tournament04_1_02");
    }
    ladder_ngui.changeTexture (obj_Parts[10], "tournament05_02");
    if (data.matchList[4].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[11], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[12], "tournament04_1_02");
    }
  }

  /// <summary>
  /// Uses the same parts and card indices as the five-entrant builder.
  /// </summary>
  void Bulid_Tournament_6 (MatchBookingData data) {
    for (int i = 0; i < 3; i++) {
      if (data.matchList[i].matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_1");
      } else {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_2");
      }
    }
    ladder_ngui.changeTexture (obj_Parts[4], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[7], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[8], "tournament04_1_01");

    if (data.matchList[3].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[5], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[6], "tournament04_1_02");
    }
    ladder_ngui.changeTexture (obj_Parts[10], "tournament05_02");
    if (data.matchList[4].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[11], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[12], "tournament04_1_02");
    }
  }

  void Bulid_Tournament_7 (MatchBookingData data) {
    for (int i = 0; i < 4; i++) {
      if (data.matchList[i].matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_1");
      } else {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_2");
      }
    }
    ladder_ngui.changeTexture (obj_Parts[4], "tournament05_02");
    ladder_ngui.changeTexture (obj_Parts[7], "tournament05_02");

    // j is 5 for matchList[4] and 8 for matchList[5]. For example, a non-Blue result in
    // matchList[5] textures obj_Parts[9].
    int j = 5;
    for (int i = 4; i < 6; i++) {
      if (data.matchList[i].matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[j], "tournament04_1_01");
      } else {
        ladder_ngui.changeTexture (obj_Parts[j + 1], "tournament04_1_02");
      }
      j = 8;
    }

    ladder_ngui.changeTexture (obj_Parts[10], "tournament05_02");
    if (data.matchList[6].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[11], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[12], "tournament04_1_02");
    }
  }

  void Bulid_Tournament_8 (MatchBookingData data) {
    for (int i = 0; i <= 3; i++) {
      FP_MatchData match = data.matchList[i];
      // Cards whose result is NoMatch are left undrawn, here and in the next loop.
      if (match.matchResult == FP_MatchResult.NoMatch) {
        continue;
      }

      if (match.matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_1");
      } else {
        ladder_ngui.changeTexture (obj_Parts[i], "tournament01_2");
      }
    }

    for (int i = 4; i <= 5; i++) {
      FP_MatchData match = data.matchList[i];
      if (match.matchResult == FP_MatchResult.NoMatch) {
        continue;
      }

      int j;
      if (i == 4) {
        j = 5;
        ladder_ngui.changeTexture (obj_Parts[4], "tournament05_02");
      } else {
        j = 8;
        ladder_ngui.changeTexture (obj_Parts[7], "tournament05_02");
      }

      if (match.matchResult == FP_MatchResult.BlueWin) {
        ladder_ngui.changeTexture (obj_Parts[j], "tournament04_1_01");
      } else {
        ladder_ngui.changeTexture (obj_Parts[j + 1], "tournament04_1_02");
      }

    }

    if (data.matchList[6].matchResult == FP_MatchResult.BlueWin) {
      ladder_ngui.changeTexture (obj_Parts[11], "tournament04_1_01");
    } else {
      ladder_ngui.changeTexture (obj_Parts[12], "tournament04_1_02");
    }

    ladder_ngui.changeTexture (obj_Parts[10], "tournament05_02");
  }

  public void DeleteAtlas () {
    ladder_ngui.delete_AtlasObj ();
  }

	//	remove the wrestler UI element
  public void DeleteElement () {
    // Erases the four wrestler slots drawn by Set_ResultView, then closes the parent window
    // through wrestler_draw.
    for(int i=0;i<4;i++){
		wrestler_draw.Erase (i);
    }
		wrestler_draw.Close_ParentWindow (); //	close parent object window
  }

  void Start () {}
  void Update () {
    // Dialog_PerformanceDataView writes select_mode 0 or 1 when its tab buttons are used, so this
    // child removes itself then.
    if (Organization_DataView.select_mode != 2) {
      DeleteElement ();
      Destroy (this.gameObject);
    }
  }

}
