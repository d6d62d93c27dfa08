/*
 * Fills a panel of nine text objects with one referee's parameters. Each numeric setting becomes a
 * label by indexing a two-row table, where the row is the integer value of the language setting
 * and the column is the stored value. Awake finds the text objects by child name in obj_name
 * order, so each Obj_text index matches the slot SetData writes. For any language other than EN,
 * Awake also attaches an Ngui_Lib to swap the plate texture, and DeletAtlas later releases it.
 * RefereeData reads edited save data by index and Org_RefereeData reads the database record; both
 * end in SetData.
 */
using UnityEngine;

public class RefereeDataWindow : MonoBehaviour {
	private GameObject Obj_Plate;
	private GameObject[] Obj_text;
	/// <summary>
	/// Child names under Plane_CharacterInfo; their order fixes the Obj_text slots, with slot 0 the
	/// name and slot 8 the voice.
	/// </summary>
	private static readonly string[] obj_name = new string[]{
		"Name",
		"DownTime",
		"FallCount",
		"DQCount",
		"RingOutCount",
		"MoveSpeed",
		"RunInCheck",
		"Involvement",
		"Voice"
	};
	private const int TEXT_MAX = 9;
	/// <summary>
	/// Row 0 holds Japanese text and row 1 English; columns 0 to 4 are the only valid stored values
	/// for the settings shown with this table.
	/// </summary>
	private static readonly string[,] time_label = new string[,]{
		{
			"長い",
			"やや長い",
			"普通",
			"やや短い",
			"短い"
		},
		{
			"Long",
			"Slightly Long",
			"Normal",
			"Slightly Short",
			"Short"
		}
	};
	private static readonly string[,] speed_label = new string[,]{
		{
			"遅い",
			"やや遅い",
			"普通",
			"やや速い",
			"速い"
		},
		{
			"Slow",
			"Medium Slow",
			"Normal",
			"Medium Fast",
			"Fast"
		}
	};
	/// <summary>
	/// Twenty columns, indexed by the referee's voiceType cast to int.
	/// </summary>
	private static readonly string[,] voice_name = new string[,]{
		{
			"アメリカ人男1",
			"アメリカ人男2",
			"アメリカ人男3",
			"アメリカ人女1",
			"アメリカ人女2",
			"日本人男1",
			"日本人男2",
			"日本人女1",
			"日本人女2",
			"アメリカ人男4",
			"アメリカ人男5",
			"アメリカ人男6",
			"日本人男3",
			"日本人男4",
			"日本人男5",
			"日本人男6",
			"日本人男7",
			"日本人女3",
			"日本人女4",
			"日本人女5"
		},
		{
			"American Male 1",
			"American Male 2",
			"American Male 3",
			"American Female 1",
			"American Female 2",
			"Japanese Male 1",
			"Japanese Male 2",
			"Japanese Female 1",
			"Japanese Female 2",
			"American Male 4",
			"American Male 5",
			"American Male 6",
			"Japanese Male 3",
			"Japanese Male 4",
			"Japanese Male 5",
			"Japanese Male 6",
			"Japanese Male 7",
			"Japanese Female 3",
			"Japanese Female 4",
			"Japanese Female 5"
		}
	};
	/// <summary>
	/// Only assigned when the language is not EN, so it stays null for English.
	/// </summary>
	private Ngui_Lib ngui;
	// Use this for initialization
	private void Awake ()
	{
		GameObject Obj_Hitarea = base.transform.Find("BasePlane").gameObject;
		this.Obj_Plate = base.transform.Find("BasePlane/Plane_CharacterInfo").gameObject;
		this.Obj_text = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			this.Obj_text [i] = base.transform.Find ("BasePlane/Plane_CharacterInfo/" + RefereeDataWindow.obj_name [i]).gameObject;
		}
		// English keeps the prefab's plate texture and creates no atlas, which DeletAtlas relies
		// on.
		if (SaveData.inst.optionSettings.language == Language.EN) {
			return;
		}
		this.ngui = Obj_Hitarea.AddComponent<Ngui_Lib> ();
		this.ngui.init ("Interface/WrestlerSelect/WrestlerSelect");
		this.ngui.changeTexture (this.Obj_Plate, "Referee_j");
	}

	public void RefereeData(int referee_id)
	{
		// A negative id hides all nine fields and returns without reading save data.
		if (referee_id < 0) {
			foreach (GameObject obj in this.Obj_text) {
				obj.SetActive (false);
			}
			return;
		}
		// The id is a direct index into editRefereeData, so it must be below that list's count.
		RefereeData data = SaveData.GetInst ().editRefereeData [referee_id];
		this.SetData (data);
	}
	/// <summary>
	/// ユーザー作成選手無し、元データを見る用
	/// </summary>
	/// <param name="refe_id"></param>
    public void Org_RefereeData(RefereeID refe_id)
    {
        RefereeData data = DataBase.GetRefereeData(refe_id);
		this.SetData (data);
    }

	private void SetData(RefereeData data)
	{
		// Example: with the language row at 1 and downTime 2, the DownTime field shows "Normal".
		int index = (int)SaveData.inst.optionSettings.language;
		Ngui_Lib.setText(this.Obj_text[0], data.Prm.name);
		Ngui_Lib.setText(this.Obj_text[1], RefereeDataWindow.time_label[index, data.Prm.downTime]);
		Ngui_Lib.setText(this.Obj_text[2], RefereeDataWindow.speed_label[index, data.Prm.fallCount]);
		Ngui_Lib.setText(this.Obj_text[3], RefereeDataWindow.speed_label[index, data.Prm.foulCount]);
		Ngui_Lib.setText(this.Obj_text[4], RefereeDataWindow.speed_label[index, data.Prm.outCount]);
		Ngui_Lib.setText(this.Obj_text[5], RefereeDataWindow.speed_label[index, data.Prm.walkSpeed]);
		Ngui_Lib.setText(this.Obj_text[6], RefereeDataWindow.time_label[index, data.Prm.rumbleTime]);
		Ngui_Lib.setText(this.Obj_text[7], RefereeDataWindow.time_label[index, data.Prm.interfereTime]);
		Ngui_Lib.setText(this.Obj_text[8], RefereeDataWindow.voice_name[index, (int)data.Prm.voiceType]);
	}

	public void DeletAtlas()
	{
		// Mirrors Awake: the atlas exists only when the language is not EN.
		if (SaveData.inst.optionSettings.language == Language.EN) {
			return;
		}
		this.ngui.delete_AtlasObj ();
	}
}
