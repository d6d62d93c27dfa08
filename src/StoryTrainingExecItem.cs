/*
 * Runs one result row: it slides in from the right, waits, counts up the experience gain while
 * redrawing the rank, the next-experience text and the gauge, then raises a rank-up badge. The
 * owner calls Initialize after placing the row, then SetItemIndex, SetMessageSystem and SetItem to
 * fill and activate it. Awake leaves the row inactive, so Update does nothing until then. The
 * owner polls IsWaitMode and calls SetExpMode, which queues the row's message before the count
 * begins. Mode moves through MoveIn, Wait, AddExp, RankUp and End, and stays at Wait until
 * SetExpMode is called.
 */
using UnityEngine;
using System;
using Rewired;

public class StoryTrainingExecItem : MonoBehaviour
{
	private Ngui_Lib Ngui;

	private GameObject m_ObjectLine;
	private GameObject m_ObjectName;
	private GameObject m_ObjectRank;
	private GameObject m_ObjectRankUp;
	private GameObject m_ObjectGauge;
	private GameObject m_ObjectExp;
	private GameObject m_ObjectPlus;
	private UISprite m_SpriteRankUp;

	private ScpMsg m_MessageSystem;

	private StoryTrainingData.Menu					m_Menu;
	private StoryTrainingData.RankupInfoType		m_InfoType;
	private StoryTrainingData.Param					m_Param;

	private string									m_ParamName;
	/// <summary>
	/// Saved level at SetItem time; levels reached during the count are worked out from thresholds
	/// and are not stored.
	/// </summary>
	private int										m_Level;
	private int										m_MaxLevel;
	/// <summary>
	/// Saved experience at SetItem time.
	/// </summary>
	private int										m_Exp;
	/// <summary>
	/// False for skill rows, which show skill text instead of a rank number.
	/// </summary>
	private bool									m_IsParameter;

	/// <summary>
	/// Row start (00, 800 units right) and rest (01) positions, and rank-up badge start (15 units
	/// lower) and rest positions, all recorded in Initialize.
	/// </summary>
	private Vector3									m_PosBase00;
	private Vector3									m_PosBase01;
	private Vector3									m_PosRankUp00;
	private Vector3									m_PosRankUp01;

	/// <summary>
	/// Gain shown so far, counted up to m_MaxExp.
	/// </summary>
	private float									m_AddExp;
	/// <summary>
	/// Full experience gain for this menu and parameter.
	/// </summary>
	private int										m_MaxExp;
	/// <summary>
	/// Slide and badge progress from 0 to 1; it starts negative to stagger the rows.
	/// </summary>
	private float									m_Frame;

	private Mode m_Mode;

	private enum Mode
	{
		MoveIn,
		Wait,
		AddExp,
		RankUp,
		End,
	}


	// Use this for initialization
	private void Awake()
	{
		// Ngui_Lib をロード
		Ngui = Menu_ResourceManager.Get_Ngui();

		m_ObjectLine   = transform.Find( "Line"         ).gameObject;
		m_ObjectName   = transform.Find( "Name"         ).gameObject;
		m_ObjectRank   = transform.Find( "Rank"         ).gameObject;
		m_ObjectRankUp = transform.Find( "RankUp"       ).gameObject;
		m_ObjectGauge  = transform.Find( "Exp/Gauge"    ).gameObject;
		m_ObjectExp    = transform.Find( "Exp/Exp"      ).gameObject;
		m_ObjectPlus   = transform.Find( "Plus"         ).gameObject;

		m_SpriteRankUp = m_ObjectRankUp.GetComponent<UISprite>();

		m_ObjectRankUp.SetActive( false );

		// Deactivating keeps Update from running until SetItem turns the row on.
		gameObject.SetActive( false );

		m_AddExp = 0.0f;
		m_MaxExp = 0;
		m_Frame = 0.0f;

		m_Mode = Mode.MoveIn;
	}

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		// Eases in over 30 calls once m_Frame passes zero. While SetItemIndex's negative start
		// keeps m_Frame below zero, the sine is negative and the row sits beyond its start,
		// further right. Slot 3 starts at -0.75 and reaches rest after about 53 calls.
		if ( m_Mode == Mode.MoveIn )
		{
			m_Frame += 1.0f / 30.0f;
			float x = m_Frame * 90.0f;
			float a = System.Convert.ToSingle( System.Math.Sin( x * Mathf.Deg2Rad ));
			Vector3 Pos = ( m_PosBase01 - m_PosBase00 ) * a;

			gameObject.transform.localPosition = Pos + m_PosBase00;

			if ( 1.0f < m_Frame )
			{
				gameObject.transform.localPosition = m_PosBase01;
				m_Frame = 0.0f;
				m_Mode = Mode.Wait;
			}
		}

		if ( m_Mode == Mode.AddExp )
		{
			// Adds a thirtieth of the gain per call, so the count takes about 30 calls; a gain of
			// zero finishes at once and goes straight to RankUp.
			m_AddExp += m_MaxExp / 30.0f;

			if ( m_MaxExp <= m_AddExp ){
				m_AddExp = m_MaxExp;
				m_Mode = Mode.RankUp;
			}

			// MEMO 符号を表示
			string PlusText = string.Format("+{0}", (int)m_AddExp);

			Ngui_Lib.setText( m_ObjectPlus, PlusText );

			UpdateExpGauge();
		}

		if ( m_Mode == Mode.RankUp )
		{
			// m_Frame was reset to 0 when Wait began, so the badge rises 15 units and fades in
			// over 20 calls; this also runs when the badge was left hidden.
			Vector3 Pos = ( m_PosRankUp01 - m_PosRankUp00 ) * m_Frame;

			m_ObjectRankUp.transform.localPosition = Pos + m_PosRankUp00;
			m_SpriteRankUp.alpha = m_Frame;

			m_Frame += 1.0f / 20.0f;
			if ( 1.0f < m_Frame )
			{
				m_Frame = 1.0f;
				m_Mode = Mode.End;
			}
		}
	}

	/// <summary>
	/// Must run after the owner sets the row's parent and position: that position becomes the rest
	/// point, and the row is moved 800 units right to start.
	/// </summary>
	public void Initialize()
	{
		// MEMO ローカルの位置保存
		m_PosBase00 = gameObject.transform.localPosition + new Vector3( 800.0f, 0.0f, 0.0f );
		m_PosBase01 = gameObject.transform.localPosition;
		gameObject.transform.localPosition = m_PosBase00;

		m_PosRankUp00 = m_ObjectRankUp.transform.localPosition + new Vector3( 0.0f, -15.0f, 0.0f );
		m_PosRankUp01 = m_ObjectRankUp.transform.localPosition;
	}

	/// <summary>
	/// Slot 0 starts at 0, slot 1 at -0.25, and so on, so each row begins sliding 7.5 calls after
	/// the one above it.
	/// </summary>
	public void SetItemIndex( int Index )
	{
		m_Frame = Index * -0.25f;
	}

	public void SetMessageSystem( ScpMsg MessageSystem )
	{
		m_MessageSystem = MessageSystem;
	}

	/// <summary>
	/// Activates the row and loads its data: the line texture by info type (other types keep the
	/// current texture), the name text offset from the skill-critical ID by the parameter, the
	/// saved level and experience, and the gain for this menu. The badge is shown when saved
	/// experience plus the full gain reaches the next threshold, for example 90 saved plus 20
	/// against a threshold of 100.
	/// </summary>
	public void SetItem( StoryTrainingData.Menu Menu, StoryTrainingData.RankupInfoType Type, StoryTrainingData.Param Param )
	{
		gameObject.SetActive( true );

		m_Menu = Menu;
		m_InfoType = Type;
		m_Param = Param;

		if ( Type == StoryTrainingData.RankupInfoType.Skill ){
			Ngui.changeTexture( m_ObjectLine, StoryTextResource.GetFileName( "skill_line" ) );
		}
		if ( Type == StoryTrainingData.RankupInfoType.Etc ){
			Ngui.changeTexture( m_ObjectLine, StoryTextResource.GetFileName( "exec_attack_line" ) );
		}
		if ( Type == StoryTrainingData.RankupInfoType.Defence ){
			Ngui.changeTexture( m_ObjectLine, StoryTextResource.GetFileName( "exec_defense_line" ) );
		}

		m_ParamName  = StoryTextResource.GetText( StoryText.SkillCritical + (int)m_Param );

		m_Level  = StoryTrainingData.GetLevelFromIndex( m_Param );
		m_MaxLevel = StoryTrainingData.m_ParamMaxLevel[ (int)m_Param ];

		m_Exp    = SaveData.story_work .m_data .m_exp[ (int)m_Param ];

		m_IsParameter = m_InfoType == StoryTrainingData.RankupInfoType.Skill ? false : true;

		Ngui_Lib.setText( m_ObjectName, m_ParamName );
		Ngui_Lib.setText( m_ObjectRank, string.Empty );

		UpdateExpGauge();

		m_AddExp = 0.0f;
		m_MaxExp = StoryTrainingData.m_Param[ (int)m_Menu, (int)m_Param ];

		Ngui_Lib.setText( m_ObjectPlus, string.Empty );

		int NextExp = StoryTrainingData.m_ParamExp[ (int)m_Param, m_Level + 1 ];
		if ( NextExp <= m_Exp + m_MaxExp )
		{
			m_ObjectRankUp.SetActive( true );
			m_SpriteRankUp.alpha = 0.0f;
		}
	}

	/// <summary>
	/// Finds the level reached by saved experience plus the gain counted so far, by walking
	/// m_ParamExp thresholds up from the saved level, then draws the rank, the text and the gauge
	/// for that level.
	/// </summary>
	void UpdateExpGauge()
	{
		// MEMO ランクアップを取得
		int Level = m_Level;
		int Exp = SaveData.story_work .m_data .m_exp[(int)m_Param ] + (int)m_AddExp;

		var CurrentExp = StoryTrainingData.m_ParamExp[ (int)m_Param, Level ];
		var NextExp = StoryTrainingData.m_ParamExp[ (int)m_Param, Level + 1 ];

		// Each step moves both bounds up one level, so NextExp ends above Exp.
		while (NextExp <= Exp ){
			Level++;
			CurrentExp = StoryTrainingData.m_ParamExp[(int)m_Param, Level];
			NextExp = StoryTrainingData.m_ParamExp[(int)m_Param, Level + 1];
		}

		// MEMO ランクの文字列
		if ( m_IsParameter ) {
			string RankText = string.Format( "{0}", Level + 1 );
			Ngui_Lib.setText( m_ObjectRank, RankText );
		}

		if ( m_IsParameter == false )
		{
			string RankText = StoryTrainingData.GetRankupSkillText( (int)m_Param, Level );
			Ngui_Lib.setText( m_ObjectRank, RankText );
		}

		// These two parameters show total experience against fixed caps set here instead of the
		// level table.
		if (( m_Param == StoryTrainingData.Param.FinishingTilted ) || ( m_Param == StoryTrainingData.Param.SpecialSkill ))
		{
			CurrentExp = 0;
			if ( m_Param == StoryTrainingData.Param.FinishingTilted ) { NextExp = 1650; }
			if ( m_Param == StoryTrainingData.Param.SpecialSkill ) { NextExp = 850; }

			string ExpText = string.Format("Exp {0}",Exp);
			Ngui_Lib.setText( m_ObjectExp, ExpText );

		}else		{
			// Experience remaining to the next level, floored at 0.
			int rem = NextExp - Exp; if ( rem < 0 ) rem = 0;
			string NextText = string.Format( "Next {0}", rem );
			Ngui_Lib.setText( m_ObjectExp, NextText );
		}

		// MEMO ゲージの更新
		Ngui.changeTexture( m_ObjectGauge, "indicator_01" );

		// Fill is the share of the current level's span; for example, thresholds 100 and 200 with
		// Exp 150 give 0.5, clamped to the range 0 to 1.
		float rate = ( (float)( Exp - CurrentExp ) / (float)( NextExp - CurrentExp ) );
		if ( rate < 0.0f ) { rate = 0.0f; }
		if ( 1.0f < rate ) { rate = 1.0f; }

		m_ObjectGauge.transform.localScale = new Vector3( rate, 1f, 1f );

		// At max level the MAX text and full gauge replace whatever was drawn above.
		if(Level == m_MaxLevel )
		{
			Ngui_Lib.setText( m_ObjectExp, "MAX" );
			Ngui.changeTexture( m_ObjectGauge, "indicator_max" );
			m_ObjectGauge.transform.localScale = new Vector3( 1f, 1f, 1f );
		}
	}

	/// <summary>
	/// Used by the owner's skip: it jumps to rest and resets m_Frame so that a later RankUp starts
	/// from 0.
	/// </summary>
	public void SetWaitMode()
	{
		gameObject.transform.localPosition = m_PosBase01;
		m_Frame = 0.0f;
		m_Mode = Mode.Wait;
	}

	public bool IsWaitMode()
	{
		return ( m_Mode == Mode.Wait ) ? true : false;
	}

	/// <summary>
	/// The message is queued first, so the owner's loop holds the next row until UpdateResult
	/// returns false.
	/// </summary>
	public void SetExpMode()
	{
		SetMessage();
		m_Mode = Mode.AddExp;
	}

	/// <summary>
	/// Builds one message from the full gain, checking for max level, then a rank-up, then a plain
	/// gain, in that order; each case ends with a single SetMsg call.
	/// </summary>
	void SetMessage()
	{
		int Level = m_Level;

		var NextExp = StoryTrainingData.m_ParamExp[ (int)m_Param, Level + 1 ];

		// Same threshold walk as UpdateExpGauge, but with the whole gain, giving the final level.
		while ( NextExp <= m_Exp + m_MaxExp )
		{
			Level++;
			NextExp = StoryTrainingData.m_ParamExp[ (int)m_Param, Level + 1 ];
		}

		// Checks the saved level, so a row already at max shows only the max message.
		if ( m_Level == m_MaxLevel )
		{
			// MEMO レベルマックス
			string MessageMax = StoryTextResource.GetText( StoryText.FormatExpMax );
			string MessageFinish = string.Format( MessageMax, m_ParamName );

			m_MessageSystem.SetMsg( null, MessageFinish );
			return;
		}

		if ( m_Level < Level )
		{
			if ( m_IsParameter )
			{
				string MessageBase    = StoryTextResource.GetText( StoryText.FormatExpup );
				string MessageRankupP = StoryTextResource.GetText( StoryText.FormatRankupP );

				// Ranks are levels plus one, so going from level 2 to level 4 reads as rank 3 to
				// rank 5.
				int CurrentRank = m_Level + 1;
				int NextRank = Level + 1;

				string MessageP = string.Format( MessageBase, m_ParamName, m_MaxExp );
				string MessageR = string.Format( MessageRankupP, m_ParamName, CurrentRank, NextRank );

				m_MessageSystem.SetMsg( null, MessageP + MessageR );
				return;
			}

			if ( m_IsParameter == false )
			{
				string MessageBase    = StoryTextResource.GetText( StoryText.FormatExpup );
				string MessageRankupS = StoryTextResource.GetText( StoryText.FormatRankupS );

				// The skill named is the one at the first level gained, even when the gain crosses
				// more than one level.
				string SkillName = StoryTrainingData.GetRankupSkillText( (int)m_Param, m_Level + 1);

				string MessageP = string.Format( MessageBase, m_ParamName, m_MaxExp );
				string MessageSkill = string.Format( MessageRankupS, m_ParamName, SkillName );
				string MessageEx = string.Empty;

				// Corner-up speed rising from level 0 also appends an unlock line.
				if ( m_Param == StoryTrainingData.Param.CornerUpSpeed && m_Level == 0 )
				{
					string MessageFormatEx = StoryTextResource.GetText( StoryText.FormatUnlock );
					string MessageExSkill = StoryTextResource.GetText( StoryText.Skill12 );

					MessageEx = string.Format( MessageFormatEx, MessageExSkill );

				}
				m_MessageSystem.SetMsg( null, MessageP + MessageSkill + MessageEx );
				return;
			}
		}

		// The level did not change, so only the gain is reported.
		string MessageText = StoryTextResource.GetText( StoryText.FormatExpup );
		string Message = string.Format( MessageText, m_ParamName, m_MaxExp );

		m_MessageSystem.SetMsg( null, Message );
	}
}
