/*
 * Steers a player automatically by producing pad input each frame instead of reading a real
 * controller. Start_FoceControl picks a mode, and each call to MakeKeyData_ForceControl clears the
 * held value (padOn) and the pressed value (padPush), runs the routine for that mode, and returns
 * both through its out parameters. The routines read the player's zone and position and query the
 * Ring collision helpers to choose directions: back into the ring, to a tag-partner corner on the
 * apron, out after a loss, to a neutral corner, to a second's waiting spot, or through the
 * entrance walk. Because both outputs are rebuilt every call, a routine only ever describes the
 * current frame, and the step field carries the entrance sequences across frames. Arrival is
 * reported through isComplete or the player's own End_ForceControl, and some routines also change
 * the player's state, controller or sleep flag.
 */
using UnityEngine;
using Rewired;

public class PlayerForcedController
{
	/// <summary>
	/// Start position for each entrance scene, indexed by (int)venue.entranceSceneKind.
	/// FoceControl_EntranceScene_GoToStage copies the whole Vector3, including z, into the player's
	/// position on step 0. The same index must stay valid for EntranceScene_StageCenterPos, so both
	/// tables need the same order and length.
	/// </summary>
	public static Vector3[] EntranceScene_GoToStage_StartPosTbl =
	{
		new Vector3( 17.7f, 13.7f , 1.5f ),	//Venue03

		new Vector3( 18.2f,  9.7f , 1.5f ),	//Venue04

		new Vector3( 17.9f,  9.4f , 1.0f ),	//Venue05

		new Vector3( 19f,  19f , 1f ),	//Venue07
	};
	/// <summary>
	/// Stage centre for each entrance scene, in the same order as the start table. The entries are
	/// built as Vector3 and stored through Unity's implicit Vector3-to-Vector2 conversion, so only
	/// x and y are kept. Each player's offset from the on-stage table is added to this centre to
	/// get the stage waiting point.
	/// </summary>
	public static Vector2[] EntranceScene_StageCenterPos =
	{
		new Vector3( 14.0f, 14.0f ),	//Venue03

		new Vector3( 13.0f, 13.0f ),	//Venue04

		new Vector3( 13.0f, 13.0f ),	//Venue05

		new Vector3( 13.5f, 13.5f ),	//Venue07
	};

	//総数4人、総数毎、入場インデックスごとにリング上の配置
	static Vector2[,] EntranceScene_GoToStage_WaitPosOnStage =
	{
	    //一人
		{new Vector2( 0.0f , 0.0f ), Vector2.zero, Vector2.zero, Vector2.zero },

	    //二人
		{new Vector2( -0.77f , 0.77f ), new Vector2(  0.77f , -0.77f ), Vector2.zero, Vector2.zero },

	    //三人
		{new Vector2( -1f , 1f ), new Vector2(  1f , -1f ), new Vector2(  0f , 0f ), Vector2.zero },

	    //四人
		{new Vector2( -1f , -1f ), new Vector2( -1f , 1f ), new Vector2(  1f , -1f ), new Vector2(  0f , 0f )},
	};


	//総数4人、総数毎、退場インデックスごとにリング上の配置
	static Vector2[,] EntranceScene_GoToRing_WaitPosOnRing =
	{
	    //一人
		{new Vector2( 0.0f , 0.0f ), Vector2.zero, Vector2.zero, Vector2.zero },

	    //二人
		{new Vector2( -1f , 1f ), new Vector2(  1f , -1f ), Vector2.zero, Vector2.zero },

	    //三人
		{new Vector2( -1.5f , 1.5f ), new Vector2(  1.5f , -1.5f ), new Vector2(  0f , 0f ), Vector2.zero },

	    //四人
		{new Vector2( -1.5f , -1.5f ), new Vector2(  1.5f , -1.5f ), new Vector2( -1.5f , 1.5f ), new Vector2(  0f , 0f )},
	};

	/// <summary>
	/// Maps (int)plObj.SecondPos to the ring quadrant the second's waiting spot lies in. The four
	/// quadrants repeat twice, so SecondPos values four apart share a quadrant.
	/// FoceControl_SecondStandby compares this quadrant with the player's current quadrant to
	/// decide between walking straight to the spot and going around the ring first.
	/// </summary>
	static AreaEnum[] second_standby_area_tbl = {   AreaEnum.LD, AreaEnum.RD,
											        AreaEnum.LU, AreaEnum.RU,
											        AreaEnum.LD, AreaEnum.RD,
											        AreaEnum.LU, AreaEnum.RU };

	/// <summary>
	/// Default held direction used by FoceControl_SecondStandby when the player is outside the ring
	/// but in a different quadrant from the target, indexed by (int)sec_area. The zero entries mean
	/// no direction; the cases that follow can replace the value.
	/// </summary>
	static PadBtnEnum[] _dif_area = {   0, 0,
                                        PadBtnEnum.Dir_L, PadBtnEnum.Dir_R,
                                        PadBtnEnum.Dir_L, PadBtnEnum.Dir_R };

    /// <summary>
    /// Direction pressed once to stop a running player, indexed by (int)plObj.PlDir.
    /// MakeKeyData_ForceControl uses it ahead of every mode, so the table needs an entry for each
    /// PlDir value that can occur while running.
    /// </summary>
    static PadBtnEnum[] _RunStopWay = {		PadBtnEnum.Dir_R,
											PadBtnEnum.Dir_U,
											PadBtnEnum.Dir_D,
											PadBtnEnum.Dir_L,
											PadBtnEnum.Dir_D,
											PadBtnEnum.Dir_U   };

    // =========================================================
    //
    // =========================================================
    private ForceCtrlEnum mode;

    private const float SidePlayerPos = 1.0f;

    /// <summary>
    /// The player being steered. Every routine reads its Zone, PlPos and related fields and may
    /// change its state.
    /// </summary>
    private Player plObj;

    /// <summary>
    /// Directions held this frame. MakeKeyData_ForceControl resets it to 0 before each routine
    /// runs, so routines that use |= build the value up from nothing within a single call.
    /// </summary>
    private PadBtnEnum padOn;

    /// <summary>
    /// Button pressed this frame, reset together with padOn. Some routines store a direction here
    /// (Dir_D on a corner post, for example) so it is sent as a single press rather than held.
    /// </summary>
    private PadBtnEnum padPush;

    /// <summary>
    /// Sub-phase counter for the entrance routines. Start_FoceControl and End_FoceControl reset it
    /// to 0; the other modes ignore it.
    /// </summary>
    private int step;

    /// <summary>
    /// Set by End_FoceControl and by the entrance routines when the player reaches the waiting
    /// point; cleared by Start_FoceControl.
    /// </summary>
    private bool isComplete;

    /// <summary>
    /// Number of players entering together. Used as row (value - 1) of the entrance position
    /// tables, so it has to be 1 to 4.
    /// </summary>
    public int entranceTotalPlayerNum;

    /// <summary>
    /// This player's column in the entrance position tables; it has to be below
    /// entranceTotalPlayerNum, or the player reads a Vector2.zero filler entry or an index outside
    /// the array.
    /// </summary>
    public int entrancePlayerIdx;

    /// <summary>
    /// While true, MakeKeyData_ForceControl returns with no input and leaves mode and step as they
    /// are.
    /// </summary>
    public bool pause;

    /// <summary>
    /// Selects the line the player follows toward the stage on entrance step 1: RingIn uses y = x,
    /// any other value uses a slope-1 line through the player's own waiting point.
    /// </summary>
    public EntranceScane_StageEnterType stageEnterType;

    // =========================================================
    //
    // =========================================================
    public PlayerForcedController( Player pl )
    {
        // The controller keeps this reference for its whole life; nothing here replaces it.
        plObj = pl;
    }

    /// <summary>
    /// Begins a new forced sequence. Resetting step is required for the entrance modes, which start
    /// from step 0 and teleport the player there.
    /// </summary>
    public void Start_FoceControl( ForceCtrlEnum md )
    {
        mode = md;

        step = 0;

        isComplete = false;
    }

    /// <summary>
    /// Stops forced input: mode None matches no case in MakeKeyData_ForceControl, so later calls
    /// return empty input unless the player is running.
    /// </summary>
    public void End_FoceControl()
    {
        mode = ForceCtrlEnum.None;

        step = 0;

        isComplete = true;
    }

    /// <summary>
    /// Polled by callers; the entrance modes set it to true while mode remains unchanged.
    /// </summary>
    public bool IsComplete()
    {
        return isComplete;
    }

    //====================================================
    //    リング監視カメラ→リング内へ誘導
    //====================================================
    void FoceControl_GoBackToRing( bool auto_end = true, bool direct_in = true )
    {
        // Routes the player back inside the ring. Outside the ring the choice is made per quadrant
        // of the around-ring rhombus: far from the diagonal band the player walks along one axis,
        // and inside the band it walks diagonally inward and presses a button to climb in.
        // auto_end false leaves the mode running once the player is in the ring, and direct_in
        // false switches the climb button from Atk_L to Atk_M; FoceControl_EntranceScene_GoToRing
        // calls it with both false.
        AreaEnum area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );


        PadBtnEnum push_btn = PadBtnEnum.Atk_L;

        if( !direct_in){
            push_btn = PadBtnEnum.Atk_M;
        }

        // The climb button is pressed only when this check is true, so far from the ring the
        // player just walks diagonally inward.
        bool call_cont_around = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

        switch ( plObj.Zone )
        {
            case ZoneEnum.InRing:


                // Once inside the ring nothing is held; ending is left to the player's
                // End_ForceControl, or to the caller when auto_end is false.
                if (auto_end)
                {
                    plObj.End_ForceControl();
                }
                break;

            case ZoneEnum.OutOfRing:

                // Quadrant areas other than the four corners set nothing, so the player stays
                // still that frame.
                switch( area_around )
                {
                    case AreaEnum.LU:
                        // Band test around the quadrant's diagonal. Example in LU at (-3, 2): -x +
                        // 3.53 = 6.53 and -x - 3.53 = -0.53, so y = 2 is inside the band and the
                        // player walks Dir_RD. At (-1, 5), 5 > 4.53, so it walks Dir_D back toward
                        // the band first.
                        if( plObj.PlPos.y > -plObj.PlPos.x + 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < -plObj.PlPos.x - 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_R;
                        }
                        else
                        {
                            // Inside the band the diagonal points at the ring. The other quadrants
                            // mirror this with the band turned to their own diagonal and the
                            // direction reversed.
                            padOn = PadBtnEnum.Dir_RD;

                            if( call_cont_around )
                            {
                                padPush = push_btn;
                            }
                        }
                        break;


                    case AreaEnum.RU:
                        if( plObj.PlPos.y < plObj.PlPos.x - 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_L;
                        }
                        else if( plObj.PlPos.y > plObj.PlPos.x + 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_LD;

                            if( call_cont_around )
                            {
                                padPush = push_btn;
                            }
                        }
                        break;

                    case AreaEnum.LD:
                        if( plObj.PlPos.y < plObj.PlPos.x - 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else if( plObj.PlPos.y > plObj.PlPos.x + 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_R;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_RU;

                            if( call_cont_around )
                            {
                                padPush = push_btn;
                            }
                        }
                        break;
                    case AreaEnum.RD:
                        if( plObj.PlPos.y >  -plObj.PlPos.x + 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_L;
                        }
                        else if( plObj.PlPos.y < -plObj.PlPos.x - 3.53f )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_LU;

                            if( call_cont_around )
                            {
                                padPush = push_btn;
                            }
                        }
                        break;
                }

                break;

            case ZoneEnum.Apron:


                // On the apron the player walks along one axis until it is more than 2 units
                // inside the around-ring box edges (x1/x3 horizontally, y1/y3 vertically), then
                // walks diagonally inward and presses Atk_M.
                switch( area_around )
                {
                    case AreaEnum.LU:
                        // Example for LU: with x1 = -5 the player holds Dir_U while x < -3; after
                        // that, if y is still within 2 of y1 it holds Dir_D; otherwise it goes
                        // Dir_RD with Atk_M.
                        if( plObj.PlPos.x < Ring.inst.colData_AroundRing.x1 + 2 )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else if( plObj.PlPos.y > Ring.inst.colData_AroundRing.y1 - 2 )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_RD;
                            padPush = PadBtnEnum.Atk_M;
                        }
                        break;


                    case AreaEnum.RU:
                        if( plObj.PlPos.x > Ring.inst.colData_AroundRing.x3 - 2 )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else if( plObj.PlPos.y > Ring.inst.colData_AroundRing.y1 - 2 )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_LD;
                            padPush = PadBtnEnum.Atk_M;
                        }
                        break;

                    case AreaEnum.LD:
                        if( plObj.PlPos.x < Ring.inst.colData_AroundRing.x1 + 2 )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < Ring.inst.colData_AroundRing.y3 + 2 )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_M;
                        }
                        break;
                    case AreaEnum.RD:
                        if( plObj.PlPos.x > Ring.inst.colData_AroundRing.x3 - 2 )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < Ring.inst.colData_AroundRing.y3 + 2 )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_LU;
                            padPush = PadBtnEnum.Atk_M;
                        }
                        break;
                }
                break;

            case ZoneEnum.OnCornerPost:

                // On a corner post a single Dir_D press is sent and nothing is held.
                padPush = PadBtnEnum.Dir_D;
                break;

            case ZoneEnum.HorizontalRunway:
            case ZoneEnum.SlopeRunway:
            case ZoneEnum.Stage:

                // The runways and the stage share one rule: hold toward the diagonal y = x until
                // within 0.3 of it, then walk Dir_LD along it. Example at (4, 6): 6 > 4.3, so
                // Dir_D is held.
                if( plObj.PlPos.y > plObj.PlPos.x + 0.3f )
                {
                    padOn = PadBtnEnum.Dir_D;
                }
                else if( plObj.PlPos.y < plObj.PlPos.x - 0.3f )
                {
                    padOn = PadBtnEnum.Dir_L;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_LD;
                }

                break;
        }
    }

    //====================================================
    //    アプロン監視カメラ→アプロン内の左角地点
    //====================================================
    void FoceControl_GoBackToApron_LeftCorner_U()
    {
        // Walks a tag partner to the upper-left standby corner on the apron. The direction is
        // built in the local pad_btn, which starts at 0 and replaces padOn at the end, so zones
        // and areas not listed leave the player standing. Arrival is detected only in the Apron/LU
        // case, where the player's own force control is ended.
        VenueSetting venue = Ring.inst.venueSetting;

        PadBtnEnum pad_btn = 0;

        bool call_cont_around = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

        AreaEnum ap_area_ring = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        // Height of the standby point, scaled by 0.020833332 wherever it is used. LeftCorner_U2
        // uses 75 instead of 45, placing the target higher along the same corner.
        float corner_pos = 45f;
        if( plObj.TagStandbyPos == TagStandbyPosEnum.LeftCorner_U2 )
        {
            corner_pos = 75f;
        }

        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                // True when the player touches the in-ring octagon edge within the given margin.
                // Along the edge the player moves only vertically to reach the band; away from it
                // the player also moves left.
                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );
                float predict = plObj.PlPos.y;

                // In-ring band for corner_pos 45: (45 + 17) × 0.020833332 ≈ 1.292 and (45 + 13) ×
                // 0.020833332 ≈ 1.208. For 75 the band is about 1.833 to 1.917. Above it the
                // player goes down, below it up, inside it left toward the ropes.
                if( predict >( corner_pos + 17f ) * 0.020833332f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_D;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_LD;
                    }

                }
                else if( predict < ( corner_pos + 13f ) * 0.020833332f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_U;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_LU;
                    }
                }
                else
                {
                    // Pressing Atk_M while holding Dir_LU at the edge in the octagon's LU area
                    // moves the player out toward the apron. Anywhere else in the band the player
                    // only holds Dir_L.
                    if( call_cont_edge && ap_area_ring == AreaEnum.LU )
                    {
                        pad_btn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_M;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_L;
                    }
                }

                break;

            case ZoneEnum.OutOfRing:

                // Default for quadrants without their own case (RD): head left. The cases below
                // replace it.
                pad_btn = PadBtnEnum.Dir_L;

                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        if( plObj.PlPos.y < -plObj.PlPos.x - 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_R;
                        }
                        else if( plObj.PlPos.y > -plObj.PlPos.x + 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_RD;

                            if( call_cont_around )
                            {
                                padPush = PadBtnEnum.Atk_M;
                            }
                        }

                        break;
                    case AreaEnum.RU:

                        // With a horizontal runway the RU quadrant is crossed differently: below
                        // the line y = x the player moves down, above it keeps going left.
                        if( venue.runwayKind == RunwayKindEnum.Horizontal )
                        {
                            if( plObj.PlPos.y < plObj.PlPos.x )
                            {
                                pad_btn = PadBtnEnum.Dir_D;
                            }
                        }



                        break;
                    case AreaEnum.LD:

                        pad_btn = PadBtnEnum.Dir_U;

                        break;
                }
                break;

            case ZoneEnum.HorizontalRunway:

                pad_btn = PadBtnEnum.Dir_L;

				// On the horizontal runway the player heads left, and switches to Dir_LU plus
				// Atk_M only when it is clear of the outer octagon edge, not inside the
				// around-ring shape, and within the runway trigger for index 0. The RightCorner_D
				// routine uses index 3 and the opposite diagonal.
				bool isEdgeOut   = Ring.inst.TestCollision_OctagonEdge_OutOfRing( 0.020833332f, plObj.PlPos );

			    bool isAroundIn  = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

				bool isTriggerLU = Ring.inst.TestCollision_InsideHorizontalRunway( plObj.PlPos , 0 , 0.062499996f );

				if( ( !isEdgeOut ) && ( !isAroundIn ) && ( isTriggerLU ) )
				{
                    pad_btn = PadBtnEnum.Dir_LU;
                    padPush = PadBtnEnum.Atk_M;
                }
                break;

            case ZoneEnum.Apron:

                switch( ap_area_around )
                {
                    case AreaEnum.LU:
                        // Apron band for corner_pos 45: 47 × 0.020833332 ≈ 0.979 and 43 ×
                        // 0.020833332 ≈ 0.896. A player at y = 1.0 holds Dir_D, at y = 0.8 holds
                        // Dir_R, and in between counts as arrived.
                        if( plObj.PlPos.y > (corner_pos+2.0f) * 0.020833332f )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < (corner_pos-2.0f) * 0.020833332f )
                        {
                            pad_btn = PadBtnEnum.Dir_R;
                        }
                        else
                        {
                            // On arrival the player is marked as standing by, its force control is
                            // ended, and any sally state and running AI action are cleared.
                            // pad_btn stays 0, so nothing is held that frame.
                            plObj.isTagPartnerStandby = true;

                            plObj.End_ForceControl();

                            //2020/03/20　ピンチで経由する場合はtrueになるのでFalseに
                            plObj.isSallying = false;
                            plObj.sallyTime = 0;

                            //2020/03/28　経由時に動作が終了しないことがあるので強制終了に
                            plObj.plCont_AI.EndAIAct();
                        }

                        break;
                    case AreaEnum.RU:

                        // Apron RU: right of the octagon's x3 plus 0.1 the player walks left;
                        // otherwise Dir_RU with Atk_M.
                        if( plObj.PlPos.x > Ring.inst.ApronCol_Octagon.x3 + 0.1f  )
                        {
                            pad_btn = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_M;
                        }
                        break;

                    case AreaEnum.LD:
                        pad_btn = PadBtnEnum.Dir_LD;
                        padPush = PadBtnEnum.Atk_M;
                        break;

                    case AreaEnum.RD:
                        pad_btn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_M;
                        break;
                }

                break;
        }

        // Replaces whatever padOn held. A padPush chosen above still goes out with it.
        padOn = pad_btn;
    }

    //====================================================
    //    アプロン監視カメラ→アプロン内の右角地点
    //====================================================
    void FoceControl_GoBackToApron_RightCorner_U()
    {
        // Mirror of the upper-left routine for the upper-right standby corner: the in-ring band
        // and apron band use the same corner_pos arithmetic (45, or 75 for RightCorner_U2),
        // directions are flipped left/right, and arrival is detected in the Apron/RU case.
        PadBtnEnum pad_btn = 0;

        bool call_cont_around = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f);

        AreaEnum ap_area_ring   = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        float corner_pos = 45f;
        if( plObj.TagStandbyPos == TagStandbyPosEnum.RightCorner_U2 )
        {
            corner_pos = 75f;
        }
        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );
                float predict = plObj.PlPos.y;

                // Same thresholds as the left routine, about 1.208 to 1.292 for corner_pos 45. In
                // the band the player goes right, or presses Atk_M with Dir_RU when it touches the
                // edge in the octagon's RU area.
                if( predict >( corner_pos + 17f ) * 0.020833332f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_D;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_RD;
                    }

                }
                else if( predict < ( corner_pos + 13f ) * 0.020833332f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_U;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_RU;
                    }
                }
                else
                {
                    if( call_cont_edge && ap_area_ring == AreaEnum.RU )
                    {
                        pad_btn = PadBtnEnum.Dir_RU;
                        padPush = PadBtnEnum.Atk_M;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_R;
                    }
                }

                break;

            // Outside the ring every quadrant but RU has a plain direction. RU uses the same ±3.53
            // diagonal band test as FoceControl_GoBackToRing and presses Atk_M only when the
            // around-ring check passes.
            case ZoneEnum.OutOfRing:

                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        pad_btn = PadBtnEnum.Dir_R;

                        break;
                    case AreaEnum.RU:

                        if( plObj.PlPos.y > plObj.PlPos.x + 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < plObj.PlPos.x - 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_LD;

                            if ( call_cont_around)
                            {
                                padPush = PadBtnEnum.Atk_M;
                            }
                        }

                        break;
                    case AreaEnum.LD:

                        pad_btn = PadBtnEnum.Dir_R;

                        break;
                    case AreaEnum.RD:

                        pad_btn = PadBtnEnum.Dir_U;

                        break;
                }
                break;


            case ZoneEnum.HorizontalRunway:

                // On the horizontal runway this routine always holds Dir_LD, without the trigger
                // tests the left routines use.
                pad_btn = PadBtnEnum.Dir_LD;

				break;

            case ZoneEnum.Apron:

                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        pad_btn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                    case AreaEnum.RU:
                        // Arrival band on the apron for corner_pos 45 is y between about 0.896 and
                        // 0.979. Above it the player goes down, below it goes left.
                        if( plObj.PlPos.y > (corner_pos+2.0f) * 0.020833332f )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < (corner_pos-2.0f) * 0.020833332f )
                        {
                            pad_btn = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            // Same arrival handling as the upper-left routine; nothing is held
                            // that frame.
                            plObj.isTagPartnerStandby = true;

                            plObj.End_ForceControl();

                            //2020/03/20　ピンチで経由する場合はtrueになるのでFalseに
                            plObj.isSallying = false;
                            plObj.sallyTime = 0;

                            //2020/03/28　経由時に動作が終了しないことがあるので強制終了に
                            plObj.plCont_AI.EndAIAct();
                        }
                        break;
                    case AreaEnum.LD:

                        pad_btn = PadBtnEnum.Dir_LD;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                    case AreaEnum.RD:

                        pad_btn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                }

                break;
        }



        padOn = pad_btn;
    }

    //====================================================
    //    アプロン監視カメラ→アプロン内の左角地点
    //====================================================
    void FoceControl_GoBackToApron_LeftCorner_D()
    {
        // Walks a tag partner to the lower-left standby corner. The target heights are fixed
        // numbers rather than corner_pos, and arrival is detected in the Apron/LD case.
        VenueSetting venue = Ring.inst.venueSetting;

        PadBtnEnum pad_btn = 0;

        bool call_cont_around =Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f ) ;

        AreaEnum ap_area_ring = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );
                float predict = plObj.PlPos.y;

                // In-ring band: y from -0.6458333 to -0.56249994. Example: y = -0.3 is above the
                // band, so the player goes Dir_D when touching the edge or Dir_LD otherwise.
                if( predict > -0.56249994f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_D;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_LD;
                    }

                }
                else if( predict < -0.6458333f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_U;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_LU;
                    }
                }
                else
                {
                    // In the band the player goes left, or presses Atk_M with Dir_LD at the
                    // octagon edge in the LD area to leave the ring.
                    if( call_cont_edge && ap_area_ring == AreaEnum.LD )
                    {
                        pad_btn = PadBtnEnum.Dir_LD;
                        padPush = PadBtnEnum.Atk_M;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_L;
                    }
                }

                break;

            case ZoneEnum.OutOfRing:

                // Outside the ring LD uses the ±3.53 diagonal band, RU has the horizontal-runway
                // adjustment, and LU and RD head down and left respectively.
                switch( ap_area_around )
                {
                    case AreaEnum.LU:
                        pad_btn = PadBtnEnum.Dir_D;
                        break;

                    case AreaEnum.RU:

                        pad_btn = PadBtnEnum.Dir_L;

                        if( venue.runwayKind == RunwayKindEnum.Horizontal )
                        {
                            if( plObj.PlPos.y < plObj.PlPos.x )
                            {
                                pad_btn = PadBtnEnum.Dir_D;
                            }
                        }
                        break;

                    case AreaEnum.RD:

                        pad_btn = PadBtnEnum.Dir_L;

                        break;

                    case AreaEnum.LD:

                        if( plObj.PlPos.y >  plObj.PlPos.x + 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_R;
                        }
                        else if( plObj.PlPos.y < plObj.PlPos.x - 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_RU;

                            if( call_cont_around )
                            {
                                padPush = PadBtnEnum.Atk_M;
                            }
                        }

                        break;
                }
                break;


            case ZoneEnum.HorizontalRunway:

                pad_btn = PadBtnEnum.Dir_L;

				bool isEdgeOut   = Ring.inst.TestCollision_OctagonEdge_OutOfRing( 0.020833332f, plObj.PlPos );

			    bool isAroundIn  = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

				bool isTriggerLU = Ring.inst.TestCollision_InsideHorizontalRunway( plObj.PlPos , 0 , 0.062499996f );

				if( ( !isEdgeOut ) && ( !isAroundIn ) && ( isTriggerLU ) )
				{
                    pad_btn = PadBtnEnum.Dir_LU;
                    padPush = PadBtnEnum.Atk_M;
                }

                break;

            case ZoneEnum.Apron:

                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        pad_btn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                    case AreaEnum.RU:

                        if( plObj.PlPos.x > Ring.inst.ApronCol_Octagon.x3 + 0.1f  )
                        {
                            pad_btn = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_M;
                        }

                        break;

                    case AreaEnum.LD:

                        // Apron band: y from -0.93749994 to -0.8541666. Example: y = -0.7 is above
                        // it, and this routine holds Dir_R there, not Dir_D.
                        if( plObj.PlPos.y > -0.8541666f )
                        {
                            pad_btn = PadBtnEnum.Dir_R;
                        }
                        else if( plObj.PlPos.y < -0.93749994f )
                        {
                            pad_btn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            // Arrival; same handling as the other corner routines.
                            plObj.isTagPartnerStandby = true;

                            plObj.End_ForceControl();

                            //2020/03/20　ピンチで経由する場合はtrueになるのでFalseに
                            plObj.isSallying = false;
                            plObj.sallyTime = 0;

                            //2020/03/28　経由時に動作が終了しないことがあるので強制終了に
                            plObj.plCont_AI.EndAIAct();
                        }
                        break;
                    case AreaEnum.RD:

                        pad_btn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                }

                break;
        }

        padOn = pad_btn;
    }
    //====================================================
    //    アプロン監視カメラ→アプロン内の右角地点
    //====================================================
    void FoceControl_GoBackToApron_RightCorner_D()
    {
        // Mirror of the lower-left routine for the lower-right corner, with the same fixed y
        // thresholds and arrival in the Apron/RD case.
        VenueSetting venue = Ring.inst.venueSetting;

        PadBtnEnum pad_btn = 0;

        bool call_cont_around =Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f) ;

        AreaEnum ap_area_ring = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );
                float predict = plObj.PlPos.y;

                if( predict > -0.56249994f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_D;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_RD;
                    }

                }
                else if( predict < -0.6458333f )
                {
                    if( call_cont_edge )
                    {
                        pad_btn = PadBtnEnum.Dir_U;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_RU;
                    }
                }
                else
                {
                    if( call_cont_edge && ap_area_ring == AreaEnum.RD )
                    {
                        pad_btn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_M;
                    }
                    else
                    {
                        pad_btn = PadBtnEnum.Dir_R;
                    }
                }

                break;

            case ZoneEnum.OutOfRing:

                // Outside the ring: RD uses the diagonal band; with a horizontal runway, RU
                // switches from Dir_D to Dir_L once the player is above y = x.
                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        pad_btn = PadBtnEnum.Dir_D;

                        break;

                    case AreaEnum.RU:

                        pad_btn = PadBtnEnum.Dir_D;

                        if( venue.runwayKind == RunwayKindEnum.Horizontal )
                        {
                            if( plObj.PlPos.y > plObj.PlPos.x  )
                            {
                                pad_btn = PadBtnEnum.Dir_L;
                            }
                        }

                        break;
                    case AreaEnum.LD:

                        pad_btn = PadBtnEnum.Dir_R;

                        break;
                    case AreaEnum.RD:

                        if( plObj.PlPos.y < -plObj.PlPos.x - 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_U;
                        }
                        else if( plObj.PlPos.y > -plObj.PlPos.x + 3.53f )
                        {
                            pad_btn = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_LU;

                            if( call_cont_around )
                            {
                                padPush = PadBtnEnum.Atk_M;
                            }
                        }

                        break;
                }
                break;


            case ZoneEnum.HorizontalRunway:

                pad_btn = PadBtnEnum.Dir_D;

				bool isEdgeOut   = Ring.inst.TestCollision_OctagonEdge_OutOfRing( 0.020833332f, plObj.PlPos );

			    bool isAroundIn  = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

				// Runway trigger index 3 instead of 0. Passing the tests switches the hold from
				// Dir_D to Dir_RD with Atk_M.
				bool isTriggerLU = Ring.inst.TestCollision_InsideHorizontalRunway( plObj.PlPos , 3 , 0.062499996f );

				if( ( !isEdgeOut ) && ( !isAroundIn ) && ( isTriggerLU ) )
				{
                    pad_btn = PadBtnEnum.Dir_RD;
                    padPush = PadBtnEnum.Atk_M;
                }

                break;

            case ZoneEnum.Apron:

                switch( ap_area_around )
                {
                    case AreaEnum.LU:

                        pad_btn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_M;

                        break;
                    case AreaEnum.RU:

                        // Apron RU: while x is left of the octagon's x4 minus 0.1 the player holds
                        // Dir_D; past it, Dir_RU with Atk_M.
                        if( plObj.PlPos.x < Ring.inst.ApronCol_Octagon.x4 - 0.1f  )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            pad_btn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_M;
                        }

                        break;

                    case AreaEnum.LD:

                        pad_btn = PadBtnEnum.Dir_LD;
                        padPush = PadBtnEnum.Atk_M;

                        break;

                    case AreaEnum.RD:

                        // Apron RD arrival band, the same y range as the LD routine: above it
                        // Dir_D, below it Dir_R.
                        if( plObj.PlPos.y > -0.8541666f )
                        {
                            pad_btn = PadBtnEnum.Dir_D;
                        }
                        else if( plObj.PlPos.y < -0.93749994f )
                        {
                            pad_btn = PadBtnEnum.Dir_R;
                        }
                        else
                        {
                            plObj.isTagPartnerStandby = true;

                            plObj.End_ForceControl();

                            //2020/03/20　ピンチで経由する場合はtrueになるのでFalseに
                            plObj.isSallying = false;
                            plObj.sallyTime = 0;

                            //2020/03/28　経由時に動作が終了しないことがあるので強制終了に
                            plObj.plCont_AI.EndAIAct();
                        }
                        break;
                }

                break;
        }

        padOn = pad_btn;
    }

    //====================================================
    //   ゲーム描写用
    //   アプロン監視カメラ→アプロン中央まで誘導
    //====================================================
    void FoceControl_GoBackToApron()
    {
        //選択オーラを出してるときは 対象を持つか 移動できない位置の時にすぐ戻る
        if( plObj.weaponIdx >= 0 )
        {
            // While weaponIdx is 0 or more, only a Run press is sent and no routing happens.
            padPush = PadBtnEnum.Run;

            return;
        }

        // The slope runway, stage and corner post have fixed handling here; every other zone is
        // routed by the player's TagStandbyPos to one of the four corner routines. A TagStandbyPos
        // outside those six values produces no input.
        switch( plObj.Zone )
        {
            case ZoneEnum.SlopeRunway:

                padOn = PadBtnEnum.Dir_LD;

                break;

            case ZoneEnum.Stage:
                // On the stage the player holds down while above y = x and left otherwise.
                if( plObj.PlPos.y > plObj.PlPos.x    )
                {
                    padOn = PadBtnEnum.Dir_D;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_L;
                }

                break;

            case ZoneEnum.OnCornerPost:

                padPush = PadBtnEnum.Dir_D;

                break;

            default:

                switch( plObj.TagStandbyPos )
                {
                    case TagStandbyPosEnum.LeftCorner_U1:
                    case TagStandbyPosEnum.LeftCorner_U2:

                        FoceControl_GoBackToApron_LeftCorner_U();

                        break;

                    case TagStandbyPosEnum.RightCorner_U1:
                    case TagStandbyPosEnum.RightCorner_U2:

                        FoceControl_GoBackToApron_RightCorner_U();

                        break;

                    case TagStandbyPosEnum.LeftCorner_D:

                        FoceControl_GoBackToApron_LeftCorner_D();

                        break;

                    case TagStandbyPosEnum.RightCorner_D:

                        FoceControl_GoBackToApron_RightCorner_D();

                        break;
                }

                break;
        }

    }


    //====================================================
    //  負けてーカメラ→高さを元に左右の地点へ誘導
    //  逃げる方向も判断
    //====================================================
    void FoceControl_LoseAndExit_ToStage()
    {

        // Leaving after a loss for venues whose runway is slope or horizontal. Inside the ring the
        // player first lines up vertically, then walks right to the ropes and climbs out. Outside,
        // it heads up or right along the diagonal toward the runway. On the stage it is handed to
        // NoControl and put to sleep once the inside-stage test passes.
        AreaEnum ap_area_ring   = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_outer  = Ring.inst.GetColAreaInOctagon_OutOfRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        VenueSetting venue = Ring.inst.venueSetting;

        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                // Vertical band 1.8333333 to 1.9166665. Each early return leaves padPush empty, so
                // the player only walks until it is inside the band.
                if( plObj.PlPos.y < 1.8333333f )
                {
                    padOn = PadBtnEnum.Dir_U;

                    return;
                }
                else if( plObj.PlPos.y > 1.9166665f )
                {
                    padOn = PadBtnEnum.Dir_D;

                    return;
                }

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );

                // Atk_L with Dir_RU is pressed only at the octagon edge in the RU area. Away from
                // the edge the player walks right until it reaches it.
                if( call_cont_edge && ap_area_ring == AreaEnum.RU )
                {
                    padOn = PadBtnEnum.Dir_RU;
                    padPush = PadBtnEnum.Atk_L;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_R;
                }
                break;

            case ZoneEnum.OutOfRing:

                // Quadrant here comes from the outer octagon, not the around-ring rhombus. Areas
                // not listed hold Dir_R.
                switch( ap_area_outer )
                {
                    case AreaEnum.HCenter:

                        if( plObj.PlPos.x > 0f )
                        {
                            padOn = PadBtnEnum.Dir_U;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_R;
                        }

                        break;


                    case AreaEnum.RU:
                        //横方向ならば
                        if( venue.runwayKind == RunwayKindEnum.Horizontal )
                        {
                            // Within 0.041666664 of y = x with a horizontal runway neither branch
                            // sets padOn. Outside that band the player moves toward the diagonal,
                            // adding the Atk_L press only when the outside-runway collision test
                            // passes.
                            if( plObj.PlPos.y < plObj.PlPos.x - 0.041666664f )
                            {
                                if( Ring.inst.TestCollision_OutsideHorizontalRunway( 0.062499996f, plObj.PlPos ) )
                                {
                                    padOn = PadBtnEnum.Dir_LU;
                                    padPush = PadBtnEnum.Atk_L;
                                }
                                else
                                {
                                    padOn = PadBtnEnum.Dir_U;
                                }

                            }
                            else if( plObj.PlPos.y > plObj.PlPos.x + 0.041666664f )
                            {
                                if( Ring.inst.TestCollision_OutsideHorizontalRunway( 0.062499996f, plObj.PlPos ) )
                                {
                                    padOn = PadBtnEnum.Dir_RD;
                                    padPush = PadBtnEnum.Atk_L;
                                }
                                else
                                {
                                    padOn = PadBtnEnum.Dir_R;
                                }

                            }
                        }
                        else
                        {
                            if( plObj.PlPos.y < plObj.PlPos.x - 0.041666664f )
                            {
                                padOn = PadBtnEnum.Dir_U;
                            }
                            else if( plObj.PlPos.y > plObj.PlPos.x + 0.041666664f )
                            {
                                padOn = PadBtnEnum.Dir_R;
                            }
                            else
                            {
                                padOn = PadBtnEnum.Dir_RU;
                            }
                        }

                        break;
                    case AreaEnum.RD:
                        padOn = PadBtnEnum.Dir_U;
                        break;

                    default:
                        padOn = PadBtnEnum.Dir_R;
                        break;
                }
                break;

            case ZoneEnum.Apron:

                // On a slope-runway apron every quadrant uses the MatchData.DirKey_ToOutside entry
                // for the area plus Atk_L. Otherwise RU only holds Dir_RU, while other quadrants
                // use the table with Atk_L.
                if( venue.runwayKind == RunwayKindEnum.Slope )
                {
                    padOn = MatchData.DirKey_ToOutside[(int)ap_area_around];
                    padPush = PadBtnEnum.Atk_L;
                }
                else
                {
                    if( ap_area_around == AreaEnum.RU )
                    {
                        padOn = PadBtnEnum.Dir_RU;
                    }
                    else
                    {
                        padOn = MatchData.DirKey_ToOutside[(int)ap_area_around];
                        padPush = PadBtnEnum.Atk_L;
                    }
                }

                break;

            case ZoneEnum.OnCornerPost:

                padPush = PadBtnEnum.Dir_D;

                break;
            case ZoneEnum.HorizontalRunway:
            case ZoneEnum.SlopeRunway:

                // Runway rule: move toward y = x until within 0.041666664 of it, then walk Dir_RU
                // along it. Example at (2, 1): 1 < 2 - 0.0417, so Dir_U is held.
                if( plObj.PlPos.y < plObj.PlPos.x -0.041666664f  )
                {
                    padOn = PadBtnEnum.Dir_U;
                }
                else if( plObj.PlPos.y > plObj.PlPos.x + 0.041666664f )
                {
                    padOn = PadBtnEnum.Dir_R;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_RU;
                }

                break;

            case ZoneEnum.Stage:

                if( plObj.PlPos.y > plObj.PlPos.x + 0.041666664f )
                {
                    padOn = PadBtnEnum.Dir_R;
                }
                else if( plObj.PlPos.y < plObj.PlPos.x - 0.041666664f )
                {
                    padOn = PadBtnEnum.Dir_U;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_RU;
                }

				// When the inside-stage test for index 1 passes, the controller switches to
				// NoControl and the player sleeps. The Dir_RU chosen above is still returned for
				// this frame.
				if( Ring.inst.TestCollision_InsideStage( plObj.PlPos , 1 , 0.020833332f ) )
				{
					plObj.SetPlayerController( PlayerControllerKind.NoControl );
					plObj.SetSleep ( true );
				}

                break;
        }
    }
    //====================================================
    //  負けてーカメラ→高さを元に左右の地点へ誘導
    //  逃げる方向も判断 左へ
    //====================================================
    void FoceControl_LoseAndExit_ToLeft()
    {
        // Leaving after a loss for venues with any other runway kind, heading off to the left. The
        // player lines up in a band near y = -1.875, walks left out of the ring, and is put to
        // sleep once past the outer octagon's x5.
        VenueSetting venue = Ring.inst.venueSetting;

        AreaEnum ap_area_ring   = Ring.inst.GetColAreaInOctagon_InRing( plObj.PlPos );
        AreaEnum ap_area_outer  = Ring.inst.GetColAreaInOctagon_OutOfRing( plObj.PlPos );
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        switch( plObj.Zone )
        {
            case ZoneEnum.InRing:

                // Band from -1.9166666 to -1.8333334; each early return sends only the vertical
                // correction.
                if( plObj.PlPos.y < -1.9166666f )
                {
                    padOn = PadBtnEnum.Dir_U;

                    return;
                }
                else if( plObj.PlPos.y > -1.8333334f )
                {
                    padOn = PadBtnEnum.Dir_D;

                    return;
                }

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );

                if( call_cont_edge && ap_area_ring == AreaEnum.LD )
                {
                    padOn = PadBtnEnum.Dir_LD;
                    padPush = PadBtnEnum.Atk_L;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_L;
                }

                break;

            case ZoneEnum.OutOfRing:


                // Once x is below x5 plus 0.0041666664 the player gets NoControl and sleeps, and
                // no direction is sent.
                if( plObj.PlPos.x < Ring.inst.colData_OutOfRing.x5 + 0.0041666664f )
                {
                    plObj.SetPlayerController( PlayerControllerKind.NoControl );
                    plObj.SetSleep ( true );

                    return;
                }

                padOn = PadBtnEnum.Dir_L;
                // Default is left. In the central area the player holds down while x is positive,
                // and in RU it does so below y = x when the runway is horizontal.
                switch( ap_area_outer )
                {
                    case AreaEnum.HCenter:

                        if( plObj.PlPos.x > 0f  )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }

                        break;
                    case AreaEnum.RU:
                        //横方向ならば
                        if( venue.runwayKind == RunwayKindEnum.Horizontal && ( plObj.PlPos.y < plObj.PlPos.x) )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }

                        break;
                }

                break;

            case ZoneEnum.Apron:

                // Horizontal runway, RU apron: below y = 4.4166665 the player walks up; above it,
                // Dir_RU with Atk_L.
                if( venue.runwayKind == RunwayKindEnum.Horizontal &&
                    ap_area_around == AreaEnum.RU )
                {
                    if( plObj.PlPos.y < 4.4166665f )
                    {
                        padOn = PadBtnEnum.Dir_U;
                    }
                    else
                    {
                        padOn = PadBtnEnum.Dir_RU;
                        padPush = PadBtnEnum.Atk_L;
                    }
                }
                else
                {
                    padOn = MatchData.DirKey_ToOutside[(int)ap_area_around];
                    padPush = PadBtnEnum.Atk_L;
                }


                break;

            case ZoneEnum.OnCornerPost:

                padPush = PadBtnEnum.Dir_D;

                break;

            case ZoneEnum.HorizontalRunway:

                padOn = PadBtnEnum.Dir_LD;

                break;

            case ZoneEnum.SlopeRunway:

                padOn = PadBtnEnum.Dir_LD;

                break;

            case ZoneEnum.Stage:

                if( plObj.PlPos.y > plObj.PlPos.x )
                {
                    padOn = PadBtnEnum.Dir_D;
                }
                else
                {
                    padOn = PadBtnEnum.Dir_L;
                }

                break;
        }
    }


    //========================================
    //	自分チームの待機場所上下角を占めるまで
    //	勝ち終了時、1Pコマンドも5オン部分参考
    //========================================
    void ForceControl_GoToNeutralCorner()
    {
        // Walks the winner to (0, 3.1249998), or to (0, -3.1249998) when NtCornerSize is 1. Each
        // axis adds its direction through |= outside a 0.041666664 dead zone, so diagonal input
        // forms on its own. Example at (0.5, 2.0): Dir_L and Dir_U are both held.
        float x_pos = 0f;

        float y_pos = 3.1249998f;
        if( plObj.NtCornerSize == 1 ){
            y_pos = -3.1249998f;
        }

        if( plObj.PlPos.x > x_pos + 0.041666664f ){
            padOn |= PadBtnEnum.Dir_L;
        }

        if( plObj.PlPos.x < x_pos - 0.041666664f ){
            padOn |= PadBtnEnum.Dir_R;
        }


        if( plObj.PlPos.y > y_pos + 0.041666664f ){
            padOn |= PadBtnEnum.Dir_D;
        }

        if( plObj.PlPos.y < y_pos - 0.041666664f ){
            padOn |= PadBtnEnum.Dir_U;
        }


        // The routine ends by calling the player's End_ForceControl only when a referee is
        // returned and its State compares at or below R_RUN in the enum order; otherwise it keeps
        // steering next frame.
        Referee referee = RefereeMan.GetInst().GetRefereeObj();
        if( referee){
            if ( referee.State <= RefeStateEnum.R_RUN ) {
                plObj.End_ForceControl();
            }
        }
    }

    //====================================================
    //     カメラ社お悦した位置で動かす
    //====================================================
    PadBtnEnum MoveToSecondStandbyPos( SecondStandbyPosEnum spos )
    {
        // Returns the directions toward the second's waiting spot from
        // MatchData.SecondStandbyPosTbl, using a ±0.041666664 dead zone per axis. A result of 0
        // means the player is within the spot on both axes, and the caller uses that to detect
        // arrival.
        float x_pos = MatchData.SecondStandbyPosTbl[(int)spos].x;
        float y_pos = MatchData.SecondStandbyPosTbl[(int)spos].y;

        PadBtnEnum padbtn = 0;

        if( x_pos - 0.041666664f > plObj.PlPos.x ){
            padbtn = PadBtnEnum.Dir_R;
        }
        else if( x_pos + 0.041666664f < plObj.PlPos.x ){
            padbtn = PadBtnEnum.Dir_L;
        }


        if( y_pos - 0.041666664f > plObj.PlPos.y ){
            padbtn |= PadBtnEnum.Dir_U;
        }
        else if( y_pos + 0.041666664f < plObj.PlPos.y ) {
            padbtn |= PadBtnEnum.Dir_D;
        }

        // Example: target (3, 2), player at (2.5, 2.02): x gives Dir_R, y is inside the dead zone,
        // so only Dir_R is returned.
        return padbtn;
    }

    //====================================================
    //   制御カメラ→リム上に座って制御
    //====================================================
    void FoceControl_SecondStandby()
    {
        // Moves a second to its waiting spot outside the ring. Inside the ring the player heads
        // toward the target quadrant's ropes and climbs out. On the apron and runways it comes
        // down or around. Outside the ring it first reaches the right quadrant, then walks to the
        // exact spot, where it hands over to a waiting state or to Free.
        VenueSetting venue = Ring.inst.venueSetting;

        //選択オーラを出してるときは 対象を持つか 移動できない位置の時にすぐ戻る
        if( plObj.weaponIdx >= 0 )
        {
            padPush = PadBtnEnum.Run;

            return;
        }
        AreaEnum ap_area_around = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );

        PadBtnEnum move_pad;

        // Target quadrant for plObj.SecondPos; (int)SecondPos has to stay inside the eight-entry
        // table.
        AreaEnum sec_area = second_standby_area_tbl[ (int)plObj.SecondPos ];

        switch( plObj.Zone )
        {
            case ZoneEnum.OnCornerPost:
                padPush = PadBtnEnum.Dir_D;
                break;

            case ZoneEnum.InRing:

                bool call_cont_edge = Ring.inst.TestCollision_OctagonEdge_InRing( 0.020833332f, plObj.PlPos );

                // Upper targets: at the edge the player holds up below y 0.7708333, holds only the
                // side direction above 3.6874998, and holds both in between. Atk_L is pressed only
                // when the player's around-ring quadrant already matches the target.
                switch( sec_area )
                {
                    case AreaEnum.LU:
                    case AreaEnum.RU:

                        if( sec_area == AreaEnum.LU )
                        {
                            move_pad = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            move_pad = PadBtnEnum.Dir_R;
                        }

                        if( call_cont_edge )
                        {
                            if( plObj.PlPos.y < 0.7708333f )
                            {
                                padOn = PadBtnEnum.Dir_U;
                            }
                            else if( plObj.PlPos.y > 3.6874998f )
                            {
                                padOn = move_pad;
                            }
                            else
                            {
                                padOn = move_pad | PadBtnEnum.Dir_U;

                                if( sec_area == ap_area_around )
                                {
                                    padPush = PadBtnEnum.Atk_L;
                                }
                            }
                        }
                        else
                        {
                            padOn = move_pad | PadBtnEnum.Dir_U;
                        }




                        break;

                    case AreaEnum.LD:
                    case AreaEnum.RD:

                        if( sec_area == AreaEnum.LD )
                        {
                            move_pad = PadBtnEnum.Dir_L;
                        }
                        else
                        {
                            move_pad = PadBtnEnum.Dir_R;
                        }

                        if( call_cont_edge )
                        {
                            // Lower targets use -3.333333 - 0.375 = -3.708333 and -0.7916666 as
                            // the limits, mirroring the upper case with Dir_D.
                            if( plObj.PlPos.y < -3.333333f - 0.375f )
                            {
                                padOn = move_pad;
                            }
                            else if( plObj.PlPos.y > -0.7916666f )
                            {
                                padOn = PadBtnEnum.Dir_D;
                            }
                            else
                            {
                                padOn = move_pad | PadBtnEnum.Dir_D;

                                if( sec_area == ap_area_around )
                                {
                                    padPush = PadBtnEnum.Atk_L;
                                }
                            }
                        }
                        else
                        {
                            padOn = move_pad | PadBtnEnum.Dir_D;
                        }
                        break;
                }

                break;

            case ZoneEnum.Apron:

                // With a horizontal runway the RU apron is split by the runway's outer lines y = x
                // + intercept. The player presses Atk_L with Dir_RU once past the line for its
                // target side, and otherwise walks down or left toward it.
                if( ap_area_around == AreaEnum.RU &&
                    venue.runwayKind == RunwayKindEnum.Horizontal )
                {
                    // Selects the RD-line branch when SecondPos shares any bit with
                    // RightCorner_D2, which makes the result depend on the enum's numeric values.
                    if( ( plObj.SecondPos & SecondStandbyPosEnum.RightCorner_D2 ) != 0 )
                    {
                        if( plObj.PlPos.y < ( plObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_RD ) )
                        {
                            padOn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_L;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                    }
                    else
                    {
                        if( plObj.PlPos.y > ( plObj.PlPos.x + Ring.inst.colData_HorizontalRunway.intercept_Outside_LU ) )
                        {
                            padOn = PadBtnEnum.Dir_RU;
                            padPush = PadBtnEnum.Atk_L;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_L;
                        }
                    }
                }
                else
                {
                    // Every other apron case presses out toward the outside of the current
                    // quadrant with Atk_L.
                    padOn = MatchData.DirKey_ToOutside[(int)ap_area_around];
                    padPush = PadBtnEnum.Atk_L;
                }

                break;

            case ZoneEnum.HorizontalRunway:

                // Right-corner targets leave the runway heading down, using trigger index 3 and
                // Dir_RD with Atk_M. All others head left with index 0 and Dir_LU.
                if( ( plObj.SecondPos == SecondStandbyPosEnum.RightCorner_D2) ||
                    ( plObj.SecondPos == SecondStandbyPosEnum.RightCorner_U1) ||
                    ( plObj.SecondPos == SecondStandbyPosEnum.RightCorner_D1) ||
                    ( plObj.SecondPos == SecondStandbyPosEnum.RightCorner_U2) )
                {
                    padOn = PadBtnEnum.Dir_D;

                    bool isEdgeOut   = Ring.inst.TestCollision_OctagonEdge_OutOfRing( 0.020833332f, plObj.PlPos );

                    bool isAroundIn  = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

                    bool isTriggerRD = Ring.inst.TestCollision_InsideHorizontalRunway( plObj.PlPos , 3 , 0.062499996f );

                    if( ( !isEdgeOut ) && ( !isAroundIn ) && ( isTriggerRD ) )
                    {
                        padOn = PadBtnEnum.Dir_RD;
                        padPush = PadBtnEnum.Atk_M;
                    }
                }
                else
                {
                    padOn = PadBtnEnum.Dir_L;

                    bool isEdgeOut   = Ring.inst.TestCollision_OctagonEdge_OutOfRing( 0.020833332f, plObj.PlPos );

                    bool isAroundIn  = Ring.inst.IsInsideAroundRing( plObj.PlPos, 0.041666664f );

                    bool isTriggerLU = Ring.inst.TestCollision_InsideHorizontalRunway( plObj.PlPos , 0 , 0.062499996f );

                    if( ( !isEdgeOut ) && ( !isAroundIn ) && ( isTriggerLU ) )
                    {
                        padOn = PadBtnEnum.Dir_LU;
                        padPush = PadBtnEnum.Atk_M;
                    }

                }

                break;

            case ZoneEnum.OutOfRing:

                // In the target quadrant the player walks straight to the spot. With a horizontal
                // runway in RU it first moves left while above y = x.
                if( sec_area == ap_area_around )
                {
                    if( ap_area_around == AreaEnum.RU &&
                        venue.runwayKind == RunwayKindEnum.Horizontal )
                    {
                        if( plObj.PlPos.y > plObj.PlPos.x )
                        {
                            padOn = PadBtnEnum.Dir_L;

                            break;
                        }
                    }

                    padOn = MoveToSecondStandbyPos( plObj.SecondPos );

                    // Arrival: the player's force control ends. When SecondCount is below 880 the
                    // player enters S_SECONDWAIT with a start animation; otherwise it goes to
                    // Free.
                    if( padOn == PadBtnEnum.None )
                    {
                        plObj.End_ForceControl();

                        if( plObj.SecondCount < 880 )
                        {
                            plObj.ChangeState( PlStateEnum.S_SECONDWAIT );

                            AreaEnum aroundArea = Ring.inst.GetColAreaInRhombus_AroundRing( plObj.PlPos );
                            // An upper-triangle area plays Second_Wait_Start_D and any other area
                            // plays Second_Wait_Start_U. Right-triangle areas face the player
                            // left, all others right.
                            BasicSkillEnum anmID = MatchMisc.IsArea_UpperTriangles( aroundArea) ? BasicSkillEnum.Second_Wait_Start_D : BasicSkillEnum.Second_Wait_Start_U;
                            plObj.PlDir = MatchMisc.IsArea_RightTriangles( aroundArea ) ? PlDirEnum.Left : PlDirEnum.Right;
                            plObj.animator.ReqBasicAnm( anmID );
                        }
                        else
                        {
                            plObj.ChangeState( PlStateEnum.Free );
                        }
                    }

                }
                else
                {
                    // In the wrong quadrant the _dif_area default is used unless a case below
                    // replaces it. Example: target LU while standing in LD gives Dir_U, so the
                    // player walks up the left side.
                    padOn = _dif_area[(int)sec_area];

                    if( ap_area_around == AreaEnum.RU &&
                        venue.runwayKind == RunwayKindEnum.Horizontal )
                    {
                        if( plObj.PlPos.y < plObj.PlPos.x )
                        {
                            padOn = PadBtnEnum.Dir_D;
                        }
                        else
                        {
                            padOn = PadBtnEnum.Dir_L;
                        }
                    }
                    else
                    {
                        switch( sec_area )
                        {
                            case AreaEnum.LU:

                                if( ap_area_around == AreaEnum.LD )
                                {
                                    padOn = PadBtnEnum.Dir_U;
                                }

                                break;


                            case AreaEnum.RU:

                                if( ap_area_around == AreaEnum.LU &&
                                    venue.runwayKind == RunwayKindEnum.Horizontal )
                                {
                                    padOn = PadBtnEnum.Dir_D;
                                }

                                if( ap_area_around == AreaEnum.RD )
                                {
                                    padOn = PadBtnEnum.Dir_U;
                                }

                                break;

                            case AreaEnum.LD:

                                if( ap_area_around == AreaEnum.LU  )
                                {
                                    padOn = PadBtnEnum.Dir_D;
                                }

                                break;


                            case AreaEnum.RD:

                                if( ap_area_around == AreaEnum.LU &&
                                    venue.runwayKind == RunwayKindEnum.Horizontal )
                                {
                                    padOn = PadBtnEnum.Dir_D;
                                }

                                if( ap_area_around == AreaEnum.RU )
                                {
                                    padOn = PadBtnEnum.Dir_D;
                                }

                                break;
                        }
                    }
                }
                break;

            case ZoneEnum.SlopeRunway:

                // From the slope runway the player walks Dir_LD, and from the stage it uses the
                // same down-or-left split on y = x as the other routines.
                padOn = PadBtnEnum.Dir_LD;

                break;

            case ZoneEnum.Stage:

                if( plObj.PlPos.y > plObj.PlPos.x ) {
                    padOn = PadBtnEnum.Dir_D;
                }
                else {
                    padOn = PadBtnEnum.Dir_L;
                }

                break;

        }
    }

    //========================================
    //	フォースコントロールメイン
    //========================================
    void FoceControl_EntranceScene_GoToStage()
    {
        // Entrance walk from the start position to a waiting point on the stage. Step 0 teleports,
        // step 1 walks Dir_LU until reaching the turn point, step 2 homes in on the waiting point
        // and sets isComplete, and step 3 does nothing. Example: Venue03 with two players, index 0
        // gives a waiting point of (14, 14) + (-0.77, 0.77) = (13.23, 14.77).
        VenueSetting venue = Ring.inst.venueSetting;

        Vector3 startPos = EntranceScene_GoToStage_StartPosTbl[(int)venue.entranceSceneKind];

        Vector2 stageCenterPos = EntranceScene_StageCenterPos[(int)venue.entranceSceneKind];

        //入場人数ごとにずれた配置位置
        Vector2 playerLocalPos = EntranceScene_GoToStage_WaitPosOnStage[entranceTotalPlayerNum - 1,entrancePlayerIdx];

        //リングの配置に使うグローバル位置
        Vector2 playerWaitPos = stageCenterPos + playerLocalPos;



        switch( step )
        {
            case 0:
                {
                    // The teleport takes one whole call. No direction is sent this frame; walking
                    // starts on the next call.
                    plObj.PlPos = startPos;

                    step = 1;
                }
                break;

            case 1:
                {
                    padOn = PadBtnEnum.Dir_LU;

                    float slopeL;
                    float yInterceptL;

                    // RingIn uses the line y = x; otherwise the line passes through playerWaitPos,
                    // so after the turn the player walks straight toward its own spot.
                    if( stageEnterType == EntranceScane_StageEnterType.RingIn )
                    {
                        //ベクトル　上り坂
                        slopeL = 1.0f;
                        yInterceptL = 0.0f;
                    }
                    else
                    {
                        //ベクトル　上り坂
                        slopeL = 1.0f;

                        // For (13.23, 14.77) the intercept is 14.77 - 13.23 = 1.54.
                        yInterceptL = playerWaitPos.y - slopeL*playerWaitPos.x;
                    }

                    //ベクトル　下り坂
                    float slopeR = -1.0f;
                    // Falling line through the start point. For Venue03, 13.7 + 17.7 = 31.4, so it
                    // is y = -x + 31.4.
                    float yInterceptR = startPos.y - slopeR*startPos.x;


                    Vector2 pos;
                    // For the example, y = x + 1.54 and y = -x + 31.4 cross at x = 14.93, y =
                    // 16.47. With RingIn, y = x gives (15.7, 15.7). The turn happens once the
                    // player is within 0.05 of that point.
                    if( Misc.IsIntersect_Line( out pos , slopeL , yInterceptL , slopeR , yInterceptR ) )
                    {
                        float distance = ( pos - new Vector2( plObj.PlPos.x, plObj.PlPos.y ) ).magnitude;

                        // Snapping to the exact turn point puts the player on the turn line, so
                        // Dir_LD follows it from there.
                        if( distance < 0.05f )
                        {
                            plObj.PlPos.x = pos.x;
                            plObj.PlPos.y = pos.y;

                            padOn = PadBtnEnum.Dir_LD;

                            step = 2;
                        }
                    }
                    else
                    {
                        // When IsIntersect_Line reports no crossing, the turn happens at once from
                        // wherever the player stands.
                        padOn = PadBtnEnum.Dir_LD;

                        step = 2;
                    }
                }
                break;

            case 2:

                // The player's zone is set to Stage once it passes the stage's RU edge line y = -x
                // + intercept_RU. It is set again on every later frame in which that test holds.
                if( plObj.PlPos.y <= -plObj.PlPos.x + Ring.inst.colData_Stage.intercept_RU )
                {
                    plObj.Zone = ZoneEnum.Stage;
                }

                // Corrections toward the waiting point with a 0.02 dead zone per axis. On the
                // frame of the turn padOn already holds Dir_LD from step 1; on later frames it
                // starts from 0.
                if( plObj.PlPos.x < playerWaitPos.x -0.02f )
                {
                    padOn |= PadBtnEnum.Dir_R;
                }
                else if( plObj.PlPos.x > playerWaitPos.x + 0.02f )
                {
                    padOn |= PadBtnEnum.Dir_L;
                }

                if( plObj.PlPos.y < playerWaitPos.y -0.02f )
                {
                    padOn |= PadBtnEnum.Dir_U;
                }
                else if( plObj.PlPos.y > playerWaitPos.y + 0.02f )
                {
                    padOn |= PadBtnEnum.Dir_D;
                }



                // Within 0.05 the player snaps to the exact spot, faces LeftDown and reports
                // completion. Mode stays EntranceScene_GoToStage, so later calls stay in the empty
                // step 3.
                if( ( playerWaitPos - new Vector2( plObj.PlPos.x, plObj.PlPos.y ) ).magnitude < 0.05f )
                {
                    plObj.PlPos.x = playerWaitPos.x;
                    plObj.PlPos.y = playerWaitPos.y;

                    step = 3;

                    //最初の向き 下
                    plObj.PlDir = PlDirEnum.LeftDown;

                    isComplete = true;
                }

                break;

            case 3:

                break;

        }
    }



    //========================================
    //	フォースコントロールメイン
    //========================================
    void FoceControl_EntranceScene_GoToRing()
    {
        //入場人数ごとにずれた配置位置
        Vector2 playerWaitPos = EntranceScene_GoToRing_WaitPosOnRing[entranceTotalPlayerNum - 1,entrancePlayerIdx];


        // Entrance walk into the ring. Step 0 reuses the return-to-ring routing, without ending
        // the mode and using Atk_M to climb. Step 1 walks to the in-ring spot taken directly from
        // the table. The spot is not offset by a centre, so it is measured from the origin.
        switch( step )
        {
            case 0:

                FoceControl_GoBackToRing( false, false );

                // The step advances on the frame the zone reads InRing, so step 1 starts on the
                // next call.
                if( plObj.Zone == ZoneEnum.InRing )
                {
                    step++;
                }

                break;

            case 1:

                // A 0.03 dead zone per axis. padOn is only ever built here, so it stays 0 exactly
                // when the player is within 0.03 on both axes.
                if( plObj.PlPos.x > playerWaitPos.x + 0.03f )
                {
                    padOn |= PadBtnEnum.Dir_L;
                }

                if( plObj.PlPos.x < playerWaitPos.x - 0.03f )
                {
                    padOn |= PadBtnEnum.Dir_R;
                }

                if( plObj.PlPos.y > playerWaitPos.y + 0.03f )
                {
                    padOn |= PadBtnEnum.Dir_D;
                }

                if( plObj.PlPos.y < playerWaitPos.y - 0.03f )
                {
                    padOn |= PadBtnEnum.Dir_U;
                }

                //AI操作でちゃんと目的地に着いたら 終了
                if(padOn == PadBtnEnum.None)
                {
                    // On arrival Performance1 is pressed once, the step moves to the idle step 2,
                    // and completion is reported.
                    padPush = PadBtnEnum.Performance1;

                    step++;

                    isComplete = true;
                }

                break;

            case 2:

                break;

        }
    }

    /*****************************************
    *
    *   操作決定
    *****************************************/
    public void MakeKeyData_ForceControl( out PadBtnEnum pad_on, out PadBtnEnum pad_push )
    {
        // Entry point called by the player's input layer. Both outputs are set on every return
        // path. Pause sends nothing, a running player always gets its stop press first, and
        // otherwise the current mode's routine fills padOn and padPush.
        MatchMain main = MatchMain.inst;

        // Clearing both values first is what lets the routines use |= and treat a 0 result as
        // 'already there'.
        padOn = padPush = 0;

        if( pause )
        {
            pad_on = padOn;
            pad_push = padPush;
            return;
        }

        //走行中はどこのコントロールモードでも停止方向にキーを割り当てる
        if( plObj.State == PlStateEnum.Run )
        {
            // A running player only receives the stop press for its facing, and the mode's routine
            // is skipped that frame.
            padPush = _RunStopWay[(int)plObj.PlDir];

            pad_on = padOn;
            pad_push = padPush;

            return;
        }

        VenueSetting venue = Ring.inst.venueSetting;

        switch( mode )
        {
            case ForceCtrlEnum.GoBackToRing:        //リング監視カメラ→リング内へ誘導

                FoceControl_GoBackToRing( );

                break;

            case ForceCtrlEnum.GoBackToApron:       //ゲーム進行　→アプロン監視カメラ→アプロン内へ誘導

                //試合終了中は強制制御を解く
                if( main.isMatchEnd )
                {
                    // When the match has ended, the apron and second modes end themselves instead
                    // of steering, and from then on no input is produced.
                    End_FoceControl();
                }
                else
                {
                    FoceControl_GoBackToApron();
                }

                break;

            case ForceCtrlEnum.SecondStanbdby:

                if( main.isMatchEnd )
                {
                    End_FoceControl();
                }
                else
                {
                    FoceControl_SecondStandby();
                }

                break;

            case ForceCtrlEnum.LoseAndExit:

                // Slope and horizontal runways leave via the stage; any other runway kind leaves
                // to the left.
                if( venue.runwayKind == RunwayKindEnum.Slope ||
                    venue.runwayKind == RunwayKindEnum.Horizontal )
                {
                    FoceControl_LoseAndExit_ToStage();
                }
                else
                {
                    FoceControl_LoseAndExit_ToLeft();
                }

                break;

            case ForceCtrlEnum.GoToNeutralCorner:    //フォース有り　勝ち終了

                ForceControl_GoToNeutralCorner();

                break;

            // Admission and WaitMatchStart keep the player still: both values stay 0.
            case ForceCtrlEnum.Admission:
            case ForceCtrlEnum.WaitMatchStart:

                break;




            case ForceCtrlEnum.EntranceScene_GoToStage:

                FoceControl_EntranceScene_GoToStage();

                break;

            case ForceCtrlEnum.EntranceScene_GoToRing:

                FoceControl_EntranceScene_GoToRing();

                break;
        }

        // Anything the routine set, including padPush set by helpers such as
        // FoceControl_GoBackToRing, is returned here.
        pad_on = padOn;
        pad_push = padPush;
    }
}
