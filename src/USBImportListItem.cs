/*
 * Wraps one row of the import list. It caches the row's Selectable and the Text children it finds
 * by name, and exposes their strings and the four explicit navigation links as properties.
 * USBImportListWindow fills the labels through the text, file_name, date and slash setters, links
 * neighbouring rows through the selectOn properties, and stores in SaveID the position in its file
 * list that the row currently shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class USBImportListItem : MonoBehaviour {
	private Selectable m_Selectable = null;
	private Text m_Text = null;
	private Text m_FileName = null;
	private Text m_Date = null;
	private Text m_Slash = null;

	public int SaveID { get; set; }

	/// <summary>
	/// The component is fetched on first access. That first access also switches navigation to
	/// Explicit, so the row has no automatic neighbour links until the selectOn setters assign
	/// them.
	/// </summary>
	public Selectable selectable {
		get {
			if (m_Selectable == null) {
				m_Selectable = GetComponent<Selectable>();
				Navigation tNavigation = Navigation.defaultNavigation;
				tNavigation.mode = Navigation.Mode.Explicit;
				m_Selectable.navigation = tNavigation;
			}
			return m_Selectable;
		}
	}

	public Selectable selectOnUp {
		get {
			return selectable.navigation.selectOnUp;
		}
		set {
			// Navigation is a value type. The setters therefore edit a copy and assign it back
			// whole; editing a field of selectable.navigation directly would not reach the
			// component.
			Navigation tNavigation = selectable.navigation;
			tNavigation.selectOnUp = value;
			selectable.navigation = tNavigation;
		}
	}

	public Selectable selectOnDown {
		get {
			return selectable.navigation.selectOnDown;
		}
		set {
			Navigation tNavigation = selectable.navigation;
			tNavigation.selectOnDown = value;
			selectable.navigation = tNavigation;
		}
	}

	public Selectable selectOnLeft {
		get {
			return selectable.navigation.selectOnLeft;
		}
		set {
			Navigation tNavigation = selectable.navigation;
			tNavigation.selectOnLeft = value;
			selectable.navigation = tNavigation;
		}
	}

	public Selectable selectOnRight {
		get {
			return selectable.navigation.selectOnRight;
		}
		set {
			Navigation tNavigation = selectable.navigation;
			tNavigation.selectOnRight = value;
			selectable.navigation = tNavigation;
		}
	}

	public string text {
		get {
			// The label is looked up on first use and then cached. The row object must have
			// children named Text, FileName, Date and Slash for these properties to work.
			if (m_Text == null) {
				m_Text = transform.Find("Text").GetComponent<Text>();
			}
			return m_Text.text;
		}
		set {
			if (m_Text == null) {
				m_Text = transform.Find("Text").GetComponent<Text>();
			}
			m_Text.text = value;
		}
	}

	public string file_name {
		get {
			if (m_FileName == null) {
				m_FileName = transform.Find("FileName").GetComponent<Text>();
			}
			return m_FileName.text;
		}
		set {
			if (m_FileName == null) {
				m_FileName = transform.Find("FileName").GetComponent<Text>();
			}
			m_FileName.text = value;
		}
	}

	public string date {
		get {
			if (m_Date == null) {
				m_Date = transform.Find("Date").GetComponent<Text>();
			}
			return m_Date.text;
		}
		set {
			if (m_Date == null) {
				m_Date = transform.Find("Date").GetComponent<Text>();
			}
			m_Date.text = value;
		}
	}

	/// <summary>
	/// This property is write-only; nothing reads the separator back.
	/// </summary>
	public string slash {
		set {
			if (m_Slash == null) {
				m_Slash = transform.Find("Slash").GetComponent<Text>();
			}
			m_Slash.text = value;
		}
	}

	void Awake() {
	}

	void Start() {
	}

	void Update() {
	}
}
