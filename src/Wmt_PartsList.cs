/*
 * Edits the parts of one stored form and keeps the row list, the stored data in Wmt_Data and the
 * preview in step. Each row component shows one slot of mParts. Handlers change one slot's fields
 * (per-size positions, scale, kind, cell, flips, angle, priority, brightness) or cut, paste,
 * insert, delete and reorder slots. Nearly every edit is recorded as a Wmt_Command whose redo and
 * undo closures reload the form through SetForm, apply a change to snapshot lists, store them
 * through Apply and rebuild the preview. Selection lives in mSelectItem and the clipboard in the
 * static context. Start must run first, and SetForm must load a form before edits act on it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


//==============================================================================
/**
@brief  パーツリスト
*/
//==============================================================================
public class Wmt_PartsList : MonoBehaviour
{
  /// <summary>
  /// Set in Start to the running component so other scripts reach the list through the type.
  /// </summary>
  public static Wmt_PartsList inst;
  /// <summary>
  /// Replaced by a new context in Start; its Copy list is the clipboard that copy and cut fill and
  /// that paste, insert and the menu read.
  /// </summary>
  public static Wmt_PartsListContext context;
  /// <summary>
  /// Index of the form last loaded by SetForm; every edit command reloads and stores this form, and
  /// the edit handlers return early when it is -1.
  /// </summary>
  int mFormIndex;
  /// <summary>
  /// Its integer value indexes size_tbl, so it must stay within 0 to 5; OnModeChange keeps it there
  /// by wrapping.
  /// </summary>
  public Wmt_PartsListModeEnum Mode;
  Wmt_PartsListHeader mHeader;
  /// <summary>
  /// Rows in hierarchy order; a row's position in this list is its slot index into mParts,
  /// mPartsBackup and the stored parts list.
  /// </summary>
  List<Wmt_PartsListItem> mItem;
  /// <summary>
  /// Working copy of the loaded form, holding one entry per row after SetForm; unused slots have
  /// texKind Unknown.
  /// </summary>
  public List<FormPartsData> mParts;
  /// <summary>
  /// One saved entry per row, holding the row's state at the start of a mouse drag so the drag can
  /// offset from it or be cancelled.
  /// </summary>
  private FormPartsData[] mPartsBackup;
  Wmt_PartsListContextMenu mMenu;
  GameObject mBlocker;
  /// <summary>
  /// Selected rows; during a list drag the first entry is the anchor row where the drag began, and
  /// the list can be in descending order until OnItemEndDrag.
  /// </summary>
  public List<Wmt_PartsListItem> mSelectItem = new List<Wmt_PartsListItem>();
  enum DragDir { Up, Down, None };
  /// <summary>
  /// Direction of the last drag step relative to the anchor; when a drag crosses back over the
  /// anchor, the selection is first cut down to the anchor.
  /// </summary>
  DragDir mDragDir = DragDir.None;
  /// <summary>
  /// True between OnItemBeginDrag and OnItemEndDrag; only those two methods set it in this class.
  /// </summary>
  public bool Drag = false;

  // モード切替時のリスト
  static FormSizeEnum[] size_tbl = new[]
  {
    FormSizeEnum.M,
    FormSizeEnum.M,
    FormSizeEnum.L,
    FormSizeEnum.G,
    FormSizeEnum.Female,
    FormSizeEnum.S,
  };

  Wmt_Data mData;//＜GameObjectを非アクティブ中に使わないように、Startで取得する＞

  //----------------------------------------------------------------------------
  /*! @name  初期化
  */
  //----------------------------------------------------------------------------
  void Start()
  {
    // The static instance and a new empty context are set first, so any clipboard held by an
    // earlier context is dropped here.
    inst = this;
    context = new Wmt_PartsListContext();
    Mode = Wmt_PartsListModeEnum.ML;
    //
    mHeader = GetComponentInChildren<Wmt_PartsListHeader>();
    // Rows are collected from the children before mPartsBackup is sized from their count, so this
    // order must hold.
    mItem = new List<Wmt_PartsListItem>(GetComponentsInChildren<Wmt_PartsListItem>());
    mParts = new List<FormPartsData>();
    mPartsBackup = new FormPartsData[mItem.Count];
    for (int i = 0; i < mItem.Count; ++i)
      mPartsBackup[i] = new FormPartsData();
    // The menu and the blocker are siblings found by name under the parent; the five callbacks go
    // in as copy, cut, paste, insert, delete.
    mMenu = transform.parent.Find("ContextMenu").GetComponent<Wmt_PartsListContextMenu>();
    mMenu.Initialize(
      new UnityEngine.Events.UnityAction(OnCopy),
      new UnityEngine.Events.UnityAction(OnCut),
      new UnityEngine.Events.UnityAction(OnPaste),
      new UnityEngine.Events.UnityAction(OnInsert),
      new UnityEngine.Events.UnityAction(OnDelete)
    );
    //
    mBlocker = transform.parent.Find("Blocker").gameObject;
    // The blocker is shown together with the menu, and a click on it closes both without running
    // any menu action.
    mBlocker.GetComponent<Button>().onClick.AddListener(OnBlockerClick);
    //
    mHeader.SetMode(Mode);
    //
    mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
  }

  //----------------------------------------------------------------------------
  /*! @name  モード切替
  */
  //----------------------------------------------------------------------------
  public void OnModeChange(int diff)
  {
    // Bank and current mode are captured when the command is built; undo returns to this captured
    // mode, while redo adds diff to whatever Mode holds when it runs.
    int _bank = Wmt_AnimBankSetting.context.bank.number;
    Wmt_PartsListModeEnum _mode = Mode;
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        Wmt_PartsListModeEnum mode = (Wmt_PartsListModeEnum)((int)Mode + diff);
        // Wraps at both ends: a result of 6 or more becomes ML, a negative one becomes S, so one
        // step from either end lands on the other.
        if ((int)mode >= 6)
          mode = Wmt_PartsListModeEnum.ML;
        else if ((int)mode < 0)
          mode = Wmt_PartsListModeEnum.S;
        Mode = mode;
        mHeader.SetMode(Mode);
        // Every row is redrawn for the new mode from the same mParts data; only the display
        // changes, then the size dropdown is set from size_tbl for the new mode and the preview
        // refreshed.
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].SetParam(Mode, i, mParts[i]);
        // ウィンドウ
        Wmt_WrestlerSize.Instance.SetDropdownValue(size_tbl[(int)Mode]);
        // プレビュー
        Wmt_Preview.inst.RefreshForm(_bank);
      },
      () => {
        // Undo repeats the same redraw, dropdown and preview steps for the mode captured before
        // the command.
        Mode = _mode;
        mHeader.SetMode(Mode);
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].SetParam(Mode, i, mParts[i]);
        // ウィンドウ
        Wmt_WrestlerSize.Instance.SetDropdownValue(size_tbl[(int)Mode]);
        // プレビュー
        Wmt_Preview.inst.RefreshForm(_bank);
      }
    ));
  }

  //----------------------------------------------------------------------------
  /*! @name  ブロッカー
  */
  //----------------------------------------------------------------------------
  void OnBlockerClick()
  {
    OnContextMenuActive(false);
  }

  //----------------------------------------------------------------------------
  /*! @name  プロパティ
  */
  //----------------------------------------------------------------------------
  public void SetForm(int form_idx)
  {
    // Rebuilds mParts so it always ends with one entry per row. The first partsNum entries are
    // copied from the stored form and the rest are blank Unknown entries. Example: a stored form
    // with 3 parts gives 3 copies, then blanks for the remaining rows. The entries are new
    // objects, so editing mParts leaves the stored form alone until Apply writes it back.
    // mFormIndex is set only after the rows are filled.
    FormData _data = mData.GetFormData(form_idx);
    mParts.Clear();
    //
    if (_data == null || _data.partsNum == 0)
    {
      // A missing form, or one with no parts, gives a blank entry for every row.
      for (int i = 0; i < mItem.Count; ++i)
      {
        FormPartsData _parts = NewToolFormPartsData();
        mParts.Add(_parts);
        mItem[i].SetParam(Mode, i, mParts[i]);
      }
    }
    else
    {
      for (int i = 0; i < mItem.Count; ++i)
      {
        FormPartsData _parts = NewToolFormPartsData();
        // Stored parts beyond the row count are never read, since the loop runs only over the
        // rows.
        if (i < _data.partsNum)
        {
          CopyToolFormPartsData(_data.formPartsList[i], _parts);
          mParts.Add(_parts);
          mItem[i].SetParam(Mode, i, mParts[i]);
        }
        else
        {
          mParts.Add(_parts);
          mItem[i].SetParam(Mode, i, mParts[i]);
        }
      }
    }
    //
    mFormIndex = form_idx;
  }

  //----------------------------------------------------------------------------
  /*! @name  プレイヤーの大きさを設定
  */
  //----------------------------------------------------------------------------
  public void SetWrestlerSize(FormSizeEnum size)
  {
    // Maps a size to an edit mode by the size's integer value, the reverse direction of size_tbl;
    // with five entries, size must have a value from 0 to 4. This path sets Mode directly rather
    // than through the command manager, and only redraws the header and rows.
    Wmt_PartsListModeEnum[] tbl = new[] {
      Wmt_PartsListModeEnum.S,
      Wmt_PartsListModeEnum.MPOS,
      Wmt_PartsListModeEnum.L,
      Wmt_PartsListModeEnum.G,
      Wmt_PartsListModeEnum.F
    };
    Mode = tbl[(int)size];
    mHeader.SetMode(Mode);
    for (int i = 0; i < mItem.Count; ++i)
      mItem[i].SetParam(Mode, i, mParts[i]);
  }

  //----------------------------------------------------------------------------
  /*! @name  リストアイテム選択
  */
  //----------------------------------------------------------------------------
  public void OnDeselect()
  {
    // Clears the highlight on every row and empties the selection list.
    for (int i = 0; i < mItem.Count; ++i)
      mItem[i].Selected = false;
    mSelectItem.Clear();
  }

  public void OnItemSelect(Wmt_PartsListItem item)
  {
    // Exactly one row ends up selected; the preview is told the selected state of every part so
    // only this one is marked.
    for (int i = 0; i < mItem.Count; ++i)
    {
      mItem[i].Selected = (mItem[i] == item);
      Wmt_Preview.inst.OnPartsSelect(i, mItem[i] == item);
    }
    mSelectItem.Clear();
    mSelectItem.Add(item);
    // Markers are refreshed only after every per-part flag has been set above.
    Wmt_Preview.inst.RefreshMarkerActive();
    Wmt_Preview.inst.SetPartsSelecting(true);
  }
  /// <summary>
  /// Index overload; index must be a valid row position.
  /// </summary>
  public void OnItemSelect(int index)
  {
    OnItemSelect(mItem[index]);
  }
  /// <summary>
  /// Rebuilds mSelectItem in ascending row order whatever the order of indices; duplicates or
  /// values outside the row range add nothing. This overload changes only the rows and the list,
  /// not the preview.
  /// </summary>
  public void OnItemSelect(List<int> indices)
  {
    mSelectItem.Clear();
    for (int i = 0; i < mItem.Count; ++i)
    {
      mItem[i].Selected = indices.Contains(i);
      if (mItem[i].Selected)
        mSelectItem.Add(mItem[i]);
    }
  }

  //----------------------------------------------------------------------------
  /*! @name  項目操作
  */
  //----------------------------------------------------------------------------
  public void OnMXClick(int diff)
  {
    // Shifts the M-size x position of every part up to the last used slot. Like every edit handler
    // below, it snapshots mParts twice: _parts[1] stays the pre-edit state for undo and is the
    // base redo adds to, while _parts[0] is the working list redo writes and stores. Because redo
    // always starts from _parts[1], running it again after an undo gives the same result rather
    // than adding diff twice.
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    // Counted up to the last slot that is not Unknown, so blank gaps before it are shifted too.
    int _numParts = GetNumParts(mParts);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        // Each run first rebuilds mParts from the stored form, then lays the change over it.
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          float value = _parts[1][i].pos[1].x + diff;
          // The clamped value goes into mParts for the row display and into _parts[0], which Apply
          // stores. Example: x of 250 with diff 10 gives 260, stored as 255 for size M.
          mParts[i].pos[1].x = _parts[0][i].pos[1].x = CheckPosLimit(value, FormSizeEnum.M);
          // Each call stores the whole _parts[0] list, so the last call in the loop holds every
          // change.
          Apply(i, mFormIndex, _parts[0]);
        }
        // The preview is rebuilt with the animation data, animation index and display index
        // captured before the command was built, so redo and undo show the same frame.
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          // Undo restores only this x value on the row and stores the whole pre-edit snapshot.
          mParts[i].pos[1].x = _parts[1][i].pos[1].x;
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Single-row form of the x shift; GetItemIndex turns a row not in the list into slot 0.
  /// </summary>
  public void OnMXClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[1].x + diff;
        mParts[_idx].pos[1].x = _parts[0][_idx].pos[1].x = CheckPosLimit(value, FormSizeEnum.M);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[1].x = _parts[1][_idx].pos[1].x;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Y counterpart of the all-parts shift, with the same M-size clamp of plus or minus 255.
  /// </summary>
  public void OnMYClick(int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _numParts = GetNumParts(mParts);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          float value = _parts[1][i].pos[1].y + diff;
          mParts[i].pos[1].y = _parts[0][i].pos[1].y = CheckPosLimit(value, FormSizeEnum.M);
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          mParts[i].pos[1].y = _parts[1][i].pos[1].y;
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Single-row y shift on the M-size position.
  /// </summary>
  public void OnMYClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[1].y + diff;
        mParts[_idx].pos[1].y = _parts[0][_idx].pos[1].y = CheckPosLimit(value, FormSizeEnum.M);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[1].y = _parts[1][_idx].pos[1].y;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  public void OnMLClick(Wmt_PartsListItem item, int diff)
  {
  }
  /// <summary>
  /// Edits pos[2], the entry OnPartsMove uses in modes that map to size L, clamped to plus or minus
  /// 15. Example: x of 14 with diff 3 gives 17, stored as 15.
  /// </summary>
  public void OnLXClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[2].x + diff;
        mParts[_idx].pos[2].x = _parts[0][_idx].pos[2].x = CheckPosLimit(value, FormSizeEnum.L);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[2].x = _parts[1][_idx].pos[2].x;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Y counterpart on pos[2] with the same plus or minus 15 clamp.
  /// </summary>
  public void OnLYClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[2].y + diff;
        mParts[_idx].pos[2].y = _parts[0][_idx].pos[2].y = CheckPosLimit(value, FormSizeEnum.L);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[2].y = _parts[1][_idx].pos[2].y;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  public void OnLLClick(Wmt_PartsListItem item, int diff)
  {
  }
  /// <summary>
  /// Edits pos[3] for size G, clamped to plus or minus 15.
  /// </summary>
  public void OnGXClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[3].x + diff;
        mParts[_idx].pos[3].x = _parts[0][_idx].pos[3].x = CheckPosLimit(value, FormSizeEnum.G);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[3].x = _parts[1][_idx].pos[3].x;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Y counterpart on pos[3] for size G.
  /// </summary>
  public void OnGYClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[3].y + diff;
        mParts[_idx].pos[3].y = _parts[0][_idx].pos[3].y = CheckPosLimit(value, FormSizeEnum.G);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[3].y = _parts[1][_idx].pos[3].y;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Steps all five scale entries of the row by diff times 0.025, each snapped and clamped by
  /// CheckScaleGVLimit. Example: 1.15 with diff 1 gives 1.175; one more step gives 1.2, which
  /// clamps back to 1.175.
  /// </summary>
  public void OnGLClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < 5; ++i)
        {
          float value = _parts[1][_idx].scale[i] + diff * 0.025f;
          mParts[_idx].scale[i] = _parts[0][_idx].scale[i] = CheckScaleGVLimit(value);
        }
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < 5; ++i)
        {
          mParts[_idx].scale[i] = _parts[1][_idx].scale[i];
        }
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Edits pos[4] for size Female, clamped to plus or minus 15.
  /// </summary>
  public void OnFXClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[4].x + diff;
        mParts[_idx].pos[4].x = _parts[0][_idx].pos[4].x = CheckPosLimit(value, FormSizeEnum.Female);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[4].x = _parts[1][_idx].pos[4].x;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Y counterpart on pos[4] for size Female.
  /// </summary>
  public void OnFYClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[4].y + diff;
        mParts[_idx].pos[4].y = _parts[0][_idx].pos[4].y = CheckPosLimit(value, FormSizeEnum.Female);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[4].y = _parts[1][_idx].pos[4].y;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  public void OnFLClick(Wmt_PartsListItem item, int diff)
  {
  }
  /// <summary>
  /// Edits pos[0] for size S, clamped to plus or minus 15.
  /// </summary>
  public void OnSXClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[0].x + diff;
        mParts[_idx].pos[0].x = _parts[0][_idx].pos[0].x = CheckPosLimit(value, FormSizeEnum.S);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[0].x = _parts[1][_idx].pos[0].x;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Y counterpart on pos[0] for size S.
  /// </summary>
  public void OnSYClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float value = _parts[1][_idx].pos[0].y + diff;
        mParts[_idx].pos[0].y = _parts[0][_idx].pos[0].y = CheckPosLimit(value, FormSizeEnum.S);
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pos[0].y = _parts[1][_idx].pos[0].y;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  public void OnSLClick(Wmt_PartsListItem item, int diff)
  {
  }
  /// <summary>
  /// Steps the part kind through the enum's integer values: a result above 9 becomes Unknown and
  /// one below -1 becomes Num. Stepping a row to Unknown makes GetNumParts stop counting it if it
  /// is the last used slot.
  /// </summary>
  public void OnBuiClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        PartsTexEnum _type = (PartsTexEnum)((int)_parts[1][_idx].texKind + diff);
        if ((int)_type > 9)
          _type = PartsTexEnum.Unknown;
        if ((int)_type < -1)
          _type = PartsTexEnum.Num;
        mParts[_idx].texKind = _parts[0][_idx].texKind = _type;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].texKind = _parts[1][_idx].texKind;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Steps the cell index with wrap between 0 and 99. Example: 99 plus 1 gives 0, and 0 minus 1
  /// gives 99.
  /// </summary>
  public void OnBNumClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        int cell_idx = _parts[1][_idx].cellIdx + diff;
        if (cell_idx > 99) { cell_idx = 0; }
        if (cell_idx < 0) { cell_idx = 99; }
        mParts[_idx].cellIdx = _parts[0][_idx].cellIdx = cell_idx;
        // A slot that is still Unknown becomes Face, the first part kind, when a cell is chosen, so GetNumParts counts
        // it and the slot is stored.
        if (_parts[1][_idx].texKind == PartsTexEnum.Unknown)
          mParts[_idx].texKind = _parts[0][_idx].texKind = PartsTexEnum.Face;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].cellIdx = _parts[1][_idx].cellIdx;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// XOR toggles the horizontal flip bit and keeps all other bits; the masked vertical term adds
  /// nothing new, so the vertical flip stays as it was.
  /// </summary>
  public void OnHClick(Wmt_PartsListItem item)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        FormPartsData.FormPartsFlags flag_h = _parts[1][_idx].flags ^ FormPartsData.FormPartsFlags.Flip_H; // 横反転
        FormPartsData.FormPartsFlags flag_v = _parts[1][_idx].flags & FormPartsData.FormPartsFlags.Flip_V; // 縦反転
        mParts[_idx].flags = _parts[0][_idx].flags = flag_h | flag_v;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].flags = _parts[1][_idx].flags;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Mirror of OnHClick: XOR toggles the vertical flip bit while the horizontal bit and other bits
  /// are kept.
  /// </summary>
  public void OnVClick(Wmt_PartsListItem item)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        FormPartsData.FormPartsFlags flag_h = _parts[1][_idx].flags & FormPartsData.FormPartsFlags.Flip_H; // 横反転
        FormPartsData.FormPartsFlags flag_v = _parts[1][_idx].flags ^ FormPartsData.FormPartsFlags.Flip_V; // 縦反転
        mParts[_idx].flags = _parts[0][_idx].flags = flag_h | flag_v;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].flags = _parts[1][_idx].flags;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Rotates the row by diff degrees and folds the result back into 0 to 359. Example: 358 plus 2
  /// is 360, which becomes 0; 1 minus 2 is -1, which becomes 359.
  /// </summary>
  public void OnROLClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        float _ang = _parts[1][_idx].ang + diff;
        if (_ang > 359f) { _ang -= 360f; }
        if (_ang < 0f) { _ang = 360f + _ang; }
        mParts[_idx].ang = _parts[0][_idx].ang = _ang;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].ang = _parts[1][_idx].ang;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Steps priority for every part up to the last used slot, wrapping within 0 to 3. Example: 3
  /// plus 1 gives 0.
  /// </summary>
  public void OnPClick(int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _numParts = GetNumParts(mParts);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          int _pri = _parts[1][i].pri + diff;
          if (_pri > 3) { _pri = 0; }
          if (_pri < 0) { _pri = 3; }
          mParts[i].pri = _parts[0][i].pri = _pri;
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          mParts[i].pri = _parts[1][i].pri;
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Single-row priority step with the same 0 to 3 wrap.
  /// </summary>
  public void OnPClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        int _pri = _parts[1][_idx].pri + diff;
        if (_pri > 3) { _pri = 0; }
        if (_pri < 0) { _pri = 3; }
        mParts[_idx].pri = _parts[0][_idx].pri = _pri;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].pri = _parts[1][_idx].pri;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Steps brightness for every part up to the last used slot, wrapping within 0 to 3. Example: 0
  /// minus 1 gives 3.
  /// </summary>
  public void OnBClick(int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _numParts = GetNumParts(mParts);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          int _bright = _parts[1][i].brightness + diff;
          if (_bright > 3) { _bright = 0; }
          if (_bright < 0) { _bright = 3; }
          mParts[i].brightness = _parts[0][i].brightness = _bright;
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _numParts; ++i)
        {
          mParts[i].brightness = _parts[1][i].brightness;
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Single-row brightness step with the same 0 to 3 wrap.
  /// </summary>
  public void OnBClick(Wmt_PartsListItem item, int diff)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    int _idx = GetItemIndex(item);
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        int _bright = _parts[1][_idx].brightness + diff;
        if (_bright > 3) { _bright = 0; }
        if (_bright < 0) { _bright = 3; }
        mParts[_idx].brightness = _parts[0][_idx].brightness = _bright;
        Apply(_idx, mFormIndex, _parts[0]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        mParts[_idx].brightness = _parts[1][_idx].brightness;
        Apply(_idx, mFormIndex, _parts[1]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }

  //----------------------------------------------------------------------------
  /*! @name  マウスでのパーツ移動
  */
  //----------------------------------------------------------------------------
  //
  public void OnPartsMoveStart(int index)
  {
    // Must run before OnPartsMove, OnPartsMoveCancel or OnPartsMoveDecide for the same row, since
    // all three read this saved state.
    CopyToolFormPartsData(mParts[index], mPartsBackup[index]);
  }
  /// <summary>
  /// Live drag step. delta is the total offset since the drag began, not a per-frame step, so
  /// positions do not drift. The entry edited is the position for the size that Mode maps to
  /// through size_tbl. The change is stored at once through Apply(index) but no command is
  /// recorded; OnPartsMoveDecide records the undoable step.
  /// </summary>
  public void OnPartsMove(int index, Vector2 delta)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    FormSizeEnum size = size_tbl[(int)Mode];
    // Example in a mode mapped to size S: start x of 10 with delta x of 8 gives 18, clamped to 15.
    Vector2 position = mPartsBackup[index].pos[(int)size] + delta;
    position.x = CheckPosLimit(position.x, size);
    position.y = CheckPosLimit(position.y, size);
    mParts[index].pos[(int)size] = position;
    Apply(index);
    Wmt_Preview.inst.RefreshForm(bank);
  }
  public void OnPartsMoveCancel(int index)
  {
    // Copies the saved start state back over the row and stores it, undoing the live moves without
    // any command.
    CopyToolFormPartsData(mPartsBackup[index], mParts[index]);
    Apply(index);
    int bank = Wmt_AnimBankSetting.context.bank.number;
    Wmt_Preview.inst.RefreshForm(bank);
  }
  public void OnPartsMoveDecide(int index, Vector2 delta)
  {
    int _bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    // A copy of the current list with the dragged row put back to its start state, so undo stores
    // the form as it was before the drag.
    List<FormPartsData> _parts = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts);
    CopyToolFormPartsData(mPartsBackup[index], _parts[index]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        // Redo recomputes from mPartsBackup and delta at run time and, unlike undo, does not
        // reload the form first.
        FormSizeEnum size = size_tbl[(int)Mode];
        Vector2 position = mPartsBackup[index].pos[(int)size] + delta;
        position.x = CheckPosLimit(position.x, size);
        position.y = CheckPosLimit(position.y, size);
        mParts[index].pos[(int)size] = position;
        Apply(index);
        Wmt_Preview.inst.RefreshForm(_bank);
      },
      () => {
        // Undo reloads the form and then restores the position held at the start of the drag.
        SetForm(mFormIndex);
        FormSizeEnum size = size_tbl[(int)Mode];
        // Undo takes the pre-drag position from the copy and clamps it again before storing.
        Vector2 position = _parts[index].pos[(int)size];
        position.x = CheckPosLimit(position.x, size);
        position.y = CheckPosLimit(position.y, size);
        mParts[index].pos[(int)size] = position;
        Apply(index, mFormIndex, _parts);
        Wmt_Preview.inst.RefreshForm(_bank);
      }
    ));
  }

  //----------------------------------------------------------------------------
  /*! @name  コンテキストメニュー
  */
  //----------------------------------------------------------------------------
  public void OnContextMenuActive(bool isActive)
  {
    // Opening places the menu at the mouse in the parent panel's local space, offset by half its
    // width right and half its height down. Paste and insert are enabled only when the clipboard
    // holds entries; closing just hides the menu and the blocker.
    if (isActive)
    {
      RectTransform menu = (RectTransform)mMenu.transform;
      RectTransform panel = transform.parent.GetComponent<RectTransform>();
      Vector2 position = Vector2.zero;
      RectTransformUtility.ScreenPointToLocalPointInRectangle(panel, Input.mousePosition, Camera.main, out position);
      position += new Vector2(menu.sizeDelta.x / 2, -menu.sizeDelta.y / 2);
      menu.localPosition = position;
      //
      mMenu.SetButtonActive(
        true,
        true,
        context.Copy.Count > 0,
        context.Copy.Count > 0,
        true
      );
    }
    mMenu.gameObject.SetActive(isActive);
    mBlocker.SetActive(isActive);
  }
  /// <summary>
  /// Copies the selected rows into a new clipboard list in selection order, each as a new object so
  /// later edits to the rows leave the clipboard alone. An empty selection leaves the old clipboard
  /// in place; no command is recorded.
  /// </summary>
  void OnCopy()
  {
    OnContextMenuActive(false);
    if (mSelectItem.Count == 0) { return; }
    List<FormPartsData> copy = new List<FormPartsData>();
    for (int i = 0; i < mSelectItem.Count; ++i)
    {
      FormPartsData tips = NewToolFormPartsData();
      CopyToolFormPartsData(GetParts(mSelectItem[i]), tips);
      copy.Add(tips);
    }
    context.Copy = copy;
  }
  /// <summary>
  /// Fills the clipboard as OnCopy does, then records a command that blanks the selected rows and
  /// closes the gaps.
  /// </summary>
  void OnCut()
  {
    OnContextMenuActive(false);
    if (mSelectItem.Count == 0) { return; }
    List<FormPartsData> copy = new List<FormPartsData>();
    for (int i = 0; i < mSelectItem.Count; ++i)
    {
      FormPartsData tips = NewToolFormPartsData();
      CopyToolFormPartsData(GetParts(mSelectItem[i]), tips);
      copy.Add(tips);
    }
    context.Copy = copy;
    int start_idx = GetSelectStartIndex();
    if (start_idx < 0) { return; }
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    // The selection is copied now because redo runs later, after mSelectItem may have changed.
    List<Wmt_PartsListItem> _selectItem = new List<Wmt_PartsListItem>(mSelectItem.ToArray());
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        // Each cut slot gets a fresh Unknown entry in both mParts and _parts[0].
        for (int i = 0; i < _selectItem.Count; ++i)
        {
          int delIdx = GetItemIndex(_selectItem[i]);
          mParts[delIdx] = NewToolFormPartsData();
          _parts[0][delIdx] = NewToolFormPartsData();
        }
        // Closes gaps so used parts stay packed toward the first row. When slot i is Unknown and a
        // used slot still follows, every later entry moves up one and a blank goes in at the end.
        // i is then checked again, since the entry moved in may be blank too. Example: A, B, C, D,
        // blank with B and C cut becomes A, D, then blanks.
        for (int i = 0; i < mParts.Count; ++i)
        {
          bool good = false;
          for (int j = i; j < mParts.Count - 1; ++j)
          {
            if (mParts[j].texKind != PartsTexEnum.Unknown)
            {
              good = true;
              break;
            }
          }
          if (good && mParts[i].texKind == PartsTexEnum.Unknown)
          {
            for (int j = i; j < mParts.Count - 1; ++j)
            {
              CopyToolFormPartsData(mParts[j + 1], mParts[j]);
              CopyToolFormPartsData(_parts[0][j + 1], _parts[0][j]);
              mParts[j + 1] = NewToolFormPartsData();
              _parts[0][j + 1] = NewToolFormPartsData();
            }
            i--;
          }
        }
        // Highlights are cleared because the cut rows now hold other data.
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].Selected = false;
        mSelectItem.Clear();
        // Rows before the first cut row are unchanged, so storing starts from it.
        for (int i = start_idx; i < mItem.Count; ++i)
        {
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        // Undo copies every row back from the pre-cut snapshot and stores it; the clipboard keeps
        // the cut entries.
        SetForm(mFormIndex);
        for (int i = 0; i < mItem.Count; ++i)
        {
          CopyToolFormPartsData(_parts[1][i], mParts[i]);
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Overwrites rows starting at the lowest selected row with the clipboard entries in order, then
  /// selects the rows that received them. The selection's size does not limit the paste. Example:
  /// three entries pasted with only row 5 selected fill rows 5, 6 and 7.
  /// </summary>
  void OnPaste()
  {
    OnContextMenuActive(false);
    if (mSelectItem.Count == 0) { return; }
    int start_idx = GetSelectStartIndex();
    if (start_idx < 0) { return; }
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    // A new list taken now, so a later copy does not change what redo pastes; its entries are the
    // clipboard's own objects and are only read.
    List<FormPartsData> _copy = new List<FormPartsData>(context.Copy.ToArray());
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _copy.Count; ++i)
        {
          // Writing stops before slot index 20; any later clipboard entries are dropped.
          if (start_idx + i >= 20)
            break;
          FormPartsData tips = _copy[i];
          CopyToolFormPartsData(tips, mParts[start_idx + i]);
          CopyToolFormPartsData(tips, _parts[0][start_idx + i]);
          Apply(start_idx + i, mFormIndex, _parts[0]);
        }
        mSelectItem.Clear();
        for (int i = 0; i < mItem.Count; ++i)
        {
          // Rows in the pasted range become the new selection in ascending order.
          if (i >= start_idx && i < start_idx + _copy.Count)
          {
            mItem[i].Selected = true;
            mSelectItem.Add(mItem[i]);
          }
          else
          {
            mItem[i].Selected = false;
          }
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < mItem.Count; ++i)
        {
          CopyToolFormPartsData(_parts[1][i], mParts[i]);
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Opens a gap the size of the clipboard at the selected row by moving that row and all after it
  /// down, then fills the gap from the clipboard and selects the inserted rows. Example: with two
  /// entries and row 3 selected, old row 3 moves to 5, old row 4 to 6 and so on, and rows 3 and 4
  /// get the entries. Rows pushed to index 20 or beyond are dropped.
  /// </summary>
  void OnInsert()
  {
    OnContextMenuActive(false);
    if (mSelectItem.Count == 0) { return; }
    // Takes the first entry of mSelectItem, not the lowest selected index as paste and delete do.
    int insert_idx = GetItemIndex(mSelectItem[0]);
    int num_copy = context.Copy.Count;
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    List<FormPartsData> _copy = new List<FormPartsData>(context.Copy.ToArray());
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        // Moves from the last row upward so each row is copied out before the row above overwrites
        // it.
        for (int i = mItem.Count - 1; i >= insert_idx; --i)
        {
          int _idx = i + num_copy;
          if (_idx >= 20) { continue; }
          CopyToolFormPartsData(mParts[i], mParts[_idx]);
          CopyToolFormPartsData(_parts[0][i], _parts[0][_idx]);
        }
        for (int i = 0; i < num_copy; ++i)
        {
          // Clipboard entries that would land past the last row are not inserted.
          if (insert_idx + i >= mItem.Count) { break; }
          CopyToolFormPartsData(_copy[i], mParts[insert_idx + i]);
          CopyToolFormPartsData(_copy[i], _parts[0][insert_idx + i]);
        }
        mSelectItem.Clear();
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].Selected = false;
        for (int i = 0; i < num_copy; ++i)
        {
          if (insert_idx + i >= mItem.Count) { break; }
          mItem[insert_idx + i].Selected = true;
          mSelectItem.Add(mItem[insert_idx + i]);
        }
        // Rows before the insert point are unchanged, so storing starts there.
        for (int i = insert_idx; i < mItem.Count; ++i)
        {
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < mItem.Count; ++i)
        {
          CopyToolFormPartsData(_parts[1][i], mParts[i]);
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Same blanking and gap closing as OnCut, but the clipboard is left as it was.
  /// </summary>
  void OnDelete()
  {
    OnContextMenuActive(false);
    if (mSelectItem.Count == 0) { return; }
    int start_idx = GetSelectStartIndex();
    if (start_idx < 0) { return; }
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    List<Wmt_PartsListItem> _selectItem = new List<Wmt_PartsListItem>(mSelectItem.ToArray());
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < _selectItem.Count; ++i)
        {
          int delIdx = GetItemIndex(_selectItem[i]);
          mParts[delIdx] = NewToolFormPartsData();
          _parts[0][delIdx] = NewToolFormPartsData();
        }
        for (int i = 0; i < mParts.Count; ++i)
        {
          bool good = false;
          for (int j = i; j < mParts.Count - 1; ++j)
          {
            if (mParts[j].texKind != PartsTexEnum.Unknown)
            {
              good = true;
              break;
            }
          }
          if (good && mParts[i].texKind == PartsTexEnum.Unknown)
          {
            for (int j = i; j < mParts.Count - 1; ++j)
            {
              CopyToolFormPartsData(mParts[j + 1], mParts[j]);
              CopyToolFormPartsData(_parts[0][j + 1], _parts[0][j]);
              mParts[j + 1] = NewToolFormPartsData();
              _parts[0][j + 1] = NewToolFormPartsData();
            }
            i--;
          }
        }
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].Selected = false;
        mSelectItem.Clear();
        for (int i = start_idx; i < mItem.Count; ++i)
        {
          Apply(i, mFormIndex, _parts[0]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        SetForm(mFormIndex);
        for (int i = 0; i < mItem.Count; ++i)
        {
          CopyToolFormPartsData(_parts[1][i], mParts[i]);
          Apply(i, mFormIndex, _parts[1]);
        }
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Moves every selected row one step by swapping its data with a neighbour: diff above 0 moves
  /// toward higher indices, otherwise toward lower. The selection then follows the moved data.
  /// Example: rows 2 and 3 moved down: 3 swaps with 4, then 2 with 3, leaving the moved data in
  /// rows 3 and 4, which become selected.
  /// </summary>
  void OnPartsOrderChange(int diff)
  {
    if (mSelectItem.Count == 0) { return; }
    int bank = Wmt_AnimBankSetting.context.bank.number;
    if (mFormIndex == -1) { return; }
    WrestlerAnmData _ad = Wmt_Preview.inst.mForm[bank].anmData;
    int _anim_idx = Wmt_Preview.inst.GetFormAnimIdx(bank);
    int fidx = Wmt_Preview.inst.GetFormDispInfoIndex(bank);
    List<Wmt_PartsListItem> _selectItem = new List<Wmt_PartsListItem>(mSelectItem.ToArray());
    List<FormPartsData>[] _parts = new List<FormPartsData>[2];
    _parts[0] = new List<FormPartsData>();
    _parts[1] = new List<FormPartsData>();
    CopyToolFormPartsDataList(mParts, _parts[0]);
    CopyToolFormPartsDataList(mParts, _parts[1]);
    Wmt_CommandManager.inst.Do(new Wmt_Command(
      () => {
        SetForm(mFormIndex);
        mSelectItem.Clear();
        for (int i = 0; i < _selectItem.Count; ++i)
          mSelectItem.Add(_selectItem[i]);
        if (diff > 0)
        {
          // Walked from the last selection entry so that, with an ascending selection, each row
          // swaps with a neighbour that has already moved out of the way.
          for (int i = mSelectItem.Count - 1; i >= 0; --i)
          {
            int _idx = GetItemIndex(mSelectItem[i]);
            // If a row would move past the end, the whole redo returns here, after the reload but
            // before anything is stored; with an ascending selection this is hit before any swap.
            if (_idx + 1 >= mItem.Count) { return; }
            FormPartsData tmp = NewToolFormPartsData();
            CopyToolFormPartsData(mParts[_idx + 1], tmp);
            CopyToolFormPartsData(mParts[_idx], mParts[_idx + 1]);
            CopyToolFormPartsData(tmp, mParts[_idx]);
            // The same swap is made in _parts[0] so the stored list matches mParts.
            CopyToolFormPartsData(_parts[0][_idx + 1], tmp);
            CopyToolFormPartsData(_parts[0][_idx], _parts[0][_idx + 1]);
            CopyToolFormPartsData(tmp, _parts[0][_idx]);
          }
          // Each selection entry is moved to the row that now holds its data.
          for (int i = 0; i < mSelectItem.Count; ++i)
          {
            int _idx = GetItemIndex(mSelectItem[i]);
            mSelectItem[i] = mItem[_idx + 1];
          }
        }
        else
        {
          for (int i = 0; i < mSelectItem.Count; ++i)
          {
            int _idx = GetItemIndex(mSelectItem[i]);
            // Moving up, the walk runs from the first entry, and a row already at index 0 ends the
            // redo here before anything is stored.
            if (_idx - 1 < 0) { return; }
            FormPartsData tmp = NewToolFormPartsData();
            CopyToolFormPartsData(mParts[_idx - 1], tmp);
            CopyToolFormPartsData(mParts[_idx], mParts[_idx - 1]);
            CopyToolFormPartsData(tmp, mParts[_idx]);
            CopyToolFormPartsData(_parts[0][_idx - 1], tmp);
            CopyToolFormPartsData(_parts[0][_idx], _parts[0][_idx - 1]);
            CopyToolFormPartsData(tmp, _parts[0][_idx]);
          }
          for (int i = 0; i < mSelectItem.Count; ++i)
          {
            int _idx = GetItemIndex(mSelectItem[i]);
            mSelectItem[i] = mItem[_idx - 1];
          }
        }
        // Every row is stored and redrawn, since swaps can touch any row in the selection's range.
        for (int i = 0; i < mItem.Count; ++i)
        {
          Apply(i, mFormIndex, _parts[0]);
        }
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].Selected = mSelectItem.Contains(mItem[i]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      },
      () => {
        // Undo restores both the row data and the original selection.
        SetForm(mFormIndex);
        for (int i = 0; i < mItem.Count; ++i)
        {
          CopyToolFormPartsData(_parts[1][i], mParts[i]);
          Apply(i, mFormIndex, _parts[1]);
        }
        mSelectItem.Clear();
        for (int i = 0; i < _selectItem.Count; ++i)
        {
          mSelectItem.Add(_selectItem[i]);
        }
        for (int i = 0; i < mItem.Count; ++i)
          mItem[i].Selected = mSelectItem.Contains(mItem[i]);
        Wmt_Preview.inst.SetForm(bank, _ad, _anim_idx, fidx);
      }
    ));
  }
  /// <summary>
  /// Records a separate rotate command for each selected row, so undoing a multi-row rotate takes
  /// one undo per row.
  /// </summary>
  void OnPartsRotate(int diff)
  {
    if (mSelectItem.Count == 0) { return; }
    for (int i = 0; i < mSelectItem.Count; ++i)
      OnROLClick(mSelectItem[i], diff);
  }

  //----------------------------------------------------------------------------
  /*! @name  リスト項目のドラッグ
  */
  //----------------------------------------------------------------------------
  public void OnItemBeginDrag(Wmt_PartsListItem item)
  {
    Drag = true;
  }
  /// <summary>
  /// Rebuilds a range selection from the anchor, mSelectItem[0], to the row under the pointer.
  /// Dragging down keeps the list ascending from the anchor, and dragging up keeps it descending.
  /// Example: anchor 2 and pointer at 5 gives 2, 3, 4, 5; moving back to 4 drops 5; moving on to 0
  /// first cuts back to 2, then gives 2, 1, 0. The selection must not be empty.
  /// </summary>
  public void OnItemDrag(Wmt_PartsListItem item)
  {
    int s = GetItemIndex(mSelectItem[0]);
    int e = GetItemIndex(item);
    if (s < e)
    {
      // The drag crossed from above the anchor to below it, so the old range is cut back to the
      // anchor first.
      if (mDragDir == DragDir.Up)
      {
        for (int i = 1; i < mSelectItem.Count; ++i)
        {
          mSelectItem[i].Selected = false;
        }
        mSelectItem.RemoveRange(1, mSelectItem.Count - 1);
      }
      for (int i = s; i <= e; ++i)
      {
        if (!mSelectItem.Contains(mItem[i]))
        {
          mItem[i].Selected = true;
          mSelectItem.Add(mItem[i]);
        }
      }
      // Keeps only the first e - s + 1 entries, the anchor-to-pointer range, and unhighlights the
      // rest.
      for (int i = (e - s + 1); i < mSelectItem.Count; ++i)
      {
        mSelectItem[i].Selected = false;
      }
      mSelectItem.RemoveRange((e - s + 1), mSelectItem.Count - (e - s + 1));
      mDragDir = DragDir.Down;
    }
    else if (s > e)
    {
      if (mDragDir == DragDir.Down)
      {
        for (int i = 1; i < mSelectItem.Count; ++i)
        {
          mSelectItem[i].Selected = false;
        }
        mSelectItem.RemoveRange(1, mSelectItem.Count - 1);
      }
      for (int i = s; i >= e; --i)
      {
        if (!mSelectItem.Contains(mItem[i]))
        {
          mItem[i].Selected = true;
          mSelectItem.Add(mItem[i]);
        }
      }
      for (int i = (s - e + 1); i < mSelectItem.Count; ++i)
      {
        mSelectItem[i].Selected = false;
      }
      mSelectItem.RemoveRange((s - e + 1), mSelectItem.Count - (s - e + 1));
      mDragDir = DragDir.Up;
    }
    else if (s == e)
    {
      // Pointer back on the anchor: only the anchor stays selected.
      for (int i = 1; i < mSelectItem.Count; ++i)
      {
        mSelectItem[i].Selected = false;
      }
      mSelectItem.RemoveRange(1, mSelectItem.Count - 1);
      mDragDir = DragDir.None;
    }
    for (int i = 0; i < mItem.Count; ++i)
    {
      // The preview marks exactly the parts now in the selection.
      Wmt_Preview.inst.OnPartsSelect(i, mSelectItem.Contains(mItem[i]));
    }
    Wmt_Preview.inst.RefreshMarkerActive();
  }
  /// <summary>
  /// Puts an upward drag's selection into ascending order, so the first entry becomes the lowest
  /// row for later handlers. The selection must not be empty.
  /// </summary>
  public void OnItemEndDrag()
  {
    Drag = false;
    int start = GetItemIndex(mSelectItem[0]);
    int end = GetItemIndex(mSelectItem[mSelectItem.Count - 1]);
    if (start > end)
    {
      mSelectItem.Reverse();
    }
    mDragDir = DragDir.None;
  }

  //----------------------------------------------------------------------------
  /*! @name  ヘルパ関数
  */
  //----------------------------------------------------------------------------
  float CheckPosLimit(float value, FormSizeEnum size)
  {
    // Clamps one position component by size: M allows -255 to 255; S, L, G and Female allow -15 to
    // 15; any other size passes through. Example: 20 for L gives 15, and -300 for M gives -255.
    switch (size)
    {
    case FormSizeEnum.M:
      {
        if (value < (-255f)) { value = -255f; }
        else if (value > (255f)) { value = 255f; }
      }
      break;
    case FormSizeEnum.S:
    case FormSizeEnum.L:
    case FormSizeEnum.G:
    case FormSizeEnum.Female:
      {
        if (value < (-15f)) { value = -15f; }
        else if (value > (15f)) { value = 15f; }
      }
      break;
    default: break;
    }
    return value;
  }

  float CheckScaleGVLimit(float value)
  {
    // Snaps to the nearest 0.025 step around 1 and clamps to seven steps either way, giving 0.825
    // to 1.175. Example: 1.06 gives 2.4 steps, rounded to 2, so 1.05.
    int s = Mathf.RoundToInt((value - 1f) / 0.025f);
    if (s < -7) { s = -7; }
    else if (s > 7) { s = 7; }
    return 1f + s * 0.025f;
  }

  //----------------------------------------------------------------------------
  /*! @name  data
  */
  //----------------------------------------------------------------------------
  void CopyToolFormPartsDataList(List<FormPartsData> src, List<FormPartsData> dst)
  {
    // Appends copies to dst without clearing it, so callers pass a new empty list; dst then
    // matches src entry for entry.
    for (int i = 0; i < src.Count; ++i)
    {
      FormPartsData tips = NewToolFormPartsData();
      CopyToolFormPartsData(src[i], tips);
      dst.Add(tips);
    }
  }
  /// <summary>
  /// Copies every field; pos and scale are copied element by element into dst's own arrays, which
  /// must be at least as long as src's.
  /// </summary>
  void CopyToolFormPartsData(FormPartsData src, FormPartsData dst)
  {
    dst.texKind = src.texKind;
    dst.cellIdx = src.cellIdx;
    dst.flags = src.flags;
    dst.brightness = src.brightness;
    dst.pri = src.pri;
    dst.ang = src.ang;
    src.pos.CopyTo(dst.pos, 0);
    src.scale.CopyTo(dst.scale, 0);
  }
  /// <summary>
  /// Linear search by reference; a row that is not found gives 0.
  /// </summary>
  int GetItemIndex(Wmt_PartsListItem item)
  {
    int idx = 0;
    for (int i = 0; i < mItem.Count; ++i)
    {
      if (mItem[i] == item)
      {
        idx = i;
        break;
      }
    }
    return idx;
  }
  /// <summary>
  /// Lowest row index among the selection, or -1 when it is empty; the order of mSelectItem does
  /// not matter.
  /// </summary>
  int GetSelectStartIndex()
  {
    int s = -1;
    if (mSelectItem.Count == 0)
      return s;
    s = GetItemIndex(mSelectItem[0]);
    for (int i = 0; i < mSelectItem.Count; ++i)
    {
      int idx = GetItemIndex(mSelectItem[i]);
      if (s > idx)
        s = idx;
    }
    return s;
  }
  /// <summary>
  /// Returns the live entry in mParts, not a copy.
  /// </summary>
  FormPartsData GetParts(Wmt_PartsListItem item)
  {
    int idx = GetItemIndex(item);
    return mParts[idx];
  }
  /// <summary>
  /// Returns one past the last slot that is not Unknown, so blank slots before it are counted.
  /// Example: Face, Unknown, Face, then all Unknown gives 3; an empty or all-Unknown list gives 0.
  /// </summary>
  int GetNumParts(List<FormPartsData> parts)
  {
    int numParts = 0;
    for (int i = parts.Count - 1; i >= 0; --i)
    {
      if (parts[i].texKind != PartsTexEnum.Unknown)
      {
        numParts = i + 1;
        break;
      }
    }
    return numParts;
  }

  /// <summary>
  /// Blank slot: texKind Unknown is what GetNumParts and the gap closing treat as empty.
  /// </summary>
  FormPartsData NewToolFormPartsData()
  {
    return new FormPartsData()
    {
      texKind = PartsTexEnum.Unknown
    };
  }

  /// <summary>
  /// Redraws one row and stores all of mParts as the form the preview reports for the current bank;
  /// the array passed on is built from mParts' own entries.
  /// </summary>
  void Apply(int index)
  {
    int bank = Wmt_AnimBankSetting.context.bank.number;
    int form_idx = Wmt_Preview.inst.GetFormIndex(bank);
    mItem[index].SetParam(Mode, index, mParts[index]);
    FormData _data = new FormData();
    _data.partsNum = GetNumParts(mParts);
    _data.formPartsList = mParts.ToArray();
    mData.SetFormData(form_idx, _data);
  }
  /// <summary>
  /// Stores the given list, not mParts, as form form_idx, and redraws the row only when that is the
  /// loaded form. The row display still reads mParts, so callers must keep mParts and the list in
  /// step.
  /// </summary>
  void Apply(int index, int form_idx, List<FormPartsData> parts)
  {
    if (mFormIndex == form_idx)
      mItem[index].SetParam(Mode, index, mParts[index]);
    FormData _data = new FormData();
    _data.partsNum = GetNumParts(parts);
    _data.formPartsList = parts.ToArray();
    mData.SetFormData(form_idx, _data);
  }

  /// <summary>
  /// Only one keyboard branch acts per frame. Ctrl with C, X or V comes first, and Ctrl+Shift+V
  /// inserts instead of pasting. After that come Delete, the scroll wheel, then the arrow keys.
  /// Scroll up or Up rotates the selected rows by -2 degrees and scroll down or Down by 2; with
  /// Shift, the arrows move the rows instead.
  /// </summary>
  void Update()
  {
    if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
    {
      if (Input.GetKeyDown(KeyCode.C))
        OnCopy();
      else if (Input.GetKeyDown(KeyCode.X))
        OnCut();
      else if (Input.GetKeyDown(KeyCode.V))
      {
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
          OnInsert();
        else
          OnPaste();
      }
    }
    else if (Input.GetKeyDown(KeyCode.Delete))
    {
      OnDelete();
    }
    else if (Input.GetAxis("Mouse ScrollWheel") > 0f)
    {
      // マウス1コマ
      OnPartsRotate(-2);
    }
    else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
    {
      // マウス1コマ
      OnPartsRotate(2);
    }
    else if (Input.GetKeyDown(KeyCode.UpArrow))
    {
      if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        OnPartsOrderChange(-1);
      else
        OnPartsRotate(-2);
    }
    else if (Input.GetKeyDown(KeyCode.DownArrow))
    {
      if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        OnPartsOrderChange(1);
      else
        OnPartsRotate(2);
    }
    //
    if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.XButton))
    {
      // Gamepad checks run every frame whatever the keyboard did, so a key and a button can both
      // act in one frame; copy fires on X release and paste on Y press.
      OnCopy();
    }
    if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
    {
      OnPaste();
    }
  }
}
