/*
 * Manages the three-button context menu. Initialize must run first: it finds the buttons, attaches
 * the copy, paste and delete callbacks, and records the copy label's color. SetButtonActive then
 * enables or disables each button and dims a disabled label to half alpha in that color.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Wmt_FileBankListContextMenu : MonoBehaviour {

  private Button mCopy;
  private Button mPaste;
  private Button mDelete;
  private Color mTextColor;

  public void Initialize(UnityAction onCopy, UnityAction onPaste, UnityAction onDelete) {
    mCopy = transform.Find("Copy").GetComponent<Button>();
    mPaste = transform.Find("Paste").GetComponent<Button>();
    mDelete = transform.Find("Delete").GetComponent<Button>();
    mCopy.onClick.AddListener(onCopy);
    mPaste.onClick.AddListener(onPaste);
    mDelete.onClick.AddListener(onDelete);
    mTextColor = mCopy.GetComponentInChildren<Text>().color;
  }

  public void SetButtonActive(bool copy, bool paste, bool delete) {
    // Only alpha changes: 1 when enabled, 0.5 when disabled.
    mCopy.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, copy ? 1.0f : 0.5f);
    mPaste.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, paste ? 1.0f : 0.5f);
    mDelete.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, delete ? 1.0f : 0.5f);
    mCopy.interactable = copy;
    mPaste.interactable = paste;
    mDelete.interactable = delete;
  }


}
