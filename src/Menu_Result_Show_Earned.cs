/*
 * Builds a care-result message naming a new move and any earned training points, in Japanese or
 * English by the saved language, and plays it as scrolling text. ResultMsg must run before
 * SetVisible or Update, which use the message object without a null check. Update then plays one
 * sound per reported line break, chosen from a queue of line codes. Delete releases the message.
 */
using UnityEngine;
using System.Collections.Generic;

//----------------------------
//お手入れ結果表示
//----------------------------
public class Menu_Result_Show_Earned
{
	//Unity Object
	//フォント
	private Font m_font;

	//組み込みオブジェクト
	//メッセージ
	private ScpMsg m_msg;

	//改行を入れた複数行の情報
	private List<int> m_new_line_list;

	//--------------
	//コンストラクタ
	//--------------
	public Menu_Result_Show_Earned( Font font )
	{
		m_font = font;
		//組み込みオブジェクト
		m_msg = null;
		m_new_line_list = new List<int>();
	}

	//お手入れ結果を表示
	public void ResultMsg( string user_name, bool new_skill, int tra_point )
	{
		m_msg = new ScpMsg( GameObject.Find("UI_Camera").transform, m_font );
		m_msg.SetDepthNgui( 13 );

		bool ja = SaveData.GetLanguage() == Language.JP;
		string src = string.Empty;

		// Each line added below appends one code in text order, so the queue front always matches
		// the next line reached.
		m_new_line_list = new List<int>();

		//新しい技をオボエタ
		if ( new_skill )
		{
			if ( ja ) { src += user_name + "は新しい技を覚えた。"; }
			else      { src += user_name + " learned a new move."; }

			m_new_line_list.Add( 0 );
		}

		//トレーニングポイントを手に入れタ
		if (0 < tra_point)
		{
			// The break only separates lines, e.g. "A learned a new move.\nA earned 5 Training
			// Points."
			if ( src != string.Empty ) { src += "\n";}

			if ( ja ) { src += user_name + "はトレーニングポイント" + tra_point + "ptsを手に入れた。"; }
			else      { src += user_name + " earned " + tra_point + " Training Points."; }

			// Code 1 marks the points line, code 0 the move line; Update picks MOR_NORMAL or
			// MOR_GOOD_1 from them.
			m_new_line_list.Add( 1 );
		}

		m_msg.SetMsg( null, src );
		m_msg.SetMsgSpeed( 0.01f );
	}
	
	//表示
	public void SetVisible( bool sw )
	{
		//演出オブジェクト
		m_msg.SetActive( sw );
	}
	
	//更新
	//メッセージを全部表示したらtrue
	public bool Update()
	{
		bool ret_new_line = false;

		//演出オブジェクト
		//メッセージを更新
		bool ret = m_msg.UpdateResult( ref ret_new_line );

		//改行したら音を再生
		if ( ret_new_line && 0 < m_new_line_list.Count )
		{
			Menu_SoundManager.SYSTEM_SOUND se;

			//新しい技があるか
			if ( 0 == m_new_line_list[ 0 ] )
			{
				se = Menu_SoundManager.SYSTEM_SOUND.MOR_GOOD_1;
			}
			//トレーニングポイント
			else
			{
				se = Menu_SoundManager.SYSTEM_SOUND.MOR_NORMAL;
			}

			//SE
			Menu_SoundManager.Play_SE( 
				se, Menu_SoundManager.PLAY_TYPE.ONCE, 1f );

			//再生後はリストから削除
			m_new_line_list.RemoveAt( 0 );
		}

		// Passes through the message's result, true once all text has been shown.
		if ( false == ret ){ return false; }

		return true;
	}
	
	//削除
	public void Delete()
	{
		//演出オブジェクト
		if( m_msg != null )
		{
			//削除
			m_msg.Delete();
			m_msg = null;
		}
	}
}
