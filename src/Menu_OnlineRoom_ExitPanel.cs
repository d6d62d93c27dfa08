/*
 * An exit button panel that owns a confirmation window, built from a prefab under the
 * CanvasOverlay object. ShowWindow opens the window and fades it in, and deciding in the window
 * raises onExit. Cancel calls HideWindow, and when the fade-out ends the window is deactivated and
 * onWindowLostFocus fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_ExitPanel : Menu_OnlineRoom_Selectable
{
	private Menu_OnlineRoom_ExitWindow m_ExitWindow;
	private bool m_IsWindowOpen = false;

	public delegate void OnExit();
	public event OnExit onExit;
	public delegate void OnWindowFocus();
	public event OnWindowFocus onWindowFocus;
	public delegate void OnWindowLostFocus();
	public event OnWindowLostFocus onWindowLostFocus;

	protected override void Awake()
	{
		base.Awake();
		Transform overlay = GameObject.Find( "CanvasOverlay" ).transform;
		m_ExitWindow = (GameObject.Instantiate( Resources.Load( "Interface/OnlineRoom/Prefabs/ExitWindow" ), overlay, false ) as GameObject).GetComponent<Menu_OnlineRoom_ExitWindow>();
		m_ExitWindow.onDecide += () =>
			{
				if ( onExit != null )
				{
					onExit();
				}
			};
		m_ExitWindow.onCancel += () =>
			{
				HideWindow();
			};
		m_ExitWindow.onFadeOutEnd += () =>
			{
				m_ExitWindow.SetActive( false );
				if ( onWindowLostFocus != null )
				{
					onWindowLostFocus();
				}
			};
		// The window stays inactive until ShowWindow.
		m_ExitWindow.SetActive( false );

		GetComponentInChildren<Text>().text = Menu_OnlineRoom_TextResources.Get( OnlineRoomText.Exit );
	}

	public override void UpdateInput()
	{
		base.UpdateInput();
		// The window is driven through the panel only while it is open.
		if ( m_IsWindowOpen )
		{
			m_ExitWindow.UpdateInput();
		}
	}

	public void ShowWindow()
	{
		m_IsWindowOpen = true;
		m_ExitWindow.SetActive( true );
		m_ExitWindow.FadeIn( 0.1f );
		if ( onWindowFocus != null )
		{
			onWindowFocus();
		}
	}

	public void HideWindow()
	{
		// The flag is cleared before the fade starts, so the window stops getting input while it
		// fades out.
		m_IsWindowOpen = false;
		m_ExitWindow.FadeOut( 0.1f );
	}
}
