/*
 * Runs the ring editing screen. It spawns the ring model and every editor window under the Canvas,
 * then SetupEventHandler wires each window's decide, select and cancel events so the handlers hand
 * data and focus to one another. Update runs a small fade state machine. The main camera draws
 * into a RenderTexture shown by the preview widget, and UpdateCamera orbits and zooms that camera
 * from the pad stick and mouse while no modal dialog is open. State shared between handlers is
 * m_Ring.ringData, which the load and save windows overwrite for previewing, plus
 * m_RingDataBackup, m_LoadedRingID and m_ReturnObjNum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// リングエディットのメイン制御
/// </summary>
public class Rng_Main : MonoBehaviour
{
	// インスタンス参照
	public static Rng_Main inst = null;

	/// <summary>
	/// Screen phases that Update advances: FadeIn until the fade ends, Exec while editing, FadeOut
	/// once Return is chosen in the main menu, then Finished after the scene-load coroutine has
	/// been started.
	/// </summary>
	enum StateEnum
	{
		FadeIn,
		Exec,
		FadeOut,
		Finished,
	}

	/// <summary>
	/// new StateEnum() gives the enum's default value 0, so the screen starts in FadeIn.
	/// </summary>
	private StateEnum m_State = new StateEnum();

	// 現在選択されているオブジェクト
	private GameObject m_SelectedObject = null;

	// 制御するリング
	private Rng_Ring m_Ring = null;

	// リングプレビュー
	private Rng_RingPreview m_RingPreview = null;

	// メインメニュー
	private Rng_MainMenu m_MainMenu = null;

	// サブメニュー
	private Rng_SubMenu m_SubMenu = null;

	// リングロードウィンドウ
	private Rng_LoadWindow m_LoadWindow = null;

	// リングセーブウィンドウ
	private Rng_SaveWindow m_SaveWindow = null;

	// リングデザインウィンドウ
	private Rng_RingDesign m_RingDesign = null;

	// サインボードウィンドウ
	private Rng_Signboard m_Signboard = null;

	// 削除ウィンドウ
	private Rng_ConfirmWindow m_DeleteWindow = null;

	// 戻るウィンドウ
	private Rng_ConfirmWindow m_ReturnWindow = null;

	// カメラのレンダーテクスチャ
	private RenderTexture m_RenderTexture = null;

	// リングデータのバックアップ
	private RingData m_RingDataBackup = null;

	// 「New」「Load」で押下したのはどっちか
	private int m_ReturnObjNum = 0;

	// EventScene
	private GameObject m_EventSystem = null;

	// Sranek 誘導
	private Guide GuideScript = null;

	/// <summary>
	/// Two title objects: index 0 is shown normally, and index 1 replaces it only while the
	/// signboard window is open.
	/// </summary>
	[SerializeField] private GameObject[] m_Title = null;
	[SerializeField] public  GameObject   prefab_RopeBundle;

	private GameObject m_ObjectCamera = null;
	private Camera m_Camera = null;
	/// <summary>
	/// Mouse position from the previous frame, so a drag turns into a per-frame rotation delta.
	/// </summary>
	private Vector3 m_BeforeMousePos;
	/// <summary>
	/// Set by a left press inside the preview area and kept until the button is released, so a drag
	/// keeps rotating even after the pointer leaves the area.
	/// </summary>
	private bool m_IsRotateRing = false;

	/// <summary>
	/// Stored ID of the ring being edited. It stays Invalid for a new ring until that ring is first
	/// saved, and the delete handler removes stored data only when this ID is valid.
	/// </summary>
	private RingID m_LoadedRingID = RingID.Invalid;

	// リングデータ無しメッセージ
	private static string[] Msg_NoRingData =
	{
		"リングのデータがありません",
		"No edit ring data available.",
	};
	#region MonoBehaviourイベント
	private void Awake()
	{
		// Srank 誘導
		GameObject cObj = GameObject.Find( "Guide" );
		// The guide is optional, and every later use checks GuideScript for null first.
		if( cObj != null )
		{
			GuideScript = cObj.GetComponent<Guide>();
		}

		inst = this;

		Transform trToolContents = GameObject.Find( "Canvas" ).transform;
		// The ring prefab gets its Rng_Ring component at runtime, and every handler below works on
		// this one instance.
		GameObject objRing = Instantiate( Resources.Load( "Stage/Ring/Ring" ) ) as GameObject;
		objRing.AddComponent<Rng_Ring>();
		m_Ring = objRing.GetComponent<Rng_Ring>();

		// Each window is instantiated under the Canvas with worldPositionStays false, so it keeps
		// the layout from its prefab.
		m_RingPreview	  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/RingPreview"   ), trToolContents, false ) as GameObject ).GetComponent<Rng_RingPreview>();
		m_MainMenu		  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/MainMenu"	   ), trToolContents, false ) as GameObject ).GetComponent<Rng_MainMenu>();
		m_SubMenu		  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/SubMenu"		   ), trToolContents, false ) as GameObject ).GetComponent<Rng_SubMenu>();
		m_LoadWindow	  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/LoadWindow"	   ), trToolContents, false ) as GameObject ).GetComponent<Rng_LoadWindow>();
		m_SaveWindow	  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/SaveWindow"	   ), trToolContents, false ) as GameObject ).GetComponent<Rng_SaveWindow>();
		m_RingDesign	  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/RingDesign"	   ), trToolContents, false ) as GameObject ).GetComponent<Rng_RingDesign>();
		m_Signboard		  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/Signboard"	   ), trToolContents, false ) as GameObject ).GetComponent<Rng_Signboard>();
		m_DeleteWindow	  = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/DeleteWindow" ), trToolContents, false ) as GameObject ).GetComponent<Rng_ConfirmWindow>();
		// The return confirmation reuses the delete window prefab. Only its text differs, and
		// CreateCertificationWindow_Exit sets that text.
		m_ReturnWindow    = ( Instantiate( Resources.Load( "Interface/RINGEDIT/Prefabs/DeleteWindow" ), trToolContents, false ) as GameObject ).GetComponent<Rng_ConfirmWindow>();
		
		// Only the main menu starts visible; the event handlers open the other windows.
		m_MainMenu.SetActive( true );
		m_SubMenu.SetActive( false );
		m_LoadWindow.SetActive( false );
		m_SaveWindow.SetActive( false );
		m_RingDesign.SetActive( false );
		m_Signboard.SetActive( false );
		m_DeleteWindow.SetActive( false );
		m_ReturnWindow.SetActive( false );

		// 各ウィンドウ間でデータを受け渡す為のイベントの登録
		SetupEventHandler();

		// The design window edits the same Rng_Ring instance that New and Load fill, so design
		// changes show directly in the preview.
		m_RingDesign.ring = m_Ring;

		// プレビューに表示するカメラ用のレンダーテクスチャを生成
		m_RenderTexture = new RenderTexture( 463, 335, 24 );
		// Create allocates the texture at once instead of on first use. The size is 463x335 with a
		// 24-bit depth buffer.
		m_RenderTexture.Create();

		// 通常のカメラのレンダーターゲットにRenderTextureを割り当て
		Camera.main.targetTexture = m_RenderTexture;
		// The main camera no longer renders to the screen, so the ring is visible only through
		// this preview widget.
		m_RingPreview.texture = m_RenderTexture;

		// Gives first focus to main-menu entry 0 and seeds m_SelectedObject, so Update_Exec has a
		// selection to restore.
		EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 0 ) );
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;

		m_Title[ 0 ].SetActive( true );
		m_Title[ 1 ].SetActive( false );

		// Camera orbit and zoom in UpdateCamera and ResetCamera act on the object found here by
		// name.
		m_ObjectCamera = GameObject.Find( "Main Camera" );

		m_Camera = m_ObjectCamera.GetComponent<Camera>();
	}

	private void Start()
	{
		m_EventSystem = GameObject.Find( "EventSystem" );
		// The EventSystem stays off during the fade-in so menu input is ignored; Update turns it
		// back on when the fade finishes.
		m_EventSystem.SetActive( false );

		Fade.GetInst().FadeIn( 10, 3 );

	}

	private void Update()
	{
		switch( m_State )
		{
		case StateEnum.FadeIn:
			if( Fade.GetInst().IsFadeFinish() == true  )
			{
				m_State = StateEnum.Exec;
				// Input is enabled only once the fade-in has completed.
				m_EventSystem.SetActive( true );
			}
			break;
		case StateEnum.Exec:
			Update_Exec();
			break;
		case StateEnum.FadeOut:
			if( Fade.GetInst().IsFadeFinish() == true )
			{
				// Starts the coroutine by name with one argument, passing the value from
				// GlobalParam.LoadSceneAsync as LoadNext's scene name. Switching to Finished right
				// after ensures it is started only once.
				StartCoroutine( "LoadNext", GlobalParam.LoadSceneAsync( "DebugMenu", false ) );
				m_State = StateEnum.Finished;
			}
			break;
		case StateEnum.Finished:
			break;
		}

		// The camera updates every frame in every state, fades included.
		UpdateCamera();
	}
	#endregion

	#region 独自のメソッド
	/// <summary>
	/// フェード後にシーンを読み込む
	/// </summary>
	/// <param name="_scene_name"></param>
	/// <returns></returns>
	private IEnumerator LoadNext( string _scene_name )
	{
		// Fades out and waits for the fade to finish before loading. It then holds scene
		// activation until loading is done, so the switch happens in one step.
		Fade.GetInst().FadeOut( 10, -1 );

		//	フェード待ち
		while( Fade.GetInst().IsFadeFinish() == false )
		{
			yield return new WaitForSeconds( 0.0f );
		}

		//	シーケンスの切り替え
		AsyncOperation async = SceneManager.LoadSceneAsync( _scene_name );

		// シーンの読み込みが終わっても、シーンをアクティブにしない
		async.allowSceneActivation = false;

		// シーンの読み込みまで待機
		while( async.progress < 0.9f )
		{
			yield return new WaitForSeconds( 0.0f );
		}
		// Unity stops reporting progress at 0.9 while allowSceneActivation is false, so reaching
		// 0.9 means loading is done, and activation is then allowed.
		async.allowSceneActivation = true;

		// Yielding the operation resumes the coroutine once activation has completed.
		yield return async;
	}

	/// <summary>
	/// 実行
	/// </summary>
	private void Update_Exec()
	{
		// UIが何も選択されていない可能性を模索
		if( EventSystem.current == null )
		{
			return;
		}
		// When the EventSystem loses its selection, the last known object is selected again so pad
		// navigation keeps working.
		if( EventSystem.current.currentSelectedGameObject == null )
		{
			EventSystem.current.SetSelectedGameObject( m_SelectedObject );
		}

		// Remembered every frame, so the restore above always uses the most recent non-null
		// selection.
		m_SelectedObject = EventSystem.current.currentSelectedGameObject;

	}
	#endregion

	/// <summary>
	/// 戻る確認画面の生成＋終了ロジック
	/// </summary>
	private void CreateCertificationWindow_Exit()
	{
		// 戻るダイアログのみ変更
		m_ReturnWindow.SetFilename( string.Empty );
		// The filename is cleared because the return dialog shows no ring name, unlike the delete
		// dialog.
		m_ReturnWindow.SetText( Rng_TextResources.GetText( Rng_Text.SubMenu_Return_Desc ), true );
		m_ReturnWindow.SetActive( true );
		EventSystem.current.SetSelectedGameObject( m_ReturnWindow.GetGameObject( 1 ) );

		// Cleared here, as in the other handlers that open a window.
		m_ReturnObjNum = 0;
	}

	/// <summary>
	/// 各ウィンドウ間でデータを受け渡す為のイベントの登録
	/// </summary>
	private void SetupEventHandler()
	{
		// Starts a fresh ring from the save data's template. It opens the sub menu with Save under
		// the cursor and an empty date in the preview.
		m_MainMenu.onNewDecided += () =>
		{
			m_Ring.ringData = SaveData.GetInst().CreateEditRingData();
			m_Ring.ringData.name = Rng_TextResources.GetText( Rng_Text.NewSaveData );
			// An Invalid editRingID and m_LoadedRingID mark the ring as never saved, so a later
			// Delete removes nothing from storage.
			m_Ring.ringData.editRingID = RingID.Invalid;
			m_Ring.Refresh( true );
			m_LoadedRingID = RingID.Invalid;
			m_RingDesign.RefreshPanel( m_Ring );

			m_MainMenu.SetActive( false );
			m_SubMenu.SetActive( true );
			m_SubMenu.SetCursor( Rng_SubMenu.Item.Save );

			m_RingPreview.ringName	= m_Ring.ringName;
			m_RingPreview.date		= string.Empty;
			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );

			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 0 ) );

			// ロード関連
			m_ReturnObjNum = 0; //Overwriteからの戻りworkaround
			// Each flow that opens a window restores the default camera pose, so rotation and zoom
			// from the last ring do not carry over.
			ResetCamera();
		};

		m_MainMenu.onLoadDecided += () =>
		{
			Language language = SaveData.GetLanguage();
			// With no stored edit rings, a message shows via the save window's singleton, anchored
			// to main-menu button 1. The handler returns before any window opens. Msg_NoRingData
			// holds one entry per language index, 0 and 1.
			if( SaveData.GetInst().editRingData.Count == 0 )
			{

				GameObject messageObj = Rng_MainMenu.inst.buttonObj[ 1 ];
				Rng_SaveWindow.inst.ShowMessage( Msg_NoRingData[ ( int )language ], Rng_SaveWindow.Mode.NoRingData, messageObj );
				return;
			}

			m_MainMenu.SetSpriteHighlighted( Rng_MainMenu.Item.Load );

			m_RingPreview.SetParent( Rng_RingPreview.Type.Load );

			m_LoadWindow.Setup();
			m_LoadWindow.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_LoadWindow.GetGameObject( 0 ) );
			m_LoadWindow.SetCursorTop();

			// Srank 誘導
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 71 );
			}
			if( GuideScript != null )
			{
				GuideScript.SetText( Rng_TextResources.GetText( Rng_Text.RingLoadDesc ) );
			}
			m_ReturnObjNum = 0;//Overwriteからの戻りworkaround
			ResetCamera();
		};

		// Starts the fade-out and turns off input. Update's FadeOut state waits for the fade and
		// then begins the scene load.
		m_MainMenu.onReturnDecided += () =>
		{
			Fade.GetInst().FadeOut( 10, -1 );
			m_State = StateEnum.FadeOut;
			m_MainMenu.SetSpriteHighlighted( Rng_MainMenu.Item.Return );
			m_EventSystem.SetActive( false );
		};
		// The first cancel jumps to Return and records where the cursor was. A second cancel jumps
		// back. Example: cursor on Load → m_ReturnObjNum = 1 and focus moves to entry 2. Cancel
		// again → focus goes back to entry 1 and the value becomes 2.
		m_MainMenu.onCancel += () =>
		{
			if( EventSystem.current == null )
			{
				return;
			}
			GameObject selectedItem = EventSystem.current.currentSelectedGameObject;
			if( selectedItem.name != "Return" )
			{
				if( selectedItem.name == "New" )
				{
					m_ReturnObjNum = 0;
				}
				if( selectedItem.name == "Load" )
				{
					m_ReturnObjNum = 1;
				}
				m_MainMenu.SetCursor( Rng_MainMenu.Item.Return );
				m_MainMenu.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 2 ) );
				m_RingDesign.ValueReset();
			}
			else
			{
				// The same number serves as both the Rng_MainMenu.Item cursor value and the
				// GetGameObject index, so the two must stay in the same order.
				m_MainMenu.SetCursor( ( Rng_MainMenu.Item )m_ReturnObjNum );
				m_MainMenu.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( m_ReturnObjNum ) );
				m_ReturnObjNum = 2;
				m_RingDesign.ValueReset();
			}
		};

		m_SubMenu.onSaveDecided += () =>
		{
			// The backup is taken before the save window opens, because that window's onSelect
			// replaces m_Ring.ringData with stored slots for previewing. Both onDecide and
			// onCancel put this backup back.
			m_RingDataBackup = m_Ring.ringData.Clone();

			m_RingPreview.SetParent( Rng_RingPreview.Type.Save );
			m_RingPreview.SetActive( Rng_RingPreview.Type.Save, true );

			if( GuideScript != null )
			{
				GuideScript.ChangeID( 73 );
			}
			if( GuideScript != null )
			{
				GuideScript.SetText( Rng_TextResources.GetText( Rng_Text.RingLoadCheck ) );
			}

			m_SubMenu.SetSpriteHighlighted( Rng_SubMenu.Item.Save );
			m_SaveWindow.Setup();
			m_SaveWindow.SetActive( true );
			m_SaveWindow.SetCursorTop();
			EventSystem.current.SetSelectedGameObject( m_SaveWindow.GetGameObject( 0 ) );
			ResetCamera();
		};
		m_SubMenu.onRingDesignDecided += () =>
		{
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 74 );
			}
			m_SubMenu.SetActive( false );
			m_RingDesign.SetActive( true );
			m_RingPreview.SetParent( Rng_RingPreview.Type.RingDesign );
			m_RingPreview.SetActive( Rng_RingPreview.Type.RingDesign, true );
			EventSystem.current.SetSelectedGameObject( m_RingDesign.GetFirstSelectedGameObject() );

		};
		m_SubMenu.onSignboardDecided += () =>
		{
			m_SubMenu.SetActive( false );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, false );

			m_Title[ 0 ].SetActive( false );
			m_Title[ 1 ].SetActive( true );

			m_Signboard.Setup();
			m_Signboard.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_Signboard.GetFirstSelectedGameObject() );

		};
		m_SubMenu.onDeleteDecided += () =>
		{
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 73 );
			}

			m_DeleteWindow.SetFilename( m_Ring.ringName );
			m_DeleteWindow.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_DeleteWindow.GetGameObject( 1 ) );

			// A ring that FP_SaveFileListManager reports as in use gets a language-indexed warning
			// instead of the plain erase question.
			if( FP_SaveFileListManager.inst.IsUsedRing( m_Ring.ringData.editRingID ) )
			{
				m_DeleteWindow.SetText( StringData.RingEdit_DeleteWarning[ ( int )SaveData.GetLanguage() ], false );
			}
			else
			{
				m_DeleteWindow.SetText( Rng_TextResources.GetText( Rng_Text.DataEraseCheck ), false );
			}
			m_ReturnObjNum = 0;
		};

		m_SubMenu.onReturnDecided += () =>
		{
			CreateCertificationWindow_Exit();
		};

		// If the cursor is not on Return, it jumps to Return (entry 4), and m_ReturnObjNum ends as
		// Save→0, RingDesign→1, Delete→3, with other names leaving it unchanged. On Return, it
		// opens the exit confirmation instead.
		m_SubMenu.onCancel += () =>
		{
			GameObject selectedItem = EventSystem.current.currentSelectedGameObject;
			if( selectedItem.name != "Return" )
			{
				if( selectedItem.name == "Save" )
				{
					m_ReturnObjNum = 0;
				}
				if( selectedItem.name == "RingDesign" )
				{
					m_ReturnObjNum = 1;
				}
				if( selectedItem.name == "RingDesign" )
				{
					m_ReturnObjNum = 2;
				}
				if( selectedItem.name == "Delete" )
				{
					m_ReturnObjNum = 3;
				}
				if( selectedItem.name == "RingDesign" )
				{
					m_ReturnObjNum = 1;
				}

				m_SubMenu.SetCursor( Rng_SubMenu.Item.Return );
				m_SubMenu.SetActive( true );
				EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 4 ) );
			}
			else
			{
				CreateCertificationWindow_Exit();
			}
		};
		m_LoadWindow.onDecide += ( RingID ringID ) =>
		{
			// The stored entry is cloned, so editing changes m_Ring only until a save writes it
			// back.
			m_Ring.ringData = SaveData.GetInst().GetEditRingData( ringID ).Clone();
			m_Ring.Refresh( true );
			m_LoadedRingID = ringID;
			m_RingDesign.RefreshPanel( m_Ring );

			if( GuideScript != null )
			{
				GuideScript.ChangeID( 72 );
			}
			m_LoadWindow.SetActive( false );
			m_MainMenu.SetSpriteNormal( Rng_MainMenu.Item.Load );
			m_MainMenu.SetActive( false );
			m_SubMenu.SetCursor( Rng_SubMenu.Item.Save );
			m_SubMenu.SetActive( true );

			m_RingPreview.ringName = m_Ring.ringName;
			// Formats the five date fields as year.month.day hour:minute, zero-padded. Month 3 and
			// minute 7 become "03" and "07", and the year is padded to four digits.
			m_RingPreview.date = string.Format( "{0:0000}.{1:00}.{2:00} {3:00}:{4:00}",
				m_Ring.ringData.date[ 0 ],
				m_Ring.ringData.date[ 1 ],
				m_Ring.ringData.date[ 2 ],
				m_Ring.ringData.date[ 3 ],
				m_Ring.ringData.date[ 4 ]
			);

			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );

			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 0 ) );
			ResetCamera();
		};
		m_LoadWindow.onSelect += ( RingID ringID ) =>
		{
			m_RingPreview.SetParent( Rng_RingPreview.Type.Load );
			m_RingPreview.SetActive( Rng_RingPreview.Type.Load, true );
			// For browsing, the preview uses the stored entry as is; onDecide loads a clone
			// instead.
			m_Ring.ringData = SaveData.GetInst().GetEditRingData( ringID );
			m_Ring.Refresh( true );
		};
		m_LoadWindow.onCancel += () =>
		{
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 70 );
			}
			m_MainMenu.SetSpriteNormal( Rng_MainMenu.Item.Load );
			m_LoadWindow.SetActive( false );
			m_RingPreview.SetActive( Rng_RingPreview.Type.Load, false );
			EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 1 ) );
		};

		m_SaveWindow.onDecide += ( RingID ringID ) =>
		{
			// The backup restores the ring being edited, because hovering over slots in the save
			// window may have swapped ringData for another slot's data.
			m_Ring.ringData = m_RingDataBackup;
			DateTime now = DateTime.Now;
			m_Ring.ringData.date[ 0 ] = now.Year;
			m_Ring.ringData.date[ 1 ] = now.Month;
			m_Ring.ringData.date[ 2 ] = now.Day;
			m_Ring.ringData.date[ 3 ] = now.Hour;
			m_Ring.ringData.date[ 4 ] = now.Minute;

			// An Invalid slot means a new entry. AddEditRing stores a clone and returns the new
			// ID, and the edit-ring statistic goes up by one. Otherwise the chosen slot is
			// overwritten with this ring under that slot's ID.
			if( ringID == RingID.Invalid )
			{
				m_LoadedRingID = SaveData.GetInst().AddEditRing( m_Ring.ringData.Clone(), true );

				SaveData.inst.statistics.editRingNum++;
			}
			else
			{
				m_Ring.ringData.editRingID = ringID;
				SaveData.GetInst().SetEditRingData( ringID, m_Ring.ringData );
				m_LoadedRingID = ringID;
			}

			// The save data is written once, after both the new and the overwrite paths.
			SaveData.GetInst().Save();

			m_SubMenu.SetSpriteNormal( Rng_SubMenu.Item.Save );
			m_SaveWindow.SetActive( false );

			// Srank 誘導
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 70 );
			}


			// Save→Return後、m_Ringから編集モード強制解除のdirty情報が抜けてしまう
			// かといって、ロードと同じようにRefresh()を呼ぶと、暗転モードがリセットされてしまう
			// Returnからのアンドゥ用にバックアップする状況なので、こちら側で解決
			m_Ring.Refresh( false );

			m_RingPreview.ringName = m_Ring.ringData.name;
			m_RingPreview.date = string.Format( "{0:0000}.{1:00}.{2:00} {3:00}:{4:00}",
				m_Ring.ringData.date[ 0 ],
				m_Ring.ringData.date[ 1 ],
				m_Ring.ringData.date[ 2 ],
				m_Ring.ringData.date[ 3 ],
				m_Ring.ringData.date[ 4 ]
			);

			m_RingPreview.SetActive( Rng_RingPreview.Type.Save, false );

			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );

			m_SubMenu.SetActive( false );
			m_ReturnWindow.SetActive( false ); // ここで開けるのはReturnWindowしかない
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, false );

			// After saving, the editor goes back to the main menu with New focused, and the design
			// panel values are reset.
			m_MainMenu.SetCursor( Rng_MainMenu.Item.New );
			m_MainMenu.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 0 ) );
			m_RingDesign.ValueReset();
		};
		m_SaveWindow.onSelect += ( RingID ringID ) =>
		{
			// An Invalid ID is an empty slot, so the preview is hidden instead of showing data.
			if( ringID == RingID.Invalid )
			{
				m_RingPreview.SetActive( Rng_RingPreview.Type.Save, false );
			}
			else
			{
				m_Ring.ringData = SaveData.GetInst().GetEditRingData( ringID );
				m_Ring.Refresh( true );
				m_RingPreview.SetActive( Rng_RingPreview.Type.Save, true );
			}
		};
		m_SaveWindow.onCancel += () =>
		{
			// Save→Return後、m_Ringから編集モード強制解除のdirty情報が抜けてしまう
			// かといって、ロードと同じようにRefresh()を呼ぶと、暗転モードがリセットされてしまう
			// なので、変更前データでRefresh()を呼ぶ
			m_Ring.ringData = m_RingDataBackup;
			// The ring returns to the data from before the save window opened, undoing any slot
			// preview. Refresh(false) is used, as in onDecide, for the reason given above.
			m_Ring.Refresh( false );

			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );

			if( GuideScript != null )
			{
				GuideScript.ChangeID( 72 );
			}

			// Srank 誘導
			if( GuideScript != null )
			{
				GuideScript.SetText( Rng_TextResources.GetText( Rng_Text.SubMenu_Save_Desc ) );
			}
			m_SubMenu.SetSpriteNormal( Rng_SubMenu.Item.Save );
			m_SaveWindow.SetActive( false );
			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 0 ) );
			ResetCamera();
		};

		m_RingDesign.onDecide += () =>
		{
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 72 );
			}
			m_RingDesign.SetActive( false );
			m_SubMenu.SetActive( true );

			m_RingPreview.ringName = m_Ring.ringName;
			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );
			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 1 ) );
		};

		m_Signboard.onDecide += () =>
		{
			m_Title[ 0 ].SetActive( true );
			m_Title[ 1 ].SetActive( false );

			m_Signboard.SetActive( false );
			m_SubMenu.SetActive( true );

			m_RingPreview.SetParent( Rng_RingPreview.Type.SubMenu );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, true );
			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 2 ) );
		};
		// Confirms deletion, goes back to the main menu, and saves.
		m_DeleteWindow.onDecide += () =>
		{
			SaveData saveData = SaveData.inst;

			// リングデータを削除する
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 70 );
			}
			bool bChangeTournament = false;
			// A ring that was never saved has no stored entry, so only the UI returns to the main
			// menu.
			if( m_LoadedRingID != RingID.Invalid )
			{
				saveData.DeleteEditRingData( m_LoadedRingID );
				// Both the tournament and the league are checked on their own; either one
				// reporting a change is enough to set the flag.
				if( GlobalParam.Tournament_ModifyEditRingID( m_LoadedRingID ) == true )
				{
					bChangeTournament = true;
				}
				if( LeagueController.League_ModifyEditRingID( m_LoadedRingID ) == true )
				{
					bChangeTournament = true;
				}
			}

			m_DeleteWindow.SetActive( false );
			m_SubMenu.SetActive( false );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, false );

			m_MainMenu.SetCursor( Rng_MainMenu.Item.New );
			m_MainMenu.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 0 ) );

			// Saves the tournament progress data when either of them changed; otherwise it saves
			// the save data as usual.
			if( bChangeTournament == true )
			{
				LeagueTournamentProgressData.Save_ProgressData();
			}
			else
			{
				saveData.Save();
			}
			m_RingDesign.ValueReset();
		};

		m_DeleteWindow.onCancel += () =>
		{
			if( GuideScript != null )
			{
				GuideScript.ChangeID( 72 );
			}
			m_DeleteWindow.SetActive( false );
			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 3 ) );
		};

		// Leaves the sub menu without saving. The edited data stays in m_Ring until the next New
		// or Load replaces it.
		m_ReturnWindow.onDecide += () =>
		{
			m_SubMenu.SetActive( false );
			m_ReturnWindow.SetActive( false );
			m_RingPreview.SetActive( Rng_RingPreview.Type.SubMenu, false );

			m_MainMenu.SetCursor( Rng_MainMenu.Item.New );
			m_MainMenu.SetActive( true );
			EventSystem.current.SetSelectedGameObject( m_MainMenu.GetGameObject( 0 ) );
			m_RingDesign.ValueReset();
		};

		m_ReturnWindow.onCancel += () =>
		{
			m_ReturnWindow.SetActive( false );
			// Focus returns to sub-menu entry 4, the one that opened this dialog.
			EventSystem.current.SetSelectedGameObject( m_SubMenu.GetGameObject( 4 ) );
		};
	}

	private void OnDestroy()
	{
		// 指定したレンダーテクスチャを解放
		m_RenderTexture.Release();
		// The texture is released, then its object destroyed, because the main camera still
		// targets it.
		Destroy( m_RenderTexture );
	}

	/// <summary>
	/// Does nothing while the colour picker, the overwrite or message sub-window, or either confirm
	/// window is open, so ring view input does not compete with dialog input.
	/// </summary>
	private void UpdateCamera()
	{
		if( m_RingDesign.IsColorPicker() == true )
		{
			return;
		}

		if( m_SaveWindow.m_OverwriteWindow.gameObject.activeSelf == true )
		{
			return;
		}

		if( m_SaveWindow.m_MessageWindow.gameObject.activeSelf == true )
		{
			return;
		}

		if( m_DeleteWindow.gameObject.activeSelf == true )
		{
			return;
		}

		if( m_ReturnWindow.gameObject.activeSelf == true )
		{
			return;
		}

		// Both stick axes are negated. A full right stick (x = 1) turns the camera -1 degree per
		// frame around the world Y axis through the origin.
		float axis_x = GamePadMan.GetAxis( PadPort.Any, ButtonAct.RingEditStickX ) * -1.0f;
		float axis_y = GamePadMan.GetAxis( PadPort.Any, ButtonAct.RingEditStickY ) * -1.0f;

		m_ObjectCamera.transform.RotateAround( Vector3.zero, Vector3.up, axis_x );
		// A positive raw Y axis becomes negative, so the orthographic size shrinks by 0.1 per
		// frame and the view zooms in. Stick zoom works in any mouse position.
		m_Camera.orthographicSize += axis_y * 0.1f;

		if( IsEnableCameraControl() == true )
		{
			// A mouse drag or scroll counts only inside the preview area that
			// IsEnableCameraControl reports. Scrolling up by 1 lowers the size by 0.25.
			if( Input.GetMouseButtonDown( 0 ) == true )
			{
				m_IsRotateRing = true;
			}

			m_Camera.orthographicSize -= Input.mouseScrollDelta.y * 0.25f;

		}

		if( Input.GetMouseButton( 0 ) == false )
		{
			m_IsRotateRing = false;
		}

		if( m_IsRotateRing == true )
		{
			// Example: the mouse moves 8 px right, so delta.x = -8 and the rotation is -8 × -0.25
			// = +2 degrees this frame.
			Vector3 deltaMousePos = m_BeforeMousePos - Input.mousePosition;
			m_ObjectCamera.transform.RotateAround( Vector3.zero, Vector3.up, deltaMousePos.x * -0.25f );
		}

		m_BeforeMousePos = Input.mousePosition;

		// The zoom is clamped last, after the stick and scroll have both changed it, so the size
		// stays between 1 and 10.
		if( m_Camera.orthographicSize < 1.0f )
		{
			m_Camera.orthographicSize = 1.0f;
		}

		if( m_Camera.orthographicSize > 10.0f )
		{
			m_Camera.orthographicSize = 10.0f;
		}
	}

	/// <summary>
	/// Tests whether the mouse is inside the preview rectangle of whichever window is open, in
	/// Input.mousePosition pixels with the origin at the bottom left. It checks the save window
	/// first, then the load window, then the sub menu or design window. Example: with the save
	/// window open, (300, 200) lies within 140–490 by 100–380, so it returns true.
	/// </summary>
	public bool IsEnableCameraControl()
	{
		float mouseX = Input.mousePosition.x;
		float mouseY = Input.mousePosition.y;

		if( m_SaveWindow.gameObject.activeSelf == true )
		{
			if( 140.0f < mouseX && mouseX < 490.0f && 100.0f < mouseY && mouseY < 380.0f )
			{
				return true;
			}

			return false;
		}
		if( m_LoadWindow.gameObject.activeSelf == true )
		{
			if( 140.0f < mouseX && mouseX < 490.0f && 160.0f < mouseY && mouseY < 440.0f )
			{
				return true;
			}

			return false;
		}

		if( m_SubMenu.gameObject.activeSelf == true || m_RingDesign.gameObject.activeSelf == true )
		{

			if( 580.0f < mouseX && mouseX < 1100.0f && 90.0f < mouseY && mouseY < 630.0f )
			{
				return true;
			}

			return false;
		}

		return false;
	}
	/// <summary>
	/// The fixed pose every open-window flow returns to: above and behind the origin, tilted 22.5
	/// degrees down, with orthographic size 4, inside the 1–10 clamp.
	/// </summary>
	private void ResetCamera()
	{
		m_ObjectCamera.transform.localPosition = new Vector3( 0.0f, 8.0f, -15.0f );
		m_ObjectCamera.transform.eulerAngles = new Vector3( 22.5f, 0.0f, 0.0f );
		m_Camera.orthographicSize = 4.0f;
	}
}
