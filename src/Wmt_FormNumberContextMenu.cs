/*
 * Holds the four buttons of the form number right-click menu, wires each one to a handler passed
 * in, and dims the ones that are disabled. Initialize must run before SetButtonActive, because it
 * finds the child buttons named Copy, Cut, Paste and Delete.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Wmt_FormNumberContextMenu : MonoBehaviour
{
	private Button	mCopy;
	private Button	mCut;
	private Button	mPaste;
	private Button	mDelete;

	private Color	mTextColor;

	public void Initialize( UnityAction onCopy, UnityAction onCut, UnityAction onPaste, UnityAction onDelete )
	{
		mCopy = transform.Find( "Copy" ).GetComponent<Button>();
		mCut = transform.Find( "Cut" ).GetComponent<Button>();
		mPaste = transform.Find( "Paste" ).GetComponent<Button>();
		mDelete = transform.Find( "Delete" ).GetComponent<Button>();

		mCopy.onClick.AddListener( onCopy );
		mCut.onClick.AddListener( onCut );
		mPaste.onClick.AddListener( onPaste );
		mDelete.onClick.AddListener( onDelete );

		// The Copy label's colour is recorded as the base for all four labels. Later, disabled
		// labels keep this RGB at half alpha and enabled ones get full alpha.
		mTextColor = mCopy.GetComponentInChildren<Text>().color;
	}

	/// <summary>
	/// ボタンを活性化or非活性化
	/// </summary>
	/// <param name="copy">Copy.</param>
	/// <param name="paste">Paste.</param>
	public void SetButtonActive( bool copy, bool cut, bool paste, bool delete )
	{
		mCopy.GetComponentInChildren<Text>().color= new Color( mTextColor.r, mTextColor.g, mTextColor.b, copy ? 1.0f : 0.5f );
		mCut.GetComponentInChildren<Text>().color = new Color( mTextColor.r, mTextColor.g, mTextColor.b, cut ? 1.0f : 0.5f );
		mPaste.GetComponentInChildren<Text>().color = new Color( mTextColor.r, mTextColor.g, mTextColor.b, paste ? 1.0f : 0.5f );
		mDelete.GetComponentInChildren<Text>().color = new Color( mTextColor.r, mTextColor.g, mTextColor.b, delete ? 1.0f : 0.5f );

		// Setting interactable also stops disabled buttons from invoking the handlers registered
		// in Initialize.
		mCopy.interactable = copy;
		mCut.interactable = cut;
		mPaste.interactable = paste;
		mDelete.interactable = delete;
	}
}
