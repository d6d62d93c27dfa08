/*
 * Runs the story training menu, an eight-button list whose cursor index also picks the training
 * type shown by a StoryTraining panel. Start disables the component while it loads the button and
 * training prefabs, builds the buttons, clears the guide text and re-enables it. Update moves
 * through FadeIn, MainMenu, SelectTraining and Skill. In the last two it hands input to the
 * training or skill panel until that panel reports inactive. ChangeState lights the cursor button
 * and updates the training icon. ConfirmMainMenu opens a panel or starts LoadNext, which fades out
 * and loads the next scene with activation held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene_StoryTraining : MonoBehaviour
{
		/// <summary>
		/// The default value of m_Mode is FadeIn, the first member, so Update starts in FadeIn even
		/// when Start does not set it.
		/// </summary>
		private enum Mode
		{
				FadeIn ,
				MainMenu ,
				SelectTraining ,
				Skill ,
				ChangeScene
		};

		/// <summary>
		/// Cursor index also serves as StoryTrainingData.Type and selects MenuStrength + i for
		/// labels and MenuStrength + 8 + i for guide texts, so both tables must follow the button
		/// order.
		/// </summary>
		private const int MAX_BUTTON = 8;

		/// <summary>
		/// Index of the highlighted button. It is also cast to StoryTrainingData.Type for the icon
		/// and selects the ConfirmMainMenu case.
		/// </summary>
		private GameObject m_PrefabButton;
		private GameObject[] m_ObjectButton;
		private ButtonSelect[] m_ObjectButtonSelect;
		private Guide m_Guide;

		private int m_CursorPos;
		/// <summary>
		/// Starts at -1 so the first ChangeState call lights button 0 and sets its icon.
		/// </summary>
		private int m_BeforePos;
		private int m_MousePos;

		private GameObject m_ObjectStoryTraining;
		private StoryTraining m_StoryTraining;

		private GameObject m_ObjectTrainingSkill;
		private StoryTrainingSkill m_StoryTrainingSkill;

		private Mode m_Mode;

		void Awake()
		{
		}

		IEnumerator Start()
		{
				// Update stays off until the buttons and the StoryTraining panel exist, because
				// every mode uses them.
				this.enabled = false;

				yield return StartCoroutine( LoadAsyncAsset( "Interface/Prefab/Button_Select" , ( asset ) =>
				{
						m_PrefabButton = asset as GameObject;
				} ) );

				m_ObjectButton = new GameObject[MAX_BUTTON];
				m_ObjectButtonSelect = new ButtonSelect[MAX_BUTTON];

				// The buttons are stacked 40 units apart, from y = 220 down to y = -60.
				Vector3 Pos = new Vector3( -360.0f , 220.0f , 0.0f );

				GameObject root_cam = GameObject.Find( "UI_Root/UI_Camera" );
				for ( int i = 0 ; i < MAX_BUTTON ; i ++ )
				{
						m_ObjectButton[i] = Instantiate( m_PrefabButton ) as GameObject;
						m_ObjectButton[i].SetActive( false );
						m_ObjectButton[i].transform.parent = root_cam.transform;
						m_ObjectButton[i].transform.localScale = Vector3.one;
						m_ObjectButton[i].transform.localPosition = Pos;

						m_ObjectButtonSelect[i] = m_ObjectButton[i].GetComponent<ButtonSelect>();
						m_ObjectButtonSelect[i].Set_Label( StoryTextResource.GetText(StoryText.MenuStrength + i) , Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP );

						Pos.y -= 40.0f;
				}

				m_Guide = GameObject.Find( "UI_Root/Guide" ).GetComponent<Guide>();
				m_Guide.SetText( string.Empty );

				yield return StartCoroutine( LoadAsyncAsset( "Interface/Story/Prefabs/Training" , ( asset ) =>
				{
						m_ObjectStoryTraining = Instantiate( asset as GameObject );
						m_ObjectStoryTraining.transform.parent = GameObject.Find( "UI_Root/UI_Camera" ).transform;
						m_ObjectStoryTraining.transform.localScale = Vector3.one;
						m_StoryTraining = m_ObjectStoryTraining.GetComponent<StoryTraining>();
				} ) );

				m_CursorPos = 0;
				m_BeforePos = -1;
				m_MousePos = 0;

				// The panel begins outside select mode; SetSelectTraining turns select mode on
				// when a training is confirmed.
				m_StoryTraining.SetSelectMode( false );
				this.enabled = true;
				for ( int i = 0 ; i < MAX_BUTTON ; i ++ )
				{
						m_ObjectButton[i].SetActive( true );
				}

				Fade fade = Fade.GetInst();
				if ( fade != null && fade.IsFadeOut() )
				{
						fade.FadeIn( 30 , 0 );
						m_Mode = Mode.FadeIn;
				}
		}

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

		void Update()
		{
				if(m_Mode==Mode.ChangeScene)
				{
						return;
				}
				// FadeIn is not an else branch, so on the frame the fade finishes, MainMenu input
				// runs immediately.
				if ( m_Mode == Mode.FadeIn )
				{
						ChangeState();

						if ( Fade.GetInst().IsFadeFinish() )
						{
								m_Mode = Mode.MainMenu;
						}
				}

				if ( m_Mode == Mode.MainMenu )
				{
						InputMainMenu();

						// The training panel also gets its shared input while the menu has focus.
						m_StoryTraining.InputCommon();
				}
				else if ( m_Mode == Mode.SelectTraining )
				{
						// Input goes only to the training panel until it reports inactive, then
						// control returns to the menu.
						m_StoryTraining.InputMain();

						if (!m_StoryTraining.IsActive())
						{
								m_Mode = Mode.MainMenu;
						}
				}
				else if( m_Mode == Mode.Skill)
				{
						m_StoryTrainingSkill.InputMain();

						if(!m_StoryTrainingSkill.IsActive())
						{
								// Closing the skill panel destroys it and restores the menu button
								// colliders that case 5 turned off.
								Destroy(m_ObjectTrainingSkill);
								SetButtonCollider(true);
								m_Mode = Mode.MainMenu;
						}
				}
		}

		void InputMainMenu()
		{
				// Runs before input so the highlight and icon match the cursor left by any panel.
				ChangeState();

				if ( InputMainMenuKey() )
				{
						return;
				}

				if ( InputMainMenuMouse() )
				{
						return;
				}
		}

		private bool InputMainMenuKey()
		{

				if ( GamePadMan.GetButtonRepeating( PadPort.Any , ButtonAct.CursorUp ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.CURSOR,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);

						m_CursorPos--;
						if ( m_CursorPos < 0 )
						{
								m_CursorPos = MAX_BUTTON - 1;
						}
						// The guide text uses the entry MAX_BUTTON after the label. For example,
						// cursor 3 reads MenuStrength + 11.
						m_Guide.SetText( StoryTextResource.GetText( StoryText.MenuStrength + MAX_BUTTON + m_CursorPos ) );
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
						m_Guide.SetText( StoryTextResource.GetText( StoryText.MenuStrength + MAX_BUTTON + m_CursorPos ) );
						return true;
				}

				if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Confirm ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.SELECT,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);

						ConfirmMainMenu();
						return true;
				}

				if ( GamePadMan.GetButtonDown( PadPort.Any , ButtonAct.Cancel ) )
				{
						Menu_SoundManager.Play_SE(
							Menu_SoundManager.SYSTEM_SOUND.CANCEL,
							Menu_SoundManager.PLAY_TYPE.ONCE,
							1.0f);

						// Cancel does not leave the screen. It only moves the cursor to the last
						// button, index 7, so a following Confirm ends training.
						if ( m_CursorPos != MAX_BUTTON - 1 )
						{
								m_CursorPos = MAX_BUTTON - 1;
								ChangeState();
								return true;
						}
						else
						{
								ChangeState();
								return true;

						}
				}

				return false;
		}

		private bool InputMainMenuMouse()
		{
				for ( int i = 0 ; i < MAX_BUTTON ; i ++ )
				{
						if ( m_ObjectButtonSelect[i].IsHitMousePointer() )
						{
								// The cursor sound and guide update happen once per newly hovered
								// button.
								if ( m_MousePos != i )
								{
										Menu_SoundManager.Play_SE(
											Menu_SoundManager.SYSTEM_SOUND.CURSOR,
											Menu_SoundManager.PLAY_TYPE.ONCE,
											1.0f);

										m_MousePos = i;
										m_CursorPos = i;
										ChangeState();
										m_Guide.SetText( StoryTextResource.GetText( StoryText.MenuStrength + MAX_BUTTON + m_CursorPos ) );
								}

								// Clicking first syncs the cursor and highlight so ConfirmMainMenu
								// acts on the clicked button.
								if ( Input.GetMouseButtonDown( 0 ) )
								{
										Menu_SoundManager.Play_SE(
											Menu_SoundManager.SYSTEM_SOUND.SELECT,
											Menu_SoundManager.PLAY_TYPE.ONCE,
											1.0f);

										m_CursorPos = i;
										ChangeState();
										ConfirmMainMenu();
										return true;
								}
						}
				}

				return false;
		}

		private void ChangeState()
		{
				for ( int i = 0 ; i < MAX_BUTTON ; i ++ )
				{
						if ( m_CursorPos == i )
						{
								if ( m_CursorPos == m_BeforePos ) { continue; }

								m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.On );
								m_BeforePos = m_CursorPos;

								// The icon is refreshed only when the cursor moves, in the same
								// step that lights the button.
								m_StoryTraining.SetTrainingIcon( (StoryTrainingData.Type)m_CursorPos );
						}
						else
						{
								m_ObjectButtonSelect[i].Set_Active( ButtonSelect.State.Off );
						}
				}
		}

		private void ConfirmMainMenu()
		{
				// Cases 0 to 4 all open training selection; the type was already passed to the
				// panel by ChangeState through SetTrainingIcon.
				switch ( m_CursorPos )
				{
				case 0:
						//タックル
						SetSelectTraining();
						break;
				case 1:
						//ボディスラム
						SetSelectTraining();
						break;
				case 2:
						//ジャーマンスープレックス
						SetSelectTraining();
						break;
				case 3:
						//打撃技
						SetSelectTraining();
						break;
				case 4:
						//掌底
						SetSelectTraining();
						break;
				case 5:
						//スキル獲得
						m_ObjectTrainingSkill = Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingSkill" ,
							typeof( GameObject ) ) ) as GameObject;
						m_ObjectTrainingSkill.transform.parent = GameObject.Find( "UI_Root/UI_Camera" ).transform;
						m_ObjectTrainingSkill.transform.localScale = Vector3.one;
						m_StoryTrainingSkill = m_ObjectTrainingSkill.GetComponent<StoryTrainingSkill>();
						// The menu button colliders are turned off while the skill panel is open.
						SetButtonCollider(false);
						m_Mode = Mode.Skill;
						break;
				case 6:
						//もどる
						StartCoroutine( "LoadNext" , "Scene_WrestlerEditMenu" );
						m_Mode = Mode.ChangeScene;
						break;
				case 7:
						//トレーニング終了
						StartCoroutine( "LoadNext" , Scene_StoryMain.GetNext() );
						m_Mode = Mode.ChangeScene;
						break;
				}
		}

		void SetButtonCollider(bool IsEnable)
		{
				for ( int i = 0; i < MAX_BUTTON; i++ )
				{
						m_ObjectButtonSelect[i].ActiveCollider( IsEnable );
				}
		}

		/// <summary>
		/// Select mode stays on until the panel reports inactive, which Update watches.
		/// </summary>
		private void SetSelectTraining()
		{
				m_StoryTraining.SetSelectMode( true );
				m_Mode = Mode.SelectTraining;
		}

		IEnumerator LoadNext( string _scene_name )
		{
				Fade.GetInst().FadeOut( 10 , -1 );
				while ( !Fade.GetInst().IsFadeFinish() )
				{
						yield return new WaitForSeconds( 0 );
				}

				// Activation is held until progress reaches 0.9, the point where Unity waits for
				// allowSceneActivation.
				AsyncOperation async = SceneManager.LoadSceneAsync( _scene_name );
				async.allowSceneActivation = false;

				while ( async.progress < 0.9f )
				{
						yield return new WaitForSeconds( 0 );
				}

				async.allowSceneActivation = true;
				// No fade-in is started for these two scenes. Scene_StorySave's Start fades in by
				// itself when it finds the screen faded out.
				if ( _scene_name == "Scene_WrestlerEditMenu" 
					|| _scene_name == "Scene_StorySave")
				{
				}
				else
				{
						Fade.GetInst().FadeIn( 10 , 0 );
				}

				yield return async;
		}
}
