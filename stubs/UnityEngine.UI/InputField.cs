// Stand-in for Unity's InputField (UnityEngine.UI.InputField): text with characterLimit and the contentType's character validation, onValueChanged, onEndEdit, focus (ActivateInputField takes effect on the next LateUpdate, as in Unity), caret, and key events through ProcessEvent. Nothing draws: UpdateLabel writes the shown text into textComponent.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
	{
		public enum ContentType
		{
			Standard,
			Autocorrected,
			IntegerNumber,
			DecimalNumber,
			Alphanumeric,
			Name,
			EmailAddress,
			Password,
			Pin,
			Custom
		}

		public enum InputType
		{
			Standard,
			AutoCorrect,
			Password,
		}

		public enum CharacterValidation
		{
			None,
			Integer,
			Decimal,
			Alphanumeric,
			Name,
			EmailAddress
		}

		public enum LineType
		{
			SingleLine,
			MultiLineSubmit,
			MultiLineNewline
		}

		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		protected enum EditState
		{
			Continue,
			Finish
		}

		const string kEmailSpecialCharacters = "!#$%&'*+-/=?^_`{|}~";

		[SerializeField]
		protected Text m_TextComponent;
		[SerializeField]
		protected Graphic m_Placeholder;
		[SerializeField]
		ContentType m_ContentType = ContentType.Standard;
		[SerializeField]
		InputType m_InputType = InputType.Standard;
		[SerializeField]
		char m_AsteriskChar = '*';
		[SerializeField]
		LineType m_LineType = LineType.SingleLine;
		[SerializeField]
		CharacterValidation m_CharacterValidation = CharacterValidation.None;
		[SerializeField]
		int m_CharacterLimit;
		[SerializeField]
		SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField]
		OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField]
		OnValidateInput m_OnValidateInput;
		[SerializeField]
		bool m_ReadOnly;
		[SerializeField]
		protected string m_Text = string.Empty;
		[SerializeField]
		bool m_ShouldActivateOnSelect = true;

		protected int m_CaretPosition;
		protected int m_CaretSelectPosition;
		bool m_AllowInput;
		bool m_ShouldActivateNextUpdate;
		bool m_WasCanceled;
		string m_OriginalText = "";

		public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
		public bool isFocused { get { return m_AllowInput; } }
		public bool shouldActivateOnSelect { get { return m_ShouldActivateOnSelect; } set { m_ShouldActivateOnSelect = value; } }
		public bool multiLine { get { return m_LineType == LineType.MultiLineNewline || m_LineType == LineType.MultiLineSubmit; } }

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public OnValidateInput onValidateInput { get { return m_OnValidateInput; } set { m_OnValidateInput = value; } }

		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set
			{
				m_CharacterLimit = Math.Max(0, value);
				if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit)
					SetText(m_Text.Substring(0, m_CharacterLimit));
			}
		}

		public ContentType contentType
		{
			get { return m_ContentType; }
			set
			{
				m_ContentType = value;
				EnforceContentType();
			}
		}

		public LineType lineType
		{
			get { return m_LineType; }
			set
			{
				m_LineType = value;
				SetToCustomIfContentTypeIsNot(ContentType.Standard, ContentType.Autocorrected);
			}
		}

		public InputType inputType
		{
			get { return m_InputType; }
			set { m_InputType = value; SetToCustom(); }
		}

		public CharacterValidation characterValidation
		{
			get { return m_CharacterValidation; }
			set { m_CharacterValidation = value; SetToCustom(); }
		}

		public string text
		{
			get { return m_Text; }
			set { SetText(value); }
		}

		public int caretPosition
		{
			get { return m_CaretSelectPosition; }
			set
			{
				m_CaretPosition = m_CaretSelectPosition = ClampPos(value);
			}
		}

		int ClampPos(int pos)
		{
			return Mathf.Clamp(pos, 0, m_Text.Length);
		}

		void SetText(string value, bool sendCallback = true)
		{
			if (m_Text == value)
				return;
			if (value == null)
				value = "";
			value = value.Replace("\0", string.Empty);
			if (m_LineType == LineType.SingleLine)
				value = value.Replace("\n", "").Replace("\t", "");

			if (onValidateInput != null || characterValidation != CharacterValidation.None)
			{
				m_Text = "";
				for (int i = 0; i < value.Length; ++i)
				{
					// The stub keeps validating until the kept text reaches the limit, while Unity
					// checks only the first characterLimit characters of value. Example with limit
					// 3, Integer validation and "a1b2c": here a, b and c are rejected and "12" is
					// kept, while Unity checks only "a1b" and keeps "1".
					if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit)
						break;
					char c = onValidateInput != null ? onValidateInput(m_Text, m_Text.Length, value[i]) : Validate(m_Text, m_Text.Length, value[i]);
					if (c != 0)
						m_Text += c;
				}
			}
			else
			{
				m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
			}

			if (m_CaretPosition > m_Text.Length)
				m_CaretPosition = m_CaretSelectPosition = m_Text.Length;
			else if (m_CaretSelectPosition > m_Text.Length)
				m_CaretSelectPosition = m_Text.Length;

			if (sendCallback)
				SendOnValueChanged();
			UpdateLabel();
		}

		void EnforceContentType()
		{
			switch (contentType)
			{
				case ContentType.Standard:
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.None;
					break;
				case ContentType.Autocorrected:
					m_InputType = InputType.AutoCorrect;
					m_CharacterValidation = CharacterValidation.None;
					break;
				case ContentType.IntegerNumber:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.Integer;
					break;
				case ContentType.DecimalNumber:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.Decimal;
					break;
				case ContentType.Alphanumeric:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.Alphanumeric;
					break;
				case ContentType.Name:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.Name;
					break;
				case ContentType.EmailAddress:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Standard;
					m_CharacterValidation = CharacterValidation.EmailAddress;
					break;
				case ContentType.Password:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Password;
					m_CharacterValidation = CharacterValidation.None;
					break;
				case ContentType.Pin:
					m_LineType = LineType.SingleLine;
					m_InputType = InputType.Password;
					m_CharacterValidation = CharacterValidation.Integer;
					break;
			}
		}

		void SetToCustomIfContentTypeIsNot(params ContentType[] allowedContentTypes)
		{
			if (contentType == ContentType.Custom)
				return;
			for (int i = 0; i < allowedContentTypes.Length; i++)
				if (contentType == allowedContentTypes[i])
					return;
			contentType = ContentType.Custom;
		}

		void SetToCustom()
		{
			if (contentType == ContentType.Custom)
				return;
			contentType = ContentType.Custom;
		}

		// Unity's per-character rules for each CharacterValidation; 0 rejects the character.
		protected char Validate(string text, int pos, char ch)
		{
			if (characterValidation == CharacterValidation.None || !enabled)
				return ch;

			if (characterValidation == CharacterValidation.Integer || characterValidation == CharacterValidation.Decimal)
			{
				bool cursorBeforeDash = (pos == 0 && text.Length > 0 && text[0] == '-');
				bool dashInSelection = text.Length > 0 && text[0] == '-' && ((caretPositionInternal == 0 && caretSelectPositionInternal > 0) || (caretSelectPositionInternal == 0 && caretPositionInternal > 0));
				bool selectionAtStart = caretPositionInternal == 0 || caretSelectPositionInternal == 0;
				if (!cursorBeforeDash || dashInSelection)
				{
					if (ch >= '0' && ch <= '9') return ch;
					if (ch == '-' && (pos == 0 || selectionAtStart)) return ch;
					if (ch == '.' && characterValidation == CharacterValidation.Decimal && !text.Contains(".")) return ch;
				}
			}
			else if (characterValidation == CharacterValidation.Alphanumeric)
			{
				if (ch >= 'A' && ch <= 'Z') return ch;
				if (ch >= 'a' && ch <= 'z') return ch;
				if (ch >= '0' && ch <= '9') return ch;
			}
			else if (characterValidation == CharacterValidation.Name)
			{
				if (char.IsLetter(ch))
				{
					if (char.IsLower(ch) && ((pos == 0) || (text[pos - 1] == ' ')))
						return char.ToUpper(ch);
					if (char.IsUpper(ch) && (pos > 0) && (text[pos - 1] != ' ') && (text[pos - 1] != '\''))
						return char.ToLower(ch);
					return ch;
				}
				else
				{
					if (ch == '\'')
					{
						if (!text.Contains("'"))
							if (!(((pos > 0) && ((text[pos - 1] == ' ') || (text[pos - 1] == '\''))) ||
								((pos < text.Length) && ((text[pos] == ' ') || (text[pos] == '\'')))))
								return ch;
					}
					if (ch == ' ')
					{
						if (pos != 0)
							if (!(((pos > 0) && ((text[pos - 1] == ' ') || (text[pos - 1] == '\''))) ||
								((pos < text.Length) && ((text[pos] == ' ') || (text[pos] == '\'')))))
								return ch;
					}
				}
			}
			else if (characterValidation == CharacterValidation.EmailAddress)
			{
				if (ch >= 'A' && ch <= 'Z') return ch;
				if (ch >= 'a' && ch <= 'z') return ch;
				if (ch >= '0' && ch <= '9') return ch;
				if (ch == '@' && text.IndexOf('@') == -1) return ch;
				if (kEmailSpecialCharacters.IndexOf(ch) != -1) return ch;
				if (ch == '.')
				{
					char lastChar = (text.Length > 0) ? text[Mathf.Clamp(pos, 0, text.Length - 1)] : ' ';
					char nextChar = (text.Length > 0) ? text[Mathf.Clamp(pos + 1, 0, text.Length - 1)] : '\n';
					if (lastChar != '.' && nextChar != '.')
						return ch;
				}
			}
			return (char)0;
		}

		int caretPositionInternal { get { return m_CaretPosition; } set { m_CaretPosition = ClampPos(value); } }
		int caretSelectPositionInternal { get { return m_CaretSelectPosition; } set { m_CaretSelectPosition = ClampPos(value); } }
		bool hasSelection { get { return caretPositionInternal != caretSelectPositionInternal; } }

		void SendOnValueChanged()
		{
			if (onValueChanged != null)
				onValueChanged.Invoke(text);
		}

		protected void SendOnSubmit()
		{
			if (onEndEdit != null)
				onEndEdit.Invoke(m_Text);
		}

		// Focus comes one frame later, as in Unity.
		public void ActivateInputField()
		{
			if (m_TextComponent == null || !IsActive() || !IsInteractable())
				return;
			if (isFocused)
				return;
			m_ShouldActivateNextUpdate = true;
		}

		void ActivateInputFieldInternal()
		{
			if (EventSystem.current == null)
				return;
			if (EventSystem.current.currentSelectedGameObject != gameObject)
				EventSystem.current.SetSelectedGameObject(gameObject);
			m_AllowInput = true;
			m_OriginalText = text;
			m_WasCanceled = false;
			caretPositionInternal = 0;
			caretSelectPositionInternal = m_Text.Length;
			UpdateLabel();
		}

		public void DeactivateInputField()
		{
			if (!m_AllowInput)
				return;
			m_AllowInput = false;
			if (m_WasCanceled)
				text = m_OriginalText;
			m_CaretPosition = m_CaretSelectPosition = 0;
			SendOnSubmit();
			UpdateLabel();
		}

		protected virtual void LateUpdate()
		{
			if (m_ShouldActivateNextUpdate)
			{
				if (!isFocused)
				{
					ActivateInputFieldInternal();
					m_ShouldActivateNextUpdate = false;
					return;
				}
				m_ShouldActivateNextUpdate = false;
			}
		}

		protected override void OnDisable()
		{
			DeactivateInputField();
			base.OnDisable();
		}

		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			if (shouldActivateOnSelect)
				ActivateInputField();
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			DeactivateInputField();
			base.OnDeselect(eventData);
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			ActivateInputField();
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
			if (!IsActive() || !IsInteractable())
				return;
			if (!isFocused)
				m_ShouldActivateNextUpdate = true;
		}

		public void ProcessEvent(Event e)
		{
			KeyPressed(e);
		}

		protected EditState KeyPressed(Event evt)
		{
			bool shift = (evt.modifiers & EventModifiers.Shift) != 0;

			// Home, End and the Ctrl or Cmd shortcuts for select all, copy, paste and cut have no
			// case here, so they reach the character path below. Unity's KeyPressed handles each
			// of them.
			switch (evt.keyCode)
			{
				case KeyCode.Backspace:
					Backspace();
					return EditState.Continue;
				case KeyCode.Delete:
					ForwardSpace();
					return EditState.Continue;
				case KeyCode.LeftArrow:
					MoveLeft(shift);
					return EditState.Continue;
				case KeyCode.RightArrow:
					MoveRight(shift);
					return EditState.Continue;
				// Up and Down jump to the start and end of the whole text even in a multi-line
				// field. Unity moves the caret one line up or down there.
				case KeyCode.UpArrow:
					MoveTo(0, shift);
					return EditState.Continue;
				case KeyCode.DownArrow:
					MoveTo(m_Text.Length, shift);
					return EditState.Continue;
				case KeyCode.Return:
				case KeyCode.KeypadEnter:
					if (lineType != LineType.MultiLineNewline)
						return EditState.Finish;
					break;
				case KeyCode.Escape:
					m_WasCanceled = true;
					return EditState.Finish;
			}

			char c = evt.character;
			if (!multiLine && (c == '\t' || c == '\r' || c == 10))
				return EditState.Continue;
			if (c == '\r' || (int)c == 3)
				c = '\n';
			if (c != 0)
				Append(c);
			return EditState.Continue;
		}

		void MoveTo(int pos, bool shift)
		{
			if (shift)
				caretSelectPositionInternal = pos;
			else
				caretPositionInternal = caretSelectPositionInternal = pos;
		}

		void MoveLeft(bool shift)
		{
			if (hasSelection && !shift)
			{
				caretPositionInternal = caretSelectPositionInternal = Mathf.Min(caretPositionInternal, caretSelectPositionInternal);
				return;
			}
			MoveTo(caretSelectPositionInternal - 1, shift);
		}

		void MoveRight(bool shift)
		{
			if (hasSelection && !shift)
			{
				caretPositionInternal = caretSelectPositionInternal = Mathf.Max(caretPositionInternal, caretSelectPositionInternal);
				return;
			}
			MoveTo(caretSelectPositionInternal + 1, shift);
		}

		void Delete()
		{
			if (m_ReadOnly || caretPositionInternal == caretSelectPositionInternal)
				return;
			int start = Mathf.Min(caretPositionInternal, caretSelectPositionInternal);
			int end = Mathf.Max(caretPositionInternal, caretSelectPositionInternal);
			m_Text = m_Text.Substring(0, start) + m_Text.Substring(end);
			caretPositionInternal = caretSelectPositionInternal = start;
		}

		void Backspace()
		{
			if (m_ReadOnly)
				return;
			if (hasSelection)
			{
				Delete();
			}
			else if (caretPositionInternal > 0)
			{
				int pos = caretPositionInternal - 1;
				m_Text = m_Text.Remove(pos, 1);
				caretPositionInternal = caretSelectPositionInternal = pos;
			}
			else
			{
				return;
			}
			SendOnValueChanged();
			UpdateLabel();
		}

		void ForwardSpace()
		{
			if (m_ReadOnly)
				return;
			if (hasSelection)
				Delete();
			else if (caretPositionInternal < m_Text.Length)
				m_Text = m_Text.Remove(caretPositionInternal, 1);
			else
				return;
			SendOnValueChanged();
			UpdateLabel();
		}

		protected virtual void Append(char input)
		{
			if (m_ReadOnly)
				return;
			if (!IsActive() || !IsInteractable())
				return;
			int insertionPoint = Math.Min(caretPositionInternal, caretSelectPositionInternal);
			if (onValidateInput != null)
				input = onValidateInput(m_Text, insertionPoint, input);
			else if (characterValidation != CharacterValidation.None)
				input = Validate(m_Text, insertionPoint, input);
			if (input == 0)
				return;
			Insert(input);
		}

		void Insert(char c)
		{
			if (m_ReadOnly)
				return;
			Delete();
			if (characterLimit > 0 && m_Text.Length >= characterLimit)
				return;
			m_Text = m_Text.Insert(caretPositionInternal, c.ToString());
			caretSelectPositionInternal = caretPositionInternal = caretPositionInternal + 1;
			SendOnValueChanged();
			UpdateLabel();
		}

		// Shows the text (masked for passwords) in textComponent and the placeholder only while the text is empty.
		public void UpdateLabel()
		{
			if (m_Placeholder != null)
				m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
			if (m_TextComponent == null)
				return;
			string processed = inputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
			// The whole text goes into textComponent. Unity writes only the part that fits the box
			// around the caret.
			m_TextComponent.text = processed;
		}

		public void ForceLabelUpdate()
		{
			UpdateLabel();
		}
	}
}
