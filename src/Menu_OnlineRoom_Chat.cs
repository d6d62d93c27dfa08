/*
 * Drives the online room's chat box, which has a text field and a scrolling log of room messages
 * capped at MaxLogs entries. Text can be submitted from the field's end-edit event or from a
 * gamepad Confirm in UpdateInput. Both paths pass the username label and the text to onSubmit,
 * clear the field, play the select sound and end focus through LostFocus. Update and LateUpdate
 * share m_LogAdded: a scrollbar size change or a new log entry sets it, and the next LateUpdate
 * moves the view to the bottom. Focus and LostFocus raise their events and swap the window
 * background sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class Menu_OnlineRoom_Chat : Menu_OnlineRoom_Selectable, IScrollHandler
{
	private Text m_Username;
	private const int MaxLogs = 100;

	[SerializeField]
	private Transform m_RoomLogParent;
	[SerializeField]
	private GameObject m_RoomLogPrefab;
	private List<Menu_OnlineRoom_RoomLog> m_RoomLog;

	private Menu_OnlineRoom_InputField m_InputField;
	private ScrollRect m_ScrollRect;
	/// <summary>
	/// Scrollbar size from the previous frame; Update compares the current size against it to
	/// notice that the log content changed height.
	/// </summary>
	private float m_ScrollbarSize; // scrollRect.verticalScrollbar.size
	/// <summary>
	/// Set by Update or by a log entry's onRoomLogAdd, and consumed by LateUpdate.
	/// </summary>
	private bool m_LogAdded;

	/// <summary>
	/// Reused for gamepad scrolling; only its scrollDelta is rewritten before each forwarded call.
	/// </summary>
	private PointerEventData m_EventDataCache;
	private Image BaseImage;

#region DELEGATES

	public delegate void OnFocus();
	public event OnFocus onFocus;
	public delegate void OnLostFocus();
	public event OnLostFocus onLostFocus;
	public delegate void OnSubmit(string username, string text);
	public event OnSubmit onSubmit;

#endregion DELEGATES

	public string username
	{
		get { return m_Username.text; }
		// The label stores the name with a full-width colon appended, and the getter returns the
		// label as shown, so onSubmit receives the name with that colon.
		set { m_Username.text = value + "："; }
	}

	public Color usernameColor
	{
		set { m_Username.color = value; }
	}

	protected override void Awake()
	{
		base.Awake();
		m_Username = transform.Find( "Username" ).GetComponent<Text>();
		m_RoomLog = new List<Menu_OnlineRoom_RoomLog>();

		m_InputField = GetComponentInChildren<Menu_OnlineRoom_InputField>();
		// Submits only when the field still holds text, but focus always ends; ResetInputAxes
		// clears input for the rest of the frame, so the key that ended editing is not read again
		// by other input checks.
		m_InputField.onEndEdit.AddListener( text =>
			{
				if ( text != null && !string.IsNullOrEmpty( m_InputField.text ) )
				{
					if ( onSubmit != null )
					{
						onSubmit( username, m_InputField.text );
					}
					m_InputField.text = string.Empty;
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				}
				LostFocus();
				Input.ResetInputAxes();
			} );
		m_InputField.onDeselect.AddListener( () =>
			{
				LostFocus();
			} );

		m_ScrollRect = GetComponentInChildren<ScrollRect>();
		m_EventDataCache = new PointerEventData( EventSystem.current );
		BaseImage = GetComponent<Image>();
	}

	public override void UpdateInput()
	{
		if ( m_InputField.isFocused )
		{
			if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm) && !Input.GetKey(KeyCode.Space))
			{
				if ( !string.IsNullOrEmpty( m_InputField.text ) )
				{
					if ( onSubmit != null )
					{
						onSubmit( username, m_InputField.text );
					}
					m_InputField.text = string.Empty;
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
				}
				LostFocus();
			}
			else if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) )
			{
				LostFocus();
			}
		}

		// While a scroll button is held, 0.2 per frame is fed to the ScrollRect as a wheel delta,
		// negative y for down and positive for up.
		if ( GamePadMan.GetButton( PadPort.Any, ButtonAct.ScrollDown ) )
		{
			Vector2 scrollDelta = m_EventDataCache.scrollDelta;
			scrollDelta.y = -0.2f;
			m_EventDataCache.scrollDelta = scrollDelta;
			OnScroll( m_EventDataCache );
		}
		else if ( GamePadMan.GetButton( PadPort.Any, ButtonAct.ScrollUp ) )
		{
			Vector2 scrollDelta = m_EventDataCache.scrollDelta;
			scrollDelta.y = 0.2f;
			m_EventDataCache.scrollDelta = scrollDelta;
			OnScroll( m_EventDataCache );
		}
	}

	private void Update()
	{
		// A size change means the content height changed, for example because a log was added or
		// trimmed, so the view is moved to the bottom again.
		if ( !Mathf.Approximately( m_ScrollRect.verticalScrollbar.size, m_ScrollbarSize ) )
		{
			m_LogAdded = true;
		}
		m_ScrollbarSize = m_ScrollRect.verticalScrollbar.size;
	}

	public void CloseSoftKeyboard()
	{
	}

	private void LateUpdate()
	{
		if ( m_LogAdded )
		{
			// A vertical scrollbar value of 0 is its bottom end.
			m_ScrollRect.verticalScrollbar.value = 0f;
			m_LogAdded = false;
		}
	}

	public void Focus()
	{
		if ( onFocus != null )
		{
			onFocus();
		}
		m_InputField.ActivateInputField();

		// 画像の切り替え
		 Texture2D img = Resources.Load("Interface/OnlineRoom/Textures/chat_window_on") as Texture2D;
		 BaseImage.sprite = Sprite.Create(img, new Rect(0, 0, img.width, img.height), Vector2.zero);
    
	}

	public void LostFocus()
	{
		if ( onLostFocus != null )
		{
               
			onLostFocus();
		}

		// SetSelectedGameObject may not be called while the EventSystem is already in the middle
		// of a selection, so the clear is skipped then.
		if(!EventSystem.current.alreadySelecting)
		{
			EventSystem.current.SetSelectedGameObject(null);

		}

		m_InputField.DeactivateInputField();

		// 画像の切り替え
		 Texture2D img = Resources.Load("Interface/OnlineRoom/Textures/chat_window") as Texture2D;
		 BaseImage.sprite = Sprite.Create(img, new Rect(0, 0, img.width, img.height), Vector2.zero);
	}

	public void AddRoomLog( string username, Color usernameColor, string text, Color textColor )
	{
		Menu_OnlineRoom_RoomLog roomLog = GameObject.Instantiate( m_RoomLogPrefab, m_RoomLogParent, false ).GetComponent<Menu_OnlineRoom_RoomLog>();
		roomLog.username = username;
		roomLog.usernameColor = usernameColor;
		roomLog.text = text;
		roomLog.textColor = textColor;
		roomLog.onRoomLogAdd += () =>
		{
			m_LogAdded = true;
		};
		m_RoomLog.Add( roomLog );
		// Once the list exceeds MaxLogs, the oldest entry is destroyed; for example, the 101st add
		// removes index 0 and leaves 100.
		if ( m_RoomLog.Count > MaxLogs )
		{
			GameObject.Destroy( m_RoomLog[0].gameObject );
			m_RoomLog.RemoveAt( 0 );
		}
	}

	public void AddRoomLogEnter( string username )
	{
		// Enter, leave and lost-connection notices use an empty username and white text, with the
		// player's name put before the text resource.
		AddRoomLog( string.Empty, Color.white, username + Menu_OnlineRoom_TextResources.Get( OnlineRoomText.Join ), Color.white );
	}

	public void AddRoomLogLeave( string username )
	{
		AddRoomLog( string.Empty, Color.white, username + Menu_OnlineRoom_TextResources.Get( OnlineRoomText.Left ), Color.white );
	}

	public void AddRoomLogConnectionLost( string username )
	{
		AddRoomLog( string.Empty, Color.white, username + Menu_OnlineRoom_TextResources.Get( OnlineRoomText.LostConnection ), Color.white );
	}

	public void OnScroll( PointerEventData eventData )
	{
		m_ScrollRect.OnScroll( eventData );
	}
}
