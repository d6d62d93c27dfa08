/*
 * Holds the file-bank state shared through Wmt_FileBankList.Context: the selected bank, a flag
 * marking a pending selection change, per-bank flag arrays, and the single copy buffer used by
 * copy and paste. The constructor preallocates the buffer's whole skill-data tree and sizes the
 * flag arrays by FileBankMax.
 */
using UnityEngine;

public class Wmt_FileBankListContext {

	/// <summary> 選択状態は変更保留中 </summary>
	public bool ChangeSelect;
  public int selectBank;
  public bool[] pskillFlag;   // 得意技ファイル読み込みフラグ
  public bool blocker;        // ファイルバンクのブロッカー
  public bool[] loadCraft;    // ファイルバンクの読み込みフラグ

  // Copy&Paste
  public struct CopyInfo {
    public SkillData waza;
    public int bankNum;
    public string path;
    public string name;
    public bool valid;

    /// <summary>
    /// Builds 16 animations, each with ListDataMax + 1 forms of 20 parts, so the copy routines have
    /// a complete SkillData to write into.
    /// </summary>
    public void Initialize() {
      waza = new SkillData();
      waza.anmData = new WrestlerAnmData[16];
      for (int i = 0; i < 16; i++) {
        waza.anmData[i] = new WrestlerAnmData();
        WrestlerAnmData animation = waza.anmData[i];
        animation.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
        for (int j = 0; j < Wmt_AnimListConst.ListDataMax + 1; j++) {
          animation.formDispList[j] = new FormDispInfo();
          FormDispInfo info = animation.formDispList[j];
          info.formPartsList = new FormPartsData[20];
          for (int k = 0; k < 20; k++) {
            info.formPartsList[k] = new FormPartsData();
          }
        }
      }
      bankNum = 0;
      path = string.Empty;
      name = string.Empty;
      valid = false;
    }
  };

  public Wmt_FileBankListContext() {
    mCopy.Initialize();
    ChangeSelect = false;
    selectBank = 0;
    blocker = false;
    pskillFlag = new bool[Wmt_FileBankDefine.FileBankMax];
    loadCraft = new bool[Wmt_FileBankDefine.FileBankMax];
    for( int i = 0; i < Wmt_FileBankDefine.FileBankMax; i++ ) {
      pskillFlag[i]	= false;
      loadCraft[i]	= false;
    }
  }
	
  /// <summary>
  /// CopyInfo is a struct kept in this field; the properties read and write the field itself, so
  /// their changes persist.
  /// </summary>
  private CopyInfo mCopy;

  public SkillData Copy {
    get { return mCopy.waza; }
  }
  public int CopyBankNum {
    get { return mCopy.bankNum; }
    set { mCopy.bankNum = value; }
  }
  public string CopyPath {
    get { return mCopy.path; }
    set { mCopy.path = value; }
  }
  public string CopyName {
    get { return mCopy.name; }
    set { mCopy.name = value; }
  }
  public bool CopyValid {
    get { return mCopy.valid; }
    set { mCopy.valid = value; }
  }
}
