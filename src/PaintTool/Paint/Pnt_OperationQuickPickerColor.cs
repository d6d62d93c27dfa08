/*
 * Quick color swatch that tells a short press from a long one. Deciding raises onColorSelected
 * with the swatch color. Holding the mouse or pad confirm for half a second raises
 * onColorSelectModeStart, and the later release raises onColorSelectModeEnd. The press starts in
 * OnPointerDown or from the pad, but the release is polled from raw input in OnUpdate, so OnUpdate
 * must run every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace PaintTool.Paint
{
	public class Pnt_OperationQuickPickerColor :
		Pnt_Operation,
		IPointerDownHandler,
		IPointerUpHandler,
		IDragHandler
	{
		/// <summary>
		/// Concrete UnityEvent subclasses, exposed through getters so callers can add listeners but
		/// cannot replace the instances.
		/// </summary>
		public class QuickPickerColorSelectEvent : UnityEvent<Color> { };
		public class QuickPickerColorSelectModeStartEvent : UnityEvent<Pnt_OperationQuickPickerColor> { };
		public class QuickPickerColorSelectModeEndEvent : UnityEvent<Pnt_OperationQuickPickerColor> { };

		public QuickPickerColorSelectEvent onColorSelected { get { return m_OnColorSelected; } }
		public QuickPickerColorSelectModeStartEvent onColorSelectModeStart { get { return m_OnColorSelectModeStart; } }
		public QuickPickerColorSelectModeEndEvent onColorSelectModeEnd { get { return m_OnColorSelectModeEnd; } }

		public bool colorChangeHandler { get; set; }
		public Color color
		{
			get { return m_Image.color; }
			set { m_Image.color = value; }
		}

		private RectTransform m_Rect;
		private Image m_Image;
		private Image m_Background;

		[SerializeField] private Sprite m_NormalSprite;
		[SerializeField] private Sprite m_HighlightedSprite;

		private float m_Timer;
		private bool m_MousePress;
		private bool m_PadPress;
		private const float LongPressThreshold = 0.5f;

		private QuickPickerColorSelectEvent m_OnColorSelected = new QuickPickerColorSelectEvent();
		private QuickPickerColorSelectModeStartEvent m_OnColorSelectModeStart = new QuickPickerColorSelectModeStartEvent();
		private QuickPickerColorSelectModeEndEvent m_OnColorSelectModeEnd = new QuickPickerColorSelectModeEndEvent();

		void Awake()
		{
			m_Rect = GetComponent<RectTransform>();
			m_Image = transform.Find("Color").GetComponent<Image>();
			m_Background = transform.Find("Background").GetComponent<Image>();
		}

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

		public override void OnUpdate()
		{
			// Only the current operation or the swatch in select mode tracks presses, so other
			// swatches ignore the same input.
			if (Pnt_PaintOperation.GetInst().currentOperation != this &&
				Pnt_PaintOperation.GetInst().quickPickerColorSelectMode != this)
			{
				return;
			}

			if (GamePadMan.GetButton(PadPort.Any, ButtonAct.Confirm))
			{
				m_PadPress = true;
			}
			else if (!GamePadMan.GetButton(PadPort.Any, ButtonAct.Confirm) && m_PadPress ||
					 Input.GetMouseButtonUp(0) && m_MousePress ||
					 Input.GetMouseButtonUp(1) && m_MousePress)
			{
				// A release before 0.5 seconds only resets, with no events.
				if (m_Timer >= LongPressThreshold)
				{
					m_OnColorSelectModeEnd.Invoke(this);
				}
				m_MousePress = m_PadPress = false;
				m_Timer = 0f;
			}

			if (m_MousePress || m_PadPress)
			{
				m_Timer += Time.deltaTime;
				// At 60 fps (deltaTime near 0.0167) the threshold is reached on about the 30th
				// held frame; start is raised on each such frame while quickPickerColorSelectMode
				// is not this swatch.
				if (m_Timer >= LongPressThreshold && Pnt_PaintOperation.GetInst().quickPickerColorSelectMode != this)
				{
					m_OnColorSelectModeStart.Invoke(this);
				}
			}
		}

		public override void OnSelect()
		{
			m_Background.sprite = m_HighlightedSprite;
		}

		public override void OnDeselect()
		{
			m_Background.sprite = m_NormalSprite;
		}

		public override void OnDecide()
		{
			m_OnColorSelected.Invoke(color);
		}

		public override void OnDecideOther(OperationTypeEnum type)
		{
		}

		public override void OnColorChange(Color color)
		{
			// Swatches without the flag ignore color changes; with it, the swatch takes the color
			// and pushes it to the work data.
			if (colorChangeHandler)
			{
				this.color = color;
				Pnt_QuickColorPicker.GetInst().SetColorToWorkData();
			}
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			m_MousePress = true;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
		}

		public void OnDrag(PointerEventData eventData)
		{
			// Dragging off the swatch before the threshold cancels the press, so select mode never
			// starts; after the threshold, dragging is left alone.
			if (m_Timer < LongPressThreshold)
			{
				if (!RectTransformUtility.RectangleContainsScreenPoint(m_Rect, eventData.position, eventData.enterEventCamera))
				{
					m_MousePress = false;
					m_Timer = 0f;
				}
			}
		}
	}
}
