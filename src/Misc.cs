/*
 * Groups stand-alone static helpers. They cover 2D geometry (angles, line and segment
 * intersections, nearest points, side-of-line and sector tests), bit-flag arrays packed 32 to an
 * int, and quicksorts that carry companion indexes, plus a shuffle built on them. There are also
 * screen-fraction positioning, little-endian integer reads, CSV text cleanup and unit conversions.
 * Among them, IsIntersect_Segment uses CrossProduct, IsPointInSector uses CalcVectorAngle, and
 * Shuffle uses QuickSort_Int with the rnd_prm buffer. The float-argument nearest-point overloads
 * share the ret_v2 field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Misc
{
    /// <summary>
    /// Written by the float overloads of NearestPointOnSegment and NearestPointOnLine; since
    /// Vector2 is a struct, callers receive a copy, and the field holds whatever the latest call
    /// wrote.
    /// </summary>
    static Vector2 ret_v2 = Vector2.zero;

    ///////////////////////////////////////////////////////////////////////////
    //
    //							入れ替え
    //
    ///////////////////////////////////////////////////////////////////////////
    public static void Swap(ref int a, ref int b)
    {
        int tmp = a;
        a = b;
        b = tmp;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //                          AABB内にあるかどうか処理
    //
    ///////////////////////////////////////////////////////////////////////////
    public static bool IsInAABB(Vector2 p, Vector2 p0, Vector2 p1)
    {
        // Bounds are inclusive, and p0 must be the minimum corner and p1 the maximum; if they are
        // reversed on an axis, no point passes.
        if (p.x < p0.x)
        {
            return false;
        }

        if (p.x > p1.x)
        {
            return false;
        }

        if (p.y < p0.y)
        {
            return false;
        }
        if (p.y > p1.y)
        {
            return false;
        }

        return true;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //                          ベクトル角度求める
    //
    ///////////////////////////////////////////////////////////////////////////
    public static float CalcVectorAngle( Vector3 v0, Vector3 v1 )
	{
		// Expects unit vectors, so the dot product is the cosine; the clamp keeps rounding just
		// past ±1 from making Acos return NaN.
		float r = Vector3.Dot( v0, v1 );
		if( r > 1.0f )
		{
			r = 1.0f;
		}
		if( r < -1.0f )
		{
			r = -1.0f;
		}
		//角度求める
		float a;
		a = Mathf.Acos( r )*Mathf.Rad2Deg;

		
		//v0からv1のベクトルの外積求める
		Vector3 c;
		// Only the z of the cross product sets the sign. E.g. v0=(1,0,0) and v1=(0,-1,0) give 90
		// from the dot product and z = -1, so the result is -90: negative when v1 is clockwise of
		// v0 in the x-y plane.
		c = Vector3.Cross( v0, v1 );

		//回り判定
		if( c.z < 0 )
		{
			a *= -1.0f;
		}
		return a;
	}

    /// <summary>
    /// The same signed angle for 2D vectors, in degrees from -180 to 180, widening to Vector3 for
    /// the cross product.
    /// </summary>
    public static float CalcVectorAngle( Vector2 v0, Vector2 v1)
    {
        float r = Vector2.Dot(v0, v1);
        if (r > 1.0f)
        {
            r = 1.0f;
        }
        if (r < -1.0f)
        {
            r = -1.0f;
        }
        //角度求める
        float a;
        a = Mathf.Acos(r) * Mathf.Rad2Deg;

        //v0からv1のベクトルの外積求める
        Vector3 c = Vector3.Cross((Vector3)v0, (Vector3)v1);

        //回り判定
        if (c.z < 0)
        {
            a *= -1.0f;
        }
        return a;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						２Ｄベクトルの外積を求める
    //
    ///////////////////////////////////////////////////////////////////////////
    public static float CrossProduct(Vector2 a, Vector2 b)
    {
        // The z part of the 3D cross product; positive when b turns counterclockwise from a, zero
        // when they are parallel.
        return a.x * b.y - a.y * b.x;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //                         一次関数の直線パラメータ求める
    //
    ///////////////////////////////////////////////////////////////////////////
    public static void CalcLinearFunctinParam(out float a, out float b, Vector2 p0, Vector2 p1)
    {
        // Slope and intercept of y = a·x + b through both points; e.g. (0,1) and (2,5) give a = 2,
        // b = 1. Equal x values make the float division give infinity or NaN instead of throwing.
        a = (p1.y - p0.y) / (p1.x - p0.x);
        b = p0.y - (a * p0.x);
    }

    public static void CalcLinearFunctinParam(out float a, out float b, float p0x, float p0y, float p1x, float p1y)
    {
        // The same as the Vector2 overload, with the coordinates passed separately.
        a = (p1y - p0y) / (p1x - p0x);
        b = p0y - (a * p0x);
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						２直線の交点
    //
    ///////////////////////////////////////////////////////////////////////////
    public static bool IsIntersect_Line( out Vector2 p,  float a0, float b0, float a1, float b1)
    {
        p = Vector2.zero;
        // Epsilon is the smallest positive float, so only slopes that are equal or almost exactly
        // equal count as parallel; they return false with p at zero.
        if (Mathf.Abs(a0 - a1) <= Mathf.Epsilon)
        {//平行
            return false;
        }
        // Solves a0·x + b0 = a1·x + b1; e.g. y = x and y = -x + 2 meet at x = 1, y = 1.
        p.x = (b1 - b0) / (a0 - a1);
        p.y = (a0 * p.x) + b0;

        return true;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //							２線分の交点
    //
    ///////////////////////////////////////////////////////////////////////////
    public static bool IsIntersect_Segment(out Vector2 p, Vector2 a, Vector2 b, Vector2 c, Vector2 d)
    {
        p = Vector2.zero;

        Vector2 v0;
        Vector2 v1;

        // cross0 and cross1 are the signed areas of triangles abd and abc; their signs tell which
        // side of line ab each of d and c lies on.
        v0.x = a.x - d.x;
        v0.y = a.y - d.y;
        v1.x = b.x - d.x;
        v1.y = b.y - d.y;
        float cross0 = CrossProduct(v0, v1);

        v0.x = a.x - c.x;
        v0.y = a.y - c.y;
        v1.x = b.x - c.x;
        v1.y = b.y - c.y;
        float cross1 = CrossProduct(v0, v1);

        // The same sign or zero means c and d are on one side of the line or touching it, so
        // touching endpoints and collinear segments count as no crossing.
        if (cross0 * cross1 >= 0)
        {
            return false;
        }

        v0.x = c.x - a.x;
        v0.y = c.y - a.y;
        v1.x = d.x - a.x;
        v1.y = d.y - a.y;
        // cross2 is the side of a against line cd; cross3, the side of b, comes from the area
        // identity instead of a fourth cross product.
        float cross2 = CrossProduct(v0, v1);
        float cross3 = cross2 + cross1 - cross0;

        if (cross2 * cross3 >= 0)
        {
            return false;
        }

        // t is how far along ab the crossing lies. Example a=(0,0), b=(2,0), c=(1,-1), d=(1,1):
        // cross0 = 2, cross1 = -2, cross2 = 2, cross3 = -2, t = 2/4 = 0.5, p = (1,0).
        float t = cross2 / (cross2 - cross3);
        p.x = a.x + t * (b.x - a.x);
        p.y = a.y + t * (b.y - a.y);

        return true;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						線分上の最近点
    //
    ///////////////////////////////////////////////////////////////////////////
    //線分から点を探す処理　～最短距離を求める～
    public static float NearestPointOnSegment_Normalized(Vector2 c, Vector2 a, Vector2 b)
    {
        // Returns the projection of c onto segment ab as a fraction, clamped from 0 (at a) to 1
        // (at b); e.g. a=(0,0), b=(4,0), c=(1,3) gives 4/16 = 0.25. When a equals b the division
        // is 0/0, and the NaN passes both clamps and is returned.
        Vector2 l = b - a;      //線分ベクトル
        Vector2 v = c - a;      //aから点へのベクトル

        float t = Vector2.Dot(l, v);
        float d = l.sqrMagnitude;
        float n = t / d;

        if (n < 0.0f)
        {
            n = 0.0f;
        }
        if (n > 1.0f)
        {
            n = 1.0f;
        }

        return n;
    }

    //線分から点を探す処理　～最短距離を求める～
    public static float NearestPointOnSegment_Normalized(float cx, float cy, float ax, float ay, float bx, float by)
    {
        // The scalar form of the overload above, with the same clamp and the same result.
        float lx = bx - ax;      //線分ベクトルX
        float ly = by - ay;      //線分ベクトルY
        float vx = cx - ax;      //aから点へのベクトルX
        float vy = cy - ay;      //aから点へのベクトルY

        float t = (lx * vx) + (ly * vy);
        float d = (lx * lx) + (ly * ly);
        float n = t / d;

        if (n < 0.0f)
        {
            n = 0.0f;
        }
        if (n > 1.0f)
        {
            n = 1.0f;
        }

        return n;
    }


    //線分から点を探す処理　～最短距離を求める～　その位置も求める
    public static Vector2 NearestPointOnSegment(Vector2 c, Vector2 a, Vector2 b)
    {
        Vector2 l = b - a;      //線分ベクトル
        Vector2 v = c - a;      //aから点へのベクトル

        float t = Vector2.Dot(l, v);
        float d = l.sqrMagnitude;
        float n = t / d;

        if (n < 0.0f)
        {
            n = 0.0f;
        }
        if (n > 1.0f)
        {
            n = 1.0f;
        }

        // The same clamped fraction turned into a point on the segment; the example above gives
        // (1,0).
        Vector2 p = a + (l * n);

        return p;
    }

    //線分から点を探す処理　～最短距離を求める～　その位置も求める
    public static Vector2 NearestPointOnSegment(float cx, float cy, float ax, float ay, float bx, float by)
    {
        float lx = bx - ax;      //線分ベクトル
        float ly = by - ay;      //線分ベクトル
        float vx = cx - ax;      //aから点へのベクトル
        float vy = cy - ay;      //aから点へのベクトル

        float t = (lx * vx) + (ly * vy);
        float d = (lx * lx) + (ly * ly);
        float n = t / d;

        if (n < 0.0f)
        {
            n = 0.0f;
        }
        if (n > 1.0f)
        {
            n = 1.0f;
        }

        ret_v2.Set(ax + (lx * n), ay + (ly * n));

        return ret_v2;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						直線上の最近点
    //
    ///////////////////////////////////////////////////////////////////////////
    public static Vector2 NearestPointOnLine(Vector2 c, Vector2 a, Vector2 b)
    {
        Vector2 l = b - a;      //線分ベクトル
        Vector2 v = c - a;      //aから点へのベクトル

        float t = Vector2.Dot(l, v);
        float d = l.sqrMagnitude;
        float n = t / d;

        // There is no clamp here, so the point can lie beyond a or b: a=(0,0), b=(4,0), c=(6,2)
        // gives n = 1.5 and the point (6,0).
        Vector2 p = a + (l * n);

        return p;
    }

    public static Vector2 NearestPointOnLine(float cx, float cy, float ax, float ay, float bx, float by)
    {
        float lx = bx - ax;      //線分ベクトル
        float ly = by - ay;      //線分ベクトル
        float vx = cx - ax;      //aから点へのベクトル
        float vy = cy - ay;      //aから点へのベクトル

        float t = (lx * vx) + (ly * vy);
        float d = (lx * lx) + (ly * ly);
        float n = t / d;

        ret_v2.Set(ax + (lx * n), ay + (ly * n));

        return ret_v2;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //							直線とp点の位置関係
    //
    ///////////////////////////////////////////////////////////////////////////

    public static int CheckPointPlaceAgainstLine(Vector2 p, Vector2 a, Vector2 b, float mdf_y = 0)
    {
        // Compares p.y with the line's y at p.x, shifted by mdf_y: 1 when p is above, -1 below,
        // and 0 only on exact float equality. E.g. a=(0,0), b=(2,2), p=(1,3) gives y0 = 1 < 3, so
        // 1. A vertical line makes the slope infinite or NaN.
        float a0 = (b.y - a.y) / (b.x - a.x);
        float y0 = ((a0 * p.x) + a.y - (a0 * a.x)) + mdf_y;
        if (y0 == p.y)
        {
            return 0;
        }
        else if (y0 < p.y)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    public static int CheckPointPlaceAgainstLine(float px, float py, float ax, float ay, float bx, float by, float mdf_y = 0)
    {
        // The scalar form of the Vector2 overload above.
        float a0 = (by - ay) / (bx - ax);
        float y0 = ((a0 * px) + ay - (a0 * ax)) + mdf_y;
        if (y0 == py)
        {
            return 0;
        }
        else if (y0 < py)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    public static int CheckPointPlaceAgainstLine(Vector2 p, Vector2 a, float grad, float mdf_y = 0)
    {
        // Takes the slope directly, so a vertical line cannot be described; a is any point on the
        // line.
        float y0 = ((grad * p.x) + a.y - (grad * a.x)) + mdf_y;
        if (y0 == p.y)
        {
            return 0;
        }
        else if (y0 < p.y)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    public static bool IsPointInSector(Vector2 p0, Vector2 dir, float range_ang, Vector2 p1)
    {
        // range_ang is the full opening in degrees, split evenly around dir; 360 or more accepts
        // every point.
        if (range_ang >= 360)
        {
            return true;
        }

        Vector2 v0 = p1 - p0;
        v0.Normalize();
        dir.Normalize();
        // The absolute angle between the direction to p1 and dir; e.g. range_ang 90 accepts points
        // within 45 degrees either side.
        float a = Mathf.Abs(CalcVectorAngle(v0, dir));

        if (a <= range_ang * 0.5f)
        {
            return true;
        }

        return false;
    }

    //フラグ配列サイズ計算
    public static int FlagArraySize(int num)
    {
        // The number of ints needed for num flags at 32 bits each: 32 gives 1 and 33 gives 2.
        // Integer division truncates toward zero, so 0 also gives 1.
        return 1 + (num - 1) / 32; //1はじまり
    }

    //フラグ配列フラグON/OFF
    public static void SetFlagArray(int[] fl, int idx, bool sw)
    {
        if (sw)
        {
            // Flag idx lives in int idx/32 at bit idx%32; e.g. idx 37 is bit 5 of fl[1]. Bit 31
            // makes the int negative, which CheckFlagArray still reads correctly because it tests
            // for non-zero.
            fl[idx / 32] |= (1 << (idx % 32));
        }
        else
        {
            fl[idx / 32] &= ~(1 << (idx % 32));
        }
    }

    //フラグ配列フラグ立っているかどうか
    public static bool CheckFlagArray(int[] fl, int idx)
    {
        if ((fl[idx / 32] & (1 << (idx % 32))) != 0)
        {
            return true;
        }
        return false;
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						クイックソート処理（float）
    //
    ///////////////////////////////////////////////////////////////////////////
    public static void QuickSort_Float(float[] sort_param, int[] sort_idx, int asdes, int first, int last)
    {
        // Sorts sort_param in place between first and last inclusive and makes the same swaps in
        // sort_idx, so each companion entry follows its value. asdes 0 sorts ascending and any
        // other value descending. The middle element is the pivot, the scans stop on elements
        // equal to it, and both arrays must hold every index in the range.
        int i = first;
        int j = last;
        float x = (sort_param[((i + j) / 2)]);
        float w;
        int idx;

        while (true)
        {
            if (asdes == 0)
            {
                while (sort_param[i] < x) i++;
                while (sort_param[j] > x) j--;
            }
            else
            {
                while (sort_param[i] > x) i++;
                while (sort_param[j] < x) j--;
            }
            // Once the scans meet or cross, the parts before i and after j sit on either side of
            // the pivot and are sorted by the recursive calls.
            if (i >= j) break;
            w = sort_param[i];
            idx = sort_idx[i]; // 値の入替え
            sort_param[i] = sort_param[j];
            sort_idx[i] = sort_idx[j]; // 値の入替え
            sort_param[j] = w;
            sort_idx[j] = idx;
            i++;
            j--;
        }
        if (first < (i - 1)) QuickSort_Float(sort_param, sort_idx, asdes, first, i - 1);
        if ((j + 1) < last) QuickSort_Float(sort_param, sort_idx, asdes, j + 1, last);
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						クイックソート処理（int）
    //
    ///////////////////////////////////////////////////////////////////////////
    public static void QuickSort_Int(int[] sort_param, int[] sort_idx, int asdes, int first, int last)
    {
        // The same algorithm as QuickSort_Float, for int keys.
        Int32 i = first;
        Int32 j = last;
        Int32 x = (sort_param[((i + j) / 2)]);
        Int32 w;
        Int32 idx;

        while (true)
        {
            if (asdes == 0)
            {
                while (sort_param[i] < x) i++;
                while (sort_param[j] > x) j--;
            }
            else
            {
                while (sort_param[i] > x) i++;
                while (sort_param[j] < x) j--;
            }
            if (i >= j) break;
            w = sort_param[i];
            idx = sort_idx[i]; // 値の入替え
            sort_param[i] = sort_param[j];
            sort_idx[i] = sort_idx[j]; // 値の入替え
            sort_param[j] = w;
            sort_idx[j] = idx;
            i++;
            j--;
        }
        if (first < (i - 1)) QuickSort_Int(sort_param, sort_idx, asdes, first, i - 1);
        if ((j + 1) < last) QuickSort_Int(sort_param, sort_idx, asdes, j + 1, last);
    }

    ///////////////////////////////////////////////////////////////////////////
    //
    //						クイックソート処理（long）
    //
    ///////////////////////////////////////////////////////////////////////////
    public static void QuickSort_Long(long[] sort_param, int[] sort_idx, int asdes, int first, int last)
    {
        // The same algorithm for long keys, with int companion indexes.
        Int32 i = first;
        Int32 j = last;
        long x = (sort_param[((i + j) / 2)]);
        long w;
        Int32 idx;

        while (true)
        {
            if (asdes == 0)
            {
                while (sort_param[i] < x) i++;
                while (sort_param[j] > x) j--;
            }
            else
            {
                while (sort_param[i] > x) i++;
                while (sort_param[j] < x) j--;
            }
            if (i >= j) break;
            w = sort_param[i];
            idx = sort_idx[i]; // 値の入替え
            sort_param[i] = sort_param[j];
            sort_idx[i] = sort_idx[j]; // 値の入替え
            sort_param[j] = w;
            sort_idx[j] = idx;
            i++;
            j--;
        }
        if (first < (i - 1)) QuickSort_Long(sort_param, sort_idx, asdes, first, i - 1);
        if ((j + 1) < last) QuickSort_Long(sort_param, sort_idx, asdes, j + 1, last);
    }


    ///////////////////////////////////////////////////////////////////////////
    //						ピクセル指定で座標指定処理（左上）
    ///////////////////////////////////////////////////////////////////////////
    public static void SetObjPos_LT(GameObject o, float x, float y, float z)
    {
        // Converts pixels from the top-left corner into screen fractions with y flipped: on a
        // 1920×1080 screen, (960, 270) becomes (0.5, 0.75).
        float px = x / Screen.width;
        float py = 1.0f - (y / Screen.height);

        o.transform.position = new Vector3(px, py, z);
    }

    public static void SetObjPos_LB(GameObject o, float x, float y, float z)
    {
        // Uses a bottom-left origin, so y is not flipped: (960, 270) on 1920×1080 becomes (0.5,
        // 0.25).
        float px = x / Screen.width;
        float py = y / Screen.height;

        o.transform.position = new Vector3(px, py, z);
    }


    //byte配列からUint取得（リトルエンディアン）
    public static uint GetUInt_LittleEd(byte[] d, int ofs)
    {
        uint re;
        // Reads d[ofs] through d[ofs+3], lowest byte first: bytes 01 02 00 00 give 0x0201 = 513.
        re = ((uint)d[ofs]) |
                        ((uint)(d[ofs + 1]) << 8) |
                        ((uint)(d[ofs + 2]) << 16) |
                        ((uint)(d[ofs + 3]) << 24);

        return re;
    }

    //byte配列からint取得（リトルエンディアン）
    public static int GetInt_LittleEd(byte[] d, int ofs)
    {
        int re;
        // The same bytes read as signed, so a last byte of 0x80 or above gives a negative value.
        re = ((int)(d[ofs])) |
                        ((int)(d[ofs + 1]) << 8) |
                        ((int)(d[ofs + 2]) << 16) |
                        ((int)(d[ofs + 3]) << 24);

        return re;
    }

    /// <summary>
    /// Random sort keys shared by every Shuffle call; only the first num entries are used.
    /// </summary>
    static int[] rnd_prm = new int[256];   //シャッフル用の乱数パラメータ

    //要素数が256以下の配列をシャッフル(num)
    public static void Shuffle(int[] a, int num)
    {
        //一時的にシャッフルするのは256種類までです
        if (num > 256 || num <= 0)
        {
            // Counts outside 1 to 256 leave the array untouched, since rnd_prm has 256 slots.
            return;
        }
        for (int i = 0; i < num; i++)
        {
            rnd_prm[i] = MatchRandom.Range(0, 65536);
        }

        // Sorting the random keys ascending carries the first num elements of a with them, leaving
        // those elements in random order; entries past num are not moved.
        QuickSort_Int(rnd_prm, a, 0, 0, num - 1);
    }

	//年月日時分取得用の関数
	public static void GetDate( int[] date )
	{
 		// Writes the year, month, day, hour and minute of local time into date[0] to date[4], so
 		// the array needs at least five slots.
 		date[0] = System.DateTime.Now.Year;
		date[1] = System.DateTime.Now.Month;
		date[2] = System.DateTime.Now.Day;
		date[3] = System.DateTime.Now.Hour;
		date[4] = System.DateTime.Now.Minute;
	}

    //csvテキストの整形処理
    public static string ModifyCSVText(string org)
    {
        //文字列中の「\n」を改行に置換する
        string str = org.Replace("\\n", "\n");

        //文字列中の""を"に置換する
        str = str.Replace("\"\"", "\"");

        //先頭の"を除去
        if (str.Length >= 1)
        {
            // This runs after the quote unescape, so only one outer quote is removed at each end:
            // the text "a""b", with a doubled quote inside outer quotes, comes out as a"b.
            string head;
            head = str.Substring(0, 1);
            if (string.Equals(head, "\""))
            {
                str = str.Remove(0, 1);
            }
        }

        //最後の"を除去
        if (str.Length >= 1)
        {
            string tail;
            tail = str.Substring(str.Length - 1, 1);
            if (string.Equals(tail, "\""))
            {
                str = str.Remove(str.Length - 1, 1);
            }
        }

        return str;
    }


    //boolをintに変更して返す処理
    public static int ToInt(bool val)
    {
        if (val == true)
        {
            return 1;
        }
        return 0;
    }

    //センチからフィートとインチに変更して返す処理
    public static void CMtoFeetAndInch(out int feet, out int inch, int cm)
    {
        // Truncates to whole inches before splitting: 180 cm is 70.87 inches, so 70, giving 5 feet
        // 10 inches.
        inch = (int)(cm / 2.54f);
        feet = inch / 12;
        inch = inch % 12;
    }

    //キログラムをポンドに変更して返す処理
    public static int KGtoPound(int kg)
    {
        // Divides by 0.45359236 kg per pound and truncates: 70 kg gives 154.32, returned as 154.
        return (int)(kg / 0.45359236f);
    }

}
