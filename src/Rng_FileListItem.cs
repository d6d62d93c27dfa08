/*
 * Represents one row of a file list and carries its RingID. It exposes its Selectable's navigation
 * links and its Text, RingName, Date and Slash labels as properties. Each child component is found
 * on first use and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rng_FileListItem : MonoBehaviour {

	Selectable m_Selectable;
	public Selectable selectable {
		get {
			if (m_Selectable == null) {
				m_Selectable = GetComponent<Selectable>();
				// First access replaces any navigation set in the editor with explicit mode and
				// default links, so neighbors come only from the setters below.
				Navigation nav = Navigation.defaultNavigation;
				nav.mode = Navigation.Mode.Explicit;
				m_Selectable.navigation = nav;
			}
			return m_Selectable;
		}
	}

	public Selectable selectOnUp {
		get { return selectable.navigation.selectOnUp; }
		set
		{
			// Navigation is a struct, so it is copied, changed and assigned back; changing the
			// returned copy alone would not reach the Selectable.
			Navigation nav = selectable.navigation;
			nav.selectOnUp = value;
			selectable.navigation = nav;
		}
	}
	public Selectable selectOnDown {
		get { return selectable.navigation.selectOnDown; }
		set
		{
			Navigation nav = selectable.navigation;
			nav.selectOnDown = value;
			selectable.navigation = nav;
		}
	}
	public Selectable selectOnLeft {
		get { return selectable.navigation.selectOnLeft; }
		set
		{
			Navigation nav = selectable.navigation;
			nav.selectOnLeft = value;
			selectable.navigation = nav;
		}
	}
	public Selectable selectOnRight {
		get { return selectable.navigation.selectOnRight; }
		set
		{
			Navigation nav = selectable.navigation;
			nav.selectOnRight = value;
			selectable.navigation = nav;
		}
	}

	Text m_Text;
	public string text {
		get {
			if (m_Text == null) {
				// Each label is looked up by child name on its first get or set and cached for
				// later calls.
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

	public RingID ringID { get; set; }	// リングファイルへのインデックス

	Text m_RingName;
	public string ringName {
		get {
			if (m_RingName == null) {
				m_RingName = transform.Find("RingName").GetComponent<Text>();
			}
			return m_RingName.text;
		}
		set {
			if (m_RingName == null) {
				m_RingName = transform.Find("RingName").GetComponent<Text>();
			}
			m_RingName.text = value;
		}
	}

	Text m_Date;
	public string date {
		get {
			if (m_Date == null) {
				m_Date = transform.Find ("Date").GetComponent<Text> ();
			}
			return m_Date.text;
		}
		set {
			if (m_Date == null) {
				m_Date = transform.Find ("Date").GetComponent<Text> ();
			}
			m_Date.text = value;
		}
	}

	Text m_Slash;
	public string slash {
		set {
			if (m_Slash == null) {
				m_Slash = transform.Find ("Slash").GetComponent<Text> ();
			}
			m_Slash.text = value;
		}
	}

	void Awake () {
	}

	void Start () {
	}

	void Update () {
	}
}
