// Stand-in for NGUI (Tasharen Entertainment's UI kit): labels, fonts and the typewriter effect. A
// label holds its text and style; its printed size is measured from the text (one font size per
// full-width character, half for ASCII, plus spacing), as no font is rasterised.
using UnityEngine;

public static class NGUIText {
	public enum Alignment {
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}
}

public class UIFont : MonoBehaviour {
}

public class UILabel : UIWidget {
	public enum Effect {
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow {
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	public string text = string.Empty;
	public int fontSize = 16;
	public UIFont bitmapFont;
	public Object ambigiousFont;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public int maxLineCount = 0;
	public int spacingX = 0;
	public int spacingY = 0;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;

	/// <summary>Size of the text as printed: widest line by the number of lines (capped by maxLineCount).</summary>
	public Vector2 printedSize {
		get {
			if( string.IsNullOrEmpty( text ) ) {
				return Vector2.zero;
			}
			string[] lines = text.Split( '\n' );
			int count = ( maxLineCount > 0 && lines.Length > maxLineCount ) ? maxLineCount : lines.Length;
			float widest = 0f;
			for( int i = 0 ; i < count ; i++ ) {
				float w = 0f;
				foreach( char c in lines[i] ) {
					w += ( c < 0x80 ? fontSize * 0.5f : fontSize ) + spacingX;
				}
				widest = Mathf.Max( widest, w - ( lines[i].Length > 0 ? spacingX : 0 ) );
			}
			return new Vector2( widest, count * fontSize + ( count - 1 ) * spacingY );
		}
	}
}

/// <summary>Shows the label's text a few characters at a time.</summary>
public class TypewriterEffect : MonoBehaviour {
	public int charsPerSecond = 20;

	UILabel mLabel;
	string mFullText = string.Empty;
	float mOffset;
	bool mActive;

	public bool isActive {
		get { return mActive; }
	}

	/// <summary>Starts typing the label's current text from its first character.</summary>
	public void ResetToBeginning() {
		mLabel = GetComponent<UILabel>();
		mFullText = mLabel != null ? mLabel.text ?? string.Empty : string.Empty;
		mOffset = 0f;
		mActive = true;
		Show();
	}

	/// <summary>Shows the whole text at once.</summary>
	public void Finish() {
		if( !mActive ) {
			return;
		}
		mOffset = mFullText.Length;
		Show();
	}

	void Update() {
		if( !mActive ) {
			return;
		}
		mOffset += Mathf.Max( 1, charsPerSecond ) * Time.deltaTime;
		Show();
	}

	void Show() {
		int n = Mathf.Min( ( int )mOffset, mFullText.Length );
		if( mLabel != null ) {
			mLabel.text = mFullText.Substring( 0, n );
		}
		if( n >= mFullText.Length ) {
			mActive = false;
		}
	}
}
