/*
 * Sets draw order from screen Y for players and the referee. MakePriGroupList puts awake players
 * into PriGroups by animation host; a player with the IndependentPriGroup flag, and the referee
 * under id 8, each get a group of their own. Each group's posY becomes the mean Y of its members.
 * CalcPriY sorts the groups by posY and writes each group's rank into the SortOrderY of its
 * members. A separate key buffer orders form parts: call ClearSortKeys, AddSortKey for each part,
 * SortFormPartsLayer, then GetSortingOrder.
 */
using UnityEngine;

/// <summary>
/// One draw-order group. posY holds the sum of member Y values while the list is built and the mean
/// after MakePriGroupList; the nine entries cover eight players plus the referee id 8.
/// </summary>
public class PriGroup
{
    public int  hostPlIdx;
    public int  count;
    public int[]  plIdxList = new int[ 9 ];
    public float posY;
    public int  sortOrder;

    public PriGroup()
    {

    }

	public void Clear()
	{
		hostPlIdx	= 0;
		for ( int i = 0 ; i < 9 ; ++i ) plIdxList[ i ] = 0;
		count		= 0;
		posY		= 0.0f;
		sortOrder	= 0;
	}
	/// <summary>
	/// Appends at position count and advances it.
	/// </summary>
	public void Add( int pl_idx )
	{
		plIdxList[ count ] = pl_idx;
		++count;
	}
}

public class PriorityManager : MonoBehaviour
{
    public static PriorityManager inst = null; //Singleton

    public static PriorityManager GetInst()
    {
        return inst;
    }

    /// <summary>
    /// Nine groups allow one for each player slot plus the referee.
    /// </summary>
    void Awake()
    {
        inst = this;
		for ( int pl_idx = 0 ; pl_idx < 9 ; ++pl_idx ) priGroup[ pl_idx ] = new PriGroup();
    }

    /// <summary>
    /// Sorts only players who are their own animation host, plus the referee; every awake player
    /// whose host is at rank i then gets SortOrderY i.
    /// </summary>
    public void CalcPriY_Old()
    {
        int[] sort_idx_list = new int[ 9 ];
        int[] idx_list = new int[ 9 ];
        float[] y_list = new float[ 9 ];
        int max_num = 0;

        for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx )
        {
            Player _player = PlayerMan.inst.GetPlObj( pl_idx );

            if ( _player == null ) continue;
            if ( _player.isSleep ) continue;

            if ( _player.animator.AnmHostPlayer != pl_idx ) continue;

            sort_idx_list[ max_num ] = pl_idx;
            y_list[ max_num ] = _player.PlPos.y;
            idx_list[ max_num ] = max_num;

            ++max_num;
        }
        //
        // REFEREEが入ってきます！
        //
        Referee referee = null;
        if ( RefereeMan.GetInst() )
        {
            referee = RefereeMan.inst.GetRefereeObj();
        }
        if ( referee )
        {
            sort_idx_list[ max_num ] = 8;
            y_list[max_num] = referee.PlPos.y;
            idx_list[max_num] = max_num;

            ++max_num;
        }
        //
        Misc.QuickSort_Float( y_list, idx_list, 1, 0, max_num - 1 );

        // After the sort, idx_list[i] points into sort_idx_list, so i is the rank of that player
        // or of the referee (id 8).
        for ( int i = 0 ; i < max_num ; ++i )
        {
            int  pl_id = sort_idx_list[ idx_list[ i ] ];
            if ( pl_id == 8 )
            {
                if (referee)
                {
                    referee.SortOrderY = i;
                }
            }
            else
            {
                for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx )
                {
                    Player _player = PlayerMan.inst.GetPlObj( pl_idx );

                    if ( _player == null ) continue;
                    if ( _player.isSleep ) continue;

                    if ( _player.animator.AnmHostPlayer != pl_id ) continue;

                    _player.SortOrderY = i;
                }
            }
        }
    }

    /// <summary>
    /// Searches only the groups built so far this pass; null means a new group is needed.
    /// </summary>
    private PriGroup GetPriGroupList_AnmHost( int host )
    {
		for ( int i = 0 ; i < priGroupCount ; ++i )
		{
			PriGroup priGroup = this.priGroup[ i ];
			if ( priGroup.hostPlIdx == host ) return priGroup;
		}
		return null;
	}

    /// <summary>
    /// Finds the group that lists pl_idx among its members, or null.
    /// </summary>
    private PriGroup GetPriGroup_PlIdx( int pl_idx )
    {
        for ( int i = 0 ; i < priGroupCount ; ++i )
        {
            PriGroup priGroup = this.priGroup[ i ];
            for ( int j = 0 ; j < priGroup.count ; ++j )
            {
                if ( priGroup.plIdxList[ j ] == pl_idx ) return priGroup;
            }
        }
        return null;
    }

    /// <summary>
    /// For example, players 0 and 1 both hosted by 0 at Y 2.0 and 4.0 share one group with posY
    /// (2.0 + 4.0) / 2 = 3.0; player 2 hosting itself at Y 5.0 gets its own group.
    /// </summary>
    private void MakePriGroupList()
    {
		priGroupCount = 0;
		for ( int i = 0 ; i < 9 ; ++i ) priGroup[ i ].Clear();

        for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx )
        {
            Player _player = PlayerMan.inst.GetPlObj( pl_idx );

            if ( _player == null ) continue;
            if ( _player.isSleep ) continue;

			FormDispInfo fdi = _player.animator.GetCurrentFormDispInfo();
			// A player with no current FormDispInfo joins no group, so CalcPriY leaves its
			// SortOrderY unchanged.
			if ( fdi == null ) continue;

			// A flagged player gets a separate group with hostPlIdx -1, even if it shares a host
			// with others.
			if ( ( fdi.flags & FormDispInfo.FormDispFlags.IndependentPriGroup ) != 0 )
			{
				PriGroup priGroup = this.priGroup[ priGroupCount ];
				++priGroupCount;

				priGroup.hostPlIdx = -1;
				priGroup.Add( pl_idx );
				priGroup.posY = _player.PlPos.y;

				continue;
			}

			PriGroup found = GetPriGroupList_AnmHost( _player.animator.AnmHostPlayer );
			if ( found != null )
			{
				found.posY += _player.PlPos.y;
				found.Add( pl_idx );
			}
			else
			{
				found = this.priGroup[ priGroupCount ];
				++priGroupCount;

                found.hostPlIdx = _player.animator.AnmHostPlayer;
                found.Add( pl_idx );
                found.posY = _player.PlPos.y;
            }
        }

        //
        // REFEREEが入ってきます！
        //
        Referee referee = null;
        if ( RefereeMan.inst )
        {
            referee = RefereeMan.inst.GetRefereeObj();
        }
        if ( referee )
        {
			PriGroup priGroup = this.priGroup[ priGroupCount ];
			++priGroupCount;

			priGroup.hostPlIdx = -1;
			priGroup.Add( 8 );
			priGroup.posY = referee.PlPos.y;
        }

		// Each group created above has count of at least 1, so the division turns the Y sum into a
		// mean.
		for ( int i = 0 ; i < priGroupCount ; ++i )
		{
			PriGroup priGroup = this.priGroup[ i ];
			priGroup.posY /= priGroup.count;
		}
    }

    /// <summary>
    /// Uses the member arrays sort_prm_list and sort_idx_list, with one entry per group.
    /// </summary>
    public void CalcPriY()
    {
		MakePriGroupList();

		// With no groups there is nothing to rank, and players keep their old order.
		if ( priGroupCount <= 0 ) return;
		int num = 0;
		for ( int i = 0 ; i < priGroupCount ; ++i )
		{
			PriGroup priGroup = this.priGroup[ i ];
			sort_prm_list[ num ] = priGroup.posY;
			sort_idx_list[ num ] = num;
			++num;
		}
        Misc.QuickSort_Float( sort_prm_list, sort_idx_list, 1, 0, num - 1 );

        for ( int i = 0 ; i < num ; ++i )
        {
            // sort_idx_list[i] is the index of the group in sorted position i, and i becomes that
            // group's sortOrder.
            int  pl_id = sort_idx_list[ i ];
			PriGroup priGroup = this.priGroup[ pl_id ];
			priGroup.sortOrder = i;
        }

		for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx )
		{
			Player _player = PlayerMan.inst.GetPlObj( pl_idx );

			if ( _player == null ) continue;
			if ( _player.isSleep ) continue;

			// Every member of a group gets the same order value.
			PriGroup priGroup = GetPriGroup_PlIdx( pl_idx );
			if ( priGroup != null )
			{
				_player.SortOrderY = priGroup.sortOrder;
			}
		}

        Referee referee = null;
        if ( RefereeMan.inst )
        {
            referee = RefereeMan.inst.GetRefereeObj();
        }
        if ( referee )
        {
			PriGroup priGroup = GetPriGroup_PlIdx( 8 );
			if ( priGroup != null )
			{
				referee.SortOrderY = priGroup.sortOrder;
			}
        }
    }

    /// <summary>
    /// For each awake player that hosts its own animation and has no SpecialPriorityApplied, this
    /// copies its playerLayerLocation to every other awake player it hosts that passes
    /// IsAdjastLayerToAnimationHost, then reapplies that player's parts layer with its shadow.
    /// </summary>
    public void ArrangePlayerLayer()
    {
        for ( int pl_idx = 0 ; pl_idx < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx )
        {
            Player _player = PlayerMan.inst.GetPlObj( pl_idx );

            if ( _player == null ) continue;
            if ( _player.isSleep ) continue;

            if ( _player.animator.AnmHostPlayer != pl_idx ) continue;

            if ( _player.FormRen.SpecialPriorityApplied ) continue;

            for ( int pl_idx2 = 0 ; pl_idx2 < GlobalDefine.PLAYER_NUM_MAX ; ++pl_idx2 )
            {
                if ( pl_idx == pl_idx2 ) continue;

                Player _player2 = PlayerMan.inst.GetPlObj( pl_idx2 );

                if ( _player2 == null ) continue;
                if ( _player2.isSleep ) continue;

                if ( _player2.animator.AnmHostPlayer != pl_idx ) continue;

                if ( !_player2.IsAdjastLayerToAnimationHost() ) continue;

                _player2.FormRen.playerLayerLocation = _player.FormRen.playerLayerLocation;
                _player2.FormRen.ApplyPartsLayer( _player2.Shadow );
            }
        }
    }

    public static FormSortMode formSortMode;

    /// <summary>
    /// The most keys the part-sorting buffer can hold between ClearSortKeys calls.
    /// </summary>
    const int SortWorkSize = 2880;

    private int sortNum;
    private float[] sortPrm = new float[ SortWorkSize ];
    private int[] sortIdx = new int[ SortWorkSize ];

    private int priGroupCount = 0;
    private PriGroup[] priGroup = new PriGroup[ 9 ];
    private int[] sort_idx_list = new int[ 9 ];
    private float[] sort_prm_list = new float[ 9 ];

    public void ClearSortKeys()
    {
        sortNum = 0;
    }

    /// <summary>
    /// Records each key's insertion position in sortIdx next to the key.
    /// </summary>
    public void AddSortKey( float key )
    {
        sortPrm[ sortNum ] = key;
        sortIdx[ sortNum ] = sortNum;
        ++sortNum;
    }

    /// <summary>
    /// With fewer than two keys there is nothing to sort. The two sort modes differ only in the
    /// flag passed to QuickSort_Float.
    /// </summary>
    public void SortFormPartsLayer()
    {
        if ( sortNum <= 1 )
        {
            return;
        }
        if ( formSortMode == FormSortMode.ExecutionOrder )
        {
            Misc.QuickSort_Float( sortPrm, sortIdx, 0, 0, sortNum - 1 );
        }
        else
        {
			Misc.QuickSort_Float( sortPrm, sortIdx, 1, 0, sortNum - 1 );
        }
    }

    /// <summary>
    /// Searches the sorted keys for the first exact match and returns its position. For example, if
    /// sortPrm is [1.0, 2.0, 3.0], key 2.0 gives 1. An empty buffer or a key not found gives 0, the
    /// same as the first position, and duplicate keys give the earliest match.
    /// </summary>
    public int GetSortingOrder( float key )
    {
        if ( sortNum <= 0 )
        {
            return 0;
        }

        for ( int i = 0 ; i < sortNum ; ++i )
        {
            if ( sortPrm[i] == key )
            {
                return i;
            }
        }
        return 0;
    }
}
