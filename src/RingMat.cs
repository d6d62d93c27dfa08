/*
 * Animates a sinking, damped wave on the ring floor mesh. Init must run first: it stores the floor
 * mesh and builds VertIdxTbl, a 9×9 grid of vertex indices. InitMatShakeAnm sets the wave centre
 * and amplitude from a hit position. Each UpdateMat call first advances a decaying cosine
 * (UpdateAnm) and then rebuilds the vertex heights (z) from splines through that height
 * (MakewMatVertex). mRingGetFootHeight samples the same vertices bilinearly to give a height at a
 * world position.
 */
using UnityEngine;

class RingMat : MonoBehaviour
{
    const int VNum = 9;
    /// <summary>
    /// 6.6428 / 8 ≈ 0.83035 between grid vertices.
    /// </summary>
    const float VertInterval = (6.6428f / (VNum - 1));      //リング床メッシュの頂点間隔
    const float MatSize = 6.6428f;      //リング中心軸 ～ 床端 までの距離
    const float MatHeight = 1.0f;
    /// <summary>
    /// This is the number of UpdateAnm steps over which the amplitude falls linearly to zero.
    /// </summary>
    const int MatVibAnmTime = 30;       //リング床安定時間

    const int UPMATRTIME = 20;

    /// <summary>
    /// Set in Awake; the last RingMat to wake is the one stored.
    /// </summary>
    public static RingMat inst;

    GameObject matObj;          // リング床オブジェクト（リング専用）
    Mesh matMesh;               // リング床オブジェクトのメッシュ
    Vector3[] matVert;          // リング床の安定頂点データ
    int[,] VertIdxTbl = new int[VNum,VNum]; // リング床頂点テーブル
    /// <summary>
    /// The three spline control points, reused for every spline built in MakewMatVertex.
    /// </summary>
    Vector2[] spline_cp = new Vector2[3];
    float[] ypostmp = new float[VNum];

    public bool anmUpdated;

    public float centerHeight;      // リング床中心軸の高さ
    public float VibAmplitude;      // リング床中心軸の振幅
    public float ycos;              // リング床中心軸の角度
    public float damp;              // リング床振幅の減衰値

    public Vector2 vibCenter;

    Spline spline = new Spline((VNum - 1) * 2);

    bool isInitialized;

    private void Awake()
    {
        RingMat.inst = this;
    }

    // リング床の初期化
    public void Init(GameObject mat_obj)
    {
        matObj = mat_obj;
        matMesh = matObj.GetComponent<MeshFilter>().mesh;
        matVert = matMesh.vertices;     // メッシュデータはVerticesを拡張されていくものとする

        MakeVertIdxTbl();

        isInitialized = true;
    }

    // リング床頂点テーブル作成
    public void MakeVertIdxTbl()
    {
        // -1 marks grid slots that have no matching vertex.
        for(int m = 0; m < VNum; m++)
        {
            for(int n = 0; n < VNum; n++)
            {
                VertIdxTbl[m, n] = -1;
            }
        }
        for(int i = 0; i < matMesh.vertexCount; i++)
        {
            Vector3 v = matVert[i];
            // Only vertices lying on the z = 0 plane belong to the grid; z is the height axis
            // written later.
            if(Mathf.Abs(v.z) > 0.001f)
            {
                continue;
            }
            // This shifts the mesh so the grid spans 0..MatSize, then converts it to grid units.
            // For example, x = −3.3214 maps to index 0 and x = 0 maps to 4.0, index 4. Vertices
            // that are not within 0.001 of a grid point are skipped, and a later duplicate
            // overwrites an earlier one.
            float x = (v.x + 6.6428f/2f);
            float y = (v.y + 6.6428f/2f);
            x /= VertInterval;
            y /= VertInterval;
            int x_int = Mathf.RoundToInt(x);
            int y_int = Mathf.RoundToInt(y);
            if(Mathf.Abs(x-x_int) > 0.001f)
            {
                continue;
            }
            if(Mathf.Abs(y-y_int) > 0.001f)
            {
                continue;
            }
            VertIdxTbl[x_int, y_int] = i;
        }
    }

	/// <summary>
	/// With zero amplitude, UpdateAnm stops at once and MakewMatVertex leaves the vertices as they
	/// last were.
	/// </summary>
	public void ResetMatShakeAnm()
    {
		centerHeight = 0f;
		VibAmplitude = 0f;
	}

	public Vector2 WorldPosToMatPos(Vector2 wpos)
    {
		// The position is rotated by −45° about Z, X is mirrored, and both axes are shifted into
		// 0..MatSize. Example: (0, 0) becomes (3.3214, 3.3214). The clamp to [0.5, MatSize − 0.5]
		// keeps the highest cell index at 7, so the +1 neighbour read in mRingGetFootHeight stays
		// inside the 9×9 table.
		var v = Quaternion.AngleAxis(-45f, Vector3.forward) * new Vector3(wpos.x, wpos.y, 0f);
		var wp = new Vector2(-v.x, v.y);
		wp.x += MatSize/2.0f;
		wp.x = Mathf.Clamp(wp.x, 0.5f, MatSize - 0.5f);
		wp.y += MatSize / 2.0f;
		wp.y = Mathf.Clamp(wp.y, 0.5f, MatSize - 0.5f);
		return wp;
	}

	// リング床小手調べアニメ初期化関数
	public void InitMatShakeAnm(Vector2 center, float amp)
    {
        // 新リング床沈み込みアニメで、現在の沈み込みが大きければ初期化しない
        if (Mathf.Abs(VibAmplitude) > Mathf.Abs(amp))
        {
            return;
        }

		// 選手位置->VibCenterと現在位置との比重を計算する
		vibCenter = WorldPosToMatPos(center);

		// 選手位置から 沈み込み振幅を計算
		float tmp_abs_x = Mathf.Abs(center.x);
		// The strength uses the larger of |x| and |y| in unrotated world coordinates.
		float tmp_abs = tmp_abs_x;
		float tmp_abs_y = Mathf.Abs(center.y);
		if (tmp_abs_y > tmp_abs_x)
        {
			tmp_abs = tmp_abs_y;
		}
		if (tmp_abs > MatSize/2)
        {
			// ヒット位置がリング外だったら沈み込みを抑制する
			VibAmplitude = 0;
		}
		else
        {
			// 位置に量たがいの重みをつける
			float dist = (MatSize / 2 - tmp_abs) / (MatSize / 2);
			dist *= 1.5f;
			if (dist > 1f)
            {
				dist = 1f;
			}
			VibAmplitude = amp * dist;
		}
		// cos(1.5π) = 0, so the centre height starts flat.
		ycos = Mathf.PI * 1.5f;             // １周期で止まる
		// damp carries the same sign as VibAmplitude, so subtracting it moves the amplitude toward
		// zero.
		damp = VibAmplitude / (float)MatVibAnmTime;   // 沈み込み振幅アニメ
	}

	// リング床メッシュ生成
	void MakewMatVertex()
    {
        if(!anmUpdated)
        {
            return;
        }

        // The first spline runs along the grid's Y axis with 0 height at both ends and a middle
        // point at (vibCenter.y, centerHeight).
        spline_cp[0] = Vector2.zero;
        spline_cp[1] = new Vector2(vibCenter.y, centerHeight);
        spline_cp[2] = new Vector2(MatSize, 0f);
        spline.Set(spline_cp, 3);
        // The edge rows stay at 0.
        ypostmp[0] = 0.0f;
        ypostmp[VNum - 1] = 0.0f;

		// 中心軸（ｘ＝？）の高さの算出
		for (int n = 1; n < VNum - 1; n++)
        {
			// Interpolate is called with n / 8, which runs from 0.125 to 0.875.
			float x = 1.0f * n / (VNum - 1);
			ypostmp[n] = spline.Interpolate(x);
		}

        // 垂直沈み込みはスプライン補間で求める
        for (int i = 1; i < VNum - 1; i++)
        {
            for (int j = 1; j < VNum-1; j++)
            {
                // Each interior row gets its own cross spline, with its middle point at the height
                // that row received from the first pass. Edge vertices are never written.
                spline_cp[1] = new Vector2(vibCenter.x, ypostmp[i]);
                spline.Set(spline_cp, 3);

                float x = 1.0f * j / (VNum - 1);
                // Every interior grid point must map to a vertex. An entry of −1 left by
                // MakeVertIdxTbl would index out of range.
                matVert[VertIdxTbl[j, i]].z = spline.Interpolate(x);
            }
        }

        // The vertex array is assigned back in full, because the mesh keeps its own copy. Bounds
        // are recomputed so culling follows the new heights.
        matMesh.vertices = matVert;           // メッシュデータ書き換え
        matMesh.RecalculateBounds();
    }

    public float mRingGetFootHeight(Vector2 wpos)
	{
		VenueSetting vset = Ring.GetInst().venueSetting;

		if (matVert == null)
        {
			return 0f;
		}

		// It returns 0 before Init, for an octagon ring, and when there is no vibration.
		if (vset.ringKind == RingKind.Octagon)
        {
			return 0f;
		}

		if(VibAmplitude == 0.0f)
        {
			return 0f;
		}

		// 選手座標をスケール変換する
		Vector2 matpos;
		matpos = WorldPosToMatPos(wpos);

		// 頂点間隔から、指定座標をカバーする四角メッシュを探査して、内挿する
		int xpos = (int)(matpos.x / VertInterval);
		int ypos = (int)(matpos.y / VertInterval);

		float xint = (matpos.x - xpos * VertInterval) / VertInterval;
		float yint = (matpos.y - ypos * VertInterval) / VertInterval;

		// Bilinear blend of the cell's four corner heights: first along x on two rows, then
		// between the two rows.
		float ytop = matVert[VertIdxTbl[xpos + 0, ypos + 0]].z * (1 - xint) + matVert[VertIdxTbl[xpos + 1, ypos + 0]].z * xint;
		float ybtm = matVert[VertIdxTbl[xpos + 0, ypos + 1]].z * (1 - xint) + matVert[VertIdxTbl[xpos + 1, ypos + 1]].z * xint;
		float yret = ytop * (1 - yint) + ybtm * yint;

		return yret;
	}

	//リング床小手調べアニメ更新関数（半周期振動アニメ）
	public void UpdateAnm()
	{
		// アニメ更新フラグをクリア
		anmUpdated = false;
		//リング床振幅無し(安定状態)）
		if (VibAmplitude == 0.0f)
			return;

		// リング床中心軸の高さ計算
		centerHeight = VibAmplitude * Mathf.Cos(ycos);
		//次の更新用に角度値をインクリメントする
		ycos += Mathf.PI / 9f;                       //リング床の波形角速度を決める

		//次の更新用に沈み込み幅を減衰値分減少させる
		VibAmplitude += ( -damp );

        //ゼロ基準に近かったら停止
        if (damp > 0f)
        {
            // Within one damp of zero, the amplitude snaps to 0. Example: amp 0.3 with damp 0.01
            // ends after about 30 calls.
            if (VibAmplitude < damp && VibAmplitude > -damp)
            {
                VibAmplitude = 0f;
            }
        }
        else
        {
            if (VibAmplitude < -damp && VibAmplitude > damp)
            {
                VibAmplitude = 0f;
            }
        }
        // This tells MakewMatVertex that the heights changed and the mesh must be rebuilt.
        anmUpdated = true;
    }
	
	//リング床小手調べ更新関数
	public void UpdateMat()
    {
        // It does nothing until Init has stored the mesh and built the grid.
        if (!isInitialized)
        {
            return;
        }

        // UpdateAnm must come first, because it sets centerHeight and anmUpdated, which
        // MakewMatVertex reads.
        UpdateAnm();
        MakewMatVertex();
    }
}
