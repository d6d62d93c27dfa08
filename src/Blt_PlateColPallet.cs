/*
 * Shows a palette of ten colour swatches, filled from either the plate or the belt colour list.
 * Awake wires each swatch button's events. Choosing a swatch reads the colour back from its Color
 * image and passes it to on0Decided, while cancelling calls on0Canceled; both play a sound.
 * Neither delegate is null-checked, so both must be assigned before input arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


// プレート/ベルト色パレット
public class Blt_PlateColPallet : Blt_MenuBase
{
    // プロパティ ---------------------------------------------------------------



    // 変数 ---------------------------------------------------------------------



    // 定数 ---------------------------------------------------------------------



    // イベントハンドラー -----------------------------------------------------------
    public delegate void On0Decided(Color col);
    public delegate void On0Canceled();

    public On0Decided on0Decided { get; set; }
    public On0Canceled on0Canceled { get; set; }



    // Initialization
    void Awake()
    {
        // The ten slots are named Pallet/0 to Pallet/9, and each has a Button child that carries
        // the event handler.
        for (int i = 0; i < 10; ++i) {
            Blt_UIEventHandler eventHandler = transform.Find("Pallet/" + i + "/Button").GetComponent<Blt_UIEventHandler>();
            eventHandler.onPointerClick += Decided;
            eventHandler.onSubmit += Decided;
            eventHandler.onCancel += Canceled;
            eventHandler.onPointerEnter += OnPointerEnter;
            eventHandler.onMove += OnMove;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    // decided callback
    private void Decided(BaseEventData eventData)
    {
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        // selectedObject is the swatch button, and its parent's name is the slot number. A parent
        // with a non-numeric name ends the call without raising on0Decided. The parsed number is
        // not used further.
        GameObject go = eventData.selectedObject;
        int no = 0;
        if (int.TryParse(go.transform.parent.name, out no) == false) {
            return;
        }
        // The colour comes from the on-screen swatch, so it reflects whichever of SetPlateColors
        // or SetBeltColors ran last.
        Color col = go.transform.Find("Color").GetComponent<Image>().color;
        on0Decided(col);
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // cancel decided callback
    private void Canceled(BaseEventData eventData)
    {
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        on0Canceled();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    private void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
            SetGameObjectSelected(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        }
    }

    private void OnMove(AxisEventData eventData)
    {
        #region Expert thumb
        // Unlike the main menu, every move direction plays the cursor sound.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // プレートの色でパレットを更新する
    public void SetPlateColors()
    {
        // Slot i takes colour i, so the list may hold at most ten entries, or Find fails on the
        // missing slot. With fewer entries, the remaining swatches keep their previous colours.
        // SetBeltColors follows the same rule.
        for (int i = 0; i < Blt_Const.PlateColors.Length; ++i) {
            Image image = transform.Find("Pallet/" + i + "/Button/Color").GetComponent<Image>();
            image.color = (Color)Blt_Const.PlateColors[i];
        }
    }

    // ベルトの色でパレットを更新する
    public void SetBeltColors()
    {
        for (int i = 0; i < Blt_Const.BeltColors.Length; ++i) {
            Image image = transform.Find("Pallet/" + i + "/Button/Color").GetComponent<Image>();
            image.color = (Color)Blt_Const.BeltColors[i];
        }
    }
}
