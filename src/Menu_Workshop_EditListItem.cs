/*
 * A list-row component that looks up its Selectable, Toggle and child "Name" Text on first use and
 * keeps them, exposing them as properties for an owner to drive. The first read of selectable
 * switches navigation to Explicit, so the neighbours reached by moving up, down, left or right
 * come only from what callers assign through the four selectOn properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Workshop_EditListItem : MonoBehaviour {
	private Selectable m_Selectable;
	public Selectable selectable{
		get{
			if(m_Selectable == null){
				m_Selectable = GetComponent<Selectable>();
				Navigation nav = Navigation.defaultNavigation;
				nav.mode = Navigation.Mode.Explicit;
				m_Selectable.navigation = nav;
			}
			return m_Selectable;
		}
	}

	public Selectable selectOnUp{
		get { return selectable.navigation.selectOnUp; }
		// Navigation is a struct, so each setter copies it, changes one link and assigns the whole
		// value back; the compiler rejects setting a field on the returned copy directly.
		set { Navigation nav = selectable.navigation; nav.selectOnUp = value; selectable.navigation = nav; }
	}
	public Selectable selectOnDown{
		get { return selectable.navigation.selectOnDown; }
		set { Navigation nav = selectable.navigation; nav.selectOnDown = value; selectable.navigation = nav; }
	}
	public Selectable selectOnLeft {
		get { return selectable.navigation.selectOnLeft; }
		set { Navigation nav = selectable.navigation; nav.selectOnLeft = value; selectable.navigation = nav; }
	}
	public Selectable selectOnRight {
		get { return selectable.navigation.selectOnRight; }
		set { Navigation nav = selectable.navigation; nav.selectOnRight = value; selectable.navigation = nav; }
	}

	private Toggle m_CheckBox;
	public bool IsCheck{
		get{
			if (m_CheckBox == null) {
				m_CheckBox = GetComponent<Toggle>();
			}
			return m_CheckBox.isOn;
		}
		set{
			if (m_CheckBox == null) {
				m_CheckBox = GetComponent<Toggle>();
			}
			m_CheckBox.isOn = value;
		}
	}

	public bool CheckOff{
		// Any assigned value, true or false, turns the toggle off.
		set{
			if (m_CheckBox == null) {
				m_CheckBox = GetComponent<Toggle>();
			}
			m_CheckBox.isOn = false;
		}
	}

	private Text m_ItemName;
	public string ItemName{
		get {
			if (m_ItemName == null) {
				// Without a slash in the path, Find searches only direct children for one called
				// Name.
				m_ItemName = transform.Find ("Name").GetComponent<Text> ();
			}
			return m_ItemName.text;
		}
		set{
			if (m_ItemName == null) {
				m_ItemName = transform.Find ("Name").GetComponent<Text> ();
			}
			m_ItemName.text = value;
		}
	}

	//アイテムのデータベースメモリ位置割り出し
	public int editItemID{set;get;}
	//執筆リストアイテム位置割り出し
	public int editItemLocalID{set;get;}

	void Awake () {

	}

	void Start () {
	}

	void Update () {
	}

	public void SetActive(bool active){
		transform.gameObject.SetActive (active);
	}
}
