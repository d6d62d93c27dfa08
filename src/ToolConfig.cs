using System;
using UnityEngine;


/// <summary>
/// ツール設定情報
/// </summary>
[Serializable]
internal class ToolConfig {
  //ウィンドウメニュー
  public Wmt_WindowsMenuContext.MenuInfo  WindowaMenu;      //ウィンドウメニュー
  //ファイルバンク
  public ConfigFileBank                   Filebank;         //ファイルバンクリスト
  //アニメーションリスト
  public int                              Category;         //アニメーションカテゴリ
  /// <summary>
  /// The public fields are what the serializer writes, so renaming one changes the saved data
  /// layout.
  /// </summary>
  public int                              CategoryKind;     //アニメーションカテゴリ種類
  public Wmt_AnimBankContext.BankInfo     AnimBank;         //アニメーションバンク
  public bool                             ConfigWindow;     //エディット設定ウィンドウ
  /// <summary>
  /// Sized when assigned; this class does not allocate it.
  /// </summary>
  public bool[]                           AnimPlaying;      //アニメーション再生
  //エディット設定ウィンドウ
  public Wmt_ConfigWindowContext.Config   Config;           //コンフィグ設定
  public FormSizeEnum                     WrestlerSize;     //レスラーサイズ
  //ステータスウィンドウ
  public bool                             StatusWindow;     //ステータスウィンドウ
  //フォーム
  public Wmt_FormBankContext.BankInfo     FormBank;         //フォームバンク
  public int                              Form_Idx;         //フォームバンクID
}
