/*
 * Runs the four-slot animation bank panel: Start stores itself and a fresh context in static
 * fields, wires the context menu and its blocker, finds the Data object and fills the slot widgets
 * from the context. Dropdown, valid-toggle and click events update context.bank, then SetupForm
 * pushes every slot's form to the preview, parts list and animation list. Copy, cut, paste, insert
 * and delete edit the skill's anmData array in place through context.anmClipBoard and recompute
 * anmNum. Keyboard and pad shortcuts act only while one of the content objects is the
 * EventSystem's selected object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Wmt_AnimBankSetting : MonoBehaviour
{
    /// <summary>
    /// These three arrays are indexed by bank number; the fixed loops over four banks need at least
    /// four entries in each.
    /// </summary>
    [SerializeField]
    private Dropdown[] dropDown;
    [SerializeField]
    private Text[] validText;
    [SerializeField]
    private GameObject[] content;

    private Wmt_AnimBankContextMenu mMenu;
    private GameObject mBlocker;
    /// <summary>
    /// Replaced by a new context on every Start, so state held by other classes through this field
    /// is lost when the panel restarts.
    /// </summary>
    public static Wmt_AnimBankContext context;
    public static Wmt_AnimBankSetting inst;
    private Wmt_Data dataAccessor;

    void Start()
    {
        inst = this;
        context = new Wmt_AnimBankContext();

        mMenu = transform.Find("ContextMenu").GetComponent<Wmt_AnimBankContextMenu>();
        // The five handlers are given in the order copy, cut, paste, insert, delete; the flags in
        // OnContextMenuActive follow the same order.
        mMenu.Initialize(OnCopy, OnCut, OnPaste, OnInsert, OnDelete);

        mBlocker = transform.Find("Blocker").gameObject;
        mBlocker.GetComponent<Button>().onClick.AddListener(OnBlockerClick);

        dataAccessor = GameObject.Find("Data").GetComponent<Wmt_Data>();

        // Fills only the slot widgets; forms are not pushed to the preview until a later SetupForm
        // call.
        InitializeInfo();
    }

    void Update()
    {
        // 選択中であれば入力待ち受け
        if (IsSelected())
        {
            // With Ctrl held, C copies, X cuts, V pastes and Shift+V inserts. Delete is checked
            // only when Ctrl is not held.
            if (Input.GetKey (KeyCode.LeftControl) || Input.GetKey (KeyCode.RightControl)) {
                if (Input.GetKeyDown (KeyCode.C)) {
                    OnCopy();
                } else if (Input.GetKeyDown (KeyCode.X)) {
                    OnCut();
                } else if (Input.GetKeyDown (KeyCode.V)) {
                    if (Input.GetKey (KeyCode.LeftShift) || Input.GetKey (KeyCode.RightShift)) {
                        OnInsert ();
                    } else {
                        OnPaste ();
                    }
                }
            }
            else if (Input.GetKeyDown (KeyCode.Delete)) {
                OnDelete ();
            }

            // パッド
            if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.XButton)) { OnCopy(); }
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton)) { OnPaste(); }
        }
    }

    /// <summary>
    /// 選択中であれば true を返す
    /// </summary>
    bool IsSelected()
    {
        // Compares object references, so this returns false when nothing is selected or when a
        // child of a slot is selected.
        for (int bankNo = 0; bankNo < content.Length; bankNo++) {
            if (EventSystem.current.currentSelectedGameObject == content[bankNo]) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// n番目のプルダウンメニューの選択変更通知
    /// </summary>
    public void OnBankNoChanged(Dropdown dropdown)
    {
        // The slot's grandparent must be named with a 1-based number; an object named "3" gives
        // index 2. A name that is not a number makes int.Parse throw.
        var parentObject = dropdown.transform.parent.transform.parent.gameObject;
        var bankNo = int.Parse(parentObject.name) - 1;
        context.bank.no[bankNo] = dropdown.value;
        // SetupForm runs before SetBankName, so the preview uses the new animation before the
        // label changes.
        SetupForm();
        SetBankName(bankNo);
    }

    /// <summary>
    /// n番目のアニメーションバンク有効化フラグ変更
    /// </summary>
    public void OnBankValidChanged(GameObject buttonObject)
    {
        var parentObject = buttonObject.transform.parent.transform.parent.gameObject;
        var bankNo = int.Parse(parentObject.name) - 1;
        // Enabling a bank also makes it the selected one and shows its collider. Disabling only
        // updates the marker and preview visibility, and the selection stays where it was.
        context.bank.valid[bankNo] = !context.bank.valid[bankNo];
        SetBankValid(bankNo, context.bank.valid[bankNo]);

        // 状態を切り替えたアニメの情報を同期
        if (context.bank.valid [bankNo]) {
            context.bank.number = bankNo;
            Wmt_Preview.inst.SetActiveCollider(bankNo);
            SetupForm();
        }
    }

    /// <summary>
    /// 各アニメ名のクリック
    /// </summary>
    public void OnBankContentClicked(BaseEventData eventData)
    {
        // Assumes a pointer event whose raycast hit sits exactly two levels below the numbered
        // slot object.
        var pointerEventData = eventData as PointerEventData;
        var childObject = pointerEventData.pointerCurrentRaycast.gameObject;
        var parentObject = childObject.transform.parent.transform.parent.gameObject;
        var bankNo = int.Parse(parentObject.name) - 1;
        context.bank.number = bankNo;

        SetupForm();

        // The menu opens after the selection changes, so its button states reflect the clicked
        // slot.
        if (pointerEventData.button == PointerEventData.InputButton.Right) { OnContextMenuActive(true); }
    }

    /// <summary>
    /// n コンボボックスの value をセット
    /// </summary>
    public void SetBankValue(int bankNo, int value)
    {
        dropDown[bankNo].value = value;
    }

    /// <summary>
    /// n アニメーション有効変更
    /// </summary>
    public void SetBankValid(int bankNo, bool valid = true)
    {
        if (valid == false) { validText[bankNo].text = "－"; } else { validText[bankNo].text = "●"; }
        Wmt_Preview.inst.SetActiveBank(bankNo, valid);
    }

    /// <summary>
    /// n アニメーション名をセット
    /// </summary>
    public void SetBankName (int bankNo) {
        // The name index comes from a table keyed by the current category value and the animation
        // number assigned to this slot.
        var nameIdx = Wmt_AnimBankDefine.SkillKindToAnimBankNameIdx [Wmt_CategoryKindSetting.Context.value,
                        context.bank.no [bankNo]];
        content [bankNo].GetComponentInChildren<Text>().text = Wmt_AnimBankDefine.AnimBankName[nameIdx];
    }

    /// <summary>
    /// 画面を再セットアップ
    /// </summary>
    public void Refresh()
    {
        // Same as InitializeInfo plus SetupForm; InitializeInfoBackUp does the same steps.
        for (int bankNo = 0; bankNo < 4; bankNo++)
        {
            SetBankValue(bankNo, context.bank.no[bankNo]);
            SetBankValid(bankNo, context.bank.valid[bankNo]);
            SetBankName(bankNo);
        }
        SetupForm();
    }

    // アニメバンク設定画面の初期化
    public void InitializeInfo()
    {
        for (int bankNo = 0; bankNo < 4; bankNo++)
        {
            SetBankValue(bankNo, context.bank.no[bankNo]);
            SetBankValid(bankNo, context.bank.valid[bankNo]);
            SetBankName(bankNo);
        }
    }

	//フォームをセットアップする
	public void SetupForm() {
		// The selected slot is read before the loop and passed to SetActiveCollider at the end.
		Wmt_AnimListContext animListContext = Wmt_AnimList.Context;
		int selectAnim = context.bank.number;
		int bankNo;
		WrestlerAnmData anmData;

		SkillData skillData = dataAccessor.GetWazaData ();
		for (int i = 0; i < 4; i++) {
			bankNo = context.bank.no [i];
			anmData = skillData.anmData [bankNo];
			// Each slot shows the frame at the list's selectMin index of its own animation.
			// selectMin must be a valid index into formDispList.
			Wmt_Preview.inst.SetForm (i, anmData, bankNo, animListContext.selectMin);
		}

		// The parts list follows only the selected animation, at the same frame index.
		bankNo = context.GetSelectAnimNo ();
		anmData = skillData.anmData [bankNo];
		FormDispInfo formDispInfo = anmData.formDispList [animListContext.selectMin];
		Wmt_PartsList.inst.SetForm (formDispInfo.formIdx);

		Wmt_AnimList.inst.SetAnmData ();
		Wmt_Preview.inst.SetActiveCollider(selectAnim);
	}

    public void InitializeInfoBackUp()
    {
        for (int bankNo = 0; bankNo < 4; bankNo++)
        {
            SetBankValue(bankNo, context.bank.no[bankNo]);
            SetBankValid(bankNo, context.bank.valid[bankNo]);
            SetBankName(bankNo);
        }

        SetupForm();
    }

    // ContextMenu のオープンクローズ
    public void OnContextMenuActive (bool isActive) {
        if (isActive) {
            // The cursor is converted to local coordinates of this panel, then shifted by half the
            // menu size. With a 200×100 menu and the cursor at (10, 20), the menu centre goes to
            // (110, -30).
            var menuRt = (RectTransform)mMenu.transform;
            var thisRt = transform.GetComponent<RectTransform>();

            Vector2 localPos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(thisRt, Input.mousePosition, Camera.main, out localPos);
            localPos = localPos + new Vector2(menuRt.sizeDelta.x / 2, -menuRt.sizeDelta.y / 2);
            menuRt.localPosition = localPos;

            // 選択アニメナンバーに応じて有効化の設定
            SkillData skillData = dataAccessor.GetWazaData();
            var animNo = context.GetSelectAnimNo();
            // Copy, cut and delete need the selected number to fall below anmNum; paste and insert
            // need only a clipboard.
            var isValid = (animNo < skillData.anmNum);
            mMenu.SetButtonActive(isValid, isValid, ((context.anmClipBoard != null)), (context.anmClipBoard != null), isValid);
        }
        mMenu.gameObject.SetActive(isActive);
        // Menu and blocker are shown and hidden together; a click on the blocker closes both.
        mBlocker.SetActive(isActive);
    }

    void OnBlockerClick()
    {
        OnContextMenuActive(false);
    }

    void OnCopy()
    {
        // Every edit action closes the menu first, so shortcuts also dismiss it.
        OnContextMenuActive(false);

        SkillData skillData = dataAccessor.GetWazaData();
        var animNo = context.GetSelectAnimNo();
        if (animNo < skillData.anmNum)
        {
            var selectAnim = skillData.anmData[animNo];
            // A new WrestlerAnmData is built for each copy, so later edits to the slot do not
            // replace the clipboard object.
            context.anmClipBoard = new WrestlerAnmData(selectAnim);
        }
    }

    void OnCut()
    {
        OnContextMenuActive(false);

        SkillData skillData = dataAccessor.GetWazaData();
        var animNo = context.GetSelectAnimNo();
        if (animNo < skillData.anmNum)
        {
            var selectAnim = skillData.anmData[animNo];
            context.anmClipBoard = new WrestlerAnmData(selectAnim);
            // The slot is emptied, not removed, so later animations keep their numbers. Only
            // cutting the last used slot lowers anmNum.
            skillData.anmData[animNo] = NewToolWrestlerAnmData();
            skillData.anmNum = GetAnmNum(skillData);
            SetupForm();
        }
    }

    void OnPaste()
    {
        OnContextMenuActive(false);

        SkillData skillData = dataAccessor.GetWazaData();
        var animNo = context.GetSelectAnimNo();
        // Paste does not compare animNo with anmNum, so it can fill a slot past the current count.
        // GetAnmNum then counts up to that slot if its formNum is non-zero.
        if (context.anmClipBoard == null) { return; }
        skillData.anmData[animNo] = new WrestlerAnmData(context.anmClipBoard);
        skillData.anmNum = GetAnmNum(skillData);
        SetupForm();
    }

    void OnInsert()
    {
        OnContextMenuActive(false);

        SkillData skillData = dataAccessor.GetWazaData();
        var animNo = context.GetSelectAnimNo();
        if (context.anmClipBoard == null) { return; }
        // The loop walks downward so each slot is copied before it is overwritten. With 5 slots
        // and animNo 1, slots 4, 3 and 2 receive 3, 2 and 1, and the old slot 4 is lost.
        for (int i = skillData.anmData.Length - 1; i > animNo; i--)
        {
            skillData.anmData[i] = new WrestlerAnmData(skillData.anmData[i - 1]);
        }
        skillData.anmData[animNo] = new WrestlerAnmData(context.anmClipBoard);
        skillData.anmNum = GetAnmNum(skillData);
        SetupForm();
    }


    void OnDelete()
    {
        OnContextMenuActive(false);

        SkillData skillData = dataAccessor.GetWazaData();
        var animNo = context.GetSelectAnimNo();
        if (animNo < skillData.anmNum)
        {
            // Same as cut without touching the clipboard.
            skillData.anmData[animNo] = NewToolWrestlerAnmData();
            skillData.anmNum = GetAnmNum(skillData);
            SetupForm();
        }
    }

    WrestlerAnmData NewToolWrestlerAnmData()
    {
        WrestlerAnmData wrestlerAnmData = new WrestlerAnmData();
        // Gives ListDataMax + 1 frame entries, each holding 20 parts marked Unknown.
        wrestlerAnmData.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
        for (int i = 0; i < Wmt_AnimListConst.ListDataMax + 1; i++)
        {
            wrestlerAnmData.formDispList[i] = new FormDispInfo();
            var formDispInfo = wrestlerAnmData.formDispList[i];
            formDispInfo.formPartsList = new FormPartsData[20];
            for (int j = 0; j < 20; j++)
            {
                formDispInfo.formPartsList[j] = new FormPartsData();
                formDispInfo.formPartsList[j].texKind = PartsTexEnum.Unknown;
            }
        }
        return wrestlerAnmData;
    }

    int GetAnmNum (SkillData skillData) {
        int animCount = 0;
        // anmNum is the index of the last slot with a non-zero formNum, plus one. Empty slots
        // below it still count: formNums [3, 0, 5, 0] give 3, and all zeros give 0.
        for (int i = skillData.anmData.Length - 1; i >= 0; i--)
        {
            if (skillData.anmData[i].formNum != 0)
            {
                animCount = i + 1;
                break;
            }
        }
        return animCount;
    }
}
