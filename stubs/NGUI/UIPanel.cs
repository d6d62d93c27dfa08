// Stand-in for NGUI (Tasharen Entertainment's UI kit): panels, anchors and atlases. A panel holds
// the alpha, depth, sorting layer and clip region its widgets would be drawn with; an atlas names
// its sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect {
	float mAlpha = 1f;
	public int depth = 0;
	public string sortingLayerName = "Default";
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public override float alpha {
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01( value ); }
	}

	/// <summary>Sets the clip region: centre (x, y) and size (width, height).</summary>
	public void SetRect( float x, float y, float width, float height ) {
		baseClipRegion = new Vector4( x, y, width, height );
	}
}

public class UIAnchor : MonoBehaviour {
	public Vector2 relativeOffset = Vector2.zero;
}

public class UISpriteData {
	public string name;
	public int x;
	public int y;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour {
	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	/// <summary>The sprite with that name, or null.</summary>
	public UISpriteData GetSprite( string name ) {
		foreach( var sprite in spriteList ) {
			if( sprite.name == name ) {
				return sprite;
			}
		}
		return null;
	}
}
