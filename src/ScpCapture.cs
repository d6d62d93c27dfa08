/*
 * Renders the main camera into the given RenderTexture, copies the result into a new RGB24
 * Texture2D and shows that texture on a UI object created under the given parent. The previously
 * active RenderTexture is restored afterwards. Delete destroys both texture and object, and
 * SetAlpha does nothing once the object is gone.
 */
using UnityEngine;

// 画面のキャプチャ
public class ScpCapture
{
    private GameObject m_obj;
    private Texture2D m_tex;
    
    public ScpCapture(Transform parent, RenderTexture render_tex)
    {
        RenderTexture active = RenderTexture.active;
        RenderTexture.active = render_tex;
        StoryScp.main_camera.Render();

        // 画面のキャプチャイメージ
        m_tex = new Texture2D(render_tex.width, render_tex.height, TextureFormat.RGB24, false);
        // ReadPixels reads from RenderTexture.active, which is why render_tex was made active
        // before the camera rendered.
        m_tex.ReadPixels(new Rect(0, 0, m_tex.width, m_tex.height), 0, 0, false);
        m_tex.Apply();

        RenderTexture.active = active;

        m_obj = SUT.CreateObj("Interface/Story/image/p_scp_capture_ngui", m_tex);
        m_obj.transform.parent = parent;
        m_obj.transform.localScale = Vector3.one;
        SUT.SetDepthNgui(m_obj, 10, false);
    }

    public void SetAlpha(float alpha)
    {
        if (m_obj != null)
        {
            SUT.SetAlpha(m_obj, alpha);
        }
    }

    // Delete
    public void Delete()
    {        
        // UI と Texture を削除
        if (m_tex != null)
        {
            Object.Destroy(m_tex);
            m_tex = null;
        }
        if (m_obj != null)
        {
            Object.Destroy(m_obj);
            m_obj = null;
        }
    }
}
