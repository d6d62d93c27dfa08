/// <summary>
/// Bundles eight flags that describe what a player may do in one state. PlayerStatusDataMan maps a
/// PlStateEnum value to the row of PlayerStatusDataTbl at that integer value. The lookup returns
/// null for values below zero or at or above PlStateEnum.End, so row order must follow the enum
/// order exactly. A value below End but past the last row would throw IndexOutOfRangeException.
/// Rows are shared static instances with public fields, so writing to a returned object changes it
/// for every caller.
/// </summary>
public class PlayerStatusData
{
	/// <summary>
	/// True only in the first ten rows, Stay through ReadyCounter.
	/// </summary>
	public bool controllable;
	/// <summary>
	/// True only for Stay, Walk, Run and DashNormal.
	/// </summary>
	public bool runnable;
	/// <summary>
	/// Set in Ready4Attack, Attack_Post and a few unlabeled rows.
	/// </summary>
	public bool counterable;
	/// <summary>
	/// True in the same four rows as runnable.
	/// </summary>
	public bool autoChangeDir;
	/// <summary>
	/// False only in posture_Down_Front and posture_Down_Back.
	/// </summary>
	public bool anmLoop;
  	/// <summary>
  	/// True for Stay through UpperReady and for ReadyCounter; false for UpperReady4Top, ReadyNormal
  	/// and every later row.
  	/// </summary>
  	public bool updateTarget;
	/// <summary>
	/// True only in the two Attack_Netaunchi_Top rows and a few unlabeled rows.
	/// </summary>
	public bool isOccupySideCorner;
	public bool comWaitDown;			//  com wait 歩き状態 目標値を落とす

	/// <summary>
	/// The arguments are all bool and taken in field order, so swapping two of them compiles and
	/// silently changes a state's behaviour.
	/// </summary>
	public PlayerStatusData( bool cont, bool run, bool counter, bool auto_change_dir, bool loop, bool update_target, bool oc_side_corner, bool com_wait_down )
	{
		controllable = cont;
		runnable = run;
		counterable = counter;
		autoChangeDir = auto_change_dir;
		anmLoop = loop;
		updateTarget = update_target;
		isOccupySideCorner = oc_side_corner;
		comWaitDown = com_wait_down;
	}
}

public class PlayerStatusDataMan
{
	public static PlayerStatusData GetPlayerStatusData( PlStateEnum st )
	{
		// Bounds come from the enum's End member, not from the table length.
		if( (int)st < 0 || (int)st >= (int)PlStateEnum.End )
			return null;

		// Returns the shared row itself, not a copy.
		return PlayerStatusDataTbl[(int)st];
	}

	/// <summary>
	/// One row per PlStateEnum value, in enum order. The eighth column in each row is comWaitDown.
	/// </summary>
	public static PlayerStatusData[] PlayerStatusDataTbl = new PlayerStatusData[]
	{
		//コントローラー、走る、カウンター、自動方向転換、anm loop指定、PlIdx変更のプログラム側対応、すみっこ、		
		new PlayerStatusData( true,     true,	false,		true,   true,   true,   false,	false	),	// Stay								
		new PlayerStatusData( true,     true,	false,		true,   true,   true,   false,	true	),	// Walk								
		new PlayerStatusData( true,     true,	false,		true,   true,   true,   false,	false	),	// Run								
		new PlayerStatusData( true,     true,	false,		true,   true,   true,   false,	false	),	// DashNormal						
		new PlayerStatusData( true,     false,	false,		false,  true,   true,   false,	false	),	// DashLong							
		new PlayerStatusData( true,     false,	true,		false,  true,   true,   false,	false	),	// Ready4Attack						
		new PlayerStatusData( true,     false,	false,		false,  true,   true,   false,	false	),	// UpperReady						
		new PlayerStatusData( true,     false,	false,		false,  true,   false,  false,	false	),	// UpperReady4Top						
		new PlayerStatusData( true,     false,	false,		false,  true,   false,  false,	false	),	// ReadyNormal						
		new PlayerStatusData( true,     false,	false,		false,  true,   true,   false,	false	),	// ReadyCounter						
		
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_NormalPost					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_LowAndRopePost				
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_Running						
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	true	),	// Attack_Post							
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_Chop							
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_DrpKik_Low					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Attack_DrpKik_Middle				
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_Netaunchi_Low				
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),	// Attack_Netaunchi_Middle			
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  true,	false	),	// Attack_Netaunchi_Top_Postmatome	
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  true,	false	),	// Attack_Netaunchi_Top_PostFinish	
		
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_DrpKkik_Low					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_DrpKkik_Middle				
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_DrpKkik_Top					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_Netaunchi_Low					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Upper_Netaunchi_Middle				
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  true,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  true,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  true,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	true,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	true	),
		
		new PlayerStatusData( false,    false,	false,		false,  false,  false,  false,	true	),	// posture_Down_Front							
		new PlayerStatusData( false,    false,	false,		false,  false,  false,  false,	false	),	// posture_Down_Back					
		new PlayerStatusData( false,    false,	false,		false,  true,   false,  false,	false	),	// Defence_Post						
	};

}
