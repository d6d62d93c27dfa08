/*
 * Lets the player pick one of nine body parts from a vertical list by gamepad or pointer, with an
 * optional preview figure. m_PartsType indexes ObjectName and m_PartsTypeRect, so PartsTypeEnum
 * values 0 to 8 must follow that order. UpdateInput, called by the owner, moves the selection with
 * wrap-around and reports confirm or cancel. Pointer hover and click come through EventTrigger
 * components added in Awake. SetPresetWrestler fills the preview when a child named "Form" exists,
 * and SetActive(false) resets the selection and releases the preview's sprites.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu {
	public class Pnt_SelectPartsTypeWindow : MonoBehaviour {
		/// <summary>
		/// Passed to FormDataMan to get the form data applied to the preview.
		/// </summary>
		private const int FormIndex = 295;
		private FormRenderer m_FormRenderer;
		private PartsTypeEnum m_PartsType;
		private RectTransform m_Cursor;
		private RectTransform[] m_PartsTypeRect = new RectTransform[ 9 ];
		private readonly string[] ObjectName = { "Items/Face", "Items/Chest", "Items/Body", "Items/UpperArm", "Items/ForeArm", "Items/Shin", "Items/Thigh", "Items/Hand", "Items/Foot" };
		public delegate void OnDecide( PartsTypeEnum type );
		public event OnDecide onDecide;
		public delegate void OnCancel();
		public event OnCancel onCancel;

		private void Awake()
		{
			m_Cursor = transform.Find("Cursor").GetComponent<RectTransform>();

			for (int i = 0; i < m_PartsTypeRect.Length; i++)
			{
				m_PartsTypeRect[i] = transform.Find(ObjectName[i]).GetComponent<RectTransform>();
				// Both trigger entries go to shared handlers, which find the hovered row from the
				// pointer position rather than from which trigger fired.
				EventTrigger eventTrigger = m_PartsTypeRect[i].gameObject.AddComponent<EventTrigger>();
				EventTrigger.Entry entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerEnter;
				entry.callback.AddListener(OnPointerEnter);
				eventTrigger.triggers.Add(entry);
				entry = new EventTrigger.Entry();
				entry.eventID = EventTriggerType.PointerClick;
				entry.callback.AddListener(OnPointerClick);
				eventTrigger.triggers.Add(entry);
			}

			// Form関連の処理
			if (transform.Find("Form") != null)
			{
				// The preview is optional: without a "Form" child, m_FormRenderer stays null and
				// the preview steps are skipped.
				m_FormRenderer = new FormRenderer(null, transform.Find("Form").gameObject);
			}
		}

		private void Start() {
		}

		private void Update() {
		}

		public void UpdateInput() {
			if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ) ) {
				m_PartsType = ( PartsTypeEnum )( ( int )m_PartsType - 1 );
				// Up from the first part wraps to index 8, and down from the last wraps to 0.
				if( m_PartsType < 0 ) {
					m_PartsType = ( PartsTypeEnum )( m_PartsTypeRect.Length - 1 );
				}
				SetCursor( m_PartsType );
			}
			else if( GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ) ) {
				m_PartsType = ( PartsTypeEnum )( ( int )m_PartsType + 1 );
				if( m_PartsType >= ( PartsTypeEnum )m_PartsTypeRect.Length ) {
					m_PartsType = ( PartsTypeEnum )0;
				}
				SetCursor( m_PartsType );
			}
			
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
				// Only the part type is reported; the listener decides what happens next.
				onDecide( m_PartsType );
			}
			else if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
				onCancel();
			}
		}

		private void SetCursor( PartsTypeEnum type ) {
			Vector2 position = m_Cursor.position;
			position.y = m_PartsTypeRect[ ( int )type ].position.y;
			m_Cursor.position = position;
		}

		// Formの設定
		public void SetPresetWrestler(WrestlerID wrestlerID)
		{
			if (m_FormRenderer == null)
			{
				return;
			}
			// The preview texture comes from the wrestler's first costume.
			WrestlerAppearanceData aData = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wrestlerID);
			m_FormRenderer.InitTexture(aData.costumeData[0],null);

			// Spriteの初期化(必ず呼ぶ)
			m_FormRenderer.InitSprite(false);
			// When no form data exists for FormIndex, SetForm is skipped and the freshly
			// initialized sprites are left as they are.
			FormData aFormData = FormDataMan.inst.GetFormData(FormIndex);
			if (aFormData != null)
			{
				m_FormRenderer.SetForm(aFormData);
			}
		}

		public bool GetActive() {
			return gameObject.activeInHierarchy;
		}
		
		public void SetActive( bool isActive ) {
			gameObject.SetActive( isActive );
			if( !isActive ) {
				// Resets to Face and moves the cursor there, so the next showing starts from that
				// entry.
				m_PartsType = PartsTypeEnum.Face;
				SetCursor( m_PartsType );

				if( m_FormRenderer != null ) {
					// ★プレビューで使ったテクスチャを破棄する
					// このForm切り替えでTextureInfoを再生成しないと末端側の衣装用Spriteのスケールがおかしくなる
					m_FormRenderer.DestroySprite_LoadedFromResources();
					// あと表情にも256x256で作成されたSpriteデータが残っていたので,衣装と顔のスプライトデータを解放する処理を明示的に呼びます
					Resources.UnloadUnusedAssets();
				}
			}
		}

		public void OnPointerEnter( BaseEventData eventData ) {
			PointerEventData eventData2 = ( eventData as PointerEventData );
			for( int i = 0; i < m_PartsTypeRect.Length; i++ ) {
				// Picks the first row whose rectangle contains the pointer, using the camera that
				// delivered the enter event. If none match, the previous selection stays and the
				// cursor is simply placed on it again.
				if( RectTransformUtility.RectangleContainsScreenPoint( m_PartsTypeRect[ i ], eventData2.position, eventData2.enterEventCamera ) ) {
					m_PartsType = ( PartsTypeEnum )i;
					break;
				}
			}
			SetCursor( m_PartsType );
		}

		public void OnPointerClick( BaseEventData eventData ) {
			PointerEventData eventData2 = (eventData as PointerEventData);
			// Only left clicks decide, using the selection set by the most recent hover.
			if( eventData2.button != PointerEventData.InputButton.Left ) { return; }
			onDecide( m_PartsType );
		}
	}
}
