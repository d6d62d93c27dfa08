/*
 * Runs a six-frame texture flipbook for one object. Something outside this class must call
 * UpdateSelf every frame to advance the timer and frame index kept in Anime_PartsData. SetActive
 * shows or clears the texture. Timing keeps running while the part is inactive, but turning it on
 * always shows frame 00 first.
 */
using UnityEngine;

public class Anime_Parts : MonoBehaviour {
    public class Anime_PartsData{
        public int m_cnt;
        public float m_time;
        public float m_wait;
        public Anime_PartsData(int cnt,float time,float wait){
            this.m_cnt = cnt;
            this.m_time = time;
            this.m_wait = wait;
        }
    };

    private Anime_PartsData m_data;
    private bool m_active;
    public int m_type; // 0 : main 1 : sub

	void Awake () {
        m_data = new Anime_PartsData(0,0.0f,1.0f);
        m_active = false;
	}

    private string GetTexName() {
        if( m_type == 1){
            return "Interface/Common/new_s_";
        }
        return "Interface/Common/new_";
    }
    public void SetActive(bool sw) {
        if(sw){
            if(!m_active) {
                SUT.SetTexture(this.gameObject,GetTexName() + "00", true);
            }
        }else{
            if(m_active) {
                Texture2D no_tex = null;
                SUT.SetTexture(this.gameObject,no_tex, true);
            }
        }
        m_active = sw;
    }
    /// <summary>
    /// Returns the live instance, so any change made to it alters this part's animation directly.
    /// </summary>
    public Anime_PartsData GetData() {
        return m_data;
    }
    /// <summary>
    /// Copies field by field into the existing instance and does not keep the caller's object.
    /// </summary>
    public void SetData(Anime_PartsData data) {
        m_data.m_cnt  = data.m_cnt;
        m_data.m_time = data.m_time;
        m_data.m_wait = data.m_wait;
    }
    public void UpdateSelf(){
        Anime_PartsData d = m_data;
        d.m_time += Time.deltaTime;
	    // Timeline: frame 0 holds for 1.0 s, then frames 1 to 5 each hold for 0.1 s. The sixth
	    // increment goes past 5, so the index wraps to 0 with a 1.0 s hold again.
	    if(d.m_time >= d.m_wait){
            d.m_time = 0.0f;
            if( (++d.m_cnt) > 5 ){
                d.m_cnt  = 0;
                d.m_wait = 1.0f;
            }else{
                if(m_type == 0){
                    d.m_wait = 0.1f;
                }else{
                    d.m_wait = 0.1f;
                }
            }
            if(m_active){
                SUT.SetTexture(this.gameObject,GetTexName() + string.Format("{0:D2}",d.m_cnt), true);
            }
        }
	}
}
