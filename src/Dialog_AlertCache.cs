/*
 * Shows an alert about a texture cache in one of three modes: offer to create it, confirm
 * creation, or offer to erase it. The caller sets the mode with SetMode before Start runs, because
 * Start picks the message text and the button layout from it. Each frame Update calls UserInput,
 * which uses Select_State for the two-button choice by pad or mouse. In confirm mode it instead
 * waits out Delay and then accepts OK. A finished choice sets flg_exit and clears flg_active,
 * leaving flg_result for the owner to read. Choosing OK in SELECT_CREATE does not close the
 * dialog; it switches the same dialog to CONFIRM_CREATE.
 */
using UnityEngine;

using System;
using System.Runtime.InteropServices;

public class Dialog_AlertCache : MonoBehaviour 
{
    /// <summary>
    /// The numeric values match the column order of MessageText. SELECT_CREATE is the only mode
    /// that changes to another one at runtime.
    /// </summary>
    public enum MODE
    {
        SELECT_CREATE = 0,
        CONFIRM_CREATE = 1,
        SELECT_ERASE = 2,
    }

    #region// メンバー変数
    /// <summary>
    /// Set by SetMode before Start. UserInput changes it from SELECT_CREATE to CONFIRM_CREATE in
    /// place.
    /// </summary>
    private MODE m_Mode;
    private GameObject Obj_Text;
    private GameObject Obj_Ok;
    private GameObject Obj_Cancel;

    /// <summary>
    /// The button the mouse last moved onto, so the cursor sound and highlight change once per
    /// entry onto a button. It is cleared when nothing is hit or when OK is clicked.
    /// </summary>
    private GameObject Obj_Hit;

    /// <summary>
    /// Cleared in the same frame that flg_exit is set, once UserInput reports a finished choice.
    /// </summary>
    public bool flg_active;
    public bool flg_result;     // true = OKが選択された、false = NOが選択された
    public bool flg_exit;
    public bool flg_cancel;

    /// <summary>
    /// Seconds left before confirm mode accepts input. UserInput counts it down by frame time, and
    /// it is set to 1 when SELECT_CREATE switches to confirm.
    /// </summary>
    float    Delay;                        // 誤操作防止のためのディレイ
    #endregion

    /// <summary>
    /// Row 0 is Japanese and row 1 English, picked by whether the language is EN. Columns follow
    /// the MODE order. In column 0, "(1)" and "(2)" are replaced in Start with the cache size and
    /// the free disk space.
    /// </summary>
    private string[,] MessageText = new string[,]
    {
        {
            "キャッシュをONにすると、進行画面におけるレスラーグラフィックの\n読み込みが早くなります。\n(1)必要です。作成しますか？\n\n現在の空き容量：(2)\n\n※ストレージ容量とPCのスペックには十分な余裕を持ってご使用ください。\nこれらがギリギリもしくは不足している場合、\nPCの挙動が不安定になる可能性がありますのでご注意ください。",
            "ゲームを終了して再起動するとキャッシュを作成します。\n\nキャッシュ作成には、レスラーの人数次第で\nかなり時間がかかる場合がありますのでご注意ください。",
            "キャッシュをOFFにすると、次回起動時にキャッシュを削除します。\n\nよろしいですか？",
        },
        {
            "Generating a cache will improve wrestler load times in menus.\n(1) required. Generate cache?\n\nAvailable memory: (2)\n\n*System performance may be compromised\n if available memory is insufficient.",
            "Please wait while cache is generated.\n\nThis may take time depending on the size of your edit roster.",
            "Cache will be deleted next time application is launched.\n\nDisable cache?",
        },
    };

    // 1GB = 1024 * 1024 * 1024
    private ulong UNIT_GB = 1024 * 1024 * 1024;
    private ulong UNIT_MB = 1024 * 1024;
    private ulong UNIT_KB = 1024;

    /// <summary>
    /// Win32 call that fills the free and total byte counts for the volume holding the given
    /// directory, and returns false when the query fails.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool GetDiskFreeSpaceEx(
    string lpDirectoryName,
    out ulong lpFreeBytesAvailable,
    out ulong lpTotalNumberOfBytes,
    out ulong lpTotalNumberOfFreeBytes);

    /// <summary>
    /// Serves SELECT_CREATE and SELECT_ERASE. Left or right flips flg_result and swaps the active
    /// and off textures. Confirm marks the chosen button as checked and returns true. Otherwise
    /// mouse input is tried. It returns true only when a choice is committed, and flg_result then
    /// tells which button it was.
    /// </summary>
    private bool Select_State()
    {

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            // Either direction flips the choice, since there are only two buttons.
            flg_result = (flg_result) ? false : true;
            if (flg_result == true)
            {
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_active");
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_off");
            }
            else {
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_off");
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_active");
            }

        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            if (flg_result == true)
            {
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_chk");
            }
            else {
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_chk");
            }

            return true;
        }

        // Mouse input is checked even in a frame where the pad already toggled, so a click can
        // commit the opposite button.
        if (Mouse_Input()) return true;

        return false;
    }
    //==================================================
    /// マウス入力
    //--------------------------------------------------
    //==================================================
    private bool Mouse_Input()
    {
        // Leaving every button clears Obj_Hit, so moving back onto the same button plays the
        // cursor sound again.
        if (false == Menu_MouseInput.Check_HitObject()) {
            Obj_Hit = null;
            return false;
        }

        if (Obj_Ok == Menu_MouseInput.GetHiTObject()) {
            if (Input.GetMouseButtonDown(0)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_chk");
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_off");
                Obj_Hit = null;
                flg_result = true;
                return true;
            }
            else {
                // Still over the same button as the last handled frame, so nothing changes.
                if (Obj_Hit == Menu_MouseInput.GetHiTObject()) {
                    return false;
                }
                
                // OK is already the selection, for example from the pad, so there is no sound or
                // texture change.
                if (flg_result == true) {
                    return false;
                }

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Obj_Hit = Menu_MouseInput.GetHiTObject();
                flg_result = true;
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_active");
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_off");
            }
        }

        // Confirm dialog doesn't have cancel
        if (m_Mode == MODE.CONFIRM_CREATE) {
            // Reached in confirm mode whenever OK was not clicked this frame. OK stays
            // highlighted, flg_result is reset to false, and nothing is committed, so only a click
            // or Confirm seen by UserInput sets the result.
            Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_active");
            flg_result = false;
            return false;
        }

        // Mirror of the OK branch for the cancel button, where flg_result false means cancel is
        // selected.
        if (Obj_Cancel == Menu_MouseInput.GetHiTObject()) {
            if (Input.GetMouseButtonDown(0)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_chk");
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_off");
                flg_result = false;
                return true;
            }
            else {
                if (Obj_Hit == Menu_MouseInput.GetHiTObject()) {
                    return false;
                }

                if (flg_result == false) {
                    return false;
                }

                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Obj_Hit = Menu_MouseInput.GetHiTObject();
                flg_result = false;
                Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_off");
                Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_active");
            }
        }

        return false;
    }

    /// <summary>
    /// flg_result starts false, so cancel is the initial selection, matching the textures Start
    /// gives the buttons.
    /// </summary>
    void Awake()
    {
        flg_active = true;
        flg_result = false;
        flg_exit = false;
        flg_cancel = false;
    }

    /// <summary>
    /// Must be called before Start, because Start builds the text and layout from the mode.
    /// </summary>
    public void SetMode(MODE mode)
    {
        m_Mode = mode;
    }

    void Start()
    {

        // Lookup is by absolute path under the instance name Dialog_AlertCache(Clone). The
        // colliders are added so Menu_MouseInput can hit the buttons.
        Obj_Ok = GameObject.Find("Dialog_AlertCache(Clone)/Obj_Ok");
        Ngui_Lib.AddBoxCollider(Obj_Ok, -30f);

        Obj_Cancel = GameObject.Find("Dialog_AlertCache(Clone)/Obj_Cancel");
        Ngui_Lib.AddBoxCollider(Obj_Cancel, -30f);
        Obj_Text = GameObject.Find("Dialog_AlertCache(Clone)/Dialog_AlertCache_Text");
        UILabel label = Obj_Text.GetComponent<UILabel>();

        switch (m_Mode) {
        case MODE.SELECT_CREATE:
            label.text = MessageText[SaveData.inst.optionSettings.language == Language.EN ? 1 : 0, 0];
            // The required cache size is an int byte count, formatted by GenerateWord_DiskUnit
            // with its unit.
            int size = WrestlerTexCache.CalcTotalTextureCacheSize();
            string word = GenerateWord_DiskUnit(size);
            label.text = label.text.Replace("(1)", word);
            
            size =  0;

            // 現在の空き容量を表示する
            label.text = label.text.Replace("(2)", Check_DiskSpace());

            // 色はOKが非選択状態で初期化
            Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_off");
            Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_active");
            break;
        case MODE.CONFIRM_CREATE:
            // Cancel is hidden and OK is moved to x 0. UserInput applies the same layout when it
            // switches modes.
            label.text = MessageText[SaveData.inst.optionSettings.language == Language.EN ? 1 : 0, 1];
            // キャンセルが常に存在しないので非表示する
            Obj_Cancel.SetActive(false);
            // 左へ寄せておく
            Vector3 localPosition = Obj_Ok.transform.localPosition;
            localPosition.x = 0f;
            Obj_Ok.transform.localPosition = localPosition;
            break;
        case MODE.SELECT_ERASE:
            label.text = MessageText[SaveData.inst.optionSettings.language == Language.EN ? 1 : 0, 2];
            // 色はOKが非選択状態で初期化
            Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_off");
            Ngui_Lib.ChangeTexture(Obj_Cancel, "None_button_active");
            break;
        }
    }

    /// <summary>
    /// Reads the total free bytes on C: and formats them with the largest unit the value exceeds,
    /// truncating. For example, 5,368,709,120 bytes is over 1 GB and gives 5368709120 / 1073741824
    /// = 5, shown as "5GB". Exactly 1 GB is not over the GB limit, so it gives "1024MB". On failure
    /// the result is "0" with no unit.
    /// </summary>
    private string Check_DiskSpace()
    {
        ulong    free, total, totalFree;
        totalFree = 0;

        // The third out value is the volume's total free bytes, not the first value, which is the
        // amount available to the caller.
        if (GetDiskFreeSpaceEx("C:\\", out free, out total, out totalFree) == false) {
            return "0";
        }

        string word = String.Empty;
        int size = 0;
        if (totalFree > UNIT_GB) {
            size = (int)(totalFree / UNIT_GB);
            word = size + "GB";

        }
        else if (totalFree > UNIT_MB) {
            size = (int)(totalFree / UNIT_MB);
            word = size + "MB";

        }
        else {
            size = (int)(totalFree / UNIT_KB);          // キロバイトに変換
            word = size + "KB";

        }

        return word;
    }

    /// <summary>
    /// Uses the same largest-unit truncation as Check_DiskSpace, but adds a trailing space and a
    /// plain-bytes case below 1 KB. For example, 5,000,000 is over 1,048,576, giving 5000000 /
    /// 1048576 = 4, shown as "4MB ". 800 gives "800B ".
    /// </summary>
    private string GenerateWord_DiskUnit(int size)
    {
        string word = String.Empty;
        if (size > (int)UNIT_GB) {
            word = (size/(int)UNIT_GB) + "GB ";                       
        }
        else if (size > (int)UNIT_MB) {
            word = (size/(int)UNIT_MB) + "MB ";                      
        }
        else if (size > (int)UNIT_KB) {
            word = (size/(int)UNIT_KB) + "KB ";
        
        }
        else {
            word = (size) + "B ";
        }

        return word;
    }

    #region// -----プレイヤーの入力を更新する関数
    /// <summary>
    /// Returns true when the dialog should close. The caller reads the outcome from flg_result,
    /// which holds true for a confirmed create or erase.
    /// </summary>
    private bool UserInput()
    {
        bool flg_action = false;

        switch (m_Mode) {
        case MODE.CONFIRM_CREATE:
            // While the delay runs, input is not read at all, so a held or repeated press cannot
            // confirm at once.
            if (Delay > 0)
            {
                Delay -= Time.deltaTime;
            }
            else
            {
                // Because || short-circuits, Mouse_Input runs only when Confirm was not pressed.
                if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)
                    || Mouse_Input())
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                    flg_result = true;
                    flg_action = true;      // 動作終了で関数を抜ける
                }

                // Shows the checked texture on the frame that commits.
                if (flg_result == true)
                {
                    Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_chk");
                }
            }
            break;
        case MODE.SELECT_CREATE:
            // OK here does not close the dialog. It rebuilds the dialog as CONFIRM_CREATE with the
            // same text and layout changes Start uses for that mode.
            if (Select_State()) {
                if (flg_result == true) {
                    // モードを確認に切り替える
                    // キャッシュ作成ダイアログからキャッシュ作成確認ダイアログに切り替える
                    m_Mode = MODE.CONFIRM_CREATE;

                    // 文章も切り替える
                    UILabel label = Obj_Text.GetComponent<UILabel>();
                    label.text = MessageText[SaveData.inst.optionSettings.language == Language.EN ? 1 : 0, 1];
                    // キャンセルが常に存在しないので非表示する
                    Obj_Cancel.SetActive(false);
                    Vector3 l = Obj_Ok.transform.localPosition;
                    l.x = 0f;
                    Obj_Ok.transform.localPosition = l;

                    // 色も変更する
                    Ngui_Lib.ChangeTexture(Obj_Ok, "None_button_active");
                    Obj_Ok.SetActive(true);

                    // 続きの入力は誤操作防止のためnoの処理を入れる
                    flg_result = false;
                    Delay = 1.0f;
                }
                else {
                    // Cancel closes the dialog with flg_result false.
                    flg_result = false;
                    flg_action = true;      // 動作終了で関数を抜ける
                }
            }
            break;
        case MODE.SELECT_ERASE:
            // Erase closes on any committed choice, and flg_result carries the answer.
            flg_action = Select_State();
            break;
        }

        return flg_action;
    }
    #endregion

    #region// -----メイン更新
    void Update()
    {
        // Once flg_exit is set, the dialog stops reading input.
        if (flg_exit) {
            return;
        }

        if (UserInput()) {
            flg_active = false;
            flg_exit = true;
        }

    }
    #endregion

}
