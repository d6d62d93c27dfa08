/*
 * Owns the layered match cameras and double-buffers what they render. Every camera found by name
 * shares the position and rotation given to SetCamPos and SetCamRot, and renders into one of two
 * screen-sized textures. Each frame Update swaps the texture they draw into, while the other,
 * finished texture is shown on its RawImage and on the live-screen materials.
 * GetLiveScreenMaterials must be called once those screen objects exist, because Awake only
 * allocates the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchCameraManager : MonoBehaviour {
	public static MatchCameraManager inst;

	private RenderTexture[] renderTex = new RenderTexture[2];
	private Camera[] camObj = new Camera[(int)MatchCamKindEnum.Num];
	private Material[] LiveScreenMat;
	public const float CamAngle = 33f;
	public const float FOV_Y = 10f;
	private RawImage[] MatchCamImage = new RawImage[2];
	private int renTexIdx;

	/// <summary>
	/// Order must match MatchCamKindEnum, since index a finds the camera for kind a. A name that is
	/// not found leaves a null camera, which every loop here skips.
	/// </summary>
	private static string[] CamObjNameList = new string [] {
		"Camera_BackAudienceSeats",
		"Camera_BackAudienceSeats_Player",
		"Camera_StageWall",
		"Camera_StageWall_Player",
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
		"Camera_FrontCage_Player",
		"Camera_FrontAudienceSeats",
		"Camera_FrontEffect",
	};

	void Awake() {
		inst = this;

		for( int a=0; a<(int)MatchCamKindEnum.Num; a++ ) {
			GameObject obj = GameObject.Find( CamObjNameList[a] );
			if( obj == null ) continue;

			camObj[a] = obj.GetComponent<Camera>();
		}

		for( int a=0; a<(int)MatchCamKindEnum.Num; a++ ) {
			if( camObj[a] == null ) continue;
			// Every camera shares the 10-degree vertical field of view that the CalcCamDist
			// methods assume.
			camObj[a].fieldOfView = FOV_Y;
		}

		MatchCamImage[0] = GameObject.Find("MatchCameraImage_0").GetComponent<RawImage>();
		MatchCamImage[1] = GameObject.Find("MatchCameraImage_1").GetComponent<RawImage>();

		RenderTextureFormat fmt = RenderTextureFormat.ARGB32;
		// 24-bit depth buffer, sized to the screen at the time Awake runs.
		renderTex[0] = new RenderTexture( Screen.width, Screen.height, 24, fmt );
		renderTex[1] = new RenderTexture( Screen.width, Screen.height, 24, fmt );
		MatchCamImage[0].rectTransform.sizeDelta = new Vector2( (float)Screen.width, (float)Screen.height );
		MatchCamImage[1].rectTransform.sizeDelta = new Vector2( (float)Screen.width, (float)Screen.height );
		MatchCamImage[0].texture = renderTex[0];
		MatchCamImage[1].texture = renderTex[1];

		/* マテリアルは3枚同じものを使用していることは敵 
		 * →3枚 matrial を用意して それぞれ個別に管理することに変更
		 */
		LiveScreenMat = new Material[3];
	}

	public void GetLiveScreenMaterials() {
		GameObject obj = GameObject.Find("LiveScreen_Center");
		if( obj != null ) {
			// Renderer.material returns a per-renderer instance, so each live screen's texture is
			// set on its own copy.
			LiveScreenMat[0] = obj.GetComponent<Renderer>().material;
		}
		obj = GameObject.Find("LiveScreen_Left");
		if( obj != null ) {
			LiveScreenMat[1] = obj.GetComponent<Renderer>().material;
		}
		obj = GameObject.Find("LiveScreen_Right");
		if( obj != null ) {
			LiveScreenMat[2] = obj.GetComponent<Renderer>().material;
		}
	}

	public Camera GetCamera( MatchCamKindEnum kind ) {
		return camObj[ (int)kind ];
	}

	public void SetCamPos( Vector3 p ) {
		for( int a=0; a<(int)MatchCamKindEnum.Num; a++ ){
			Camera obj = camObj[ a ];
			if( obj == null ) continue;
			obj.transform.position = p;
		}
	}

	public void SetCamRot( Quaternion q ) {
		for( int a=0; a<(int)MatchCamKindEnum.Num; a++ ){
			Camera obj = camObj[ a ];
			if( obj == null ) continue;
			obj.transform.rotation = q;
		}
	}

	void Update() {
		// Starting from renTexIdx 0, cameras render into texture 1 while image 0 and the live
		// screens show texture 0; the next frame swaps the two. What is displayed is always the
		// previous frame's render.
		int prev_idx = renTexIdx;
		renTexIdx ^= 1;
		MatchCamImage[ renTexIdx ].gameObject.SetActive( false );
		MatchCamImage[ prev_idx ].gameObject.SetActive( true );

		for( int a=0; a<(int)MatchCamKindEnum.Num; a++ ){
			Camera obj = camObj[ a ];
			if( obj == null ) continue;
			obj.targetTexture = renderTex[ renTexIdx ];
		}
		if( LiveScreenMat[0] != null ) {
			LiveScreenMat[0].mainTexture = renderTex[prev_idx];
		}
		if( LiveScreenMat[1] != null ) {
			LiveScreenMat[1].mainTexture = renderTex[prev_idx];
		}
		if( LiveScreenMat[2] != null ) {
			LiveScreenMat[2].mainTexture = renderTex[prev_idx];
		}
		
	}
}
