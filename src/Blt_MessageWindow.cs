/*
 * Drives a confirmation window with a single Yes button. Awake wires the button's click and submit
 * to YesDecided and its cancel to Cancelled, each followed by a sound, and sets the label to
 * English or Japanese. YesDecided and Cancelled raise onYesDecided and onCancelled, which have no
 * null check and must be assigned first. SetMessage replaces the question text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


// メッセージウィンドウ
public class Blt_MessageWindow : Blt_MenuBase
{
    // プロパティ ---------------------------------------------------------------


    // 変数 ---------------------------------------------------------------------


    // 定数 ---------------------------------------------------------------------



    // イベントハンドラー -----------------------------------------------------------
    public delegate void OnYesDecided();
    public delegate void OnCancelled();

    public OnYesDecided onYesDecided { get; set; }
    public OnCancelled onCancelled { get; set; }



    // Initialization
    void Awake()
    {
        Blt_UIEventHandler eventHandler = transform.Find("Window/Yes").GetComponent<Blt_UIEventHandler>();
        // YesDecided and Cancelled play no sound themselves, so these wrappers add the sound after
        // each call.
        eventHandler.onPointerClick += (PointerEventData eventData) =>
        {
            YesDecided(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        };
        eventHandler.onSubmit += (BaseEventData eventData) =>
        {
            YesDecided(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        };
        eventHandler.onCancel += (BaseEventData eventData) =>
        {
            Cancelled(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        };
        eventHandler.onPointerEnter += OnPointerEnter;
        eventHandler.onMove += OnMove;
        Text text = transform.Find("Window/Yes/Text").GetComponent<Text>();
        // Any language other than Language.EN gets the Japanese label.
        text.text = (SaveData.inst.optionSettings.language == Language.EN) ? "Yes" : "はい";
    }

    // yes decided callback
    private void YesDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onYesDecided();
    }

    // no decided callback
    private void Cancelled(BaseEventData eventData)
    {
        // Cancel events arrive as BaseEventData, not PointerEventData, so this left-button check
        // lets them through.
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onCancelled();
    }

    private void OnPointerEnter(PointerEventData eventData)
    {
        // Hovering selects the object and plays the cursor sound only when it differs from the
        // current selection.
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
            SetGameObjectSelected(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        }
    }

    private void OnMove(AxisEventData eventData)
    {
        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down) {
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        }
    }

    // 表示メッセージを差し替える
    public void SetMessage(string mes, bool flg = false)
    {
        // Every call forces the font size to 18. With flg true the text moves to local (0, 44); a
        // later call with flg false leaves it where it was.
        transform.Find("Window/CheckText").GetComponent<Text>().text = mes;
        transform.Find("Window/CheckText").GetComponent<Text>().fontSize = 18;
        if (flg) {
            transform.Find("Window/CheckText").GetComponent<Text>().rectTransform.localPosition = new Vector3(0, 44);
        }
    }
}
