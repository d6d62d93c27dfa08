/*
 * Drives the wrestler-size dropdown in the form editor and a copy/paste of per-part positions and
 * scales for one size. Changing the dropdown applies the size to the parts list and refreshes the
 * preview for the current bank. Copy snapshots the parts at the current size into the shared
 * static context. Paste builds a command holding a private clone of the clipboard plus a snapshot
 * of the current parts, so one action applies the clipboard and the other restores the snapshot.
 * Start must run before any other member, since it fills every field.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class Wmt_WrestlerSize : MonoBehaviour
{
	/// <summary>
	/// Set in Start and null until then, as is the context.
	/// </summary>
	private static Wmt_WrestlerSize mInst = null;
	private static Wmt_WrestlerSizeContext mContext = null;
	private Dropdown mDropdown = null;
	private GameObject mText = null;
	private Wmt_WrestlerSizeContextMenu mMenu = null;
	private GameObject mBlocker = null;
	private Wmt_Data mData = null;

	public static Wmt_WrestlerSize Instance
	{
		get
		{
			return mInst;
		}
	}

	public static Wmt_WrestlerSizeContext Context
	{
		get
		{
			return mContext;
		}
	}

	void Start()
	{
		mInst = this;
		// Each Start makes a fresh context, so any earlier copy buffer is dropped.
		mContext = new Wmt_WrestlerSizeContext();
		mDropdown = GetComponentInChildren<Dropdown>();
		mDropdown.onValueChanged.AddListener(OnValueChanged);
		// The listener is added first, so this assignment runs OnValueChanged when the value
		// differs from the dropdown's current one.
		mDropdown.value = SizeToValue(mContext.Size);
		mText = transform.Find("Text/Button").gameObject;
		mMenu = transform.parent.Find("ContextMenu").GetComponent<Wmt_WrestlerSizeContextMenu>();
		mMenu.Initialize(OnCopy, OnCut, OnPaste, OnDelete);
		mBlocker = transform.parent.Find("Blocker").gameObject;
		mBlocker.GetComponent<Button>().onClick.AddListener(OnBlockerClick);
		EventTrigger trigger = mText.AddComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback.AddListener(OnPointerDown);
		trigger.triggers.Add(entry);
		mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
	}

	void Update()
	{
		// Keyboard and pad shortcuts work only while the size label's button is the selected UI
		// object. Pad X copies on release; pad Y pastes on press.
		if (EventSystem.current.currentSelectedGameObject == mText)
		{
			if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
			{
				if (Input.GetKeyDown(KeyCode.C))
				{
					OnCopy();
				}
				else if (Input.GetKeyDown(KeyCode.X))
				{
					OnCut();
				}
				else if (Input.GetKeyDown(KeyCode.V))
				{
					OnPaste();
				}
			}
			else if (Input.GetKeyDown(KeyCode.Delete))
			{
				OnDelete();
			}
			//パッドボタン
			if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.XButton))
			{
				OnCopy();
			}
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
			{
				OnPaste();
			}
		}
	}

	public void SetDropdownValue(FormSizeEnum size)
	{
		mContext.Size = size;
		mDropdown.value = SizeToValue(size);
	}

	private void OnValueChanged(int value)
	{
		int _bank = Wmt_AnimBankSetting.context.bank.number;
		// The dropdown index is turned into a size first, then pushed to the parts list and
		// preview before the context records it.
		FormSizeEnum _size = ValueToSize(value);
		Wmt_PartsList.inst.SetWrestlerSize(_size);
		Wmt_Preview.inst.RefreshForm(_bank);
		mContext.Size = _size;
	}

	private void OnPointerDown(BaseEventData eventData)
	{
		PointerEventData _eventData = eventData as PointerEventData;
		PointerEventData.InputButton _btn = _eventData.button;
		GameObject _gameObject = _eventData.pointerCurrentRaycast.gameObject;
		string _name = _gameObject.name;
		// Only a right-click whose raycast hit an object named Button opens the menu.
		if (_name == "Button" && _btn == PointerEventData.InputButton.Right)
		{
			OnContextMenuActive(true);
		}
	}

	private void OnCopy()
	{
		OnContextMenuActive(false);
		FormPartsData[] _copy = Wmt_PartsList.inst.mParts.ToArray();
		mContext.Copy.Set(_copy, mContext.Size);
		mContext.CopyValid = true;
	}

	private void OnCut()
	{
		// Cut stores the same snapshot as copy and leaves the parts unchanged.
		OnContextMenuActive(false);
		FormPartsData[] _copy = Wmt_PartsList.inst.mParts.ToArray();
		mContext.Copy.Set(_copy, mContext.Size);
		mContext.CopyValid = true;
	}

	private void OnPaste()
	{
		OnContextMenuActive(false);
		if (!mContext.CopyValid)
		{
			return;
		}
		int _bank = Wmt_AnimBankSetting.context.bank.number;
		int _formIdx = Wmt_Preview.inst.GetFormIndex(_bank);
		// Slot 0 clones the clipboard, so later copies cannot change what this paste applies. Slot
		// 1 captures the current parts, at the current size, for restoring.
		Wmt_WrestlerSizeContext.WrestlerSizeCopy[] _copy = new Wmt_WrestlerSizeContext.WrestlerSizeCopy[2];
		_copy[0] = new Wmt_WrestlerSizeContext.WrestlerSizeCopy(mContext.Copy);
		_copy[1] = new Wmt_WrestlerSizeContext.WrestlerSizeCopy();
		_copy[1].Set(Wmt_PartsList.inst.mParts.ToArray(), mContext.Size);
		FormSizeEnum _size = mContext.Size;
		Wmt_CommandManager.inst.Do(new Wmt_Command(() =>
		{
			FormData _form = mData.GetFormData(_formIdx);
			CopySize(_copy[0], _form, _size);
			Wmt_Preview.inst.RefreshForm(_bank);
			Wmt_PartsList.inst.SetForm(_formIdx);
			// Runs last so the dropdown and context show the pasted size.
			SetDropdownValue(_size);
		}, () =>
		{
			FormData _form = mData.GetFormData(_formIdx);
			// The snapshot's size equals the target size, so CopySize takes an overwrite branch
			// here and restores the exact values.
			CopySize(_copy[1], _form, _copy[1].size);
			Wmt_Preview.inst.RefreshForm(_bank);
			Wmt_PartsList.inst.SetForm(_formIdx);
			SetDropdownValue(_copy[1].size);
		}));
	}

	private void OnDelete()
	{
		// Delete only closes the menu and changes no data.
		OnContextMenuActive(false);
	}

	public void OnContextMenuActive(bool isActive)
	{
		if (isActive)
		{
			RectTransform _menu = (RectTransform)mMenu.transform;
			RectTransform _parent = transform.parent.GetComponent<RectTransform>();
			Vector2 _pos = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(_parent, Input.mousePosition, Camera.main, out _pos);
			// Moves the menu by half its size so its top-left corner sits at the cursor, assuming
			// a centered pivot. A 200×100 menu is shifted by (100, -50).
			_pos += new Vector2(_menu.sizeDelta.x / 2.0f, -_menu.sizeDelta.y / 2.0f);
			_menu.localPosition = _pos;
			// Paste is dimmed and disabled until something has been copied.
			mMenu.SetButtonActive(true, true, mContext.CopyValid, true);
		}
		mMenu.gameObject.SetActive(isActive);
		mBlocker.SetActive(isActive);
	}

	private void OnBlockerClick()
	{
		OnContextMenuActive(false);
	}

	private int SizeToValue(FormSizeEnum size)
	{
		// The two tables are inverses only if FormSizeEnum orders S, M, L, G and Female as 0–4. An
		// index outside 0–4 throws.
		int[] _cnv = new int[] { 1, 2, 3, 4, 0 };
		return _cnv[(int)size];
	}

	private FormSizeEnum ValueToSize(int value)
	{
		FormSizeEnum[] _cnv = new FormSizeEnum[] { FormSizeEnum.Female, FormSizeEnum.S, FormSizeEnum.M, FormSizeEnum.L, FormSizeEnum.G };
		return _cnv[value];
	}

	private void CopySize(Wmt_WrestlerSizeContext.WrestlerSizeCopy src, FormData dst, FormSizeEnum size)
	{
		// For size M, pasting another size adds that size's positions onto the current M
		// positions. For example, M (1, 2) plus S (0.5, 0) gives (1.5, 2), and scale is replaced.
		// Pasting M onto any other size resets that size to zero offset and scale 1. The two
		// remaining cases overwrite. The loop runs to dst.partsNum while src holds 20 entries, so
		// more than 20 parts throws.
		if (size == FormSizeEnum.M)
		{
			if (src.size == FormSizeEnum.M)
			{
				for (int _partsId = 0; _partsId < dst.partsNum; _partsId++)
				{
					dst.formPartsList[_partsId].pos[(int)size] = src.param[_partsId].pos;
					dst.formPartsList[_partsId].scale[(int)size] = src.param[_partsId].scale;
				}
			}
			else
			{
				for (int _partsId = 0; _partsId < dst.partsNum; _partsId++)
				{
					dst.formPartsList[_partsId].pos[(int)size] += src.param[_partsId].pos;
					dst.formPartsList[_partsId].scale[(int)size] = src.param[_partsId].scale;
				}
			}
		}
		else
		{
			if (src.size == FormSizeEnum.M)
			{
				for (int _partsId = 0; _partsId < dst.partsNum; _partsId++)
				{
					dst.formPartsList[_partsId].pos[(int)size] = Vector2.zero;
					dst.formPartsList[_partsId].scale[(int)size] = 1.0f;
				}
			}
			else
			{
				for (int _partsId = 0; _partsId < dst.partsNum; _partsId++)
				{
					dst.formPartsList[_partsId].pos[(int)size] = src.param[_partsId].pos;
					dst.formPartsList[_partsId].scale[(int)size] = src.param[_partsId].scale;
				}
			}
		}
	}

	public void SetWrestlerSize(FormSizeEnum size)
	{
		int _value = SizeToValue(size);
		// Sets only the dropdown; the context size changes only if this triggers OnValueChanged,
		// unlike SetDropdownValue.
		mDropdown.value = _value;
	}
}
