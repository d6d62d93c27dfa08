/*
 * Mirrors Steam matchmaking lobby state into plain objects. A Lobby built from a lobby id reads
 * the lobby name and member limit, sizes a LobbyMembers array from that limit and fills each slot
 * with a LobbyMember for the Steam user at that index. Each LobbyMember pulls its own key/value
 * strings from Steam and parses them into typed fields, falling back to defaults when a value is
 * missing or not a number. Rebuild with a Steam id refreshes the whole lobby, only the lobby data,
 * or one member, depending on which id is passed.
 */
using System;
using AOT;
using UnityEngine;

using Steamworks;

public class CHAT_MESSAGE
{
	public CSteamID	steam_id;
	public string	message;
	public byte[]	bin_data;
}

public class ROOM_MANAGER
{
	public bool flg_set;
	public bool flg_join;
	public int  index;
	public string  message;
}

public class Lobby {
	/// <summary>
	/// Keys into the Steam lobby key/value data; RebuildLobby reads only LOBBY_DATA_KEY_NAME.
	/// </summary>
	public const string LOBBY_DATA_KEY_NAME = "LOBBY_NAME";				// ロビー名
	public const string LOBBY_DATA_KEY_FLG_KEYLOCK = "KEY_LOCK";		// 鍵あり
	public const string LOBBY_DATA_KEY_PASSWORD = "PASSWORD";			// パスワード
	public const string LOBBY_DATA_KEY_PLAYER_NUM = "PLAYER_NUM";		// プレイヤー数
	public const string LOBBY_DATA_KEY_PLAY_VS = "VS";					// CPU or VSプレイヤー
	public const string LOBBY_DATA_KEY_PLAY_STYLE = "STYLE";			// プロレス or 格闘
	public const string LOBBY_DATA_KEY_PLAY_MODE = "MODE";				// 手動 or ロジック
	public const string LOBBY_DATA_KEY_SKILL = "SKILL";					// 上位 or 平均 or 下位
	public const string LOBBY_DATA_KEY_POINT = "POINT";					// 100点 or 1000点 or 10000点 or 100000点
	public const string LOBBY_DATA_KEY_LAN_QUALITY = "LAN_QUALITY";		// LANクオリティ
	public const string LOBBY_DATA_KEY_LAN = "LAN";						// LAN or インターネット
	public const string LOBBY_DATA_MATCH_SINGLE = "MATCH1";				// 対戦情報[1on1] 
	public const string LOBBY_DATA_MATCH_ROYAL = "MATCH2";				// 対戦情報[ロイヤル]
	public const string LOBBY_LOCK_ROOM = "LOCK_ROOM";					// 部屋をロックしているかどうか
	public const string LOBBY_VERSION = "VERSION";						// 実行ファイルのバージョン
	public const string LOBBY_DATA_NOW_PLAYER = "NOW_PLAYER";			// 現在の参加人数

	public bool			m_LockRoom;				// 部屋のロック状況
	public bool			m_DisSolution;			// ルールが不整合の場合にtrueとなる

	public int			room_id;				// 識別id.
    public bool         key;                    //カギかあり.
    public string       password;               //パスワード.
    public string       name;                   //ロビー名.
	public int			num_player;				//最大プレイヤー数.
	public int			player;					//現在のプレイヤー数.
	public LOBBYINFO_VS          vs;                     //CPU or VSプレイヤー.
	public LOBBYINFO_PlayStyle   style;                  //プロレス or 格闘.
	public LOBBYINFO_PlayMode    mode;                   //手動 or ロジック.
	public LOBBYINFO_Skill       skill;                  //上位 or 平均 or 下位.
	public LOBBYINFO_Point       point;                  //100点 or 1000点 or 10000点 or 100000点
	public LOBBYINFO_LanQuality  lanQuality;             //LAN QUALITY.
	public int					lan;					//Lan or Internet.
	public int[]				Rule = new int[32];
	public LOBBYINFO_MatchSingle match_single;	//対戦情報(1on1).
	public LOBBYINFO_MatchRoyal match_royal;	//対戦情報(ロイヤル).
	public int					random_seed;			//randomSeed.
	public int					match_speed = 100;		//対戦スピード
    public int                  version;                //実行ファイルのVersion.

	public uint                 GameServerIP;           // GameServerのアドレス
	public ushort               GameServerPort;         // GAmeServerのport
	/// <summary>
	/// Only a real lobby id sets SteamIDLobby and builds data; otherwise the id keeps its default,
	/// LobbyMembers stays null and MaxUser stays 0.
	/// </summary>
	public Lobby(CSteamID steamIDLobby)
	{
		 //ロビー情報Init.
		if( steamIDLobby.IsLobby() == true )
		{
			SteamIDLobby = steamIDLobby;
			Rebuild();
		}
	}

	public CSteamID SteamIDLobby { get; private set; }

	public string	LobbyName		{ get; private set; }
	public int		MaxUser			{ get; private set; }

	public LobbyMember[] LobbyMembers	{ get; private set; }

	private void RebuildLobby()
	{
		LobbyName	= SteamMatchmaking.GetLobbyData( SteamIDLobby, LOBBY_DATA_KEY_NAME );
		// The member limit sets both the array size and the loop bound in RebuildMember.
		MaxUser		= SteamMatchmaking.GetLobbyMemberLimit( SteamIDLobby );	// MaxUserとLobbyMemberLimitは違う

		// The array is allocated once, on the first rebuild that sees a nonzero limit; later
		// rebuilds keep it and the members already in it.
		if ( (MaxUser != 0) && ( LobbyMembers == null ) )		// ロビー情報の再構築時、
		{
			LobbyMembers = new LobbyMember[MaxUser];				// 最大値分のメンバーの配列を構築
		}
	}
	/// <summary>
	/// Slots fill in index order from Steam's member list, and a filled slot is never replaced,
	/// only refreshed. With Nil every filled slot is refreshed; with a user id only the matching
	/// slot is and the scan stops there, though empty slots met before it are still filled.
	/// </summary>
	private void RebuildMember( CSteamID steamIDUpdateData )	// ロビーメンバー情報の再構築
	{
		for ( int i = 0 ; i < MaxUser ; ++i )						// 全メンバーを走査
		{
			if ( LobbyMembers[i] == null )						// 該当メンバーの実体が無い場合、
			{
				CSteamID steamIDUser = SteamMatchmaking.GetLobbyMemberByIndex( SteamIDLobby, i );
				if ( steamIDUser != CSteamID.Nil )					// 該当メンバーのSteamIDが有効なら、メンバー情報を構築
				{
					LobbyMember LM = new LobbyMember( SteamIDLobby, steamIDUser );
					LobbyMembers[i] = LM;							// 構築したメンバー情報を配列にコピー
				}
			}
			else if ( steamIDUpdateData == CSteamID.Nil )			// 全メンバー対象の時、再構築
			{
				LobbyMembers[i].Rebuild();							// 再構築
			}
			else if ( steamIDUpdateData == LobbyMembers[i].SteamIDUser )	// 再構築対象が該当メンバーと一致した場合、再構築
			{
				LobbyMembers[i].Rebuild();							// 再構築
				break;
			}
		}
	}

	/// <summary>
	/// Linear scan that skips empty slots; returns 0 when no slot holds steamID, the same value as
	/// a match in the first slot.
	/// </summary>
	public int Get_LobbyNumber(CSteamID steamID)
	{
		for ( int i = 0 ; i < MaxUser ; ++i )
		{
			if ( LobbyMembers[i] == null )
			{
				continue;
			}

			if ( LobbyMembers[i].SteamIDUser == steamID )
			{
				return i;
			}
		}

		return 0;
	}

	public int Get_Lobby_MemberNum()
	{
		return SteamMatchmaking.GetNumLobbyMembers( SteamIDLobby );
	}

	//マッチ開始できるかの判定
	//プレイヤーにDISCON,TIMEOUT者がいないか＋リザルト状態であること
	public bool Get_LobbyMember_State_MatchReady()
	{
		//参加者が2人以上いること
		if(player < 2){
			return false;
		}
		// Checks the first player slots and needs state "3" in every one, with no early exit; e.g.
		// player 3 with states "3", "3", "1" gives false.
		bool RetFlag = true;	
		for( int i = 0 ; i < player ; i++ ){

			//状態が「開始準備完了」ではない場合false
			if(LobbyMembers[i].GetLobbyMemberData(LobbyMember.LOBBY_MEMBER_KEY_STATE) != "3"){
				RetFlag =false;
				
			}
		}
		return RetFlag;
	}
					 
	/// <summary>
	/// Lobby data comes first so MaxUser and the array exist before the member pass.
	/// </summary>
	public void Rebuild()
	{
		RebuildLobby();
		RebuildMember( CSteamID.Nil );
	}

	public void Rebuild( CSteamID steamIDUpdateData )
	{
		if ( SteamIDLobby.IsValid() == false )
		{
			return;
		}

		// Nil refreshes everything, the lobby's own id refreshes only lobby data, and any other id
		// is treated as a member.
		if ( steamIDUpdateData == CSteamID.Nil )
		{
			Rebuild();
		}
		else if ( steamIDUpdateData == SteamIDLobby )
		{
			RebuildLobby();
		}
		else
		{
			RebuildMember( steamIDUpdateData );
		}
	}
}

public class LobbyMember {
	public const string LOBBY_MEMBER_KEY_USER_NAME = "user_name";
	public const string LOBBY_MEMBER_KEY_STATE = "state";
	public const string LOBBY_MEMBER_KEY_LAN_QUALITY = "lan";
	public const string LOBBY_MEMBER_KEY_WRESTLER_NO = "wr_no";
	public const string LOBBY_MEMBER_KEY_WRESTLER_SLOT = "slot_no";
	public const string LOBBY_MEMBER_KEY_MATCH_RECORD = "record";
	public const string LOBBY_MEMBER_KEY_UPDATE = "update";
	public const string LOBBY_MEMBER_KEY_MATCH_START = "start";
	public const string LOBBY_MEMBER_KEY_VERSION_NO = "version";

	/// <summary>
	/// -1 marks no wrestler; Rebuild also sets it when the stored value is missing or not a number.
	/// </summary>
	public int    Wrestler_No = -1;
	public int    Lan_Quality;
	public int    Wrestler_Slot;

	
	// レコード情報.
	public bool flg_MatchStart; //試合開始したかどうか、している場合はハンドシェイクOK
	public int  Version_No;     //実行バージョン
	
	public int  Record_Style_Prowrestling_Manual;
	public int  Record_Style_Prowrestling_Logic;
	public int[] Record_Style_Shoot_Manual = new int[3];
	public int[] Record_Style_Shoot_Logic  = new int[3];
	

	public LobbyMember( CSteamID steamIDLobby, CSteamID steamIDUser )
	{
		SteamIDLobby = steamIDLobby;
		SteamIDUser = steamIDUser;
		Rebuild();
	}

	public CSteamID SteamIDLobby	{ get; private set; }
	public CSteamID SteamIDUser		{ get; private set; }
	public string UserName			{ get; set; }	// steamプロフィールと紐付いており、変更をSetLobbyMemberData()で変えては問題が起きる
	public string State				{ get; private set; }

	/// <summary>
	/// Expects at least 8 comma-separated integers, e.g. "1,2,3,4,5,6,7,8"; an empty string, any
	/// non-integer part or fewer than 8 values returns without touching the record fields, and
	/// values after the eighth are ignored.
	/// </summary>
	public void Deserializer_MatchRecord( string str )
	{
		if ( str == string.Empty )
		{
			return;
		}

		char[] sep = new char[] { ',' };
		string[] stra = str.Split( sep );

		int[] intr = new int[stra.Length];
		for ( int i = 0 ; i < stra.Length ; ++i )
		{
			if ( !int.TryParse( stra[i], out intr[i] ) )
			{
				return;
			}
		}

		if ( intr.Length < 8 )
		{
			return;
		}

		Set_Record( intr );		//データ割り当て
	}

	//Record割り当てロジック
	//他のコードからデータ割り当てを行うときに使うといいと思う
	public void Set_Record( int[] record )
	{
		// レコード
		Record_Style_Prowrestling_Manual = record[0];
		// The record needs at least 8 entries: 0 and 1 go to the two prowrestling counts, 2 to 4
		// to the shoot manual array and 5 to 7 to the shoot logic array.
		Record_Style_Prowrestling_Logic  = record[1];
		//試合戦略
		Record_Style_Shoot_Manual[0] =	record[2];
		Record_Style_Shoot_Manual[1] =	record[3];
		Record_Style_Shoot_Manual[2] =	record[4];
		Record_Style_Shoot_Logic[0]	 =	record[5];
		Record_Style_Shoot_Logic[1]  =	record[6];
		Record_Style_Shoot_Logic[2]	 =	record[7];
	}

	public string GetLobbyMemberData(string key)
	{
		return SteamMatchmaking.GetLobbyMemberData(SteamIDLobby, SteamIDUser, key);
	}

	public void SetLobbyMemberData(string key, string value)
	{
		// Steam's setter takes no user id, so this writes the local user's entry whichever member
		// object it is called on.
		SteamMatchmaking.SetLobbyMemberData(SteamIDLobby, key, value);
	}

	public enum eState {
		None, 
		Ready, 
		MAX
	};
	/// <summary>
	/// Treats value as a timestamp in units of 1/10000 s (100 units is 10 ms) and maps the elapsed
	/// time to a score from 5 down to 0; e.g. now 123456 and value 123200 give 256, which is below
	/// 300, so 3. A later timestamp than now gives a negative difference and 5.
	/// </summary>
	private int LanQuality( int  value )
	{
		int time = (int)(Time.realtimeSinceStartup * 10000);
		int msec = time - value;
		int ret = 0;
		if(msec < 100){
			ret = 5;
		}else if( msec < 200 ){
			ret = 4;
		}else if( msec < 300 ){
			ret = 3;
		}else if( msec < 400 ){
			ret = 2;
		}else if( msec < 500 ){
			ret = 1;
		}else{
			ret = 0;
		}
		return ret;
	}
	public void Rebuild()
	{
		int iVal;
		// Without both ids the previous field values are kept.
		if ( SteamIDUser == CSteamID.Nil || SteamIDLobby == CSteamID.Nil )
		{
			return;
		}

		UserName    = GetLobbyMemberData( LOBBY_MEMBER_KEY_USER_NAME );
		State       = GetLobbyMemberData( LOBBY_MEMBER_KEY_STATE );
		// Each numeric key falls back to a default when missing or not a number: 0 for LAN quality
		// and slot.
		if ( int.TryParse( GetLobbyMemberData( LOBBY_MEMBER_KEY_LAN_QUALITY ), out iVal ) )
		{
            Lan_Quality = iVal;
		}else {
			Lan_Quality = 0;
		}
		//レスラー情報
		if ( int.TryParse( GetLobbyMemberData( LOBBY_MEMBER_KEY_WRESTLER_NO ), out iVal ) )
		{
			Wrestler_No = iVal;
		}
		else
		{
			Wrestler_No = -1;
		}
		if ( int.TryParse( GetLobbyMemberData( LOBBY_MEMBER_KEY_WRESTLER_SLOT ), out iVal ) )
		{
			Wrestler_Slot = iVal;
		}else {
			Wrestler_Slot = 0;
		}
		//戦歴取得
		Deserializer_MatchRecord( GetLobbyMemberData( LOBBY_MEMBER_KEY_MATCH_RECORD ) );

		// Only the exact string "START" sets flg_MatchStart; anything else, including empty,
		// clears it.
		if(GetLobbyMemberData( LOBBY_MEMBER_KEY_MATCH_START ) == "START"){
			flg_MatchStart = true;
		}else {
			flg_MatchStart = false;
		}

		//実行版Verの取得
		if(GetLobbyMemberData( LOBBY_MEMBER_KEY_VERSION_NO ) == null ) {
			// A null version string gives 0, as does one that does not parse.
			Version_No = 0;
		}else if ( int.TryParse( GetLobbyMemberData( LOBBY_MEMBER_KEY_VERSION_NO ), out iVal ) ) {
			Version_No = iVal;
		}else {
			Version_No = 0;
		}

	}
}
