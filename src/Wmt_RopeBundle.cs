/*
 * Animates three ring ropes as flat quad strips. VibrateRope starts a vibration and decides
 * whether it may replace the running one. Each UpdateRope call then advances that vibration's
 * state machine by one step and rewrites the rope vertices. The state lives in the public fields
 * Type, Status, Vib, Power, Count, Pos, Width and Flags: the per-type update methods change them
 * and SetRopeVert_Anm reads them. Status 0 means idle and draws straight ropes. Init must run
 * before the drawing methods, because they reach the meshes through the array it fills.
 */
using UnityEngine;

public class Wmt_RopeBundle : MonoBehaviour
{
    /// <summary>
    /// Slots 0 to 2 hold the top, middle and bottom ropes and slot 3 the shadow. Only slots 0 to 2
    /// are ever reshaped.
    /// </summary>
    private Wmt_RopeMesh[] ropeMesh = new Wmt_RopeMesh[4];

    public RopeVibType Type;
    public uint Status;
    public float Pos;
    public float Width;
    public int Count;
    public uint Flags;
    public float Vib;
    public float Power;

    public enum RopeVibType
    {
        Rebound,
        Stop,
        Runway,
        RingVib,
        _4
    }

    public enum MotionFlags
    {
        VerticalVib = 1,
        Attenuate
    }

    private const float RopeLength = 6.2f;
    private const float RopeZ = 0f;
    private const float RopeWidth = 0.05f;
    private const float TopRopeY = 1.9f;
    private const float RopeIntervalY = 0.45f;
    private const float ROPEKP = 0.15f;
    private const float ROPEMAT = 364f;
    private const float ROPESCL = 0.277f;
    public const float ParamMdf = 0.020833334f;

    public void Init()
    {
        GameObject ropeObject = base.gameObject.transform.Find("Rope_Top").gameObject;
        this.ropeMesh[0] = ropeObject.GetComponent<Wmt_RopeMesh>();
        ropeObject = base.gameObject.transform.Find("Rope_Middle").gameObject;
        this.ropeMesh[1] = ropeObject.GetComponent<Wmt_RopeMesh>();
        ropeObject = base.gameObject.transform.Find("Rope_Bottom").gameObject;
        this.ropeMesh[2] = ropeObject.GetComponent<Wmt_RopeMesh>();
        ropeObject = base.gameObject.transform.Find("Rope_Shadow").gameObject;
        this.ropeMesh[3] = ropeObject.GetComponent<Wmt_RopeMesh>();
        this.ropeMesh[0].ChangeRopeTex(Wmt_RopeMesh.RopeTexEnum.Black);
        this.ropeMesh[1].ChangeRopeTex(Wmt_RopeMesh.RopeTexEnum.Black);
        this.ropeMesh[2].ChangeRopeTex(Wmt_RopeMesh.RopeTexEnum.Black);
        // ropeObject now refers to Rope_Shadow, so this hides the shadow rope, which keeps its
        // default texture.
        ropeObject.SetActive(false);
    }

    public void SetLayer(string name)
    {
        for (int i = 0; i < 4; i++)
        {
            // Unity's null check skips slots that Init has not filled or whose object was
            // destroyed.
            if (this.ropeMesh[i])
            {
                this.ropeMesh[i].gameObject.layer = LayerMask.NameToLayer(name);
            }
        }
    }

    public void VibrateRope(RopeVibType type, float pos, int lv)
    {
        int[] typePriority = new int[]
        {
            3,
            3,
            3,
            0,
            1
        };
        uint[] typeFlags = new uint[]
        {
            2u,
            2u,
            2u,
            1u,
            1u
        };
        float[] ringVibStart = new float[]
        {
            4f,
            6f,
            8f
        };
        float[] ringVibPower = new float[]
        {
            -2f,
            -3f,
            -4f
        };
        // A new vibration replaces the running one when idle, or when its priority is at least the
        // current one's. RingVib (0) yields to every type, while Rebound, Stop and Runway (3) can
        // only replace each other. Type _4 is never stored, since it is rewritten to RingVib
        // below.
        if (this.Status == 0u || typePriority[(int)this.Type] <= typePriority[(int)type])
        {
            // These are the defaults for Rebound, Stop and Runway. Flags becomes Attenuate (2) for
            // those types and VerticalVib (1) for both ring types.
            this.Type = type;
            this.Vib = 0f;
            this.Power = -36f;
            this.Count = 12;
            this.Width = 0.5f;
            this.Pos = pos;
            this.Status = 1u;
            this.Flags = typeFlags[(int)type];
            if (type == RopeVibType.RingVib)
            {
                // lv picks the start amplitude and step, e.g. lv 1 gives Vib 6 and Power -3.
                // Values above 2 act as 2.
                if (lv > 2)
                {
                    lv = 2;
                }
                this.Count = 6;
                this.Vib = ringVibStart[lv];
                this.Power = ringVibPower[lv];
            }
            else if (type == RopeVibType._4)
            {
                // Stored as RingVib so UpdateRope runs the ring decay, here from a larger start of
                // 15 with step -6.
                this.Type = RopeVibType.RingVib;
                this.Count = 6;
                this.Vib = 15f;
                this.Power = -6f;
            }
        }
    }

    /// <summary>
    /// Rest pose: each rope is a straight strip from x -3.1 to 3.1, 0.05 thick, with top edges at y
    /// 1.9, 1.45 and 1.0. Vertices 4 to 7 are collapsed onto the right end, so the two later quads
    /// have no area.
    /// </summary>
    private void SetRopeVert_NoAnm()
    {
        float ropeY = TopRopeY;
        for (int i = 0; i < 3; i++)
        {
            Wmt_RopeMesh rope = this.ropeMesh[i];
            rope.vert[0].x = (rope.vert[1].x = -3.1f);
            rope.vert[2].x = (rope.vert[3].x = 3.1f);
            rope.vert[0].z = (rope.vert[1].z = 0f);
            rope.vert[2].z = (rope.vert[3].z = 0f);
            rope.vert[0].y = (rope.vert[2].y = ropeY);
            rope.vert[1].y = (rope.vert[3].y = ropeY - RopeWidth);
            ropeY -= RopeIntervalY;
            rope.vert[4].x = rope.vert[2].x;
            rope.vert[4].y = rope.vert[2].y;
            rope.vert[4].z = rope.vert[2].z;
            rope.vert[6].x = rope.vert[2].x;
            rope.vert[6].y = rope.vert[2].y;
            rope.vert[6].z = rope.vert[2].z;
            rope.vert[5].x = rope.vert[3].x;
            rope.vert[5].y = rope.vert[3].y;
            rope.vert[5].z = rope.vert[3].z;
            rope.vert[7].x = rope.vert[3].x;
            rope.vert[7].y = rope.vert[3].y;
            rope.vert[7].z = rope.vert[3].z;
            rope.UpdateVert();
        }
    }

    private void SetRopeVert_Anm()
    {
        // Clamping keeps the displaced segment inside the rope. With Width 0.5, a pos of 0.15 puts
        // the kink at x 1.67 to 2.67, short of the end at 3.1.
        float pos = this.Pos;
        if (pos < ROPEKP)
        {
            pos = ROPEKP;
        }
        if (pos > 0.85f)
        {
            pos = 0.85f;
        }
        float ropeY = TopRopeY;
        for (int i = 0; i <= 2; i++)
        {
            Wmt_RopeMesh rope = this.ropeMesh[i];
            float attenuation = 1f;
            // With Attenuate, the top rope moves fully, the middle by 0.667 and the bottom by
            // 0.25. This narrows the kink as well as shrinking its displacement.
            if ((this.Flags & (uint)MotionFlags.Attenuate) != 0u)
            {
                float[] attenuationByRope = new float[]
                {
                    1f,
                    0.667f,
                    0.25f
                };
                attenuation = attenuationByRope[i];
            }
            // Maps pos to x in reverse: 0.5 gives 0, 0.15 gives 2.17 and 0.85 gives -2.17.
            float kinkX = (-3.1f - 3.1f) * pos + 3.1f;
            float kinkLeft = kinkX - this.Width * attenuation;
            float kinkRight = kinkX + this.Width * attenuation;
            float vib = this.Vib * attenuation;
            // Without VerticalVib, the middle quad's four vertices are pushed back along z by
            // vib/48*0.15, e.g. Vib 128 gives z -0.4. The outer quads slope to it from the fixed
            // ends.
            if ((this.Flags & (uint)MotionFlags.VerticalVib) == 0u)
            {
                rope.vert[0].y = (rope.vert[2].y = (rope.vert[4].y = (rope.vert[6].y = ropeY)));
                rope.vert[1].y = (rope.vert[3].y = (rope.vert[5].y = (rope.vert[7].y = ropeY - RopeWidth)));
                rope.vert[0].x = (rope.vert[1].x = -3.1f);
                rope.vert[2].x = (rope.vert[3].x = kinkLeft);
                rope.vert[4].x = (rope.vert[5].x = kinkRight);
                rope.vert[6].x = (rope.vert[7].x = 3.1f);
                rope.vert[0].z = (rope.vert[1].z = (rope.vert[6].z = (rope.vert[7].z = 0f)));
                rope.vert[2].z = (rope.vert[3].z = (rope.vert[4].z = (rope.vert[5].z = 0f - vib * ParamMdf * ROPEKP)));
            }
            else
            {
                // Vertical mode keeps z at 0 and lowers the kink by vib*0.005, e.g. Vib 8 lowers
                // it by 0.04. The ends stay at the rope's rest height.
                rope.vert[0].z = (rope.vert[2].z = (rope.vert[4].z = (rope.vert[6].z = 0f)));
                rope.vert[1].z = (rope.vert[3].z = (rope.vert[5].z = (rope.vert[7].z = 0f)));
                rope.vert[0].x = (rope.vert[1].x = -3.1f);
                rope.vert[0].y = (rope.vert[6].y = ropeY);
                rope.vert[6].x = (rope.vert[7].x = 3.1f);
                rope.vert[1].y = (rope.vert[7].y = ropeY - RopeWidth);
                rope.vert[2].x = (rope.vert[3].x = kinkLeft);
                rope.vert[4].x = (rope.vert[5].x = kinkRight);
                rope.vert[2].y = (rope.vert[4].y = ropeY - vib * 0.005f);
                rope.vert[3].y = (rope.vert[5].y = ropeY - vib * 0.005f - RopeWidth);
            }
            rope.UpdateVert();
            // Stepping down only after drawing means the top rope uses 1.9.
            ropeY -= RopeIntervalY;
        }
    }

    /// <summary>
    /// Status 1 raises Vib by 8 per call until it is exactly 128, reached in 16 calls from the
    /// starting 0; the exact float compare relies on whole-number steps. Status 2 holds for 16
    /// calls. Status 3 applies Power each call, in cycles of 6.
    /// </summary>
    public void UpdateRope_Rebound()
    {
        switch (this.Status)
        {
            case 1u:
                this.Vib += 8f;
                if (this.Vib == 128f)
                {
                    this.Status += 1u;
                    this.Count = 16;
                }
                break;
            case 2u:
                this.Count--;
                if (this.Count == 0)
                {
                    this.Count = 6;
                    this.Status += 1u;
                }
                break;
            case 3u:
                this.Vib += this.Power;
                this.Count--;
                if (this.Count == 0)
                {
                    this.Count = 6;
                    if ((int)this.Vib != 0)
                    {
                        // Each cycle adds Vib*-1.65 in total, so the amplitude flips sign and
                        // scales by 0.65. For example, 128 with Power -36 ends the first cycle at
                        // -88, and then Power 24.2 gives 57.2. The wave stops once Vib truncates
                        // to 0, i.e. once |Vib| is under 1.
                        this.Power = -(this.Vib / 6f * 1.65f);
                    }
                    else
                    {
                        this.Status = 0u;
                    }
                    // Each cycle halves Pos's distance from the centre, e.g. 0.1 becomes 0.3 and
                    // then 0.4, so the kink drifts toward the middle.
                    float centreOffset = Mathf.Abs(0.5f - this.Pos);
                    centreOffset *= 0.5f;
                    if (this.Pos <= 0.5f)
                    {
                        this.Pos = 0.5f - centreOffset;
                    }
                    else
                    {
                        this.Pos = 0.5f + centreOffset;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rises to 128 as Rebound does, then holds for 11 calls. It then drops by 32 per call to -32
    /// in five calls, and rebounds by +8 per call for 6 calls to reach 16.
    /// </summary>
    public void UpdateRope_Stop()
    {
        switch (this.Status)
        {
            case 1u:
                this.Vib += 8f;
                if (this.Vib == 128f)
                {
                    this.Status += 1u;
                    this.Count = 11;
                }
                break;
            case 2u:
                this.Count--;
                if (this.Count == 0)
                {
                    this.Status += 1u;
                }
                break;
            case 3u:
                this.Vib -= 32f;
                if (this.Vib == -32f)
                {
                    this.Count = 6;
                    this.Power = 8f;
                    this.Status += 1u;
                }
                break;
            case 4u:
                this.Vib += this.Power;
                this.Count--;
                if (this.Count == 0)
                {
                    this.Count = 4;
                    if ((int)this.Vib != 0)
                    {
                        // Cycles of 4 with factor 1.5 halve and flip the amplitude: 16 becomes -8,
                        // then 4, -2 and 1, and -0.5 truncates to 0, which ends the wave.
                        this.Power = -(this.Vib / 4f * 1.5f);
                    }
                    else
                    {
                        this.Status = 0u;
                    }
                    float centreOffset = Mathf.Abs(0.5f - this.Pos);
                    centreOffset *= 0.5f;
                    if (this.Pos <= 0.5f)
                    {
                        this.Pos = 0.5f - centreOffset;
                    }
                    else
                    {
                        this.Pos = 0.5f + centreOffset;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Pulls Vib down by 8 per call to exactly -128. It then hands over to Rebound at Status 2 with
    /// Power negated (default -36 becomes 36), so the hold and decay start from the negative side:
    /// -128 + 6*36 = 88.
    /// </summary>
    public void UpdateRope_Runway()
    {
        if (this.Status == 1u)
        {
            this.Vib -= 8f;
            if (this.Vib == -128f)
            {
                this.Status += 1u;
                this.Count = 16;
                this.Power = -this.Power;
                this.Type = RopeVibType.Rebound;
            }
        }
    }

    /// <summary>
    /// Decays from the start values with no rise or hold. For example, lv 0 starts at 4, ends the
    /// first 6 calls at -8, then swings through 5.2 and -3.38, and stops once |Vib| is under 1.
    /// </summary>
    public void UpdateRope_RingVib()
    {
        if (this.Status == 1u)
        {
            this.Vib += this.Power;
            this.Count--;
            if (this.Count == 0)
            {
                this.Count = 6;
                if ((int)this.Vib != 0)
                {
                    this.Power = -(this.Vib / 6f * 1.65f);
                }
                else
                {
                    this.Status = 0u;
                }
                float centreOffset = Mathf.Abs(0.5f - this.Pos);
                centreOffset *= 0.5f;
                if (this.Pos <= 0.5f)
                {
                    this.Pos = 0.5f - centreOffset;
                }
                else
                {
                    this.Pos = 0.5f + centreOffset;
                }
            }
        }
    }

    /// <summary>
    /// _4 has no case because VibrateRope never stores it. The vertex pass runs after the step, so
    /// the call that sets Status to 0 already draws straight ropes, even if Vib is left as a small
    /// nonzero value.
    /// </summary>
    public void UpdateRope()
    {
        switch (this.Type)
        {
            case RopeVibType.Rebound:
                this.UpdateRope_Rebound();
                break;
            case RopeVibType.Stop:
                this.UpdateRope_Stop();
                break;
            case RopeVibType.Runway:
                this.UpdateRope_Runway();
                break;
            case RopeVibType.RingVib:
                this.UpdateRope_RingVib();
                break;
        }
        if (this.Status == 0u)
        {
            this.SetRopeVert_NoAnm();
            return;
        }
        this.SetRopeVert_Anm();
    }
}
