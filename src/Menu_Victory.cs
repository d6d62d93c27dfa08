/*
 * Runs a Unity result screen that shows the winning side of a finished match, plays a "victory"
 * telop effect, and for title matches plays a second title-result effect and may ask for a user
 * name, before fading out and loading the next scene. Awake hides the effect objects and Start
 * fills in the winner's name label, control icons, 3D models and header. That data comes either
 * from the current FP_ProgressData booking (when Org_GlobalParam.isPlayOrg is set) or from
 * GlobalParam tournament and league data. Update then steps the Seq state machine once per frame.
 * The EffectPlane_* fields are shared state that EffectPlane_Wakeup seeds and that the two
 * EffectPlane_Update_* methods advance each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/////////////////////////////////////////////////////////////////////////////
//
//  タイトルマッチが存在するならタイトルマッチを含めた結果にリダイレクト
//
/////////////////////////////////////////////////////////////////////////////
public class Menu_Victory : MonoBehaviour
{
  ////////////////
	// メンバ変数 //
  ////////////////
  private Seq seq;

  // 演出シーケンス
  private Ngui_Lib ngui;
  /// <summary>
  /// Second NGUI helper, added to Scene_Manager in Start and initialised with the VS menu
  /// interface; it is used only to swap the telop label's texture in EffectPlane_Wakeup.
  /// </summary>
  private Ngui_Lib ngui_vs;
  /// <summary>
  /// Gate for EffectPlane_Update: it is false after EffectPlane_Init and becomes true on the first
  /// EffectPlane_Wakeup, so nothing animates before the first Update frame.
  /// </summary>
  private bool flg_EffectSeq;
  /// <summary>
  /// Decides whether ChampionPrd hands over to the title-match stage or goes straight to FadeOut;
  /// it is set true by MOR_Set_TitleMatch or by a non-null GlobalParam.TitleMatch_BeltData.
  /// </summary>
  private bool flg_TitleMatch;
  /// <summary>
  /// When true, EffectPlane_Wakeup shows the plain "victory_moji" telop and returns early; Update
  /// clears it just before the second wakeup so that call takes the title-result branch.
  /// </summary>
  private bool flg_Event_Victory;
  /// <summary>
  /// Three background planes: elements 0 and 1 are used by modes 0, 1 and 4, and element 2 by modes
  /// 2 and 3.
  /// </summary>
  private GameObject[] EffectPlane;
  /// <summary>
  /// Element 0 is the pulsing scale of plane 2 (it oscillates between 200 and 300); element 1 is
  /// the growing scale of plane 1, which wraps from above 200 back to 1.
  /// </summary>
  private float[] EffectPlane_Scale;
  private float EffectPlane_Alpha;

  /// <summary>
  /// Telop label that drops in from above and squeezes in horizontally.
  /// </summary>
  private GameObject EffectPlane_Label;
  /// <summary>
  /// Base local position captured once in EffectPlane_Init; every frame the label's y is rebuilt as
  /// this y plus EffectPlane_LabelHeight, so the offset never accumulates.
  /// </summary>
  private Vector3 EffectPlane_Label_Pos;
  /// <summary>
  /// Horizontal flash bar over the telop, driven by the 0–3 stage counter below.
  /// </summary>
  private GameObject EffectPlane_Telop_Flash;
  private float EffectPlane_Telop_Flash_Scale;
  /// <summary>
  /// Stage of the flash bar: 0 waits, 1 shrinks, 2 hides, 3 idles. Only stage 3 lets the background
  /// animation run. EffectPlane_Wakeup does not reset it, so it is only zeroed in EffectPlane_Init.
  /// </summary>
  private int EffectPlane_Telop_Flash_Seq;
  private float EffectPlane_Telop_Flash_Time;

  /// <summary>
  /// Vertical offset of the label above its base position; it starts at 1024 and shrinks by a
  /// factor of 0.74 per frame.
  /// </summary>
  private float EffectPlane_LabelHeight;
  /// <summary>
  /// Horizontal scale of the label; it starts at 20 and shrinks by a factor of 0.8 per frame down
  /// to 1.
  /// </summary>
  private float EffectPlane_LabelScale;

  /// <summary>
  /// Background style picked in EffectPlane_Wakeup: 0 new champion, 1 defended, 2 lost
  /// championship, 3 failed to take over. The checks that test 4 treat it like 0 and 1.
  /// </summary>
  private int EffectPlane_Mode;

  /// <summary>
  /// Particle prefab loaded in EffectPlane_Init and instantiated once when the flash bar finishes
  /// shrinking in modes 0, 1 and 4.
  /// </summary>
  private GameObject EffectPlane_prefab_particle_flash;
  private GameObject EffectPlane_Flash;
  /// <summary>
  /// Alpha phase of the FlashBg plane. It rises by 0.5 per second and wraps from above 0.9 back to
  /// 0.1.
  /// </summary>
  private float EffectPlane_Flash_alpha;
  /// <summary>
  /// Direction of plane 2's pulse: false means shrinking toward 200, true means growing toward 300.
  /// </summary>
  private bool flg_EffectPlane_Mode;

  // ラウンド進行スクリプト
  private WrestlerDraw script_WrestlerDraw;
  /// <summary>
  /// Makes the RESULT_3 sound effect play only once per ChampionPrd stage; it is reset whenever
  /// Delay is reset.
  /// </summary>
  private bool flg_PlaySe;
  /// <summary>
  /// Seconds timer for the current stage. StartVictoryPrd sets it to 0 before it is ever read, so
  /// the initial 2 does not affect timing.
  /// </summary>
  private float Delay = 2f;

  // タイトル
  GameObject Obj_Title;
  GameObject Obj_SubTitle;
  GameObject[] Obj_WrestlerPlate;
  GameObject Obj_ResultProduct;
  GameObject Obj_Victory;

  // 勝敗グループ
  const int WINNER_NOTHING_DRAW = 0;
  const int WINNER_GROUP_RED = 1;
  const int WINNER_GROUP_BLUE = 2;

  // プレイヤー勝敗
  const int WRESTLER_EMPTY = 0;
  const int WRESTLER_WINNER = 1;
  const int WRESTLER_LOSER = 2;
  const int WRESTLER_DRAW = 3;

  // タイトル名ダイアログ
  GameObject prefab_Title_Name;
  /// <summary>
  /// Instance of prefab_Title_Name, placed under UI_Camera, that shows the belt's title name.
  /// </summary>
  GameObject Obj_TitleMatch_Name;
  Dialog_Title_Name script_title_name;

  //ユーザー名入力ダイアログ
  GameObject prefab_InputDialog;
  GameObject Dialog_InputDialog;
  /// <summary>
  /// True from Generate_InputDialog until Update_InputDialog sees the dialog close; while it is
  /// false, Update_InputDialog returns false at once.
  /// </summary>
  bool flg_DialogInput;
  Dialog_InputText script_InputDialog;

  //ページ遷移の休功が重たかったのでコルーチンとして追加
  AsyncOperation asyncEx;
  /// <summary>
  /// Set true by the first pass of LoadNextExclusion once activation is allowed. A later pass that
  /// finds it true takes the fade-in and cleanup branch instead of waiting again.
  /// </summary>
  bool sceneLoadEndFlag = false;
  /// <summary>
  /// Requests a fade-in from LoadNextExclusion's cleanup branch; Update sets it just before
  /// starting the coroutine.
  /// </summary>
  bool fadeInFlag = false;
  
  //入力可能コントローラー
  private PadPort padPort = PadPort.Any;


	////////////////
	// メンバ関数 //
	////////////////

  //--------------------------------------------------------------------------
  // 状態遷移
  //
  //--------------------------------------------------------------------------
  private enum Seq {
    /// <summary>
    /// Value 0 is the default of the uninitialised seq field, so the first Update frame always runs
    /// this step.
    /// </summary>
    StartVictoryPrd = 0,    // フェードイン開始
    /// <summary>
    /// Runs the victory effect for 6 seconds after the fade-in completes.
    /// </summary>
    ChampionPrd,
    /// <summary>
    /// Runs the title-result effect for 6 seconds, then opens the name dialog or fades out.
    /// </summary>
    StartInputName,
    /// <summary>
    /// Keeps the effect running until the name dialog closes.
    /// </summary>
    WaitInputName,
    FadeOut,                // フェードアウト開始
    WaitFadeOut,            // フェードアウト終了待ち
  };


  //--------------------------------------------------------------------------
  // 初期化
  //
  //--------------------------------------------------------------------------
  private void Awake()
  {
    //ストーリーモードの時は暫定で素手で決定できるように変更　ストーリーだけ入場数も違う
    if(GlobalParam.IsStoryMode())
    {
      // The chosen port only reaches the user-name dialog, through SetPadPort in
      // Generate_InputDialog.
      padPort = PadPort.Any;
    }
    else
    {
      padPort = PadPort.All;
    }


    // 描画設定が早すぎてstart前に実行してしまうので
    Application.targetFrameRate = 60;
    // Makes the mouse cursor visible on this screen.
    Cursor.visible = true;

    // 演出準備
    EffectPlane_Init();

    // タイトルマッチ処理開始
    flg_Event_Victory = true;
  }


  //--------------------------------------------------------------------------
  // Start
  //
  //--------------------------------------------------------------------------
  private void Start()
  {
    // サウンド
    Menu_SoundManager.StopBGM();
    // Switches the progress BGM slot to the result track before playing it as a loop; StopBGM runs
    // first so the previous track does not carry over.
    Menu_SoundManager.Change_BGM_Progress(MenuBGM.RESULT, false, false);
    Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);

    // Scene_Manager must exist and carry a WrestlerDraw; both the model setup below and
    // ReleaseWrestler at scene exit use this reference.
    GameObject obj_smanage = GameObject.Find("Scene_Manager");
    script_WrestlerDraw = obj_smanage.GetComponent<WrestlerDraw>();

    ngui = Menu_ResourceManager.Get_Ngui();
    GameObject buf_obj = GameObject.Find("Scene_Manager");
    // A new Ngui_Lib component is added to Scene_Manager each time Start runs. It must be
    // initialised here because the first Update calls EffectPlane_Wakeup, which uses ngui_vs.
    ngui_vs = buf_obj.AddComponent<Ngui_Lib>();
    ngui_vs.init("Interface/Vsmenu/Menu_VsMenu");

    // 選手登録名
    Obj_Victory = GameObject.Find("Plate_Victory");
    // The "Plate_Victory" object is found and then hidden; nothing else in this class shows it
    // again.
    Obj_Victory.SetActive(false);


    // FP play takes the winner from the booked match data; other modes write the champion into
    // GlobalParam's selected-wrestler slots. Either branch creates Obj_Title, which the title
    // branch of EffectPlane_Wakeup dims.
    if (Org_GlobalParam.isPlayOrg)
    {
      Check_Champion_FP();
      MOR_Set_Title();
    }
    else
    {
      Check_Champion();
      Check_TitleMatch();
      Set_Title();
    }
  }


  //--------------------------------------------------------------------------
	// 演出用プレーン初期化
  //
	//--------------------------------------------------------------------------
  private void EffectPlane_Init()
  {
    // Cleared so EffectPlane_Update does nothing until EffectPlane_Wakeup runs.
    flg_EffectSeq = false;

    EffectPlane = new GameObject[3];
    // All of these objects are found by path under ResultProduct and must exist in the scene, or
    // the SetActive calls below fail.
    EffectPlane[0] = GameObject.Find("ResultProduct/Effect_Plane1");
    EffectPlane[1] = GameObject.Find("ResultProduct/Effect_Plane2");
    EffectPlane[2] = GameObject.Find("ResultProduct/Effect_Plane3");

    EffectPlane[0].SetActive( false );
    EffectPlane[1].SetActive( false );
    EffectPlane[2].SetActive( false );


    // Defaults for both scales. The victory stage leaves them as they are, so its background in
    // mode 0 starts growing from scale 2.
    EffectPlane_Scale = new float[2];
    EffectPlane_Scale[ 0 ] = 1f;
    EffectPlane_Scale[ 1 ] = 2f;

    EffectPlane_Label = GameObject.Find("ResultProduct/Telop_Label");
    // The position is stored before the label is hidden so that later drop-in offsets are measured
    // from the layout position.
    EffectPlane_Label_Pos = EffectPlane_Label.transform.localPosition;
    EffectPlane_Label.SetActive( false );

    EffectPlane_Telop_Flash = GameObject.Find("ResultProduct/Telop_Flash");
    EffectPlane_Telop_Flash_Scale = 2f;
    EffectPlane_Telop_Flash_Seq = 0;
    EffectPlane_Telop_Flash_Time = 0f;
    EffectPlane_Telop_Flash.SetActive( false );

    EffectPlane_Flash = GameObject.Find("ResultProduct/FlashBg");
    EffectPlane_Flash.SetActive(false);
    EffectPlane_Flash_alpha = 0f;

    // Loaded once so the flash stage only needs to instantiate it.
    EffectPlane_prefab_particle_flash = (GameObject)Resources.Load("Interface/Effect/prefab_particle_flash");
  }


  //--------------------------------------------------------------------------
	// 演出用プレーン起動
  //
	//--------------------------------------------------------------------------
  private void EffectPlane_Wakeup()
  {
    // Enables per-frame updates. The mode starts at 0, so the victory telop, and any prize kind
    // not matched below, use the mode 0 background.
    flg_EffectSeq = true;
    EffectPlane_Mode = 0;
    string buf_str = "telop";

    if(flg_Event_Victory)
    {
      // Victory stage: all planes are hidden and the label is reset to a 20x width, 1024 units
      // above its base, ready to fall in. Returning here skips the sound effects and the scale
      // setup below.
      ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label,"victory_moji");
      EffectPlane[0].SetActive(false);
      EffectPlane[1].SetActive(false);
      EffectPlane[2].SetActive(false);
      EffectPlane_Label.SetActive(true);
      EffectPlane_LabelHeight = 1024f;
      EffectPlane_LabelScale = 20f;
      Vector3 buf_posize = EffectPlane_Label.transform.localPosition;
      buf_posize.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
      EffectPlane_Label.transform.localPosition = buf_posize;
      return;
    }


    // The texture name is "telop" plus a digit and, for English, "_E". For example, NewChampion in
    // English gives "telop1_E". The digit and the mode differ for the first two cases: NewChampion
    // uses digit 1 with mode 0, and Defended uses digit 0 with mode 1.
    switch (GlobalParam.titleMatchPrdKind)
    {
      case GlobalParam.TitleMatchPrdKind.NewChampion:     // 新チャンピオン
        EffectPlane[0].SetActive( true );
        EffectPlane[1].SetActive( true );
        buf_str += 1;              
        if (SaveData.inst.optionSettings.language == Language.EN ) {
          buf_str += "_E";
        }
        ngui_vs.changeTexture_SizeAdjust( EffectPlane_Label, buf_str );
        EffectPlane_Mode = 0;
        // Dims the header sprite to alpha 0.15 so the title result stands out; Obj_Title must
        // already exist from Set_Title or MOR_Set_Title.
        Ngui_Lib.change_color_alpha(Obj_Title,0.15f);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
        break;

      case GlobalParam.TitleMatchPrdKind.Defended:        // 防衛成功
        EffectPlane[0].SetActive( true );
        EffectPlane[1].SetActive( true );
        buf_str += 0;              
        if (SaveData.inst.optionSettings.language == Language.EN ) {
          buf_str += "_E";
        }
        ngui_vs.changeTexture_SizeAdjust( EffectPlane_Label, buf_str );
        EffectPlane_Mode = 1;
        Ngui_Lib.change_color_alpha(Obj_Title,0.15f);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_1, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
        break;

      case GlobalParam.TitleMatchPrdKind.LostChampionship:// 王座失落
        EffectPlane[2].SetActive( true );
        buf_str += 2;
        if (SaveData.inst.optionSettings.language == Language.EN ) {
          buf_str += "_E";
        }
        ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, buf_str );
        EffectPlane_Mode = 2;
        Ngui_Lib.change_color_alpha(Obj_Title,0.15f);
        // The losing outcomes keep the FlashBg plane hidden. EffectPlane_Update_Bg only turns it
        // on for modes 0, 1 and 4.
        EffectPlane_Flash.SetActive(false);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
        break;

      case GlobalParam.TitleMatchPrdKind.FailedToTakeOver:// 戴冠失敗
        EffectPlane[2].SetActive( true );
        buf_str += 3;
        if (SaveData.inst.optionSettings.language == Language.EN ) {
          buf_str += "_E";
        }
        ngui_vs.changeTexture_SizeAdjust(EffectPlane_Label, buf_str );
        EffectPlane_Mode = 3;
        Ngui_Lib.change_color_alpha(Obj_Title,0.15f);
        EffectPlane_Flash.SetActive(false);
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_2, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
        break;
    }


    // Winning modes start plane 1 as a tiny ring at scale 0.1 that grows. Losing modes show only
    // plane 2 at scale 300 and start it shrinking.
    if(EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4)
    {
      EffectPlane_Scale[ 0 ] = 200f;
      EffectPlane_Scale[ 1 ] = 0.1f;
    } else {
      EffectPlane[0].SetActive( false );
      EffectPlane[1].SetActive( false );
      EffectPlane[2].SetActive( true );
      EffectPlane_Scale[ 0 ] = 300f;
      EffectPlane_Scale[ 1 ] = 2f;
      flg_EffectPlane_Mode = false;
    }

    // The label drop-in is reset for the title stage in the same way as the victory stage.
    EffectPlane_Label.SetActive( true );
    EffectPlane_LabelHeight = 1024f;
    EffectPlane_LabelScale = 20f;
    Vector3 buf_pos = EffectPlane_Label.transform.localPosition;
    buf_pos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
    EffectPlane_Label.transform.localPosition = buf_pos;
  }


  //--------------------------------------------------------------------------
  // 演出プレーン更新　テロップ
  //
  //--------------------------------------------------------------------------
  private void EffectPlane_Update_Telop()
  {

    // Frame-based decay: 20 × 0.8ⁿ first drops to 1 or below at n = 14, so the squeeze lasts about
    // 14 frames and then holds at exactly 1.
    if( EffectPlane_LabelScale > 1.0f)
    {
      EffectPlane_LabelScale *= 0.8f;
    } else {
      EffectPlane_LabelScale = 1.0f;
    }

    EffectPlane_Label.transform.localScale = new Vector3( EffectPlane_LabelScale, 1f, 1f);
    // The position is applied before the height decays, so the first frame places the label the
    // full 1024 units up.
    Vector3 buf_pos = EffectPlane_Label.transform.localPosition;
    buf_pos.y = EffectPlane_Label_Pos.y + EffectPlane_LabelHeight;
    EffectPlane_Label.transform.localPosition = buf_pos;

    // 1024 × 0.74ⁿ drops below 0.1 after about 31 frames, after which the offset snaps to 0 and
    // the label sits at its base position.
    if( EffectPlane_LabelHeight < 0.1f)
    {
      EffectPlane_LabelHeight = 0f;
    } else {
      EffectPlane_LabelHeight *= 0.74f;
    }
  }


  //--------------------------------------------------------------------------
  // 演出プレーン更新　背景
  //
  //--------------------------------------------------------------------------
  private void EffectPlane_Update_Bg()
  {

    // The background only animates once the flash bar has finished (stage 3). It starts on the
    // frame after the switch below reaches 3.
    if( EffectPlane_Telop_Flash_Seq == 3 )
    {
      // The scale grows by 60 per second, so it passes 200 after about 3.3 seconds and wraps back
      // to 1.
      EffectPlane_Scale[ 1 ] += 60f * Time.deltaTime;

      if( EffectPlane_Scale[ 1 ] > 200f)
      {
        EffectPlane_Scale[ 1 ] = 1f;
      }
      if( EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4)
      {
        EffectPlane[0].SetActive(true);
        EffectPlane[1].SetActive(true);

        EffectPlane[1].transform.localScale = new Vector3( EffectPlane_Scale[ 1 ], 1f, EffectPlane_Scale[ 1 ]);
        MeshRenderer buf_mesh;
        // Alpha follows a triangle over the cycle: scale/200 is folded at 0.5, so it peaks at
        // scale 100. For example, at scale 150 the ratio is 0.75, which folds to 0.25, giving
        // alpha 0.175 after the 0.7 factor; the maximum alpha is 0.35.
        float buf_col = EffectPlane_Scale[ 1 ] / 200f * 1f;
        if( buf_col > 0.5f)
        {
          buf_col = 0.5f - (buf_col - 0.5f);
        }
        buf_mesh = EffectPlane[1].GetComponent<MeshRenderer>();
        buf_mesh.material.SetColor( "_TintColor" , new Color( 0.5f,0.5f,0.5f, buf_col * 0.7f));

        EffectPlane_Flash.SetActive(true);
        // Rises 0.5 per second from 0.1 to 0.9 and then wraps, a cycle of 1.6 s. The fold below
        // makes the visible alpha go 0.1 → 0.5 → 0.1.
        EffectPlane_Flash_alpha += Time.deltaTime * 0.5f;

        if( EffectPlane_Flash_alpha > 0.9f)
        {
          EffectPlane_Flash_alpha = 0.1f;
        }

        buf_col = EffectPlane_Flash_alpha;
        if( buf_col > 0.5f)
        {
          buf_col = 0.5f - (buf_col - 0.5f);
        }
        buf_mesh = EffectPlane_Flash.GetComponent<MeshRenderer>();
        buf_mesh.material.SetColor( "_TintColor" , new Color( 0.5f,0.5f,0.5f, buf_col ));


      } else {
        // The scale is applied before it is updated. Shrinking by 0.997 per frame takes about 135
        // frames to go from 300 to below 200; growing by 1.002 takes about 203 frames to go back
        // above 300.
        EffectPlane[2].transform.localScale = new Vector3( EffectPlane_Scale[ 0 ], 1f, EffectPlane_Scale[ 0 ]);
        if(!flg_EffectPlane_Mode)
        {
          EffectPlane_Scale[ 0 ] *= 0.997f;
          if( EffectPlane_Scale[ 0 ] < 200f)
          {
            flg_EffectPlane_Mode = true;
          }
        } else {
          EffectPlane_Scale[ 0 ] *= 1.002f;
          if( EffectPlane_Scale[ 0 ] > 300f)
          {
            flg_EffectPlane_Mode = false;
          }
        }
      }

    }



    switch(EffectPlane_Telop_Flash_Seq)
    {
      case 0:
        // Stage 0 is time-based: the bar appears once more than 0.9 s has passed since this switch
        // first ran, at vertical scale 5.
        EffectPlane_Telop_Flash_Time += Time.deltaTime;
        if( EffectPlane_Telop_Flash_Time > 0.9f)
        {
          EffectPlane_Telop_Flash.SetActive( true );
          EffectPlane_Telop_Flash_Scale = 5f;
          EffectPlane_Telop_Flash_Time = 0f;
          EffectPlane_Telop_Flash.transform.localScale = new Vector3( 5f, EffectPlane_Telop_Flash_Scale, 1f);
          EffectPlane_Telop_Flash_Seq ++;
        }
        break;

      case 1:
        // Stage 1 is frame-based: 5 × 0.8ⁿ drops below 0.025 after 24 frames. The scale is clamped
        // there, and the stage advances on that frame.
        EffectPlane_Telop_Flash_Scale *= 0.8f;
        if( EffectPlane_Telop_Flash_Scale < 0.025f)
        {
          EffectPlane_Telop_Flash_Scale = 0.025f;
          EffectPlane_Telop_Flash_Seq ++;

          if( EffectPlane_Mode == 0 || EffectPlane_Mode == 1 || EffectPlane_Mode == 4 )
          {
            // A fresh particle instance is parented to UI_Camera at (0, 263, -1) each time stage 1
            // completes. This class keeps no reference to it.
            GameObject obj = Object.Instantiate(EffectPlane_prefab_particle_flash) as GameObject;
            obj.transform.parent = GameObject.Find("UI_Camera").transform;
            obj.transform.localPosition = new Vector3( 0f, 263f, -1f);
            obj.transform.localScale = Vector3.one;
          }

        }
        EffectPlane_Telop_Flash.transform.localScale = new Vector3( 5f, EffectPlane_Telop_Flash_Scale, 1f);
        break;

      case 2:
        // Stage 2 hides the bar one frame after it has shrunk.
        EffectPlane_Telop_Flash.SetActive( false );
        EffectPlane_Telop_Flash_Seq ++;
        break;

      case 3:
        break;
    }


  }


  //--------------------------------------------------------------------------
  // 演出プレーン更新
  //
  //--------------------------------------------------------------------------
  private void EffectPlane_Update()
  {
    if( !flg_EffectSeq )
    {
      return;
    }

    // Forces the victory flag back on every frame while the effect runs. Update clears it only
    // immediately before calling EffectPlane_Wakeup.
    flg_Event_Victory = true;
    // The telop is updated before the background, so on a given frame the label moves before the
    // flash stage is checked.
    EffectPlane_Update_Telop();
    EffectPlane_Update_Bg();
  }


  //--------------------------------------------------------------------------
	// 選手モデル　更新処理
  //
	//--------------------------------------------------------------------------
  private void Update_WrestlerModel()
  {
    GlobalParam.WRESTLER_DATA wdata;
    // Counts the valid entries (those with both a controller and a wrestler) as front or second,
    // but only the front count chooses the layout.
    int front_cnt = 0;
    int back_cnt = 0;

    // Layouts are assigned to indices 0 to 3 by front count. A player whose slot index gets no
    // assignment is given the enum's default value.
    WrestlerDraw.POS_TYPE[] POS_TYPE = new WrestlerDraw.POS_TYPE[ 8 ];

    for (int player_no = 0; player_no < 4; player_no++)
		{
			wdata = GlobalParam.GetSelectedWrestlerData (player_no);
			if (wdata.ctrl_no == MenuPadKind.Invalid) {continue;}
      if (wdata.wrestlerID == WrestlerID.Invalid) {continue;}

			if(!wdata.isSecond)
      {
        front_cnt++;
      } else {
        back_cnt++;
      }
    }

    // Example: with two front wrestlers, slot 0 goes to CENTER_FRONT2 and slot 1 to CENTER_FRONT3.
    // With four, two go to front and two to back positions.
    if( front_cnt == 1)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT1;
    }
    if( front_cnt == 2)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT2;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT3;
    }
    if( front_cnt == 3)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT1;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT4;
      POS_TYPE[ 2 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT5;
    }
    if( front_cnt == 4)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT2;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT3;
      POS_TYPE[ 2 ] = WrestlerDraw.POS_TYPE.CENTER_BACK2;
      POS_TYPE[ 3 ] = WrestlerDraw.POS_TYPE.CENTER_BACK3;
    }

		// Positions are indexed by player slot, not by the count of valid entries seen so far, so
		// the layout assumes the valid players fill the lowest slots.
		for (int player_no = 0; player_no < 4; player_no++)
		{
			wdata = GlobalParam.GetSelectedWrestlerData (player_no);
			if (wdata.ctrl_no == MenuPadKind.Invalid) {continue;}
			if (wdata.wrestlerID == WrestlerID.Invalid) {continue;}
			script_WrestlerDraw.Set(player_no, wdata.wrestlerID, POS_TYPE[ player_no ], wdata.costume_no);
		}
  }


  //--------------------------------------------------------------------------
	// 選手短名取得処理
  //
	//--------------------------------------------------------------------------
  private string GetWrestlerShortName(WrestlerID wID)
	{
		// Uses name2 when the wrestler's names are shown in reversed order, otherwise name1.
		WrestlerParam wrestlerParam = DataBase.GetWrestlerParam (wID);
		if (wrestlerParam.isReverseNameDispOrder)	{return wrestlerParam.name2;}
		return wrestlerParam.name1;
	}


  //--------------------------------------------------------------------------
	// エントリー選手短名登録処理
  //
	//--------------------------------------------------------------------------
  public string SetRegisterWrestlerName()
	{
		// Counts slots with a valid controller; the wrestler IDs are not checked here. The
		// BlanFleming values are overwritten before use.
		string str = string.Empty;
		int wrestlerCnt = 0;
		WrestlerID wID = WrestlerID.BlanFleming;
		WrestlerID wID1 = WrestlerID.BlanFleming;
		GlobalParam.WRESTLER_DATA wDate;
		for (int	player = 0; player < 4; player++)
		{
			wDate = GlobalParam.GetSelectedWrestlerData (player);
			if (wDate.ctrl_no == MenuPadKind.Invalid) {continue;}
			wrestlerCnt++;
		}
		// Names always come from slots 0 and 1, whichever slots were counted as valid.
		wDate = GlobalParam.GetSelectedWrestlerData (0);
		wID = wDate.wrestlerID;
		// Zero entries gives "No Entry". One gives the full name from CheckFullName_Newline. Two
		// gives short names joined by " & ". Three or more gives slot 0's short name plus " 組"
		// when the language value is 0, otherwise plus " TEAM".
		switch (wrestlerCnt)
		{
		case 0:
			str = "No Entry";
			break;
		case 1:
			str = GlobalParam.CheckFullName_Newline (wID);
			break;
		case 2:
			wDate = GlobalParam.GetSelectedWrestlerData (1);
			wID1 = wDate.wrestlerID;
			str = GetWrestlerShortName (wID) + " & " + GetWrestlerShortName (wID1);
			break;
		default:
			if ((int)SaveData.inst.optionSettings.language == 0)
			{
				str = GetWrestlerShortName (wID) + " 組";
			}
			else
			{
				str = GetWrestlerShortName (wID) + " TEAM";
			}
			break;
		}
		return str;
	}


  //--------------------------------------------------------------------------
	//対戦選手選択画面　操作タイプアイコン生成処理
  //
	//--------------------------------------------------------------------------
	private void Create_PlayerControl_Icon (GameObject obj_parent)
	{
		// Removes icons left from an earlier call. Destroy takes effect at the end of the frame,
		// so the old and new icons briefly share the parent.
		foreach (Transform childObject in obj_parent.transform) {
			if (childObject.tag == "Icon") {
				GameObject.Destroy (childObject.gameObject);
			}
		} 
		Ngui_Lib.POS icon_pos = Ngui_Lib.POS.CC;

		MenuPadKind[]	ctrl_icon = new MenuPadKind[4];
		int num = 0;
		MenuPadKind	type = MenuPadKind.COM;
		{
			// Counts slots with a valid controller. Icons are drawn for the first num slots, so
			// valid slots are assumed to be contiguous from 0.
			for (int player = 0; player < 4; player++)
			{
				GlobalParam.WRESTLER_DATA	wDate = GlobalParam.GetSelectedWrestlerData (player);		
				ctrl_icon[player] = wDate.ctrl_no;
				if (ctrl_icon[player] == MenuPadKind.Invalid) {continue;}		
				num++;
			}
		}

    // Icon sprites are chosen by casting MenuPadKind to int, so that value must be 0–8 to index
    // these nine-entry tables.
    string[] iconName = new string[9]{"Player00s", "Player01s", "Player02s", "Player03s", "Player04s", "Player05s", "Player06s", "Player07s", "Player08s"};
    string[] iconNameBig = new string[9]{"Player00l", "Player01l", "Player02l", "Player03l", "Player04l", "Player05l", "Player06l", "Player07l", "Player08l"};
    Vector3	pos = Vector3.zero;

    GameObject icon;
    // One or two entries use large icons in a single row starting at x = -343 and spaced 54 apart.
    if (num < 3)
    {
      pos.x = -343f;
      pos.y = 0f;
      for (int player = 0; player < num; player++)
      {
        type = ctrl_icon[player];
        icon = new GameObject();
        ngui.create_sprite(icon, "ctrl_" + player, iconNameBig[(int)type], pos, 10, icon_pos);
        icon.transform.parent = obj_parent.transform;
        icon.transform.localPosition = pos;
        icon.transform.tag = "Icon";
        pos.x += 54f;
      }
    }
    else
    {
      // Three or four entries use small icons in two rows. With four, the positions are (-343,
      // 9.7), (-287, 9.7), (-343, -9.7) and (-287, -9.7), because after slot 1 the layout returns
      // to x = -343 on the lower row.
      pos.x = -343f;
      pos.y = 9.7f;
      for (int player = 0; player < num; player++)
      {
        type = ctrl_icon[player];
        icon = new GameObject();
        ngui.create_sprite(icon, "ctrl_" + player, iconName[(int)type], pos, 10, icon_pos);
        icon.transform.parent = obj_parent.transform;
        icon.transform.localPosition = pos;
        icon.transform.tag = "Icon";
        if (player == 1)
        {
          pos.x = -343f;
          pos.y = -9.7f;
        }
        else
        {
          pos.x += 56f;
        }
      }
    }
  }


  //--------------------------------------------------------------------------
	//タイトル初期処理
  //
	//--------------------------------------------------------------------------
	private void Set_Title ()
	{
		//スプライト
		Vector3 buf_tex = Vector3.zero;
		Ngui_Lib.POS buf_type = Ngui_Lib.POS.CC;
    string texName = string.Empty;
		// The header sprite sits at (-230, 310). Obj_Title is created here so that
		// EffectPlane_Wakeup can change its alpha later.
		buf_tex.x = -230f;
		buf_tex.y = 310f;
		Obj_Title = new GameObject();
		if (GlobalParam.flg_Mission_Start)
		{
      ngui.create_sprite (Obj_Title, "Obj_Title", "title_17", buf_tex, 1, buf_type);
      Obj_SubTitle = GameObject.Find ("Label_SubTitle");
      // The mission number is shown offset by 5; for example, Mission_No 8 displays "Mission
      // No.3".
      Ngui_Lib.setText(Obj_SubTitle, "Mission No." + (GlobalParam.Mission_No - 5));

		}
		else
		{
			// Battle modes not listed leave texName empty when the sprite is created.
			switch (GlobalParam.m_BattleMode)
			{
			case GlobalParam.BattleMode.OneNightMatch:
				texName = "title_11";
				break;
			case GlobalParam.BattleMode.Tournament:
				texName = "title_12";
				break;
			case GlobalParam.BattleMode.OpenLeague:
				texName = "title_13";
				break;
			case GlobalParam.BattleMode.BattleRoyal:
				texName = "title_14";
				break;
			}

      ngui.create_sprite(Obj_Title, "Obj_Title", texName, buf_tex, 1, buf_type);
      texName = string.Empty;

      if(GlobalParam.m_BattleMode != GlobalParam.BattleMode.BattleRoyal)
      {
        int lang = (int)SaveData.inst.optionSettings.language;
        // Non–battle-royal subtitles come from the MatchType table, indexed by language value and
        // rule value.
        texName = StringData.MatchType[ lang ,(int)GlobalParam.m_BattleRule];
      } else {
        // For battle royal, m_BattleRule is read as a BattleRule_BR value and given fixed English
        // labels in every language.
        switch( (GlobalParam.BattleRule_BR) GlobalParam.m_BattleRule )
        {
          case GlobalParam.BattleRule_BR.Normal:
            texName = "Normal";
            break;
          case GlobalParam.BattleRule_BR.ReadyToWin:
            texName = "First Win";
            break;
          case GlobalParam.BattleRule_BR.Endless:
            texName = "Endless";
            break;
          case GlobalParam.BattleRule_BR.OverTheRope:
            texName = "Over-Rope";
            break;
          case GlobalParam.BattleRule_BR.TimeLag:
            texName = "Time";
            break;
        }
      }
      Obj_SubTitle = GameObject.Find ("Label_SubTitle");
      Ngui_Lib.setText(Obj_SubTitle, texName);
    }
	}


  //--------------------------------------------------------------------------
	// テキスト
  //
  //--------------------------------------------------------------------------
  private void Set_Label(GameObject obj, string text)
  {
    // The target must have a direct child named "Label" with a UILabel component.
    GameObject obj_text = obj.transform.Find("Label").gameObject;
    UILabel buf_label = obj_text.GetComponent<UILabel>();
    buf_label.text = text;
  }


  //--------------------------------------------------------------------------
	// チャンピオン表示
  //
  //--------------------------------------------------------------------------
  private void Check_Champion()
  {

    int ent_num;
    int ent_idx;
    GlobalParam.TOURNAMENT_REGIST_DATA buf_tdt;

    switch(GlobalParam.m_BattleMode)
		{
      case GlobalParam.BattleMode.Tournament:
        // The tournament champion's entry is copied into all four selected-wrestler slots with
        // isSecond set to false, so Update_WrestlerModel counts every valid member as front.
        int champion_idx = GlobalParam.Tournament_GetChampionEntryIdx();
        buf_tdt = GlobalParam.TournamentData.RegistData[ champion_idx ];
        GlobalParam.Set_WrestlerData( 0 ,buf_tdt.ctrl_idx0,buf_tdt.wrestler_idx0,false ,buf_tdt.costume_idx0,65535f,65535f,65535f,65535f,65535f,65535f);
        GlobalParam.Set_WrestlerData( 1 ,buf_tdt.ctrl_idx1,buf_tdt.wrestler_idx1,false ,buf_tdt.costume_idx1,65535f,65535f,65535f,65535f,65535f,65535f);
        GlobalParam.Set_WrestlerData( 2 ,buf_tdt.ctrl_idx2,buf_tdt.wrestler_idx2,false ,buf_tdt.costume_idx2,65535f,65535f,65535f,65535f,65535f,65535f);
        GlobalParam.Set_WrestlerData( 3 ,buf_tdt.ctrl_idx3,buf_tdt.wrestler_idx3,false ,buf_tdt.costume_idx3,65535f,65535f,65535f,65535f,65535f,65535f);
        AchievementManager.inst.CheckUnlock(AchievementEnum.TournamentDebut);
      break;
      case GlobalParam.BattleMode.OpenLeague:
        // With a single block, the top ranked entry number comes from rankingGroup[0][0][0]. With
        // more blocks, the champion is the winner of the final-tournament entries.
        if(LeagueController.OpenLeague_Data.Block_Num == 1)
        {
          ent_num = LeagueController.OpenLeague_Data.rankingGroup[0][0][0];
          buf_tdt = LeagueController.OpenLeague_Data.entryData[0][0][ent_num];
          GlobalParam.Set_WrestlerData( 0 ,buf_tdt.ctrl_idx0,buf_tdt.wrestler_idx0,false ,buf_tdt.costume_idx0,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 1 ,buf_tdt.ctrl_idx1,buf_tdt.wrestler_idx1,false ,buf_tdt.costume_idx1,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 2 ,buf_tdt.ctrl_idx2,buf_tdt.wrestler_idx2,false ,buf_tdt.costume_idx2,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 3 ,buf_tdt.ctrl_idx3,buf_tdt.wrestler_idx3,false ,buf_tdt.costume_idx3,65535f,65535f,65535f,65535f,65535f,65535f);
          LeagueController.OpenLeague_ChampionWrestler = buf_tdt;
        } else {
          ent_idx = LeagueController.OpenLeagueFT_Get_Champion();
          buf_tdt = LeagueController.OpenLeague_Data.FT_RegistData[ ent_idx ];
          GlobalParam.Set_WrestlerData( 0 ,buf_tdt.ctrl_idx0,buf_tdt.wrestler_idx0,false ,buf_tdt.costume_idx0,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 1 ,buf_tdt.ctrl_idx1,buf_tdt.wrestler_idx1,false ,buf_tdt.costume_idx1,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 2 ,buf_tdt.ctrl_idx2,buf_tdt.wrestler_idx2,false ,buf_tdt.costume_idx2,65535f,65535f,65535f,65535f,65535f,65535f);
          GlobalParam.Set_WrestlerData( 3 ,buf_tdt.ctrl_idx3,buf_tdt.wrestler_idx3,false ,buf_tdt.costume_idx3,65535f,65535f,65535f,65535f,65535f,65535f);
          LeagueController.OpenLeague_ChampionWrestler = buf_tdt;
        }
        AchievementManager.inst.CheckUnlock(AchievementEnum.LeagueDebut);
      break;
		}
    // テキスト
    GameObject obj_text = GameObject.Find("Obj_WrestlerName");
    Set_Label(obj_text, SetRegisterWrestlerName() );
    Create_PlayerControl_Icon(obj_text);
    Update_WrestlerModel();
  }


  //--------------------------------------------------------------------------
	// タイトルマッチチェック
  //
  //--------------------------------------------------------------------------
  private void Check_TitleMatch()
  {
    // 非選択状態からスタート
    flg_TitleMatch = false;
  }


  //--------------------------------------------------------------------------
	// タイトルマッチ　タイトル名初期処理
  //
  //--------------------------------------------------------------------------
  private void Set_TitleMatch_Name()
  {
    string buf_str = string.Empty;
    // When there is no belt data the name falls back to "EMPTY". Update only calls this method
    // once flg_TitleMatch is true.
    if( GlobalParam.TitleMatch_BeltData != null )
    {
      buf_str = GlobalParam.TitleMatch_BeltData.titleName;
    } else {
      buf_str = "EMPTY";
    }

    prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name",typeof(GameObject));

    // The title-name panel is parented to UI_Root/UI_Camera at its origin, then moved to (0, -155,
    // 0) with a 600 × 65 frame.
    Obj_TitleMatch_Name = Object.Instantiate( prefab_Title_Name ) as GameObject;
    Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
    Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
    Obj_TitleMatch_Name.transform.localScale = Vector3.one;
    script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

    //文字列登録
    script_title_name.Set_TitleMatch_Name( buf_str );

    //位置設定
    Vector3 buf_pos = new Vector3(0, -155, 0);
    script_title_name.Set_TitleMatch_NamePosition(buf_pos);

    //サイズ
    script_title_name.Set_TitleMatch_FrameSize( 600, 65 );
  }


  //--------------------------------------------------------------------------
	// ユーザー名入力ダイアログ生成
  //
  //--------------------------------------------------------------------------
  private void Generate_InputDialog()
  {
    int buf_lang = (int)SaveData.inst.optionSettings.language;
    prefab_InputDialog = (GameObject)Resources.Load("Interface/Prefab/Dialog_InputText");
    // The flag is raised before the dialog exists; Update_InputDialog only reads the dialog when
    // the flag is set.
    flg_DialogInput= true;

    Dialog_InputDialog = Object.Instantiate( prefab_InputDialog ) as GameObject;
    // The dialog is placed under the dialog camera so it draws above the result UI, and it
    // receives the input port chosen in Awake.
    Dialog_InputDialog.transform.parent = GameObject.Find("UI_Root_Dialog/UI_DialogCamera").transform;
    Dialog_InputDialog.transform.localScale = Vector3.one;
    script_InputDialog = Dialog_InputDialog.GetComponent<Dialog_InputText>();
    script_InputDialog.SetPadPort(padPort);

    // Row 0 holds the Japanese strings and row 1 the English ones; the language value indexes the
    // row, so only values 0 and 1 are covered. Column 1 is preset as both the display text and the
    // input text.
    string[,] buf_str = new string[2,2]{{"ユーザー名入力","ユーザー"},{"Input UserName","User"}};
    script_InputDialog.Set_Label( buf_str[buf_lang,0] );
    script_InputDialog.Set_ButtonLabel( StringData.Decide[ buf_lang ], StringData.Cancel[ buf_lang ] );
    script_InputDialog.Set_Text( buf_str[ (int)SaveData.inst.optionSettings.language ,1] );
    script_InputDialog.SetInputText( buf_str[ (int)SaveData.inst.optionSettings.language ,1] );
  }


  //--------------------------------------------------------------------------
	// 更新処理
  //
  //--------------------------------------------------------------------------
  private bool Update_InputDialog()
  {
    if(!flg_DialogInput)
    {
      return false;
    }

    // Returns true for as long as the dialog reports itself active, which keeps Update in
    // WaitInputName.
    if(script_InputDialog.flg_Active)
    {
      return true;
    }
    // Once the dialog closes, its text is stored as the title-match user name, and the dialog and
    // its references are torn down. Returning false then moves Update on to FadeOut.
    GlobalParam.Set_TitleMatch_UserName( script_InputDialog.Get_Text() );
    script_InputDialog.DeleteElement();
    Object.Destroy(Dialog_InputDialog);
    Dialog_InputDialog = null;
    script_InputDialog = null;
    flg_DialogInput = false;
    return false;
  }


  //--------------------------------------------------------------------------
	//　ファイトプロ　チャンピオン表示
  //
  //--------------------------------------------------------------------------
  private void Check_Champion_FP()
  {
    FP_ProgressData pd = FP_ProgressData.GetCurrent();
    // The winner is read from entry 6 of the booking's match list.
    FP_MatchData md = pd.myMatchBookingData.matchList[ 6 ];
    CornerSide corner = CornerSide.Unknown;

    switch( md.matchResult )
    {
      case FP_MatchResult.BlueWin:
        corner = CornerSide.Blue;
        break;

      case FP_MatchResult.RedWin:
        corner = CornerSide.Red;
        break;

      // Any result other than a blue or red win is rewritten to RedWin in the match data itself,
      // and the red corner is shown.
      default:
        md.matchResult = FP_MatchResult.RedWin;
        corner = CornerSide.Red;
        break;
    }

    // 個別の処理
    GameObject obj_text = GameObject.Find("Obj_WrestlerName");
    Set_Label(obj_text, MOR_SetRegisterWrestlerName( md, corner ) );
    MOR_Create_PlayerControl_Icon(obj_text ,md, corner);
    MOR_Update_WrestlerModel(  md, corner);
  }


  //--------------------------------------------------------------------------
	// タイトルマッチ　タイトル名初期処理
  //
	//--------------------------------------------------------------------------
  private void MOR_Set_TitleMatch()
  {
    FP_ProgressData pd = FP_ProgressData.GetCurrent();
    // A title_id of -1 means no title match, so flg_TitleMatch stays as set in Start. This check
    // uses match 0, while Check_Champion_FP uses match 6.
    if( pd.myMatchBookingData.matchList[ 0 ].title_id == -1 ) {
        return;
    }
    
    string buf_str = string.Empty;
    buf_str = FP_Misc.Get_Belt_TitleName( pd.myMatchBookingData.matchList[ 0 ].title_id );

    prefab_Title_Name = (GameObject)Resources.Load("Interface/Prefab/prefab_Title_Name",typeof(GameObject));

    Obj_TitleMatch_Name = Object.Instantiate( prefab_Title_Name ) as GameObject;
    Obj_TitleMatch_Name.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
    Obj_TitleMatch_Name.transform.localPosition = Vector3.zero;
    Obj_TitleMatch_Name.transform.localScale = Vector3.one;
    script_title_name = Obj_TitleMatch_Name.GetComponent<Dialog_Title_Name>();

    //文字列登録
    script_title_name.Set_TitleMatch_Name( buf_str );

    //位置設定
    Vector3 buf_pos = new Vector3(0, -155, 0);
    script_title_name.Set_TitleMatch_NamePosition(buf_pos);

    //サイズ
    script_title_name.Set_TitleMatch_FrameSize( 600, 65 );

    // Enables the title-match stage after ChampionPrd.
    flg_TitleMatch = true;
  }


  //--------------------------------------------------------------------------
	// タイトル初期処理
  //
	//--------------------------------------------------------------------------
  private void MOR_Set_Title ()
	{
    FP_ProgressData pd = FP_ProgressData.GetCurrent();

		//スプライト
		Vector3 buf_tex = Vector3.zero;
		Ngui_Lib.POS buf_type = Ngui_Lib.POS.CC;
		buf_tex.x = -230f;
		buf_tex.y = 310f;
		Obj_Title = new GameObject();

    // FP play always uses the "Title_07" header. The subtitle is taken from MatchType, indexed by
    // SaveData.GetLanguage() and the booking's match type.
    ngui.create_sprite(Obj_Title, "Obj_Title", "Title_07", buf_tex, 1, buf_type);
    Obj_SubTitle = GameObject.Find ("Label_SubTitle");
    string bufstr = StringData.MatchType[(int)SaveData.GetLanguage(),(int)pd.myMatchBookingData.matchType];

    Ngui_Lib.setText(Obj_SubTitle, bufstr );
  }


  //--------------------------------------------------------------------------
	// エントリー選手短名登録処理
  //
	//--------------------------------------------------------------------------
  public string MOR_SetRegisterWrestlerName( FP_MatchData md, CornerSide corner )
	{
		string str = string.Empty;
		int wrestlerCnt = 0;
    WrestlerID[] wID = new WrestlerID[4];

    // A member counts as present only if its wrestler ID is valid, but names are always taken from
    // members 0 and 1.
    for(int i = 0; i < 4; i++)
    {
      wID[i] = md.corner[ (int)corner,i ].wrestlerID;
    }

    for( int i = 0; i < 4; i++)
    {
      if( wID[i] == WrestlerID.Invalid)
      {
        continue;
      }
      wrestlerCnt ++;
    }

		switch (wrestlerCnt)
		{
		case 0:
			str = "No Entry";
			break;
		case 1:
			str = GlobalParam.CheckFullName_Newline (wID[0]);
			break;
		case 2:
      WrestlerParam buf_param;
      WrestlerParam buf_param2;
      buf_param = DataBase.GetWrestlerParam(wID[0]);
      buf_param2 = DataBase.GetWrestlerParam(wID[1]);

			// Unlike SetRegisterWrestlerName, this uses name1 for both wrestlers regardless of
			// reversed name order.
			str = buf_param.name1 + " & " + buf_param2.name1;
			break;
		default:
			// The team suffix is indexed by language value (0 gives "組", 1 gives "Team") and is
			// appended with no space.
			string[] buf_str = { "組" , "Team" };
      WrestlerParam buf_param3;
      buf_param3 = DataBase.GetWrestlerParam(wID[0]);
      int langnum = (int)SaveData.inst.optionSettings.language;
      str = buf_param3.name1 + buf_str[langnum];
			break;
		}
		return str;
	}


  //--------------------------------------------------------------------------
	// 選手モデル　更新処理
  //
	//--------------------------------------------------------------------------
  private void MOR_Update_WrestlerModel(FP_MatchData md, CornerSide corner)
  {

    WrestlerDraw.POS_TYPE[] POS_TYPE = new WrestlerDraw.POS_TYPE[ 8 ];

    WrestlerID[] wrestlerID = new WrestlerID[ 4 ];

    // 初期化
    for( int i = 0; i < 4; i ++ ) {
      wrestlerID[ i ] = md.corner[ (int)corner,i ].wrestlerID;
    }

    int front_cnt = 0;
    // Every valid member counts as front here, so the layout depends only on how many valid
    // members the corner has.
    for( int i = 0; i < 4; i ++ ) {
      if( wrestlerID[ i ] == WrestlerID.Invalid )
      {
        continue;
      }
      front_cnt ++;
    }


    if( front_cnt == 1)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT1;
    }
    if( front_cnt == 2)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT2;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT3;
    }
    if( front_cnt == 3)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT1;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT4;
      POS_TYPE[ 2 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT5;
    }
    if( front_cnt == 4)
    {
      POS_TYPE[ 0 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT2;
      POS_TYPE[ 1 ] = WrestlerDraw.POS_TYPE.CENTER_FRONT3;
      POS_TYPE[ 2 ] = WrestlerDraw.POS_TYPE.CENTER_BACK2;
      POS_TYPE[ 3 ] = WrestlerDraw.POS_TYPE.CENTER_BACK3;
    }

		for (int player = 0; player < 4; player++)
		{
			// Each valid member is placed at the position for its own index and uses its own
			// costume index.
			if (md.corner[ (int)corner,player ].wrestlerID == WrestlerID.Invalid) {continue;}
			script_WrestlerDraw.Set(player, md.corner[ (int)corner,player ].wrestlerID, POS_TYPE[ player ], md.corner[ (int)corner,player ].costumeIdx);
		}
  }


  //--------------------------------------------------------------------------
	// 操作タイプ生成
  //
	//--------------------------------------------------------------------------
	private void MOR_Create_PlayerControl_Icon (GameObject obj_parent ,FP_MatchData md, CornerSide corner)
	{
		foreach (Transform childObject in obj_parent.transform) {
			if (childObject.tag == "Icon") {
				GameObject.Destroy (childObject.gameObject);
			}
		} 
		Ngui_Lib.POS icon_pos = Ngui_Lib.POS.CC;

		MenuPadKind[]	ctrl_icon = new MenuPadKind[4];
		int num = 0;
		MenuPadKind	type = MenuPadKind.COM;

    // Control types are taken from all four members, but only the first num are drawn, where num
    // counts members with a valid wrestler ID.
    for ( int i = 0; i < 4; i ++ ) {
      ctrl_icon[ i ] = md.corner[ (int)corner,i ].control;
    }

    for( int i = 0; i < 4; i++ ) {
			if (md.corner[ (int)corner,i ].wrestlerID == WrestlerID.Invalid) {continue;}		
			num++;
    }


    string[] iconName = new string[9]{"Player00s", "Player01s", "Player02s", "Player03s", "Player04s", "Player05s", "Player06s", "Player07s", "Player08s"};
    string[] iconNameBig = new string[9]{"Player00l", "Player01l", "Player02l", "Player03l", "Player04l", "Player05l", "Player06l", "Player07l", "Player08l"};
    Vector3	pos = Vector3.zero;

    GameObject icon;
    if (num < 3)
    {
      pos.x = -343f;
      pos.y = 0f;
      for (int player = 0; player < num; player++)
      {
        type = ctrl_icon[player];
        icon = new GameObject();
        ngui.create_sprite(icon, "ctrl_" + player, iconNameBig[(int)type], pos, 10, icon_pos);
        icon.transform.parent = obj_parent.transform;
        icon.transform.localPosition = pos;
        icon.transform.tag = "Icon";
        pos.x += 54f;
      }
    }
    else
    {
      pos.x = -343f;
      pos.y = 9.7f;
      for (int player = 0; player < num; player++)
      {
        type = ctrl_icon[player];
        icon = new GameObject();
        ngui.create_sprite(icon, "ctrl_" + player, iconName[(int)type], pos, 10, icon_pos);
        icon.transform.parent = obj_parent.transform;
        icon.transform.localPosition = pos;
        icon.transform.tag = "Icon";
        if (player == 1)
        {
          pos.x = -343f;
          pos.y = -9.7f;
        }
        else
        {
          pos.x += 56f;
        }
      }
    }
  }

  IEnumerator LoadNextExclusion(string _scene_name)
  {
    // A new async load is started only when none is pending. A later pass reuses the existing
    // operation.
    if(asyncEx == null){
      asyncEx = SceneManager.LoadSceneAsync(_scene_name);
	  }

    // With activation held back, the load stops at progress 0.9. The loop polls roughly once per
    // frame until then.
    asyncEx.allowSceneActivation = false;

    while (asyncEx.progress < 0.9f)
    {
      yield return new WaitForSeconds(0);
    }

    asyncEx.allowSceneActivation  = true;
    // A pass that finds the flag already set runs the cleanup: an optional fade-in, then clearing
    // the operation and the flag so a later load can start fresh.
    if (sceneLoadEndFlag)
    {
      //ロード画面から戻ってきたらフェード
      if(fadeInFlag)
      {
        Fade.GetInst().FadeIn(10, 0);
        fadeInFlag = false;
      }
      asyncEx = null;
      sceneLoadEndFlag = false;
      yield break;
    }

    // The first pass marks the load as activated and waits for the operation to complete.
    sceneLoadEndFlag = true;
    yield return asyncEx;
  }


  //--------------------------------------------------------------------------
	// 更新
  //
	//--------------------------------------------------------------------------
  private void Update()
  {
    switch (seq)
    {
      case Seq.StartVictoryPrd:
        // First frame: the victory telop is armed, the title-match state is decided (FP data in FP
        // play, belt data otherwise), and the fade-in starts.
        EffectPlane_Wakeup();
        if (Org_GlobalParam.isPlayOrg)
        {
          MOR_Set_TitleMatch();
        }
        else
        {
          if (GlobalParam.TitleMatch_BeltData != null )
          {
            flg_TitleMatch = true;
          }
          if (flg_TitleMatch)
          {
            Set_TitleMatch_Name();
          }
        }
        Fade.GetInst().FadeIn(10, 0);
        Delay = 0f;
        flg_PlaySe = false;
        seq = Seq.ChampionPrd;
        break;


      case Seq.ChampionPrd:
        // Nothing advances, the effect included, until the fade-in has finished, so Delay counts
        // from the end of the fade.
        if (!Fade.GetInst().IsFadeFinish()) { break; }
        EffectPlane_Update();
        Delay += Time.deltaTime;
        // The RESULT_3 sound effect plays once, after 1.5 seconds of this stage.
        if (Delay > 1.5f && !flg_PlaySe)
        {
          flg_PlaySe = true;
          Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.RESULT_3, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        // After 6 seconds a title match re-arms the effect with the victory flag cleared, so
        // EffectPlane_Wakeup picks the title-result telop, sound effect and background. Without a
        // title match the screen fades out.
        if (Delay > 6f)
        {
          if (flg_TitleMatch)
          {
            seq = Seq.StartInputName;
            flg_Event_Victory = false;
            EffectPlane_Wakeup();
            Delay = 0f;
            flg_PlaySe = false;
          }
          else
          {
            seq = Seq.FadeOut;
          }
        }
        break;

      case Seq.StartInputName:
        EffectPlane_Update();
        Delay += Time.deltaTime;
        // After 6 more seconds, FP play fades out. Otherwise the name dialog opens only when the
        // belt update type is ChampionChanged or None; any other type fades out.
        if (Delay > 6f)
        {
          if (Org_GlobalParam.isPlayOrg)
          {
            seq = Seq.FadeOut;
          }
          else if (GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.ChampionChanged || GlobalParam.beltUpdateType == TitleMatch_Data.BeltUpdateType.None)
          {
            Generate_InputDialog();
            seq = Seq.WaitInputName;
          }
          else
          {
            seq = Seq.FadeOut;
          }
        }
        break;

      case Seq.WaitInputName:
        EffectPlane_Update();
        // A false result means the dialog has closed (or was never open), so the screen fades out.
        if (!Update_InputDialog())
        {
          seq = Seq.FadeOut;
        }
        break;

      //--------------------------------------------------------------------------
      case Seq.FadeOut:          // フェードアウト開始

        // The fade-out is started once, then the next step waits for it to finish.
        Fade.GetInst().FadeOut(30, -1);
        seq = Seq.WaitFadeOut;
        break;


      //--------------------------------------------------------------------------
      case Seq.WaitFadeOut:
        if (Fade.GetInst().IsFadeFinish())
        {
          //変更されている時もしくは、前回のセーブで失敗している時は保存
          if(!Org_GlobalParam.isPlayOrg && !GlobalParam.IsStoryMode() && GlobalParam.beltUpdateType != TitleMatch_Data.BeltUpdateType.None )
          {
            // The save is skipped in FP play and story mode, and when the belt update type is
            // None.
            SaveData.GetInst().Save();
          }

          if (Org_GlobalParam.isPlayOrg)
          {
            // FP play loads its next scene synchronously.
            SceneManager.LoadScene("Scene_FP_Match_Tournament");
          }
          else
          {
            // While an async load is pending, this step breaks out every frame, so the coroutine
            // is started only once.
            if (asyncEx != null)
            {
              //進行中
              break;
            }
            // The wrestler models are released before the next scene's async load begins. The
            // scene name comes from GlobalParam.Return_ResultSceneAsync().
            script_WrestlerDraw.ReleaseWrestler();
            fadeInFlag = true;
            StartCoroutine("LoadNextExclusion", GlobalParam.Return_ResultSceneAsync());
          }
        }
        break;
    }
  }

}
