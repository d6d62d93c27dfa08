/*
 * Drives a five-button context menu for copy, cut, paste, insert and delete. Initialize must run
 * before SetButtonActive: it finds each child button by name, attaches the given click handlers
 * and records the Copy label's text colour. SetButtonActive then reuses that colour to show each
 * label at full or half alpha while switching the button's interactable state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Wmt_AnimListContextMenu : MonoBehaviour
{
    Button mCopy;
    Button mCut;
    Button mPaste;
    Button mInsert;
    Button mDelete;

    Color mTextColor;

    public void Initialize(UnityAction onCopy, UnityAction onCut, UnityAction onPaste, UnityAction onInsert, UnityAction onDelete)
    {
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

        // Only the Copy label is sampled, but SetButtonActive applies this RGB to all five labels,
        // so they end up sharing it.
        mTextColor = mCopy.GetComponentInChildren<Text>().color;
    }

    public void SetButtonActive(bool copy, bool cut, bool paste, bool insert, bool delete)
    {
        // An enabled button's label gets alpha 1 and a disabled one's gets 0.5. For example,
        // copy=false shows the Copy label in the stored RGB at half opacity.
        mCopy.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, copy ? 1f : 0.5f);
        mCut.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, cut ? 1f : 0.5f);
        mPaste.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, paste ? 1f : 0.5f);
        mInsert.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, insert ? 1f : 0.5f);
        mDelete.GetComponentInChildren<Text>().color = new Color(mTextColor.r, mTextColor.g, mTextColor.b, delete ? 1f : 0.5f);

        mCopy.interactable = copy;
        mCut.interactable = cut;
        mPaste.interactable = paste;
        mInsert.interactable = insert;
        mDelete.interactable = delete;
    }
}
