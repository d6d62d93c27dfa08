/*
 * Drives the load menu as a state machine over several sub-windows and ends by writing a texture
 * into the shared work data and applying it to the canvas. Start subscribes to each window's
 * decide and cancel events, and each handler shows or hides windows and moves state to the next or
 * previous step. UpdateMenu forwards input only to the window that matches the current state.
 * There are three routes: preset parts (parts type, then part, then confirm), preset wrestler
 * (wrestler, then parts type, then confirm), and external PNG files (file list, a parts type step
 * for CharaCraft only, then confirm). The confirm window's decide handler builds the texture for
 * whichever route led to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using PaintTool;
using PaintTool.StartMenu;
using Random = UnityEngine.Random;

namespace PaintTool.Paint {
	public class Pnt_LoadMenu : MonoBehaviour {
		/// <summary>
		/// Selects which window UpdateMenu feeds; Unknown means the menu is closed and no window
		/// receives input.
		/// </summary>
		private LoadMenuStateEnum	m_State						= LoadMenuStateEnum.Unknown;
		public LoadMenuStateEnum state {
			get { return m_State; }
			set { m_State = value; }
		}

		private Pnt_LoadMenuWindow					m_LoadMenuWindow						= null;
		/// <summary>
		/// Shared by the preset route and the external image route; the handlers tell the two apart
		/// by state.
		/// </summary>
		private Pnt_SelectPartsTypeWindow			m_SelectPartsTypeWindow					= null;
		private Pnt_SelectPresetPartsWindow			m_SelectPresetPartsWindow				= null;
		private Pnt_SelectWrestlerWindow			m_SelectWrestlerWindow					= null;
		private Pnt_SelectPartsTypeWindow			m_SelectPartsTypeWindowWithWrestler		= null;
		private Pnt_FileListWindow					m_FileListWindow						= null;
		private Pnt_ConfirmLoadWorkDataWindow		m_ConfirmWindow							= null;

		/// <summary>
		/// Set by either parts type window and read by the confirm step to size and fetch the
		/// texture.
		/// </summary>
		private PartsTypeEnum						m_PartsType;
		private string								m_Filename								= null;
		private WrestlerID							m_PresetWrestlerID;

		/// <summary>
		/// Preset list creation, started when a preset parts type is chosen; it is stopped on
		/// cancel and before the confirm step reads resources.
		/// </summary>
		private Coroutine							m_Coroutine								= null;

		/// <summary>
		/// Holds the instance whose Awake ran; null before then.
		/// </summary>
		private static Pnt_LoadMenu					s_Inst									= null;

		public static Pnt_LoadMenu GetInst() {
			return s_Inst;
		}

		private void Awake() {
			s_Inst = this;

			// Most windows are found by type among the children; the two parts type windows share
			// a type, so they are found by name instead.
			m_LoadMenuWindow = GetComponentInChildren<Pnt_LoadMenuWindow>();
			m_SelectPartsTypeWindow = transform.Find( "SelectPartsTypeWindow" ).GetComponent<Pnt_SelectPartsTypeWindow>();
			m_SelectPresetPartsWindow = GetComponentInChildren<Pnt_SelectPresetPartsWindow>();
			m_FileListWindow = GetComponentInChildren<Pnt_FileListWindow>();
			m_ConfirmWindow = GetComponentInChildren<Pnt_ConfirmLoadWorkDataWindow>();
			m_SelectWrestlerWindow = GetComponentInChildren<Pnt_SelectWrestlerWindow>();
			m_SelectPartsTypeWindowWithWrestler = transform.Find( "SelectPartsTypeWindowWithWrestler" ).GetComponent<Pnt_SelectPartsTypeWindow>();
		}

		private void Start() {
			m_LoadMenuWindow.onDecide += MenuDecided;
			m_LoadMenuWindow.onCancel += delegate() {
				SetActive( false );
			};

			// In SelectWrestlerPartsType this window does nothing, because the wrestler route uses
			// m_SelectPartsTypeWindowWithWrestler.
			m_SelectPartsTypeWindow.onDecide += delegate( PartsTypeEnum type ) {
				m_PartsType = type;
				switch( state ) {
				case LoadMenuStateEnum.SelectPresetPartsType:
					m_SelectPresetPartsWindow.SetActive( true );
					// The list is built in a coroutine, and its handle is kept so cancel and
					// confirm can stop it.
					m_Coroutine = StartCoroutine( m_SelectPresetPartsWindow.CreatePartsList( type ) );
					state = LoadMenuStateEnum.SelectPresetParts;
					break;
				case LoadMenuStateEnum.SelectWrestlerPartsType:
					break;
				case LoadMenuStateEnum.SelectExternalImageTexType:
					// For external images the parts type window stays open under the confirm
					// window, so cancelling confirm returns to it.
					m_ConfirmWindow.SetActive( true );
					state = LoadMenuStateEnum.ConfirmExternalImageCharaCraft;
					break;
				}
			};

			m_SelectPartsTypeWindow.onCancel += delegate() {
				switch( state ) {
				case LoadMenuStateEnum.SelectPresetPartsType:
					m_SelectPartsTypeWindow.SetActive( false );
					state = LoadMenuStateEnum.SelectMenu;
					break;
				case LoadMenuStateEnum.SelectWrestlerPartsType:
					break;
				// Cancel here goes back to the file list rather than to the top menu.
				case LoadMenuStateEnum.SelectExternalImageTexType:
					m_SelectPartsTypeWindow.SetActive( false );
					m_FileListWindow.SetActive( true );
					state = LoadMenuStateEnum.SelectExternalImageCharaCraft;
					break;
				}
			};

			m_SelectPresetPartsWindow.onDecide += delegate( string filename ) {
				m_Filename = filename;
				// The preset list stays open under the confirm window.
				m_ConfirmWindow.SetActive( true );
				state = LoadMenuStateEnum.ConfirmPresetParts;
			};

			m_SelectPresetPartsWindow.onCancel += delegate() {
				// The coroutine is stopped before DeletePartsList so it does not go on after the
				// list is removed.
				StopCoroutine( m_Coroutine );
				m_SelectPresetPartsWindow.SetActive( false );
				m_SelectPresetPartsWindow.DeletePartsList();
				state = LoadMenuStateEnum.SelectPresetPartsType;
			};
			
			m_FileListWindow.onDecide += delegate( string filename ) {
				// CharaCraft asks for a texture type before confirming; SignboardCraft goes
				// straight to confirm with the file list still open.
				if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.CharaCraft ) {
					m_Filename = filename;
					state = LoadMenuStateEnum.SelectExternalImageTexType;
					m_FileListWindow.SetActive( false );
					m_SelectPartsTypeWindow.SetActive( true );
				} else if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.SignboardCraft ) {
					m_Filename = filename;
					state = LoadMenuStateEnum.ConfirmExternalImageSignboardCraft;
					m_ConfirmWindow.SetActive( true );
				}
			};

			m_FileListWindow.onCancel += delegate() {
				if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.CharaCraft ) {
					m_FileListWindow.SetActive( false );
					state = LoadMenuStateEnum.SelectMenu;
				} else if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.SignboardCraft ) {
					// SelectMenu がないのでキャンセルしたら消す
					SetActive( false );
				}
			};

			m_ConfirmWindow.onDecide += delegate() {
				Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
				// Every route starts the new texture at position zero.
				workData.texturePosition = Vector2.zero;

				switch( state ) {
				case LoadMenuStateEnum.ConfirmPresetParts:
				{
					// 画像事前読み込みと並行してConfirm表示されると並列アクセスでずれるので停止
					StopCoroutine( m_Coroutine );

					workData.partsType = m_PartsType;
					// Width and height come from the per-type size table, not from the loaded
					// texture.
					workData.textureWidth = (int)Pnt_PaintToolConst.PartsTextureSize[(int)m_PartsType].x;
					workData.textureHeight = (int)Pnt_PaintToolConst.PartsTextureSize[(int)m_PartsType].y;
					// The resource path is the per-type preset folder plus the chosen name; its
					// pixels are copied into a new ARGB32 texture without mipmaps before PNG
					// encoding, so the stored format is ARGB32.
					Texture2D srcTexture = Resources.Load<Texture2D>( Pnt_PaintToolConst.PresetPartsPath[(int)workData.partsType] + m_Filename );
					Texture2D tmpTexture = new Texture2D( srcTexture.width, srcTexture.height, TextureFormat.ARGB32, false );
					tmpTexture.SetPixels( srcTexture.GetPixels() );
					tmpTexture.Apply();
					workData.textureFormat = tmpTexture.format;
					workData.textureData = tmpTexture.EncodeToPNG();
					workData.textureDataSize = workData.textureData.Length;
					
					// The list is deleted only when confirm succeeds; cancelling confirm keeps it
					// for another pick.
					m_SelectPresetPartsWindow.DeletePartsList();

					break;
				}
				case LoadMenuStateEnum.ConfirmWrestler:
				{
					WrestlerAppearanceData w = PresetWrestlerDataMan.inst.GetPresetAppearanceData( m_PresetWrestlerID );
					// Builds the texture from the wrestler's first costume, casting the parts type
					// to PartsTexEnum by its numeric value.
					TextureSynthesizer.GetInst().Synthesize( w.costumeData[0], (PartsTexEnum)m_PartsType );
					Texture2D srcTexture = TextureSynthesizer.GetInst().GetSynthesizedTexture();

					workData.partsType = m_PartsType;
					workData.textureWidth = (int)Pnt_PaintToolConst.PartsTextureSize[(int)m_PartsType].x;
					workData.textureHeight = (int)Pnt_PaintToolConst.PartsTextureSize[(int)m_PartsType].y;
					workData.textureFormat = srcTexture.format;
					workData.textureData = srcTexture.EncodeToPNG();
					workData.textureDataSize = workData.textureData.Length;
					break;
				}
				case LoadMenuStateEnum.ConfirmExternalImageCharaCraft:
				case LoadMenuStateEnum.ConfirmExternalImageSignboardCraft:
				{
					// External images carry no parts type and use the signboard size for both
					// craft types; m_PartsType is not read here.
					workData.partsType = PartsTypeEnum.Unknown;
					workData.textureWidth = (int)Pnt_PaintToolConst.SignboardTextureSize.x;
					workData.textureHeight = (int)Pnt_PaintToolConst.SignboardTextureSize.y;

					// LoadImage replaces the 0x0 size with the image's own dimensions.
					Texture2D srcTexture = new Texture2D( 0, 0 );
					// The name plus ".png" under the external image folder, matching the extension
					// given to the file list's Setup.
					string path = Pnt_PaintToolConst.GetExternalImagePath() + m_Filename + ".png";
					srcTexture.LoadImage( Pnt_PaintToolIO.ReadBytes( path ) );
					workData.textureFormat = srcTexture.format;
					workData.textureData = srcTexture.EncodeToPNG();
					workData.textureDataSize = workData.textureData.Length;
					break;
				}
				}
				
				Pnt_PaintCanvas canvas = Pnt_PaintCanvas.GetInst();
				Pnt_PaintOperation operation = Pnt_PaintOperation.GetInst();
				Pnt_OperationThickness thickness = Pnt_OperationThickness.GetInst();
				Pnt_OperationScale scale = Pnt_OperationScale.GetInst();
				Pnt_QuickColorPicker quickColorPicker = Pnt_QuickColorPicker.GetInst();

				// Canvas and operation state are applied from workData for every route, then the
				// whole menu closes and state becomes Unknown.
				Pnt_PaintToolGlobal.ApplyCanvas( workData, canvas );
				Pnt_PaintToolGlobal.ApplyOperation( workData, operation, thickness, scale, quickColorPicker );

				SetActive( false );
			};

			m_ConfirmWindow.onCancel += delegate() {
				// Only the confirm window closes; the window under it is still open, so state just
				// steps back one.
				m_ConfirmWindow.SetActive( false );
				switch( state ) {
				case LoadMenuStateEnum.ConfirmPresetParts:
					state = LoadMenuStateEnum.SelectPresetParts;
					break;
				case LoadMenuStateEnum.ConfirmWrestler:
					state = LoadMenuStateEnum.SelectWrestlerPartsType;
					break;
				case LoadMenuStateEnum.ConfirmExternalImageCharaCraft:
					state = LoadMenuStateEnum.SelectExternalImageTexType;
					break;
				case LoadMenuStateEnum.ConfirmExternalImageSignboardCraft:
					state = LoadMenuStateEnum.SelectExternalImageSignboardCraft;
					break;
				}
			};

			m_SelectWrestlerWindow.onDecide += delegate( WrestlerID wrestlerID ) {
				m_PresetWrestlerID = wrestlerID;
				m_SelectWrestlerWindow.SetActive( false, false );
				m_SelectPartsTypeWindowWithWrestler.SetPresetWrestler( wrestlerID );
				m_SelectPartsTypeWindowWithWrestler.SetActive( true );
				state = LoadMenuStateEnum.SelectWrestlerPartsType;
			};

			m_SelectWrestlerWindow.onCancel += delegate() {
				m_SelectWrestlerWindow.SetActive( false, true );
				state = LoadMenuStateEnum.SelectMenu;
			};

			m_SelectPartsTypeWindowWithWrestler.onDecide += delegate( PartsTypeEnum type ) {
				m_PartsType = type;
				m_ConfirmWindow.SetActive( true );
				state = LoadMenuStateEnum.ConfirmWrestler;
			};
			
			m_SelectPartsTypeWindowWithWrestler.onCancel += delegate() {
				// SelectWrestlerWindow が非Activeで戻ってきたので手動でActiveにしてステートを戻す
				m_SelectPartsTypeWindowWithWrestler.SetActive( false );
				m_SelectWrestlerWindow.SetActive( true, true );
				state = LoadMenuStateEnum.SelectWrestler;
			};

			// After wiring, every window starts hidden; the wrestler window is initialized once
			// before its first hide.
			m_LoadMenuWindow.SetActive( false );
			m_SelectPartsTypeWindow.SetActive( false );
			m_SelectPresetPartsWindow.SetActive( false );
			m_FileListWindow.SetActive( false );
			m_ConfirmWindow.SetActive( false );
			m_SelectWrestlerWindow.Initialize();
			m_SelectWrestlerWindow.SetActive( false, true );
			m_SelectPartsTypeWindowWithWrestler.SetActive( false );
		}

		private void Update() {
		}

		/// <summary>
		/// Returns true when the handlers run by this call's input changed state. For example,
		/// choosing LoadPreset in SelectMenu moves state to SelectPresetPartsType and returns true,
		/// and a confirm that closes the menu moves state to Unknown and also returns true. In
		/// Unknown no window gets input.
		/// </summary>
		public bool UpdateMenu() {
			LoadMenuStateEnum prevState = state;

			switch( state ) {
			case LoadMenuStateEnum.SelectMenu:
				m_LoadMenuWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectPresetPartsType:
				m_SelectPartsTypeWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectPresetParts:
				m_SelectPresetPartsWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectWrestler:
				m_SelectWrestlerWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectWrestlerPartsType:
				m_SelectPartsTypeWindowWithWrestler.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectExternalImageCharaCraft:
				m_FileListWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectExternalImageSignboardCraft:
				m_FileListWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.SelectExternalImageTexType:
				m_SelectPartsTypeWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.ConfirmPresetParts:
				m_ConfirmWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.ConfirmWrestler:
				m_ConfirmWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.ConfirmExternalImageCharaCraft:
				m_ConfirmWindow.UpdateInput();
				break;
			case LoadMenuStateEnum.ConfirmExternalImageSignboardCraft:
				m_ConfirmWindow.UpdateInput();
				break;
			}
			
			return ( prevState != state );
		}

		/// <summary>
		/// The top menu window stays open under the chosen route, so a cancel back to SelectMenu
		/// resumes it. LoadExternalImage lists .png files from the external image folder.
		/// </summary>
		private void MenuDecided( LoadMenuEnum type ) {
			if( type == LoadMenuEnum.LoadPreset ) {
				m_SelectPartsTypeWindow.SetActive( true );
				state = LoadMenuStateEnum.SelectPresetPartsType;
			} else if( type == LoadMenuEnum.LoadWrestler ) {
				m_SelectWrestlerWindow.SetActive( true, true );
				state = LoadMenuStateEnum.SelectWrestler;
			} else if( type == LoadMenuEnum.LoadExternalImage ) {
				m_FileListWindow.Setup( Pnt_PaintToolConst.GetExternalImagePath(), ".png" );
				m_FileListWindow.SetActive( true );
				state = LoadMenuStateEnum.SelectExternalImageCharaCraft;
			}
		}

		/// <summary>
		/// True while any of the load menu, parts type, preset parts, file list or confirm windows
		/// is active in the hierarchy.
		/// </summary>
		public bool GetActive() {
			return (
				m_LoadMenuWindow.GetActive() ||
				m_SelectPartsTypeWindow.GetActive() ||
				m_SelectPresetPartsWindow.GetActive() ||
				m_FileListWindow.GetActive() ||
				m_ConfirmWindow.GetActive()
			);
		}

		/// <summary>
		/// Opening depends on the craft type: CharaCraft starts at the top menu, SignboardCraft
		/// goes straight to the file list, and any other type leaves state and windows unchanged.
		/// Closing hides all seven windows and sets state to Unknown.
		/// </summary>
		public void SetActive( bool isActive ) {
			if( isActive == true ) {
				if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.CharaCraft ) {
					state = LoadMenuStateEnum.SelectMenu;
					m_LoadMenuWindow.SetActive( true ); 
				} else if( Pnt_PaintToolGlobal.GetInst().craftType == CraftTypeEnum.SignboardCraft ) {
					state = LoadMenuStateEnum.SelectExternalImageSignboardCraft;
					m_FileListWindow.Setup( Pnt_PaintToolConst.GetExternalImagePath(), ".png" );
					m_FileListWindow.SetActive( true );
				}
			} else {
				state = LoadMenuStateEnum.Unknown;
				m_LoadMenuWindow.SetActive( false );
				m_SelectPartsTypeWindow.SetActive( false );
				m_SelectPresetPartsWindow.SetActive( false );
				m_FileListWindow.SetActive( false );
				m_ConfirmWindow.SetActive( false );
				m_SelectWrestlerWindow.SetActive( false, true );
				m_SelectPartsTypeWindowWithWrestler.SetActive( false );
			}
		}
	}
}
