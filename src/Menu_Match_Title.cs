/*
 * Runs the title-match belt selection screen. Awake lists the save entries to show, and Start
 * builds the belt list and details dialogs and fades in. Update then steps through a state
 * machine: wait for the fade, poll the list's result, show details with the list hidden, and
 * restore the list when details close. A cancel starts a fade-out and an async load of the main
 * menu. The list is built in Awake so it is ready before Start passes it to the select dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Menu_Match_Title : MonoBehaviour {
    /// <summary>
    /// Update handles one state per frame. End is idle once the scene load has begun.
    /// </summary>
    enum Seq {
        WaitFadeIn,
        BeltSelecting,
        Details,
        ChangeScene,
        End
    }
    Seq seq = Seq.WaitFadeIn;

    GameObject prefab_BeltSelect;
    GameObject prefab_BeltDetails;

    /// <summary>
    /// Holds indices into save.titleMatch_Data, not belt IDs. If entry 1 fails its DLC check, the
    /// list is [0, 2, …], so cursor 1 maps to save entry 2.
    /// </summary>
    List<int> beltList;

    Guide GuideScript;

    /// <summary>
    /// 非同期読込み
    /// </summary>
    private AsyncOperation asyncEx;
    /// <summary>
    /// シーン読込み完了監視フラグ
    /// </summary>
    private bool sceneLoadEndFlag;

    // Use this for initialization
    void Awake() {
        SaveData save = SaveData.inst;
        // 表示するベルトのリストを作成
        beltList = new List<int>();

        for( int i = 0; i < save.titleMatch_Data.Count; i++ ) {
            TitleMatch_Data t_md = save.titleMatch_Data[i];
            // Edit belts skip the DLC check and are always listed.
            if( t_md.presetBeltID != PresetBeltID.Edit ) {
                // ベルト情報がDLCを展開している場合。DLC展開済みであるか確認
                if( !DataBase.CheckValidation_DLCBelt( t_md.presetBeltID ) ) {
                    continue;
                }
            }
            // 表示するリストに追加
            beltList.Add( i );
        }
    }

    // Use this for initialization
    void Start() {
        prefab_BeltSelect = (GameObject)Resources.Load("Interface/Prefab/prefab_BeltList", typeof(GameObject));
        prefab_BeltDetails = (GameObject)Resources.Load("Interface/Prefab/Dialog_BeltDetails", typeof(GameObject));
        Transform dialogCameraTran = GameObject.Find("UI_DialogCamera").transform;
        GameObject g = Instantiate(prefab_BeltSelect, dialogCameraTran) as GameObject;
        g.transform.localPosition = Vector3.zero;
        g.transform.localScale = Vector3.one;

        Dialog_Select_TitleMatch.inst.Init( Dialog_Select_TitleMatch.MenuType.Normal, beltList, null, 0, false, true, false );

        Instantiate( prefab_BeltDetails, dialogCameraTran );

        // ガイド
        GameObject guideObj = GameObject.Find("Guide");
        GuideScript = guideObj.GetComponent<Guide>();

        if(GuideScript != null) {
            GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_028_00);
        }


        // フェードイン開始
        Fade.GetInst().FadeIn(10, 3);

    }

    /// <summary>
    /// シーン読込み(排他制御付き)
    /// </summary>
    private IEnumerator LoadNextExclusion(string _scene_name)
    {
        // Reuses a load already in progress instead of starting a second one.
        if (asyncEx == null)
        {
            asyncEx = SceneManager.LoadSceneAsync(_scene_name);
        }

        // Holds activation back so the scene does not switch before the fade-out has finished.
        asyncEx.allowSceneActivation = false;

        /// FadeOutTimeと表示される期間を同期
        if (_scene_name == "Scene_MainMenu")
        {
            Fade.GetInst().FadeOut(10, -1);
            while (!Fade.GetInst().IsFadeFinish())
            {
                yield return new WaitForSeconds(0f);
            }
        }

        // While activation is off, Unity stops progress at 0.9, so this waits until loading is
        // done except for activation.
        while (asyncEx.progress < 0.9f)
        {
            yield return new WaitForSeconds(0f);
        }

        asyncEx.allowSceneActivation = true;

        // The first run to get here sets the flag and yields on the operation. A later run that
        // finds the flag set clears the cached operation and the flag instead.
        if (this.sceneLoadEndFlag == true)
        {
            asyncEx = null;
            this.sceneLoadEndFlag = false;
            yield break;
        }

        this.sceneLoadEndFlag = true;
        yield return asyncEx;
    }


    void OpenBeltDetailsDialog( int idx ) {
        SaveData save = SaveData.inst;

        // Maps the dialog's cursor number back to a save index through beltList.
        TitleMatch_Data t_md = save.titleMatch_Data[beltList[idx]];
        Dialog_BeltDetails.inst.Wakeup_Dialog( Dialog_BeltDetails.MenuType.Normal, t_md );

        // セレクト画面を非表示に
        Dialog_Select_TitleMatch.inst.gameObject.SetActive( false );
        GuideScript.ChangeID(29);
        GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_029_00);
        seq = Seq.Details;
    }

    void Update_BeltSelect() {
        int cursorNo = Dialog_Select_TitleMatch.inst.GetResult();
        // -2 means no input yet, -1 means cancel, and any other value is a cursor index into
        // beltList.
        switch( cursorNo ) {
        case -2://未取得
            break;
        case -1://キャンセル
            seq = Seq.ChangeScene;
            break;
        default:
            OpenBeltDetailsDialog( cursorNo );
            break;
        }
    }

    // Update is called once per frame
    void Update () {
        switch( seq ) {
        case Seq.WaitFadeIn:
            if ( Fade.inst.IsFadeFinish() ) {
                seq = Seq.BeltSelecting;
            }
            break;
        case Seq.BeltSelecting:
            Update_BeltSelect();
            break;
        case Seq.Details:
            // Once the details dialog closes, restores guide 28, shows the list again and resumes
            // its input.
            if( !Dialog_BeltDetails.inst.isActive ) {
                GuideScript.ChangeID(28);
                GuideScript.SetInfoh(GlobalParam.IFH_VAL.infoh_028_00);
                Dialog_Select_TitleMatch.inst.gameObject.SetActive( true );
                Dialog_Select_TitleMatch.inst.Resume();
                seq = Seq.BeltSelecting;
            }
            break;
        case Seq.ChangeScene:
            // Runs only once, because seq moves to End in the same frame.
            StartCoroutine("LoadNextExclusion", "Scene_MainMenu");

            seq = Seq.End;
            break;
        case Seq.End:
            break;
        }
    }
}
