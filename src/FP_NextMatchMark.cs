/*
 * Shows a mark sprite attached to a card. SetMark reparents it under the card and stores a base
 * position, ChangeTexture chooses one of two images, and Update keeps sliding it sideways from
 * that base.
 */
using UnityEngine;


public class FP_NextMatchMark : MonoBehaviour {

	public static FP_NextMatchMark		inst					= null;
	
	public enum TexKind {
		NextMatch,
		Rematch
	}
	Ngui_Lib							ngui					= null;
	float								anmOfsX					= 0.0f;
	Vector2								pos						;
	
	void Awake()
	{
		inst	= this;
		ngui	= Menu_ResourceManager.Get_Ngui();
	}
	public void Show( bool sw )
	{
		gameObject.SetActive( sw );
	}

	public void ChangeTexture( TexKind kind )
	{
		if( kind == TexKind.NextMatch )	ngui.changeTexture_SizeAdjust( gameObject, "next_match" );
		else							ngui.changeTexture_SizeAdjust( gameObject, "rematch" 	);
	}
	public void SetMark( GameObject card, Vector2 p )
	{
		transform.parent	= card.transform;
		pos					= p;
		UpdatePos();
	}

	void UpdatePos()
	{
		transform.localPosition	= new Vector3( pos.x + anmOfsX, pos.y );
		transform.localScale	= new Vector3( 1.0f, 1.0f, 1.0f );
	}

	void Update()
	{
		// At 25 units per second the offset climbs from 0 past 10 in about 0.4 s, then snaps back
		// to 0, so the mark repeats a short slide.
		anmOfsX	+= Time.deltaTime * 25.0f;
		if( anmOfsX > 10.0f )	anmOfsX = 0.0f;
		UpdatePos();
	}
}
