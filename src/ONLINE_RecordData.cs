/// <summary>
/// Records, per control mode, the highest pro-wrestling evaluation passed in and how many times
/// each ONLINE_ISSUE occurred. MANUAL updates the manual fields, and any other mode updates the
/// logic fields. A stored evaluation only ever rises, since lower values are ignored. The issue
/// arrays are counters with one slot per ONLINE_ISSUE value below MAX.
/// </summary>
public class OnLine_RecordData {

	public int		Style_Prowrestling_Manual ;			// プロレス評価の手動で選択した際の最大値（S ～ D）
	public int		Style_Prowrestling_Logic ;			// プロレス評価のロジック指定により選択された際の最大値（S ～ D）
	public int[]	Style_Shoot_Manual ;				// 手動選択された反則行為、噛みつき、凶器使用の最大値
	public int[]	Style_Shoot_Logic ;					// ロジック選択された反則行為、噛みつき、凶器使用の最大値

	public OnLine_RecordData() {
		Style_Prowrestling_Logic	= 0 ;
		Style_Prowrestling_Manual	= 0 ;
		Style_Shoot_Logic	= new int[ (int)ONLINE_ISSUE.MAX ] ;
		Style_Shoot_Manual	= new int[ (int)ONLINE_ISSUE.MAX ] ;
	}

	public void Set_Prowrestling_Evalute( ONLINE_CONTROL ctrl, int evalute ) {
		if( ctrl == ONLINE_CONTROL.MANUAL ) {		// マニュアル指定
			if( Style_Prowrestling_Manual <= evalute )	Style_Prowrestling_Manual = evalute ;
		} else {									// ロジック指示
			if( Style_Prowrestling_Logic <= evalute )	Style_Prowrestling_Logic = evalute ;
		}
	}

	public void Set_Shoot_Issue( ONLINE_CONTROL ctrl, ONLINE_ISSUE issue ) {
		if( ctrl == ONLINE_CONTROL.MANUAL ) {		// マニュアル指定
			Style_Shoot_Manual[ (int)issue ] ++ ;
		} else {									// ロジック指示
			Style_Shoot_Logic[ (int)issue ] ++ ;
		}
	}
}
