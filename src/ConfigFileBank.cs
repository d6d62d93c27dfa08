/*
 * Holds a serializable set of file banks for the editor, each with a path, a name and skill data,
 * plus a bank number and a switch flag. The constructor builds every bank's nested skill structure
 * up front, so a fresh instance has no null arrays to walk.
 */
using System;

/// <summary>
/// エディットファイル設定情報
/// </summary>
[Serializable]
internal class ConfigFileBank {
  public int          number;                   //ファイルバンク番号
  public bool         swirch;                   //バンク切り替え
  public Bank[]       bank;                     //ファイルバンク
  public SkillAnmEnum fromFpr;

  [Serializable]
  public struct Bank {
    public string     path;                     //パス
    public string     name;                     //名前
    public SkillData  waza;                     //技情報
  };

  public ConfigFileBank() {
    bank = new Bank[Wmt_FileBankDefine.FileBankMax];
    for(int i = 0; i < Wmt_FileBankDefine.FileBankMax; ++i) {
      bank[i].path = string.Empty;
      bank[i].name = string.Empty;
      bank[i].waza = new SkillData();

      // Each bank gets 16 animation entries. Each entry gets one more display-form entry than
      // Wmt_AnimListConst.ListDataMax, and each form gets 20 parts, all newly allocated.
      bank[i].waza.anmData = new WrestlerAnmData[16];
      for(int j = 0; j < 16; ++j) {
        bank[i].waza.anmData[j] = new WrestlerAnmData();
        WrestlerAnmData pData = bank[i].waza.anmData[j];

        pData.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
        for(int ii = 0; ii < Wmt_AnimListConst.ListDataMax + 1; ++ii) {
          pData.formDispList[ii] = new FormDispInfo();
          FormDispInfo info = pData.formDispList[ii];

          info.formPartsList = new FormPartsData[20];
          for(int jj = 0; jj < 20; ++jj) {
            info.formPartsList[jj] = new FormPartsData();
          }
        }
      }
    }
  }
};
