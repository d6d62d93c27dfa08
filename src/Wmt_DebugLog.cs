using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// デバッグログ
/// </summary>
[RequireComponent(typeof(Text))]
  public class Wmt_DebugLog : MonoBehaviour {
  /// <summary>
  /// 行カウンタ
  /// </summary>
  private static int mNumLine = 0;

  /// <summary>
  /// 最大行数
  /// </summary>
  private static int mLineMax = 20;

  /// <summary>
  /// TEXT用
  /// </summary>
  private static Text mText;
  
  /// <summary>
  /// The log Text is held statically so the static Add overloads can reach it; Add relies on Start
  /// having run first.
  /// </summary>
  void Start() {
    mText = GetComponent<Text>();
    mNumLine = 0;
  }

  void Update () {
  }

  /// <summary>
  /// ログを追加する
  /// </summary>
  public static void Add(string log) {
    SetText(log);
  }

  /// <summary>
  /// ログを追加する
  /// </summary>
  public static void Add(Vector3 log) {
    SetText(log.ToString());
  }

  /// <summary>
  /// ログを追加する
  /// </summary>
  public static void Add(int log) {
    SetText(log.ToString());
  }

  /// <summary>
  /// ログを追加する
  /// </summary>
  public static void Add(float log) {
    SetText(log.ToString());
  }

  /// <summary>
  /// ログを追加する
  /// </summary>
  public static void Add(GameObject log) {
    SetText(log.name);
  }
  
  /// <summary>
  /// Textに設定
  /// </summary>
  private static void SetText(string log) {
    // The newline goes only between entries, so the first line has no leading blank line.
    if(mText.text.Length > 0) {
      mText.text += "\n";
    }
    mText.text += ">" + log;

    mNumLine++;

    // Once the counter reaches mLineMax, each further add drops the oldest line, so the number of
    // visible lines stays fixed.
    if(mNumLine >= mLineMax) {
      mText.text = mText.text.Substring(mText.text.IndexOf('\n') +1);
    }
  }
}
