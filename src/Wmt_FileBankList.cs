/*
 * Drives a column of ten file-bank slots in an editing screen. Each slot holds a path and a label,
 * and one slot is the current selection, shown by moving a marker image. Start sets up lookups,
 * the right-click context menu and pointer triggers. Clicking a slot moves the marker, refreshes
 * the previews through ClickSetForm and opens the file menu. Copy, paste and delete act on the
 * bank index in the shared context's CopyBankNum, which is set by focus in Update or by a
 * right-click, and they move skill data through the one copy buffer held in that context.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フアイルの入れ物でのリスト表示
/// </summary>
public class Wmt_FileBankList : MonoBehaviour {

  /// <summary>
  /// Shared state that other classes read through Context; each time Start runs, a new instance
  /// replaces it.
  /// </summary>
  public static Wmt_FileBankListContext mContext;
  [SerializeField]
  private GameObject mMraker;
  private RectTransform mMarkTrandForm;
  private GameObject[] mFileBank = null;
  private Wmt_FileBankListContextMenu mMenu = null;
  private GameObject mBlocker = null;
  /// <summary>
  /// Current selection; its integer value indexes mFileBank and mBank, and each click handler
  /// mirrors it into Context.selectBank.
  /// </summary>
  private FILEBANK SelectingBank;

  [System.Serializable]
  private struct Bank {
    public string path;
    public Text text;
  }

  [SerializeField]
  private Bank[] mBank;
  [SerializeField]
  private Color mSelectedColor;
  [SerializeField]
  private Color mNormalColor;
  [SerializeField]
  private Image mOn;
  [SerializeField]
  private Image mOff;
  [SerializeField]
  private Sprite mOnSprite;
  [SerializeField]
  private Sprite mOffSprite;
  /// <summary>
  /// Toggle state returned by GetSwitchFrag; only mOn's sprite follows it.
  /// </summary>
  private bool mSwitchFrag;
  private Wmt_Data mData;

  public static Wmt_FileBankListContext Context {
    get { return mContext; }
  }

  /// <summary>
  /// 開始
  /// </summary>
  private void Start() {
    // The context is created first, because every handler below reads mContext.
    mContext = new Wmt_FileBankListContext();
    mFileBank = new GameObject[(int)FILEBANK.NUM];
    mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
    mMenu = transform.parent.Find("ContextMenu").GetComponent<Wmt_FileBankListContextMenu>();
    // The menu buttons call directly into this component's copy, paste and delete.
    mMenu.Initialize(OnCopy, OnPaste, OnDelete);
    // The blocker is shown together with the menu, and clicking it closes the menu.
    mBlocker = transform.parent.Find("Blocker").gameObject;
    mBlocker.GetComponent<Button>().onClick.AddListener(OnBlockerClick);
    mMarkTrandForm = mMraker.GetComponent<RectTransform>();
    mSwitchFrag = false;
    SelectingBank = FILEBANK.BANK1;

    mFileBank[(int)FILEBANK.BANK1] = transform.Find("List/Text/1").gameObject;
    mFileBank[(int)FILEBANK.BANK2] = transform.Find("List/Text/2").gameObject;
    mFileBank[(int)FILEBANK.BANK3] = transform.Find("List/Text/3").gameObject;
    mFileBank[(int)FILEBANK.BANK4] = transform.Find("List/Text/4").gameObject;
    mFileBank[(int)FILEBANK.BANK5] = transform.Find("List/Text/5").gameObject;
    mFileBank[(int)FILEBANK.BANK6] = transform.Find("List/Text/6").gameObject;
    mFileBank[(int)FILEBANK.BANK7] = transform.Find("List/Text/7").gameObject;
    mFileBank[(int)FILEBANK.BANK8] = transform.Find("List/Text/8").gameObject;
    mFileBank[(int)FILEBANK.BANK9] = transform.Find("List/Text/9").gameObject;
    mFileBank[(int)FILEBANK.BANK10] = transform.Find("List/Text/10").gameObject;

    {
      // PointerDown triggers let OnPointerDown check which mouse button was pressed, so a
      // right-click on a slot can open the context menu.
      for (int i = 0; i < (int)FILEBANK.NUM; i++) {
        // 各ファイルバンクにクリック判定用のイベントトリガーを追加する
        var trigger = mFileBank[i].gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        var entry = new UnityEngine.EventSystems.EventTrigger.Entry();
        entry.eventID = UnityEngine.EventSystems.EventTriggerType.PointerDown;
        entry.callback.AddListener(OnPointerDown);
        trigger.triggers.Add(entry);
      }
    }

  }


  /// <summary>
  /// PAD入力関係
  /// </summary>
  private void Update() {
    // Keys and pad buttons act only while the selected bank's object has UI focus; the copy target
    // is then forced to the selected bank.
    if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == mFileBank[(int)SelectingBank]) {
      mContext.CopyBankNum = (int)SelectingBank;
      if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
        if (Input.GetKeyDown(KeyCode.C)) {
          OnCopy();
        } else if (Input.GetKeyDown(KeyCode.V)) {
          OnPaste();
        }
      }
      if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.XButton)) {
        OnCopy();
      }
      // Delete is only checked on frames where the Y button was not just pressed.
      if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton)) {
        OnPaste();
      } else if (Input.GetKeyDown(KeyCode.Delete)) {
        OnDelete();
      }
    }

  }

  /// <summary>
  /// ファイルバンクのクリックイベント(1)
  /// </summary>
  public void OnClickBank1() {
    // Every click handler runs the same steps in order: store the selection, mirror it into the
    // context, move the marker, refresh the previews, then open the file menu.
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK1;
    Context.selectBank = (int)SelectingBank;
    // Rows are 24 units apart, so bank N sits at y = -24 × (N - 1): bank 1 is at 0, bank 4 at -72
    // and bank 10 at -216.
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, 0.0f, 0);
    ClickSetForm(0);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(2)
  /// </summary>
  public void OnClickBank2() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK2;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -24.0f, 0);
    ClickSetForm(1);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(3)
  /// </summary>
  public void OnClickBank3() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK3;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -48.0f, 0);
    ClickSetForm(2);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(4)
  /// </summary>
  public void OnClickBank4() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK4;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -72.0f, 0);
    ClickSetForm(3);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(5)
  /// </summary>
  public void OnClickBank5() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK5;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -96.0f, 0);
    ClickSetForm(4);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(6)
  /// </summary>
  public void OnClickBank6() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK6;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -120.0f, 0);
    ClickSetForm(5);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(7)
  /// </summary>
  public void OnClickBank7() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK7;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -144.0f, 0);
    ClickSetForm(6);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(8)
  /// </summary>
  public void OnClickBank8() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK8;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -168.0f, 0);
    ClickSetForm(7);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(9)
  /// </summary>
  public void OnClickBank9() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK9;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -192.0f, 0);
    ClickSetForm(8);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// ファイルバンクのクリックイベント(10)
  /// </summary>
  public void OnClickBank10() {
    SelectingBank = Wmt_FileBankList.FILEBANK.BANK10;
    Context.selectBank = (int)SelectingBank;
    mMarkTrandForm.anchoredPosition = new Vector3(0.0f, -216.0f, 0);
    ClickSetForm(9);
    Wmt_FileBankMenu.inst.OpenFileMenu();
  }

  /// <summary>
  /// Closes the menu, copies the skill data of the bank in CopyBankNum field by field into the
  /// context's single buffer, records that bank's path and label, and marks the buffer valid. A
  /// later copy overwrites the earlier one.
  /// </summary>
  public void OnCopy() {
    OnContextMenuActive(false);
    CopyToolSkillData(mData.GetWazaData(mContext.CopyBankNum), mContext.Copy);
    string path = GetPathBank(mContext.CopyBankNum);
    mContext.CopyPath = path;
    mContext.CopyName = mBank[mContext.CopyBankNum].text.text;
    mContext.CopyValid = true;
  }

  /// <summary>
  /// Writes the buffer into the bank in CopyBankNum, which can differ from the bank it was copied
  /// from. Nothing happens until a copy has been made.
  /// </summary>
  public void OnPaste() {
    OnContextMenuActive(false);
    if (!mContext.CopyValid) {
      return;
    }
    SetPathBank(mContext.CopyBankNum, mContext.CopyPath);
    // The stored label passes through Path.GetFileName, which leaves a bare file name unchanged.
    SetFileName(mContext.CopyBankNum, mContext.CopyName);
    mData.SetWazaData(mContext.Copy, mContext.CopyBankNum);
  }

  /// <summary>
  /// Resets the target bank's skill data to defaults in place, writes it back, then blanks the
  /// bank's label and path.
  /// </summary>
  public void OnDelete() {
    OnContextMenuActive(false);
    SkillData waza = mData.GetWazaData(mContext.CopyBankNum);
    ClearToolSkillData(waza);
    mData.SetWazaData(waza, mContext.CopyBankNum);
    SetFileName(mContext.CopyBankNum, string.Empty);
    SetPathBank(mContext.CopyBankNum, string.Empty);
  }

  /// <summary>
  /// When true, places the menu at the pointer first; in both cases the menu and the blocker are
  /// shown or hidden together.
  /// </summary>
  public void OnContextMenuActive(bool isActive) {
    if (isActive) {
      RectTransform menu = (RectTransform)mMenu.transform;
      RectTransform canvas = transform.parent.GetComponent<RectTransform>();
      Vector2 pos = Vector2.zero;
      // スクリーン座標を親のローカル座標に変換する。
      RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, Input.mousePosition, Camera.main, out pos);
      // 上でずれたポインタをメニューの大きさで位置調整。
      pos += new Vector2(menu.sizeDelta.x / 2.0f, (-(menu.sizeDelta.y) / 2.0f));
      menu.localPosition = pos;
      // Copy and delete are always enabled; paste is enabled only after something has been copied.
      mMenu.SetButtonActive(true, Context.CopyValid, true);
    }
    mMenu.gameObject.SetActive(isActive);
    mBlocker.SetActive(isActive);
  }

  private void OnBlockerClick() {
    OnContextMenuActive(false);
  }
  ///<summary>
  /// 左右クリック判定
  /// </summary>
  void OnPointerDown(UnityEngine.EventSystems.BaseEventData eventData) {
    // Acts on right presses only. The slot is found from the name of the hit object's parent,
    // mapping "1" through "10" to indices 0 through 9. An unmatched name leaves CopyBankNum
    // unchanged, but the menu still opens.
    UnityEngine.EventSystems.PointerEventData ped = eventData as UnityEngine.EventSystems.PointerEventData;
    UnityEngine.EventSystems.PointerEventData.InputButton inputButton = ped.button;
    GameObject selectionObject = ped.pointerCurrentRaycast.gameObject;
    string parentName = selectionObject.transform.parent.name;

    if (inputButton == UnityEngine.EventSystems.PointerEventData.InputButton.Right) {
      switch (parentName) {
        case "1":
          mContext.CopyBankNum = 0;
          break;
        case "2":
          mContext.CopyBankNum = 1;
          break;
        case "3":
          mContext.CopyBankNum = 2;
          break;
        case "4":
          mContext.CopyBankNum = 3;
          break;
        case "5":
          mContext.CopyBankNum = 4;
          break;
        case "6":
          mContext.CopyBankNum = 5;
          break;
        case "7":
          mContext.CopyBankNum = 6;
          break;
        case "8":
          mContext.CopyBankNum = 7;
          break;
        case "9":
          mContext.CopyBankNum = 8;
          break;
        case "10":
          mContext.CopyBankNum = 9;
          break;
      }

      OnContextMenuActive(true);
    }
  }

  /// <summary>
  /// Copies every scalar field, then rebuilds anmData with 16 entries: the first anmNum entries are
  /// deep-copied and the rest are cleared. For anmNum 3, entries 0–2 are copied and entries 3–15
  /// are reset.
  /// </summary>
  private void CopyToolSkillData(SkillData src, SkillData dst) {
    dst.skillType = src.skillType;
    dst.anmType = src.anmType;
    dst.anmNum = src.anmNum;
    dst.flags = src.flags;
    dst.comboAnmPosMdf = src.comboAnmPosMdf;
    dst.atkStartDist = src.atkStartDist;
    dst.hitDmgType_Single = src.hitDmgType_Single;
    dst.hitDmgType_Combo = src.hitDmgType_Combo;
    dst.atkPow_HP = src.atkPow_HP;
    dst.atkPow_SP = src.atkPow_SP;

    dst.atkPow_Neck = src.atkPow_Neck;
    dst.atkPow_Arm = src.atkPow_Arm;
    dst.atkPow_Waist = src.atkPow_Waist;
    dst.atkPow_Leg = src.atkPow_Leg;
    dst.atkPow_BP = src.atkPow_BP;
    dst.atkPrmType_Main = src.atkPrmType_Main;
    dst.atkPrmType_Sub = src.atkPrmType_Sub;
    dst.defPrmType_Main = src.defPrmType_Main;
    dst.defPrmType_Sub = src.defPrmType_Sub;
    dst.suicideDamage_HP = src.suicideDamage_HP;
    dst.suicideDamage_SP = src.suicideDamage_SP;
    dst.suicideDamage_Neck = src.suicideDamage_Neck;
    dst.suicideDamage_Arm = src.suicideDamage_Arm;
    dst.suicideDamage_Waist = src.suicideDamage_Waist;
    dst.suicideDamage_Leg = src.suicideDamage_Leg;
    dst.bleedingRate = src.bleedingRate;
    dst.anmLoopTimes = src.anmLoopTimes;
    dst.flyRangeDist = src.flyRangeDist;
    dst.flyFrm = src.flyFrm;
    dst.flyV0 = src.flyV0;
    dst.flyStartY = src.flyStartY;
    dst.flyEndY = src.flyEndY;
    dst.winningTechDispType = src.winningTechDispType;
    dst.artPoint = src.artPoint;
    dst.cheerLevel = src.cheerLevel;
    dst.cheerType = src.cheerType;
    dst.ropeEscapeDir = src.ropeEscapeDir;
    dst.reversalSkillType = src.reversalSkillType;
    dst.reversalRateType = src.reversalRateType;


    /* Anim情報 */
    dst.anmData = new WrestlerAnmData[16];
    int j = 0;
    for (j = 0; j < dst.anmNum; j++) {
      dst.anmData[j] = new WrestlerAnmData();
      CopyToolWreslerAnmData(src.anmData[j], dst.anmData[j]);
    }
    for (; j < 16; j++) {
      dst.anmData[j] = new WrestlerAnmData();
      ClearToolWreslerAnmData(dst.anmData[j]);
    }
  }

  /// <summary>
  /// Same pattern one level down: the first formNum forms are copied and the rest, up to
  /// ListDataMax + 1, are cleared.
  /// </summary>
  private void CopyToolWreslerAnmData(WrestlerAnmData src, WrestlerAnmData dst) {
    dst.formNum = src.formNum;
    dst.loopReturnPoint = src.loopReturnPoint;
    dst.loopReturnTo = src.loopReturnTo;
    dst.fallTiming = src.fallTiming;
    dst.terrainColType = src.terrainColType;
    dst.atkColPos = src.atkColPos;
    dst.atkColSize = src.atkColSize;
    dst.atkColAng = src.atkColAng;
    dst.hitSE = src.hitSE;
    dst.cheerLevel = src.cheerLevel;
    dst.anmStartState = src.anmStartState;
    dst.anmEndState = src.anmEndState;

    /* FormDispInfo情報 */
    dst.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
    int j = 0;
    for (j = 0; j < dst.formNum; j++) {
      dst.formDispList[j] = new FormDispInfo();
      CopyToolFormDispInfo(src.formDispList[j], dst.formDispList[j]);
    }
    for (; j < Wmt_AnimListConst.ListDataMax + 1; j++) {
      dst.formDispList[j] = new FormDispInfo();
      ClearToolFormDispInfo(dst.formDispList[j]);
    }
  }


  /// <summary>
  /// Copies as many parts as the source holds and clears the rest, up to 20.
  /// </summary>
  private void CopyToolFormDispInfo(FormDispInfo src, FormDispInfo dst) {
    dst.centerPos = src.centerPos;
    dst.formIdx = src.formIdx;
    dst.formOfsPos = src.formOfsPos;
    dst.dispFrm = src.dispFrm;
    dst.formPri = src.formPri;
    dst.ringPri = src.ringPri;
    dst.dir_LR = src.dir_LR;
    dst.dir_UD = src.dir_UD;
    dst.altitude = src.altitude;
    dst.seID = src.seID;
    dst.ringVibration = src.ringVibration;
    dst.flags = src.flags;
    dst.seLevel = src.seLevel;

    /* FormPartsData情報 */
    dst.formPartsList = new FormPartsData[20];
    {
      int i = 0;
      for (i = 0; i < src.formPartsList.Length; i++) {
        dst.formPartsList[i] = new FormPartsData();
        CopyFormPartsData(src.formPartsList[i], dst.formPartsList[i]);
      }
      for (; i < 20; i++) {
        dst.formPartsList[i] = new FormPartsData();
        ClearFormPartsData(dst.formPartsList[i]);
      }
    }
  }

  private void CopyFormPartsData(FormPartsData src, FormPartsData dst) {
    dst.texKind = src.texKind;
    dst.cellIdx = src.cellIdx;
    dst.flags = src.flags;
    dst.brightness = src.brightness;
    dst.pri = src.pri;
    dst.ang = src.ang;
    // pos and scale are copied element by element into dst's arrays from index 0, so dst's arrays
    // must be at least as long as src's.
    src.pos.CopyTo(dst.pos, 0);
    src.scale.CopyTo(dst.scale, 0);
  }

  /// <summary>
  /// Resets a skill to defaults and replaces anmData with 16 cleared animations, the same shape
  /// CopyToolSkillData produces.
  /// </summary>
  private void ClearToolSkillData(SkillData data) {
    data.skillType = SkillTypeEnum.Striking;
    data.anmType = SkillAnmTypeEnum.Single;
    data.anmNum = 0;
    data.flags = 0;
    data.comboAnmPosMdf = SkillData.ComboAnmPosMdfType.FixDef;
    data.atkStartDist = 0;
    data.hitDmgType_Single = 0;
    data.hitDmgType_Combo = 0;
    data.atkPow_HP = 0;
    data.atkPow_SP = 0;

    data.atkPow_Neck = 0;
    data.atkPow_Arm = 0;
    data.atkPow_Waist = 0;
    data.atkPow_Leg = 0;
    data.atkPow_BP = 0;
    data.atkPrmType_Main = AtkPrmType.Thrust;
    data.atkPrmType_Sub = AtkPrmType.Thrust;
    data.defPrmType_Main = DefPrmType.Shoot;
    data.defPrmType_Sub = DefPrmType.Shoot;
    data.suicideDamage_HP = 0;
    data.suicideDamage_SP = 0;
    data.suicideDamage_Neck = 0;
    data.suicideDamage_Arm = 0;
    data.suicideDamage_Waist = 0;
    data.suicideDamage_Leg = 0;
    data.bleedingRate = 0;
    data.anmLoopTimes = 0;
    data.flyRangeDist = 0;
    data.flyFrm = 0;
    data.flyV0 = 0;
    data.flyStartY = 0;
    data.flyEndY = 0;
    data.winningTechDispType = WinningTechDispType.FinishMove;
    data.artPoint = SkillArtPoint.None;
    data.cheerLevel = SkillCheerLevel.None;
    data.cheerType = CheerType.Normal;
    // The default rope-escape directions combine all four corner flags.
    data.ropeEscapeDir = SkillData.RopeEscapeDirFlags.UL | SkillData.RopeEscapeDirFlags.UR | SkillData.RopeEscapeDirFlags.DL | SkillData.RopeEscapeDirFlags.DR;
    data.reversalSkillType = 0;
    data.reversalRateType = 0;


    /* Anim情報 */
    data.anmData = new WrestlerAnmData[16];
    for (int i = 0; i < 16; i++) {
      data.anmData[i] = new WrestlerAnmData();
      ClearToolWreslerAnmData(data.anmData[i]);
    }
  }
  /// <summary>
  /// Clears one animation and gives it ListDataMax + 1 cleared forms.
  /// </summary>
  private void ClearToolWreslerAnmData(WrestlerAnmData data) {
    data.formNum = 0;
    data.loopReturnPoint = 0;
    data.loopReturnTo = 0;
    data.fallTiming = 0;
    data.terrainColType = WrestlerAnmData.TerrainColTypeEnum.Normal;
    data.atkColPos = Vector2.zero;
    data.atkColSize = Vector2.zero;
    data.atkColAng = 0;
    data.hitSE = 0;
    data.cheerLevel = 0;
    data.anmStartState = WrestlerAnmData.AnmStartStateEnum.NORMAL;
    data.anmEndState = WrestlerAnmData.AnmEndStateEnum.NORMAL;

    /* FormDispInfo情報 */
    data.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
    for (int i = 0; i < Wmt_AnimListConst.ListDataMax + 1; i++) {
      data.formDispList[i] = new FormDispInfo();
      ClearToolFormDispInfo(data.formDispList[i]);
    }
  }
  /// <summary>
  /// Clears one form and gives it 20 cleared parts.
  /// </summary>
  private void ClearToolFormDispInfo(FormDispInfo data) {
    data.centerPos = Vector2.zero;
    data.formIdx = 0;
    data.formOfsPos = Vector2.zero;
    data.dispFrm = 0;
    data.formPri = 0;
    data.ringPri = SpecialPriProcessEnum.None;
    data.dir_LR = 0;
    data.dir_UD = 0;
    data.altitude = 0;
    data.seID = MatchSEEnum.NoUse;
    data.ringVibration = 0;
    data.flags = 0;
    data.seLevel = 0;

    /* FormPartsData情報 */
    data.formPartsList = new FormPartsData[20];
    {
      int i = 0;
      for (i = 0; i < 20; i++) {
        data.formPartsList[i] = new FormPartsData();
        ClearFormPartsData(data.formPartsList[i]);
      }
    }
  }

  private void ClearFormPartsData(FormPartsData data) {
    data.texKind = PartsTexEnum.Unknown;
    data.cellIdx = 0;
    data.flags = 0;
    data.brightness = 0;
    data.pri = 0;
    data.ang = 0.0f;
    // Resets five position and scale entries; scale goes back to 1 rather than 0.
    for (int i = 0; i < 5; i++) {
      data.pos[i] = Vector2.zero;
      data.scale[i] = 1.0f;
    }
  }

  /// <summary>
  /// Refreshes the four preview slots, the parts list, the animation list and the status from the
  /// current skill data. While the animation bank is playing, it only sets Context.ChangeSelect and
  /// leaves the refresh pending.
  /// </summary>
  private void ClickSetForm(int bank) {

    int animBank = Wmt_AnimBankSetting.context.bank.number;
    if (!Wmt_CommandList.context.playing[animBank]) {

      SkillData waza = mData.GetWazaData();
      int sel_anm_no;

      sel_anm_no = Wmt_AnimBankSetting.context.GetSelectAnimNo();

      // All four previews are destroyed before any of them is set again.
      for (int i = 0; i < 4; i++) {
        Wmt_Preview.inst.DestroyPraview(i);
      }
      for (int i = 0; i < 4; i++) {
        int anm_no = Wmt_AnimBankSetting.context.bank.no[i];
        bool result = false;
        // A slot shows form selectMin only when its animation exists and has more than selectMin
        // forms; otherwise the slot is set empty. For selectMin 2, an animation needs at least 3
        // forms.
        if (anm_no < waza.anmNum) {
          WrestlerAnmData anim_data = waza.anmData[anm_no];
          if (anim_data.formNum > Wmt_AnimList.Context.selectMin) {
            Wmt_Preview.inst.SetForm(i, anim_data, anm_no, Wmt_AnimList.Context.selectMin);
            result = true;
          }
        }
        if (!result) {
          Wmt_Preview.inst.SetForm(i, null, 0, 0);
        }
      }

      WrestlerAnmData sel_anim_data = waza.anmData[sel_anm_no];
      // The parts list follows the first form of the selected animation, whatever the value of
      // selectMin.
      FormDispInfo onion_info = sel_anim_data.formDispList[0];
      Wmt_PartsList.inst.SetForm(onion_info.formIdx);

      Wmt_AnimList.inst.SetAnmData();
      Wmt_StatusList.inst.StatusUpdate();
      Wmt_Preview.inst.SetAtkRng(null);
    } else {
      Context.ChangeSelect = true;
    }
  }

  /// <summary>
  /// タスク切り替えON
  /// </summary>
  public void OnClickOnButton() {
    // Flips the flag on each call and shows mOnSprite or mOffSprite to match it.
    mSwitchFrag = !mSwitchFrag;
    if (mSwitchFrag) {
      mOn.sprite = mOnSprite;
    } else {
      mOn.sprite = mOffSprite;
    }
  }

  /// <summary>
  /// タスク切り替えOFF
  /// </summary>
  public void OnClickOffButton() {
    // Colors mark the off button as selected and the on button as normal, and the flag is cleared.
    mOff.color = mSelectedColor;
    mOn.color = mNormalColor;
    mSwitchFrag = false;
  }


  /// <summary>
  /// フアイルバンクへのパスを指定するメソッド
  /// </summary>
  /// <param name="filebank">フアイルバンクの番号</param>
  /// <param name="path">ファイルのパス</param>
  public void SetPathBank(int filebank, string path) {
    // ファイルバンクの番号チェック範囲外の場合は実行しない
    if (filebank < 0 || filebank > 9) {
      return;
    }
    mBank[filebank].path = path;
  }

  /// <summary>
  /// ファイルバンクへのパスを格納するメソッド
  /// </summary>
  /// <param name="path"></param>
  public void SetPathBank(string path) {
    // Applies to the currently selected bank.
    int num = GetSelecting();
    SetPathBank(num, path);
  }

  public void SetFileNameBank(int filebank, string name) {
    // Sets the label exactly as given, with no directory stripping and no range check.
    mBank[filebank].text.text = name;
  }

  /// <summary>
  /// ファイルバンク名を設定するメソッド
  /// フォルダ名やこみにもともにパスを指定して
  /// その文字列からファイル名だけを抽出して格納する
  /// </summary>
  /// <param name="filebank">ファイルバンクの番号</param>
  /// <param name="path">ファイルのパス</param>
  public void SetFileName(int filebank, string path) {
    // For "saves/kick.dat" the label becomes "kick.dat".
    string name = System.IO.Path.GetFileName(path);
    mBank[filebank].text.text = name;
  }

  /// <summary>
  /// 現在選択してるファイルバンク名を設定するメソッド
  /// フォルダ名やこみにもともにパスを指定して
  /// その文字列からファイル名だけを抽出して格納する
  /// </summary>
  /// <param name="path"></param>
  public void SetFileName(string path) {
    int num = GetSelecting();
    SetFileName(num, path);
  }

  /// <summary>
  /// マーカーの座標
  /// </summary>
  /// <param name="num">マーカーの座標番号</param>
  public void SetMarkerPos(int num) {
    // Selects bank num + 1 through its click handler; any value outside 0–9 falls back to bank 1.
    // The file menu that each handler opens is then closed again.
    switch (num) {
      case 0:
        OnClickBank1();
        break;
      case 1:
        OnClickBank2();
        break;
      case 2:
        OnClickBank3();
        break;
      case 3:
        OnClickBank4();
        break;
      case 4:
        OnClickBank5();
        break;
      case 5:
        OnClickBank6();
        break;
      case 6:
        OnClickBank7();
        break;
      case 7:
        OnClickBank8();
        break;
      case 8:
        OnClickBank9();
        break;
      case 9:
        OnClickBank10();
        break;
      default:
        OnClickBank1();
        break;
    }
    Wmt_FileBankMenu.inst.CloseFileMenu();

  }

  /// <summary>
  /// 設定画面読み込む際のトグルボタンのスイッチを格納
  /// </summary>
  /// <param name="flag">フラグON/OFF</param>
  public void SetSwitch(bool flag) {
    // フラグがＯＮの場合オンボタンにSetToggle
    if (flag) {
      // OnClickOnButton toggles, so a true flag flips mSwitchFrag instead of forcing it on;
      // starting from false, it ends up true.
      OnClickOnButton();
    }
    // フラグがＯＦＦの場合オフボタンをSetToggle
    else {
      OnClickOffButton();
    }
  }

  /// <summary>
  /// トグルスイッチのフラグ
  /// </summary>
  /// <returns>フラグＯＮ/ＯＦＦ</returns>
  public bool GetSwitchFrag() {
    return mSwitchFrag;
  }

  /// <summary>
  /// フアイルバンクのパスを返す
  /// </summary>
  /// <returns>フアイルバンクのパス</returns>
  public string GetPathBank(int num) {
    // No range check here: num must be between 0 and 9.
    return mBank[num].path;
  }

  /// <summary>
  /// フアイルバンク名を返す
  /// </summary>
  /// <returns>フアイルバンク名</returns>
  public string GetNameBank(int num) {
    return mBank[num].text.text;
  }

  /// <summary>
  /// フアイルバンクのパスを返す
  /// </summary>
  /// <returns>フアイルバンクのパス</returns>
  public string GetPathBank() {
    int num = GetSelecting();
    return GetPathBank(num);
  }


  /// <summary>
  /// 選択中のフアイルバンクの番号を返す
  /// </summary>
  public int GetSelecting() {
    return (int)SelectingBank;
  }

  /// <summary>
  /// ファイルバンク名
  /// </summary>
  public enum FILEBANK {
    BANK1,
    BANK2,
    BANK3,
    BANK4,
    BANK5,
    BANK6,
    BANK7,
    BANK8,
    BANK9,
    BANK10,
    /// <summary>
    /// NUM equals the bank count, 10, and sizes mFileBank.
    /// </summary>
    NUM
  }
}
