/*
 * Runs the story save menu, a four-button list for saving, deleting, continuing and returning.
 * Start disables the component while it loads the button and clear-rate prefabs, builds the
 * buttons, then re-enables it and fades in. Update drives a small mode machine. Key and mouse
 * input move m_CursorPos, ChangeState lights the matching button, and Confirm opens a save or
 * delete window, opens the return dialog or starts LoadNext. Callbacks from those windows set
 * m_Mode back to MainMenu, and the next Update destroys the window. LoadNext fades out, preloads
 * the target scene with activation held, then activates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene_StorySave : MonoBehaviour
{
		/// <summary>
		/// Only one mode is active per frame. Its default value is MainMenu, the first member,
		/// which is why Start never assigns m_Mode.
		/// </summary>
		private enum Mode
		{
				MainMenu,
				Save,
				Delete,
				DialogReturn,
				ChangeScene
		};

		/// <summary>
		/// Button count; labels come from StoryText.SaveMenuSave + i and guide texts from the
		/// MAX_BUTTON entries after them, so the text table order must match.
		/// </summary>
		private const int MAX_BUTTON = 4;

		private GameObject m_PrefabButton;
		private GameObject[] m_ObjectButton;
		private ButtonSelect[] m_ObjectButtonSelect;
		/// <summary>
		/// Index of the highlighted button, 0 to MAX_BUTTON - 1. It also picks the Confirm action
		/// and the guide text.
		/// </summary>
		private int m_CursorPos;
		/// <summary>
		/// Last index that ChangeState switched on. It starts at -1 so the first ChangeState call
		/// lights button 0.
		/// </summary>
		private int m_BeforePos;
		/// <summary>
		/// Last button the mouse hovered, so the cursor sound plays once per new button rather than
		/// every frame.
		/// </summary>
		private int m_MousePos;

		private GameObject m_ObjectScenarioClearRate;

		private GameObject m_ObjectSaveWindow;
		private StorySaveWindow m_SaveWindow;
		/// <summary>
		/// True while a save or delete window exists. When the mode is back at MainMenu, Update
		/// destroys the window and clears this flag.
		/// </summary>
		private bool m_IsSave;

		private GameObject m_ObjectDialog;
		private Dialog_Select m_DialogSelect;

		//ステート
		private Mode m_Mode;

		private Guide m_guide;

		/// <summary>
		/// Switches and starts the story BGM in Awake, so music begins before Start's asynchronous
		/// loading finishes.
		/// </summary>
		private void Awake()
		{
				Menu_SoundManager.Change_BGM_Story( "BGIN_005", false, false);
				Menu_SoundManager.Play_BGM( Menu_SoundManager.SYSTEM_SOUND.BGM_STORY, Menu_SoundManager.PLAY_TYPE.LOOP );
		}

		IEnumerator Start()
		{
				// Keeps Update from running until the buttons exist, because Update reads
				// m_ObjectButtonSelect every frame.
				this.enabled = false;

				GameObject Parent = GameObject.Find( "UI_Root/UI_Camera" );
				yield return StartCoroutine( LoadAsyncAsset( "Interface/Prefab/Button_Select" , ( asset ) =>
				{
						m_PrefabButton = asset as GameObject;
				} ) );

				m_ObjectButton = new GameObject[MAX_BUTTON];
				m_ObjectButtonSelect = new ButtonSelect[MAX_BUTTON];

				// Buttons are stacked 40 units apart from this point, so they sit at y = 240, 200,
				// 160 and 120.
				Vector3 Pos = new Vector3( -390.0f, 240.0f, 0.0f );
				for ( int i = 0; i < MAX_BUTTON; i++ )
				{
						m_ObjectButton[i] = Instantiate( m_PrefabButton ) as GameObject;
						// Buttons stay hidden until all setup is done and are shown together just
						// before the fade-in.
						m_ObjectButton[i].SetActive( false );
						m_ObjectButton[i].transform.parent = Parent.transform;
						m_ObjectButton[i].transform.localScale = Vector3.one;
						m_ObjectButton[i].transform.localPosition = Pos;

						m_ObjectButtonSelect[i] = m_ObjectButton[i].GetComponent<ButtonSelect>();
						m_ObjectButtonSelect[i].Set_Label( StoryTextResource.GetText( StoryText.SaveMenuSave + i ), Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP );

						Pos.y -= 40.0f;
				}

				yield return StartCoroutine( LoadAsyncAsset( "Interface/Story/Prefabs/ScenarioClearRate" , ( asset ) =>
				{
						m_ObjectScenarioClearRate = Instantiate( asset as GameObject );
						m_ObjectScenarioClearRate.transform.parent = GameObject.Find( "UI_Root/UI_Camera" ).transform;
						m_ObjectScenarioClearRate.transform.localScale = Vector3.one;
				} ) );

				m_CursorPos = 0;
				m_BeforePos = -1;
				m_MousePos = 0;

				m_IsSave = false;

				m_guide = null;
				GameObject guideObj = GameObject.Find( "Guide" );
				if ( guideObj != null ) {
						m_guide = guideObj.GetComponent<Guide>();
				}
				SetScrollText( 0 );

				// Re-enabling before the fade-in is safe, because Update ignores input until the
				// fade reports finished.
				this.enabled = true;
				for ( int i = 0; i < MAX_BUTTON; i++ )
				{
						m_ObjectButton[i].SetActive( true );
				}

				Fade fade = Fade.GetInst();
				if ( fade != null && fade.IsFadeOut() )
				{
						fade.FadeIn( 10, 0 );
				}
		}

		/// <summary>
		/// Polls the request once per frame and hands the loaded object to the callback. Callers
		/// cast it and wait on this coroutine before using the result.
		/// </summary>
		IEnumerator LoadAsyncAsset( string path , System.Action<object> callback )
		{
				ResourceRequest resReq = Resources.LoadAsync( path );

				while ( !resReq.isDone )
				{
						yield return 0;
				}
				if ( callback != null )
				{
						callback( resReq.asset );
				}
		}

		void SetScrollText( int idx )
		{
				// If Start found no Guide object, guide text is skipped for the whole screen.
				if ( m_guide == null )
				{
						return;
				}

				// Guide text index is SaveMenuSave + MAX_BUTTON + idx; for example idx 2 reads
				// SaveMenuSave + 6. Only entry 0 is a format string and gets 256 inserted.
				switch ( idx )
				{
				case 0:
						m_guide.SetText( string.Format(StoryTextResource.GetText( StoryText.SaveMenuSave + MAX_BUTTON + idx ), 256 ));
						break;
				default:
						m_guide.SetText( StoryTextResource.GetText( StoryText.SaveMenuSave + MAX_BUTTON + idx ) );
						break;
				}
		}

		void Update()
		{
				// Runs before the mode checks so the highlight follows m_CursorPos even while
				// input is blocked.
				ChangeState();

				// Input waits while a fade is running and stops for good once a scene change has
				// begun.
				if ( m_Mode == Mode.ChangeScene || !Fade.GetInst().IsFadeFinish() ) { return; }

				if ( m_Mode == Mode.MainMenu )
				{
						// A save or delete callback set MainMenu on an earlier frame. This frame
						// only removes the window, so the same key press can't also act on the
						// menu.
						if ( m_IsSave )
						{
								Destroy( m_ObjectSaveWindow );
								m_IsSave = false;
						}
						else
						{
								// 表示しているスクロールテキスト
								int insScrollText = m_CursorPos;
								UserInput();

								// カーソル位置が変わっていたら新しいスクロールテキストを表示する
								if (insScrollText != m_CursorPos)
								{
										SetScrollText(m_CursorPos);
								}
						}
				}
				else if ( m_Mode == Mode.DialogReturn )
				{
						// The dialog clears flg_Active when it closes, and only then is its result
						// read.
						if ( !m_DialogSelect.flg_Active )
						{
								CloseReturnDialog();
						}
				}
				else if(m_Mode == Mode.Save||m_Mode==Mode.Delete)
				{
						// A pad Cancel backs out only when GetSaveNum() is 0, while a right click
						// always tries. Neither works while the save window shows its own dialog.
						if ((GamePadMan.GetButtonDown(PadPort.Any,ButtonAct.Cancel)&&m_SaveWindow.GetSaveNum()==0)||Input.GetMouseButtonDown(1))
						{
								if (!m_SaveWindow.IsDialog())
								{
										Menu_SoundManager.Play_SE(
											Menu_SoundManager.SYSTEM_SOUND.CANCEL,
											Menu_SoundManager.PLAY_TYPE.ONCE,
											1.0f);

										// Only the mode changes here; the window is destroyed by
										// the MainMenu branch on the next frame.
										m_Mode = Mode.MainMenu;
								}
						}
				}
		}

		void UserInput()
		{
				// Keys are checked first. If a key acted, the mouse is ignored for that frame.
				if ( InputKey() )
				{
						return;
				}

				if ( InputMouse() )
				{
						return;
				}
		}

		private bool InputKey()
		{
				if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorUp ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.CURSOR,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);
						// Wraps around: Up from 0 goes to 3, and Down from 3 goes to 0.
						m_CursorPos--;
						if ( m_CursorPos < 0 )
						{
								m_CursorPos = MAX_BUTTON - 1;
						}
						return true;
				}

				if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorDown ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.CURSOR,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);
						m_CursorPos++;
						if ( MAX_BUTTON <= m_CursorPos )
						{
								m_CursorPos = 0;
						}
						return true;
				}

				// Only one key action is taken per frame, in this order: Up, Down, Confirm,
				// Cancel.
				if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.SELECT,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);
						Confirm();
						return true;
				}

				if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.CANCEL,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);
						Cancel();
						return true;
				}
				return false;
		}

		private bool InputMouse()
		{
				for ( int i = 0; i < MAX_BUTTON; i++ )
				{
						// Hovering moves the cursor as well. Because m_MousePos starts at 0,
						// hovering button 0 first plays no sound.
						if ( m_ObjectButtonSelect[i].IsHitMousePointer() )
						{
								if ( m_MousePos != i )
								{
										Menu_SoundManager.Play_SE(
											Menu_SoundManager.SYSTEM_SOUND.CURSOR,
											Menu_SoundManager.PLAY_TYPE.ONCE,
											1.0f);
										m_MousePos = i;
										m_CursorPos = i;
										ChangeState();
								}

								if ( Input.GetMouseButtonDown( 0 ) )
								{
										Menu_SoundManager.Play_SE(
											Menu_SoundManager.SYSTEM_SOUND.SELECT,
											Menu_SoundManager.PLAY_TYPE.ONCE,
											1.0f);
										m_CursorPos = i;
										ChangeState();
										Confirm();
										return true;
								}
						}
				}

				// A right click cancels without the cancel sound that the pad path plays.
				if ( Input.GetMouseButtonDown( 1 ) )
				{
						Cancel();
						return true;
				}
				return false;
		}

		private void ChangeState()
		{
				for ( int i = 0; i < MAX_BUTTON; i++ )
				{
						if ( m_CursorPos == i )
						{
								// The lit button is set On only when the cursor has moved. Every
								// other button is set Off on each call.
								if ( m_CursorPos == m_BeforePos ) { continue; }

								m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.On );
								m_BeforePos = m_CursorPos;
						}
						else
						{
								m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.Off );
						}
				}
		}

		private void Confirm()
		{
				// 項目別処理
				if ( m_CursorPos == 0 )
				{
						CreateSaveWindow();
						m_Mode = Mode.Save;
				}

				if ( m_CursorPos == 1 )
				{
						CreateDeleteWindow();
						m_Mode = Mode.Delete;
				}

				if ( m_CursorPos == 2 )
				{
						// Continue normally advances the story and locks input. When the screen
						// was reached from options it returns to Scene_StoryScp and clears the
						// flag, and also locks input.
						if ( StoryOption.m_IsFromOption == false )
						{
								StartCoroutine( "LoadNext" , Scene_StoryMain.GetNext() );
								m_Mode = Mode.ChangeScene;
						}
						else
						{
								StartCoroutine( "LoadNext" , "Scene_StoryScp" );
								StoryOption.m_IsFromOption = false;
								m_Mode = Mode.ChangeScene;
						}
				}

				if ( m_CursorPos == 3 )
				{
						OpenReturnDialog();
				}
		}

		private void Cancel()
		{
				//とりあえずもどる的な動作
				string SceneName = SaveData.story_work.m_scene_before;

				if ( SceneName == "Scene_StoryTraining" ||
					 SceneName == "Scene_WrestlerEditMenu" )
				{
						// Story progress is stepped back by one before returning to the training
						// or edit scene.
						SaveData.story_data.m_prog--;
						StartCoroutine( "LoadNext" , SceneName );
						m_Mode = Mode.ChangeScene;
				}
		}

		/// <summary>
		/// Started by name through StartCoroutine(string, object), which is how the scene name
		/// arrives as the argument.
		/// </summary>
		IEnumerator LoadNext( string _scene_name )
		{
				Fade.GetInst().FadeOut( 10 , -1 );
				while ( !Fade.GetInst().IsFadeFinish() )
				{
						yield return new WaitForSeconds( 0 );
				}

				AsyncOperation async = SceneManager.LoadSceneAsync( _scene_name );
				// With activation held, Unity stops reporting progress at 0.9 until activation is
				// allowed, so the loop below waits for that point.
				async.allowSceneActivation = false;

				while ( async.progress < 0.9f )
				{
						yield return new WaitForSeconds( 0 );
				}

				async.allowSceneActivation = true;
				// For Scene_BattleSetting no fade-in is started here.
				if ( _scene_name == "Scene_BattleSetting" )
				{
				}
				else
				{
						Fade.GetInst().FadeIn( 10 , 10 );
				}

				yield return async;
		}

		private void CreateSaveWindow()
		{
				Transform parent = GameObject.Find( "Canvas" ).transform;
				// The window goes under the Canvas and keeps its prefab-local layout because
				// worldPositionStays is false.
				m_ObjectSaveWindow = Instantiate( Resources.Load( "Interface/Story/Prefabs/SaveWindow" ) , parent , false ) as GameObject;
				m_SaveWindow = m_ObjectSaveWindow.GetComponent<StorySaveWindow>();
				m_SaveWindow.SetActive( true );
				m_SaveWindow.Setup( StorySaveListWindow.Mode.Save, 0 );
				// Marks the window for destruction once the mode returns to MainMenu.
				m_IsSave = true;

				m_SaveWindow.onDecide += delegate ( int SaveID )
				{
						// A negative id means a new slot and is turned into the next index. For
						// example, with 3 saved entries the save goes to id 3.
						if ( SaveID < 0 )
						{
								int next = SaveData.story_work.GetScpDataList().Count;
								SaveID = next;
						}

						StoryWork.StorySave( SaveID );
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.SELECT,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);
						m_Mode = Mode.MainMenu;
				};

				// Selection changes need no handling on this screen.
				m_SaveWindow.onSelect += delegate ( int SaveID )
				{
				};

				m_SaveWindow.onCancel += delegate ()
				{
						m_Mode = Mode.MainMenu;
				};
		}

		private void CreateDeleteWindow()
		{
				Transform parent = GameObject.Find( "Canvas" ).transform;
				m_ObjectSaveWindow = Instantiate( Resources.Load( "Interface/Story/Prefabs/SaveWindow" ) , parent , false ) as GameObject;
				m_SaveWindow = m_ObjectSaveWindow.GetComponent<StorySaveWindow>();
				m_SaveWindow.SetActive( true );
				m_SaveWindow.Setup( StorySaveListWindow.Mode.Delete, 0 );
				m_IsSave = true;

				// After a delete the window stays open in Delete mode, with its list rebuilt and
				// the cursor reset to the top.
				m_SaveWindow.onDecide += delegate ( int SaveID )
				{
						StoryWork.StoryDelete( SaveID );
						m_SaveWindow.Setup( StorySaveListWindow.Mode.Delete, 0 );
						m_SaveWindow.SetCursorTop();
				};

				m_SaveWindow.onSelect += delegate ( int SaveID )
				{
				};

				m_SaveWindow.onCancel += delegate ()
				{
						m_Mode = Mode.MainMenu;
				};
		}

		// ダイアログ起動
		private void OpenReturnDialog()
		{
				// The language value indexes the StringData arrays for the dialog button labels.
				int lang = (int)SaveData.GetLanguage();

				m_ObjectDialog = Instantiate( Resources.Load( "Interface/Prefab/Dialog_Select" ,
					typeof( GameObject ) ) ) as GameObject;

				m_DialogSelect = m_ObjectDialog.GetComponent<Dialog_Select>();
				m_DialogSelect.Set_Label( StoryTextResource.GetText( StoryText.SaveReturnDialog ) );
				m_DialogSelect.Set_ButtonLabel( StringData.Decide[lang] , StringData.Cancel[lang] );

				m_DialogSelect.Set_SpriteScale( 510 );
				m_DialogSelect.Set_LabelScale( 470 );
				m_DialogSelect.Set_FontSize( 16 );

				// Update now waits for the dialog to close instead of reading menu input.
				m_Mode = Mode.DialogReturn;
		}

		private void CloseReturnDialog()
		{
				// Unity destroys the object at the end of the frame, so the result below can still
				// be read.
				Destroy( m_ObjectDialog );

				if ( m_DialogSelect.GetResult() )
				{
						// A confirmed return clears Dialog_Create.is_cos and loads the story main
						// menu. A declined one goes back to the menu.
						Dialog_Create.is_cos = false;
						StartCoroutine( "LoadNext" , "Scene_StoryMainMenu" );
						m_Mode = Mode.ChangeScene;
				}
				else
				{
						m_Mode = Mode.MainMenu;
				}
		}
}
