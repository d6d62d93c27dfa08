/*
 * Animates one side of the ring: three ropes and their three floor shadows, each a RopeMesh child.
 * Init must run first to find the six children by name and set their textures and shadow colour.
 * VibrateRope starts a vibration of a given type at a 0..1 position along the rope. It sets the
 * shared state Status, Vib, Power, Count, Width, Pos and Flags. Each UpdateRope call advances the
 * type's step machine and then rewrites the vertices: straight lines when Status is 0, bent around
 * the touch point otherwise.
 */
using UnityEngine;

public class RopeBundle : MonoBehaviour
{
	// ロープ関連
	//ロープの長さ
	const float RopeLength	 = 6.7f;
	//シャドウロープの長さ
	const float ShadowLength = 6.5f;
	//ロープのZ位置
	const float RopeZ		 = 0.0f;
	//ロープの幅
	const float RopeWidth	 = 0.06f;
	//次に使うロープの高さ
	const float TopRopeY	 = 1.3f+0.93f;
	//次のロープ位置
	const float RopeIntervalY = 0.465f;

	const float RopeShadowHeight = 1.03f;		//足元影の高さ

	/// <summary>
	/// This doubles as the shadow alpha and as the lowest touch position allowed in
	/// SetRopeVert_Anm.
	/// </summary>
	const float ROPEKP = 0.15f;

	public enum RopeVibType
	{
		Rebound 	= 0,	// ロープタッチ後跳ね返り
		Stop 		= 1,	// ロープタッチ後一時停止
		Runway		= 2,	// ランウェイ時
		RingVib		= 3,	// スパークリング時
		_4			= 4		// 4辺目（メモとして残し）
	};

    /// <summary>
    /// Priority per vibration type, indexed by RopeVibType: 3 for Rebound, Stop and Runway, 0 for
    /// RingVib, 1 for _4. A running vibration is replaced only by a type of equal or higher level.
    /// For example, RingVib cannot interrupt a Rebound, but Rebound can interrupt RingVib.
    /// </summary>
    private static int[] RopeLeval = {
        3, 3, 3, 0, 1
    };

    public enum RopeObjEnum
    {
        Rope_Top=0,
        Rope_Middle,
        Rope_Bottom,
        Shadow_Top,
        Shadow_Middle,
        Shadow_Bottom,
        Num
    }

    public enum MotionFlags
    {
		VerticalVib		= 1,	// 垂直振動ON/OFF
		Attenuate		= 2		// 減衰特性ON/OFF（垂直と同時はだめ）
	};
    /// <summary>
    /// Motion flags per type, indexed by RopeVibType: Attenuate for the first three, VerticalVib
    /// for the last two.
    /// </summary>
    private static uint[] TypeFlags = {
		(uint)MotionFlags.Attenuate,		//Rebound 	= 0,	// ロープタッチ後跳ね返り
		(uint)MotionFlags.Attenuate,		//Stop 		= 1,	// ロープタッチ後一時停止
		(uint)MotionFlags.Attenuate,		//Runway	= 2,	// ランウェイ時
		(uint)MotionFlags.VerticalVib,	// RingVib	= 3,	// スパークリング時
		(uint)MotionFlags.VerticalVib		// _4		= 4		// 4辺目（メモとして残し）
};

    /// <summary>
    /// Starting Vib (VAtbl1) and Power (VAtbl2) for RingVib at levels 0 to 2.
    /// </summary>
    private static float[] VAtbl1 = new float[3]{4.0f,6.0f,8.0f };
    private static float[] VAtbl2 = new float[3] { -2.0f, -3.0f, -4.0f };

    /// <summary>
    /// Scale for the top, middle and bottom rope when Attenuate is set, so lower ropes bend less
    /// and narrower.
    /// </summary>
    private static float[] att_coef_tbl = new float[3] { 1.0f, 0.667f, 0.25f };

    public RopeBundle.RopeVibType Type;
    public RopeMesh[] ropeMesh = new RopeMesh[(int)RopeObjEnum.Num];
	/// <summary>
	/// 0 means at rest; higher values are steps of the current type's state machine.
	/// </summary>
	public uint Status;
	/// <summary>
	/// Touch position along the rope, 0..1, where 0 is the right end (+3.35) and 1 is the left end.
	/// </summary>
	public float Pos;
	public float Width;
	public int Count;
    public uint Flags;					//フラグ（振動モード判別フラグ）
    /// <summary>
    /// Displacement in raw units; SetRopeVert_Anm scales it by 0.003125, so 128 becomes 0.4.
    /// </summary>
    public float Vib;
    public float Power;

    public void Init()
    {
        // Each named child must exist and carry a RopeMesh, or Find returns null and the call
        // throws.
        GameObject RopeObj = (gameObject.transform.Find("Rope_Top")).gameObject;
        ropeMesh[(int)RopeObjEnum.Rope_Top] = RopeObj.GetComponent<RopeMesh>();
        RopeObj = (gameObject.transform.Find("Rope_Middle")).gameObject;
        ropeMesh[(int)RopeObjEnum.Rope_Middle] = RopeObj.GetComponent<RopeMesh>();
        RopeObj = (gameObject.transform.Find("Rope_Bottom")).gameObject;
        ropeMesh[(int)RopeObjEnum.Rope_Bottom] = RopeObj.GetComponent<RopeMesh>();
        RopeObj = (gameObject.transform.Find("Shadow_Top")).gameObject;
        ropeMesh[(int)RopeObjEnum.Shadow_Top] = RopeObj.GetComponent<RopeMesh>();
        RopeObj = (gameObject.transform.Find("Shadow_Middle")).gameObject;
        ropeMesh[(int)RopeObjEnum.Shadow_Middle] = RopeObj.GetComponent<RopeMesh>();
        RopeObj = (gameObject.transform.Find("Shadow_Bottom")).gameObject;
        ropeMesh[(int)RopeObjEnum.Shadow_Bottom] = RopeObj.GetComponent<RopeMesh>();
        ropeMesh[(int)RopeObjEnum.Rope_Top].ChangeRopeTex(RopeMesh.RopeTexEnum.Black);
        ropeMesh[(int)RopeObjEnum.Rope_Middle].ChangeRopeTex(RopeMesh.RopeTexEnum.Black);
        ropeMesh[(int)RopeObjEnum.Rope_Bottom].ChangeRopeTex(RopeMesh.RopeTexEnum.Black);
        ropeMesh[(int)RopeObjEnum.Shadow_Top].ChangeRopeTex(RopeMesh.RopeTexEnum.Shadow);
        ropeMesh[(int)RopeObjEnum.Shadow_Middle].ChangeRopeTex(RopeMesh.RopeTexEnum.Shadow);
        ropeMesh[(int)RopeObjEnum.Shadow_Bottom].ChangeRopeTex(RopeMesh.RopeTexEnum.Shadow);

        // Shadows are black at alpha 0.15.
        Color col = new Color(0, 0, 0, ROPEKP);
        ropeMesh[(int)RopeObjEnum.Shadow_Top].SetColor(col);
        ropeMesh[(int)RopeObjEnum.Shadow_Middle].SetColor(col);
        ropeMesh[(int)RopeObjEnum.Shadow_Bottom].SetColor(col);
    }

    public void SetLayer(string name)
    {
        // Indices 0–2 are the ropes and get the requested layer; 3–5 are the shadows and get
        // "Ring". Null entries are skipped, so this can run before Init without touching them.
        for (int i = 0; i < 3; i++ )
        {
            if(ropeMesh[i] == null)
            {
                continue;
            }
            ropeMesh[i].gameObject.layer = LayerMask.NameToLayer(name);
        }
        for (int i = 3; i < 6; i++)
        {
            if (ropeMesh[i] == null)
            {
                continue;
            }
            ropeMesh[i].gameObject.layer = LayerMask.NameToLayer("Ring");
        }
    }
    /// <summary>
    /// Only the three ropes are recoloured; the shadows keep the colour set in Init.
    /// </summary>
    public void SetColor(Color col_top, Color col_middle, Color col_bottom)
    {
        MeshRenderer MR = ropeMesh[0].GetComponent<MeshRenderer>();
        MR.material.color = col_top;
        MR = ropeMesh[1].GetComponent<MeshRenderer>();
        MR.material.color = col_middle;
        MR = ropeMesh[2].GetComponent<MeshRenderer>();
        MR.material.color = col_bottom;
    }

    public void VibrateRope(RopeVibType type, float pos, int lv)
    {
		//ロープ（または足元影）が動作してたらロープまたは足元影を動かさない
		if(Status != 0 && RopeLeval[(int)Type] > RopeLeval[(int)type])
        {
			return;
		}

		Type	= type;
		Vib	= 0.0f;
		// These defaults serve Rebound, Stop and Runway: Vib climbs from 0 in steps of 8, and
		// Power −36 is Rebound's first swing.
		Power	= -36f;
		Count	= 12;
		Width	= 0.5f;		//タッチ周辺の広さ
		Pos	= pos;
		Status	= 1;
        Flags   = TypeFlags[(int)type];

		if(type == RopeVibType.RingVib)
        {
            if (lv > 2)
            {
                // lv above 2 is capped so it indexes the three-entry tables. Example: lv 1 gives
                // Vib 6, Power −3 and 6 steps.
                lv = 2;
            }
			//小手調べアニメの時はロープに丁度良い振動をさせる★
			Count	= 6;
            Vib = VAtbl1[lv];
            Power = VAtbl2[lv];
		}
        if (type == RopeVibType._4)
        {
            // Type is stored as RingVib, so UpdateRope runs the RingVib steps. Flags still keep
            // VerticalVib from TypeFlags[4].
            Type = RopeVibType.RingVib;
            //小手調べアニメの時はロープに丁度良い振動をさせる★
            Count = 6;
            Vib = 15;
            Power = -6;
        }
    }

    // チェックロープの振動なしアニメーション
    void SetRopeVert_NoAnm()
    {
        // Rest pose: each rope is a straight strip from −3.35 to 3.35, RopeWidth tall.
        float topY = TopRopeY;

        //上から３本分
        for (int Count = 0; Count < 3; Count++)
        {
            RopeMesh rope = ropeMesh[Count];
            rope.vert[0].x = rope.vert[1].x = -3.35f;// szLeftPosX;
            rope.vert[2].x = rope.vert[3].x = 3.35f;// szRightPosX;
            rope.vert[0].z = rope.vert[1].z = 0.0f;
            rope.vert[2].z = rope.vert[3].z = 0.0f;
            rope.vert[0].y = rope.vert[2].y = topY;
            rope.vert[1].y = rope.vert[3].y = topY - RopeWidth;
            topY -= RopeIntervalY;

            //vert[4-7]へコピー
            //右側の座標
            rope.vert[4].x = rope.vert[2].x; rope.vert[4].y = rope.vert[2].y; rope.vert[4].z = rope.vert[2].z;
            rope.vert[6].x = rope.vert[2].x; rope.vert[6].y = rope.vert[2].y; rope.vert[6].z = rope.vert[2].z;
            //左側の座標
            rope.vert[5].x = rope.vert[3].x; rope.vert[5].y = rope.vert[3].y; rope.vert[5].z = rope.vert[3].z;
            rope.vert[7].x = rope.vert[3].x; rope.vert[7].y = rope.vert[3].y; rope.vert[7].z = rope.vert[3].z;
            rope.UpdateVert();
        }

        /*****************************
         * 足元影の位置をセットしとく  *
         *****************************/
        float topZ = 0.3487500f;
        //上から３本分
        for (int Count = 3; Count < 6; Count++)
        {
            RopeMesh rope = ropeMesh[Count];
            rope.vert[0].x = rope.vert[1].x = -3.25f;// szLeftPosX;
            rope.vert[2].x = rope.vert[3].x = 3.25f;// szRightPosX;
            rope.vert[0].z = rope.vert[2].z = topZ;
            rope.vert[1].z = rope.vert[3].z = topZ + RopeWidth;
            rope.vert[0].y = rope.vert[2].y = RopeShadowHeight;
            rope.vert[1].y = rope.vert[3].y = RopeShadowHeight;
            topZ -= 0.11625f;

            //vert[4-7]へコピー
            //右側の座標
            rope.vert[4].x = rope.vert[2].x; rope.vert[4].y = rope.vert[2].y; rope.vert[4].z = rope.vert[2].z;
            rope.vert[6].x = rope.vert[2].x; rope.vert[6].y = rope.vert[2].y; rope.vert[6].z = rope.vert[2].z;
            //左側の座標
            rope.vert[5].x = rope.vert[3].x; rope.vert[5].y = rope.vert[3].y; rope.vert[5].z = rope.vert[3].z;
            rope.vert[7].x = rope.vert[3].x; rope.vert[7].y = rope.vert[3].y; rope.vert[7].z = rope.vert[3].z;
            rope.UpdateVert();
        }

	}

    // チェックロープの振動ありアニメーション
    void SetRopeVert_Anm()
    {
        RopeMesh rope;
        float szTouchPos = this.Pos;
        // The clamp to [0.15, 0.85] keeps the bend from reaching either end of the rope.
        if (szTouchPos < ROPEKP)
        {			//!0値にならないように対策★
            szTouchPos = ROPEKP;
        }
        if (szTouchPos > 0.85f)
        {			//!1値にならないように対策★
            szTouchPos = 0.85f;
        }

        float topY = TopRopeY;
        float topZ = 0.34875f;

        float szLeftPosX = -3.35f;
        float szRightPosX = 3.35f;

        //上から３本分
        for (int Count = 0; Count <= 2; Count++)
        {
            rope = ropeMesh[Count];
            float coefficient = 1.0f;       //振動減衰パラメータ
            if ((Flags & (uint)MotionFlags.Attenuate) != 0)
            {
                coefficient = att_coef_tbl[Count];
            }
            // Touch x is a lerp from the right end (Pos 0) to the left end (Pos 1). Pos 0.5 gives
            // 0, and Pos 0.15 gives 2.345. The bent section spans Width × coefficient on each side
            // of it, e.g. 1.845 to 2.845 for the top rope.
            float szMin = szRightPosX * (1.0f - szTouchPos) + szLeftPosX * szTouchPos;	//Min=衝撃点（譜面用ではMinとMaxが逆転しています）
            float szMax = szMin - Width * coefficient;
            float szMin2 = szMin + Width * coefficient;

            float szVib = Vib * coefficient;
            // Example: Vib 128 on the top rope gives 0.4 of displacement.
            szVib *= 0.003125f;	//浮きの最大を指定★調整ポイント、数字が大きいーー＞大きく浮く

            // Without VerticalVib, the bent section is pushed back in −z by three quarters of the
            // displacement. With VerticalVib, it drops in y instead.
            if ((Flags & (uint)MotionFlags.VerticalVib) == 0)
            {
                szVib *= 0.75f;
                //上方向と下方向をセット
                rope.vert[0].y = rope.vert[2].y = rope.vert[4].y = rope.vert[6].y = topY;
                rope.vert[1].y = rope.vert[3].y = rope.vert[5].y = rope.vert[7].y = topY - RopeWidth;

                //横方向をセット
                rope.vert[0].x = rope.vert[1].x = szLeftPosX;
                rope.vert[2].x = rope.vert[3].x = szMax;
                rope.vert[4].x = rope.vert[5].x = szMin2;
                rope.vert[6].x = rope.vert[7].x = szRightPosX;

                //Ｚ方向をセット
                rope.vert[0].z = rope.vert[1].z = rope.vert[6].z = rope.vert[7].z = 0.0f;
                rope.vert[2].z = rope.vert[3].z = rope.vert[4].z = rope.vert[5].z = 0.0f - szVib;

            }
            else
            {
                rope.vert[0].z = rope.vert[2].z = rope.vert[4].z = rope.vert[6].z = 0.0f;
                rope.vert[1].z = rope.vert[3].z = rope.vert[5].z = rope.vert[7].z = 0.0f;

                //横方向をセット
                rope.vert[0].x = rope.vert[1].x = szLeftPosX;
                rope.vert[0].y = rope.vert[6].y = topY;
                rope.vert[6].x = rope.vert[7].x = szRightPosX;
                rope.vert[1].y = rope.vert[7].y = topY - RopeWidth;
                rope.vert[2].x = rope.vert[3].x = szMax;
                rope.vert[4].x = rope.vert[5].x = szMin2;
                rope.vert[2].y = rope.vert[4].y = topY - szVib;
                rope.vert[3].y = rope.vert[5].y = topY - szVib - RopeWidth;
            }
            topY -= RopeIntervalY;
            rope.UpdateVert();

            //足元影(Z＝０ポジに沈みこまないように制限しておく）★
            rope = ropeMesh[Count + 3];

            if ((Flags & (uint)MotionFlags.VerticalVib) == 0)
            {
                rope.vert[0].x = rope.vert[1].x = -3.25f;// szLeftPosX;
                rope.vert[2].x = rope.vert[3].x = szMax;
                rope.vert[4].x = rope.vert[5].x = szMin2;
                rope.vert[6].x = rope.vert[7].x = 3.25f;// szRightPosX;
                rope.vert[0].z = rope.vert[6].z = topZ;
                rope.vert[1].z = rope.vert[7].z = topZ + RopeWidth;
                rope.vert[2].z = rope.vert[4].z = topZ - szVib;
                rope.vert[3].z = rope.vert[5].z = topZ + RopeWidth - szVib;

                rope.vert[0].y = rope.vert[1].y = rope.vert[2].y = rope.vert[3].y = rope.vert[4].y = rope.vert[5].y = rope.vert[6].y = rope.vert[7].y = RopeShadowHeight;
            }
            else
            {
                szVib /= 2.0f;
                rope.vert[0].x = rope.vert[1].x = -3.25f;
                rope.vert[6].x = rope.vert[7].x = 3.25f;
                rope.vert[0].z = rope.vert[6].z = topZ;
                rope.vert[1].z = rope.vert[7].z = topZ + RopeWidth;
                rope.vert[2].x = rope.vert[3].x = szMax;
                rope.vert[4].x = rope.vert[5].x = szMin2;
                rope.vert[2].z = rope.vert[4].z = topZ - szVib;
                rope.vert[3].z = rope.vert[5].z = topZ + RopeWidth - szVib;

                rope.vert[0].y = rope.vert[1].y = rope.vert[2].y = rope.vert[3].y = rope.vert[4].y = rope.vert[5].y = rope.vert[6].y = rope.vert[7].y = RopeShadowHeight;
            }
            topZ -= 0.11625f;

            rope.UpdateVert();
        }
    }



    /// <summary>
    /// Status 1 raises Vib by 8 per call from 0 to 128 (16 calls); exact equality holds only
    /// because Vib moves in steps of 8 from a multiple of 8. Status 2 holds for 16 calls. Status 3
    /// then swings six steps at a time. Example: 128 + 6 × (−36) = −88, and Power becomes 24.2,
    /// giving 57.2. Each swing is −0.65 times the last, until |Vib| &lt; 1 sets Status 0. After
    /// each swing Pos moves halfway toward 0.5, e.g. 0.9, 0.7, 0.6.
    /// </summary>
    public void UpdateRope_Rebound()
    {
        switch (Status)
        {
            case 1:
                Vib += 8f;
                if (Vib == 128f)
                {
                    Status++;
                    Count = 16;
                }
                break;
            case 2:
                Count--;
                if (Count == 0)
                {
                    Count = 6;
                    Status++;
                }
                break;
            case 3:
                Vib += Power;
                Count--;
                if (Count == 0)
                {
                    Count = 6;
                    if ((int)Vib != 0)
                    {
                        Power = -(Vib / 6f * 1.65f);
                    }
                    else
                    {
                        Status = 0;
                    }
                    float w = Mathf.Abs(0.5f - Pos);
                    w *= 0.5f;
                    if (Pos <= 0.5f)
                    {
                        Pos = 0.5f - w;
                    }
                    else
                    {
                        Pos = 0.5f + w;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Status 1 climbs to 128 as in Rebound. Status 2 holds for 11 calls. Status 3 drops 32 per
    /// call to −32. Status 4 starts with Power 8 for 6 calls: −32 + 48 = 16. Swings of 4 calls then
    /// halve and flip the sign: 16, −8, 4, −2, 1, −0.5. At −0.5 the int cast gives 0, so the
    /// vibration stops.
    /// </summary>
    public void UpdateRope_Stop()
    {
        switch (Status)
        {
            case 1:
                Vib += 8f;
                if (Vib == 128f)
                {
                    Status++;
                    Count = 11;
                }
                break;
            case 2:
                Count--;
                if (Count == 0)
                {
                    Status++;
                }
                break;
            case 3:
                Vib -= 32f;
                if (Vib == -32f)
                {
                    Count = 6;
                    Power = 8f;
                    Status++;
                }
                break;
            case 4:
                Vib += Power;
                Count--;
                if (Count == 0)
                {
                    Count = 4;
                    if ((int)Vib != 0)
                    {
                        Power = -(Vib / 4f * 1.5f);
                    }
                    else
                    {
                        Status = 0;
                    }
                    float w = Mathf.Abs(0.5f - Pos);
                    w *= 0.5f;
                    if (Pos <= 0.5f)
                    {
                        Pos = 0.5f - w;
                    }
                    else
                    {
                        Pos = 0.5f + w;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Vib drops by 8 per call to −128. The type then hands over to Rebound's hold phase with Power
    /// flipped to +36. Example: after the hold, −128 + 6 × 36 = 88.
    /// </summary>
    public void UpdateRope_Runway()
    {
        switch (Status)
        {
            case 1:
                Vib -= 8f;
                if (Vib == -128f)
                {
                    Status++;
                    Count = 16;
                    Power = -Power;
                    Type = RopeVibType.Rebound;
                }
                break;
        }
    }

    /// <summary>
    /// Only the decaying swing is used, starting from the table values. Example at level 0: 4 + 6 ×
    /// (−2) = −8, then Power 2.2 gives 5.2, each swing −0.65 times the last.
    /// </summary>
    public void UpdateRope_RingVib()
    {
        switch (Status)
        {
            case 1:
                Vib += Power;
                Count--;
                if (Count == 0)
                {
                    Count = 6;
                    if ((int)Vib != 0)
                    {
                        Power = -(Vib / 6f * 1.65f);
                    }
                    else
                    {
                        Status = 0;
                    }
                    float w = Mathf.Abs(0.5f - Pos);
                    w *= 0.5f;
                    if (Pos <= 0.5f)
                    {
                        Pos = 0.5f - w;
                    }
                    else
                    {
                        Pos = 0.5f + w;
                    }
                }
                break;
        }
    }

    public void UpdateRope()
    {
        // _4 never reaches this switch, because VibrateRope stores it as RingVib.
        switch (Type)
        {
            case RopeVibType.Rebound:
                UpdateRope_Rebound();
                break;
            case RopeVibType.Stop:
                UpdateRope_Stop();
                break;
            case RopeVibType.Runway:
                UpdateRope_Runway();
                break;
            case RopeVibType.RingVib:
                UpdateRope_RingVib();
                break;
        }
        // Vertices are rewritten on every call, using the Status the step machine has just
        // produced.
        if (Status == 0)
        {
            SetRopeVert_NoAnm();
        }
        else
        {
            SetRopeVert_Anm();
        }
    }
}
