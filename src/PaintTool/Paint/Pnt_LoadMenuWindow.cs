/*
 * Runs a three-item load menu that works with both gamepad and pointer, and both routes share
 * m_MenuType as the highlighted item. Awake hooks hover and click on each item. The owner calls
 * UpdateInput each frame while the window is shown; it moves the selection with wraparound and
 * raises onDecide or onCancel. Each selection change goes through SetCursorPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace PaintTool.Paint
{
	public class Pnt_LoadMenuWindow : MonoBehaviour
	{
		/// <summary>
		/// The wraparound in UpdateInput relies on LoadPreset being the lowest value,
		/// LoadExternalImage the last, and Num one past it.
		/// </summary>
		private LoadMenuEnum m_MenuType;
		private RectTransform m_Cursor;
		private RectTransform m_LoadPresetRect;
		private RectTransform m_LoadWrestlerRect;
		private RectTransform m_LoadExternalImageRect;

		public delegate void OnDecide(LoadMenuEnum menu);
		public delegate void OnCancel();

		public event OnDecide onDecide;
		public event OnCancel onCancel;

		void Awake()
		{
			// Paths are relative to this object, so the prefab must keep these children; Find
			// returning null would make GetComponent throw here.
			m_Cursor = transform.Find("Window/Cursor").GetComponent<RectTransform>();
			m_LoadPresetRect = transform.Find("Window/Item/LoadPreset").GetComponent<RectTransform>();
			m_LoadWrestlerRect = transform.Find("Window/Item/LoadWrestler").GetComponent<RectTransform>();
			m_LoadExternalImageRect = transform.Find("Window/Item/LoadExternalImage").GetComponent<RectTransform>();

			{
				// Each item gets its own EventTrigger: hover moves the selection through
				// OnPointerEnter, and a click confirms it through OnPointerClick.
				EventTrigger triggerLoadPreset = m_LoadPresetRect.gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerEnter;
				entry.callback.AddListener(OnPointerEnter);
				triggerLoadPreset.triggers.Add(entry);

				entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerClick;
				entry.callback.AddListener(OnPointerClick);
				triggerLoadPreset.triggers.Add(entry);
			}

			{
				EventTrigger triggerLoadWrestler = m_LoadWrestlerRect.gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerEnter;
				entry.callback.AddListener(OnPointerEnter);
				triggerLoadWrestler.triggers.Add(entry);

				entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerClick;
				entry.callback.AddListener(OnPointerClick);
				triggerLoadWrestler.triggers.Add(entry);
			}

			{
				EventTrigger triggerLoadExternalImage = m_LoadExternalImageRect.gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerEnter;
				entry.callback.AddListener(OnPointerEnter);
				triggerLoadExternalImage.triggers.Add(entry);

				entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerClick;
				entry.callback.AddListener(OnPointerClick);
				triggerLoadExternalImage.triggers.Add(entry);
			}
		}

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void UpdateInput()
		{
			if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
			{
				// Wraps upward, e.g. up from LoadPreset drops below the first value and becomes
				// LoadExternalImage.
				m_MenuType--;
				if (m_MenuType < LoadMenuEnum.LoadPreset)
				{
					m_MenuType = LoadMenuEnum.LoadExternalImage;
				}

				SetCursorPosition(m_MenuType);
			}
			else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
			{
				// Down from LoadExternalImage reaches Num and wraps to LoadPreset.
				m_MenuType++;
				if (m_MenuType >= LoadMenuEnum.Num)
				{
					m_MenuType = LoadMenuEnum.LoadPreset;
				}

				SetCursorPosition(m_MenuType);
			}

			// Confirm is read after movement, so a move and a confirm in the same frame decide the
			// newly highlighted item.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
			{
				onDecide(m_MenuType);
			}
			else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
			{
				onCancel();
			}
		}

		private void SetCursorPosition(LoadMenuEnum type)
		{
			// Only y changes: the cursor keeps its own x and takes the chosen item's world-space
			// y; Num or any other value leaves it in place.
			Vector2 vPos = m_Cursor.position;
			if (type == LoadMenuEnum.LoadPreset)
			{
				vPos.y = m_LoadPresetRect.position.y;
				m_Cursor.position = vPos;
			}
			else if (type == LoadMenuEnum.LoadWrestler)
			{
				vPos.y = m_LoadWrestlerRect.position.y;
				m_Cursor.position = vPos;
			}
			else if (type == LoadMenuEnum.LoadExternalImage)
			{
				vPos.y = m_LoadExternalImageRect.position.y;
				m_Cursor.position = vPos;
			}
		}

		public bool GetActive()
		{
			return gameObject.activeInHierarchy;
		}

		public void SetActive(bool isActive)
		{
			gameObject.SetActive(isActive);
			// Closing resets to LoadPreset, so the next opening starts at the top.
			if (!isActive)
			{
				m_MenuType = LoadMenuEnum.LoadPreset;
				SetCursorPosition(m_MenuType);
			}
		}

		public void UpdateCursor(Vector2 pos, Camera cam)
		{
			// Rects are tested in order and the first hit wins; a point inside none keeps the
			// previous selection.
			if (RectTransformUtility.RectangleContainsScreenPoint(m_LoadPresetRect, pos, cam))
			{
				m_MenuType = LoadMenuEnum.LoadPreset;
			}
			else if (RectTransformUtility.RectangleContainsScreenPoint(m_LoadWrestlerRect, pos, cam))
			{
				m_MenuType = LoadMenuEnum.LoadWrestler;
			}
			else if (RectTransformUtility.RectangleContainsScreenPoint(m_LoadExternalImageRect, pos, cam))
			{
				m_MenuType = LoadMenuEnum.LoadExternalImage;
			}

			SetCursorPosition(m_MenuType);
		}

		public void OnPointerEnter(BaseEventData eventData)
		{
			PointerEventData e = eventData as PointerEventData;
			UpdateCursor(e.position, e.enterEventCamera);
		}

		public void OnPointerClick(BaseEventData eventData)
		{
			PointerEventData e = eventData as PointerEventData;
			// The confirmed item is whatever the last hover selected.
			if (e.button != PointerEventData.InputButton.Left)
			{
				return;
			}

			onDecide(m_MenuType);
		}
	}
}
