/*
 * A two-button Cancel/OK dialog, reached through the static inst, that the pause menu opens to
 * confirm leaving a game mode. Show stores the pad to read, picks the message from messageText by
 * kind and language, puts the cursor on Cancel, clears the result to Invalid and enters Wait.
 * Update turns Wait into Exec one frame later, so input is first read on the frame after Show. In
 * Exec, left/right move a wrapping cursor, and confirm or cancel stores selectedItem and calls
 * Hide. Cancel also calls PauseMenu.inst.Disp(true); OK does not, so the caller acts on GetResult.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmationWindow : MonoBehaviour
{
	public static ConfirmationWindow inst;

	public enum MenuItem
	{
		Cancel,
		OK,

		Num,

		/// <summary>
		/// Invalid is declared after Num, so Num still gets the value 2 and serves as the item
		/// count for cursor wrapping.
		/// </summary>
		Invalid = -1,
	};
	public enum MessageKind 
	{
		Story,
		Tournament,
		League,
	};

	public void Show( MessageKind kind, PadPort port )
	{
		padPort = port;
		// The message row is the kind and the column is the language setting cast to int; each
		// kind has two columns.
		gameObject.SetActive( true );

		// 文字更新
		text_Message.text = messageText[(int)kind,(int)SaveData.inst.optionSettings.language];

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

		// Each Show starts again on Cancel and clears the last answer, so GetResult gives Invalid
		// until the player chooses.
		CurPos				= MenuItem.Cancel;
		selectedItem		= MenuItem.Invalid;
		state				= StateEnum.Wait;
	}
    public void Hide()
    {
		gameObject.SetActive( false );
		state				= StateEnum.Sleep;
    }

	/// <summary>
	/// Returns Invalid while the window is open, and Cancel or OK after a choice; it keeps that
	/// value until the next Show.
	/// </summary>
	public MenuItem GetResult() { return selectedItem; }

	private GameObject pauseWindowObj;
	/// <summary>
	/// Indexed by MenuItem cast to int; UpdateCursor moves the cursor image onto the entry for
	/// CurPos.
	/// </summary>
	private GameObject[] text_MenuItem = new GameObject[2];
    private GameObject image_Cursor;
    private Text text_Message;	// メッセージ

	private MenuItem CurPos;
	private MenuItem selectedItem = MenuItem.Invalid;  // 選択されたメニュー項目

	enum StateEnum
	{
		Sleep,	// なにもせず待機
		Wait,	// PauseWindowが出ている最中
		Exec,
	}
	private StateEnum state;

	private PadPort		padPort;

	/// <summary>
	/// Finds its child objects by name, then deactivates itself so nothing shows until Show; a
	/// missing child makes the lookup throw.
	/// </summary>
	void Awake()
    {
		inst                                = this;
        state                               = StateEnum.Sleep;

		image_Cursor						= this.gameObject.transform.Find("Image_Cursor").gameObject;
        text_MenuItem[ (int)MenuItem.Cancel ]= this.gameObject.transform.Find("Text_Cancel").gameObject;
        text_MenuItem[ (int)MenuItem.OK     ]= this.gameObject.transform.Find("Text_OK").gameObject;
        text_Message						= this.gameObject.transform.Find("Text_Message").gameObject.GetComponent<Text>();
        text_Message.text					= string.Empty;
		this.gameObject.SetActive( false );
    }

	private void UpdateCursor()
	{
		image_Cursor.transform.position = text_MenuItem[ (int)CurPos ].transform.position;
    }

	void Update_PauseMenu()
	{
		if( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorLeft  ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			// This can step to -1 (below Cancel); the wrap check after the input chain turns it
			// into OK.
			CurPos         = (MenuItem)(((int)CurPos) - 1);
		}
		else if( GamePadMan.GetButtonRepeating( padPort, ButtonAct.CursorRight ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			CurPos         = (MenuItem)(((int)CurPos) + 1);
		}
		else if ( GamePadMan.GetButtonDown( padPort, ButtonAct.Confirm ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			selectedItem = CurPos;

			// Confirming Cancel brings the pause menu back, the same as pressing the cancel
			// button.
			if( selectedItem == MenuItem.Cancel )
			{
				PauseMenu.inst.Disp(true);
			}

			Hide();
		}
		else if ( GamePadMan.GetButtonDown( padPort, ButtonAct.Cancel ) )
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			selectedItem = MenuItem.Cancel;
			PauseMenu.inst.Disp(true);
			Hide();
		}

		// Wraps the cursor: Cancel(0) - 1 = -1 becomes OK, and OK(1) + 1 = 2 = Num becomes Cancel.
		if( CurPos < 0 )           CurPos = MenuItem.OK;
		if( CurPos >= MenuItem.Num ) CurPos = MenuItem.Cancel;

		UpdateCursor();
	}

    void Update()
    {
		switch( state )
		{
		case StateEnum.Sleep:
			break;

		case StateEnum.Wait:
			// Skips one frame before handling input.
			state = StateEnum.Exec;
			break;

		case StateEnum.Exec:
			Update_PauseMenu();
			break;
		}
    }

	/// <summary>
	/// Rows follow MessageKind order (Story, Tournament, League); columns follow the language
	/// value.
	/// </summary>
	private static string[,] messageText =
	{
		//Story
		{
			"ファイティングロード2017\nfenratro・激動の2017年 ヘビー級編\n\nを終了します。\n後で続きをプレイする場合は\n前の画面でセーブしておいてください\n\n終了してよろしいですか？",
			"Exit Fighting Road 2017\n\nDRARIREN 2017: Battle for the Heavyweight Belt.\n\nBe sure to save your data first.\n\nAre you sure you want to exit game mode?",
		},
		//Tournament
		{
			"トーナメントを終了します。\n後で続きをプレイする場合は\n前の画面でセーブしておいてください\n\n終了してよろしいですか？",
			"Exit the tournament.\nBe sure to save your data first.\n\nAre you sure you want to exit tournament mode?",
		},
		//League
		{
			"リーグ戦を終了します。\n後で続きをプレイする場合は\n前の画面でセーブしておいてください\n\n終了してよろしいですか？",
			"Exit the league.\nBe sure to save your data first.\n\nAre you sure you want to exit league mode?",
		},
    };
}
