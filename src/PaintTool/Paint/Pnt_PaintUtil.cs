/*
 * Draws filled shapes straight into a Texture2D's pixels. Callers give y measured from the top,
 * and ConvertCoordinateY turns it into Unity's bottom-origin rows. DrawLine and DrawDottedLine
 * walk the line with integer Bresenham stepping and stamp a DrawCircle at chosen pixels, passing
 * apply false so the texture is uploaded once at the end. DrawPoint delegates to DrawRectangle.
 * The rectangle and circle routines clip their box to the texture, read that block with GetPixels,
 * overwrite pixels in the copy and write it back with SetPixels. Fill copies one colour, or
 * another texture's pixels, over the whole texture.
 */
using UnityEngine;

namespace PaintTool.Paint
{ 
public static class Pnt_PaintUtil
{
	/// <summary>
	/// 指定したTextureの指定した座標に、指定したサイズの正方形の点を描画する
	/// </summary>
	/// <param name="tex">描画先のTexture</param>
	/// <param name="x">ｘ座標</param>
	/// <param name="y">ｙ座標</param>
	/// <param name="thickness">太さ</param>
	/// <param name="col">描画色</param>
	public static void DrawPoint( Texture2D tex, int x, int y, int thickness, Color col )
	{
		// Half the thickness is taken with integer division, so the square spans 2*(thickness/2)
		// pixels. Thickness 5 gives x-2 to x+2, a width of 4. Thickness 1 gives width 0, and
		// DrawRectangle returns on that without painting.
		DrawRectangle( tex, x - thickness / 2, y - thickness / 2, x + thickness / 2, y + thickness / 2, col );
   }

	/// <summary>
	/// 指定したTexture上に、指定した2点を指定した太さで結ぶ線を描画する
	/// </summary>
	/// <param name="tex">描画先のTexture</param>
	/// <param name="x1">始点のｘ座標</param>
	/// <param name="y1">始点のｙ座標</param>
	/// <param name="x2">終点のｘ座標</param>
	/// <param name="y2">終点のｙ座標</param>
	/// <param name="thickness">太さ</param>
	/// <param name="col">描画色</param>
	public static void DrawLine( Texture2D tex, int x1, int y1, int x2, int y2, int thickness, Color col )
    {
        // Each axis keeps a non-negative span and a separate step sign, so the stepping below
        // works the same in all four directions.
        int width, height;
        int xStep, yStep;

        if (x1 <= x2)
        {
            width = x2 - x1;
            xStep = 1;
        }
        else
        {
            width = x1 - x2;
            xStep = -1;
        }

        if (y1 <= y2)
        {
            height = y2 - y1;
            yStep = 1;
        }
        else
        {
            height = y1 - y2;
            yStep = -1;
        }

        int dPr;    // pre
        int dPru;   // pre-up
        int d;

        // The longer axis drives the loop and advances every iteration, while the other axis moves
        // only when the error term d allows. Example (0,0) to (4,2): dPr=4, dPru=-4, d=0, and the
        // loop stamps (0,0), (1,1), (2,1), (3,2), (4,2).
        if (width >= height)
        {
            // x で 1 ドット移動するごとに y は height / width ずつ増える
            // height / width は register が使えないので
            // d(x) := 2 * width * (height / width) - width
            //       = 2 * height - width
            // とする。
            //
            // 最初の一点目の次点の d(x) を計算しておく
            dPr = 2 * height;
            dPru = dPr - (2 * width);
            d = dPr - width;

            while (true)
            {
                // Each visited pixel gets a disc of radius ceil(thickness/2). The end test comes
                // after the stamp, so a driving span of n stamps n+1 discs, and equal endpoints
                // stamp exactly one.
                DrawCircle(tex, x1, y1, Mathf.CeilToInt(thickness / 2f), col, false);

                // あるγにおいて、その y 座標、すなわち int([y - γ + 1/2) + 1/2) は
                // γ ± 1/2の d(x) を見てきめる。
                if (x1 == x2)
                {
                    // もしγ ± 1/2で点が違ったら選ばれている(っぽい)点が違う気がするんだけど
                    // 今のところ大丈夫そう
                    break;
                }

                // A non-negative error moves the minor axis one step and pulls d down by 2*width
                // through dPru. Otherwise d only grows by 2*height.
                if (d >= 0)
                {
                    // 次の点はdMは選ばない選ばれた
                    y1 += yStep;
                    d += dPru;
                }
                else
                {
                    // 次の点はdMを選ぶ λ<=d(x)<0
                    d += dPr;
                }

                // 次のターゲット位置
                x1 += xStep;
            }
        }
        else
        {
            // y で 1 ドット移動するごとに x は width / height ずつ増える
            // (上のコードを x と y を入れ替えた感じ)
            dPr = 2 * width;
            // Same stepping with the roles swapped: y advances every iteration, and x moves only
            // when d is non-negative.
            dPru = dPr - (2 * height);
            d = dPr - height;

            while (true)
            {
                DrawCircle(tex, x1, y1, Mathf.CeilToInt(thickness / 2f), col, false);

                // The loop ends on the driving axis, which reaches y2 after exactly height
                // iterations.
                if (y1 == y2)
                {
                    break;
                }

                if (d >= 0)
                {
                    x1 += xStep;
                    d += dPru;
                }
                else
                {
                    d += dPr;
                }
                y1 += yStep;
            }
        }

        // One Apply uploads all the discs stamped with apply false.
        tex.Apply();
    }

    /// <summary>
    /// 指定したTexture上に、指定した2点を指定した太さで結ぶ点線を描画する
    /// </summary>
    /// <param name="tex">描画先のTexture</param>
    /// <param name="x1">始点のｘ座標</param>
    /// <param name="y1">始点のｙ座標</param>
    /// <param name="x2">終点のｘ座標</param>
    /// <param name="y2">終点のｙ座標</param>
    /// <param name="thickness">線の太さ</param>
    /// <param name="col">描画色</param>
    public static void DrawDottedLine(Texture2D tex, int x1, int y1, int x2, int y2, int thickness, Color col)
    {
		// Same Bresenham setup as DrawLine; only when a disc is stamped differs.
		int width, height;
		int xStep, yStep;

		if( x1 <= x2 ) {
			width = x2 - x1;
			xStep = 1;
		}
		else {
			width = x1 - x2;
			xStep = -1;
		}

		if( y1 <= y2 ) {
			height = y2 - y1;
			yStep = 1;
		}
		else {
			height = y1 - y2;
			yStep = -1;
		}

		int dPr;	// pre
		int dPru;	// pre-up
		int d;

		if( width >= height ) {
			// x で 1 ドット移動するごとに y は height / width ずつ増える
			// height / width は register が使えないので
			// d(x) := 2 * width * (height / width) - width
			//       = 2 * height - width
			// とする。
			//
			// 最初の一点目の次点の d(x) を計算しておく
			dPr = 2 * height;
			dPru = dPr - ( 2 * width );
			d = dPr - width;

			// step counts the pixels walked since the start point and drives the dash pattern
			// below.
			int step = 0;	// 3区間に1度描画する用
			while( true ) {
				// あるγにおいて、その y 座標、すなわち int([y - γ + 1/2) + 1/2) は
				// γ ± 1/2の d(x) を見てきめる。
				if( x1 == x2 ) {
					// もしγ ± 1/2で点が違ったら選ばれている(っぽい)点が違う気がするんだけど
					// 今のところ大丈夫そう
					break;
				}

				if( d >= 0 ) {
					// 次の点はdMは選ばない選ばれた
					y1 += yStep;
					d += dPru;
				}
				else {
					// 次の点はdMを選ぶ λ<=d(x)<0
					d += dPr;
				}

				// 次のターゲット位置
				x1 += xStep;
				step++;

				// Integer division groups walked pixels into runs of thickness, and only the third
				// run of every three is stamped. With thickness 2, steps 4 and 5 draw, then 10 and
				// 11, leaving 4-pixel gaps between 2-pixel dashes. The stamp follows the move, so
				// the start point is never drawn and the end point only when it falls in a drawn
				// run.
				if( ( step / thickness ) % 3 > 1 ) {
					
					DrawCircle( tex, x1, y1, Mathf.CeilToInt( thickness / 2f ), col, false );
				}
			}
		}
		else {
			// y で 1 ドット移動するごとに x は width / height ずつ増える
			// (上のコードを x と y を入れ替えた感じ)
			dPr = 2 * width;
			dPru = dPr - ( 2 * height );
			d = dPr - height;
			int step = 0;
			while( true ) {

				
				if( y1 == y2 ) {
					break;
				}

				if( d >= 0 ) {
					x1 += xStep;
					d += dPru;
				}
				else {
					d += dPr;
				}
				y1 += yStep;
				step++;
				// Same dash rule as the x-major branch, counted along y.
				if( ( step / thickness ) % 3 > 1 ) {
					DrawCircle( tex, x1, y1, Mathf.CeilToInt( thickness / 2f ), col, false );
				}
			}
		}

		tex.Apply();
    }

    /// <summary>
    /// 指定したTexture上に、指定した座標から指定した半径の円を描画する
    /// </summary>
    /// <param name="tex">描画先のTexture</param>
    /// <param name="cx">中心点のｘ座標</param>
    /// <param name="cy">中心点のｙ座標</param>
    /// <param name="radius">半径</param>
    /// <param name="col">描画色</param>
    public static void DrawCircle(Texture2D tex, int cx, int cy, int radius, Color col, bool apply = true)
    {
        // The circle is given by its square bounding box of side 2*radius: radius 2 around (10,10)
        // becomes the box 8 to 12 on both axes.
        DrawCircle(tex, cx - radius, cy - radius, cx + radius, cy + radius, col, apply);      
    }

    /// <summary>
    /// 指定したTextureの２点間の座標を指定して、その矩形に収まる円を描画する
    /// </summary>
    /// <param name="tex">描画先のTexture</param>
    /// <param name="x1">始点のx座標</param>
    /// <param name="y1">始点のy座標</param>
    /// <param name="x2">終点のx座標</param>
    /// <param name="y2">終点のy座標</param>
    /// <param name="col">描画色</param>
    public static void DrawCircle(Texture2D tex, int x1, int y1, int x2, int y2, Color col, bool apply = true)
    {
        // Spans exclude the far edge. x is the box's left column and y its top edge turned into a
        // bottom-origin row, so the block covers rows y-h to y-1.
        int w = Mathf.Abs(x2 - x1);
        int h = Mathf.Abs(y2 - y1);
        int x = (x1 < x2) ? x1 : x2;
        int y = ConvertCoordinateY((y1 < y2) ? y1 : y2, (tex.height));

        // The radius comes from the width alone. Height enters only through len = h/w, which
        // scales vertical distances, so a non-square box yields an ellipse. A zero width keeps len
        // at 1.
        int r = w / 2;
        int rr = r * r;

        float len = 1;
        if (w != 0)
            len = (float)h / (float)w;
        // A box off the left is trimmed and pinned to column 0, and one past the right loses its
        // overflow. Above the top it is pinned to tex.height, and below row 0 it keeps only the
        // rows down to 0.
        if (x < 0)
        {
            w -= Mathf.Abs(x);
            x = 0;
        }
        else if (x + w > tex.width)
            w -= (x + w) - tex.width;

        if (y > tex.height)
        {
            h -= y - tex.height;
            y = tex.height;
        }
        else if (y - h < 0)
        {
            h = y;
        }

        // Nothing is drawn when the box is empty or lies wholly outside the texture.
        if (w <= 0 || h <= 0) return;

        // temp copies just the affected block, left to right from its bottom row as Unity's
        // GetPixels returns it. Pixels outside the shape keep their old colours when written back.
        var temp = tex.GetPixels(x, y - h, w, h);

        // diameter and diameterR are rebuilt from r and len, close to the full box's w and h
        // before clipping. The begin and finish values pick which part of that full circle the
        // clipped block shows.
        int diameter = r * 2;
        int diameterR = (int)(r * 2 * len);
        int yBegin, yFinish;

        // When the top was pinned to tex.height, j counts up from 0 and fills rows from the
        // block's bottom. Otherwise j counts down from diameterR-1, fills rows from the top and
        // stops after h rows.
        if (y == tex.height)
        {
            yBegin = 0;
            yFinish = h;
        }
        else
        {
            yBegin = diameterR - 1;
            yFinish = diameterR - h;
        }

        int xBegin, xFinish;
        // When the left was pinned to column 0, i counts down from diameter-1 and fills columns
        // from the block's right edge, so the circle's left columns are the ones skipped.
        // Otherwise i counts up from 0 from the left edge.
        if (x == 0)
        {
            xBegin = diameter - 1;
            xFinish = diameter - w;
        }
        else
        {
            xBegin = 0;
            xFinish = w;
        }


        if (y == tex.height && x == 0)
        {
            int posy = 0;
            for (int j = yBegin; j < yFinish; j++)
            {
                // dy is the row's distance from the centre row divided by len, so every row is
                // tested against a circle of radius r. The strict < leaves pixels exactly at
                // distance r unpainted.
                int dy = (int)(Mathf.Abs(j - (diameterR / 2)) / len);
                int dyy = dy * dy;

                int posx = 0;
                for (int i = xBegin; i >= xFinish; i--)
                {
                    int dx = Mathf.Abs(i - (diameter / 2));
                    if (dx * dx + dyy < rr)
                    {
                        temp[posy * w + (w - 1 - posx)] = col;
                    }
                    posx++;
                }

                posy++;
            }
        }
        else if (y == tex.height && x != 0)
        {
            int posy = 0;
            for (int j = yBegin; j < yFinish; j++)
            {
                int dy = (int)(Mathf.Abs(j - (diameterR / 2)) / len);
                int dyy = dy * dy;

                int posx = 0;
                for (int i = xBegin; i < xFinish; i++)
                {
                    int dx = Mathf.Abs(i - (diameter / 2));
                    if (dx * dx + dyy < rr)
                    {
                        temp[posy * w + posx] = col;
                    }

                    posx++;
                }

                posy++;
            }
        }
        else if (y != tex.height && x == 0)
        {
            int posy = 0;
            for (int j = yBegin; j >= yFinish; j--)
            {
                int dy = (int)(Mathf.Abs(j - (diameterR / 2)) / len);
                int dyy = dy * dy;

                int posx = 0;
                for (int i = xBegin; i >= xFinish; i--)
                {
                    int dx = Mathf.Abs(i - (diameter / 2));
                    if (dx * dx + dyy < rr)
                    {
                        temp[(h - 1 - posy) * w + (w - 1 - posx)] = col;
                    }
                    posx++;
                }

                posy++;
            }
        }
        else if (y != tex.height && x != 0)
        {
            int posy = 0;
            for (int j = yBegin; j >= yFinish; j--)
            {
                // Unclipped radius-2 example: w=h=4, rr=4, centre offset 2. Row j=2 (dy 0) fills
                // i=1..3, rows 1 and 3 (dyy 1) also fill i=1..3, and row 0 (dy 2) fills nothing,
                // so a 3 by 3 square is painted.
                int dy = (int)(Mathf.Abs(j - (diameterR / 2)) / len);
                int dyy = dy * dy;

                int posx = 0;
                for (int i = xBegin; i < xFinish; i++)
                {
                    int dx = Mathf.Abs(i - (diameter / 2));
                    if (dx * dx + dyy < rr)
                    {
                        temp[(h - 1 - posy) * w + posx] = col;
                    }
                    posx++;
                }

                posy++;
            }
        }

        // Writes the whole block back at the same origin it was read from.
        tex.SetPixels(x, y - h, w, h, temp);

        // DrawLine and DrawDottedLine pass false here and call Apply once themselves.
        if (apply) tex.Apply();
    }

    /// <summary>
    /// 指定したTextureの２点間の座標を指定して矩形を描画する
    /// </summary>
    /// <param name="tex">描画先のTexture</param>
    /// <param name="x1">始点のx座標</param>
    /// <param name="y1">始点のy座標</param>
    /// <param name="x2">終点のx座標</param>
    /// <param name="y2">終点のy座標</param>
    /// <param name="col">描画色</param>
    public static void DrawRectangle( Texture2D tex, int x1, int y1, int x2, int y2, Color col )
    {
        // Same box rules as DrawCircle. On a 100-pixel-high texture, y1=10 and y2=20 give
        // startY=90 and height 10, so texture rows 80 to 89 are filled.
        int width = Mathf.Abs(x2 - x1);
        int height = Mathf.Abs(y2 - y1);
        int startX = (x1 < x2) ? x1 : x2;
        int startY = ConvertCoordinateY((y1 < y2) ? y1 : y2, tex.height);
        
        // Clipping follows DrawCircle. A box wholly off the texture leaves width or height at zero
        // or below, and the method returns.
        if (startX < 0)
        {
            width -= Mathf.Abs(startX);
            startX = 0;
        }
        else if (startX + width > tex.width)
        {
            width -= (startX + width) - tex.width;
        }

        if (startY > tex.height) 
        {
            height -= startY - tex.height;
            startY = tex.height;
        }
        else if (startY - height < 0)
        {
            height = startY;
        }

        if (width <= 0 || height <= 0) return;

        // The read only supplies an array of the right size; every entry is overwritten.
        var colReserve = tex.GetPixels(startX, startY - height, width, height);
        for (int i = 0; i < colReserve.Length; i++)
        {
            colReserve[i] = col;
        }
        tex.SetPixels(startX, startY - height, width, height, colReserve);
        tex.Apply();
    }

    /// <summary>
    /// 指定したTexture全体を指定したカラーで塗りつぶす
    /// </summary>
    /// <param name="tex">塗りつぶすTexture</param>
    /// <param name="col">色</param>
    public static void Fill( Texture2D tex, Color col )
    {
        
        // Reading the full texture gives an array that matches its pixel count.
        Color[] pix = tex.GetPixels();

        for (int i = 0; i < pix.Length; i++)
        {
            pix[i] = col;
        }

        tex.SetPixels( pix );
        tex.Apply();
    }

    /// <summary>
    /// srcのTextureをdstに塗りつぶす
    /// </summary>
    /// <param name="dst"></param>
    /// <param name="src"></param>
    public static void Fill(Texture2D src, Texture2D dst)
    {
        // Copies src's full pixel array onto dst and uploads it.
        Color[] pix = src.GetPixels();
        dst.SetPixels(pix);
        dst.Apply();
    }

    /// <summary>
    /// Y座標の値を反転
    /// </summary>
    /// <param name="y"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static int ConvertCoordinateY(int y, int height)
    {
        // Returns height - y, turning a top-origin y into Unity's bottom-origin row. With height
        // 256, y=0 becomes 256 and y=256 becomes 0, and applying it twice gives back the original
        // y.
        return (y - height) * -1;
    }

}
}//end of namespace
