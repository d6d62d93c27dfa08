/*
 * Drives the story script's on-screen text: a message window that reveals text one character at a
 * time, a choice menu, and a full-screen colour fade. ScpMsg.SetMsg loads a line and resets the
 * reveal state. Update is then called each frame: it advances an index into the string, and
 * CheckCmd strips any bracketed command it meets and hands the command back to the caller. After
 * the text is complete, Update waits for input and then returns false. ScpSelect builds choices
 * from parameter triples and returns the chosen jump value, while ScpFade eases alpha over a
 * duration counted in seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using gint = System.Int32;

/// <summary>
/// メッセージ関係
/// </summary>
public class ScpMsg
{
	/// <summary>
	/// Default delay per character in seconds, used by GetInterval when no speed is set; 1/30 s
	/// gives about 30 characters per second.
	/// </summary>
	const float STR_INTERVAL = 1.0f/30.0f;			// 文字間隔
	/// <summary>
	/// The English default is twice as fast, at 1/60 s per character.
	/// </summary>
	const float STR_INTERVAL_EN = 1.0f/60.0f;		// 文字間隔(英語)
	GameObject m_window = null;						// ウィンドウ
	GameObject m_name_window = null;				// 名前ウィンドウ
	GameObject m_name_pic = null;					// 名前画像
	GameObject m_name_pic2 = null;					// 名前画像2
	StoryScpText m_name = null;						// 名前
	StoryScpText m_text = null;						// メッセージ
	GameObject m_icon = null;						// アイコン
	/// <summary>
	/// Frame number of the waiting icon, cycled through 1..15 while waiting for input; it is set to
	/// texture 0 once input arrives.
	/// </summary>
	gint m_icon_cnt = 0;							// アイコンカウンタ
	string m_str = null;							// メッセージ
	gint m_str_len = 0;								// メッセージ長
	/// <summary>
	/// Number of characters shown, since the text is m_str.Substring(0, m_str_idx); commands are
	/// removed from m_str as they are reached, so index and length refer to the stripped string.
	/// </summary>
	gint m_str_idx = 0;								// メッセージ中のインデックス
	float m_wait = 0;								// 出力待ち
	/// <summary>
	/// Seconds gathered for the icon animation; reset to 0 when the text completes and after every
	/// 0.1 s step.
	/// </summary>
	float m_text_cnt = 0;							// テキスト出力完了カウンタ
	/// <summary>
	/// -1 selects the language default in GetInterval and also enables tap-to-reveal in Update; any
	/// other value is used directly as seconds per character.
	/// </summary>
	float m_msg_spd = -1;							// 文字送りスピード
	ScpShake[] m_shake = null;						// シェイク
	NGUIText.Alignment m_old_text_align;			// テキスト位置保存用
	UIWidget.Pivot m_old_text_pivot;				// テキスト位置保存用
	Vector3 m_old_text_pos;							// テキスト位置保存用
	/// <summary>
	/// -1 while waiting for input after the text is complete; 0 once input is received, after which
	/// Update returns false until SetMsg resets it.
	/// </summary>
	float m_touch_wait = -1;						// タッチ後の先送りウエイト
	string m_next_en_name = null;					// 次のメッセージ（英語）
	/// <summary>
	/// Queue read front-first by GetNextEnStr; SetNextEn replaces the list reference instead of
	/// copying it.
	/// </summary>
	List<string>  m_next_en_str = new List<string>();		// 次のメッセージ（英語）
	StoryWork.ScpMsgLog m_msg_log = null;			// ログ用
	bool m_msg_se = true;							// 文字送りSE
	/// <summary>
	/// When non-null, replaces the name passed to SetMsg.
	/// </summary>
	string m_msg_name = null;						// 名前
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ScpMsg( Transform parent, Font font )
	{
		// Every other part is parented to m_window, so hiding the window hides them too; the
		// window starts inactive until SetMsg. Depths are window 14, name plates 15, and name,
		// text and icon 16.
		m_window = SUT.CreateObj( "Interface/Story/image/p_scp_window_ngui", (string)null );
		Transform trans = m_window.transform;
		trans.parent = parent;
		trans.localPosition = new Vector3( 0, -242, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( m_window, 14, false );
		m_window.SetActive(false);
		
		m_name_window = SUT.CreateObj( "Interface/Story/image/p_scp_name_window_ngui", (string)null );
		trans = m_name_window.transform;
		trans.parent = m_window.transform;
		trans.localPosition = new Vector3( -350, 102, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( m_name_window, 15, false );
		
		m_name_pic = SUT.CreateObj( "Interface/Story/image/p_scp_name_pic_ngui", (string)null );
		trans = m_name_pic.transform;
		trans.parent = m_window.transform;
		trans.localPosition = new Vector3( -350, 102, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( m_name_pic, 15, false );
		m_name_pic.SetActive(false);
		
		m_name_pic2 = SUT.CreateObj( "Interface/Story/image/p_scp_name_pic_ngui", (string)null );
		trans = m_name_pic2.transform;
		trans.parent = m_window.transform;
		trans.localPosition = new Vector3( 25, 102, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( m_name_pic2, 14, false );
		m_name_pic2.SetActive(false);
		
		m_name = StoryScpText.Create( null, new StoryScpText.Style( Color.white, 30, 3, 16.0f ), font );
		m_name.SetParent( m_window.transform );
		m_name.transform.localPosition = new Vector3( -410, 116 ,0 );
		m_name.SetScl( Vector3.one );
		m_name.SetAlign( NGUIText.Alignment.Center );
		m_name.SetShadow( Color.black, new Vector2( 2.5f, 1.5f ) );
		SUT.SetDepthNgui( m_name.gameObject, 16, false );
		
		m_text = StoryScpText.Create( null, new StoryScpText.Style( Color.white, 30, 3, 16.0f ), font );
		m_text.SetParent( m_window.transform );
		m_text.transform.localPosition = new Vector3( 128, 62 ,0 );
		m_text.SetScl( Vector3.one );
		SUT.SetDepthNgui( m_text.gameObject, 16, false );
		
		m_icon = SUT.CreateObj( "Interface/Story/image/p_scp_msg_icon_ngui", (string)null );
		trans = m_icon.transform;
		trans.parent = m_window.transform;
		trans.localPosition = new Vector3( 530, -75, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( m_icon, 16, false );
		m_icon_cnt = 1;
		SetIconTexture( m_icon_cnt );
		SUT.SetVisible( m_icon, false );
		
		// Captured after construction so SetCenter(false) can restore the original text layout.
		m_old_text_align = m_text.GetAlign();
		m_old_text_pivot = m_text.GetPivot();
		m_old_text_pos = m_text.GetLocalPos();
	}
	
	/// <summary>
	/// NGUI深度の変更
	/// </summary>
	public void SetDepthNgui( int depth )
	{
		// Keeps the panels at depth and the text and icon one above; this flattens the
		// constructor's separate 14/15 layering of the window and name plates.
		SUT.SetDepthNgui( m_window, depth, false );
		SUT.SetDepthNgui( m_name_window, depth, false );
		SUT.SetDepthNgui( m_name_pic, depth, false );
		SUT.SetDepthNgui( m_name_pic2, depth, false );
		SUT.SetDepthNgui( m_name.gameObject, depth + 1, false );
		SUT.SetDepthNgui( m_text.gameObject, depth + 1, false );
		SUT.SetDepthNgui( m_icon, depth + 1, false );
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	public void Delete()
	{
		// Each object is null-checked and cleared, so a second call does nothing.
		if( m_window != null ){
			UnityEngine.Object.Destroy( m_window );
			m_window = null;
		}
		if( m_name_window != null ){
			UnityEngine.Object.Destroy( m_name_window );
			m_name_window = null;
		}
		if( m_name_pic != null ){
			UnityEngine.Object.Destroy( m_name_pic );
			m_name_pic = null;
		}
		if( m_name_pic2 != null ){
			UnityEngine.Object.Destroy( m_name_pic2 );
			m_name_pic2 = null;
		}
		if( m_name != null ){
			m_name.Delete();
			m_name = null;
		}
		if( m_text != null ){
			m_text.Delete();
			m_text = null;
		}
		if( m_icon != null ){
			UnityEngine.Object.Destroy( m_icon );
			m_icon = null;
		}
	}
	
	/// <summary>
	/// クリア
	/// </summary>
	public void Clear()
	{
		// Hides and empties the window but does not reset m_str, the index or the waiting state.
		m_window.SetActive(false);
		m_name.SetText( null );
		m_text.SetText( null );
	}
	
	/// <summary>
	/// アクティブ
	/// </summary>
	public void SetActive( bool sw )
	{
		m_window.SetActive(sw);
	}
	
	/// <summary>
	/// アクティブ取得
	/// </summary>
	public bool GetActive()
	{
		return m_window.activeSelf;
	}
	
	/// <summary>
	/// 次のメッセージ(英語)
	/// </summary>
	public void SetNextEn( string name, List<string> str )
	{
		m_next_en_name = name;
		m_next_en_str = str;
	}
	
	/// <summary>
	/// 名前(英語)取得
	/// </summary>
	public string GetNextEnName()
	{
		return m_next_en_name;
	}
	
	/// <summary>
	/// 文字(英語)取得
	/// </summary>
	public string GetNextEnStr()
	{
		// Each call removes and returns the front line, so call it once per line; returns null
		// once the queue is empty.
		if( m_next_en_str.Count > 0 ){
			string buf = m_next_en_str[ 0 ];
			m_next_en_str.RemoveAt( 0 );
			return buf;
		}
		return null;
	}
	
	/// <summary>
	/// メッセージ送りSEの有無
	/// </summary>
	public void SetMsgSe( bool sw )
	{
		m_msg_se = sw;
	}
	
	/// <summary>
	/// 名前の設定
	/// </summary>
	public void SetMsgName( string name )
	{
		m_msg_name = name;
	}
	
	/// <summary>
	/// アイコンテクスチャ設定
	/// </summary>
	void SetIconTexture( gint id )
	{
		// The id is formatted as two digits, so 1 gives "scp_msg_icon01" and 0 gives
		// "scp_msg_icon00".
		SUT.SetTexture( m_icon, "Interface/Story/image/scp_msg_icon" + string.Format( "{0:D2}", id ), false );
	}
	
	/// <summary>
	/// ユーザ名チェック
	/// </summary>
	string CheckUserName( string str )
	{
		// Replaces the three placeholder tokens with the player's wrestler names from save data;
		// CheckUserName is applied in SetMsg and GetCmdExcept.
		WrestlerParam param = SaveData.story_data.m_pc.wrestlerParam;
		str = str.Replace( "#p_s_name", param.name1 );
		str = str.Replace( "#p_l_name", param.name2 );
		str = str.Replace( "#p_f_name", DataBase.GetWrestlerFullName( param ) );
		return str;
	}
	
	/// <summary>
	/// メッセージのセット
	/// </summary>
	public void SetMsg( string name, string str )
	{
		// Resets all reveal and wait state before showing the window, so a new line always starts
		// empty with the icon hidden.
		if (m_msg_name != null) {
			name = m_msg_name;
		}
		str = CheckUserName( str );
		m_str = str;
		m_str_len = m_str.Length;
		m_str_idx = 0;
		m_wait = 0;
		m_icon_cnt = 1;
		SetIconTexture( m_icon_cnt );
		SUT.SetVisible( m_icon, false );
		m_touch_wait = -1;
		m_msg_spd = -1;
		m_text.SetText( null );
		m_window.SetActive(true);
		m_name.SetText(null);
		// All name plates are hidden first so the previous speaker's plate does not remain.
		// GetNamePlate then fills two slots: type 0 means a texture path and type 1 means text in
		// the name window. The second slot is shown only for type 0.
		m_name_window.SetActive(false);
		m_name_pic.SetActive(false);
		m_name_pic2.SetActive(false);
		gint type = 0;
		string name_text = null;
		gint type2 = 0;
		string name_text2 = null;
		StoryScpWork.GetNamePlate( name, ref type, ref name_text, ref type2, ref name_text2 );
		if( type == 0 ) {
			SUT.SetTexture( m_name_pic, name_text, false );
			m_name_pic.SetActive(true);
		} else if( type == 1 ) {
			m_name.SetText(name_text);
			m_name_window.SetActive(true);
		}
		if( type2 == 0 ) {
			SUT.SetTexture( m_name_pic2, name_text2, false );
			m_name_pic2.SetActive(true);
		}
	}
	
	/// <summary>
	/// ログデータのセット
	/// </summary>
	public void SetMsgLog( StoryWork.ScpMsgLog msg_log )
	{
		m_msg_log = msg_log;
	}
	
	/// <summary>
	/// ログデータの取得
	/// </summary>
	public StoryWork.ScpMsgLog GetMsgLog()
	{
		return m_msg_log;
	}
	
	/// <summary>
	/// プレ／ポスト用コマンドの除外
	/// </summary>
	public string GetCmdExcept( string str, ref List<gint> voice )
	{
		// Walks the whole string, strips every command and collects the int parameters of VOICE
		// commands into voice, returning plain text. When a command is removed the index is not
		// advanced, so adjacent commands are all stripped. Example with a known command X:
		// "ab[X]c" becomes "abc" at index 2, then the index goes 2→3 and 3 >= 3 ends the loop. An
		// empty string ends after one pass.
		str = CheckUserName( str );
		gint len = str.Length;
		gint str_idx = 0;
		while( true ) {
			// A new list is made each pass so one command's parameters do not carry into the next.
			List<ScpCmdParam> wk_param = new List<ScpCmdParam>();
			StoryScp.SCP_CMD cmd = CheckCmd( ref str, str_idx, ref len, ref wk_param );
			if( cmd == StoryScp.SCP_CMD.NEXT ) {
				str_idx++;
				if( str_idx >= len ) {
					break;
				}
			} else if( cmd == StoryScp.SCP_CMD.VOICE ) {
				for( gint i = 0, iLen = wk_param.Count; i < iLen; i++ ) {
					voice.Add( wk_param[i].m_i );
				}
			}
		}
		return str;
	}
	
	/// <summary>
	/// コマンドチェック
	/// </summary>
	StoryScp.SCP_CMD CheckCmd( ref string str, gint str_idx, ref gint str_len, ref List<ScpCmdParam> sc_param )
	{
		// The first entry in StoryScp.scp_data whose "[name]" or "[name " prefix matches at
		// str_idx wins. After the first space, comma-separated values are converted by the type
		// letter at the same position in data.m_param: s string, i int, f float. Unknown letters
		// add nothing, and a malformed number throws from Parse. Example: "[cmd 2,ab]" with
		// m_param {"i","s"} adds 2 and "ab".
		string clip_str = str.Substring( str_idx );
		foreach( StoryScp.ScpCmdData data in StoryScp.scp_data ) {
			if( clip_str.StartsWith( "[" + data.m_name + "]" )
			|| clip_str.StartsWith( "[" + data.m_name + " " ) ) {
				string param_str = string.Empty;
				gint i = 0;
				int param_idx = -1;
				// i ends just past the closing ']' (10 for the example above); without a ']', i
				// reaches the end and the whole remainder is taken as the tag.
				while( i < clip_str.Length ) {//↓パラメータの解析
					char c = clip_str[i++];
					if( param_idx == -1 ) {
						if( c == ']' ){
							break;
						}else if( c == ' ' ){
							param_idx = 0;
						}
					}else{
						if( c == ']' || c == ',' ) {
							switch( data.m_param[param_idx] ) {
							case "s":
								sc_param.Add( new ScpCmdParam( param_str ) );
								break;
							case "i":
								sc_param.Add( new ScpCmdParam( System.Int32.Parse( param_str ) ) );
								break;
							case "f":
								sc_param.Add( new ScpCmdParam( System.Single.Parse( param_str, System.Globalization.CultureInfo.InvariantCulture ) ) );
								break;
							}
						}
						if( c == ']' ){
							break;
						}else if( c == ',' ){
							param_str = string.Empty;
							param_idx++;
						}else if( c != '[' ){
							param_str += c;
						}
					}
				}
				// Removes the tag from the caller's string and updates its length through ref, so
				// loop bounds track the shortened text. Parameters are appended to sc_param, which
				// is not cleared here.
				str = str.Remove( str_idx, i );
				str_len = str.Length;
				return data.m_cmd;
			}
		}
		// NEXT means no command at this position, so the caller treats it as a plain character.
		return StoryScp.SCP_CMD.NEXT;
	}
	
	/// <summary>
	/// ウィンドウシェイクセット
	/// </summary>
	public void SetWindowShake( float frame, gint power )
	{
		// A single shake on the window; the array lets WaitWindowShake, StopWindowShake and
		// UpdateShake loop uniformly.
		m_shake = new ScpShake[1];
		m_shake[0] = new ScpShake( frame, power, m_window );
	}
	
	/// <summary>
	/// ウィンドウシェイク終了チェック
	/// </summary>
	public bool WaitWindowShake()
	{
		// True while any shake still reports running.
		if( m_shake != null ){
			for( gint i = 0, iLen = m_shake.Length; i < iLen; i++ ){
				if( m_shake[i] != null ){
					if( m_shake[i].IsShake() ){
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// ウィンドウシェイク停止
	/// </summary>
	public void StopWindowShake()
	{
		if( m_shake != null ){
			for( gint i = 0, iLen = m_shake.Length; i < iLen; i++ ){
				if( m_shake[i] != null ){
					m_shake[i].Stop();
					m_shake[i] = null;
				}
			}
			m_shake = null;
		}
	}
	
	/// <summary>
	/// メッセージを中央へ寄せる
	/// </summary>
	public void SetCenter( bool sw )
	{
		// true centres the alignment and pivot at x 0, y -6 and keeps z; false restores the layout
		// saved in the constructor.
		if( m_text != null ){
			if (sw) {
				Vector3 pos = m_text.GetLocalPos();
				m_text.SetAlign( NGUIText.Alignment.Center );
				m_text.SetPivot( UIWidget.Pivot.Center );
				pos.x = 0;
				pos.y = -6;
				m_text.SetLocalPos( pos );
			}else{
				m_text.SetAlign( m_old_text_align );
				m_text.SetPivot( m_old_text_pivot );
				m_text.SetLocalPos( m_old_text_pos );
			}
		}
	}
	
	/// <summary>
	/// メッセージ表示速度セット
	/// sec: -1＝デフォルト, 0＝瞬間表示
	/// </summary>
	public void SetMsgSpeed( float spd )
	{
		m_msg_spd = spd;
	}
	
	/// <summary>
	/// メッセージ送りの時間間隔取得
	/// </summary>
	float GetInterval()
	{
		float interval;
		// The exact -1 is a sentinel. A value of 0 leaves m_wait at 0, so Update reveals one
		// character per call rather than everything at once.
		if (m_msg_spd == -1) {
			interval = ( SaveData.GetLanguage() == Language.EN ) ? STR_INTERVAL_EN : STR_INTERVAL;
		} else {
			interval = m_msg_spd;
		}
		return interval;
	}
	
	/// <summary>
	/// メッセージ送り処理
	/// 戻り値：next_flag
	/// </summary>
	public bool Update( ref StoryScp.SCP_CMD cmd, ref List<ScpCmdParam> sc_param )
	{
		// Has three phases: revealing text, waiting for input, and done (returns false). When
		// CheckCmd finds a command, the index is not advanced and true is returned. The caller
		// handles cmd and sc_param and calls again, and reading resumes because the tag was
		// already removed.
		if( m_str != null && m_str_idx < m_str_len ){//テキスト出力中
			// A tap reveals everything up to the next command, or to the end; it works only at
			// default speed, so custom speeds cannot be skipped this way.
			if (m_msg_spd == -1 && SUT.IsPadDownOk(false)) {//本文全部出力
				while( true ){
					cmd = CheckCmd( ref m_str, m_str_idx, ref m_str_len, ref sc_param );
					if( cmd != StoryScp.SCP_CMD.NEXT ) {
						break;
					}
					m_str_idx++;
					if( m_str_idx >= m_str_len ) {
						if( m_icon != null ) {
							SUT.SetVisible( m_icon, true );
						}
						m_text_cnt = 0;
						break;
					}
				}
				if (m_text != null) {
					m_text.SetText( m_str.Substring(0, m_str_idx) );
				}
			}else{
				// At most one step per call, because m_wait is refilled after each character. A
				// command leaves m_wait at 0, so the next call continues at once.
				m_wait -= Time.deltaTime;
				if( m_wait <= 0 ) {
					m_wait = 0;
					cmd = CheckCmd( ref m_str, m_str_idx, ref m_str_len, ref sc_param );
					if( cmd == StoryScp.SCP_CMD.NEXT ) {
						m_str_idx++;
						if( m_str_idx >= m_str_len ) {
							if( m_icon != null ) {
								SUT.SetVisible( m_icon, true );
							}
							m_text_cnt = 0;
						} else if (StoryScpWork.IsPadMsgFast()) {
							m_wait = 0;
						} else {
							m_wait = GetInterval();
							if( m_msg_se ) {
								if( SaveData.GetLanguage() == Language.EN )	{
									// English plays the sound on every other character: after the
									// increment the index is 1, 3, 5, so (idx-1) is 0, 2, 4 and
									// the sound plays on the 1st, 3rd and 5th characters.
									if( (m_str_idx - 1) % 2 == 0 ) {
										StoryScp.sound.PlayMsgSe();
									}
								}else{
									StoryScp.sound.PlayMsgSe();
								}
							}
						}
					}
					if (m_text != null) {
						m_text.SetText( m_str.Substring(0, m_str_idx) );
					}
				}
			}
		}else if( m_touch_wait == -1 ){//テキスト出力済み
			// Input switches the icon to texture 0 and sets m_touch_wait to 0, so the next call
			// returns false.
			if( SUT.IsPadDownOk(false) || StoryScpWork.IsPadMsgFast() ){
				SetIconTexture( 0 );
				m_touch_wait = 0;
			} else if( m_window != null && m_window.activeInHierarchy ){
				if( m_icon != null ){
					SUT.SetVisible( m_icon, true );
				}
				// Steps the icon every 0.1 s through frames 1..15, a loop of 1.5 s, only while the
				// window is visible in the hierarchy.
				m_text_cnt += Time.deltaTime;
				if( m_text_cnt >= 0.1f ){
					m_text_cnt = 0;
					if( m_icon != null ){
						if( ++m_icon_cnt > 15 ){
							m_icon_cnt = 1;
						}
						SetIconTexture( m_icon_cnt );
					}
				}
			}
		}else{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// メッセージ送り処理(リザルト用)
	/// 戻り値：next_flag
	/// </summary>
	public bool UpdateResult( ref bool new_line_se )
	{
		// Works like Update without command parsing or fast mode. It sets new_line_se to true when
		// the text completes or the next character is a newline. The caller's flag is only ever
		// set here, never cleared.
		if( m_str != null && m_str_idx < m_str_len ){//テキスト出力中
			if (m_msg_spd == -1 && SUT.IsPadDownOk(false)) {//本文全部出力
				// With no commands to stop at, this loop runs the index straight to the end and
				// reveals the whole text.
				while( true ){
					m_str_idx++;
					if( m_str_idx >= m_str_len ) {
						new_line_se = true;
						if( m_icon != null ) {
							SUT.SetVisible( m_icon, true );
						}
						m_text_cnt = 0;
						break;
					}
				}
				if (m_text != null) {
					m_text.SetText( m_str.Substring(0, m_str_idx) );
				}
			}else{
				m_wait -= Time.deltaTime;
				if( m_wait <= 0 ) {
					m_wait = 0;
					m_str_idx++;
					if( m_str_idx >= m_str_len ) {
						new_line_se = true;
						if( m_icon != null ) {
							SUT.SetVisible( m_icon, true );
						}
						m_text_cnt = 0;
					} else {
						// Looks at the character that will appear next and skips the final
						// position.
						if( m_str_idx < m_str_len - 1 ) {
							if( m_str.Substring(m_str_idx).StartsWith("\n") ){
								new_line_se = true;
							}
						}
						m_wait = GetInterval();
					}
					if (m_text != null) {
						m_text.SetText( m_str.Substring(0, m_str_idx) );
					}
				}
			}
		}else if( m_touch_wait == -1 ){//テキスト出力済み
			if( SUT.IsPadDownOk(false) ){
				SetIconTexture( 0 );
				m_touch_wait = 0;
			} else if( m_window != null && m_window.activeInHierarchy ){
				if( m_icon != null ){
					SUT.SetVisible( m_icon, true );
				}
				m_text_cnt += Time.deltaTime;
				if( m_text_cnt >= 0.1f ){
					m_text_cnt = 0;
					if( m_icon != null ){
						if( ++m_icon_cnt > 15 ){
							m_icon_cnt = 1;
						}
						SetIconTexture( m_icon_cnt );
					}
				}
			}
		}else{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// ウィンドウシェイク
	/// </summary>
	public void UpdateShake( bool skip )
	{
		// Steps every shake; once none reports still running, StopWindowShake clears the array so
		// WaitWindowShake returns false.
		if( m_shake != null ){
			bool end = true;
			for( gint i = 0, iLen = m_shake.Length; i < iLen; i++ ){
				if( m_shake[i] != null ){
					if( m_shake[i].Update( skip ) ){
						end = false;
					}
				}
			}
			if( end ){
				StopWindowShake();
			}
		}
	}
}

//選択肢
public class ScpSelect
{
	/// <summary>
	/// 選択データ
	/// </summary>
	class SelectData
	{
		public GameObject m_window;			//選択肢画像
		public StoryScpText m_text;			//選択肢テキスト
		/// <summary>
		/// Value returned by Enter and Update when this choice is taken.
		/// </summary>
		public gint m_jump;					//ジャンプテーブル
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SelectData( GameObject window, StoryScpText text, gint jump )
		{
			m_window = window;
			m_text = text;
			m_jump = jump;
		}
	}
	
	/// <summary>
	/// Entry 0 is the hidden prompt and entries 1.. are the choices; m_cursor indexes this list
	/// directly, starting at 1.
	/// </summary>
	List<SelectData> m_data = null;		//データ
	gint m_cursor = 1;					//カーソル
	Transform m_parent;					//親
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ScpSelect( Transform parent )
	{
		m_data = null;
		m_cursor = 1;
		m_parent = parent;
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	public void Delete()
	{
		if( m_data != null ){
			for( gint i = 0, iLen = m_data.Count; i < iLen; i++ ){
				if( m_data[i].m_text != null ){
					m_data[i].m_text.Delete();
					m_data[i].m_text = null;
				}
				if( m_data[i].m_window != null ){
					UnityEngine.Object.Destroy( m_data[i].m_window );
					m_data[i].m_window = null;
				}
			}
		}
	}
	
	/// <summary>
	/// 選択肢作成
	/// ・idx: 0＝メッセージ画像
	/// </summary>
	SelectData CrateSelect( gint idx, string str, gint jump )
	{
		GameObject window = SUT.CreateObj( "Interface/Story/image/p_scp_select_ngui", (string)null );
		Transform trans = window.transform;
		trans.parent = m_parent;
		// Entries are spaced 181 apart from y 346: index 0 at 346, 1 at 165, 2 at -16.
		trans.localPosition = new Vector3( 0, 346 - 181 * idx, 0 );
		trans.localScale = Vector3.one;
		SUT.SetDepthNgui( window, 14 , false );
		// Choices get a collider of 60%×55% of the widget and the name "select"+idx, which
		// Update's mouse test parses back into an index. The prompt entry is hidden and has no
		// collider.
		if (idx > 0) {
			UIWidget widget = window.GetComponent<UIWidget>();
			if( widget != null ) {
				BoxCollider2D col_obj = window.AddComponent<BoxCollider2D>();
				col_obj.size = new Vector2( widget.width * 0.6f, widget.height * 0.55f );
			}
			window.name = "select" + idx;
		} else {
			window.SetActive(false);
		}
		StoryScpText text = StoryScpText.Create( null, new StoryScpText.Style( Color.white, 30, 3, 16.0f ), StoryScp.font );
		text.SetParent( trans );
		text.SetLocalPos( new Vector3( 128, 62 ,0 ) );
		text.SetScl( Vector3.one );
		SUT.SetDepthNgui( text.gameObject, 16, false );
		text.SetText( str );
		return new SelectData( window, text, jump );
	}
	
	/// <summary>
	/// 選択肢データのセット
	/// </summary>
	public void SetSelect( List<ScpCmdParam> sc_param )
	{
		// Parameters are [0] Japanese prompt and [1] English prompt, then triples of Japanese
		// text, English text and int jump from index 2. Example: 8 params give triples at 2..4 and
		// 5..7, and i=8 stops. A choice that is empty in the current language is skipped, and
		// select_no advances only for added choices, so numbers stay contiguous.
		bool en_lang = SaveData.GetLanguage() == Language.EN;
		m_data = new List<SelectData>();
		m_data.Add( CrateSelect( 0, sc_param[en_lang ? 1 : 0].m_s, 0 ) );
		gint i = 2;
		gint select_no = 1;
		while( i < sc_param.Count ) {
			string str = sc_param[en_lang ? i + 1 : i].m_s;
			if (str != string.Empty) {
				m_data.Add( CrateSelect( select_no++, str, sc_param[i + 2].m_i ) );
			}
			i += 3;
		}
	}
	
	/// <summary>
	/// 選択肢の決定
	/// </summary>
	gint Enter( out gint ret_select, out string ret_text )
	{
		// ret_select is zero-based. The text is read before Delete destroys it; the entries
		// themselves stay in m_data, so m_jump is still readable afterwards.
		ret_select = m_cursor - 1;
		ret_text = m_data[ m_cursor ].m_text.GetText();
		Delete();
		return m_data[ m_cursor ].m_jump;
	}
	
	/// <summary>
	/// 選択更新処理
	/// </summary>
	public gint Update( out gint ret_select, out string ret_text )
	{
		// Returns 0 with ret_select 0 and ret_text null when no choice is made this frame.
		ret_select = 0;
		ret_text = null;
		if( SUT.IsPadDownCursorU() ) {
			if( m_cursor > 1 ){
				m_cursor--;
			}
		} else if( SUT.IsPadDownCursorD() ) {
			if( m_data != null ) {
				if( m_cursor < m_data.Count - 1 ){
					m_cursor++;
				}
			}
		} else {
			if( SUT.IsPadDownOk(true) ){
				return Enter( out ret_select, out ret_text );
			}else{
				Camera camera = StoryScp.main_camera;
				// Hovering moves the cursor only when the mouse moved this frame, so a still
				// pointer does not override pad movement. A click confirms, and only the first
				// "select" collider with a number is used.
				Collider2D[] cols = Physics2D.OverlapPointAll( camera.ScreenToWorldPoint( Input.mousePosition ) );
				if( cols != null ) {
					foreach( Collider2D col in cols ) {
						if( !col.name.StartsWith( "select" ) ) {
							continue;
						}
						gint len = "select".Length;
						if( len < col.name.Length ) {
							if( Input.GetAxis( "Mouse X" ) != 0 || Input.GetAxis( "Mouse Y" ) != 0 ) {
								m_cursor = int.Parse( col.name.Substring( len ) );
							}
							if( Input.GetMouseButtonDown( 0 ) ){
								return Enter( out ret_select, out ret_text );
							}
							break;
						}
					}
				}
			}
		}
		
		// The cursor entry is drawn at full alpha and the others at 0.4.
		if( m_data != null ) {
			for( gint i = 1, iLen = m_data.Count; i < iLen; i++ ) {
				GameObject window = m_data[i].m_window;
				if( window != null ) {
					if( i == m_cursor ) {
						SUT.SetAlpha( window, 1.0f );
					} else {
						SUT.SetAlpha( window, 0.4f );
					}
				}
			}
		}
		return 0;
	}
}

/// <summary>
/// 画面暗転
/// </summary>
public class ScpFade
{
	/// <summary>
	/// SetZ maps DEFAULT to depth 20 and CHARA_MY_BG to depth 3.
	/// </summary>
	public enum POS_Z {
		DEFAULT = -1,
		CHARA_MY_BG
	};
	
	GameObject	m_obj = null;		// 暗転オブジェ
	Color		m_color;			// 色
	/// <summary>
	/// m_frame and m_frame_end are in seconds, because Update adds Time.deltaTime.
	/// </summary>
	float		m_frame;			// 現在フレーム
	float		m_frame_end;		// 目標フレーム
	float		m_start;			// 開始
	float		m_end;				// 終了
	Texture2D	m_tex = null;		// 白テクスチャ
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ScpFade( Transform parent )
	{
		// A 1×1 white texture tinted by SUT.SetColor; it is owned here and destroyed in Delete.
		m_tex = new Texture2D( 1, 1, TextureFormat.ARGB32, false );
		m_tex.SetPixel( 0, 0, Color.white );
		m_tex.Apply();
		m_obj = SUT.CreateObj( "Interface/Story/image/p_scp_fade_ngui", m_tex );
		m_obj.transform.parent = parent;
		m_obj.transform.localScale = Vector3.one;
		SetZ( POS_Z.DEFAULT );
		
		m_color = Color.white;
		m_color.a = 0;
		m_frame = 0;
		m_frame_end = 0;
		m_start = 0;
		m_end = 0;
	}
	
	/// <summary>
	/// 破棄
	/// </summary>
	public void Delete()
	{
		if( m_tex != null ) {
			UnityEngine.Object.Destroy( m_tex );
			m_tex = null;
		}
		if( m_obj != null ) {
			UnityEngine.Object.Destroy( m_obj );
			m_obj = null;
		}
	}
	
	/// <summary>
	/// 暗転
	/// </summary>
	public void SetFadeOut( float frame, Color color )
	{
		// Starts from the current alpha, so a fade-out that interrupts a fade-in continues from
		// the present opacity; a zero duration makes the overlay opaque at once.
		m_color.r = color.r;
		m_color.g = color.g;
		m_color.b = color.b;
		m_frame = 0;
		m_frame_end = frame;
		m_start = m_color.a;
		m_end = 1;
		if( m_obj != null ) {
			if( m_frame_end == 0 ) {
				m_color.a = 1;
			}
			SUT.SetColor( m_obj, m_color );
			m_obj.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// 明転
	/// </summary>
	public void SetFadeIn( float frame, Color color )
	{
		// A zero duration hides the overlay at once; otherwise it fades from the current alpha
		// towards 0.
		m_color.r = color.r;
		m_color.g = color.g;
		m_color.b = color.b;
		m_frame = 0;
		m_frame_end = frame;
		m_start = m_color.a;
		m_end = 0;
		if( m_obj != null ) {
			if( m_frame_end == 0 ) {
				m_color.a = 0;
				SUT.SetColor( m_obj, m_color );
				m_obj.SetActive(false);
			}else{
				SUT.SetColor( m_obj, m_color );
				m_obj.SetActive(true);
			}
		}
		
		// Also starts the global Fade's fade-in when it is faded out, scaling the duration by 30,
		// so 0.5 becomes 15.
		Fade fade = Fade.GetInst();
		if( fade != null && fade.IsFadeOut() ) {
			fade.FadeIn( (gint)( frame * 30.0f ), 0 );
		}
	}
	
	/// <summary>
	/// フェード中かチェック
	/// </summary>
	public bool IsFade()
	{
		// An inactive overlay always reports not fading.
		if( m_obj != null && m_obj.activeInHierarchy ) {
			return m_frame < m_frame_end;
		}
		return false;
	}
	
	/// <summary>
	/// Z位置設定
	/// </summary>
	public void SetZ( POS_Z type )
	{
		if( m_obj != null ) {
			gint depth = 20;
			switch( type ) {
			 case POS_Z.DEFAULT:
				break;
			 case POS_Z.CHARA_MY_BG:
				depth = 3;
				break;
			}
			SUT.SetDepthNgui( m_obj, depth, false );
		}
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	public void Update( bool skip )
	{
		// Example: start 0, end 1, duration 2, after 0.5 s the rate is 0.25 and alpha is 0.25. A
		// skip jumps to the end value. A finished fade-in deactivates the object, while a finished
		// fade-out stays active and opaque. The m_frame_end > 0 check guards the division.
		if( m_obj != null && m_obj.gameObject.activeInHierarchy ) {
			m_frame += Time.deltaTime;
			if( m_frame >= m_frame_end || skip ) {
				m_frame = m_frame_end;
				m_color.a = m_end;
				if( m_end <= 0.0f ) {
					m_obj.SetActive( false );
				}
			} else if( m_frame_end > 0 ) {
				float rate = m_frame / m_frame_end;
				m_color.a = ( m_end - m_start ) * rate + m_start;
			}
			SUT.SetColor( m_obj, m_color );
		}
	}
}
