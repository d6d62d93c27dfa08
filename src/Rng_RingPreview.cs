/*
 * Moves one ring image, the RawImage on the child "RingImage", between four preview roots, one per
 * Type, and exposes that image's texture and three sub-menu texts as properties. Awake finds every
 * child by path, parents the image under the Load root and then hides all roots, so nothing shows
 * until SetActive is called. SetActive shows or hides one root, and when showing it also hides the
 * other three. SetParent moves the image and sets its uniform scale. The two calls are
 * independent, so showing a view and placing the image in it take one call each.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rng_RingPreview : MonoBehaviour
{
    /// <summary>
    /// A Type value picks both the root that SetActive toggles and the root that SetParent moves
    /// the image into.
    /// </summary>
    public enum Type
    {
        Load,
        Save,
        SubMenu,
        RingDesign,
    }

    private Transform m_TextureTrans;
    private Transform m_LoadPreviewRoot;
    private Transform m_SavePreviewRoot;
    private Transform m_SubMenuPreviewRoot;
    private Transform m_RingDesignPreviewRoot;

    private RawImage m_Image;
    
    // SubMenu
    private Text m_RingName;
    private Text m_Date;
    private Text m_Slash;
    
    /// <summary>
    /// These properties read and write the components looked up in Awake, so they need Awake to
    /// have run first.
    /// </summary>
    public Texture texture
    {
        get { return m_Image.texture; }
        set { m_Image.texture = value; }
    }

    public string ringName
    {
        get { return m_RingName.text; }
        set { m_RingName.text = value; }
    }

    public string date
    {
        get { return m_Date.text; }
        set { m_Date.text = value; }
    }

    public string slash
    {
        set { m_Slash.text = value; }
    }

    //---------------------------------------------------------------------------
    private void Awake()
    {
        m_TextureTrans = this.transform.Find("RingImage");
        m_LoadPreviewRoot = this.transform.Find("LoadPreviewRoot");
        m_SavePreviewRoot = this.transform.Find("SavePreviewRoot");
        m_SubMenuPreviewRoot = this.transform.Find("SubMenuPreviewRoot");
        m_RingDesignPreviewRoot = this.transform.Find("RingDesignPreviewRoot");
        m_Image = m_TextureTrans.GetComponent<RawImage>();
        m_RingName = this.transform.Find("SubMenuPreviewRoot/RingInfo/RingName").GetComponent<Text>();
        m_Date = this.transform.Find("SubMenuPreviewRoot/RingInfo/Date").GetComponent<Text>();
        m_Slash = this.transform.Find("SubMenuPreviewRoot/RingInfo/Slash").GetComponent<Text>();

        // The image is placed under the Load root at scale 0.65 even though all four roots are
        // hidden straight after.
        this.SetParent(Rng_RingPreview.Type.Load);
        m_LoadPreviewRoot.gameObject.SetActive(false);
        m_SavePreviewRoot.gameObject.SetActive(false);
        m_SubMenuPreviewRoot.gameObject.SetActive(false);
        m_RingDesignPreviewRoot.gameObject.SetActive(false);
    }

    //---------------------------------------------------------------------------
    private void Start()
    {

    }

    //---------------------------------------------------------------------------
    private void Update()
    {

    }

    //---------------------------------------------------------------------------
    public void SetActive(Rng_RingPreview.Type type, bool isActive)
    {
        // Activating one type hides the other three, so calls made through this method keep at
        // most one root visible. Deactivating touches only the named root and leaves the others as
        // they were.
        switch (type)
        {
            case Type.Load:
                m_LoadPreviewRoot.gameObject.SetActive(isActive);
                if (isActive)
                {
                    m_SavePreviewRoot.gameObject.SetActive(false);
                    m_SubMenuPreviewRoot.gameObject.SetActive(false);
                    m_RingDesignPreviewRoot.gameObject.SetActive(false);
                }
                break;
            case Type.Save:
                m_SavePreviewRoot.gameObject.SetActive(isActive);
                if (isActive)
                {
                    m_LoadPreviewRoot.gameObject.SetActive(false);
                    m_SubMenuPreviewRoot.gameObject.SetActive(false);
                    m_RingDesignPreviewRoot.gameObject.SetActive(false);
                }
                break;
            case Type.SubMenu:
                m_SubMenuPreviewRoot.gameObject.SetActive(isActive);
                if (isActive)
                {
                    m_SavePreviewRoot.gameObject.SetActive(false);
                    m_LoadPreviewRoot.gameObject.SetActive(false);
                    m_RingDesignPreviewRoot.gameObject.SetActive(false);
                }
                break;
            case Type.RingDesign:
                m_RingDesignPreviewRoot.gameObject.SetActive(isActive);
                if (isActive)
                {
                    m_SavePreviewRoot.gameObject.SetActive(false);
                    m_LoadPreviewRoot.gameObject.SetActive(false);
                    m_SubMenuPreviewRoot.gameObject.SetActive(false);
                }
                break;
        }
    }

    //---------------------------------------------------------------------------
    public void SetParent(Rng_RingPreview.Type type)
    {
        // This value stays 1 only when type matches no case, such as an integer cast outside the
        // enum. In that case the image keeps its current parent and is reset to scale 1.
        float scaling = 1f;
        
        switch(type)
        {
            case Type.Load:
                // Passing false keeps the local position, rotation and scale instead of the world
                // ones, so the image sits in the new root's local space. Its scale is overwritten
                // below.
                m_TextureTrans.SetParent(m_LoadPreviewRoot, false);
                scaling = 0.65f;
                break;
            case Type.Save:
                m_TextureTrans.SetParent(m_SavePreviewRoot, false);
                scaling = 0.65f;
                break;
            case Type.SubMenu:
                m_TextureTrans.SetParent(m_SubMenuPreviewRoot, false);
                scaling = 0.9f;
                break;
            case Type.RingDesign:
                m_TextureTrans.SetParent(m_RingDesignPreviewRoot, false);
                scaling = 0.9f;
                break;
        }
        // Load and Save get 0.65 on all three axes, while SubMenu and RingDesign get 0.9. Vector3
        // is a struct, so the copy is edited and then assigned back.
        Vector3 v = m_TextureTrans.localScale;
        v.Set(scaling, scaling, scaling);
        m_TextureTrans.localScale = v;
    }
}
