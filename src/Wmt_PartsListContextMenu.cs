/*
 * Wires five named child buttons of a context menu to click actions supplied by the caller, and
 * toggles which of them can be used. Initialize must run first, since it looks up the buttons and
 * records the base label color that SetButtonActive later reuses for every label.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// パーツリスト　コンテキストメニュークラス
/// </summary>
public class Wmt_PartsListContextMenu : MonoBehaviour
{
	/// <summary>
	/// コピー
	/// </summary>
	private Button mCopy;

	/// <summary>
	/// カット
	/// </summary>
	private Button mCut;

	/// <summary>
	/// ペースト
	/// </summary>
	private Button mPaste;

	/// <summary>
	/// 挿入
	/// </summary>
	private Button mInsert;

	/// <summary>
	/// 削除
	/// </summary>
	private Button mDelete;

	/// <summary>
	/// テキスト色
	/// </summary>
	private Color mTextColor;

	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize(UnityAction onCopy, UnityAction onCut, UnityAction onPaste, UnityAction onInsert, UnityAction onDelete)
	{
		// Children are looked up by exact name, so renaming Copy, Cut, Paste, Insert or Delete in
		// the hierarchy breaks this lookup.
		mCopy = transform.Find("Copy").GetComponent<Button>();
		mCut = transform.Find("Cut").GetComponent<Button>();
		mPaste = transform.Find("Paste").GetComponent<Button>();
		mInsert = transform.Find("Insert").GetComponent<Button>();
		mDelete = transform.Find("Delete").GetComponent<Button>();

		mCopy.onClick.AddListener(onCopy);
		mCut.onClick.AddListener(onCut);
		mPaste.onClick.AddListener(onPaste);
		mInsert.onClick.AddListener(onInsert);
		mDelete.onClick.AddListener(onDelete);

		// The Copy label's color serves as the shared base, and all five labels are later
		// recolored from its RGB.
		mTextColor = mCopy.GetComponentInChildren<Text>().color;
	}

	/// <summary>
	/// ボタンの活性設定
	/// </summary>
	public void SetButtonActive(bool copy, bool cut, bool paste, bool insert, bool delete)
	{
		// Disabled labels keep the base RGB at alpha 0.5 and enabled ones at alpha 1.0;
		// interactable is set separately below so that clicks match the look.
		mCopy.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (copy ? 1.0f : 0.5f));
		mCut.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (cut ? 1.0f : 0.5f));
		mPaste.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (paste ? 1.0f : 0.5f));
		mInsert.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (insert ? 1.0f : 0.5f));
		mDelete.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, (delete ? 1.0f : 0.5f));

		mCopy.interactable = copy;
		mCut.interactable = cut;
		mPaste.interactable = paste;
		mInsert.interactable = insert;
		mDelete.interactable = delete;
	}
}
