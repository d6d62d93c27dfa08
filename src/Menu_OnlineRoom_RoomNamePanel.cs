/*
 * Shows the room name as a selectable label and owns a pop-up window, created from a prefab under
 * CanvasOverlay, for editing that name. ShowInputWindow seeds the window with the current name,
 * fades it in and raises onWindowFocus. Deciding or cancelling fades the window out, and only once
 * the fade ends is it deactivated and onWindowLostFocus raised. A changed name is written to the
 * label and reported through onChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_RoomNamePanel : Menu_OnlineRoom_Selectable
{
    /////////////////////////////////////////////////////////////////
    // delegates
    /////////////////////////////////////////////////////////////////

    public delegate void OnChange(string roomname);         // 変更した
    public delegate void OnWindowFocus();                   // ウィンドウがフォーカスした
    public delegate void OnWindowLostocus();                // ウィンドウがフォーカス解除された


    /////////////////////////////////////////////////////////////////
    // events
    /////////////////////////////////////////////////////////////////

    public event OnChange           onChange;
    public event OnWindowFocus      onWindowFocus;
    public event OnWindowLostocus   onWindowLostFocus;
    


    /////////////////////////////////////////////////////////////////
    // Variables
    /////////////////////////////////////////////////////////////////

    public Text m_RoomName;

    private Menu_OnlineRoom_RoomNameInputWindow     m_InputWindow;


    public string text {
        set
        {
            m_RoomName.text = value;
        }
    }



	protected override void Awake()
	{
        base.Awake();

        // Replaces any inspector value with the first Text found under this object.
        m_RoomName = GetComponentInChildren<Text>();


        // 入力ウィンドウの準備
        Transform canvasOverlay = GameObject.Find("CanvasOverlay").transform;
        m_InputWindow = (Instantiate(Resources.Load("Interface/OnlineRoom/Prefabs/RoomNameInputWindow"), canvasOverlay, false)
            as GameObject).GetComponent<Menu_OnlineRoom_RoomNameInputWindow>();

        // イベント
        m_InputWindow.onDecide += (roomname) =>
        {
            // onChange fires only for a different name: deciding "Room1" while the label already
            // reads "Room1" just closes the window.
            if (roomname != m_RoomName.text)
            {
                // 部屋名の設定
                m_RoomName.text = roomname;
                // 変更通知
                if(onChange != null)
                {
                    onChange(roomname);
                }
            }

            HideInputWindow();
        };
        m_InputWindow.onCancel += () =>
        {
            HideInputWindow();
        };
        // Deactivation waits for the fade-out to finish, so the window stays visible while it
        // fades.
        m_InputWindow.onFadeOutEnd += () =>
        {
            m_InputWindow.SetActive(false);


            if(onWindowLostFocus != null)
            {
                onWindowLostFocus();
            }
        };

        m_InputWindow.SetActive(false);
	}

    public override void UpdateInput()
    {
        base.UpdateInput();

        // Forwards every call, so the window's input polling depends on the owner updating this
        // panel.
        m_InputWindow.UpdateInput();
    }

	public void ShowInputWindow()
    {
        m_InputWindow.text = m_RoomName.text;
        m_InputWindow.SetActive(true);
        m_InputWindow.FadeIn(0.1f);

        if(onWindowFocus != null)
        {
            onWindowFocus();
        }
    }

    public void HideInputWindow()
    {
        m_InputWindow.FadeOut(0.1f);
    }
}
