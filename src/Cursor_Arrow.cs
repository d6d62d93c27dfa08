/*
 * Draws connector arrows between slots of the match book entry list. Disp hides all eight parts,
 * then links two slots in the same corner with a vertical bracket, or links a blue slot to a red
 * slot with a horizontal bar and two vertical legs. Awake looks the parts up by child name in
 * Parts order. Several parts are reparented under slot objects from
 * FP_MatchBookEntryList_Normal.inst, so that list must exist before Disp runs. inst holds the
 * instance that woke most recently.
 */
using UnityEngine;

public class Cursor_Arrow : MonoBehaviour
{
    public static Cursor_Arrow inst;

	private enum Parts {
		Obj_Arrow_W0 = 0,
		Obj_Arrow_W1 = 1,
		Obj_Arrow_W2 = 2,
		Obj_H_Bar,
		Obj_V_Bar1,
		Obj_V_Bar2,
		Obj_V_Arrow1,
		Obj_V_Arrow2,

		Num
	};

    /// <summary>
    /// Child names indexed by Parts; the order and the count (eight, up to Num) must match the
    /// enum.
    /// </summary>
    static readonly string[] ObjName = {
		"Obj_Arrow0", "Obj_Arrow1", "Obj_Arrow2", "Obj_Arrow10", "Obj_Arrow11", "Obj_Arrow12", "Obj_Arrow13", "Obj_Arrow14"
	};

    GameObject[] parts = new GameObject[(int)Parts.Num];
	UIWidget[]	 partsWidget = new UIWidget[(int)Parts.Num];
	const int HeightPerRaw = 100;
	const int ArrowOfsY = 50;
	const int HBarOfsY = 384 - 198;
//--------------------------------
void Awake () {
    inst = this;
	for(int i = 0; i < (int)Parts.Num; ++i) {
		// If a child is missing, Find returns null and this line throws.
		parts[i] = transform.Find(ObjName[i]).gameObject;
		partsWidget[i] = parts[i].GetComponent<UIWidget>();
	}
}
//--------------------------------
public void DispOff()
{
	for(int i = 0; i < (int)Parts.Num; ++i) {
        parts[i].SetActive(false);
	}
}
//--------------------------------
void Disp_Vertical(int v1, int v2, CornerSide side1, CornerSide side2)
{
    parts[(int)Parts.Obj_Arrow_W0].SetActive(true);
    parts[(int)Parts.Obj_Arrow_W1].SetActive(true);
    parts[(int)Parts.Obj_Arrow_W2].SetActive(true);

    // After the swap v1 is the upper row, and c below is never negative. The sides are not
    // swapped, which is harmless because Disp only calls this with side1 equal to side2.
    if(v1 > v2)
	{
		int tmp = v1;
		v1 = v2;
		v2 = tmp;
	}
	Vector3 waku_pos = new Vector3(200, 0, 0);
	//上のレスラー
	GameObject obj = FP_MatchBookEntryList_Normal.inst.Get_Parent_Obj(v1, side1);
	parts[(int)Parts.Obj_Arrow_W0].transform.parent = obj.transform;
    parts[(int)Parts.Obj_Arrow_W0].transform.localPosition = waku_pos;
    Vector3 pos1 = FP_MatchBookEntryList_Normal.inst.Get_Card_Position(v1);
	parts[(int)Parts.Obj_Arrow_W1].transform.parent = obj.transform;
	//下のレスラー
	obj = FP_MatchBookEntryList_Normal.inst.Get_Parent_Obj(v2, side2);
	parts[(int)Parts.Obj_Arrow_W2].transform.parent = obj.transform;
    parts[(int)Parts.Obj_Arrow_W2].transform.localPosition = waku_pos;
    Vector3 pos2 = FP_MatchBookEntryList_Normal.inst.Get_Card_Position(v2);
	//真ん中の座標を求める
	float ofsy = (pos1.y + pos2.y) * 0.5f - pos1.y;
	Vector3 v3 = waku_pos;
	v3.y = ofsy;
	parts[(int)Parts.Obj_Arrow_W1].transform.localPosition = v3;
	//高さ計算
	int c = v2 - v1;
	if(c <= 0) ofsy = 0;
	else {
	    ofsy = 50 + 100 * (c - 1);
	}
	partsWidget[(int)Parts.Obj_Arrow_W1].height = (int)ofsy;
}
//--------------------------------
void Disp_Horizontal(int blue_pos, int red_pos)
{
	parts[(int)Parts.Obj_H_Bar].SetActive(true);
	parts[(int)Parts.Obj_V_Bar1].SetActive(true);
	parts[(int)Parts.Obj_V_Bar2].SetActive(true);
	parts[(int)Parts.Obj_V_Arrow1].SetActive(true);
	parts[(int)Parts.Obj_V_Arrow2].SetActive(true);

    // base_pos is the upper row, the smaller of the two indices.
    int base_pos = blue_pos;
	if(blue_pos > red_pos) base_pos = red_pos;
	// The bar rises 100 per row from 186: base_pos 2 gives 186 - 200 = -14.
	float ofsy = HBarOfsY - base_pos * HeightPerRaw;
	parts[(int)Parts.Obj_H_Bar].transform.localPosition = new Vector3(-211.0f, ofsy);

	GameObject obj = FP_MatchBookEntryList_Normal.inst.Get_Parent_Obj(blue_pos, CornerSide.Blue);
	parts[(int)Parts.Obj_V_Arrow1].transform.parent = obj.transform;
	parts[(int)Parts.Obj_V_Arrow1].transform.localPosition = new Vector3(-11.3f, ArrowOfsY, 0);
	partsWidget[(int)Parts.Obj_V_Arrow1].height = 32;

	obj = FP_MatchBookEntryList_Normal.inst.Get_Parent_Obj(red_pos, CornerSide.Red);
	parts[(int)Parts.Obj_V_Arrow2].transform.parent = obj.transform;
	parts[(int)Parts.Obj_V_Arrow2].transform.localPosition = new Vector3(-22, ArrowOfsY, 0);
	partsWidget[(int)Parts.Obj_V_Arrow2].height = 32;

	int c = blue_pos - base_pos;
	// Legs start 24 above the bar and move down 50 per row of distance: ofsy -14 and c 1 give -40,
	// with height 100.
	float bar_y = ofsy + 24 - (ArrowOfsY * c);
	parts[(int)Parts.Obj_V_Bar1].transform.localPosition = new Vector3(-624 + 189, bar_y);
	float height = HeightPerRaw * c;

	// A zero height means blue is on the base row, so this leg is hidden.
	if(height <= 0){
		parts[(int)Parts.Obj_V_Bar1].SetActive(false);
	} else {
		partsWidget[(int)Parts.Obj_V_Bar1].height = (int)height;
	}

	c = red_pos - base_pos;
	bar_y = ofsy + 24 - (ArrowOfsY * c);
	parts[(int)Parts.Obj_V_Bar2].transform.localPosition = new Vector3(203 - 189, bar_y);
	height = HeightPerRaw * c;

	// red_pos is never above base_pos, so this branch is not taken and a same-row leg stays active
	// at height 0.
	if(height < 0) {
		parts[(int)Parts.Obj_V_Bar2].SetActive(false);
	} else {
		partsWidget[(int)Parts.Obj_V_Bar2].height =(int)height;
	}
}

//--------------------------------
public void Disp(int v1, int v2, CornerSide side1, CornerSide side2)
{
	// Every call clears first because each Disp_ method activates only its own parts.
	DispOff();

	// マッチカードの現在のサイドが同じで、イベント状態数が同じであれば矢印は表示しない
	if(side1 == side2 && v1 == v2) return;

	// 縦線
	if(side1 == side2)
	{
		Disp_Vertical(v1, v2, side1, side2);
	}else if(side1 == CornerSide.Blue)
	{
		Disp_Horizontal(v1, v2);
	}else{
		// Disp_Horizontal takes the blue row first, so the arguments are swapped here, with v2
		// passed as the blue position.
		Disp_Horizontal(v2, v1);
	}
}

}
