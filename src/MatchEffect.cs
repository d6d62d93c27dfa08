/*
 * Spawns match visual effects from prefabs assigned in the Inspector and reached through a static
 * instance that Awake sets, so callers must run after this component's Awake. Each Play method
 * instantiates a prefab, attaches EffectAutoDestroy and positions it. It then moves every direct
 * child of the prefab's first child onto a render layer; the root, that first child and any deeper
 * objects keep the prefab's layers. The three explosion methods also shake the ring and request
 * camera vibration, and the strength rises from rope (5, 1) to mine (10, 2) to all barbed wire
 * (15, 3).
 */
using UnityEngine;

public class MatchEffect : MonoBehaviour
{
	public GameObject Prefab_RopeExplosion;

	public GameObject Prefab_AllExplosion;

	public GameObject Prefab_BreakFluorescentLamp;

	public GameObject Prefab_PoisonBreath;

	public GameObject Prefab_FireBreath;

	/// <summary>
	/// Holds whichever MatchEffect ran Awake last, so a second instance in the scene replaces the
	/// first.
	/// </summary>
	public static MatchEffect inst;

	public static MatchEffect GetInst()
	{
		return inst;
	}

	private void Awake()
	{
		inst = this;
	}

	public void Play_RopeExplosion(Vector3 pos)
	{
		GameObject effect = Object.Instantiate(Prefab_RopeExplosion);
		effect.AddComponent<EffectAutoDestroy>();
		effect.transform.position = pos;
		// The prefab must have at least one child, because GetChild(0) throws when there is none.
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(LayerEnum.FrontAudienceSeats);
		}
		Ring.GetInst().mRingShake(5);
		MatchCamera.GetInst().ReqVivration(1f);
	}

	/// <summary>
	/// Reuses the rope explosion prefab but puts it on a layer the caller chooses and doubles both
	/// the ring shake and the vibration.
	/// </summary>
	public void Play_MineExplosion(Vector3 pos, LayerEnum layer)
	{
		GameObject effect = Object.Instantiate(Prefab_RopeExplosion);
		effect.AddComponent<EffectAutoDestroy>();
		effect.transform.position = pos;
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(layer);
		}
		Ring.GetInst().mRingShake(10);
		MatchCamera.GetInst().ReqVivration(2f);
	}

	public void Play_AllBarbedWireExplosion()
	{
		GameObject effect = Object.Instantiate(Prefab_AllExplosion);
		effect.AddComponent<EffectAutoDestroy>();
		// No position is set, so the effect appears at the prefab's own position, turned 45
		// degrees about the vertical axis.
		effect.transform.localRotation = Quaternion.AngleAxis(45f, Vector3.up);
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(LayerEnum.FrontAudienceSeats);
		}
		Ring.GetInst().mRingShake(15);
		MatchCamera.GetInst().ReqVivration(3f);
	}

	public void Play_BreakFluorescentLamp(Vector3 pos, LayerEnum layer)
	{
		GameObject effect = Object.Instantiate(Prefab_BreakFluorescentLamp);
		effect.AddComponent<EffectAutoDestroy>();
		effect.transform.position = pos;
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(layer);
		}
	}

	public void Play_FireBreath(Vector3 pos, Vector3 ofs_pos, Quaternion rot, Vector3 sc, LayerEnum layer)
	{
		GameObject effect = Object.Instantiate(Prefab_FireBreath);
		effect.AddComponent<EffectAutoDestroy>();
		// The instance has no parent, so this local position is also its world position.
		effect.transform.localPosition = pos;
		// The offset is in the root's local space, so the rotation and scale set next also apply
		// to the first child's offset.
		effect.transform.GetChild(0).localPosition = ofs_pos;
		effect.transform.rotation = rot;
		effect.transform.localScale = sc;
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(layer);
		}
	}

	public void Play_PoisonBreath(Vector3 pos, Vector3 ofs_pos, Quaternion rot, Vector3 sc, LayerEnum layer)
	{
		// Identical to Play_FireBreath except for the prefab, so a change to one usually needs the
		// same change in the other.
		GameObject effect = Object.Instantiate(Prefab_PoisonBreath);
		effect.AddComponent<EffectAutoDestroy>();
		effect.transform.localPosition = pos;
		effect.transform.GetChild(0).localPosition = ofs_pos;
		effect.transform.rotation = rot;
		effect.transform.localScale = sc;
		GameObject firstChild = effect.transform.GetChild(0).gameObject;
		for (int i = 0; i < firstChild.transform.childCount; i++)
		{
			firstChild.transform.GetChild(i).gameObject.layer = LayerMan.GetLayerID(layer);
		}
	}
}
