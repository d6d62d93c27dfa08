/*
 * A single blood decal that fades in, fades out and removes itself through BloodstainManager,
 * which sets idx, pos and zone and calls UpdateBloodstain each update.
 */
using UnityEngine;

public class Bloodstain : MonoBehaviour {
	//define should be written here.
	const int Life = 60 * 30;
	int LifeTimer;
	int appearTimer;
	const int AppearTime = 60;

	public int idx;
	public Vector3 pos;
	public ZoneEnum zone;

	SpriteRenderer sprRen;
	Quaternion rot;

	float scale = 1.0f;

	// Use this for initialization
	void Awake () {
		LifeTimer = Life;
		scale = MatchRandom.Range( 0.3f, 0.5f );
		// Random size 0.3–0.5 and random spin about Z vary each stain; it starts fully
		// transparent.
		rot = Quaternion.Euler( 0, 0, MatchRandom.Range( 0.0f, 360.0f ) );
		sprRen = gameObject.GetComponent<SpriteRenderer>();

		sprRen.color = new Color( 1,1,1, 0 );
	}

	// Use this for initialization
	void Start () {
	}

	/* 姿勢をセットする */
	public void SetPosture(){
		float yOffset = 0.0f;
		if( zone == ZoneEnum.InRing ) {
			yOffset = RingMat.inst.mRingGetFootHeight(pos);	// mcubic化
		}
		// pos holds the floor as x,y and height as z, so it maps to Unity as (x, height, y); in
		// the ring, the mat's foot height at that point is added.
		this.gameObject.transform.position = new Vector3( pos.x, pos.z+yOffset, pos.y );
		this.gameObject.transform.rotation = rot;
		this.gameObject.transform.localScale = new Vector3( scale, scale, scale );
	}
	
	// Update is called once per frame
	public void UpdateBloodstain() {
		appearTimer++;
		LifeTimer--;
		if( LifeTimer <= 0 ) {	//流血痕が消える
			LifeTimer = 0;
			BloodstainManager.inst.Delete( idx );
			return;
		}

		float alpha = 0.0f;
		// On update n, alpha is n/60 during fade-in, then LifeTimer/1740. At n = 60 LifeTimer is
		// 1740, so alpha is 1 and the curves join, reaching 0 at 1800.
		if( appearTimer < AppearTime ) {
			alpha = appearTimer / (float)AppearTime;
		}
		else {
			alpha = LifeTimer / (float)( Life - AppearTime );
		}

		sprRen.color = new Color( 1,1,1, alpha );

		SetPosture();
	}
}
