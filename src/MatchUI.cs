/*
 * Manages in-match overlays: the Fight and Critical animations under Canvas, and one gauge panel
 * per player. Awake finds and hides the two animated objects. InitLifeGauge must run later, once
 * player objects exist, to build the panels; until then the gauge setters and Show_Gauge return
 * without effect. Update hides each animation once its clip has finished, so callers only need to
 * switch them on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 試合中のUI表示に使ってるクラス
/// </summary>
public class MatchUI : MonoBehaviour
{
    public static MatchUI inst;

    // -------
    public GameObject Prefab_Gauge;
    // -------
    private GameObject gameObj_Fight;
    private Animator animator_Fight;
    private Animator animator_Thunder; // Fightの雷エフェクト

    private GameObject gameObj_Critical;
    private Animator animator_Critical;

    /// <summary>
    /// These arrays are indexed by player slot 0..7. An entry stays null when that slot has no
    /// player object.
    /// </summary>
    private GameObject[] gaugeRoot;
    private LifeGauge[] lifeGauge;
    private LifeGauge[] breathGauge;
    private LifeGauge[] spiritGauge;

    private Text[] text_PlayerIdx;
    private Text[] text_DownTime;
    // -------

    void Awake()
    {
        inst = this;

        //fight
        gameObj_Fight = GameObject.Find("Canvas/Fight");
        var fight = gameObj_Fight.transform.Find("Image_Fight").gameObject;
        animator_Fight = fight.GetComponent<Animator>();
        var arc = gameObj_Fight.transform.Find("Thunder_Test").gameObject;
        animator_Thunder = arc.GetComponent<Animator>();
        gameObj_Fight.SetActive(false);

        gameObj_Critical = GameObject.Find("Canvas/Image_Critical");
        animator_Critical = gameObj_Critical.GetComponent<Animator>();
        gameObj_Critical.SetActive(false);
    }

    public void InitLifeGauge()
    {
        var root = GameObject.Find("Canvas");

        this.gaugeRoot = new GameObject[8];
        this.lifeGauge = new LifeGauge[8];
        this.spiritGauge = new LifeGauge[8];
        this.breathGauge = new LifeGauge[8];
        this.text_PlayerIdx = new Text[8];
        this.text_DownTime = new Text[8];

        for (int i = 0; i < 8; i++)
        {
            var pl = PlayerMan.GetInst().GetPlObj(i);

            // Empty slots get no panel, and the setters below skip them by checking for null.
            if (!pl) continue;

            var obj = Instantiate(this.Prefab_Gauge);
            this.gaugeRoot[i] = obj;
            // Parenting the panel to Canvas makes the localPosition set below relative to the
            // canvas.
            obj.transform.SetParent(root.transform);

            this.lifeGauge[i] = obj.transform.Find("Gauge_HP").GetComponent<LifeGauge>();
            this.spiritGauge[i] = obj.transform.Find("Gauge_SP").GetComponent<LifeGauge>();
            this.breathGauge[i] = obj.transform.Find("Gauge_BP").GetComponent<LifeGauge>();
            this.text_PlayerIdx[i] = obj.transform.Find("Base/Text_PlayerIdx").GetComponent<Text>();
            this.text_DownTime[i] = obj.transform.Find("Base/Text_DownTime").GetComponent<Text>();

            text_PlayerIdx[i].text = DataBase.GetWrestlerFullName(pl.WresParam);
            this.text_DownTime[i].text = "0";

            // Slots 0..3 stack on the left and slots 4..7 on the right, 60 units apart from y 280.
            // For example, slot 0 sits at (-550, 280), slot 3 at (-550, 100), and slot 5 at (335,
            // 220).
            var px = 0f;
            if (i <= 3)
            {
                px = -550;
            }
            else
            {
                px = 335;
            }
            var py = 280 - i % 4 * 60;
            obj.transform.localPosition = new Vector3(px, py, 0);
        }
    }

    public void Show_Gauge(bool sw)
    {
        if (gaugeRoot == null) return;

        for (int i = 0; i < 8; i++)
        {
            if (gaugeRoot[i] == null) continue;

            gaugeRoot[i].SetActive(sw);
        }
    }
    /// <summary>
    /// Each of the three gauge setters truncates the value to int and divides by 65535. So 65535
    /// fills the bar, 32768 fills about half, and larger values clamp to full.
    /// </summary>
    public void SetGauge_HP(int pl_idx, float prm)
    {
        if (lifeGauge == null) return;

        if (lifeGauge[pl_idx] == null) return;

        lifeGauge[pl_idx].SetLife((int)prm, 0xFFFF);
    }

    public void SetGauge_SP(int pl_idx, float prm)
    {
        if (spiritGauge == null) return;

        if (spiritGauge[pl_idx] == null) return;

        spiritGauge[pl_idx].SetLife((int)prm, 0xFFFF);
    }

    public void SetGauge_BP(int pl_idx, float prm)
    {
        if (breathGauge == null) return;

        if (breathGauge[pl_idx] == null) return;

        breathGauge[pl_idx].SetLife((int)prm, 0xFFFF);
    }

    public void SetGauge_DownTime(int pl_idx, int prm)
    {
    }

    /// <summary>
    /// The sound plays only when switching the image on; switching it off just hides it.
    /// </summary>
    public void Show_Critical(bool sw = true)
    {
        if (sw)
        {
            MatchSEPlayer.inst.PlayMatchSE(MatchSEEnum.Critical, 1, -1);
        }
        gameObj_Critical.SetActive(sw);
    }
    public void Show_Fight(bool sw = true)
    {
        gameObj_Fight.SetActive(sw);
    }
    public void Update()
    {
        if (gameObj_Critical.activeSelf)
        {
            // The Critical image is hidden after one pass of its clip.
            if (animator_Critical.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) gameObj_Critical.SetActive(false);
        }
        if (gameObj_Fight.activeSelf)
        {
            var animeinfo1 = animator_Fight.GetCurrentAnimatorStateInfo(0);
            var animeinfo2 = animator_Thunder.GetCurrentAnimatorStateInfo(0);
            // The Fight object stays up until both the Fight image and the thunder effect have
            // finished their clips.
            if (animeinfo1.normalizedTime >= 1 && animeinfo2.normalizedTime >= 1) gameObj_Fight.SetActive(false);
        }
    }
}
