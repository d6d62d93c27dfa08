/*
 * Runs the story mode main menu: a vertical list of Load, New Game, sequel start, Delete and Exit
 * buttons, driven by gamepad and mouse, with chains of dialogs for starting a game and save
 * windows for loading or deleting. Start builds the buttons asynchronously with the component
 * disabled, so Update runs only once the buttons, guide and cursor exist. Update is a state
 * machine over Mode: in MainMenu it reads input, and in the other modes it polls the open dialog
 * until it closes, then reads its cursor and IsNext to go forward or back. Starting or loading a
 * game goes through ChangeScene, which blocks all input during a frame countdown before LoadNext
 * fades and swaps scenes; Exit and cancel call LoadNext directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene_StoryMainMenu : MonoBehaviour
{
	/// <summary>
	/// Cast to byte and stored as the save's difficulty, so Easy, Normal and Hard are written as 0,
	/// 1 and 2.
	/// </summary>
	private enum Difficulty
	{
		Easy,
		Normal,
		Hard,
	}

	/// <summary>
	/// Members up to Exit follow the order the buttons are built in, and each value is also cast to
	/// StoryText for that button's label; Num equals MAX_BUTTON and Invalid marks that no position
	/// has been painted yet.
	/// </summary>
	public enum MenuItem
	{
		Load,
		NewGame,
		NewGame_Sequel,
		Delete,
		Exit,
        Num,
		Invalid = -1
	}

	static private int MAX_BUTTON = 5;
    /// <summary>
    /// Number of buttons actually created: 5, or 4 when the sequel button is skipped. Cursor
    /// positions index these buttons, so with 4 buttons position 2 is Delete and 3 is Exit, and
    /// code that compares a position with MenuItem values shifts it by one past NewGame to make up
    /// for this.
    /// </summary>
    private int m_ButtonCount;
    private GameObject m_PrefabButton;
	/// <summary>
	/// Sized for all MAX_BUTTON entries, but only the first m_ButtonCount slots are filled, so the
	/// last slot stays null when the sequel button is skipped.
	/// </summary>
	private GameObject[] m_ObjectButton = null;
	private ButtonSelect[] m_ObjectButtonSelect = null;
	private Guide m_guide = null;
	/// <summary>
	/// Guide text saved while the player name dialog shows its own hint, and restored when that
	/// dialog closes.
	/// </summary>
	string m_old_guide_text = null;

	// カーソル位置
	private int m_CursorPos;
	// 前回カーソル位置
	private int m_BeforePos;
	// マウスカーソルの位置
	private int m_MousePos;

	// 難易度選択用
	private Difficulty m_Difficulty;
	// 人気度選択用
	private StoryWork.ROUTE m_Route;
	// 人気度
	private int m_PopularPoint;

	// プレイヤー名入力ダイアログ
	private GameObject m_ObjectDialogPlayerNameInput;
	private DialogPlayerNameInput m_DialogPlayerNameInput;

	// 難易度選択ダイアログ
	private GameObject m_ObjectDifficultySelect;
	private DialogDifficultySelect m_DialogDifficultySelect;

	// 人気度選択ダイアログ
	private GameObject m_ObjectPopularSelect;
	private DialogPopularSelect m_DialogPopularSelect;

	// 団体選択ダイアログ
	private GameObject m_ObjectUnitSelect;
	private DialogUnitSelect m_DialogUnitSelect;

	// スクリプト討伐率
	private GameObject m_ObjectScenarioClearRate;

	// ロード・デリート用ウィンドウ
	private GameObject m_ObjectSaveWindow;
	private StorySaveWindow m_SaveWindow;
	/// <summary>
	/// True while a save window object exists; the next MainMenu frame destroys the window and
	/// clears this flag.
	/// </summary>
	private bool m_IsLoad;

	/// <summary>
	/// Starts as MainMenu, the first enum member, because nothing assigns it before Update first
	/// runs.
	/// </summary>
	private Mode m_Mode;

	/// <summary>
	/// NewDifficultySelect then NewPlayerNameInput start a fresh game; the three Skip modes chain
	/// unit, popularity and difficulty choices for the sequel start; Load and Delete wait on a save
	/// window.
	/// </summary>
	private enum Mode
	{
		MainMenu,
		NewDifficultySelect,
		NewPlayerNameInput,
		SkipUnitSelect,
		SkipPopularSelect,
		SkipDifficultySelect,
		Load,
		Delete,
	}

	private string m_ChangeScene;
	/// <summary>
	/// Frames left before LoadNext starts; it drops by one per Update call, not per second.
	/// </summary>
	private float m_ChangeWait;

	//============================================================
	private void Awake () 
	{
		m_ChangeScene = null;
		m_ChangeWait = 0f;

		// The BGM chosen here keeps playing when the menu returns to Scene_MainMenu, since only
		// other targets stop it.
		Menu_SoundManager.Change_BGM_Progress(MenuBGM.MAIN_MENU1);
		Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
	}

	//============================================================
	private IEnumerator Start ()
	{
		// Keeps Update from running until every awaited load below has finished and the buttons
		// exist.
		this.enabled = false;

		GameObject Parent = GameObject.Find("UI_Root/UI_Camera");

        yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/Button_Select", (object asset) =>
        {
            m_PrefabButton = asset as GameObject;
        }));

        m_ObjectButton = new GameObject[MAX_BUTTON];
		m_ObjectButtonSelect = new ButtonSelect[MAX_BUTTON];

		Vector3 Pos = new Vector3(-390.0f, 240.0f, 0.0f);

		int Index = 0;

		// Loops over menu items, not buttons: i picks the label text while Index packs the created
		// buttons without a gap, so without a cleared route the Delete item lands at position 2.
		for (int i = 0; i < MAX_BUTTON; i++)
		{
			if(i == (int)MenuItem.NewGame_Sequel && SaveData.story_work.IsScpRootClear() == false)
			{
				continue;
			}

			m_ObjectButton[Index] = Object.Instantiate(m_PrefabButton) as GameObject;
            // BasePlane stays hidden while the buttons and the clear rate panel are set up, and
            // the loop near the end shows them together.
            m_ObjectButton[Index].transform.Find("BasePlane").gameObject.SetActive(false);
            m_ObjectButton[Index].transform.parent = Parent.transform;
			m_ObjectButton[Index].transform.localScale = Vector3.one;
			m_ObjectButton[Index].transform.localPosition = Pos;
			m_ObjectButtonSelect[Index] = m_ObjectButton[Index].GetComponent<ButtonSelect>();
            m_ObjectButtonSelect[Index].Set_Label(StoryTextResource.GetText((StoryText)i), Menu_SceneManager.MainMenuBtnType.BTN_TYPE_STOP);
            // Buttons stack downward 40 units apart from the starting point, so the fifth sits at
            // y = 80.
            Pos.y -= 40.0f;

			Index++;
		}
		m_ButtonCount = Index;

		m_guide = null;
		m_old_guide_text = null;

		GameObject guide_obj = GameObject.Find("Guide");
		if (guide_obj != null)
		{
			m_guide = guide_obj.GetComponent<Guide>();
		}

		yield return StartCoroutine(this.LoadAsyncAsset("Interface/Story/Prefabs/ScenarioClearRate", (object asset) =>
		{
			this.m_ObjectScenarioClearRate = Object.Instantiate(asset as GameObject) as GameObject;
			this.m_ObjectScenarioClearRate.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
			this.m_ObjectScenarioClearRate.transform.localScale = Vector3.one;
			SUT.AddDepthNgui(this.m_ObjectScenarioClearRate, -10);
		}));

		// With no saves the cursor starts on NewGame, because Load is greyed out.
		int savenum = SaveData.story_work.GetScpDataList().Count;
		if (savenum == 0)
		{
			m_CursorPos = (int)MenuItem.NewGame;
		}
		else
		{
			m_CursorPos = (int)MenuItem.Load;
		}
		// Invalid differs from every real position, so the first ChangeState call always repaints
		// the buttons.
		m_BeforePos = (int)MenuItem.Invalid;
		m_MousePos = 0;

		m_IsLoad = false;

		SetScrollText();

        // The null check covers the unfilled slot left when the sequel button is skipped.
        for(int i=0;i < m_ObjectButton.Length;i++ )
        {
            if(m_ObjectButton[i] != null){
                m_ObjectButton[i].transform.Find("BasePlane").gameObject.SetActive(true);
            }
        }

		this.enabled = true;
		{
			// Fades the screen in only when an earlier scene left it faded out.
			Fade fade = Fade.GetInst();
			if (fade != null)
			{
				if (fade.IsFadeOut() == true)
				{
					fade.FadeIn();
				}
			}
		}
        
	}

	//============================================================
	private IEnumerator LoadAsyncAsset(string path, System.Action<System.Object> callback)
	{
		// Polls once per frame until the request completes, then hands the loaded asset, which is
		// null when nothing is at the path, to the callback.
		ResourceRequest resReq = Resources.LoadAsync(path);
		while (resReq.isDone == false)
		{
			yield return 0;
		}
		if (callback != null)
		{
			callback(resReq.asset);
		}
	}

	//============================================================
	private void ChangeScene(string scene_name)
	{
		// Only records the target; Update counts the 20 frames down and then starts LoadNext,
		// while the non-null m_ChangeScene keeps all input and dialog handling blocked.
		m_ChangeScene = scene_name;
		m_ChangeWait = 20f;

		Menu_SoundManager.FadeOutBGM((int)m_ChangeWait);
		
	}

	//============================================================
	private void Update () 
	{
		// Once a scene change is pending nothing else runs, and after the countdown reaches zero
		// this branch keeps returning until the new scene replaces this one.
		if (m_ChangeScene != null)
		{
			if (m_ChangeWait > 0f)
			{
				m_ChangeWait--;
				if (m_ChangeWait <= 0f)
				{
					m_ChangeWait = 0f;

					// Music is left playing only when going back to Scene_MainMenu.
					if (m_ChangeScene != "Scene_MainMenu")
					{
						Menu_SoundManager.StopBGM_Force();
					}
					StartCoroutine("LoadNext", m_ChangeScene);
				}
			}
			return;
		}

		if (m_Mode == Mode.MainMenu)
		{
			// Back from a save window: destroy it on this frame and read no input until the next.
			if (m_IsLoad)
			{
				Object.Destroy(m_ObjectSaveWindow);
				m_IsLoad = false;
				return;
			}

			UserInput();
		}
		else if (m_Mode == Mode.NewDifficultySelect)
		{
			// Dialogs report that they closed by going inactive, so this mode polls every frame
			// until then.
			if (m_DialogDifficultySelect.IsActive() == false)
			{
				// Cursor 0 to 2 map to Easy, Normal and Hard; any other value keeps the previous
				// difficulty.
				if (m_DialogDifficultySelect.GetCursor() == 0)
				{
					m_Difficulty = Difficulty.Easy;
				}
				if (m_DialogDifficultySelect.GetCursor() == 1)
				{
					m_Difficulty = Difficulty.Normal;
				}
				if (m_DialogDifficultySelect.GetCursor() == 2)
				{
					m_Difficulty = Difficulty.Hard;
				}

				// Unity defers Destroy to the end of the frame, so the dialog component can still
				// be read for IsNext below.
				Object.Destroy(m_ObjectDifficultySelect);
				if (m_DialogDifficultySelect.IsNext() == true)
				{
					CreateDialogPlayerNameInput();

					this.m_old_guide_text = this.m_guide.GetText();
					this.m_guide.SetText(StoryTextResource.GetText(StoryText.StartGuideName));
					m_Mode = Mode.NewPlayerNameInput;
				}
				if (m_DialogDifficultySelect.IsNext() == false)
				{
					m_Mode = Mode.MainMenu;
				}
			}
		}
		else if (m_Mode == Mode.NewPlayerNameInput)
		{

			if (m_DialogPlayerNameInput.IsActive() == false)
			{
				Object.Destroy(m_ObjectDialogPlayerNameInput);

				m_guide.SetText(this.m_old_guide_text);

				// The mode is left unchanged on confirm; the pending scene change stops Update
				// from reaching this branch again.
				if (m_DialogPlayerNameInput.IsNext() == true)
				{


					SaveData.story_work.NewStart();
					SaveData.story_work.m_data.m_difficulty = (byte)m_Difficulty;

					ChangeScene(Scene_StoryMain.GetNext());
					Dialog_Create.is_cos = false;
				}
				// Backing out of name entry opens a new difficulty dialog rather than going back
				// to the menu.
				if (m_DialogPlayerNameInput.IsNext() == false)
				{
					CreateDialogDiffcultySelect();
					m_Mode = Mode.NewDifficultySelect;

				}
			}
		}
		else if (m_Mode == Mode.SkipUnitSelect)
		{
			if (m_DialogUnitSelect.IsActive() == false)
			{
				// Cursor 0 to 3 choose one of four routes; any other value keeps the previous
				// route.
				if (m_DialogUnitSelect.GetCursor() == 0)
				{
					m_Route = StoryWork.ROUTE.MAIN_FORCE;
				}
				if (m_DialogUnitSelect.GetCursor() == 1)
				{
					m_Route = StoryWork.ROUTE.CHAOS;
				}
				if (m_DialogUnitSelect.GetCursor() == 2)
				{
					m_Route = StoryWork.ROUTE.LIJ;
				}
				if (m_DialogUnitSelect.GetCursor() == 3)
				{
					m_Route = StoryWork.ROUTE.SUZUKI;
				}

				Object.Destroy(m_ObjectUnitSelect);
                // Next goes on to popularity, while backing out returns straight to the main menu.
                if (m_DialogUnitSelect.IsNext() == true)
                {
                    CreateDialogPopularSelect();
                    m_Mode = Mode.SkipPopularSelect;
                }
                if (m_DialogUnitSelect.IsNext() == false)
                {
                    m_Mode = Mode.MainMenu;
                }
            }
        }
        else if (m_Mode == Mode.SkipPopularSelect)
        {
            if (m_DialogPopularSelect.IsActive() == false)
            {
                // Cursor 0, 1 and 2 give 100, 50 and 25 points, all of which fit the byte they are
                // saved as.
                if (m_DialogPopularSelect.GetCursor() == 0)
                {
                    m_PopularPoint = 100;
                }
                if (m_DialogPopularSelect.GetCursor() == 1)
                {
                    m_PopularPoint = 50;
                }
                if (m_DialogPopularSelect.GetCursor() == 2)
                {
                    m_PopularPoint = 25;
                }

                Object.Destroy(m_ObjectPopularSelect);
                // Next goes on to difficulty, while backing out rebuilds the unit dialog.
                if (m_DialogPopularSelect.IsNext() == true)
                {
                    CreateDialogDiffcultySelect();
                    m_Mode = Mode.SkipDifficultySelect;
                }
                if (m_DialogPopularSelect.IsNext() == false)
                {
                    CreateDialogUnitSelect();
                    m_Mode = Mode.SkipUnitSelect;
                }
            }
        }
        else if (m_Mode == Mode.SkipDifficultySelect)
        {
            if (m_DialogDifficultySelect.IsActive() == false)
            {
                if (m_DialogDifficultySelect.GetCursor() == 0)
                {
                    m_Difficulty = Difficulty.Easy;
                }
                if (m_DialogDifficultySelect.GetCursor() == 1)
                {
                    m_Difficulty = Difficulty.Normal;
                }
                if (m_DialogDifficultySelect.GetCursor() == 2)
                {
                    m_Difficulty = Difficulty.Hard;
                }

                Object.Destroy(m_ObjectDifficultySelect);
                // Last step of the sequel chain: start the chosen route, then store difficulty and
                // popularity; backing out reopens the popularity dialog.
                if (m_DialogDifficultySelect.IsNext() == true)
                {
                    SaveData.story_work.SecondStart(m_Route);
                    SaveData.story_work.m_data.m_difficulty = (byte)m_Difficulty;
                    SaveData.story_work.m_data.m_pop_point = (byte)m_PopularPoint;
                    ChangeScene(Scene_StoryMain.GetNext());
                }
                if (m_DialogDifficultySelect.IsNext() == false)
                {
                    CreateDialogPopularSelect();
                    m_Mode = Mode.SkipPopularSelect;
                }
            }
        }
        else if ((m_Mode == Mode.Load) || (m_Mode == Mode.Delete))
		{
			// The Cancel button closes the window here only when it lists no saves, while a right
			// click always does, and neither works while the window shows its own dialog;
			// otherwise closing is left to the window, whose onCancel also sets MainMenu.
			if ((GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) && (m_SaveWindow.GetSaveNum() == 0)) || Input.GetMouseButtonDown(1))
			{
				if (!m_SaveWindow.IsDialog())
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
					// Going back to MainMenu lets the next frame destroy the window through
					// m_IsLoad.
					m_Mode = Mode.MainMenu;
				}
			}
		}
	}


	//============================================================
	private void UserInput()
	{
		// Repaints the buttons only when the cursor moved since the last repaint; key input wins,
		// and the mouse is checked only when no key was handled.
		ChangeState(false);

		if (InputKey())return;
		if (InputMouse())return;
	}

	//============================================================
	private bool InputKey()
	{
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE,1.0f);

			// Wraps from the top to the last button.
			m_CursorPos--;
			if (m_CursorPos < 0)
			{
				m_CursorPos = m_ButtonCount - 1;
			}

			// まだ一つもスクリプトをクリアしていないなら、カーソルを飛ばす
			int savenum = SaveData.story_work.GetScpDataList().Count;
			// With no saves, Load and Delete are greyed out, so the cursor hops over them. Example
			// with four buttons: up from NewGame (1) gives 0, which jumps to 3, the Exit button;
			// up from there gives 2, Delete, which jumps to 1.
			if (savenum == 0)
			{
				if (m_CursorPos == 0)
				{
					if (SaveData.story_work.IsScpRootClear() == false)
					{
						m_CursorPos = (int)MenuItem.Delete;
					}
					else
					{
						m_CursorPos = (int)MenuItem.Exit;
					}
				}

				if (SaveData.story_work.IsScpRootClear() == false)
				{
					if (m_CursorPos == (int)MenuItem.NewGame_Sequel)
					{
						m_CursorPos = (int)MenuItem.NewGame;
					}
				}
				else
				{
					// With five buttons Delete sits at 3, so moving up onto it lands on the sequel
					// button at 2.
					if (m_CursorPos == (int)MenuItem.Delete)
					{
						m_CursorPos = (int)MenuItem.NewGame_Sequel;
					}
				}
			}

			SetScrollText();

			return true;
		}
		if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			m_CursorPos++;
			if (m_CursorPos >= m_ButtonCount)
			{
				m_CursorPos = 0;
			}

			// まだ一つもスクリプトをクリアしていないなら、カーソルを飛ばす
			int savenum = SaveData.story_work.GetScpDataList().Count;
			// Down skips the same greyed buttons: with four buttons, down from NewGame gives 2
			// (Delete), which becomes 3 (Exit), and down from Exit wraps to 0 (Load), which
			// becomes 1.
			if (savenum == 0)
			{
				if (m_CursorPos == 0)
				{
					m_CursorPos = (int)MenuItem.NewGame;
				}

				if (SaveData.story_work.IsScpRootClear() == false)
				{
					if (m_CursorPos == (int)MenuItem.NewGame_Sequel)
					{
						m_CursorPos = (int)MenuItem.Delete;
					}
				}
				else
				{
					// With five buttons, moving down onto Delete at 3 lands on Exit at 4.
					if (m_CursorPos == (int)MenuItem.Delete)
					{
						m_CursorPos = (int)MenuItem.Exit;
					}
				}
			}

			SetScrollText();

			return true;
		}

		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			Confirm();
			return true;
		}
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			// The first cancel moves the cursor to the last button, Exit; cancel on Exit leaves
			// for Scene_MainMenu through LoadNext, without the ChangeScene music fade.
			if (m_CursorPos == m_ButtonCount-1)
			{
				StartCoroutine("LoadNext", "Scene_MainMenu");
			}
			else
			{
				m_CursorPos = m_ButtonCount-1;
				ChangeState();
			}
			return true;
		}

		return false;
	}

	//============================================================
	private bool InputMouse()
	{
		// m_MousePos remembers the last hovered button, so hovering plays the cursor sound and
		// moves the cursor only when the pointer reaches a different button.
		for (int i = 0; i < m_ButtonCount; i++)
		{
			if (m_ObjectButtonSelect[i].IsHitMousePointer())
			{
				if (m_MousePos != i)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

					m_MousePos = i;
					m_CursorPos = i;
					ChangeState();

					SetScrollText();
				}

				if (Input.GetMouseButtonDown(0))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

					Confirm();
					return true;
				}
			}
		}
		return false;
	}

	//============================================================
	private void SetScrollText()
	{
		// Turns a button position back into a menu item before picking text: without a cleared
		// route, positions from 2 up shift by one. Example with four buttons: cursor 3 (Exit)
		// gives item 4, so text 5 + 4 = 9 is shown.
		int pos = m_CursorPos;

		if (pos >= (int)MenuItem.NewGame_Sequel && SaveData.story_work.IsScpRootClear() == false)
		{
			pos++;
		}

		m_guide.SetText(StoryTextResource.GetText((StoryText)(5 + pos)));
	}

	//============================================================
	private void ChangeState(bool force = false)
	{
		// Unless forced, repaints only when the cursor differs from the position painted last.
		if (force == false)
		{
			if (m_CursorPos == m_BeforePos) return;
			m_BeforePos = m_CursorPos;
		}

		int savenum=SaveData.story_work.GetScpDataList().Count;

		for (int i = 0; i < m_ButtonCount; i++)
		{
			ButtonSelect.State state;
			if (m_CursorPos == i)
			{
				state = ButtonSelect.State.On;
			}
			else
			{
				state = ButtonSelect.State.Off;
			}

			//セーブデータないならキャンセル状態に
			if (SaveData.story_work.IsScpRootClear() == false)
			{
				if (i == (int)MenuItem.Load || i == (int)MenuItem.NewGame_Sequel)
				{
					if (savenum == 0)
					{
						state = ButtonSelect.State.Disabled;
					}
				}
			}
			else
			{
				if (i == (int)MenuItem.Load || i == (int)MenuItem.Delete)
				{
					if (savenum == 0)
					{
						state = ButtonSelect.State.Disabled;
					}
				}
			}

			// Disabled buttons lose their collider as well as their look.
			m_ObjectButtonSelect[i].ActiveCollider(state != ButtonSelect.State.Disabled);
			m_ObjectButtonSelect[i].Set_Active(state);
		}
	}

	//============================================================
	private void Confirm()
	{
		// Checks positions against MenuItem in two passes: Load, NewGame and the sequel as they
		// are, then Delete and Exit after shifting past the missing sequel button. Example with
		// four buttons: position 2 becomes 3 and opens the delete window, and position 3 becomes 4
		// and exits. The shift is undone at the end so m_CursorPos stays a button position.
		if (m_CursorPos == (int)MenuItem.Load)
		{
			CreateLoadWindow();
			m_Mode = Mode.Load;
		}
		if (m_CursorPos == (int)MenuItem.NewGame)
		{
			CreateDialogDiffcultySelect();
			m_Mode = Mode.NewDifficultySelect;
		}
		// The extra route check keeps position 2 from opening the sequel chain when position 2 is
		// the Delete button.
		if (m_CursorPos == (int)MenuItem.NewGame_Sequel && SaveData.story_work.IsScpRootClear())
		{
			CreateDialogUnitSelect();
			m_Mode = Mode.SkipUnitSelect;
		}

		if (SaveData.story_work.IsScpRootClear() == false)
		{
			m_CursorPos++;
		}

		if (m_CursorPos == (int)MenuItem.Delete)
		{
			CreateDeleteWindow();
			m_Mode = Mode.Delete;
		}
		if (m_CursorPos == (int)MenuItem.Exit)
		{
			StartCoroutine("LoadNext", "Scene_MainMenu");
		}

		if (SaveData.story_work.IsScpRootClear() == false)
		{
			m_CursorPos--;
		}
	}

	//============================================================
	private IEnumerator LoadNext(string _scene_name)
	{
		Fade.GetInst().FadeOut(10);
		while (!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds(0);
		}

		AsyncOperation async = SceneManager.LoadSceneAsync(_scene_name);
		// With activation held back, Unity stops progress at 0.9 once the scene is loaded, so the
		// switch happens only after this loop.
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return new WaitForSeconds(0);
		}
		async.allowSceneActivation = true;

		yield return async;
	}

	//============================================================
	private void CreateDialogPlayerNameInput()
	{
		// Each Create method loads its prefab synchronously, parents it under the UI camera at
		// unit scale, and keeps both the object, for Destroy, and its component, for polling.
		m_ObjectDialogPlayerNameInput = Instantiate(Resources.Load("Interface/Story/Prefabs/DialogPlayerNameInput", typeof(GameObject))) as GameObject;
		m_ObjectDialogPlayerNameInput.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		m_ObjectDialogPlayerNameInput.transform.localScale = Vector3.one;
		m_DialogPlayerNameInput = m_ObjectDialogPlayerNameInput.GetComponent<DialogPlayerNameInput>();
	}
	
	//============================================================
	private void CreateDialogDiffcultySelect()
	{
		m_ObjectDifficultySelect = Instantiate(Resources.Load("Interface/Story/Prefabs/DialogDifficultySelect", typeof(GameObject))) as GameObject;
		m_ObjectDifficultySelect.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		m_ObjectDifficultySelect.transform.localScale = Vector3.one;
		m_DialogDifficultySelect = m_ObjectDifficultySelect.GetComponent<DialogDifficultySelect>();
	}

	//============================================================
	private void CreateDialogPopularSelect()
	{
		m_ObjectPopularSelect = Instantiate(Resources.Load("Interface/Story/Prefabs/DialogPopularSelect", typeof(GameObject))) as GameObject;
		m_ObjectPopularSelect.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		m_ObjectPopularSelect.transform.localScale = Vector3.one;
		m_DialogPopularSelect = m_ObjectPopularSelect.GetComponent<DialogPopularSelect>();
	}

	//============================================================
	private void CreateDialogUnitSelect()
	{
		m_ObjectUnitSelect = Instantiate(Resources.Load("Interface/Story/Prefabs/DialogUnitSelect", typeof(GameObject))) as GameObject;
		m_ObjectUnitSelect.transform.parent = GameObject.Find("UI_Root/UI_Camera").transform;
		m_ObjectUnitSelect.transform.localScale = Vector3.one;
		m_DialogUnitSelect = m_ObjectUnitSelect.GetComponent<DialogUnitSelect>();
	}

	//============================================================
	private void CreateLoadWindow()
	{
		Transform parent = GameObject.Find("Canvas").transform;
		// Placed under the Canvas keeping its local transform values, unlike the dialogs, which
		// hang under the UI camera.
		m_ObjectSaveWindow = Instantiate(Resources.Load("Interface/Story/Prefabs/SaveWindow"), parent, false) as GameObject;
		m_SaveWindow = m_ObjectSaveWindow.GetComponent<StorySaveWindow>();
		m_SaveWindow.SetActive(true);
		m_SaveWindow.Setup(StorySaveListWindow.Mode.Load);

		// Set so the MainMenu branch of Update destroys this window once the mode goes back there.
		m_IsLoad = true;

		m_SaveWindow.onDecide += (int SaveID) =>
		{
			// Loads the chosen slot first; the scene changes only if the loaded wrestler passes
			// CheckValidation_DLCMove, otherwise the menu stays in Load mode.
			StoryWork.StoryLoad(SaveID);
			if (DataBase.CheckValidation_DLCMove(SaveData.story_data.m_pc.wrestlerParam))
			{
				ChangeScene(Scene_StoryMain.GetNext());
			}
		};

		m_SaveWindow.onSelect += (int SaveID) =>
		{
		};

		m_SaveWindow.onCancel += () =>
		{
			m_Mode = Mode.MainMenu;
		};
	}

	//============================================================
	private void CreateDeleteWindow()
	{
		Transform parent = GameObject.Find("Canvas").transform;
		m_ObjectSaveWindow = Instantiate(Resources.Load("Interface/Story/Prefabs/SaveWindow"), parent, false) as GameObject;
		m_SaveWindow = m_ObjectSaveWindow.GetComponent<StorySaveWindow>();
		m_SaveWindow.SetActive(true);
		m_SaveWindow.Setup(StorySaveListWindow.Mode.Delete);

		m_IsLoad = true;

		m_SaveWindow.onDecide += (int SaveID) =>
		{
			// After deleting, the list is rebuilt in Delete mode and its cursor reset to the top.
			StoryWork.StoryDelete(SaveID);
			m_SaveWindow.Setup(StorySaveListWindow.Mode.Delete);
			m_SaveWindow.SetCursorTop();

			// グレーアウトさせるものがあるので、これ以前に
			int savenum=SaveData.story_work.GetScpDataList().Count;
			// When the last save goes, the menu cursor moves from Delete to NewGame and
			// ChangeState repaints, greying out Load and Delete; the repaint runs because the
			// cursor now differs from the last painted position.
			if (savenum == 0)
			{
				m_CursorPos = (int)MenuItem.NewGame;
				ChangeState();
			}
		};

		m_SaveWindow.onSelect += (int SaveID) =>
		{
		};

		m_SaveWindow.onCancel += () =>
		{
			m_Mode = Mode.MainMenu;
		};
	}
}
