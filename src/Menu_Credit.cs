/*
 * Shows the staff credits as one scrolling label. Awake parses rows from the DataBase/Credit text
 * resource into a single string. Each Update then scrolls the panel by pad, mouse wheel or by
 * dragging the scroll cursor, keeping the panel, its clip offset and the cursor in step through
 * Scroll_Size. Cancel or a right click sets the exit flag, after which Update starts a fade-out
 * and loads the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// One credit row: the text before and after the first comma of a line.
/// </summary>
public class CREDIT_DATA
{
	public string label;
	public string value;
}

public class Menu_Credit  : MonoBehaviour
{
	private bool m_flg_Exit = false;
	private bool m_flg_drag_on = false;

	// Guide Script
	private Guide m_GuideScript;

	private List<CREDIT_DATA> CreditData_List = new List<CREDIT_DATA>();
	string CreditText;
	private int CreditText_Length;

	private float	Scroll_Limit_Top = -3000.0f;

	float Scroll_Speed = 20.0f;

	// Panel
	private GameObject	Obj_ScrollPanel;

	// Credit Label
	private GameObject	Obj_Label;

	// Panel Scroll
	private GameObject	Obj_ScrollCursor;
	/// <summary>
	/// Multiplied by 100, this gives the 500-unit track of the scroll cursor, centred on 0.
	/// </summary>
	const int Scroll_Rect_Size = 5;

	float Scroll_Size = 0.0f;

	float MaxSize;

	/// <summary>
	/// Reads rows until [EOD] or the end of the text. When the label is built, the row after a
	/// Recording Studio row shows a fixed name instead of its own value. Reaching the second-last
	/// row appends a fixed closing line and stops, so the last two rows are never shown; with 10
	/// rows, rows 0 to 7 appear.
	/// </summary>
	private void Resource_Load()
	{
		TextAsset txt = Resources.Load("DataBase/Credit") as TextAsset;
		StringReader reader = new StringReader(txt.text);

		int i = 0;
		while (reader.Peek() > -1)
		{
			string line = reader.ReadLine();

			string[] Itemvalues;
			Itemvalues = line.Split(new[] { ',' });

			if (Itemvalues[0].Equals("[EOD]"))
			{
				break;
			}
			CREDIT_DATA Credit_Data = new CREDIT_DATA();
			Credit_Data.label = Itemvalues[0];
			Credit_Data.value = Itemvalues[1];

			CreditData_List.Add(Credit_Data);
			i++;
		}
		Resources.UnloadAsset( txt );

		CreditText_Length = CreditData_List.Count;

		bool flg = false;
		for (int j = 0; j < CreditData_List.Count; j++ )
		{
			if (j == CreditData_List.Count - 2)
			{
				CreditText += "\n                              KESTREL GAMES Inc.\n";
				break;
			}

			if (j == 0)
				CreditText += CreditData_List[j].label + "                              " + CreditData_List[j].value + "\n";
			else if (flg)
			{
				CreditText += CreditData_List[j].label + "                              " + "Harbor Sound Inc.,\n";
				flg = false;
			}

			else
			{
				CreditText += CreditData_List[j].label + "                              " + CreditData_List[j].value + "\n";

				if (CreditData_List[j].label.Equals("Recording Studio"))
					flg = true;
			}
		}
	}

	public void Set_Label(GameObject obj, string text)
	{
		UILabel label = obj.GetComponent<UILabel>();

		label.text = text;
	}

	private void Awake()
	{
		//スクロールパネル
		Obj_ScrollPanel = GameObject.Find("UI_Camera/ScrollPanel");

		//ラベル
		Obj_Label = GameObject.Find("UI_Camera/ScrollPanel/Label");

		Resource_Load();

		Set_Label(Obj_Label, CreditText);

		//スクロールカーソル
		Obj_ScrollCursor = GameObject.Find("UI_Camera/Obj_ScrollBarBack/Obj_ScrollBarCursor");
		Ngui_Lib.AddBoxCollider(Obj_ScrollCursor);

		// Called here so MaxSize and Scroll_Limit_Top exist before Start positions the panel.
		Update_UserInput();

		// Guide
		GameObject objGuide = GameObject.Find("Guide");
		if (objGuide != null)
		{
			string[] guide = {"当ゲーム「ファイヤープロレスリングワールド」の制作に関わったスタッフのクレジットです。",
								"View staff credits for Fire Pro Wrestling World."};

			m_GuideScript = objGuide.GetComponent<Guide>();
			m_GuideScript.SetText(guide[(int)SaveData.inst.optionSettings.language]);
		}
	}

	private void Update_Scroll()
	{

		// Scroll_Size 0 puts the panel at Scroll_Limit_Top, half the content height below zero;
		// with 100 rows MaxSize is 1900, so the panel y runs from -950 to 950. The clip offset
		// moves the opposite way so the visible window stays put.
		float	move_pos = Scroll_Size + Scroll_Limit_Top;
		Vector3 v = Obj_ScrollPanel.transform.localPosition;
		v.y = move_pos;
		Obj_ScrollPanel.transform.localPosition = v;

		//mask array
		UIPanel m_Panel = Obj_ScrollPanel.GetComponent<UIPanel>();

		m_Panel.clipOffset = new Vector2(0, move_pos * -1);
		
		Update_ScrollCursor();

	}

	private void Update_UserInput()
	{
		MaxSize = CreditText_Length * 19;
		Scroll_Limit_Top = MaxSize / -2;

		// The drag is handled first each frame; the wheel and clicks are read only when no pad
		// button was handled.
		Mouse_Drag_Input();

		// input
		if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorUp))
		{
			Scroll_Size -= Scroll_Speed;
			if (Scroll_Size < 0)
			{
				Scroll_Size = 0;
			}

			Update_Scroll();
		
		}
		else if (GamePadMan.GetButton(PadPort.Any, ButtonAct.CursorDown))
		{
			Scroll_Size += Scroll_Speed;
			if (Scroll_Size > MaxSize)
			{
				Scroll_Size = MaxSize;
			}

			Update_Scroll();
			
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			m_flg_Exit = true;

		}
		else
		{
			Mouse_Input();
		}
	}

	/// <summary>
	/// A left press on the scroll cursor starts a drag; otherwise each wheel step moves
	/// Scroll_Speed units, clamped to 0 through MaxSize.
	/// </summary>
	private void Mouse_Input()
	{
		if (m_flg_drag_on)
		{
			return;
		}

		if (Input.GetMouseButtonDown(1))
		{
			m_flg_Exit = true;
		}
		else
		{
			Menu_MouseInput.Check_HitObject();
			if (Obj_ScrollCursor == Menu_MouseInput.GetHiTObject())
			{
				if (Input.GetMouseButton(0))
				{
					m_flg_drag_on = true;
				}
				return;
			}
			else
			{

				int scrollWeel = 0;

				scrollWeel = Menu_MouseInput.Input_ScrollWheel(scrollWeel);

				if (scrollWeel == 0)
				{
					return;
				}

				Scroll_Size += scrollWeel * Scroll_Speed;
				if (Scroll_Size < 0)
				{
					Scroll_Size = 0;
				}
				if (Scroll_Size > MaxSize)
				{
					Scroll_Size = MaxSize;
				}
				Update_Scroll();
			}
		}
	}

	private void Mouse_Drag_Input()
	{
		if (m_flg_drag_on == false)
		{
			return;
		}

		if (Input.GetMouseButton(0))
		{
			Menu_MouseInput.DragScrollBar(Obj_ScrollCursor, false);

			Vector3 vPos = Obj_ScrollCursor.transform.localPosition;
			// Maps cursor y from 250 at the top to -250 at the bottom onto 0 to 1; y of 0 gives
			// half of MaxSize.
			float moveAmount = vPos.y * -1;
			moveAmount += 250;
			moveAmount /= 500;
			Scroll_Size = moveAmount * MaxSize;

			if (Scroll_Size < 0)
			{
				Scroll_Size = 0;
			}
			if (Scroll_Size > MaxSize)
			{
				Scroll_Size = MaxSize;
			}
			Update_Scroll();
		}
		else
		{
			m_flg_drag_on = false;

		}
	}

	private void Update_ScrollCursor()
	{
		// Inverse of the drag mapping: rate 0 puts the cursor at y 250 and rate 1 at y -250.
		float	ScrollLen = CreditText_Length * 19;
		float scrollRate = (float)Scroll_Size / (float)ScrollLen;
		float Pos = (Scroll_Rect_Size * 100) * scrollRate - (Scroll_Rect_Size * 100) / 2;

		Vector3 v = Obj_ScrollCursor.transform.localPosition;
		v.y = Pos * -1;
		Obj_ScrollCursor.transform.localPosition = v;
	}

	private void Start()
	{
		Update_Scroll();
	}

	void Update()
	{
		Update_UserInput();

		if (m_flg_Exit)
		{
			// asyncEx is set once the coroutine starts, so later frames with the exit flag set do
			// not start it again.
			if (asyncEx == null)
			{
				StartCoroutine("LoadNextExclusion", "Scene_MainMenu");
			}
		}

	}
	private AsyncOperation asyncEx;

	// 終了切り替え
	IEnumerator LoadNextExclusion(string _scene_name)
	{
		// 非同期でロード開始
		if (asyncEx == null)
		{
			asyncEx = SceneManager.LoadSceneAsync(_scene_name);
		}

		// Activation is held until the fade-out ends and progress reaches 0.9, the point where
		// Unity waits while activation is off.
		asyncEx.allowSceneActivation = false;

		Fade.GetInst().FadeOut(10, -1);

		while (!Fade.GetInst().IsFadeFinish())
		{
			yield return new WaitForSeconds(0.0f);
		}

		// ロード完了まで待機
		while (asyncEx.progress < 0.90f)
		{
			yield return new WaitForSeconds(0.0f);
		}


		// 読み込みが完了したら、シーンを支持先へ移行
		asyncEx.allowSceneActivation = true;
		if (sceneLoadEndFlag)
		{
			asyncEx = null;
			sceneLoadEndFlag = false;
			yield break;
		}
		else
		{
			sceneLoadEndFlag = true;
		}

		yield return asyncEx;
	}
	bool sceneLoadEndFlag = false;
}
