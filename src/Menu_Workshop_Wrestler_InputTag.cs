/*
 * Edits a wrestler's workshop tags through groups of toggles for style, category, area, weight
 * class and gender. Awake splits the inspector toggle list into those groups by Item index and
 * hooks each toggle's event handler for sounds and cursor tracking. Callers set tags with the
 * Check methods and read them back with the Get methods, where each tag is a 1-based toggle
 * position and 0 means none. Update keeps a selection alive, moves the cursor onto the selected
 * checkmark and calls onClosed on cancel. SetActive(false) clears every toggle, so tags must be
 * read before deactivating.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//レスラータグ入力
public class Menu_Workshop_Wrestler_InputTag : Menu_Workshop_MenuBase {
	/// <summary>
	/// Raised from Update on cancel or right click; it carries no data, so the owner reads the tags
	/// itself through the Get methods.
	/// </summary>
	public delegate void OnClosed();
	public OnClosed onClosed { get; set; }

	[SerializeField]
	Text m_LabelText;

	[SerializeField]
	Image m_Cursor;

	[SerializeField]
	Toggle[] m_TagToggleList;

	public enum Item {
		Tag_Style_ProWrestling,
		Tag_Style_Cement,

		Tag_Category_ProWrestler,
		Tag_Category_MMAFighter,

		Tag_Area_USA,
		Tag_Area_Japan,
		Tag_Area_Mexico,
		Tag_Area_Other_Country,
		Tag_Area_Aerial,

		Tag_Class_Heavyweight,
		Tag_Class_JuniorHeavyweight,

		Tag_Gender_Male,
		Tag_Gender_Female,
		Tag_Gender_MaleUnknown,
		Tag_Gender_FemaleUnknown,

		Max
	};

	/// <summary>
	/// Checkmark child of each toggle, at the same index as m_TagToggleList; the cursor is moved
	/// onto it.
	/// </summary>
	GameObject[] m_TagCheckmarkObjList;

	Toggle[] m_StyleToggle;
	Toggle[] m_CategoryToggle;
	Toggle[] m_AreaToggle;
	Toggle[] m_WeightToggle;
	Toggle[] m_GenderToggle;

	/// <summary>
	/// Selection recorded on the previous Update, used to restore a lost selection and to keep
	/// OnSelect quiet for repeats.
	/// </summary>
	GameObject m_SelectedObject;

	void Awake() {
		m_StyleToggle = new Toggle[ 2 ] {
			m_TagToggleList[(int)Item.Tag_Style_ProWrestling],
			m_TagToggleList[(int)Item.Tag_Style_Cement]
		};

		m_CategoryToggle = new Toggle[ 2 ] {
			m_TagToggleList[(int)Item.Tag_Category_ProWrestler],
			m_TagToggleList[(int)Item.Tag_Category_MMAFighter]
		};

		m_AreaToggle = new Toggle[ 5 ] {
			m_TagToggleList[(int)Item.Tag_Area_USA],
			m_TagToggleList[(int)Item.Tag_Area_Japan],
			m_TagToggleList[(int)Item.Tag_Area_Mexico],
			m_TagToggleList[(int)Item.Tag_Area_Other_Country],
			m_TagToggleList[(int)Item.Tag_Area_Aerial]
		};

		m_WeightToggle = new Toggle[ 2 ] {
			m_TagToggleList[(int)Item.Tag_Class_Heavyweight],
			m_TagToggleList[(int)Item.Tag_Class_JuniorHeavyweight]
		};

		m_GenderToggle = new Toggle[ 4 ] {
			m_TagToggleList[(int)Item.Tag_Gender_Male],
			m_TagToggleList[(int)Item.Tag_Gender_Female],
			m_TagToggleList[(int)Item.Tag_Gender_MaleUnknown],
			m_TagToggleList[(int)Item.Tag_Gender_FemaleUnknown]
		};

		// Every toggle needs a Menu_Workshop_UIEventHandler and a Background/Checkmark child, or
		// this loop throws.
		m_TagCheckmarkObjList = new GameObject[ m_TagToggleList.Length ];
		for ( int i = 0; i < m_TagToggleList.Length; i++ ) {
			var handler = m_TagToggleList[i].GetComponent<Menu_Workshop_UIEventHandler>();
			handler.onPointerEnter += this.OnCheckBoxCursor;
			handler.onPointerClick += this.OnDecide;
			handler.onSelect += this.OnSelect;
			handler.onSubmit += this.OnDecide;

			m_TagCheckmarkObjList[i] = m_TagToggleList[i].transform.Find( "Background/Checkmark" ).gameObject;
		}

		m_LabelText.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Tag );
	}

	public void OnSelect( BaseEventData eventData ) {
		var selectedObject = eventData.selectedObject;
		// The cursor sound plays only when the selection moves to a new object, not when the
		// object recorded by Update is selected again.
		if ( selectedObject == null || selectedObject == m_SelectedObject ) {
			return;
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
	}

	void OnDecide( BaseEventData eventData ) {
		var pointerEventData = eventData as PointerEventData;
		// Submit events are not PointerEventData and always pass; pointer clicks count only with
		// the left button.
		if ( pointerEventData != null && pointerEventData.button != PointerEventData.InputButton.Left ) {
			return;
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
	}

	void OnCheckBoxCursor( PointerEventData eventData ) {
		// Assumes the entered graphic sits two levels below the object to select, as the Checkmark
		// does under Background under its toggle.
		SetGameObjectSelected( eventData.pointerEnter.gameObject.transform.parent.parent.gameObject );
	}

	void Start() {
	}

	void Update() {
		// If the EventSystem has lost its selection, for example after a click on empty space, the
		// last recorded object is selected again so pad navigation keeps working.
		if ( EventSystem.current.currentSelectedGameObject == null ) {
			EventSystem.current.SetSelectedGameObject( m_SelectedObject );
		}
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;

		for ( int i = 0; i < m_TagToggleList.Length; i++ ) {
			if ( m_TagToggleList[i].gameObject == EventSystem.current.currentSelectedGameObject ) {
				// The cursor follows the checkmark of the selected toggle; if a non-toggle is
				// selected, the cursor stays where it is.
				m_Cursor.transform.position = m_TagCheckmarkObjList[i].transform.position;
			}
		}

		// Checked every frame while this menu runs, so each press calls onClosed once.
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) ) {
			//キャンセル
			onClosed();
		}
	}

	/// <summary>
	/// id is a 1-based position in the group, and 0 clears the whole group. For id 3 on the area
	/// group, m_AreaToggle[2] (Mexico) is turned on; the other toggles are not turned off here.
	/// </summary>
	void CheckToggle( Toggle[] group, int id ) {
		if ( id == 0 ) {
			for ( int i = 0; i < group.Length; i++ ) {
				group[i].isOn = false;
			}
			return;
		}

		group[id - 1].isOn = true;
	}

	/// <summary>
	/// Inverse of CheckToggle: returns the first toggle that is on as a 1-based position, or 0 when
	/// none is on. If only the Mexico area toggle is on, the result is 3.
	/// </summary>
	public int GetCheckToggleId( Toggle[] group ) {
		for ( int i = 0; i < group.Length; i++ ) {
			if ( group[i].isOn ) {
				return i + 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// The enum value is passed straight through as the 1-based id, so each Workshop_Tag enum must
	/// match its group order and use 0 for none.
	/// </summary>
	public void CheckStyle( Workshop_TagStyle style ) {
		CheckToggle( m_StyleToggle, (int)style );
	}

	public void CheckCategory( Workshop_TagCategory category ) {
		CheckToggle( m_CategoryToggle, (int)category );
	}

	public void CheckArea( Workshop_TagArea area ) {
		CheckToggle( m_AreaToggle, (int)area );
	}

	public void CheckWeight( Workshop_TagWeight weight ) {
		CheckToggle( m_WeightToggle, (int)weight );
	}

	public void CheckGender( Workshop_TagGender gender ) {
		CheckToggle( m_GenderToggle, (int)gender );
	}

	/// <summary>
	/// Casts the toggle position back to the enum, mirroring the Check methods.
	/// </summary>
	public Workshop_TagStyle GetTagStyle() {
		return (Workshop_TagStyle)GetCheckToggleId( m_StyleToggle );
	}

	public Workshop_TagCategory GetTagCategory() {
		return (Workshop_TagCategory)GetCheckToggleId( m_CategoryToggle );
	}

	public Workshop_TagArea GetTagArea() {
		return (Workshop_TagArea)GetCheckToggleId( m_AreaToggle );
	}

	public Workshop_TagGender GetTagGender() {
		return (Workshop_TagGender)GetCheckToggleId( m_GenderToggle );
	}

	public Workshop_TagWeight GetTagWeight() {
		return (Workshop_TagWeight)GetCheckToggleId( m_WeightToggle );
	}

	/// <summary>
	/// value is an Item index into the inspector list.
	/// </summary>
	public override GameObject GetGameObject( int value ) {
		return m_TagToggleList[value].gameObject;
	}

	public override void SetActive( bool isActive ) {
		// Activation selects the first toggle (Tag_Style_ProWrestling) and snaps the cursor onto
		// it before Update runs.
		if ( isActive ) {
			SetGameObjectSelected( GetGameObject( 0 ) );
			m_Cursor.transform.position = m_TagCheckmarkObjList[0].transform.position;
		}
		else {
			// Deactivation turns off every toggle, so any GetTag call made after this returns 0.
			for ( int i = 0; i < m_TagToggleList.Length; i++ ) {
				m_TagToggleList[i].isOn = false;
			}
		}

		base.SetActive( isActive );
	}
}
