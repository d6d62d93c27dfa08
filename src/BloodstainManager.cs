/*
 * Pools up to 15 blood decals in a fixed slot array. Create drops requests for some zones, a
 * missing prefab or a full pool. Otherwise it clamps the point into the zone's floor area with
 * ModifyPos, instantiates the prefab and records the slot index on the Bloodstain.
 * UpdateBloodstain ticks every live decal each update. An expired decal calls Delete with its own
 * index, which destroys it and frees the slot for reuse.
 */
using UnityEngine;

public class BloodstainManager : MonoBehaviour {
	//define should be written here.
	const int BloodstainMax = 15;

	/*========================================================
	 * Member 
	 *========================================================*/
	public static BloodstainManager inst;

	public GameObject		Prefab_Bloodstain;
	Bloodstain[]		bloodstainObj = new Bloodstain[BloodstainMax];

	/*========================================================
	 * Function 
	 *========================================================*/

	/*--------------------------------------------------------
	 * Function 
	 *--------------------------------------------------------*/
	void Awake() {
		inst = this;
	}

	// Use this for initialization
	void Start () {
	}

	/*--------------------------------------------------------
	 * 流血痕を作る 
	 *--------------------------------------------------------*/
	public void Create( Vector3 p, ZoneEnum zone, LayerEnum layer ) {
		// Stains are not made in these zones; the request is dropped.
		if( zone == ZoneEnum.Apron || 
			zone == ZoneEnum.OnCornerPost ||
			zone == ZoneEnum.InsideCage ||
			zone == ZoneEnum.OnCageCornerTop ||
			zone == ZoneEnum.OutsideCage ||
			zone == ZoneEnum.StageEntrance ){	//中に入ったので出来ない
			return;
		}

		if( Prefab_Bloodstain == null ) {
			return;
		}

		// The first free slot is used; when all 15 are taken, the new stain is dropped rather than
		// replacing an old one.
		int idx = GetEmptyWork();
		if( idx < 0 ) {	//もう作れなかった
			return;
		}

		p = ModifyPos( p, zone );

		GameObject obj = (GameObject)Object.Instantiate( Prefab_Bloodstain );
		bloodstainObj[idx] = obj.GetComponent<Bloodstain>();
		Bloodstain BloodstainObj = bloodstainObj[idx];
		// idx lets the stain free its own slot through Delete when its life runs out.
		BloodstainObj.idx = idx;
		BloodstainObj.pos = p;
		BloodstainObj.SetPosture();
		BloodstainObj.zone = zone;
		obj.layer = LayerMan.GetLayerID( layer );
	}

	/*--------------------------------------------------------
	 * 空いてるワークを取得、なければ-1
	 *--------------------------------------------------------*/
	int GetEmptyWork() {
		for( int cnt = 0; cnt < BloodstainMax; cnt++ ) {
			if( bloodstainObj[cnt] == null ) {
				return cnt;
			}
		}
		return -1;
	}

	/*--------------------------------------------------------
	 * 流血痕を消す
	 *--------------------------------------------------------*/
	public void Delete( int idx ) {
		// Deleting an empty slot has no effect, so a second Delete on the same index does nothing.
		if( bloodstainObj[idx] == null ) {
			return;
		}
		Destroy( bloodstainObj[idx].gameObject );
		bloodstainObj[idx] = null;
	}

	/*--------------------------------------------------------
	 * 流血痕を、idxから探し出す
	 *--------------------------------------------------------*/
	public Bloodstain GetBloodstain( int idx ) {
		// An out-of-range index returns null instead of throwing.
		if( idx < 0 || idx >= BloodstainMax ) {
			return null;
		}

		return bloodstainObj[idx];
	}

	/*--------------------------------------------------------
	 * 落とせるように座標を修正してくれる
	 *--------------------------------------------------------*/
	public Vector3 ModifyPos( Vector3 org_p, ZoneEnum zone ) {
		Vector3 ret_p;
		Vector2 retV = new Vector2( org_p.x, org_p.y );

		// For the ring, runway and stage zones, the Ring collision tests give an x,y inside that
		// area; other zones keep the original x,y. Height z is always kept.
		switch( zone ) {
			case ZoneEnum.InRing:
				retV = Ring.inst.TestCollision_InsideOctagon( org_p, Ring.inst.colData_InsideRing );
				break;
			case ZoneEnum.HorizontalRunway:
				retV = Ring.inst.TestCollision_InsideHorizontalRunway( org_p );
				break;
			case ZoneEnum.SlopeRunway:
				retV = Ring.inst.TestCollision_InsideSlopeRunway( org_p );
				break;
			case ZoneEnum.Stage:
				retV = Ring.inst.TestCollision_InsideStage( org_p );
				break;
		}

		ret_p = new Vector3( retV.x, retV.y, org_p.z );

		return ret_p;
	}

	/*--------------------------------------------------------
	 * Function 
	 *--------------------------------------------------------*/
	public void UpdateBloodstain() {
		for( int cnt = 0; cnt < BloodstainMax; cnt++ ) {
			Bloodstain BloodstainObj = bloodstainObj[cnt];
			// Unity's object test also treats destroyed components as empty. A stain that deletes
			// itself during its update clears its slot before the loop moves on.
			if( ! BloodstainObj ) {
				continue;
			}
			BloodstainObj.UpdateBloodstain();
		}
	}
}
