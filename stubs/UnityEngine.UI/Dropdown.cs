// Stand-in for Unity's Dropdown (UnityEngine.UI.Dropdown): options, value (clamped, fires onValueChanged), the caption, and Show/Hide building the open list from the template as Unity does (one DropdownItem per option, chosen through its Toggle). Nothing draws and the list closes at once.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
	{
		public class DropdownItem : MonoBehaviour, IPointerEnterHandler, ICancelHandler
		{
			[SerializeField]
			Text m_Text;
			[SerializeField]
			Image m_Image;
			[SerializeField]
			RectTransform m_RectTransform;
			[SerializeField]
			Toggle m_Toggle;

			public Text text { get { return m_Text; } set { m_Text = value; } }
			public Image image { get { return m_Image; } set { m_Image = value; } }
			public RectTransform rectTransform { get { return m_RectTransform; } set { m_RectTransform = value; } }
			public Toggle toggle { get { return m_Toggle; } set { m_Toggle = value; } }

			public virtual void OnPointerEnter(PointerEventData eventData)
			{
				if (EventSystem.current != null)
					EventSystem.current.SetSelectedGameObject(gameObject);
			}

			public virtual void OnCancel(BaseEventData eventData)
			{
				Dropdown dropdown = GetComponentInParent<Dropdown>();
				if (dropdown)
					dropdown.Hide();
			}
		}

		[Serializable]
		public class OptionData
		{
			[SerializeField]
			string m_Text;
			[SerializeField]
			Sprite m_Image;

			public string text { get { return m_Text; } set { m_Text = value; } }
			public Sprite image { get { return m_Image; } set { m_Image = value; } }

			public OptionData() { }
			public OptionData(string text) { this.text = text; }
		}

		[Serializable]
		public class OptionDataList
		{
			[SerializeField]
			List<OptionData> m_Options;

			public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }

			public OptionDataList()
			{
				options = new List<OptionData>();
			}
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int> { }

		static readonly OptionData s_NoOptionData = new OptionData();

		[SerializeField]
		RectTransform m_Template;
		[SerializeField]
		Text m_CaptionText;
		[SerializeField]
		Image m_CaptionImage;
		[SerializeField]
		Text m_ItemText;
		[SerializeField]
		Image m_ItemImage;
		[SerializeField]
		int m_Value;
		[SerializeField]
		OptionDataList m_Options = new OptionDataList();
		[SerializeField]
		DropdownEvent m_OnValueChanged = new DropdownEvent();

		GameObject m_Dropdown;
		readonly List<DropdownItem> m_Items = new List<DropdownItem>();

		public RectTransform template { get { return m_Template; } set { m_Template = value; RefreshShownValue(); } }
		public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }

		public List<OptionData> options
		{
			get { return m_Options.options; }
			set { m_Options.options = value; RefreshShownValue(); }
		}

		public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public int value
		{
			get { return m_Value; }
			set { Set(value); }
		}

		void Set(int value, bool sendCallback = true)
		{
			if (value == m_Value || options.Count == 0)
				return;
			m_Value = Mathf.Clamp(value, 0, options.Count - 1);
			RefreshShownValue();
			if (sendCallback)
				m_OnValueChanged.Invoke(m_Value);
		}

		protected override void Awake()
		{
			base.Awake();
			if (m_Template)
				m_Template.gameObject.SetActive(false);
		}

		protected override void Start()
		{
			base.Start();
			RefreshShownValue();
		}

		public void RefreshShownValue()
		{
			OptionData data = s_NoOptionData;
			if (options.Count > 0)
				data = options[Mathf.Clamp(m_Value, 0, options.Count - 1)];

			if (m_CaptionText)
			{
				if (data != null && data.text != null)
					m_CaptionText.text = data.text;
				else
					m_CaptionText.text = "";
			}

			if (m_CaptionImage)
			{
				m_CaptionImage.sprite = data != null ? data.image : null;
				m_CaptionImage.enabled = m_CaptionImage.sprite != null;
			}
		}

		public void AddOptions(List<string> options)
		{
			for (int i = 0; i < options.Count; i++)
				this.options.Add(new OptionData(options[i]));
			RefreshShownValue();
		}

		public void ClearOptions()
		{
			options.Clear();
			m_Value = 0;
			RefreshShownValue();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			Show();
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
			Show();
		}

		public virtual void OnCancel(BaseEventData eventData)
		{
			Hide();
		}

		// The row of the template: the GameObject of its Toggle, given a DropdownItem as Unity's SetupTemplate does.
		DropdownItem SetupTemplate()
		{
			Toggle itemToggle = m_Template.GetComponentInChildren<Toggle>(true);
			if (itemToggle == null)
			{
				Debug.LogError("The dropdown template is not valid. The template must have a child GameObject with a Toggle component serving as the item.", template);
				return null;
			}
			DropdownItem item = itemToggle.GetComponent<DropdownItem>();
			if (item == null)
				item = itemToggle.gameObject.AddComponent<DropdownItem>();
			item.text = m_ItemText;
			item.image = m_ItemImage;
			item.toggle = itemToggle;
			item.rectTransform = (RectTransform)itemToggle.transform;
			return item;
		}

		public void Show()
		{
			// A missing template makes Show return without a message, and so does a list that is
			// already open; Unity logs an error when no template is assigned.
			if (!IsActive() || !IsInteractable() || m_Dropdown != null || m_Template == null)
				return;

			m_Template.gameObject.SetActive(true);
			if (SetupTemplate() == null)
			{
				m_Template.gameObject.SetActive(false);
				return;
			}

			// The copy is only parented beside the template. No blocker is made behind it, and
			// nothing sizes or positions the list or its items, as Unity's Show does.
			m_Dropdown = CreateDropdownList(m_Template.gameObject);
			m_Dropdown.name = "Dropdown List";
			m_Dropdown.SetActive(true);
			m_Dropdown.transform.SetParent(m_Template.transform.parent, false);

			DropdownItem itemTemplate = m_Dropdown.GetComponentInChildren<DropdownItem>(true);
			m_Items.Clear();

			Toggle prev = null;
			for (int i = 0; i < options.Count; ++i)
			{
				OptionData data = options[i];
				DropdownItem item = AddItem(data, value == i, itemTemplate, m_Items);
				if (item == null)
					continue;

				item.toggle.isOn = value == i;
				item.toggle.onValueChanged.AddListener(x => OnSelectItem(item.toggle));

				if (item.toggle.isOn)
					item.toggle.Select();

				if (prev != null)
				{
					Navigation prevNav = prev.navigation;
					Navigation toggleNav = item.toggle.navigation;
					prevNav.mode = Navigation.Mode.Explicit;
					toggleNav.mode = Navigation.Mode.Explicit;
					prevNav.selectOnDown = item.toggle;
					prevNav.selectOnRight = item.toggle;
					toggleNav.selectOnLeft = prev;
					toggleNav.selectOnUp = prev;
					prev.navigation = prevNav;
					item.toggle.navigation = toggleNav;
				}
				prev = item.toggle;
			}

			itemTemplate.gameObject.SetActive(false);
			m_Template.gameObject.SetActive(false);
		}

		protected virtual GameObject CreateDropdownList(GameObject template)
		{
			return (GameObject)Instantiate(template);
		}

		protected virtual void DestroyDropdownList(GameObject dropdownList)
		{
			Destroy(dropdownList);
		}

		protected virtual DropdownItem CreateItem(DropdownItem itemTemplate)
		{
			return (DropdownItem)Instantiate(itemTemplate);
		}

		protected virtual void DestroyItem(DropdownItem item)
		{
		}

		DropdownItem AddItem(OptionData data, bool selected, DropdownItem itemTemplate, List<DropdownItem> items)
		{
			DropdownItem item = CreateItem(itemTemplate);
			item.rectTransform.SetParent(itemTemplate.rectTransform.parent, false);
			item.gameObject.SetActive(true);
			item.gameObject.name = "Item " + items.Count + (data.text != null ? ": " + data.text : "");
			if (item.toggle != null)
				item.toggle.isOn = false;
			if (item.text)
				item.text.text = data.text;
			if (item.image)
			{
				item.image.sprite = data.image;
				item.image.enabled = item.image.sprite != null;
			}
			items.Add(item);
			return item;
		}

		public void Hide()
		{
			if (m_Dropdown != null)
			{
				for (int i = 0; i < m_Items.Count; i++)
				{
					if (m_Items[i] != null)
						DestroyItem(m_Items[i]);
				}
				m_Items.Clear();
				// The list and its items go at once. Unity fades the list out, destroys it after a
				// short delay and also removes the blocker.
				DestroyDropdownList(m_Dropdown);
				m_Dropdown = null;
			}
			Select();
		}

		void OnSelectItem(Toggle toggle)
		{
			if (!toggle.isOn)
				toggle.isOn = true;

			int selectedIndex = -1;
			Transform tr = toggle.transform;
			Transform parent = tr.parent;
			for (int i = 0; i < parent.childCount; i++)
			{
				if (parent.GetChild(i) == tr)
				{
					// Child 0 is the inactive item template.
					selectedIndex = i - 1;
					break;
				}
			}
			if (selectedIndex < 0)
				return;

			value = selectedIndex;
			Hide();
		}
	}
}
