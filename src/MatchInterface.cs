/*
 * In an Endless battle royal, rmi_sync goes through player slots 0 to 7 and lowers FormRen.dcnt by
 * one for each present player who has lost.
 */
using UnityEngine;

public class MatchInterface : MonoBehaviour
{
	public MatchInterface()
	{
	}

    private static void rmi_sync()
	{
		for ( int pl_idx = 0 ; pl_idx < 8 ; ++pl_idx )
		{
			Player player = PlayerMan.GetInst().GetPlObj( pl_idx );
			if ( player == null ) continue;

            if ( GlobalWork.GetInst().MatchSetting.BattleRoyalKind == BattleRoyalKindEnum.Endless && player.isLose == true )
            {
                // dcnt stops at zero and never goes negative.
                if ( player.FormRen.dcnt != 0 )
			    {
				    player.FormRen.dcnt--;
			    }
            }
		}
	}
};
