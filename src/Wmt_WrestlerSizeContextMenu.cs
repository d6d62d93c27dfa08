/*
 * Finds four buttons by child name, wires each to the given callback, and records the Copy label's
 * color as the base color. SetButtonActive keeps that RGB and uses full alpha for enabled buttons
 * and half alpha for disabled ones. Initialize must run before SetButtonActive.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Wmt_WrestlerSizeContextMenu : MonoBehaviour
{
	private Button mCopy = null;
	private Button mCut = null;
	private Button mPaste = null;
	private Button mDelete = null;
	private Color mTextColor;

	public void Initialize(UnityAction onCopy, UnityAction onCut, UnityAction onPaste, UnityAction onDelete)
	{
		mCopy = transform.Find("Copy").GetComponent<Button>();
		mCut = transform.Find("Cut").GetComponent<Button>();
		mPaste = transform.Find("Paste").GetComponent<Button>();
		mDelete = transform.Find("Delete").GetComponent<Button>();
		mCopy.onClick.AddListener(onCopy);
		mCut.onClick.AddListener(onCut);
		mPaste.onClick.AddListener(onPaste);
		mDelete.onClick.AddListener(onDelete);
		// Every button's label later reuses this color's RGB, so all four labels share the Copy
		// label's tint.
		mTextColor = mCopy.GetComponentInChildren<Text>().color;
	}

	public void SetButtonActive(bool copy, bool cut, bool paste, bool delete)
	{
		// A label with base color (0.2, 0.2, 0.2, 1) becomes (0.2, 0.2, 0.2, 0.5) when its button
		// is disabled.
		mCopy.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (copy) ? 1.0f : 0.5f);
		mCut.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (cut) ? 1.0f : 0.5f);
		mPaste.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (paste) ? 1.0f : 0.5f);
		mDelete.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (delete) ? 1.0f : 0.5f);
		mCopy.interactable = copy;
		mCut.interactable = cut;
		mPaste.interactable = paste;
		mDelete.interactable = delete;
	}

}
