// Stand-in for uCPf (a uGUI colour picker asset): the picker's colour state, held as HSV with
// the alpha beside it and converted to and from Unity's Color. The picker's own widgets are not
// part of the stand-in, so UpdateUI has nothing to redraw.
using UnityEngine;

namespace uCPf {

	/// <summary>Hue, saturation and value, each 0..1.</summary>
	public struct HSV {
		public float h;
		public float s;
		public float v;

		public HSV( float h, float s, float v ) {
			this.h = h;
			this.s = s;
			this.v = v;
		}

		public static HSV FromColor( Color c ) {
			float max = Mathf.Max( c.r, Mathf.Max( c.g, c.b ) );
			float min = Mathf.Min( c.r, Mathf.Min( c.g, c.b ) );
			float delta = max - min;
			float h = 0f;
			if( delta > 0f ) {
				if( max == c.r ) {
					h = ( c.g - c.b ) / delta;
					if( h < 0f ) h += 6f;
				} else if( max == c.g ) {
					h = ( c.b - c.r ) / delta + 2f;
				} else {
					h = ( c.r - c.g ) / delta + 4f;
				}
				h /= 6f;
			}
			return new HSV( h, max > 0f ? delta / max : 0f, max );
		}

		public Color ToColor( float alpha ) {
			float hh = Mathf.Repeat( h, 1f ) * 6f;
			int sector = Mathf.Min( ( int )hh, 5 );
			float f = hh - sector;
			float p = v * ( 1f - s );
			float q = v * ( 1f - s * f );
			float t = v * ( 1f - s * ( 1f - f ) );
			switch( sector ) {
			case 0: return new Color( v, t, p, alpha );
			case 1: return new Color( q, v, p, alpha );
			case 2: return new Color( p, v, t, alpha );
			case 3: return new Color( p, q, v, alpha );
			case 4: return new Color( t, p, v, alpha );
			default: return new Color( v, p, q, alpha );
			}
		}
	}

	public class ColorPicker : MonoBehaviour {
		HSV mHsv = new HSV( 0f, 0f, 1f );
		float mAlpha = 1f;

		public Color color {
			get { return mHsv.ToColor( mAlpha ); }
			set {
				HSV next = HSV.FromColor( value );
				// A grey or black colour has no hue (and black no saturation): the picker keeps
				// the ones it had, so its hue and saturation controls don't jump.
				if( next.v <= 0f ) {
					next.s = mHsv.s;
				}
				if( next.s <= 0f || next.v <= 0f ) {
					next.h = mHsv.h;
				}
				mHsv = next;
				mAlpha = value.a;
			}
		}

		public HSV hsv {
			get { return mHsv; }
			set { mHsv = new HSV( Mathf.Clamp01( value.h ), Mathf.Clamp01( value.s ), Mathf.Clamp01( value.v ) ); }
		}

		public void UpdateUI() {
		}
	}
}
