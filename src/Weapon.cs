/*
 * Tracks a weapon's logical position in Pos, with x across, y as depth and z as height, and
 * UpdateWeapon maps it onto the transform as (x, z, y) each frame. Init must run first because it
 * creates the SpriteRenderer that the other methods write to. Drop and ThrowIn set the Falling or
 * ThrowIn state, and the matching per-frame update moves Pos through Vel and Acc until the weapon
 * settles into Free. While Equipped, the weapon copies zone and layer from the player at PlIdx and
 * deletes itself if that player is gone.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public int					Idx;										// Index of instance
	public WeaponEnum			kind;										// kind of weapon
	public Vector3				Pos;
	public WeaponStatus1Enum	State;										// current state 
	public SpriteRenderer		sprRen;

	Vector3						Vel;
	Vector3						Acc;
	public float				Damping;									// used for throw in situation

	public ZoneEnum				Zone;										// current zone
	public PlDirEnum			Dir;
	public int					PlIdx;										// if held by a player, index of him
	
	public float				GroundY;									// Y positioin where player is standing on


	/// <summary>
	/// Indexed by (int)WeaponEnum and holding 12 entries, so a kind value of 12 or more throws in
	/// Init.
	/// </summary>
	static int[] WeaponDefaultPatternIdx =
	{// weapon enum					0
		3,			//  0:broken bottle
		3,			//  1:wooden chair
		3,			//  2:steel chair
		3,			//  3:stick
		3,			//  4:baseball bat
		3,			//  5:kendo stick
		3,			//  6:kanabou
		0,			//  7:kendo stick(Y)
		0,			//  8:baseball bat(Y)
		0,			//  9:mallet
		0,			// 10:kendo stick(Z)
		3			// 11:car jack
	};

	/// <summary>
	/// Unit direction per (int)AreaEnum. Entries 0, 1, 6 and 7 are zero, so a throw-in from those
	/// areas gets no offset and no speed, and it turns Free on its first update.
	/// </summary>
	static Vector3[]	v0_tbl =
	{
		new Vector3(	 0f,	 0f	,0f)	,
		new Vector3(	 0f,	 0f	,0f)	,
		new Vector3(	 1f,	-1f	,0f)	,
		new Vector3(	-1f,	-1f	,0f)	,
		new Vector3(	 1f,	 1f	,0f)	,
		new Vector3(	-1f,	 1f	,0f)	,
		new Vector3(	 0f,	 0f	,0f)	,
		new Vector3(	 0f	,	 0f	,0f)	
	};															

	void Awake()
	{
		gameObject.layer = LayerMan.GetLayerID( LayerEnum.Ring);
	}

	void Start()
	{
	}

	// ゲームによって異なる
	public void Init(WeaponEnum knd, bool init_posture = false)
	{
		kind = knd;

		// Init adds the renderer itself, so SetPattern, Drop and ThrowIn all require Init to have
		// run first.
		gameObject.AddComponent<SpriteRenderer>();
		sprRen = gameObject.GetComponent<SpriteRenderer>();

		SetPattern(WeaponDefaultPatternIdx[(int)knd]);
		
		if( init_posture)
		{
			// Random tilt within ±20 degrees; Range(0, 2) on ints returns 0 or 1, so each facing
			// is picked about half the time.
			gameObject.transform.localRotation = Quaternion.Euler( 0,0, MatchRandom.Range( -20.0f, 20.0f));
			if( MatchRandom.Range( 0, 2) == 0 )
			{
				Dir = PlDirEnum.Left;
			}else
			{
				Dir = PlDirEnum.Right;
			}
		}
	}

	public void Hide(bool sw)
	{
		if( sw == true)
			gameObject.SetActive( false);
		else
			gameObject.SetActive( true);
	}
	
	public void SetPattern( int pat)
	{
		// When WeaponMan has no instance, the sprite stays as it was.
		if (WeaponMan.inst)
			sprRen.sprite = WeaponMan.GetInst().GetWeaponSprite(kind, pat);
	}

	public void Drop( Vector3 p, float gy, ZoneEnum zone, PlDirEnum dir)
	{
		gameObject.transform.SetParent( null);
		gameObject.transform.localRotation =Quaternion.Euler( 0,0, MatchRandom.Range( -20.0f, 20.0f));
		// Dropped and thrown weapons always use pattern 3, whatever their kind's default.
		SetPattern( 3);
		sprRen.sortingOrder = 0;
		Pos = p;
		GroundY = gy;
		Zone = zone;
		Dir = dir;
		
		Vel = Vector3.zero;
		// Gravity of -0.002 per frame on z, the height axis; x and y stay still because Vel starts
		// at zero.
		Acc = new Vector3( 0, 0, -0.002f);
		State = WeaponStatus1Enum.Falling;
		Damping = 1;
	}
	
	public void ThrowIn( Vector3 p, AreaEnum area, PlDirEnum dir)
	{
		gameObject.transform.SetParent( null);
		gameObject.transform.localRotation = Quaternion.Euler( 0,0, MatchRandom.Range( -20.0f, 20.0f));
		SetPattern( 3);
		sprRen.sortingOrder = 0;

		Zone = ZoneEnum.InRing;
		

		Pos = p;
		// Height starts at 1; the throw moves only x and y.
		Pos.z = 1;
		Dir = MatchMisc.ChangePlayerDirToLR(dir);

		float v0max = 5.0f;

		float offs = 0.7291666f;			// 投げた時の位置:場外線からのオフセット
		// Starts the weapon 0.729 units along the throw direction; for area 2 that is x +0.729, y
		// -0.729.
		Pos.x += offs * v0_tbl[(int)area].x;
		Pos.y += offs * v0_tbl[(int)area].y;
		
		
		int T = 24;												// 投げられている時間[Frame]
		// 5/1.5/24 ≈ 0.139 per axis, so area 2 starts at about 0.196 speed. At 0.9 damping per
		// frame it falls below 0.002 after about 44 frames and travels about 1.25 units per axis
		// in total.
		Vel = (v0max/ 1.5f) * v0_tbl[(int)area] / T;
		Damping = 0.9f;
		gameObject.layer = LayerMan.GetLayerID( LayerEnum.Ring);

		State = WeaponStatus1Enum.ThrowIn;
	}

	public void Update_Equipped()
	{
		Player 	pl = PlayerMan.GetInst().GetPlObj(PlIdx);
		
		// If the owning player no longer exists, the weapon removes itself, and nothing more runs
		// this frame.
		if( !pl)
		{
			WeaponMan.GetInst().DeleteWeapon( Idx);
			return;
		}
		
		Zone = pl.Zone;
		// While held, facing is forced to Left and the transform is not written here, so only the
		// zone, direction and layer follow the player.
		Dir = PlDirEnum.Left;
		gameObject.layer = LayerMan.GetLayerID( pl.FormRen.playerLayerLocation);
	}
	
	public void Update_Falling()
	{
		Vel += Acc;
		Pos += Vel;
		// Each landing reverses Vel.z and keeps 30% of it. An impact at -0.01 rebounds at 0.003
		// and keeps bouncing. Once an impact is slower than about 0.0067, the rebound is at most
		// 0.002 and the weapon settles as Free.
		if( Pos.z <= GroundY)
		{
			Pos.z = GroundY;
			Vel.z *= -0.3f;
			if( Mathf.Abs( Vel.z) <= 0.002f)
			{
				State = WeaponStatus1Enum.Free;
				Vel = Vector3.zero;
				Acc = Vector3.zero;
			}
		}
	}
	public void Update_ThrowIn()
	{
		Vel += Acc;
		// Damping applies only on the ground plane; z is left undamped.
		Vel.x *= Damping;
		Vel.y *= Damping;
		Pos += Vel;
		// Speed is measured on x and y only, so the stop test ignores height.
		float v = Mathf.Sqrt( Vel.x*Vel.x + Vel.y*Vel.y);

		if( v <= 0.002f)
		{
			State = WeaponStatus1Enum.Free;
			Vel = Vector3.zero;
			Acc = Vector3.zero;
		}
	}

	public void UpdateWeapon()
	{
		float	sx = 1; 
		float	sy = 1; 
		
		// Directions at or past Right mirror the sprite on x.
		if ( (int)Dir >= (int)PlDirEnum.Right)
			sx = sx * -1; 
		
		switch( State)
		{
		case WeaponStatus1Enum.Free:
			// Transform y takes the height and transform z takes the depth.
			gameObject.transform.position = new Vector3( Pos.x,  Pos.z , Pos.y);
			gameObject.transform.localScale = new Vector3( sx*1.0f,  sy*1.0f , 1.0f);
		break;
		case WeaponStatus1Enum.Equipped:
			Update_Equipped();
		break;
		case WeaponStatus1Enum.Falling:
			Update_Falling();
			gameObject.transform.position = new Vector3( Pos.x,  Pos.z , Pos.y);
			gameObject.transform.localScale = new Vector3( sx*1.0f,  sy*1.0f , 1.0f);
		break;
		case WeaponStatus1Enum.ThrowIn:
			Update_ThrowIn();
			gameObject.transform.position = new Vector3( Pos.x,  Pos.z , Pos.y);
			gameObject.transform.localScale = new Vector3( sx*1.0f,  sy*1.0f , 1.0f);
		break;
		}
	}
}
