/*
 * Shows a progress gauge while the other organisations take their turns. Awake counts the
 * non-bankrupt organisations after list index 0, opens the waiting window and splits the bar's
 * full width into that many equal steps. A caller raises the public update_Count and then calls
 * Update_Gage, which grows the bar one step per count, snaps it to full width once IsEnd holds and
 * rewrites the "NN / NN" label.
 */
using UnityEngine;

public class Dialog_Gage : MonoBehaviour
{
    [SerializeField] private GameObject window_prefab = null;
    public GameObject obj_gage;
    public GameObject obj_label;

    public int update_Count;

    /// <summary>
    /// Number of gauge steps; it is 0 when every other organisation is bankrupt, which makes IsEnd
    /// true from the start.
    /// </summary>
    private int other_org_max;
    private float bar_width;
    private int bar_max;

    private string max;

    private GameObject obj_window;

    private void Awake()
    {
        FP_ProgressData prog = FP_ProgressData.GetCurrent();

        UIWidget widget = obj_gage.transform.Find("bar").gameObject.GetComponent<UIWidget>();

        // 団体数数える(自分の団体は除く)
        for (int i = 1; i < prog.orgList.Count; i++)
        {
            FP_OrgData org = prog.orgList[i];

            // 倒産しているものは除く
            if (org.flg_bankruptcy) continue;

            other_org_max++;
        }

        // ウィンドウ生成
        obj_window = Instantiate(window_prefab, transform);
        
        Ngui_Lib.setText(obj_window.transform.GetChild(0).gameObject, (SaveData.inst.optionSettings.language == Language.EN) ? "Following the Competition" : "他団体思考中…");
        
        if (other_org_max == 0)
        {
            max = "00";
            return;
        }

        bar_max = widget.width;
        // Both operands are ints, so the division truncates before the float store: a 300-wide bar
        // with 7 organisations gives 42 per step, and the full-width snap in Update_Gage fills the
        // leftover at the end.
        bar_width = widget.width / other_org_max;
        widget.width = (int)bar_width;
        
        if (other_org_max < 10)
        {
            max = "0" + other_org_max;
            return;
        }

        
        max = other_org_max.ToString();
    }

    private string Get_UpdateText()
    {
        if (update_Count < 10)
        {
            return "0" + update_Count + " / " + max;
        }

        return update_Count + " / " + max;
    }

    public void Update_Gage()
    {
        UIWidget widget = obj_gage.transform.Find("bar").gameObject.GetComponent<UIWidget>();
        widget.width = (int)bar_width * update_Count;
        if (IsEnd()) widget.width = bar_max;
        Ngui_Lib.setText(obj_label, Get_UpdateText());
    }

    void Start()
    {
        update_Count = 0;
        Update_Gage();
        Ngui_Lib.setText(obj_label, Get_UpdateText());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool IsEnd()
    {
        return update_Count >= other_org_max;
    }
}
