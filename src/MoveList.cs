/*
 * Shows a scrollable list of a wrestler's skill slots, fifteen rows at a time, driven by one
 * gamepad. Show picks the player tied to that pad and resets the scroll. While active, Update runs
 * Update_Exec each frame. Update_Exec reads the pad, moves topSlotIdx or switches player, and
 * wraps the index. When something changed, it refreshes the name plate, the rows and the scroll
 * arrows. topSlotIdx is the slot shown in the first row, so the rows cover slots topSlotIdx to
 * topSlotIdx+14.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技リストを表示するクラス
/// </summary>
public class MoveList : MonoBehaviour
{
    /// <summary>
    /// The last top index is 76, so the bottom row can reach slot 76+14 = 90. Rows sit 36 units
    /// apart, starting from y 236.
    /// </summary>
    const int ListItemNum = 15;
    const int MaxCursorPos = 76;
    const int TopItemY = 236;
    const int ItemInterval = 36;

    private enum StateEnum
    {
        Sleep,
        Exec,
    }

    public static MoveList inst;

    public GameObject prefab_MoveListItem;

    private StateEnum State;

    // -------
    private Text[] text_SlotName = new Text[ListItemNum];
    private Text[] text_Attribute = new Text[ListItemNum];
    private Text[] text_SkillName = new Text[ListItemNum];

    private Text text_WrestlerName;
    /// <summary>
    /// Index of the skill slot in the top row, kept within 0..MaxCursorPos by Update_Exec.
    /// </summary>
    private int topSlotIdx;
    private int plIdx; // 何番プレイヤーを表示中か
    /// <summary>
    /// Frame counter for the arrow bob. It is advanced in both Update_Exec and Update_ArrowAnm, so
    /// it rises by 2 per active frame.
    /// </summary>
    private int anmCnt;

    private GameObject[] arrowObj = new GameObject[2]; // 0=up,1=down

    private GameObject[] namePlateObj = new GameObject[2];
    private GameObject[] playerIdxObj = new GameObject[9]; // バディは増やさない(8以上は全部9になる)
    /// <summary>
    /// The first index is the side (0 = left, 1 = right), and the second is the released (0) or
    /// pressed (1) image.
    /// </summary>
    private GameObject[,] lrButtonObj = new GameObject[2, 2];

    /// <summary>
    /// The pad whose input drives the list, and whose assigned player Show looks up.
    /// </summary>
    private PadPort padPort;
    // -------

    void Awake()
    {
        inst = this;

        var wrestlerNameObj = gameObject.transform.Find("WrestlerName").gameObject;
        playerIdxObj[0] = wrestlerNameObj.transform.Find("Image_1P").gameObject;
        playerIdxObj[1] = wrestlerNameObj.transform.Find("Image_2P").gameObject;
        playerIdxObj[2] = wrestlerNameObj.transform.Find("Image_3P").gameObject;
        playerIdxObj[3] = wrestlerNameObj.transform.Find("Image_4P").gameObject;
        playerIdxObj[4] = wrestlerNameObj.transform.Find("Image_5P").gameObject;
        playerIdxObj[5] = wrestlerNameObj.transform.Find("Image_6P").gameObject;
        playerIdxObj[6] = wrestlerNameObj.transform.Find("Image_7P").gameObject;
        playerIdxObj[7] = wrestlerNameObj.transform.Find("Image_8P").gameObject;
        playerIdxObj[8] = wrestlerNameObj.transform.Find("Image_CP").gameObject;
        namePlateObj[0] = wrestlerNameObj.transform.Find("Image_WrestlerName_Blue").gameObject;
        namePlateObj[1] = wrestlerNameObj.transform.Find("Image_WrestlerName_Red").gameObject;
        text_WrestlerName = wrestlerNameObj.transform.Find("Text_WrestlerName").gameObject.GetComponent<Text>();

        lrButtonObj[0, 0] = wrestlerNameObj.transform.Find("Image_LB").gameObject;
        lrButtonObj[0, 1] = wrestlerNameObj.transform.Find("Image_LB_On").gameObject;
        lrButtonObj[1, 0] = wrestlerNameObj.transform.Find("Image_RB").gameObject;
        lrButtonObj[1, 1] = wrestlerNameObj.transform.Find("Image_RB_On").gameObject;

        arrowObj[0] = gameObject.transform.Find("Arrow_Up").GetChild(0).gameObject;
        arrowObj[1] = gameObject.transform.Find("Arrow_Down").GetChild(0).gameObject;

        ChangeCommand.InitPad(PadPort.Pad1);

        for (int i = 0; i < ListItemNum; i++)
        {
            GameObject clone = Instantiate(this.prefab_MoveListItem) as GameObject;
            clone.transform.SetParent(gameObject.transform);

            text_SlotName[i] = clone.transform.Find("Text_SlotName").gameObject.GetComponent<Text>();
            text_Attribute[i] = clone.transform.Find("Text_Attribute").gameObject.GetComponent<Text>();
            text_SkillName[i] = clone.transform.Find("Text_SkillName").gameObject.GetComponent<Text>();

            // Row i sits at y = 236 - 36*i, so row 0 is at 236 and row 14 at -268.
            clone.transform.localPosition = new Vector3(0, TopItemY - i * ItemInterval, 0);
        }

        // The list starts hidden; Show activates it.
        Hide();
    }

    public void Show(PadPort port)
    {
        var setting = GlobalWork.GetInst().MatchSetting;

        this.padPort = port;

        // エントリー中のプレイヤーで、ローカルプレイヤーにアサインされている人を抽出
        this.plIdx = -1;
        // Show first looks for an entered slot assigned to this pad. Failing that, it takes the
        // first slot that has a player object.
        for (int i = 0; i < 8; i++)
        {
            var info = setting.matchWrestlerInfo[i];
            if (!info.entry) continue;
            if (info.assignedPad == this.padPort)
            {
                this.plIdx = i;
                break;
            }
        }

        // 見つからなかったらプレイヤーオブジェクトから取得する
        if (this.plIdx < 0)
        {
            for (int i = 0; i < 8; i++)
            {
                var pl = PlayerMan.GetInst().GetPlObj(i);
                if (pl)
                {
                    this.plIdx = i;
                    break;
                }
            }
        }

        gameObject.SetActive(true);
        this.UpdateWrestlerName();
        // topSlotIdx is reset before UpdateSkillName and Update_Arrow run, because both read it.
        topSlotIdx = 0;
        this.State = StateEnum.Exec;
        UpdateSkillName();
        Update_Arrow();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        topSlotIdx = 0;
        this.State = StateEnum.Sleep;
    }

    /// <summary>
    /// Steps forward through the other seven slots, wrapping from 7 to 0, and stops at the first
    /// one holding a non-intruder player object. If no slot qualifies, plIdx is unchanged. From
    /// slot 6, slot 7 is checked first, then slot 0.
    /// </summary>
    public void ChangeNextPlayer()
    {
        for (int i = 1; i < 8; i++)
        {
            int checkIdx = (this.plIdx + i) % 8;

            var pl = PlayerMan.GetInst().GetPlObj(checkIdx);
            if (pl && pl.isIntruder == false)
            {
                this.plIdx = checkIdx;
                break;
            }
        }
    }

    public void ChangePrevPlayer()
    {
        for (int i = 1; i < 8; i++)
        {
            // Adding 8 keeps the operand non-negative before the modulo. From slot 0 with i 1, (8
            // - 1) % 8 = 7.
            int checkIdx = (8 + (this.plIdx - i)) % 8;

            var pl = PlayerMan.GetInst().GetPlObj(checkIdx);
            if (pl && pl.isIntruder == false)
            {
                this.plIdx = checkIdx;
                break;
            }
        }
    }

    /// <summary>
    /// The up arrow is hidden at the top of the list, and the down arrow at the last top index.
    /// </summary>
    private void Update_Arrow()
    {
        arrowObj[0].SetActive(true);
        arrowObj[1].SetActive(true);

        if (topSlotIdx <= 0) arrowObj[0].SetActive(false);
        if (topSlotIdx >= MaxCursorPos) arrowObj[1].SetActive(false);
    }

    private void UpdateWrestlerName()
    {
        var setting = GlobalWork.GetInst().MatchSetting;

        for (int i = 0; i < 9; i++)
        {
            this.playerIdxObj[i].SetActive(false);
        }

        // A pad of PadPort.Num shows the CP badge at index 8. Any other pad's numeric value picks
        // the matching 1P..8P badge.
        var port = setting.matchWrestlerInfo[this.plIdx].assignedPad;

        if (port == PadPort.Num)
        {
            this.playerIdxObj[8].SetActive(true);
        }
        else
        {
            this.playerIdxObj[(int)port].SetActive(true);
        }

        this.namePlateObj[0].SetActive(false);
        this.namePlateObj[1].SetActive(false);
        // plIdx / 4 is 0 for slots 0..3 and 1 for slots 4..7, so the first group gets the blue
        // plate and the second the red one.
        this.namePlateObj[this.plIdx / 4].SetActive(true);

        var wpc = PlayerMan.GetInst().GetPlObj(this.plIdx);
        // The badge and plate are already updated before this return; only the name text is left
        // unchanged.
        if (wpc == null)
        {
            return;
        }

        text_WrestlerName.text = DataBase.GetWrestlerFullName(wpc.WresParam);

    }

    private void UpdateSkillName()
    {
        var pl = PlayerMan.GetInst().GetPlObj(plIdx); // プレイヤーオブジェクト取得

        if (!pl) return;

        var setupInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[this.plIdx];

        for (int i = 0; i < ListItemNum; i++) //スロット表示

        {
            // sIdx goes up to MaxCursorPos + 14 = 90. It indexes the slot table and the wrestler's
            // per-slot attribute and skill arrays.
            int sIdx = topSlotIdx + i;
            var data = SkillSlotDataMan.GetSkillSlotData((SkillSlotEnum)sIdx);
            var attr = pl.WresParam.skillAttr[sIdx];
            var skill = pl.WresParam.skillSlot[sIdx];

            // -----

            string str_name = data.name[(int)SaveData.inst.optionSettings.language];

            // Slot labels and attribute names are chosen by the numeric value of the saved
            // language setting.
            text_SlotName[i].text = ChangeCommand.ChangeCommandName(str_name);

            if (skill == SkillID.Empty)
            {
                text_Attribute[i].text = "";
                text_SkillName[i].text = "-";
            }
            else
            {
                text_Attribute[i].text = StringData.SkillAttribute[(int)SaveData.inst.optionSettings.language, (int)attr];
                // The colour is indexed by the attribute's numeric value: 0 is white, 1 yellow, 2
                // red.
                text_Attribute[i].color = attr_col[(int)attr];

                // For critical-move slots, the edited name from the match setup replaces the
                // database name when it is not empty.
                if (attr == SkillSlotAttr.CriticalMove && !string.IsNullOrEmpty(setupInfo.editCtiticalMoveName))
                {
                    text_SkillName[i].text = setupInfo.editCtiticalMoveName;
                }
                else
                {
                    text_SkillName[i].text = DataBase.GetSkillName(skill);
                }
            }
        }
    }

    private static Color[] attr_col = { Color.white, Color.yellow, Color.red };

    void Update_ArrowAnm()
    {
        this.anmCnt++;
        // The angle cycles through 0..87 degrees. Because anmCnt rises by 2 per frame, it steps 6
        // degrees per frame and repeats every 15 frames.
        var angle = this.anmCnt * 3 % 90;
        // The offset runs from 0 down to about -15.2. At 60 degrees cos is 0.5, giving -8, so the
        // up arrow moves 8 units up and the down arrow 8 units down.
        var arrowSin = (1.0f - Mathf.Cos(angle * Mathf.PI / 180)) * -16;
        this.arrowObj[0].transform.localPosition = new Vector3(0, -arrowSin, 0);
        this.arrowObj[1].transform.localPosition = new Vector3(0, arrowSin, 0);
    }

    public void Update_Exec()
    {
        bool updated = false;
        this.anmCnt++;

        // Only the first matching action in this chain is handled each frame, in the order up,
        // down, page up, page down, left, right.
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorUp))
        {
            // Held repeats stop at the top of the list. A fresh press at 0 moves to -1, and the
            // wrap below turns that into MaxCursorPos.
            if (topSlotIdx >= 1)
            {
                updated = true;
                topSlotIdx--;
            }
            else
            if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.CursorUp))
            {
                updated = true;
                topSlotIdx--;
            }
        }
        else
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorDown))
        {
            // Likewise, a fresh press at 76 moves to 77, which the wrap below turns into 0.
            if (topSlotIdx <= MaxCursorPos - 1)
            {
                updated = true;
                topSlotIdx++;
            }
            else
            if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.CursorDown))
            {
                updated = true;
                topSlotIdx++;
            }
        }
        else
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.PrevPage))
        {
            if (topSlotIdx >= 1)
            {
                updated = true;
                // Paging up moves a whole screen and clamps at 0, so from 10 it lands on 0. A
                // fresh press at 0 then steps to -1 and wraps to 76.
                topSlotIdx -= ListItemNum;
                if (topSlotIdx < 0) topSlotIdx = 0;
            }
            else
            if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.PrevPage))
            {
                updated = true;
                topSlotIdx--;
            }
        }
        else
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.NextPage))
        {
            if (topSlotIdx <= MaxCursorPos - 1)
            {
                updated = true;
                // Paging down clamps at 76, so from 70 it lands on 76. A fresh press at 76 then
                // steps to 77 and wraps to 0.
                topSlotIdx += ListItemNum;
                if (topSlotIdx > MaxCursorPos) topSlotIdx = MaxCursorPos;
            }
            else
            if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.NextPage))
            {
                updated = true;
                topSlotIdx++;
            }
        }
        else
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorLeft))
        {
            // Left and right switch player on every repeat, and the refresh below redraws the name
            // plate and the list for the new slot.
            ChangePrevPlayer();
            updated = true;
        }
        else
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorRight))
        {
            ChangeNextPlayer();
            updated = true;
        }

        // Each LB/RB icon shows either its pressed or its released image, chosen afresh every
        // frame from whether the button is held.
        lrButtonObj[0, 0].SetActive(false);
        lrButtonObj[0, 1].SetActive(false);
        lrButtonObj[1, 0].SetActive(false);
        lrButtonObj[1, 1].SetActive(false);

        if (GamePadMan.GetButton(this.padPort, ButtonAct.CursorLeft))
        {
            lrButtonObj[0, 1].SetActive(true);
        }
        else
        {
            lrButtonObj[0, 0].SetActive(true);
        }

        if (GamePadMan.GetButton(this.padPort, ButtonAct.CursorRight))
        {
            lrButtonObj[1, 1].SetActive(true);
        }
        else
        {
            lrButtonObj[1, 0].SetActive(true);
        }

        // カーソルが範囲を超えていたら丸める
        if (topSlotIdx < 0)
        {
            // Page moves clamp first, so only single steps past an end reach these branches: -1
            // becomes 76 and 77 becomes 0.
            topSlotIdx = MaxCursorPos;
        }

        if (topSlotIdx > MaxCursorPos)
        {
            topSlotIdx = 0;
        }

        // Rows, name plate and arrows are rebuilt, with a cursor sound, only on frames that
        // changed the scroll position or the player.
        if (updated)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            UpdateWrestlerName();
            UpdateSkillName();
            Update_Arrow();
        }

        Update_ArrowAnm();
    }

    // Update is called once per frame
    public void Update()
    {

        // Sleep does nothing, so input is read only after Show has set the state to Exec.
        switch (State)
        {
            case StateEnum.Sleep:
                break;

            case StateEnum.Exec:

                //-INPUT------------------
                Update_Exec();
                break;
        }
    }
}
