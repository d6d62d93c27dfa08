/*
 * Places the entrance-scene camera each frame while it is active, using one of four modes. It
 * hands the resulting position and a fixed 33-degree downward pitch to MatchCameraManager. Pan and
 * ChasePlayer ease a target point toward the average position of the scene's players. PadControl
 * frames a box around the pad-controlled players and eases both the target and the distance, while
 * Path only sets the rotation. SetValid gates all of this, ChangeMode picks the mode, and
 * ReqVivration starts a decaying vertical shake that is added to the camera height.
 */
using UnityEngine;

public class EntranceSceneCamera : MonoBehaviour {
	private const float MinTargetDist = 24f;

	public enum Mode {
		Path,
		Pan,
		ChasePlayer,
		PadControl,
	}
	private enum State {
		Sleep,
		Active,
	}

	public static EntranceSceneCamera inst;

	private Vector3 frontDir;
	public float CurrentTargetDist;
	private float VibVel;
	private float VibPos;
	private State state;
	public float TarDist = 2.0f;
	private Vector3 TarPos = new Vector3(0.0f, 0.0f, 0.0f);
	private Mode mode;

	private Vector3 aabb_Min;
	private Vector3 aabb_Max;
	private int aabb_PlNum;

	void Awake(){
		inst = this;
		state = State.Sleep;
		// frontDir is the forward axis pitched down 33 degrees, about (0, -0.545, 0.839).
		// Subtracting it times the distance puts the camera above and behind the target: at 45
		// units it sits about 24.5 higher and 37.7 back.
		Quaternion rot = Quaternion.AngleAxis( 33f, Vector3.right );
		frontDir = rot * Vector3.forward;
	}

	void Start () {
	}

	public void SetValid( bool sw ) {
		if( sw ){
			state = State.Active;
		} else {
			state = State.Sleep;
		}
	}

	/// <summary>
	/// Pan resets the eased target to a fixed start point and the distance to 45, so every pan
	/// starts from the same framing. The other modes keep whatever TarPos and CurrentTargetDist
	/// already hold.
	/// </summary>
	public void ChangeMode( Mode m, int pl_idx = 0 ) {
		mode = m;
		if( mode == Mode.ChasePlayer ) {
		} else if ( mode == Mode.Pan ) {
			TarPos = new Vector3( 5.5f, 5.5f, 0.0f );
			CurrentTargetDist = 45f;
		}
	}

	public void SetCamDist( float dist ) {
		TarDist = dist;
	}

	/// <summary>
	/// Starts a shake by setting the offset to 0.05 per level with zero velocity; UpdateVibration
	/// then lets it settle.
	/// </summary>
	public void ReqVivration( float vib_lv ){
		VibPos = 0.05f * vib_lv;
		VibVel = 0f;
	}

	/// <summary>
	/// Damped spring, stepped once per call: pull back by half the offset, then keep 70% of the
	/// velocity. Starting from 0.1, the offset goes to 0.065, then about 0.018, then about -0.022,
	/// swinging smaller each step.
	/// </summary>
	private void UpdateVibration() {
		VibVel += -VibPos * 0.5f;
		VibVel *= 0.7f;
		VibPos += VibVel;
	}

	/// <summary>
	/// Rebuilds the box from scratch using only entries with plPadControl set. If none qualify,
	/// aabb_PlNum stays 0 and the box is left at the origin.
	/// </summary>
	public void CalcPlayerAABB(){
		aabb_PlNum = 0;
		aabb_Min = Vector3.zero;
		aabb_Max = Vector3.zero;

		int pl_num = EntranceScene.inst.plNum;
		for( int a=0; a<pl_num; a++ ){
			if( EntranceScene.inst.plPadControl[a] == false ) continue;
			int pl_idx = EntranceScene.inst.plIdxList[ a ];
			ApplyPlayerToAABB( pl_idx );
		}
	}

	/// <summary>
	/// Grows the box by one player's extent: x from -1 to +1 around the position, z from 0 to +1.8,
	/// and y a single point. The first player seeds both corners, so the origin is not pulled into
	/// the box.
	/// </summary>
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
	/// Finds the distance that fits the box in a 10-degree vertical field of view. The horizontal
	/// half angle is taken as the vertical one times the aspect ratio, with a 10% margin on width,
	/// and the height is measured after tilting the box by the camera pitch. The larger result
	/// wins, floored at MinTargetDist; a box 10 wide at 16:9 needs about 5 / 0.156 × 1.1 ≈ 35.1.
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

	private Vector3 CalcCameraTargetPos(){
		/* 視点の決定 */
		Vector3 aabb_center = ( aabb_Min + aabb_Max ) * 0.5f;
		// Swaps y and z of the box center, so the players' z axis becomes world y for the camera.
		Vector3 tar_pos = new Vector3( aabb_center.x, aabb_center.z, aabb_center.y );
		return tar_pos;
	}

	/// <summary>
	/// Sums the positions of non-null players but divides by plNum, so an entry whose object is
	/// null still counts in the divisor.
	/// </summary>
	private Vector3 CalcAveragePlayerPos() {
		Vector3 pos = Vector2.zero;
		for( int a=0; a<EntranceScene.inst.plNum; a++ ){
			Player pl = PlayerMan.inst.GetPlObj( EntranceScene.inst.plIdxList[a] );
			if( pl != null ) pos += pl.PlPos;
		}
		return pos / EntranceScene.inst.plNum;
	}

	private void Update_Pan() {
		Vector3	ave_pos = CalcAveragePlayerPos();
		Vector3 tar_pos = new Vector3( ave_pos.x, ave_pos.z, ave_pos.y );
		// Closes 0.8% of the remaining gap per frame, so the pan drifts slowly; ChasePlayer uses
		// 3% and follows faster.
		TarPos += (tar_pos - TarPos) * 0.008f;
		Vector3	pos = TarPos - (frontDir * CurrentTargetDist);
		pos.y += VibPos;
		Quaternion rot = Quaternion.AngleAxis( 33f, Vector3.right );
		MatchCameraManager.inst.SetCamPos( pos );
		MatchCameraManager.inst.SetCamRot( rot );
	}

	private void Update_ChasePlayer() {
		Vector3	ave_pos = CalcAveragePlayerPos();
		Vector3 tar_pos = new Vector3( ave_pos.x, ave_pos.z, ave_pos.y );
		TarPos += (tar_pos - TarPos) * 0.03f;
		Vector3	pos = TarPos - (frontDir * CurrentTargetDist);
		pos.y += VibPos;
		Quaternion rot = Quaternion.AngleAxis( 33f, Vector3.right );
		MatchCameraManager.inst.SetCamPos( pos );
		MatchCameraManager.inst.SetCamRot( rot );
	}

	private void Update_PadControl() {
		if( state == State.Sleep ) return;

		CalcPlayerAABB();
		// Target and distance each close 10% of the gap per frame, and only while at least one
		// pad-controlled player exists; otherwise the camera holds its last framing.
		if( aabb_PlNum > 0 ) {
			Vector3 tar_pos = CalcCameraTargetPos();
			TarPos += (tar_pos - TarPos) * 0.1f;

			float cam_dist = CalcCamDist();
			CurrentTargetDist += (cam_dist-CurrentTargetDist) * 0.1f;
		}

		Quaternion rot = Quaternion.AngleAxis( 33f, new Vector3(1f,0f,0f) );
		Vector3 front_dir = new Vector3( 0.0f,0.0f,1f );
		front_dir = rot * front_dir;

		UpdateVibration();

		Vector3	pos = TarPos - (front_dir * CurrentTargetDist);
		pos.y += VibPos;
		MatchCameraManager.inst.SetCamPos( pos );
		MatchCameraManager.inst.SetCamRot( rot );
	}

	void Update() {
		// Sleep halts every mode, including the vibration decay.
		if( state == State.Sleep ) return;

		UpdateVibration();

		switch( mode ) {
		// Path sets only the rotation; the camera position is not touched here.
		case Mode.Path: {
			Quaternion rot = Quaternion.AngleAxis( 33f, Vector3.right );
			MatchCameraManager.inst.SetCamRot( rot );
			break;
		}
		case Mode.Pan: {
			Update_Pan();
			break;
		}
		case Mode.ChasePlayer: {
			Update_ChasePlayer();
			break;
		}
		case Mode.PadControl: {
			Update_PadControl();
			break;
		}
		} /* switch( mode ) */
	}
}
