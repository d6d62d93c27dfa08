/*
 * Singleton MonoBehaviour that keeps per-index player tables, a fixed pool of four CompetitionWork
 * slots, and a weapon prefab loaded from Resources in Awake. Players enter the tables through
 * CreatePlayer, which instantiates the prefab, or SetPlayer, which adopts an existing player. They
 * leave through DeletePlayer, which destroys the shadow, attack collision sprite, form sprites and
 * the object itself. The counting queries walk PlObj and skip null slots. ProcessGrappleLink
 * rebuilds every awake player's FormRen link data on each call from the animator host fields, in
 * four passes: reset, count clients per host, assign host and client slots, then collapse chained
 * links.
 */
using System;
using UnityEngine;

public class PlayerMan : MonoBehaviour
{
	/// <summary>
	/// Pool size; once all four slots are marked used, GetUnusedCompetitionWork returns -1.
	/// </summary>
	const int ComtetitionWorkSize = 4;
	/// <summary>
	/// Assigned in Awake, so GetInst returns null until some instance has woken, and a later
	/// instance overwrites it.
	/// </summary>
	public static PlayerMan inst;
	public GameObject Prefab_Player;
	public GameObject prefab_Weapon;
	/// <summary>
	/// Every slot is filled in Awake, so afterwards an in-range index never yields null.
	/// </summary>
	private CompetitionWork[] competitionWork = new CompetitionWork[ComtetitionWorkSize];
	/// <summary>
	/// Object_Player and PlObj are parallel tables indexed by player index; a null entry means the
	/// slot is empty.
	/// </summary>
	public GameObject[] Object_Player = new GameObject[ Const.PlayerMax ];
	public Player[] PlObj = new Player[ Const.PlayerMax ];
	public static PlayerMan GetInst()
	{
		return inst;
	}

	private void Awake()
	{
		inst = this;

		for( int idx = 0; idx < ComtetitionWorkSize; idx++ )
		{
			competitionWork[idx] = new CompetitionWork();
		}

		// If this load fails, prefab_Weapon stays null and CreateWeapon_ForPrdItem returns null.
		prefab_Weapon = Resources.Load("Weapon/Prefab_Weapon", typeof(GameObject)) as GameObject;
	}

	private void Start()
	{
	}

	public int GetPlayerNum()
	{
		int count = 0;
		for( int idx = 0; idx < Const.PlayerMax; idx++ )
		{
			// Reads through the singleton, so it counts inst's table rather than necessarily this
			// instance's.
			Player player = PlayerMan.GetInst().GetPlObj( idx );
			
			if( player == null )
				continue;

			count++;
		}
		return count;
	}

	/// <summary>
	/// プレイヤー作成
	/// 
	///	idx: プレイヤー管理番号[in]
	/// </summary>
	public Player CreatePlayer( int idx, Action<Player> callback = null )
	{
		// An out-of-range index returns null before anything is instantiated.
		if( idx < 0 || idx >= Const.PlayerMax )
			return null;

		// プレイヤー作成
		GameObject obj = Instantiate( Prefab_Player ) as GameObject;

		// The prefab must carry a Player component, and the index is written into it before the
		// callback runs.
		PlObj[idx] = obj.GetComponent<Player>();
		PlObj[idx].PlIdx = idx;
		Object_Player[idx] = obj;

		// The callback sees a player whose PlIdx and table entries are already set.
		if( callback != null )
			callback( PlObj[idx] );

		return PlObj[idx];
	}

	/// <summary>
	/// プレイヤーのセット
	/// </summary>
	public void SetPlayer( int idx, Player player )
	{
		if( idx < 0 || idx >= Const.PlayerMax )
			return;

		if( player != null )
		{
			PlObj[idx] = player;
			// Work is reset without the round reset before the new index is assigned.
			player.InitAllWorks( round_init :false);
			PlObj[idx].PlIdx = idx;
			Object_Player[idx] = player.gameObject;
		}
		else
		{
			// Passing null only clears the slot; no object is destroyed.
			PlObj[idx] = null;
			Object_Player[idx] = null;
		}
	}

	/// <summary>
	/// プレイヤーの削除
	/// </summary>
	public void DeletePlayer( Player pl )
	{
		if( pl == null )
			return;

		// The tables are cleared only for an in-range PlIdx, but the object is destroyed either
		// way.
		if( pl.PlIdx >= 0 && pl.PlIdx < Const.PlayerMax )
		{
			PlObj[pl.PlIdx] = null;
			Object_Player[pl.PlIdx] = null;
		}

		// Unity object truthiness is false for null and for already-destroyed objects.
		if( pl.Shadow )
		{
			GameObject.Destroy( pl.Shadow );
			pl.Shadow = null;
		}

		if( pl.AtkColSpr )
		{
			GameObject.Destroy( pl.AtkColSpr );
			pl.AtkColSpr = null;
		}

		pl.FormRen.DestroySprite();

		//オブジェクトごと削除
		GameObject.Destroy( pl.gameObject );
	}

	public void DeletePlayer( int idx )
	{
		if( idx < 0 || idx >= Const.PlayerMax )
			return;
		
		// This overload looks the player up by slot rather than by the player's own PlIdx.
		Player pl = PlObj[idx];
		
		if(pl == null){return;}

		if( pl.Shadow )
		{
			GameObject.Destroy( pl.Shadow );
			pl.Shadow = null;
		}
		
		if( pl.AtkColSpr )
		{
			GameObject.Destroy( pl.AtkColSpr );
			pl.AtkColSpr = null;
		}

		pl.FormRen.DestroySprite();
		
		//オブジェクトごと削除
		GameObject.Destroy( pl.gameObject );

		PlObj[idx] = null;
		// Destroy takes effect at frame end, so pl.PlIdx is still readable here; it equals idx
		// when the slot was filled by CreatePlayer or SetPlayer.
		Object_Player[pl.PlIdx] = null;
	}



	/// <summary>
	/// インデックスを指定してプレイヤー取得
	/// </summary>
	public Player GetPlObj( int idx )
	{
		if( idx < 0 || idx >= Const.PlayerMax )
			return null;

		return PlObj[idx];
	}

	public GameObject GetPlayer_Object( int idx )
	{
		if( idx < 0 || idx >= Const.PlayerMax )
			return null;

		return Object_Player[idx];
	}

	public Weapon CreateWeapon_ForPrdItem(WeaponEnum kind)
	{
		if(prefab_Weapon == null)
		{
			return null;
		}
		
		// Each call instantiates a new weapon object, initialised for the given kind.
		GameObject obj = Instantiate( prefab_Weapon) as GameObject;
		
		Weapon wpn = obj.GetComponent<Weapon>();
		
		wpn.Init(kind);
		
		return wpn;
	}







	/// <summary>
	/// 試合進行時の操作キャラ情報の取得
	/// </summary>
	public CompetitionWork GetCompetitionWork( int idx )
	{
		// The bound is the pool length (4), not Const.PlayerMax.
		if( idx < 0 || idx >= competitionWork.Length )
			return null;
		
		return competitionWork[idx];
	}
	
	/// <summary>
	/// 試合進行時の操作キャラ情報の開放
	/// </summary>
	public void ReleaseCompetitionWork( int idx )
	{
		CompetitionWork work = GetCompetitionWork( idx );
		if( work == null )
			return;
		
		// Init also resets used to false, which returns the slot to the pool.
		work.Init();
	}
	
	/// <summary>
	/// 利用可能な作業領域番号の取得
	/// </summary>
	public int GetUnusedCompetitionWork()
	{
		// First-fit scan. For example, with slots 0 and 1 in use, slot 2 is cleared, marked used
		// and returned as 2.
		for( int idx = 0 ; idx < ComtetitionWorkSize ; idx++ )
		{
			if( ! competitionWork[idx].used )
			{
				competitionWork[idx].Init();
				competitionWork[idx].used = true;
				return idx;
			}
		}
		
		return -1;
	}





	/// <summary>
	/// Counts present players whose CheckRight is true; unlike the ring-out count, sleeping players
	/// are included.
	/// </summary>
	public int GetWrestlerNum_HasRight()
	{
		int plNum = 0;
		
		for( int idx = 0; idx < Const.PlayerMax; idx++ ) {
			Player pl = PlObj[idx];
			
			if( pl == null )
				continue;
			
			if( pl.CheckRight() )
				plNum++;
		}

		return plNum;
	}



	/// <summary>
	/// ゴングが鳴った後にリングアウトした人数になったかを確認
	/// </summary>
	public int GetPlayerNum_OutOfRingCount()
	{
		// A player counts only if it is present, awake, passes CheckRight and is a target of the
		// out count.
		int cnt = 0;
		
		for( int idx = 0; idx < Const.PlayerMax; idx++ ) {
			Player pl = GetPlObj(idx);
			
			if( pl == null )
				continue;
			
			if( pl.isSleep )
				continue;
			
			if( ! pl.CheckRight() )
				continue;
			
			if( pl.IsTargetOfOutCount() )
				cnt++;
		}
		
		return cnt;
	}



	public int GetDisturbingPlayer()
	{
		// Returns the lowest awake player index in the DisturbingReferee state, or -1 if none.
		for( int idx = 0; idx < Const.PlayerMax; idx++ ) {
			Player pl = GetPlObj(idx);

			if( pl == null )
				continue;

			if( pl.isSleep )
				continue;
			
			if( pl.State == PlStateEnum.DisturbingReferee )
				return idx;
		}

		return -1;
	}





	/// <summary>
	/// プレイヤーの組み付き状態を確認し基本情報を書き換える
	/// </summary>
	public void ProcessGrappleLink()
	{
		//枠の取り得る結びつきの相手プレイヤー番号
		//0 は枠の所持プレイヤー番号
		//1 は枠の１人目の組み付く相手（主人）のプレイヤー番号
		//2 は枠の1人目は3P枠の3人目の専用アニメを取らせる既定位置
		//3 は枠の2人目は3P枠の3人目の専用アニメを取らせる既定位置
		//配列Lenは枠の最大結合数+1
		//linkCnt は、0 と 1 の場合相手がいない、２の場合1人が取り付いた結合状態（３P枠）、３の場合は2人が取り付いた結合状態
		
		//プレイヤーの枠の状態を初期化
		for( int i = 0; i < Const.PlayerMax; i++ ) {
			Player pl = PlObj[i];
			
			if( pl == null )
				continue;
			
			if( pl.isSleep )
				continue;
			
			// Pass 1 makes every awake player unlinked, with slot 0 pointing at itself.
			pl.FormRen.linkCnt = 0;
			pl.FormRen.grappleState = GrappleState.None;
			pl.FormRen.linkedPlayer[0] = i;
		}
		
		// Pass 2 adds one to the link count of each player named as another's AnmHostPlayer, which
		// is used as an unchecked index. For example, if players 1 and 2 both name 0, player 0
		// ends with linkCnt 2.
		for( int i = 0; i < Const.PlayerMax; i++ ) {
			Player pl = PlObj[i];
			
			if( pl == null )
				continue;
			
			if( pl.isSleep )
				continue;
			
			// アニメ対象の選手がこの選手じゃなかったら
			if( pl.animator.AnmHostPlayer != i ) {
				// ホスト選手を探し
				Player host = PlObj[pl.animator.AnmHostPlayer];
				
				if( host != null )
					host.FormRen.linkCnt++;
			}
		}
		
		// この枠のアニメ対象選手がリンク無しなら
		for( int i = 0; i < Const.PlayerMax; i++ ) {
			// Pass 3: an unlinked player whose host is someone else takes the host's first slot,
			// unless it is reserved for Anime3P or Anime4P. Clients already given linkCnt 1 by an
			// earlier host fall into the else branch and are left as set.
			Player pl = PlObj[i];
			
			if( pl == null )
				continue;
			
			if( pl.isSleep )
				continue;
			
			if( pl.FormRen.linkCnt == 0 ) {
				//アニメ対象選手がこの選手じゃないなら
				// リンク無しだけで対象にする
				if( i != pl.animator.AnmHostPlayer ) {
					Player host = PlObj[pl.animator.AnmHostPlayer];
					
					if( host != null ) {
						//1つ目の
						if( host.FormRen.linkCnt == 1
						   // 3P3枠と3P4枠
						   || (host.FormRen.linkCnt == 2 && host.animator.Anime3P != i)
						   // 3P4枠
						   || (host.FormRen.linkCnt == 3 && host.animator.Anime3P != i && host.animator.Anime4P != i)
						   ) {
							host.FormRen.grappleState = GrappleState.Host;
							host.FormRen.linkedPlayer[1] = i;
							
							pl.FormRen.linkCnt = 1;
							pl.FormRen.grappleState = GrappleState.Client;
							pl.FormRen.linkedPlayer[1] = host.PlIdx;
							// In a client, slot 2 records which slot of the host's list it
							// occupies (1, 2 or 3), not a player index.
							pl.FormRen.linkedPlayer[2] = 1;
						}
					}
				}
			}
			else{
				//2つ目の枠があるかどうか
				if( pl.FormRen.linkCnt >= 2 ) {
					//1つ目の枠の状態から確認
					Player nextPlayer = PlObj[pl.animator.Anime3P];
					if( nextPlayer != null ) {
						nextPlayer.FormRen.linkCnt = 1;
						nextPlayer.FormRen.grappleState = GrappleState.Client;
						nextPlayer.FormRen.linkedPlayer[1] = i;
						nextPlayer.FormRen.linkedPlayer[2] = 2;

						// The host keeps the Anime3P player's index in slot 2. Example: host 0
						// with clients 1 (Anime3P) and 2 ends with links 0, 2, 1.
						pl.FormRen.linkedPlayer[2] = pl.animator.Anime3P;
					}
				}
				
				// 2P3Pだったら
				if( pl.FormRen.linkCnt >= 3 ) {
					//1つ目の枠の状態から確認
					Player nextPlayer = PlObj[pl.animator.Anime4P];
					if( nextPlayer != null ) {
						nextPlayer.FormRen.linkCnt = 1;
						nextPlayer.FormRen.grappleState = GrappleState.Client;
						nextPlayer.FormRen.linkedPlayer[1] = i;
						nextPlayer.FormRen.linkedPlayer[2] = 3;

						// The Anime4P client's index goes in the host's slot 3.
						pl.FormRen.linkedPlayer[3] = pl.animator.Anime4P;
					}
				}
			}
		}
		
		// プレイヤー(人大枠)が多段結合の場合
		for( int i = 0; i < Const.PlayerMax; i++ ) {
			// Pass 4 detaches linked players with a nonzero xpri and hands their remaining links
			// to the player in their slot 1.
			Player pl = PlObj[i];
			
			if( pl == null )
				continue;
			
			if( pl.isSleep )
				continue;
			// プレイヤー(人大枠)が多段結合の場合
			// この操作をしないと、linkedPlayer[0]がプレイヤー本人とならない場合がある
			if( pl.FormRen.grappleState == GrappleState.None )
				continue;
			
			//人大枠を持たないとリンク割り付け対象外
			if( pl.FormRen.xpri == 0 )
				continue;
			
			// 取り付き相手のプレイヤーを求めて結合リストを書き換え
			Player host = PlObj[pl.FormRen.linkedPlayer[1]];			
			// When pl is a host, its first client inherits pl's count minus one; when pl is a
			// client, the host's count drops by one. Example: a host with 3 links passes 2 to its
			// first client.
			host.FormRen.linkCnt = (pl.FormRen.grappleState == GrappleState.Host ? pl.FormRen.linkCnt : host.FormRen.linkCnt) - 1;
			
			// まだ結合が残っていたら
			if( host.FormRen.linkCnt != 0 ) {
				// 対象がホストだったら
				if( pl.FormRen.grappleState == GrappleState.Host) {
					//取り付き相手の結合情報も書き換えて
					host.FormRen.grappleState = GrappleState.Host;
					for( int n = 1; n <= host.FormRen.linkCnt; n++) {
						// Shifts pl's slots 2 and up into the new host's slots 1 and up, and
						// points each moved player at the new host.
						host.FormRen.linkedPlayer[n] = pl.FormRen.linkedPlayer[n+1];
						//ターゲットプレイヤーの結合リストの２番目のプレイヤーは取り付いている相手
						Player target = PlObj[host.FormRen.linkedPlayer[n]];
						target.FormRen.linkedPlayer[1] = pl.FormRen.linkedPlayer[1];
					}
				}
				else {
					// 対象がホストの場合は上の処理でまとめて書き換え済み
					// クリアするのは無視して良い
					//クライアントの取られ情報を更新するのは1つ次が対象相手とは限らない
					//ので、番号は番号で先頭から
					//クライアントは、ホストの結合数以上にはならないので制限は結合数
					for( int n = pl.FormRen.linkedPlayer[2]; n <= host.FormRen.linkCnt; n++)
					{
						// Closes the gap from the departing client's own slot number upward.
						host.FormRen.linkedPlayer[n] = host.FormRen.linkedPlayer[n+1];
					}
				}
			}
			else{
				// With no links left, the partner becomes unlinked.
				host.FormRen.grappleState = GrappleState.None;
			}
			
			//linkCntはともかく、結合状態を表すgrappleStateはクリアすべき
			pl.FormRen.linkCnt = 0;
			// pl is cleared last, so later iterations see it as None and skip it.
			pl.FormRen.grappleState = GrappleState.None;
		}
	}

}
