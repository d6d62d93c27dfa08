/*
 * Holds one menu-preview wrestler Player created through PlayerMan and parented to this object.
 * Load rebuilds it from appearance data and a costume slot. Display, SetPosition, SetDir, SetLayer
 * and ReqMenuStandAnm adjust it, and each does nothing while no Player exists. Update drives its
 * form, animation and sort order only while it is awake.
 */
using UnityEngine;

public class Menu_OnlineRoom_WrestlerRenderer : MonoBehaviour {
  #region public property
  /// <summary> プレイヤー番号 </summary>
  public int playerIndex { get; set; }
  /// <summary> WrestlerAppearanceData </summary>
  public WrestlerAppearanceData appearanceData { get; private set; }
  /// <summary> costumeSlot </summary>
  public int costumeSlot { get; private set; }
  /// <summary> Playerが表示されているか </summary>
  public bool isDisplay {
    // True only when a Player exists and is not asleep; a loaded but undisplayed wrestler reports
    // false.
    get {
      return m_Player != null && !m_Player.isSleep;
    }
  }
  #endregion

  #region field
  /// <summary> プレイヤー </summary>
  private Player m_Player;
  #endregion

  #region method
  /// <summary>
  /// 生成
  /// </summary>
  public void Create(int index) {
    // Each index keeps only one Player, so an existing one is deleted before a new one is made.
    if (m_Player != null) {
      Delete();
    }
    playerIndex = index;
    m_Player = PlayerMan.GetInst().CreatePlayer(playerIndex, null);
    // Parenting puts the Player under this object, and it stays asleep (hidden and skipped by
    // Update) until Display(true) is called.
    m_Player.gameObject.transform.parent = transform;
    m_Player.SetSleep(true);
  }
  /// <summary>
  /// 削除
  /// </summary>
  public void Delete() {
    // m_Player is cleared only when PlayerMan still exists.
    if (PlayerMan.GetInst() != null) {
      PlayerMan.GetInst().DeletePlayer(playerIndex);
      m_Player = null;
    }
  }
  /// <summary>
  /// 読込
  /// </summary>
  /// <param name="ad"></param>
  /// <param name="costumeSlot">0～3</param>
  public void Load(WrestlerAppearanceData ad, int costumeSlot) {
    appearanceData = ad;
    this.costumeSlot = costumeSlot;

    // Each load creates a fresh Player at the current playerIndex, replacing any earlier one.
    Create(playerIndex);

    m_Player.Init(null, ad.costumeData[costumeSlot], PadPort.Pad1, 0, ad.formSize, ad.stance, false);
    m_Player.FormRen.InitTexture(ad.costumeData[costumeSlot], null);
    m_Player.FormRen.InitSprite(false);
    m_Player.FormRen.SetPartsLayer(null, "FrontRope");
    m_Player.SetInvisibleTimer(1);
    m_Player.SetSleep(true);
  }
  /// <summary>
  /// 座標位置設定
  /// </summary>
  /// <param name="x"></param>
  /// <param name="y"></param>
  /// <param name="z"></param>
  public void SetPosition(float x, float y, float z) {
    if (m_Player == null) {
      return;
    }
    m_Player.PlPos.Set(x, y, z);
  }
  /// <summary>
  /// 向き設定
  /// </summary>
  /// <param name="dir"></param>
  public void SetDir(PlDirEnum dir) {
    if (m_Player == null) {
      return;
    }
    m_Player.PlDir = dir;
  }
  /// <summary>
  /// レイヤー設定
  /// </summary>
  /// <param name="layerMask"></param>
  public void SetLayer(int layerMask) {
    if (m_Player == null) {
      return;
    }
    m_Player.gameObject.layer = layerMask;
    // Only direct children get the layer; deeper descendants keep their own layer.
    foreach (Transform transform in m_Player.gameObject.transform) {
      transform.gameObject.layer = layerMask;
    }
  }
  /// <summary>
  /// レスラーメニュー状態にする
  /// </summary>
  public void ReqMenuStandAnm() {
    if (m_Player == null) {
      return;
    }
    m_Player.animator.ReqMenuStandAnm();
  }
  /// <summary>
  /// 表示制御
  /// </summary>
  /// <param name="isDisplay"></param>
  public void Display(bool isDisplay) {
    if (m_Player == null) {
      return;
    }
    m_Player.SetSleep(!isDisplay);
  }
  #endregion method

  #region MonoBehaviour method
  /// <summary>
  /// 更新
  /// </summary>
  void Update() {
    // A sleeping Player gets no form, animation or sort updates.
    if (m_Player == null || m_Player.isSleep) {
      return;
    }

    // Sort keys are cleared before the form and animation update and sorted after it, so the parts
    // are layered by this frame's pose.
    PriorityManager.inst.ClearSortKeys();

    m_Player.UpdateForm();
    m_Player.animator.UpdateAnimation();

    PriorityManager.inst.SortFormPartsLayer();
    m_Player.FormRen.ApplySortingOrder();
  }
  #endregion MonoBehaviour method
}
