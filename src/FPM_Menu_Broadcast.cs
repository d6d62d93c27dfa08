/*
 * Shows up to two broadcast title boards for the current progress and waits for the player before
 * returning to the main menu. Awake counts the registered broadcasts and lays out the boards from
 * that count. Update then moves from Fade_In to Wait, where UserInput polls the pad and mouse, and
 * then to Fade_Out, which starts the fade and the scene load. The main menu is told to open on its
 * Manage kind before that load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class FPM_Menu_Broadcast : MonoBehaviour
{
    private enum eState
    {
        Fade_In,
        Wait,
        Fade_Out,
        End
    }

    private enum eBoard
    {
        now,
        next,
        num
    }

    [SerializeField]
    FPM_Broadcast_title _boad_prefab;
    [SerializeField]
    Transform _board_parent;

    [SerializeField]
    GameObject _btn_obj;

    [SerializeField]
    Guide _guide;

    eState _state;

    int _language;

	PadPort padPort = PadPort.Any;

    FPM_Broadcast_title[] _boad_list;

    const float cPOINT_X = -102.0f;
    const float cPOINT_Y_1 = 110.0f;
    const float cPOINT_Y_2 = -120.0f;

    void Awake()
    {
        int count = 0;
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        _language = (int)SaveData.inst.optionSettings.language;
        FP_MainMenu.initialMenuKind = FP_MainMenu.MainMenuKind.Manage;
        _boad_list = new FPM_Broadcast_title[(int)eBoard.num];
        // Only entries with a non-zero BroadcastID count. For example, IDs {5, 0, 7} give a count
        // of 2.
        for(int i = 0; i < progress.regist_broadcast.Length; i++){
            if(progress.regist_broadcast[i].BroadcastID != 0){
                count++;
            }
        }
        // The layout below reads both entries, so _boad_prefab must be assigned.
        if (_boad_prefab != null)
        {
            for (int i = 0; i < _boad_list.Length; i++)
            {
                _boad_list[i] = Instantiate(_boad_prefab, _board_parent, false);
                // The now board gets SetTitle(..., false). The next board gets SetTitle(..., true)
                // and is tinted grey.
                if (i == (int)eBoard.now){
                    _boad_list[i].SetTitle(_language, false);
                }else{
                    _boad_list[i].SetTitle(_language, true);
                    _boad_list[i].GetBoardObj().ChangeColor(Color.grey);
                }
            }
        }
        // eBoard.num is 2. With two broadcasts the boards sit at x -102, with y 110 and -120. With
        // one, the now board is centred at y 0 and the other is hidden. Any other count, including
        // zero or more than two, hides both.
        if(count==(int)eBoard.num){
            Vector3 pos = _boad_list[(int)eBoard.now].transform.localPosition;
            pos.x = cPOINT_X;
            pos.y = cPOINT_Y_1;
            _boad_list[(int)eBoard.now].transform.localPosition = pos;
            pos = _boad_list[(int)eBoard.next].transform.localPosition;
            pos.x = cPOINT_X;
            pos.y = cPOINT_Y_2;
            _boad_list[(int)eBoard.next].transform.localPosition = pos;
        }else if(count==1){
            Vector3 pos = _boad_list[(int)eBoard.now].transform.localPosition;
            pos.x = cPOINT_X;
            pos.y = 0;
            _boad_list[(int)eBoard.now].transform.localPosition = pos;
            _boad_list[(int)eBoard.next].gameObject.SetActive(false);
        }else{
            _boad_list[(int)eBoard.now].gameObject.SetActive(false);
            _boad_list[(int)eBoard.next].gameObject.SetActive(false);
        }
        Ngui_Lib.AddBoxCollider(_btn_obj, 0f);
    }

	// Use this for initialization
	void Start () {
        // Runs over both boards, hidden ones included, giving each its index as the view index.
        for (int i = 0; i < _boad_list.Length; i++)
        {
            _boad_list[i].GetBoardObj().SetViewIndex(i);
            _boad_list[i].GetBoardObj().UpdateView();
        }
        Ngui_Lib.ChangeTexture(_btn_obj, "dialog_button_02");

        Fade.inst.FadeIn(10, 0);

        ScrollText.inst.SetText(string.Empty);
        _guide.ChangeID(32);
        int language = (int)SaveData.GetLanguage();
        ScrollText.inst.SetText(FP_StringData.MainMenu_Guide_Manage[language, 3]);

	}
	
	// Update is called once per frame
	void Update () {
	    switch (_state)
        {
            // Fade_In is the enum's first value, so this is the state a new instance starts in.
            case eState.Fade_In:
                if (!Fade.inst.IsFadeIn())
                {
                    _state = eState.Wait;
                }
                break;
            case eState.Wait:
                UserInput();
                break;
            // Fade_Out lasts a single frame. It starts the fade and the coroutine once and then
            // switches to End. End has no case, so Update does nothing after that.
            case eState.Fade_Out:
                Fade.inst.FadeOut(10, 0);
                StartCoroutine("LoadNextScene", "Scene_FP_MainMenu");
                _state = eState.End;
                break;
        }
	}


    IEnumerator LoadNextScene(string next_scene)
    {

        // フェードアウトが完了するまで待つ
        while (!Fade.GetInst().IsFadeFinish())
        {
            // Waiting zero seconds resumes on a following frame, so the loop polls once per frame.
            yield return new WaitForSeconds(0f);
        }
        AsyncOperation async = SceneManager.LoadSceneAsync(next_scene);
        //シーン遷移をすぐにするかどうか。
        //trueにしていると、ロード完了時に自動でシーン遷移が発生する。
        async.allowSceneActivation = false;

        //ロード進捗が90%になるまで待機させる
        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0f);
        }

        //進捗が90%になったらシーン遷移を許可する。
        async.allowSceneActivation = true;

        //次の処理を待機させる。制御を返す
        yield return async;
    }

    /// <summary>
    /// Returns false on every path.
    /// </summary>
    bool UserInput()
    {
        Menu_MouseInput.Check_HitObject();
        if(GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm)){
            Confirm();
        }
        // Cancel and a right mouse click do the same as Confirm. All three checks run in one
        // frame, so Confirm can run more than once. It only sets the texture and the state.
        if(GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
        {
            Confirm();
        }
        // A left click counts only when the object under the mouse is the button. Only this path
        // plays the select sound.
        if(_btn_obj == Menu_MouseInput.GetHiTObject()){
            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
                Confirm();
            }
        }
        return false;
    }

    void Confirm()
    {
        Ngui_Lib.ChangeTexture(_btn_obj, "dialog_button_04");
        _state = eState.Fade_Out;
    }
}
