/*
 * Runs a Unity UI panel where the player picks a tag area from a row of toggles and sees a tag
 * image for the chosen ring part. Awake treats the first five toggles as the area group, hooks
 * their input events and finds each toggle's checkmark. Each frame, Update keeps focus on a
 * toggle, moves the cursor onto that toggle's checkmark and calls onClosed on cancel. CheckArea
 * and GetTagArea turn a Workshop_TagArea value into a 1-based toggle id and back, with 0 meaning
 * no toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Menu_Workshop_RingCraft_InputTag : Menu_Workshop_MenuBase {

	public enum Item {
		Tag_Area_USA = 0 ,
		Tag_Area_Japan ,
		Tag_Area_Mexico ,
		Tag_Area_Other_Country ,
		Tag_Area_Aerial ,

		Max
	}

	[SerializeField] Text m_LabelText;
	[SerializeField] Image m_Cursor;

	[SerializeField] Toggle[] m_TagToggleList;

	[SerializeField] Image m_RingMatTagImg;
	[SerializeField] Image m_CurtainTagImg;
	[SerializeField] Image m_CornermatTagImg;
	[SerializeField] Image m_PostTagImg;

	private GameObject[] m_TagCheckmarkObjList;

	private Toggle[] m_AreaToggle;

	private GameObject m_SelectedObject;

	public delegate void OnClosed();
	public OnClosed onClosed { get; set; }

	void Awake() {
		// The toggle list needs at least five entries, or these copies throw.
		m_AreaToggle = new Toggle[5];
		m_AreaToggle[0]	= m_TagToggleList[0];
		m_AreaToggle[1]	= m_TagToggleList[1];
		m_AreaToggle[2]	= m_TagToggleList[2];
		m_AreaToggle[3]	= m_TagToggleList[3];
		m_AreaToggle[4]	= m_TagToggleList[4];

		m_TagCheckmarkObjList = new GameObject[m_TagToggleList.Length];

		for( int i = 0 ; i < m_TagToggleList.Length ; i++ ) {
			Menu_Workshop_UIEventHandler handler = m_TagToggleList[i].GetComponent<Menu_Workshop_UIEventHandler>();

			handler.onPointerEnter	+= OnCheckBoxCursor;
			handler.onPointerClick	+= OnDecide;
			handler.onSelect		+= OnSelect;
			handler.onSubmit		+= OnDecide;

			// Each toggle needs a child at Background/Checkmark; the cursor is later placed on it.
			m_TagCheckmarkObjList[i] = m_TagToggleList[i].transform.Find("Background/Checkmark").gameObject;
		}

		m_LabelText.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Tag );
	}

	public void OnSelect( BaseEventData eventData ) {
		GameObject targetObj = eventData.selectedObject;

		// The cursor sound plays only when focus moves to a different object than the one Update
		// last recorded.
		if( targetObj == null || targetObj == m_SelectedObject ) {
			return;
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR , Menu_SoundManager.PLAY_TYPE.ONCE , 1f );
	}

	void OnDecide( BaseEventData eventData ) {
		// Mouse clicks other than the left button are ignored; submit events are not pointer
		// events and always play the sound.
		if( eventData is PointerEventData && ( eventData as PointerEventData ).button != PointerEventData.InputButton.Left ) {
			return;
		}

		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1f );
	}

	void OnCheckBoxCursor( PointerEventData eventData ) {
		// The pointer's target is taken to be the checkmark, so its grandparent is the toggle
		// itself.
		SetGameObjectSelected( eventData.pointerEnter.gameObject.transform.parent.parent.gameObject );
	}

	void Start() {
	}

	void Update() {
		// If focus is lost, for example after a click on empty space, the last focused object gets
		// it back so pad navigation keeps working.
		if( EventSystem.current.currentSelectedGameObject == null ) {
			EventSystem.current.SetSelectedGameObject( m_SelectedObject );
		}

		m_SelectedObject = EventSystem.current.currentSelectedGameObject;

		for( int i = 0 ; i < m_TagToggleList.Length ; i++ ) {
			if( m_TagToggleList[i].gameObject == EventSystem.current.currentSelectedGameObject ) {
				m_Cursor.transform.position = m_TagCheckmarkObjList[i].transform.position;
			}
		}

		// Cancel on any pad or a right mouse click hands closing to the onClosed callback.
		if( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel ) || Input.GetMouseButtonDown( 1 ) ) {
			onClosed();
		}
	}

	//グループ内の、指定IDのみをONにする
	private void CheckToggle( Toggle[] group , int id ) {
		//IDが0
		//チェック：全部外す
		if( id == 0 ) {
			// Id 0 clears the group; any other id n turns on only group[n-1] and leaves the rest
			// as they are, so id 3 sets group[2].
			for( int i = 0 ; i < group.Length ; i++ ) {
				group[i].isOn = false;
			}

			return;
		}

		//これまでのまま、指定したやつだけ設定
		group[id - 1].isOn = true;
	}

	//チェックされているものを返す
	public int GetCheckToggleId( Toggle[] group ) {
		// Returns the 1-based index of the first toggle that is on, so with group[1] on it gives
		// 2; with none on it gives 0.
		for( int i = 0 ; i < group.Length ; i++ ) {
			if( group[i].isOn ) {
				return i + 1;
			}
		}

		return 0;
	}

	public void CheckSubItem( Workshop_SubItem_RingCraft sub_item ) {
		// RingMat, Curtain, Cornermat and Post each show only their own image; any other value
		// leaves the images as they were.
		if( sub_item == Workshop_SubItem_RingCraft.RingMat ) {
			m_RingMatTagImg.gameObject.SetActive( true );
			m_CurtainTagImg.gameObject.SetActive( false );
			m_CornermatTagImg.gameObject.SetActive( false );
			m_PostTagImg.gameObject.SetActive( false );
		} else if( sub_item == Workshop_SubItem_RingCraft.Curtain ) {
			m_RingMatTagImg.gameObject.SetActive( false );
			m_CurtainTagImg.gameObject.SetActive( true );
			m_CornermatTagImg.gameObject.SetActive( false );
			m_PostTagImg.gameObject.SetActive( false );
		} else if( sub_item == Workshop_SubItem_RingCraft.Cornermat ) {
			m_RingMatTagImg.gameObject.SetActive( false );
			m_CurtainTagImg.gameObject.SetActive( false );
			m_CornermatTagImg.gameObject.SetActive( true );
			m_PostTagImg.gameObject.SetActive( false );
		}

		if( sub_item == Workshop_SubItem_RingCraft.Post ) {
			m_RingMatTagImg.gameObject.SetActive( false );
			m_CurtainTagImg.gameObject.SetActive( false );
			m_CornermatTagImg.gameObject.SetActive( false );
			m_PostTagImg.gameObject.SetActive( true );
		}
	}

	/*
	 * エリア
	 */
	public void CheckArea( Workshop_TagArea area ) {
		CheckToggle( m_AreaToggle , (int)area );
	}

	public Workshop_TagArea GetTagArea() {
		return (Workshop_TagArea)GetCheckToggleId( m_AreaToggle );
	}

	//フォーカスさせるUI要素を取得する
	public override GameObject GetGameObject( int value ) {
		// Here value is a 0-based index into the whole list, unlike the 1-based toggle ids.
		return m_TagToggleList[value].gameObject;
	}

	public override void SetActive( bool isActive ) {

		if( isActive ) {
			//フォーカス付与
			SetGameObjectSelected( GetGameObject(0) );
			m_Cursor.transform.position = m_TagCheckmarkObjList[0].transform.position;
		} else {
			// Hiding clears every toggle, so an area choice has to be set again with CheckArea
			// after the panel is shown.
			for( int i = 0 ; i < m_TagToggleList.Length ; i++ ) {
				m_TagToggleList[i].isOn = false;
			}
		}

		base.SetActive( isActive );
	}
}
