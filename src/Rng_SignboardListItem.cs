/*
 * One cell of the signboard grid. It shows a sprite chosen by ID from its SignboardSprite array
 * and carries the signboardID the list assigns to it. Awake switches its Selectable to explicit
 * navigation with no targets, so Unity's automatic navigation does not move focus; moves reach the
 * list through the handler's onMove instead.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class Rng_SignboardListItem : MonoBehaviour
{
    Selectable m_Selectable;
    Image m_Image;

    public Sprite[] SignboardSprite;

    // ==============================================================
    // Properties
    // ==============================================================
    public Selectable selectable
    {
        get
        {
            return m_Selectable;
        }
    }

    public Selectable selectOnUp
    {
        get { return selectable.navigation.selectOnUp; }
        set {
            // Navigation is a struct, so each setter edits a copy and assigns it back; changing
            // the copy alone would not reach the Selectable.
            Navigation nav = selectable.navigation;
            nav.selectOnUp = value;
            selectable.navigation = nav;
        }
    }

    public Selectable selectOnDown
    {
        get { return selectable.navigation.selectOnDown; }
        set {
            Navigation nav = selectable.navigation;
            nav.selectOnDown = value;
            selectable.navigation = nav;
        }
    }

    public Selectable selectOnLeft
    {
        get { return selectable.navigation.selectOnLeft; }
        set {
            Navigation nav = selectable.navigation;
            nav.selectOnLeft = value;
            selectable.navigation = nav;
        }
    }

    public Selectable selectOnRight
    {
        get { return selectable.navigation.selectOnRight; }
        set {
            Navigation nav = selectable.navigation;
            nav.selectOnRight = value;
            selectable.navigation = nav;
        }
    }

    public Rng_UIEventHandler handler
    {
        // Fetched with GetComponent on every access rather than cached.
        get { return GetComponent<Rng_UIEventHandler>(); }
    }

    public int signboardID { get; set; }

    // ==============================================================
    // Unity Method
    // ==============================================================
    void Awake()
    {
        // Setup Navigation
        m_Selectable = GetComponent<Selectable>();
        Navigation mNavigation = Navigation.defaultNavigation;
        mNavigation.mode = Navigation.Mode.Explicit;
        m_Selectable.navigation = mNavigation;

        m_Image = transform.Find("Image").GetComponent<Image>();
    }

    // ==============================================================
    // Methods
    // ==============================================================
    public void SetImage(int id)
    {
        // id indexes SignboardSprite directly, so it must be below the array length.
        m_Image.sprite = SignboardSprite[id];
    }
}
