/*
 * Wraps the Steam gamepad on-screen keyboard. PadInput opens it, marks input active, and seeds the
 * result with the default text. The dismissal callback registered in OnEnable clears the active
 * flag and, if the text was submitted, replaces the result. Callers poll PadInput_IsActive, then
 * read PadInput_Result; when the keyboard fails to open, PadInput returns false and changes no
 * state.
 */
using UnityEngine;
using Steamworks;

public class Soft_Keyboard : MonoBehaviour {
	string								res_str;
	bool								flg_active;

	protected Callback<GamepadTextInputDismissed_t> m_GamepadTextInputDismissed;	// キーボードからのコールバック受け取り

	public void OnEnable()
	{
		m_GamepadTextInputDismissed = Callback<GamepadTextInputDismissed_t>.Create( OnGamepadTextInputDismissed );
	}

	public bool		PadInput( string title, string default_str, int string_max ) {
		bool ret_b = SteamUtils.ShowGamepadTextInput( EGamepadTextInputMode.k_EGamepadTextInputModeNormal, EGamepadTextInputLineMode.k_EGamepadTextInputLineModeSingleLine, title, 32u, default_str );
		if( ret_b ) {
			flg_active		= true;
			// If the keyboard is dismissed without submitting, this default remains the result.
			res_str			= default_str;
		}

		return ret_b;
	}

	public string	PadInput_Result() {
		return res_str;
	}

	public bool		PadInput_IsActive() {
		return flg_active;
	}

	void OnGamepadTextInputDismissed(GamepadTextInputDismissed_t pCallback)
	{
		if( pCallback.m_bSubmitted ) {
			//キーボードが閉じられた段階で取得した文字数
			uint		num = SteamUtils.GetEnteredGamepadTextLength();

			//取得した文字列入れる用の変数
		    string		getText;

			//SteamUtils.GetEnteredGamepadTextInput	取得した文字列
			//pCallback.m_unSubmittedText			取得した文字列のポインタ
			//pCallback.m_unSubmittedText+1			グローバルで取得するにはここを入れてあげないと受け取ることができません
			bool		input_res = SteamUtils.GetEnteredGamepadTextInput(out getText, pCallback.m_unSubmittedText+1);

			//コールバックから受け取ったstring型の変数にキーボードから取得した文字が格納されています。
			res_str = getText;
		}

		// キーボード入力中の状態を解除
		flg_active	= false;
	}
}
