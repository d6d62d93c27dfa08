/*
 * Frames the match camera around the players currently worth watching, and each active frame sends
 * the position and a fixed 33-degree pitch to MatchCameraManager. CalcPlayerAABB builds a box over
 * the players chosen by IsCameraTarget. CalcCameraTargetPos and CalcCamDist turn that box into a
 * look-at point and a fitting distance, and Update eases both by 10% per frame. Start snaps them
 * directly instead. ReqVivration adds a decaying vertical shake.
 */
using UnityEngine;

public class MatchCamera : MonoBehaviour {
	private const float MinTargetDist = 24f;
	enum State {
		Sleep,
		Active,
	}

	public static MatchCamera inst;

	public float CamDistCoef = 4.220f;
	public float CamDistCoef_H = 4.220f;
	public float CamDistCoef_V = 8.000f;
	public float CamDistMdfCoef = 0.5f;
	private float VibVel;
	private float VibPos;
	public float TarDist = 2.0f;
	private Vector3 TarPos = Vector3.zero;
	private float CurrentTargetDist = MinTargetDist;

	private Vector3 aabb_Min;
	private Vector3 aabb_Max;
	private int aabb_PlNum;
	/// <summary>
	/// lastTarget holds the slots framed on the last frame that had any target; target_pl holds the
	/// current frame's set.
	/// </summary>
	private bool[] lastTarget = new bool[8];
	private bool[] target_pl = new bool[8];
	private State state;

	public static MatchCamera GetInst(){
		return inst;
	}
	
	void Awake() {
		inst = this;
		state = State.Sleep;
	}

	void Start() {
		InitCameraPos();
	}

	/// <summary>
	/// Sets target and distance without easing. If no player was ever framed, the box stays at the
	/// origin, giving a target of zero and a distance of 24.
	/// </summary>
	public void InitCameraPos(){
		CalcPlayerAABB();
		TarPos = CalcCameraTargetPos();
		CurrentTargetDist = CalcCamDist();
	}

	public void SetValid( bool sw ) {
		if( sw ){
			state = State.Active;
		} else {
			state = State.Sleep;
		}
	}

	public void SetCamDist( float dist ) {
		TarDist = dist;
	}

	private Vector3 CalcCameraTargetPos() {
		/* 視点の決定 */
		Vector3 aabb_center = ( aabb_Min + aabb_Max ) * 0.5f;
		Vector3 tar_pos = new Vector3( aabb_center.x, aabb_center.z, aabb_center.y );
		return tar_pos;
	}

	/// <summary>
	/// A sleeping or disqualified player is never framed. Otherwise a player is framed only if it
	/// has hasRight, isSallying, a positive sallyTime or isIntruder.
	/// </summary>
	private bool IsCameraTarget( int pl_idx ) {
		Player pl = PlayerMan.GetInst().GetPlObj( pl_idx );
		if( pl == null ) return false;

		if( pl.isSleep ) return false;	/* リング外なら対象外 */
		if( pl.isLose ) return false;	/* 失格負け */

		if( pl.hasRight ) return true;	/* 生き返る権利を持っていたら、TargetMode */
		if( pl.isSallying ) return true;	/* 敵エリアにいたらTargetMode */
		if( pl.sallyTime > 0 ) return true;
		if( pl.isIntruder ) return true;	/* 乱入者なら、TargetMode */

		return false;
	}

	public void CalcPlayerAABB(){
		aabb_PlNum = 0;
		aabb_Min = Vector3.zero;
		aabb_Max = Vector3.zero;

		for( int a=0; a<8; a++ ) {
			target_pl[ a ] = false;
			if( IsCameraTarget( a ) == false ) continue;

			ApplyPlayerToAABB( a );
			target_pl[ a ] = true;
		}

		// With no target this frame, the last framed set is applied again, so the camera keeps
		// watching those players instead of jumping to the origin; lastTarget is left as it was.
		if( aabb_PlNum > 0 ) {
			for( int a=0; a<8; a++ ){
				lastTarget[a] = target_pl[a];
			}
		} else { /* 最後に死んだやつを使う */
			for( int a=0; a<8; a++ ) {
				if( lastTarget[a] ) {
					ApplyPlayerToAABB( a );
				}
			}
		}
	}

	public void ApplyPlayerToAABB( int pl_idx ) {
		Player pl = PlayerMan.GetInst().GetPlObj( pl_idx );
		if( pl == null ) return;
		Vector3	min = pl.PlPos;
		min.x -= 0.0f;
		min.x -= 1.0f;
		Vector3	max = pl.PlPos;
		max.x += 1.0f;
		max.z += 1.8f;

		if( aabb_PlNum <= 0 ) {
			aabb_Min = min;
			aabb_Max = min;
		}

		if( aabb_Min.x > min.x )  aabb_Min.x = min.x;
		if( aabb_Min.y > min.y )  aabb_Min.y = min.y;
		if( aabb_Min.z > min.z )  aabb_Min.z = min.z;

		if( aabb_Max.x < min.x )  aabb_Max.x = min.x;
		if( aabb_Max.y < min.y )  aabb_Max.y = min.y;
		if( aabb_Max.z < min.z )  aabb_Max.z = min.z;

		if( aabb_Min.x > max.x )  aabb_Min.x = max.x;
		if( aabb_Min.y > max.y )  aabb_Min.y = max.y;
		if( aabb_Min.z > max.z )  aabb_Min.z = max.z;

		if( aabb_Max.x < max.x )  aabb_Max.x = max.x;
		if( aabb_Max.y < max.y )  aabb_Max.y = max.y;
		if( aabb_Max.z < max.z )  aabb_Max.z = max.z;

		aabb_PlNum++;
	}

	/// <summary>
	/// Fits width (with a 10% margin, horizontal half angle taken as 5 degrees times aspect) and
	/// tilted height against a 10-degree vertical field of view. The larger value is kept and
	/// floored at 24; a flat box yields 0 and is raised to 24.
	/// </summary>
	private float CalcCamDist() {
		float aspect = (float)Screen.width / (float)Screen.height;
		float half_x = (aabb_Max.x - aabb_Min.x) * 0.5f;
		float half_fov_y = (0.5f * Mathf.PI * 10f / 180f);
		float half_fov_x = half_fov_y * aspect;
		float dist_x = half_x / Mathf.Tan( half_fov_x ) * 1.10f;

		Quaternion rot = Quaternion.AngleAxis( 33.0f, new Vector3(-1f,0f,0f) );
		Vector3 pos_min = rot * aabb_Min;
		Vector3 pos_max = rot * aabb_Max;
		half_x = (pos_max.y - pos_min.y) * 0.5f;

		float dist_y = half_x / Mathf.Tan( half_fov_y ) * 1.0f;
		float dist;
		if( dist_x > dist_y ) {
			dist = dist_x;
		} else {
			dist = dist_y;
		}
		if( dist < MinTargetDist ) dist = MinTargetDist;
		return dist;
	}

	public void ReqVivration( float vib_lv ){
		VibPos = 0.05f * vib_lv;
		VibVel = 0f;
	}

	/// <summary>
	/// Advances the damped-spring shake by one step; the offset only ever changes the camera
	/// height.
	/// </summary>
	private void UpdateVibration() {
		VibVel += -VibPos * 0.5f;
		VibVel *= 0.7f;
		VibPos += VibVel;
	}

	void Update () {
		if( state == State.Sleep ) return;

		CalcPlayerAABB();
		if( aabb_PlNum > 0 ) {
			Vector3 tar_pos = CalcCameraTargetPos();
			TarPos += (tar_pos - TarPos) * 0.1f;

			float cam_dist = CalcCamDist();
			CurrentTargetDist += (cam_dist-CurrentTargetDist) * 0.1f;
		}

		// Position is the target minus the pitched view direction times the distance; at distance
		// 24 that puts the camera about 13.1 up and 20.1 back.
		Quaternion rot = Quaternion.AngleAxis( 33f, new Vector3(1f,0f,0f) );
		Vector3 front_dir = new Vector3( 0.0f,0.0f,1f );
		front_dir = rot * front_dir;

		UpdateVibration();

		Vector3	pos = TarPos - (front_dir * CurrentTargetDist);
		pos.y += VibPos;
		MatchCameraManager.inst.SetCamPos( pos );
		MatchCameraManager.inst.SetCamRot( rot );
	}
}
