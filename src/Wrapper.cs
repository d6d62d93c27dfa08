/// <summary>
/// UnityとかUnityの拡張機能とかcs側はMatch_Logicを除いてここを経由
/// </summary>
public class Wrapper { 

	//
	//	マッチEffect_SEの呼び出し
	//
	public static void Gen_SE_Call( MatchSEEnum seid) {

		//	FastForwardScene中はSEを抑制する

		var main = MatchMain.GetInst();

		if(main.isFastForwardMatch) {

			// During fast-forward, once the fade has finished, only every twentieth frame plays
			// its sound. For example, frame 40 plays and frame 41 is dropped.
			if( Fade.GetInst().IsFadeFinish() )
			{
				if( (main.MchFrameCnt % 20) != 0 )
				{
					return;
				}
			}
		}

		Menu_SoundManager.Play_MatchSE( seid, 1.0f );
	}

	public static void FadeOut_STM() {
	}
}
