/*
 * Warning popup. Its texts come from inspector strings or from code, and the shorter
 * SetSelfWarning overloads fill in the inspector label and button text. DrawWarning and
 * UnDrawWarning show and hide the window together with its blocker, and the button hides them.
 * Instance is set in Start and is null before that.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_WarningSetting : MonoBehaviour
{
	[SerializeField] private GameObject mWindow;
	[SerializeField] private GameObject mBlocker;

	[SerializeField] private Text mTLavel;
	[SerializeField] private Text mTMes;
	[SerializeField] private Text mTBtn;

	[SerializeField] [Header("見出し、ラベル、枠の文字")]
	private string mLavel;

	[SerializeField] [TextArea(4,4)] [Header("メッセージ。全角文字で最大88文字。中央揃えになってます。")]
	private string mMessage;

	[SerializeField] [Header("ボタンの文字")]
	private string mButtonText;

	private static Wmt_WarningSetting mInst;

	private void Start()
	{
		mInst = this;
	}

	// 常時表示させたい場合
	private void SetDefaultWarning()
	{
		mTLavel.text = mLavel;
		mTMes.text = mMessage;
		mTBtn.text = mButtonText;
	}

	// コードから文字指定して呼ぶ
	public void SetSelfWarning(string message)
	{
		// Each overload passes down to the three-argument one. That one only sets the texts, so
		// DrawWarning must be called to show the window.
		SetSelfWarning(message, mLavel);
	}

	public void SetSelfWarning(string message, string lavel)
	{
		SetSelfWarning(message, lavel, mButtonText);
	}

	public void SetSelfWarning(string message, string lavel, string btn)
	{
		mTMes.text = message;
		mTLavel.text = lavel;
		mTBtn.text = btn;
	}

	// 枠表示
	public void DrawWarning()
	{
		mWindow.SetActive(true);
		mBlocker.SetActive(true);
	}

	// 枠たたむ
	public void UnDrawWarning()
	{
		mWindow.SetActive(false);
		mBlocker.SetActive(false);
	}

	// ボタンクリック
	public void OnClickBtn()
	{
		// The button only hides the window; it does not clear the texts.
		UnDrawWarning();
	}


	public static Wmt_WarningSetting Instance
	{
		get
		{
			return mInst;
		}
	}
}
