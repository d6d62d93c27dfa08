/*
 * A scrollable file list that shows a window of rows over m_SoundFileList. m_StartIndex is the
 * list position of the top row and m_ListIndex is the highlighted row, so the chosen file is
 * m_StartIndex + m_ListIndex. Wheel, scrollbar drag and up/down moves change those two numbers and
 * then rerun SetText, ConnectNavigation and RefreshSaveID (plus RefreshScrollBarPosition, except
 * when the bar itself moved). That redraws the labels, relinks navigation and renumbers SaveIDs
 * before onSelect reports the selection. This class never adds to m_Items or m_SoundFileList, and
 * SetupScrollBar reads their counts, so both must be filled first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class USBImportListWindow : USBImportMenuBase {
	public delegate void OnDecide(string FileName);
	public delegate void OnSelect(int SaveID);
	public delegate void OnCancel();

	/// <summary>
	/// onSelect and onCancel are invoked without null checks, so they must be assigned before the
	/// window is enabled or gets input.
	/// </summary>
	public OnDecide onDecide { get; set; }
	public OnSelect onSelect { get; set; }
	public OnCancel onCancel { get; set; }

	protected GameObject m_ItemPrefab = null;

	private Transform m_Cursor = null;
	private Scrollbar m_Scrollbar = null;
	private Vector3 m_CursorTopPosition = Vector3.zero;

	protected List<USBImportListItem> m_Items = new List<USBImportListItem>();
	protected List<MySound_FileList> m_SoundFileList = new List<MySound_FileList>();
	protected int m_StartIndex = 0;
	protected int m_ListIndex = 0;
	/// <summary>
	/// SetText and ConnectNavigation handle at most this many rows per pass and also stop at the
	/// file count, so with 5 files only rows 0 to 4 are touched.
	/// </summary>
	protected const int MaxFile = 12;

	protected override void Awake() {
		base.Awake();

		var tHandler = GetComponent<USBImportUIEventHandler>();
		tHandler.onScroll += Scroll;
		tHandler.onCancel += (BaseEventData eventData) => { Cancel(); };

		m_ItemPrefab = (GameObject)Resources.Load("Interface/USBImport/Prefab/USBImportListItem");
		m_Cursor = transform.Find("Cursor");
		m_Scrollbar = GetComponentInChildren<Scrollbar>();
		// ValueChanged
		m_Scrollbar.onValueChanged.AddListener((float value) => {
			// A bar with one step or fewer has no range to scroll, so moving it changes nothing.
			if (m_Scrollbar.numberOfSteps > 1 && m_Items.Count > 0) {
				int tTempStartIndex = m_StartIndex;
				// The top of the bar (value 1) is the start of the list. For example, with 20
				// files and 12 rows there are 9 steps, each 1/8 wide: value 1 gives start 0, value
				// 0.5 gives round(4) = 4, and value 0 gives 8.
				m_StartIndex = Mathf.RoundToInt((1f - value) / (1f / ((m_Scrollbar.numberOfSteps - 1))));
				if (m_StartIndex != tTempStartIndex) {
					SetText();
					ConnectNavigation();
					RefreshSaveID();
					onSelect(m_Items[m_ListIndex].SaveID);
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
				}
			}
		});
		// The first row's cursor height is kept for SetCursorTop.
		m_CursorTopPosition = m_Cursor.transform.position;
	}

	protected void Start() {
	}

	protected void Update() {
		if (EventSystem.current == null) {
			return;
		}

		// This keeps pad and keyboard focus on the list: whenever nothing is selected, the
		// highlighted row is selected again.
		if (EventSystem.current.currentSelectedGameObject == null && 0 < m_Items.Count) {
			if (m_Items[0].gameObject != null) {
				EventSystem.current.SetSelectedGameObject(m_Items[m_ListIndex].gameObject);
			}
		}
	}

	protected virtual void OnEnable() {
		// Re-reports the current row each time the window is shown.
		if(m_ListIndex < m_Items.Count) {
			onSelect(m_Items[m_ListIndex].SaveID);
		}
	}

	private void OnDisable() {
		// This resets the bar to the top. If the value changes, the listener above sets
		// m_StartIndex to 0 when the bar has steps.
		m_Scrollbar.value = 1.0f;
	}

	public override GameObject GetGameObject(int value) {
		Transform tContent = GetGameObject("Items/").transform;
		// An index past the last row returns the window's own object rather than null.
		if (value < tContent.childCount) {
			return GetGameObject("Items/").transform.GetChild(value).gameObject;
		}

		return this.gameObject;
	}

	protected void Scroll(PointerEventData eventData) {
		int tTempStartIndex = m_StartIndex;
		// The wheel delta is negated, so one notch up moves the top row one file earlier. The cast
		// truncates, so a delta of -0.5 moves nothing.
		m_StartIndex += (int)(-eventData.scrollDelta.y);
		// Upper bound is the number of hidden files; if there are fewer files than rows the bound
		// is held at 0, so Clamp yields 0.
		m_StartIndex = Mathf.Clamp(m_StartIndex, 0, Mathf.Max(0, m_SoundFileList.Count - m_Items.Count));
		// Only a real change redraws and plays the sound, so scrolling against either end is
		// silent. The highlighted row stays put while the file under it changes.
		if (m_StartIndex != tTempStartIndex) {
			SetText();
			ConnectNavigation();
			RefreshScrollBarPosition();
			RefreshSaveID();
			onSelect(m_Items[m_ListIndex].SaveID);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		}
	}

	protected virtual void Decide(BaseEventData eventData) {
		// Clicks count only with the left button. Submit events from keys or pads are not
		// PointerEventData, so they pass this check. The base version only plays the select sound.
		if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
			return;
		}
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
	}

	private void Cancel() {
		onCancel();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
	}

	protected string GetFileName(BaseEventData eventData) {
		return eventData.selectedObject.GetComponent<USBImportListItem>().file_name;
	}

	protected void MoveCursor(AxisEventData eventData) {
		int tTempStartIndex = m_StartIndex;
		int tTempListIndex = m_ListIndex;
		// Moving up from the top row at start 0 wraps to the last file. With 20 files and 12 rows
		// this gives start 8 and row 11; moving down from there wraps back to start 0 and row 0.
		if (eventData.moveDir == MoveDirection.Up) {
			if (m_ListIndex == 0) {
				if (m_StartIndex != 0) {
					m_StartIndex--;
				}
				else {
					m_StartIndex = m_SoundFileList.Count - m_Items.Count;
					m_ListIndex = m_Items.Count - 1;
				}
			}
			else {
				m_ListIndex--;
			}
		}
		else if (eventData.moveDir == MoveDirection.Down) {
			if (m_ListIndex == (m_Items.Count - 1)) {
				if ((m_StartIndex < (m_SoundFileList.Count - m_Items.Count))) {
					m_StartIndex++;
				}
				else {
					m_StartIndex = 0;
					m_ListIndex = 0;
				}
			}
			else {
				m_ListIndex++;
			}
		}
		// The sound plays only on a real move, but the redraw below runs for every move event,
		// including left and right.
		if(m_StartIndex != tTempStartIndex || m_ListIndex != tTempListIndex) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
		}

		SetText();
		ConnectNavigation();
		RefreshScrollBarPosition();
		RefreshSaveID();
		SetCursor(eventData);
	}

	protected void SetCursor(BaseEventData eventData) {
		var tPosition = m_Cursor.position;
		// Only y follows the row; the cursor keeps its own x and z.
		tPosition.y = eventData.selectedObject.transform.position.y;
		m_Cursor.position = tPosition;

		onSelect(m_Items[m_ListIndex].SaveID);
	}

	public void SetCursor(int index) {
		// Unlike the event overload, this one does not call onSelect. Because GetGameObject falls
		// back to the window, an index past the rows puts the cursor at the window's height.
		var tGameObject = GetGameObject(index);
		if (tGameObject == null) {
			return;
		}
		var tPosition = m_Cursor.position;
		tPosition.y = tGameObject.transform.position.y;
		m_Cursor.position = tPosition;
	}

	public void SetCursorTop() {
		m_Cursor.position = m_CursorTopPosition;
	}

	protected void AddEventHandler(USBImportUIEventHandler handler) {
		handler.onScroll += Scroll;
		handler.onPointerClick += Decide;
		handler.onSubmit += Decide;
		handler.onPointerEnter += (PointerEventData eventData) => {
			// Hovering over a row that is not yet selected selects it and takes m_ListIndex from
			// the row's sibling position. This handler is added before SetCursor, so SetCursor
			// then reports the updated row.
			if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
				SetGameObjectSelected(eventData);
				m_ListIndex = GetChildIndex(handler.transform.parent, handler.transform);
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			}
		};
		handler.onPointerEnter += SetCursor;
		handler.onMove += MoveCursor;
		handler.onCancel += (BaseEventData eventData) => { Cancel(); };
	}

	/// <summary>
	/// 指定したTransformがParent配下の何番目に位置するかを取得する
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="child"></param>
	/// <returns></returns>
	protected int GetChildIndex(Transform parent, Transform child) {
		int tIndex = 0;

		// 親の配下にTransformがない場合0を返す
		if (!child.IsChildOf(parent)) {
			return tIndex;
		}

		// A deeper descendant passes IsChildOf but matches no direct child, so it also yields 0.
		for (int i = 0; i < parent.childCount; i++) {
			if (parent.GetChild(i).Equals(child)) {
				tIndex = i;
				break;
			}
		}
		return tIndex;
	}

	protected virtual void SetText() {
		for (int i = 0; i < MaxFile; i++) {
			if (m_SoundFileList.Count <= i) {
				break;
			}

			// Row i shows file m_StartIndex + i; with start 3, row 0 shows file 3. Only the file
			// name is filled and the other labels are cleared.
			int tOffset = m_StartIndex + i;
			m_Items[i].text = string.Empty;
			m_Items[i].file_name = m_SoundFileList[tOffset].name;
			m_Items[i].date = string.Empty;
			m_Items[i].slash = string.Empty;
		}
	}

	protected void ConnectNavigation() {
		for (int i = 0; i < MaxFile; i++) {
			if (i >= m_SoundFileList.Count) {
				break;
			}

			// While earlier files are hidden, the top row has no up target, so selection stays and
			// MoveCursor scrolls instead. At the start of the list, up wraps to the last row.
			if (i == 0) {
				if (m_StartIndex != 0) {
					m_Items[0].selectOnUp = null;
				}
				else {
					m_Items[0].selectOnUp = m_Items[m_Items.Count - 1].selectable;
				}
			}
			else if (i == m_Items.Count - 1) {
				// Each pass links row i and row i-1 both ways, so every adjacent pair gets an up
				// link and a down link.
				m_Items[i].selectOnUp = m_Items[i - 1].selectable;
				m_Items[i - 1].selectOnDown = m_Items[i].selectable;
				// The bottom row mirrors the top: its down target is null while later files are
				// hidden, and it wraps to row 0 at the end.
				if (m_StartIndex < (m_SoundFileList.Count - m_Items.Count)) {
					m_Items[i].selectOnDown = null;
				}
				else {
					m_Items[i].selectOnDown = m_Items[0].selectable;
				}
			}
			else {
				m_Items[i].selectOnUp = m_Items[i - 1].selectable;
				m_Items[i - 1].selectOnDown = m_Items[i].selectable;
			}
		}
	}

	protected void SetupScrollBar() {
		m_Scrollbar.value = 1.0f;
		// With 20 files and 12 rows, size is 0.6 and there are 9 steps. With 12 files or fewer
		// there is at most 1 step, so the bar is hidden.
		m_Scrollbar.size = (float)m_Items.Count / (float)m_SoundFileList.Count;
		m_Scrollbar.numberOfSteps = m_SoundFileList.Count - m_Items.Count + 1;
		m_Scrollbar.gameObject.SetActive(m_Scrollbar.numberOfSteps > 1);
	}

	protected void RefreshScrollBarPosition() {
		if (m_Scrollbar.gameObject.activeInHierarchy) {
			// This is the inverse of the listener's formula: start 4 of 8 gives 0.5. It is skipped
			// while the bar is hidden, which includes the case where the divisor would be 0.
			m_Scrollbar.value = 1f - (float)m_StartIndex / (float)(m_SoundFileList.Count - m_Items.Count);
		}
	}

	protected virtual void RefreshSaveID() {
		for (int i = 0; i < m_Items.Count; ++i) {
			// SaveID is each row's position in m_SoundFileList, so it follows scrolling.
			m_Items[i].SaveID = m_StartIndex + i;
		}
	}

	protected virtual string GetFileNameFromListIndex(int Index) {
		int SaveId = m_Items[Index].SaveID;
		return m_SoundFileList[SaveId].name;
	}
}
