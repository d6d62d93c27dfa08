/*
 * Puts every named camera it finds into one shared orthographic pose. Each camera is pitched 32
 * degrees about x and placed 20 units back along its view direction from a target point. The
 * target eases toward (0, 1.1, 0) at 3% of the remaining distance per frame. Awake gathers the
 * cameras by object name, and Update writes the pose and ViewSize to every camera each frame.
 */
using UnityEngine;
using uCPf;

public class DispFormSampleCamera : MonoBehaviour
{
	enum MatchCamKindEnum{
		BackAudienceSeats,	//後ろ入場口裏
		BackAudienceSeats_Player,	//後ろ入場口選手
		Ring,	//リング全体
		Ring_Player,	//リング全体選手
		BackRope,	//後ろロープ
		BackRope_Player,	//後ろロープ選手
		SideCorner,	//サイドコーナー
		SideCorner_Player,	//サイドコーナー選手
		FrontRope,	//手前ロープ
		FrontRope_Player,	//手前ロープ選手
		FrontIronPillar,	//手前鉄柱
		FrontIronPillar_Player,	//手前鉄柱選手
		FrontAudienceSeats,	//手前入場口裏
		//--
		Num,
	}

	private static DispFormSampleCamera Inst = null;

    /// <summary>
    /// Object names in MatchCamKindEnum order, one per camera slot.
    /// </summary>
    private string[] CamObjNameList = {
		"Camera_BackAudienceSeats",	//後ろ入場口裏
		"Camera_BackAudienceSeats_Player",	//後ろ入場口選手
		"Camera_Ring",	//リング全体
		"Camera_Ring_Player",	//リング全体選手
		"Camera_BackRope",	//後ろロープ
		"Camera_BackRope_Player",	//後ろロープ選手
		"Camera_SideCorner",	//サイドコーナー
		"Camera_SideCorner_Player",	//サイドコーナー選手
		"Camera_FrontRope",	//手前ロープ
		"Camera_FrontRope_Player",	//手前ロープ選手
		"Camera_FrontIronPillar",	//手前鉄柱
		"Camera_FrontIronPillar_Player",	//手前鉄柱選手
		"Camera_FrontAudienceSeats",	//手前入場口裏
    };

	/// <summary>
	/// Height of the point the cameras look at; TarPos starts there.
	/// </summary>
	private const float TarHeight = 1.1f;
	private const float CamAngle = 32.0f;

	/// <summary>
	/// Orthographic half-height applied to every camera each frame. SetViewSize changes it.
	/// </summary>
	private float ViewSize = 3.3f;

    private Camera[] camObj = new Camera[(int)MatchCamKindEnum.Num];

	private Vector3 TarPos = new Vector3( 0.0f, TarHeight, 0.0f );

    void Awake()
    {
        //シングルトン的な処理
        Inst = this;

        //====
        for (int i = 0; i < (int)MatchCamKindEnum.Num; i++)
        {
            GameObject objD = GameObject.Find(CamObjNameList[i]);
            // A camera missing from the scene leaves its slot null, and Update skips that slot.
            if (!objD)
            {
                continue;
            }
            camObj[i] = objD.GetComponent<Camera>();
		}
	}

    public static DispFormSampleCamera GetInst()
    {
        return Inst;
    }

    // Use this for initialization
    void Start()
    {
    }

    public Matrix4x4 GetViewMatrix()
    {
        // Reads the matrix of the Camera on this object itself, not of the gathered cameras.
        Camera camComp = ((Component)this).GetComponent<Camera>();
        return camComp.worldToCameraMatrix;
    }

    public Quaternion GetRotation()
    {
        return ((Component)this).gameObject.transform.rotation;
    }

	public void SetViewSize( float sz )
	{
		ViewSize = sz;
	}

    // Update is called once per frame
    void Update()
    {
		Vector3 tarpos;
		tarpos = new Vector3();
		tarpos.x = 0.0f;
		tarpos.y = TarHeight;
		tarpos.z = 0.0f;

		// Moves 3% of the remaining gap each frame. Because the target is fixed and TarPos starts
		// on it, the point stays still here.
		TarPos += (tarpos - TarPos) * 0.03f;

		Quaternion qMy = Quaternion.AngleAxis( CamAngle, new Vector3( 1, 0, 0 ) );
        Vector3 centPos = new Vector3(0, 0, 1);
        centPos = qMy * centPos;
		// The forward vector is rotated by the pitch. The camera then sits 20 units behind the
		// target along it, looking at the target.
		Vector3 vecMyPos = TarPos - centPos*20.0f;

		for( int i=0; i<(int)MatchCamKindEnum.Num; i++ ){
			Camera camComp = camObj[i];
			if( !camComp ){ continue; }

			camComp.transform.rotation = qMy;
			camComp.transform.position = vecMyPos;

			camComp.orthographicSize = ViewSize;
		}
	}
}
