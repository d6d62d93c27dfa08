using UnityEngine;

// 画面振動
public class ScpShake
{
    private GameObject m_obj;	// 対象
    private float m_frame;
    private float m_frame_end;
    private Vector3 m_start;
    private float m_cnt;
    private int m_power;
    
    // 画面振動開始
    public ScpShake(float frame, int power, GameObject obj)
    {
        m_obj = obj;
        m_power = power;

        m_frame = 0.0f;
        m_frame_end = frame;
        m_start = obj.transform.localPosition;
        m_cnt = 0.0f;
    }

    // 更新
    // return 継続の場合は true、終了の場合は false
    public bool Update(bool skip)
    {
        if (m_frame_end != 0.0f)
        {
            // The offset is applied to the start position as a base, so it does not build up;
            // Stop restores m_start.
            float add = (float)System.Math.Sin(System.Math.Abs(m_cnt)) * m_power;
            Vector3 pos = m_start;
            pos.x += add;
            pos.y += add;
            m_obj.transform.localPosition = pos;
                
            m_cnt += 0.52f;
            m_frame += Time.deltaTime;
                
            // A duration of -1 shakes until skip is passed; a duration of 0 never moves and never
            // ends by itself.
            if (skip || (m_frame_end != -1.0f && m_frame >= m_frame_end))
            {
                m_frame = m_frame_end;
                return false;
            }
        }

        return true;
    }

    // 停止
    public void Stop()
    {
        m_obj.transform.localPosition = m_start;
    }
    
    // 実行中か?
    public bool IsShake()
    {
        return (m_frame < m_frame_end);
    }
}
