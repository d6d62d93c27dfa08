/*
 * Finds up to thirteen named scene cameras once in Awake, then every frame gives all of them one
 * shared pose: a look-at point eased toward a fixed height, a fixed downward tilt, a fixed
 * distance back and a common orthographic size. Other code reaches the static instance to change
 * that size, which the next Update copies to every found camera.
 */
using UnityEngine;

public class Wmt_DispRingCamera : MonoBehaviour
{
	/// カメラ定義数.
	public enum MatchCamKindEnum
	{
		BackAudienceSeats,			//後方観客席.
		BackAudienceSeats_Player,	//後方観客席(タイムアタック用).
		Ring,						//リング.
		Ring_Player,				//リング(タイムアタック用).
		BackRope,					//後ロー.
		BackRope_Player,			//後ロー(タイムアタック用).
		SideCorner,					//サイドコーナー.
		SideCorner_Player,			//サイドコーナー(タイムアタック用).
		FrontRope,					//前ロー.
		FrontRope_Player,			//前ロー(タイムアタック用).
		FrontIronPillar,			//前鉄柱.
		FrontIronPillar_Player,		//前鉄柱(タイムアタック用).
		FrontAudienceSeats,			//前方観客席.
		Num,						//総数.
	};
	/// <summary>
	/// Indexed by MatchCamKindEnum, so the order must match the enum; a name not found in the scene
	/// leaves that slot null, and Update skips it.
	/// </summary>
	private string[] CamObjNameList = {
		"Camera_BackAudienceSeats",
		"Camera_BackAudienceSeats_Player",
		"Camera_Ring",
		"Camera_Ring_Player",
		"Camera_BackRope",
		"Camera_BackRope_Player",
		"Camera_SideCorner",
		"Camera_SideCorner_Player",
		"Camera_FrontRope",
		"Camera_FrontRope_Player",
		"Camera_FrontIronPillar",
		"Camera_FrontIronPillar_Player",
		"Camera_FrontAudienceSeats",
	};

	static Wmt_DispRingCamera Inst = null;		//!<インスタンス格納用.

	// 設定値.
	private const float TarHeight = 1.1f;			// 注視点の高さ.
	private const float CamAngle = 32;				// カメラ角度.
	/// <summary>
	/// SetViewSize only changes this field, so the cameras take the new size on the next Update.
	/// </summary>
	private float ViewSize = 3.3f;					// 視野角.

	// 作業用.
	private Vector3 TarPos	= new Vector3( 0.0f, TarHeight, 0.0f );		// 注視点.
	Camera[]	camObj = new Camera[(int)MatchCamKindEnum.Num];				//カメラ.


	/// インスタンス取得.
	public static Wmt_DispRingCamera GetInst(){ return Inst; }

	// Use this for initialization
	void Awake() {
		// The last instance to wake replaces any earlier one as the value GetInst returns.
		Inst = this;

		for( int i=0; i<(int)MatchCamKindEnum.Num; i++ ) {
			GameObject camObjGame = GameObject.Find( CamObjNameList[i] );
			if( !camObjGame ) {
				continue;
			}

			camObj[i] = camObjGame.GetComponent< Camera >();
		}
	}

	void Start () {
	}

	// 外に出すため.
	public Matrix4x4 GetViewMatrix() {
		Camera worldToCamera  = gameObject.GetComponent<Camera>();
		return worldToCamera.worldToCameraMatrix;
	}

	public Quaternion GetRotation() {
		return ( gameObject.transform.rotation );
	}

	public float GetViewSize( int num ) {
		float viewSize = camObj[num].orthographicSize;
		return ( viewSize );
	}

	public void SetViewSize( float sz ) {
		ViewSize = sz;
	}

	/// 毎フレーム.
	void Update () {
		// 視点はゆっくり移動.
		Vector3 v;

		v = new Vector3();
		v.x = 0;
		v.y = TarHeight;
		v.z = 0;
		// Moves 3% of the remaining gap each frame, so the look-at point approaches (0, 1.1, 0)
		// exponentially.
		TarPos += (v - TarPos ) * 0.03f;

		// 傾き.
		Quaternion q = Quaternion.AngleAxis( CamAngle, new Vector3( 1, 0, 0 ) );
		// 座標.
		Vector3 v2 = new Vector3( 0.0f, 0.0f, 1.0f );
		v2 = q * v2;
		// The forward axis rotated 32° about X points down and ahead, so subtracting 20 of it puts
		// the camera about 10.6 up and 17 back from the target, looking down at it.
		Vector3 addPos = TarPos - v2 * 20f;

		// 座標反映.
		for( int i=0; i<(int)MatchCamKindEnum.Num; i++ ) {
			{
				Camera camObjTmp = camObj[i];
				if( !camObjTmp ) {
					continue;
				}

				camObjTmp.transform.rotation = q;
				camObjTmp.transform.position = addPos;
				camObjTmp.orthographicSize = ViewSize;
			}
		}
	}
}
