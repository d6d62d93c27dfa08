/*
 * Shows a confirmation board for a list of sponsors, built on FPM_Sponsor_Base's open, close,
 * scroll and state loop. Callers set the list and the main-menu flag before Open. Open then lays
 * the sponsors out as boards, one under another, and sets up the buttons. While the base is in its
 * wait state, Calc reads pad and mouse input to move the button cursor or decide. Deciding closes
 * the board, and IsReturn afterwards tells the caller whether Return was chosen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Confirmation board of the sponsor contracts: lists the chosen sponsors with an OK button and,
/// when reached from the sponsor selection, a Return button that goes back to it. Opened from the
/// main menu it only shows the sponsors under contract.
/// </summary>
public class FPM_Sponsor_Check : FPM_Sponsor_Base
{
	enum eBtn
	{
		btn_ok = 0,
		btn_return,

		num
	};

	private const float cCHECK_BASE_POS_X = -102f;
	private const float cCHECK_BASE_POS_Y = 193f;
	private const float cCHECK_OFFSET_Y = 142f;

	/// <summary>
	/// Never null: SetSelectSponsorList replaces a null list with an empty one.
	/// </summary>
	private List<FP_SponsorData> _select_list = new List<FP_SponsorData>();
	private List<FPM_Sponsor_Board> _board_list = new List<FPM_Sponsor_Board>();
	private bool _main_menu = false;
	private bool _return = false;
	private int _language = 0;

	protected override void Init()
	{
		base.Init();
		// Read once in Init, so button labels keep the language that was set when the board was
		// initialised.
		_language = (int)SaveData.inst.optionSettings.language;
	}

	protected override void Setting()
	{
		base.Setting();
		UpdateButton();
	}

	public void SetMainMenu(bool main_menu)
	{
		_main_menu = main_menu;
	}

	public void SetSelectSponsorList(List<FP_SponsorData> list)
	{
		// Must be called before Open, because Open builds the boards from this list.
		_select_list = (list != null) ? list : new List<FP_SponsorData>();
	}

	/// <summary>
	/// True when the board was left with Return, to choose the sponsors again.
	/// </summary>
	public bool IsReturn()
	{
		return _return;
	}

	public override void Open()
	{
		base.Open();
		// Cleared on each Open so a previous Return does not carry over.
		_return = false;
		CreateBoard();
		UpdateButton();
	}

	private void CreateBoard()
	{
		// Old boards are destroyed first, so reopening never stacks duplicates.
		foreach (FPM_Sponsor_Board board in _board_list)
		{
			if (board != null)
			{
				Destroy(board.gameObject);
			}
		}
		_board_list.Clear();
		if (_board_prefab == null)
		{
			return;
		}

		_hight_tabel = new float[_select_list.Count];
		for (int i = 0; i < _select_list.Count; i++)
		{
			GameObject obj = GameObject.Instantiate(_board_prefab, _board_parent, false);
			FPM_Sponsor_Board board = obj.GetComponent<FPM_Sponsor_Board>();
			Vector3 pos = obj.transform.localPosition;
			pos.x = cCHECK_BASE_POS_X;
			// Boards step downward by 142 from y 193; the third board (i = 2) sits at y -91.
			pos.y = cCHECK_BASE_POS_Y - (cCHECK_OFFSET_Y * i);
			obj.transform.localPosition = pos;
			board.SetSponsor(_select_list[i]);
			_board_list.Add(board);
			_hight_tabel[i] = cCHECK_OFFSET_Y;
		}
		// These base-class fields get 142 per board, so three sponsors give a total height of 426.
		_scroll_all_hight = cCHECK_OFFSET_Y * _select_list.Count;
	}

	// The return button exists only when the board follows the selection.
	private int GetButtonNum()
	{
		if (_btn_obj == null)
		{
			return 0;
		}
		// From the main menu only the first (OK) button is counted; otherwise every button in
		// _btn_obj is used.
		return _main_menu ? Mathf.Min(1, _btn_obj.Length) : _btn_obj.Length;
	}

	private void UpdateButton()
	{
		if (_btn_obj == null)
		{
			return;
		}
		for (int i = 0; i < _btn_obj.Length; i++)
		{
			// Buttons past GetButtonNum are deactivated. Label and highlight are still set on
			// every button.
			_btn_obj[i].SetActive(i < GetButtonNum());
			string label = (i == (int)eBtn.btn_ok) ? FP_StringData.FP_OK[_language] : FP_StringData.FP_ReturnButton[_language];
			Ngui_Lib.setText(_btn_obj[i].transform.GetChild(0).gameObject, label);
			Ngui_Lib.change_color(_btn_obj[i], (i == _btn_cursor) ? Color.yellow : Color.white);
		}
	}

	protected override void Calc()
	{
		base.Calc();
		if (_state == eState.wait)
		{
			UserInput();
		}
	}

	private void UserInput()
	{
		Menu_MouseInput.Check_HitObject();
		if (_scroll_bar != null)
		{
			ScrollCalc();
		}

		int num = GetButtonNum();
		// Left and right only cycle the cursor when there are at least two buttons, wrapping with
		// the modulo.
		if (num > 1 && (GamePadMan.GetButtonDown(padPort, ButtonAct.CursorLeft) || GamePadMan.GetButtonDown(padPort, ButtonAct.CursorRight)))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			_btn_cursor = (_btn_cursor + 1) % num;
			UpdateButton();
			return;
		}

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			Decide(_btn_cursor);
			return;
		}

		if (GamePadMan.GetButtonDown(padPort, ButtonAct.Cancel) || Input.GetMouseButtonDown(1))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
			// Cancel acts as OK from the main menu and as Return otherwise.
			Decide(_main_menu ? (int)eBtn.btn_ok : (int)eBtn.btn_return);
			return;
		}

		for (int i = 0; i < num; i++)
		{
			// Hovering moves the cursor to that button and left-clicking decides it. Only active
			// buttons, below num, are checked.
			if (_btn_obj[i] == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
					Decide(i);
				}
				else if (_btn_cursor != i)
				{
					_btn_cursor = i;
					UpdateButton();
				}
				break;
			}
		}
	}

	private void Decide(int btn)
	{
		// Only the Return button sets the flag, and OK and Return both close the board.
		_return = (btn == (int)eBtn.btn_return);
		Close();
	}
}
