// Stand-in for NGUI (Tasharen Entertainment's UI kit): widgets. Each holds what NGUI would draw
// (colour, alpha, size, depth, pivot; a sprite's atlas and name; a texture); nothing is rendered.
using UnityEngine;

public class UIRect : MonoBehaviour {
	public virtual float alpha { get; set; }

	/// <summary>Called after the transform's parent changed; a widget without a renderer has nothing to rebuild.</summary>
	public virtual void ParentHasChanged() {
	}
}

public class UIWidget : UIRect {
	public enum Pivot {
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int width = 100;
	public int height = 100;
	public int depth = 0;

	public override float alpha {
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>Sets the size to the pixel size of what the widget shows; a bare widget shows nothing.</summary>
	public virtual void MakePixelPerfect() {
	}
}

public class UIBasicSprite : UIWidget {
	public enum Type {
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public Type type = Type.Simple;
}

public class UISprite : UIBasicSprite {
	public UIAtlas atlas;
	public string spriteName;

	/// <summary>Takes the size of the named sprite in the atlas.</summary>
	public override void MakePixelPerfect() {
		UISpriteData sprite = atlas != null ? atlas.GetSprite( spriteName ) : null;
		if( sprite != null ) {
			width = sprite.width;
			height = sprite.height;
		}
	}
}

public class UITexture : UIBasicSprite {
	public Texture mainTexture;
	public Material material;

	/// <summary>Takes the size of the texture.</summary>
	public override void MakePixelPerfect() {
		if( mainTexture != null ) {
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}
