/*
 * Backs one row of an online room list, exposing its texts and sprites as plain string and Sprite
 * properties. Each property finds its child Text or Image by a fixed path under this transform on
 * first get or set, then caches it. The row's Selectable is switched to explicit navigation on
 * first access, and the four direction properties then set its up, down, left and right neighbours
 * one at a time. The two room IDs are stored ints, and SetActive shows or hides the whole row.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Online_RoomListItem : MonoBehaviour {

	//UI组件对象
	private Selectable m_Selectable;
	/// <summary>
	/// Lazily fetches the Selectable on this same GameObject. If none is attached, GetComponent
	/// returns null and setting its navigation throws.
	/// </summary>
	public Selectable selectable {
		get { 
			if (m_Selectable == null) {
				m_Selectable = GetComponent<Selectable> ();
				// Replaces any navigation set in the inspector with the default, switched to
				// Explicit, so movement between rows goes only to the neighbours assigned through
				// the selectOn properties below.
				Navigation select_navigation = Navigation.defaultNavigation;
				select_navigation.mode = Navigation.Mode.Explicit;
				m_Selectable.navigation = select_navigation;
			}
			return m_Selectable;
		}
	}
	public Selectable selectOnUp {
		get { 
			return selectable.navigation.selectOnUp;
		}
		set { 
			// Navigation is a struct, so this is a copy; changing one neighbour only takes effect
			// once the copy is assigned back, and the other three neighbours are kept as they
			// were.
			Navigation select_navigation = selectable.navigation;
			select_navigation.selectOnUp = value;
			selectable.navigation = select_navigation;
		}
	}
	public Selectable selectOnDown {
		get { 
			return selectable.navigation.selectOnDown;
		}
		set { 
			Navigation select_navigation = selectable.navigation;
			select_navigation.selectOnDown = value;
			selectable.navigation = select_navigation;
		}
	}
	public Selectable selectOnLeft {
		get { 
			return selectable.navigation.selectOnLeft;
		}
		set { 
			Navigation select_navigation = selectable.navigation;
			select_navigation.selectOnLeft = value;
			selectable.navigation = select_navigation;
		}
	}
	public Selectable selectOnRight {
		get { 
			return selectable.navigation.selectOnRight;
		}
		set { 
			Navigation select_navigation = selectable.navigation;
			select_navigation.selectOnRight = value;
			selectable.navigation = select_navigation;
		}
	}

	private Image m_KeyImage;
	/// <summary>
	/// The child path is relative to this row, here "Key/Image". If the child is missing,
	/// transform.Find returns null and the GetComponent call throws on first use. Every text and
	/// sprite property below follows this same find-once-then-cache pattern with its own path.
	/// </summary>
	public Sprite keySprite {
		get { 
			if (m_KeyImage == null) {
				m_KeyImage = transform.Find ("Key/Image").GetComponent<Image> ();
			}
			return m_KeyImage.sprite;
		}
		set { 
			if (m_KeyImage == null) {
				m_KeyImage = transform.Find ("Key/Image").GetComponent<Image> ();
			}
			// Assigning null clears the image's sprite.
			m_KeyImage.sprite = value;
		}
	}
	private Text m_RoomName;
	/// <summary>
	/// Setting roomName writes straight into the Text under "Name/Text", so the row shows the new
	/// value at once, with no separate refresh step.
	/// </summary>
	public string roomName {
		get { 
			if (m_RoomName == null) {
				m_RoomName = transform.Find ("Name/Text").GetComponent<Text> ();
			}
			return m_RoomName.text;
		}
		set { 
			if (m_RoomName == null) {
				m_RoomName = transform.Find ("Name/Text").GetComponent<Text> ();
			}
			m_RoomName.text = value;
		}
	}
	private Text m_PlayerNum;
	public string playerNum {
		get { 
			if (m_PlayerNum == null) {
				m_PlayerNum = transform.Find ("Num/Text").GetComponent<Text> ();
			}
			return m_PlayerNum.text;
		}
		set { 
			if (m_PlayerNum == null) {
				m_PlayerNum = transform.Find ("Num/Text").GetComponent<Text> ();
			}
			m_PlayerNum.text = value;
		}
	}
	private Text m_Vs;
	public string vs {
		get { 
			if (m_Vs == null) {
				m_Vs = transform.Find ("Vs/Text").GetComponent<Text> ();
			}
			return m_Vs.text;
		}
		set { 
			if (m_Vs == null) {
				m_Vs = transform.Find ("Vs/Text").GetComponent<Text> ();
			}
			m_Vs.text = value;
		}
	}
	private Text m_PlayStyle;
	public string playStyle {
		get { 
			if (m_PlayStyle == null) {
				m_PlayStyle = transform.Find ("Style/Text").GetComponent<Text> ();
			}
			return m_PlayStyle.text;
		}
		set { 
			if (m_PlayStyle == null) {
				m_PlayStyle = transform.Find ("Style/Text").GetComponent<Text> ();
			}
			m_PlayStyle.text = value;
		}
	}
	private Text m_PlayMode;
	public string playMode {
		get { 
			if (m_PlayMode == null) {
				m_PlayMode = transform.Find ("Mode/Text").GetComponent<Text> ();
			}
			return m_PlayMode.text;
		}
		set { 
			if (m_PlayMode == null) {
				m_PlayMode = transform.Find ("Mode/Text").GetComponent<Text> ();
			}
			m_PlayMode.text = value;
		}
	}
	private Text m_Match;
	public string match {
		get { 
			if (m_Match == null) {
				m_Match = transform.Find ("Match/Text").GetComponent<Text> ();
			}
			return m_Match.text;
		}
		set { 
			if (m_Match == null) {
				m_Match = transform.Find ("Match/Text").GetComponent<Text> ();
			}
			m_Match.text = value;
		}
	}
	/// <summary>
	/// Backed by the Text found under "Skill/Text".
	/// </summary>
	private Text m_SkillorEdit;
	public string skillorEdit {
		get { 
			if (m_SkillorEdit == null) {
				m_SkillorEdit = transform.Find ("Skill/Text").GetComponent<Text> ();
			}
			return m_SkillorEdit.text;
		}
		set { 
			if (m_SkillorEdit == null) {
				m_SkillorEdit = transform.Find ("Skill/Text").GetComponent<Text> ();
			}
			m_SkillorEdit.text = value;
		}
	}
	/// <summary>
	/// Backed by the Text found under "Point/Text".
	/// </summary>
	private Text m_LevelorPoint;
	public string levelorPoint {
		get { 
			if (m_LevelorPoint == null) {
				m_LevelorPoint = transform.Find ("Point/Text").GetComponent<Text> ();
			}
			return m_LevelorPoint.text;
		}
		set { 
			if (m_LevelorPoint == null) {
				m_LevelorPoint = transform.Find ("Point/Text").GetComponent<Text> ();
			}
			m_LevelorPoint.text = value;
		}
	}
	/// <summary>
	/// Backed by the Text found under "Quality/Text".
	/// </summary>
	private Text m_Connection;
	public string connection {
		get { 
			if (m_Connection == null) {
				m_Connection = transform.Find ("Quality/Text").GetComponent<Text> ();
			}
			return m_Connection.text;
		}
		set { 
			if (m_Connection == null) {
				m_Connection = transform.Find ("Quality/Text").GetComponent<Text> ();
			}
			m_Connection.text = value;
		}
	}
	private Image m_Line;
	public Sprite line {
		get { 
			if (m_Line == null) {
				m_Line = transform.Find ("Line/Image").GetComponent<Image> ();
			}
			return m_Line.sprite;
		}

		set { 
			if (m_Line == null) {
				m_Line = transform.Find ("Line/Image").GetComponent<Image> ();
			}
			m_Line.sprite = value;
		}
	}


	//成员变量
	public int roomID { get; set; }

	public int roomLocalID { get; set; }

	//方法
	private void Awake() {
	}
	private void Start () {
	}

	private void Update () {
	}

	/// <summary>
	/// Toggles the whole row GameObject, children included. Cached references stay valid while it
	/// is hidden, and transform.Find also finds inactive children, so the properties still work on
	/// a hidden row.
	/// </summary>
	public void SetActive(bool active)
	{
		transform.gameObject.SetActive(active);
	}
}
