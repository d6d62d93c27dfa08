/*
 * Runs the Workshop top menu scene. Awake instantiates the main menu and item-category prefabs
 * under the Canvas, wires their decision callbacks, and restores the focused button from a static
 * record of the last destination. Start hides the EventSystem object, and Update drives a state
 * machine that fades in, keeps focus alive while the player browses, and after a choice waits on
 * the fade before loading the next scene. Each leaving handler disables the EventSystem, sets the
 * matching Goto state and records the destination, so the next Awake can put focus back on that
 * entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Menu_Workshop_Main : MonoBehaviour
{
	//=============================================================================
	//メンバー変数:ローカル(インスペクター)
	//=============================================================================
	private GameObject m_SelectedObject;

	private Menu_Workshop_Menu m_Menu;

	private Menu_Workshop_SelectItemCategory m_SelectItemCategory;

	/// <summary>
	/// The EventSystem GameObject found in Start. Deactivating it is how this class shuts off all
	/// UI input during fades and transitions, and both SetSelectedGameObject and the Exec state
	/// check it before touching the selection.
	/// </summary>
	private GameObject m_EventSystem;

	/// <summary>
	/// Destination recorded just before leaving this scene. The value decides which button Awake
	/// focuses on return, and Max means nothing was recorded.
	/// </summary>
	private enum Scene
	{
		Publish_Wrestler = 0,
		Publish_Referee,
		Publish_CharaCraft,
		Publish_RingCraft,
		Publish_TechnicCraft,
		Uninstall,
		Max,
	}
	
	//=============================================================================
	//メンバー変数:共有(インスペクター)
	//=============================================================================
	//=============================================================================
	//メンバー変数:ローカル(インスペクター以外)
	//=============================================================================
	private enum StateEnum
	{
		FadeIn,
		Exec,
		FadeOut,

		GotoRoom,

		GotoPublishWrestler,
		GotoPublishReferee,
		GotoPublishCharaCraft,
		GotoPublishRingCraft,
		GotoPublishTechnicCraft,
		GotoUninstall,

		Finished,
	}
	/// <summary>
	/// Current step of the Update state machine. Start sets it to FadeIn, and Update and the
	/// handlers from SetupEventHandler change it from there.
	/// </summary>
	StateEnum State;

	//=============================================================================
	//メンバー変数:共有(インスペクター以外)
	//=============================================================================
	private static Scene m_RecordTransitionScene = Scene.Max;//次のシーンへ遷移する直前のボタン情報
	
	//=============================================================================
	//メンバー関数:パブリック
	//=============================================================================
	/// 有効化１回目
	void Awake()
	{
		//Canvasを取ってくる。
		Transform canvas_pare = GameObject.Find("Canvas").transform;

		// Titleのスプライト変更
		GameObject obj_work = GameObject.Find("UI_Root/UI_Camera/Obj_Title");
		if( obj_work != null)
		{
			UISprite title_sprite = obj_work.GetComponent<UISprite>();
			if( title_sprite != null )
			{
				title_sprite.spriteName = "WORK_SHOP_Steam";
			}
		}

		//プレハブを出現させる
		var Menu_Obj = (GameObject)Instantiate(
			Resources.Load("Interface/Workshop/Prefabs/Menu")
			, canvas_pare
			, false );
		// Both prefabs are parented to the Canvas with worldPositionStays false, so they keep
		// their prefab layout relative to it.
		var SelectItemCategory_Obj = (GameObject)Instantiate(
			Resources.Load("Interface/Workshop/Prefabs/SelectItemCategory")
			, canvas_pare
			, false );

		m_Menu = Menu_Obj.GetComponent<Menu_Workshop_Menu>();
		m_SelectItemCategory = SelectItemCategory_Obj.GetComponent<Menu_Workshop_SelectItemCategory>();

		m_Menu.SetActive( true );
		m_SelectItemCategory.SetActive( false );

		SetupEventHandler();

		// Restores focus from the static record, which survives the scene load. Returning from a
		// publish scene reopens the category list with Publish Item shown as decided and focuses
		// the entry at the matching index; for example, Publish_RingCraft focuses entry 3.
		// Uninstall focuses menu button 2, Uninstall Item. Any other value, including
		// Publish_TechnicCraft and Max, focuses View Workshop.
		switch( m_RecordTransitionScene )
		{
			case Scene.Publish_Wrestler:	//クラフトしたor再選択の場合
				m_Menu.MenuSelected( Menu_Workshop_Menu.Item.PublishItem );
				m_SelectItemCategory.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_SelectItemCategory.GetGameObject( 0 ) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;

			case Scene.Publish_Referee:	//クラフトしたor再選択の場合
				m_Menu.MenuSelected( Menu_Workshop_Menu.Item.PublishItem );
				m_SelectItemCategory.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_SelectItemCategory.GetGameObject( 1 ) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;

			case Scene.Publish_CharaCraft:	//クラフトしたor再選択の場合
				m_Menu.MenuSelected( Menu_Workshop_Menu.Item.PublishItem );
				m_SelectItemCategory.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_SelectItemCategory.GetGameObject( 2 ) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;

			case Scene.Publish_RingCraft:	//クラフトしたor再選択の場合
				m_Menu.MenuSelected( Menu_Workshop_Menu.Item.PublishItem );
				m_SelectItemCategory.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_SelectItemCategory.GetGameObject( 3 ) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;

			case Scene.Uninstall:	//クラフトしたor再選択の場合
				EventSystem.current.SetSelectedGameObject( m_Menu.GetGameObject(2) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;

			default:	//プロデュースした場合
				EventSystem.current.SetSelectedGameObject( m_Menu.GetGameObject(0) );
				m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				break;
		}

		// Clearing the record makes a later entry from elsewhere start on View Workshop, unless a
		// handler records a destination again.
		m_RecordTransitionScene = Scene.Max;
	}

	/// 有効化１回目
	void Start()
	{
		// Input stays off until the first Update, which turns the EventSystem back on and starts
		// the fade-in.
		State = StateEnum.FadeIn;
		m_EventSystem = GameObject.Find("EventSystem");
		m_EventSystem.SetActive( false );
	}
	//----------------------------------------------------------------------------
	/*!
	@brief      アップデート
	@param[in]  nothing
	@retval     nothing
	//----------------------------------------------------------------------------*/
	void Update()
	{
		// FadeIn lasts a single frame, and Exec persists until a handler changes State. Each
		// transition state moves to Finished once it acts, so its load is requested only once.
		switch( State )
		{
			case StateEnum.FadeIn:
				State = StateEnum.Exec;
				m_EventSystem.SetActive( true );
				Fade.GetInst().FadeIn( 10, 3 );
				break;

			case StateEnum.Exec:
				// Focus is tracked only after the fade-in and while input is on. Once a handler
				// disables the EventSystem, m_SelectedObject keeps the button that was chosen.
				if( Fade.GetInst().IsFadeFinish()
					&& m_EventSystem.activeInHierarchy )	//フェードが完了した時にのみ動作させる
				{
					// If focus is lost, for example by clicking empty space, the last remembered
					// button is reselected so pad and keyboard navigation keep working.
					if( EventSystem.current.currentSelectedGameObject == null )
					{
						EventSystem.current.SetSelectedGameObject( m_SelectedObject );
					}

					m_SelectedObject = EventSystem.current.currentSelectedGameObject;
				}
				break;
				
			case StateEnum.FadeOut:
				if( Fade.GetInst().IsFadeFinish() )
				{
					// StartCoroutine by name needs this string to match the LoadNext method
					// exactly. LoadNext runs its own fade-out and fade-in around the async load.
					StartCoroutine( "LoadNext", "Scene_MainMenu" );
					State = StateEnum.Finished;
				}
				break;
				
			case StateEnum.GotoRoom:
				if( Fade.GetInst().IsFadeFinish() )
				{
					SceneManager.LoadScene( "Scene_Online_Room" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoPublishWrestler:
				if( Fade.GetInst().IsFadeFinish() )
				{
					StartCoroutine( "LoadNext", "Scene_Workshop_PublishWrestler" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoPublishReferee:
				if( Fade.GetInst().IsFadeFinish() )
				{
					StartCoroutine( "LoadNext", "Scene_Workshop_PublishReferee" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoPublishCharaCraft:
				if( Fade.GetInst().IsFadeFinish() )
				{
					SceneManager.LoadScene( "Scene_Workshop_PublishCharaCraft" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoPublishRingCraft:
				if( Fade.GetInst().IsFadeFinish() )
				{
					StartCoroutine( "LoadNext", "Scene_Workshop_PublishRingCraft" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoPublishTechnicCraft:
				if( Fade.GetInst().IsFadeFinish() )
				{
					SceneManager.LoadScene( "Scene_Workshop_PublishTechnicCraft" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.GotoUninstall:
				if( Fade.GetInst().IsFadeFinish() )
				{
					StartCoroutine( "LoadNext", "Scene_Workshop_Uninstall" );
					State = StateEnum.Finished;
				}
				break;

			case StateEnum.Finished:
				break;
		}
	}
	
	//=============================================================================
	//メンバー関数:プライベート
	//=============================================================================
	///ハンドラー登録
	private void SetupEventHandler()
	{
		//View Workshop決定時
		m_Menu.onViewWorkshopDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			Network.Wakeup_Browser_WorkshopItem();
		};

		//Publish Item決定時
		m_Menu.onPublishItemDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			// Publish Item stays in this scene: it shows the category list and focuses its first
			// entry. It goes through SetSelectedGameObject, so nothing happens while input is off.
			m_Menu.SetCommentTextActive( false );
			m_SelectItemCategory.SetActive( true );
			SetSelectedGameObject( m_SelectItemCategory.GetGameObject(0) );
		};

		//Uninstall Item決定時
		m_Menu.onUninstallItemDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			// Each leaving handler follows the same order: set the Goto state, disable input so no
			// second choice fires, then record the destination for the next Awake. No fade starts
			// here; the Goto state waits on Fade, and LoadNext performs the fade-out.
			State = StateEnum.GotoUninstall;
			m_EventSystem.SetActive( false );
			m_RecordTransitionScene = Scene.Uninstall;
		};

		//Return決定時
		m_Menu.onReturnDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			// Return starts its own fade-out, so the FadeOut state only waits for it before
			// loading the main menu. Nothing is recorded, so the record stays Max.
			Fade.GetInst().FadeOut( 10, -1 );
			State = StateEnum.FadeOut;
			m_EventSystem.SetActive( false );
		};

		//プロデュースするキャラ
		m_SelectItemCategory.onWrestlerDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			State = StateEnum.GotoPublishWrestler;
			m_EventSystem.SetActive( false );
			m_RecordTransitionScene = Scene.Publish_Wrestler;
		};

		//プロデュースする審判
		m_SelectItemCategory.onRefereeDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			State = StateEnum.GotoPublishReferee;
			m_EventSystem.SetActive( false );
			m_RecordTransitionScene = Scene.Publish_Referee;
		};

		//プロデュースするキャラクラフト
		m_SelectItemCategory.onCharaCraftDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			State = StateEnum.GotoPublishCharaCraft;
			m_EventSystem.SetActive( false );
			m_RecordTransitionScene = Scene.Publish_CharaCraft;
		};

		//プロデュースするリングクラフト
		m_SelectItemCategory.onRingCraftDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			State = StateEnum.GotoPublishRingCraft;
			m_EventSystem.SetActive( false );
			m_RecordTransitionScene = Scene.Publish_RingCraft;
		};

		//戻る
		m_SelectItemCategory.onReturnDecided += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			// Back from the category list: hide it, refocus Publish Item (index 1), drop the
			// highlight pinned when Publish Item was decided, and restart the Next marker
			// animation.
			m_SelectItemCategory.SetActive( false );
			SetSelectedGameObject( m_Menu.GetGameObject(1) );
			m_Menu.ForceTargetToBaseSprite( Menu_Workshop_Menu.Item.PublishItem );
			m_Menu.SetCommentTextActive( true );
			m_Menu.StartNextAnimation();
		};

		//ｷｬﾝｾﾙ時
		m_SelectItemCategory.onCancel += () =>
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			// Same as the return entry above, except that the pinned highlight sprite on Publish
			// Item is left in place.
			m_SelectItemCategory.SetActive( false );
			SetSelectedGameObject( m_Menu.GetGameObject(1) );
			m_Menu.SetCommentTextActive( true );
			m_Menu.StartNextAnimation();
		};
	}

	///選択状態を変化させる
	///指定したものがnullの場合は処理を行わない
	private void SetSelectedGameObject( GameObject obj )
	{
		// Skips the call while the EventSystem object is inactive or obj is null, so handlers can
		// call it during a transition without effect.
		if( m_EventSystem.activeInHierarchy
			&& obj != null )
		{
			EventSystem.current.SetSelectedGameObject( obj );
		}
	}

	///次シーン読み込み
	IEnumerator LoadNext( string _scene_name )
	{		
		Fade.GetInst().FadeOut( 10, -1 );
		while( !Fade.GetInst().IsFadeFinish() )yield return new WaitForSeconds( 0 );

		AsyncOperation async = SceneManager.LoadSceneAsync( _scene_name );
		// With activation held back, Unity stops progress at 0.9 once the scene is loaded. The
		// loop waits for that point before letting the scene switch.
		async.allowSceneActivation = false;
		while( async.progress < 0.9f )yield return new WaitForSeconds( 0 );
		async.allowSceneActivation = true;
		// The fade-in starts before the new scene activates, and yielding the operation waits
		// until activation completes.
		Fade.GetInst().FadeIn( 10, 3 );
		yield return async;
	}
}
