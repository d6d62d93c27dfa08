/*
 * Moves and scales a target linearly from its current local position and x scale to a given
 * position and uniform scale over frame seconds, advanced by Update each frame with
 * Time.deltaTime. A skip or reaching the end snaps to the final values and returns false. The z
 * position is kept and the z scale is forced to 1.
 */
using UnityEngine;

// ズーム・イン/アウト
public class ScpZoom
{
    private GameObject m_tgt;	// 対象
    private float m_frame;
    private float m_frame_end;
    private Vector3 m_tgt_end;
    private Vector3 m_tgt_start;
    private float m_zoom_end;
    private float m_zoom_start;
    
    // ズーム 開始 (NGUI coord)
    public ScpZoom(float x, float y, float zoom, float frame, GameObject tgt)
    {
        m_tgt = tgt;
        m_frame = 0.0f;
        m_frame_end = frame;

        m_tgt_start = m_tgt.transform.localPosition;
        m_tgt_end = new Vector3(x, y, m_tgt_start.z);

        m_zoom_start = tgt.transform.localScale.x;
        m_zoom_end = zoom;
    }

    // 更新
    // return 継続の場合は true、終了の場合は false
    public bool Update(bool skip)
    {
        m_frame += Time.deltaTime;
        if (skip || m_frame >= m_frame_end)
        {
            m_frame = m_frame_end;

            m_tgt.transform.localPosition = m_tgt_end;

            Vector3 v = Vector3.one * m_zoom_end;
            v.z = 1;
            m_tgt.transform.localScale = v;

            return false;
        }
        else
        {
            Vector3 start = m_tgt_start;
            float zs = m_zoom_start;
            
            // With frame 2, r is 0.25 after 0.5 seconds, so a zoom from scale 1 to 2 is 1.25.
            float r = m_frame / m_frame_end;
            
            // 時間による移動
            Vector3 pos = ((m_tgt_end - start) * r) + start;
            pos.z = m_tgt_start.z;
            m_tgt.transform.localPosition = pos;
            
            // 時間によるズーム
            Vector3 v = Vector3.one * ((m_zoom_end - zs) * r + zs);
            v.z = 1;
            m_tgt.transform.localScale = v;
        }
        return true;
    }
    
    // 実行中か?
    public bool IsZoom()
    {
        return (m_frame < m_frame_end);
    }
}
