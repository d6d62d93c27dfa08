/*
 * Fits a cubic spline through the y values of control points, using cumulative chord length scaled
 * to 0..1 as the parameter. CalcSpline fills four parallel arrays in a fixed order, and
 * Interpolate then reads them to evaluate y at a parameter t.
 */
using UnityEngine;

public class Spline {
    private Vector2[] cp;
    private int cpNum;
    private float[] normalizedPos;
    private float[] spb;
    private float[] m_h;
    private float[] m_d;

    /// <summary>
    /// Leaves cp null, so Set must run before Interpolate; Set reuses these arrays, so it cannot
    /// take more points than cp_num.
    /// </summary>
    public Spline(int cp_num) {
        cp = null;
        cpNum = cp_num;
        normalizedPos = new float[cp_num];
        spb = new float[cp_num];
        m_h = new float[cp_num];
        m_d = new float[cp_num];
    }

    public Spline(Vector2[] cp_data, int cp_num) {
        cp = cp_data;
        cpNum = cp_num;
        normalizedPos = new float[cp_num];
        spb = new float[cp_num];
        m_h = new float[cp_num];
        m_d = new float[cp_num];
        CalcSpline();
    }

    public void Set(Vector2[] cp_data, int cp_num) {
        cpNum = cp_num;
        cp = cp_data;

        for (int i = 0; i < cpNum; i++) {
            normalizedPos[i] = 0f;
            spb[i] = 0f;
            m_h[i] = 0f;
            m_d[i] = 0f;
        }

        CalcSpline();
    }

    private void CalcSpline() {
        normalizedPos[0] = 0f;

        // Running sum of distances between consecutive points.
        for (int i = 1; i < cpNum; i++) {
            Vector2 delta = cp[i] - cp[i - 1];
            normalizedPos[i] = normalizedPos[i - 1] + delta.magnitude;
        }

        float total = normalizedPos[cpNum - 1];
        for (int i = 1; i < cpNum; i++) {
            normalizedPos[i] /= total;
        }

        spb[0] = 0f;
        spb[cpNum - 1] = 0f;

        for (int i = 0; i < cpNum - 1; i++) {
            m_h[i] = normalizedPos[i + 1] - normalizedPos[i];
            m_d[i + 1] = (cp[i + 1].y - cp[i].y) / m_h[i];
        }

        // Forward elimination of a tridiagonal system whose right side is the difference of
        // adjacent slopes, with the end coefficients held at zero; m_d is overwritten by pivots
        // from here on, and at least three points are needed.
        spb[1] = m_d[2] - m_d[1] - m_h[0] * spb[0];
        m_d[1] = 2f * (normalizedPos[2] - normalizedPos[0]);

        for (int i = 1; i < cpNum - 2; i++) {
            float temp = m_h[i] / m_d[i];
            spb[i + 1] = m_d[i + 2] - m_d[i + 1] - spb[i] * temp;
            m_d[i + 1] = 2f * (normalizedPos[i + 2] - normalizedPos[i]) - m_h[i] * temp;
        }

        spb[cpNum - 2] -= m_h[cpNum - 2] * spb[cpNum - 1];

        // Back substitution; spb[0] and the last entry stay zero.
        for (int i = cpNum - 2; i > 0; i--) {
            spb[i] = (spb[i] - m_h[i] * spb[i + 1]) / m_d[i];
        }
    }

    public float Interpolate(float t) {
        int index;
        int min = 0;
        int max = cpNum - 1;

        // Finds the first position not below t.
        while(min < max) {
            int mid = (min + max) / 2;
			if(normalizedPos[mid] < t) {
				min = mid + 1;
			}
			else {
				max = mid;
			}
		}

        // Steps back to the segment start: for positions [0,0.4,1] and t=0.5, min becomes 2 and
        // then index 1.
        if(min > 0) {
			min--;
		}
		index = min;

        float d = normalizedPos[index + 1] - normalizedPos[index];
        float x = t - normalizedPos[index];
        float inter = ((((spb[index + 1] - spb[index]) * x / d + spb[index] * 3) * x
            + ((cp[index + 1].y - cp[index].y) / d - (spb[index] * 2 + spb[index + 1]) * d)) * x
            + cp[index].y);

        return inter;
    }
}
