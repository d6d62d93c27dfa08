/*
 * Overlay panel listing user and author names for four player slots. Awake caches the title and
 * per-slot Text objects, clears the slots and hides the root. SetUserName stores strings and
 * raises reqUpdateText, which UpdateText uses to copy them into the UI. Show and Hide toggle the
 * root through the showing flag, and Show refreshes the titles for the current language. The
 * instance is kept in inst and persists across scene loads.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// ユーザーID、社員ID表示処理
public class DispContentAuthor : MonoBehaviour
{
    /// <summary>
    /// Fixed slot count; every array and the Find paths UserNameElm_0 to UserNameElm_3 depend on
    /// it.
    /// </summary>
    private const int UserNum = 4; // プレイヤー数
    public static DispContentAuthor inst; // インスタンス
    // ゲームオブジェクト
    private GameObject rootObj;
    private Text textObj_Title_UserName;
    private Text textObj_Title_AuthorName;
    private Text[] textObj_UserName = new Text[UserNum];
    private Text[] textObj_AuthorName = new Text[UserNum];
    private Text[] textObj_Colon = new Text[UserNum];
    // 内部状態フラグ
    private bool showing = true; // 表示中か
    private bool isActive; // 表示してよいか
    private bool reqUpdateText; // テキスト更新要求
    // 内部データ
    private ButtonAct button = ButtonAct.Start;
    private string[] userName = new string[UserNum];
    private string[] authorName = new string[UserNum];

    // ゲームオブジェクトがアタッチされた時に呼ばれる処理
    private void Awake()
    {
        // インスタンスの設定
        inst = this;
        UnityEngine.Object.DontDestroyOnLoad(this);
        // ゲームオブジェクトの取得
        rootObj = gameObject.transform.Find("Image").gameObject;
        textObj_Title_UserName = rootObj.transform.Find("Title/UserName").gameObject.GetComponent<Text>();
        textObj_Title_AuthorName = rootObj.transform.Find("Title/AuthorName").gameObject.GetComponent<Text>();
        for(int idx = 0; idx < UserNum; ++idx)
        {
            GameObject elmRootObj = rootObj.transform.Find("UserName_Root/UserNameElm_" + idx).gameObject;
            textObj_UserName[idx] = elmRootObj.transform.Find("UserName").gameObject.GetComponent<Text>();
            textObj_Colon[idx] = elmRootObj.transform.Find("Colon").gameObject.GetComponent<Text>();
            textObj_AuthorName[idx] = elmRootObj.transform.Find("AuthorName").gameObject.GetComponent<Text>();
        }
        // 各種状態の初期化
        ClearAllUserName();
        // 指定なし
        Hide();
    }

    // 表示する
    public void Show()
    {
        // GetSceneByName is only valid for a loaded scene, so the panel never opens while the
        // online menu scene is loaded. Show also does nothing if the panel is already showing.
        Scene scene = SceneManager.GetSceneByName("Scene_Online_Menu");
        if(showing || scene.IsValid())
        {
            return;
        }
        // Title strings are re-read from StringData on each Show, so a language change takes
        // effect the next time the panel opens.
        int lang = (int)SaveData.GetLanguage();
        textObj_Title_UserName.text = StringData.DispContentAuthor_Title_UserName[lang];
        textObj_Title_AuthorName.text = StringData.DispContentAuthor_Title_AuthorName[lang];
        rootObj.SetActive(true);
        showing = true;
    }

    // 非表示にする
    public void Hide()
    {
        // showing starts true, so the Hide call in Awake really deactivates the root.
        if(!showing)
        {
            return;
        }
        rootObj.SetActive(false);
        showing = false;
    }

    // ユーザー名の設定
    public void SetUserName(int idx, string user_id, string author_id)
    {
        // 引数チェック
        if(idx < 0 || idx >= UserNum)
        {
            return;
        }
        // Null becomes empty so UpdateText can test both fields uniformly.
        if(user_id == null)
        {
            user_id = string.Empty;
        }
        if(author_id == null)
        {
            author_id = string.Empty;
        }
        // 設定
        userName[idx] = user_id;
        authorName[idx] = author_id;
        // Stores only; the Text objects change when UpdateText runs.
        reqUpdateText = true;
    }

    // すべてのユーザー名のクリア
    public void ClearAllUserName()
    {
        // Uses SetUserName for each slot, so clearing also raises reqUpdateText.
        for(int idx = 0; idx < UserNum; ++idx)
        {
            SetUserName(idx, string.Empty, string.Empty);
        }
    }

    // ユーザー名表示の可能状況を設定
    public void Activate(bool sw)
    {
        isActive = sw;
    }

    // 呼び出しボタンの設定
    public void SetButton(ButtonAct btn)
    {
        button = btn;
    }

    // ユーザー名のテキスト更新
    public void UpdateText()
    {
        // 各ユーザー情報の設定
        for(int idx = 0; idx < UserNum; ++idx)
        {
            textObj_UserName[idx].text = userName[idx];
            textObj_AuthorName[idx].text = authorName[idx];
            // An empty slot hides its colon.
            if (string.IsNullOrEmpty(userName[idx]) && string.IsNullOrEmpty(authorName[idx]))
            {
                textObj_Colon[idx].gameObject.SetActive( false );
            }
            else
            {
                textObj_Colon[idx].gameObject.SetActive( true );
                // When only the user name is set, it fills both columns; for example, user "abc"
                // with no author shows "abc" twice.
                if (string.IsNullOrEmpty(authorName[idx]))
                {
                    textObj_AuthorName[idx].text = userName[idx];
                }
            }
        }
    }

    // 更新処理
    public void Update()
    {
        isActive = false;
        if(!isActive)
        {
            Hide();
            return;
        }
        if(GamePadMan.GetButton(PadPort.Pad1, button))
        {
            Show();
            // Text is rewritten only after a change, not every frame.
            if(reqUpdateText)
            {
                UpdateText();
                reqUpdateText = false;
            }
        }
        else
        {
            Hide();
        }
    }
}
