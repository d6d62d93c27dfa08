/*
 * Runs one training result screen: the type and menu titles slide in, then the animated training
 * icon pops in, then up to four result rows are filled and each plays its experience gain in turn.
 * A caller sets the training with SetTraining before the rows are built, then polls IsActive until
 * it turns false after the closing fade. Update moves through TitleIn, IconIn, ParamIn and Normal.
 * The rows share one ScpMsg, and each row queues its message when it starts, so the next row
 * starts only on a call where UpdateResult returns false. Confirm skips the intro and cancel fades
 * out at once.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using Rewired;

public class StoryTrainingExec : MonoBehaviour
{
	/// <summary>
	/// Number of result rows built in Awake; SetTrainingParameter stops filling once this many are
	/// set.
	/// </summary>
	private const int MaxItem = 4;

	private Ngui_Lib				Ngui;

	private GameObject				m_ObjectBase;
	private GameObject				m_ObjectIcon;
	private GameObject				m_ObjectTypeBase;
	private GameObject				m_ObjectTypeTitle;
	private GameObject				m_ObjectTypeLine;
	private GameObject				m_ObjectMenuBase;
	private GameObject				m_ObjectMenuTitle;
	private GameObject				m_ObjectMenuLine;

	private UILabel					m_LabelType;
	private UILabel					m_LabelMenu;
	private UISprite				m_SpriteBase;
	private UISprite				m_SpriteIcon;
	private UISprite				m_SpriteType;
	private UISprite				m_SpriteMenu;

	private GameObject[]			m_ObjectExecItem;
	private StoryTrainingExecItem[]	m_ExecItem;

	public Font						m_Font;
	private ScpMsg					m_MessageSystem;

	private StoryTrainingData.Type	m_Type;
	private StoryTrainingData.Menu	m_Menu;

	/// <summary>
	/// Icon frame index being shown, and how many calls it has been held; see
	/// SetTrainingIconAnimetion.
	/// </summary>
	private int						m_AnimetionIndex;
	private int						m_AnimetionFrame;
	/// <summary>
	/// Rows filled so far; slots from this index up stay inactive.
	/// </summary>
	private int						m_ParameterItemCount;
	/// <summary>
	/// Rows whose experience count has been started; rows are started one at a time, in slot order.
	/// </summary>
	private int						m_ParameterWaitCount;
	/// <summary>
	/// Set once a fade-out begins, either after the last row or from cancel; it blocks further
	/// input, and when the fade finishes it clears m_IsActive.
	/// </summary>
	private bool					m_Fade;
	/// <summary>
	/// Set by Skip so that a second confirm does nothing.
	/// </summary>
	private bool					m_Skip;

	/// <summary>
	/// Start (00, offset right in Start) and rest (01) positions for the type and menu title
	/// slide-in.
	/// </summary>
	private Vector3					m_PosTitle00;
	private Vector3					m_PosTitle01;
	private Vector3					m_PosMenu00;
	private Vector3					m_PosMenu01;

	private bool					m_IsActive;
	private float					m_Frame;
	private Mode					m_Mode;

	private const int Frame = 30;       // 1秒のフレーム数

	private enum Mode
	{
		TitleIn,
		IconIn,
		ParamIn,
		Normal,
		End,
	}

	/// <summary>
	/// Sets the icon and both title texts; the enum values index the icon table and offset the text
	/// IDs. It resets the row count, so it must run before the rows are built, or a later call
	/// would start refilling from slot 0.
	/// </summary>
	public	void SetTraining( StoryTrainingData.Type Type, StoryTrainingData.Menu Menu )
	{
		m_Type = Type;
		m_Menu = Menu;

		Ngui.changeTexture( m_ObjectIcon, StoryTrainingData.m_IconFileName[ (int)m_Menu ] );
		Ngui_Lib.setText( m_ObjectTypeTitle, StoryTextResource .GetText( StoryText .MenuStrength + (int)m_Type ));
		Ngui_Lib.setText( m_ObjectMenuTitle, StoryTextResource .GetText( StoryText .Menu00 + (int)m_Menu ));

		m_ParameterItemCount = 0;
	}

	/// <summary>
	/// Adds the menu's i-th parameter as the next free row. It does nothing when all slots are
	/// full, when the menu has no parameter at i, or for corner-up speed when the saved growth info
	/// has no corner post action. Rows are packed: if index 1 is skipped, index 2 fills slot 1.
	/// </summary>
	public	void SetTrainingParameter( int i )
	{
		if ( MaxItem <= m_ParameterItemCount )
			return;

		// パラメータの種類
		var InfoType = StoryTrainingData.GetRankupInfoType( m_Menu, i );

		// パラメータの位置
		var ParamIndex = StoryTrainingData.GetMenuParamIndex( m_Menu, i );

		if ( ParamIndex == StoryTrainingData.Param.None )
			return;

		var isDisableCornerUpSpeed = ParamIndex == StoryTrainingData.Param.CornerUpSpeed && SaveData.story_data .m_pc .storyWrestlerGrowthInfo .cornerPostActType == CornerPostActTypeEnum.None;
		if ( isDisableCornerUpSpeed )
			return;

		// The slot index sets the row's stagger: slot 2 starts its slide 0.5 behind slot 0, which
		// is 15 calls at 1/30 per call.
		m_ExecItem[ m_ParameterItemCount ].SetItemIndex( m_ParameterItemCount );
		m_ExecItem[ m_ParameterItemCount ].SetMessageSystem( m_MessageSystem );
		m_ExecItem[ m_ParameterItemCount ].SetItem( m_Menu, InfoType, ParamIndex );
		m_ParameterItemCount++;
	}

	/// <summary>
	/// Puts the titles and icon at their final position, scale and alpha at once, builds the rows
	/// if that has not happened, and snaps every row to Wait, so the next Update starts the first
	/// row's count.
	/// </summary>
	private void Skip()
	{
		m_ObjectTypeBase.transform.localPosition = m_PosTitle01;
		m_ObjectMenuBase.transform.localPosition = m_PosMenu01;

		m_ObjectBase.transform.localScale = Vector3.one;
		m_ObjectIcon.transform.localScale = Vector3.one;
		m_SpriteBase.alpha = 1.0f;
		m_SpriteIcon.alpha = 1.0f;

		m_LabelType.alpha = 1.0f;
		m_LabelMenu.alpha = 1.0f;
		m_SpriteType.alpha = 1.0f;
		m_SpriteMenu.alpha = 1.0f;

		// Skip can only run before Normal. If IconIn already built the rows, the mode is
		// ParamIn and no rows are added, so rows are never added twice.
		for ( int i = 0; m_Mode != Mode.ParamIn && i < MaxItem; ++i )
		{
			SetTrainingParameter( i );
		}

		for ( int i = 0; i < m_ParameterItemCount; ++i )
		{
			m_ExecItem[ i ].SetWaitMode();
		}

		m_Mode = Mode.ParamIn;
		m_Skip = true;
	}

	/// <summary>
	/// True when every filled row has finished sliding in; with no rows filled it is true at once.
	/// </summary>
	private bool IsParameterIn()
	{
		for ( int i = 0; i < m_ParameterItemCount; ++i )
		{
			if ( m_ExecItem[i].IsWaitMode() == false )
				return false;
		}

		return true;
	}

	/// <summary>
	/// Shows the frame chosen on the previous call, then advances. m_IconAnim gives how many calls
	/// each index is held for this menu, and index 3 becomes the suffix "_03". After index 23, play
	/// jumps back to the menu's loop start, and a hold count of zero or less is passed over within
	/// the same call.
	/// </summary>
	private void SetTrainingIconAnimetion()
	{
		string FileName = StoryTrainingData.m_IconFileName[ (int)m_Menu ];
		string FileIndex = string.Format( "_{0:00}", m_AnimetionIndex );
		Ngui.changeTexture( m_ObjectIcon, FileName + FileIndex );

		m_AnimetionFrame++;
		while ( StoryTrainingData.m_IconAnim[ (int)m_Menu, m_AnimetionIndex ] <= m_AnimetionFrame )
		{
			m_AnimetionFrame = 0;
			m_AnimetionIndex++;
			if ( 24 <= m_AnimetionIndex )
			{
				m_AnimetionIndex = StoryTrainingData.m_IconAnimLoop[ (int)m_Menu ];
			}
		}
	}

	/// <summary>
	/// Looks up the child parts by path, builds the rows, creates the shared message system on the
	/// UI camera, and starts a fade-in from black lasting Frame / 3 = 10 calls.
	/// </summary>
	private void Awake()
	{
		// Ngui_Lib をロード
		Ngui = Menu_ResourceManager.Get_Ngui();

		m_ObjectBase        = transform.Find( "Icon/Base"   ).gameObject;
		m_ObjectIcon        = transform.Find( "Icon/Icon"   ).gameObject;

		m_ObjectTypeBase    = transform.Find( "Type"        ).gameObject;
		m_ObjectTypeTitle   = transform.Find( "Type/Title"  ).gameObject;
		m_ObjectTypeLine    = transform.Find( "Type/Line"   ).gameObject;

		m_ObjectMenuBase    = transform.Find( "Menu"        ).gameObject;
		m_ObjectMenuTitle   = transform.Find( "Menu/Title"  ).gameObject;
		m_ObjectMenuLine    = transform.Find( "Menu/Line"   ).gameObject;

		m_LabelType = m_ObjectTypeTitle.GetComponent<UILabel>();
		m_LabelMenu = m_ObjectMenuTitle.GetComponent<UILabel>();

		m_SpriteBase = m_ObjectBase     .GetComponent<UISprite>();
		m_SpriteIcon = m_ObjectIcon     .GetComponent<UISprite>();
		m_SpriteType = m_ObjectTypeLine .GetComponent<UISprite>();
		m_SpriteMenu = m_ObjectMenuLine .GetComponent<UISprite>();

		// メニュー項目
		m_ObjectExecItem = new GameObject[ MaxItem ];
		m_ExecItem = new StoryTrainingExecItem[ MaxItem ];

		for ( int i = 0; i < MaxItem; ++i )
		{
			m_ObjectExecItem[i] = (GameObject)Instantiate( Resources.Load( "Interface/Story/Prefabs/TrainingExecItem",  typeof( GameObject )));
			m_ObjectExecItem[ i ].transform.parent = transform.Find( "Item" ).transform;
			// Rows stack downward 70 units apart; Initialize runs after the parent and position
			// are set because it records this position as the row's rest point.
			m_ObjectExecItem[ i ].transform.localPosition = new Vector3( 0.0f, i * -70.0f, 0.0f );
			m_ObjectExecItem[ i ].transform.localScale = Vector3.one;
			m_ExecItem[ i ] = m_ObjectExecItem[ i ].GetComponent<StoryTrainingExecItem>();
			m_ExecItem[ i ].Initialize();
		}

		m_MessageSystem = new ScpMsg( GameObject.Find("UI_Camera").transform, m_Font );
		m_MessageSystem.SetDepthNgui( 20 );

		m_AnimetionIndex   = 0;
		m_AnimetionFrame   = 0;

		m_ParameterItemCount = 0;
		m_ParameterWaitCount = 0;

		m_Fade = false;
		m_Skip = false;

		m_IsActive = true;

		m_Frame = 0.0f;
		m_Mode = Mode.TitleIn;

		Fade.GetInst().FadeIn( Frame / 3, wait : 0 );
		Fade.GetInst().SetFadeColor( new Color( 0.0f, 0.0f, 0.0f, 1.0f ));
		Fade.GetInst().SetDestColor( new Color( 0.0f, 0.0f, 0.0f, 0.0f ));
	}


	/// <summary>
	/// Releases the message system created in Awake.
	/// </summary>
	void OnDestroy()
	{
		m_MessageSystem.Delete();
	}


	/// <summary>
	/// Hides the icon and moves the titles to their start points, 400 units right for the type and
	/// 800 units right for the menu, keeping the scene positions as the rest points.
	/// </summary>
	private void Start()
	{
		m_SpriteBase.alpha = 0.0f;
		m_SpriteIcon.alpha = 0.0f;

		m_PosTitle00 = m_ObjectTypeBase.transform.localPosition + new Vector3( 400.0f, 0.0f, 0.0f );
		m_PosTitle01 = m_ObjectTypeBase.transform.localPosition;
		m_ObjectTypeBase.transform.localPosition = m_PosTitle00;

		m_PosMenu00 = m_ObjectMenuBase.transform.localPosition + new Vector3( 800.0f, 0.0f, 0.0f );
		m_PosMenu01 = m_ObjectMenuBase.transform.localPosition;
		m_ObjectMenuBase.transform.localPosition = m_PosMenu00;
	}

	private void Update()
	{
		SetTrainingIconAnimetion();

		// 演出表示
		if ( m_Mode == Mode.TitleIn )
		{
			// m_Frame gains 1/30 per call, so x reaches 90 degrees after 30 calls. y trails by
			// 0.25, or 7.5 calls, so the menu block and both line sprites lag the type title. The
			// mode ends once m_Frame passes 1.25, after about 38 calls.
			m_Frame += 1.0f / Frame;
			float x = m_Frame * 90.0f;
			float y = ( m_Frame - 0.25f ) * 90.0f;

			if ( 90.0f < x ) x = 90.0f;
			if ( 90.0f < y ) y = 90.0f;

			float a = System.Convert.ToSingle( System.Math.Sin( x * Mathf.Deg2Rad ));
			float b = System.Convert.ToSingle( System.Math.Sin( y * Mathf.Deg2Rad ));

			Vector3 PosTitle = ( m_PosTitle01 - m_PosTitle00 ) * a;
			Vector3 PosMenu = ( m_PosMenu01 - m_PosMenu00 ) * b;

			m_ObjectTypeBase.transform.localPosition = PosTitle + m_PosTitle00;
			m_ObjectMenuBase.transform.localPosition = PosMenu + m_PosMenu00;

			m_LabelType.alpha = a;
			m_LabelMenu.alpha = a;

			m_SpriteType.alpha = b;
			m_SpriteMenu.alpha = b;

			if ( 1.25f < m_Frame )
			{
				m_ObjectTypeBase.transform.localPosition = m_PosTitle01;
				m_ObjectMenuBase.transform.localPosition = m_PosMenu01;

				m_Frame = 0.0f;
				m_Mode = Mode.IconIn;
			}
		}
		if (m_Mode == Mode.IconIn)
		{
			m_Frame += 1.0f / Frame;
			float x = m_Frame * 90.0f;
			// Scale eases from 2 down to 1 while alpha rises from 0 to 1 over 30 calls.
			float a = System.Convert.ToSingle(System.Math.Sin(x * Mathf.Deg2Rad));
			float s = 2.0f - a;

			m_ObjectBase.transform.localScale = new Vector3( s, s, s );
			m_ObjectIcon.transform.localScale = new Vector3( s, s, s );

			m_SpriteBase.alpha = a;
			m_SpriteIcon.alpha = a;

			if (1.0f < m_Frame )
			{
				m_ObjectBase.transform.localScale = Vector3.one;
				m_ObjectIcon.transform.localScale = Vector3.one;

				m_SpriteBase.alpha = 1.0f;
				m_SpriteIcon.alpha = 1.0f;

				// 情報
				for ( var i = 0; i < MaxItem; ++i )
				{
					SetTrainingParameter( i );
				}

				m_Mode = Mode.ParamIn;
			}
		}

		// パラメータ表示
		if ( m_Mode == Mode.ParamIn && IsParameterIn() )
		{
			// Only the first row is started here; Normal starts the rest as each message finishes.
			m_ExecItem[ m_ParameterWaitCount ].SetExpMode();
			m_ParameterWaitCount++;

			m_Mode = Mode.Normal;
		}

		if ( m_Mode == Mode.Normal )
		{
			bool iDecision = false;
			bool iMessage;

			// iDecision is set by UpdateResult and triggers the select sound; while UpdateResult
			// returns true, the next row waits.
			iMessage = m_MessageSystem.UpdateResult( ref iDecision );

			if ( iDecision ){ Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f ); }

			if ( iMessage == false )
			{
				// Start the next row and return, so input is not read on this call.
				if ( m_ParameterWaitCount < m_ParameterItemCount )
				{
					m_ExecItem[ m_ParameterWaitCount ].SetExpMode();
					m_ParameterWaitCount++;
					return;
				}

				// After the last row has started, the screen fades out once; m_Fade stops this
				// from repeating.
				if ( m_Fade == false && m_ParameterWaitCount == m_ParameterItemCount )
				{
					Fade.GetInst().FadeOut( Frame / 3, -1 );
					Fade.GetInst().SetFadeColor( new Color( 0.0f, 0.0f, 0.0f, 0.0f ));
					Fade.GetInst().SetDestColor( new Color( 0.0f, 0.0f, 0.0f, 1.0f ));
					m_Fade = true;
				}
			}
		}

		// スキップ
		if ( m_Fade == false && Fade.GetInst().IsFadeFinish() )
		{
			// Reached only while no fade-out has begun and the current fade has finished, so
			// presses during the 10-call fade-in are ignored. Keys are checked before the mouse,
			// and one press is handled per call.
			if ( InputKey() ){ return; }
			if ( InputMouse() ){ return; }
		}

		// IsActive turns false only after a fade-out has finished.
		if ( m_Fade && Fade.GetInst().IsFadeFinish() )
		{
			m_IsActive = false;
		}
		
	}


	/// <summary>
	/// Returns true when a pad confirm or cancel press was handled.
	/// </summary>
	private bool InputKey()
	{
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ))
		{
			InputConfirm();
			return true;
		}

		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ))
		{
			InputCancel();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Left click acts as confirm and right click as cancel.
	/// </summary>
	private bool InputMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
			InputConfirm();
			return true;
		}

		if (Input.GetMouseButtonDown(1))
		{
			InputCancel();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Confirm only skips the intro, once, before Normal; after that it has no effect here.
	/// </summary>
	void InputConfirm()
	{
		if ( m_Skip == false && (int)m_Mode < (int)Mode.Normal )
		{
			Skip();
		}
	}

	/// <summary>
	/// Cancel fades to black from any mode, which ends the screen once the fade finishes, even in
	/// the middle of the rows.
	/// </summary>
	void InputCancel()
	{
		Fade.GetInst().FadeOut( Frame / 3, -1 );
		Fade.GetInst().SetFadeColor( new Color( 0.0f, 0.0f, 0.0f, 0.0f ));
		Fade.GetInst().SetDestColor( new Color( 0.0f, 0.0f, 0.0f, 1.0f ));
		m_Fade = true;
	}


	public bool IsActive()
	{
		return m_IsActive;
	}
}
