/*
 * Models one row of a save-slot list. It holds a Selectable, four child Text labels found by the
 * names "Text", "FileName", "Date" and "Slash", and an integer SaveID that the owning list
 * assigns. Each accessor looks up its component on first use and then reuses the cached reference.
 * Navigation targets are changed by copying the Navigation struct, editing the copy and writing it
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorySaveListItem : MonoBehaviour
{
    private Selectable m_Selectable;

    private Text m_Label;

    private Text m_FileName;

    private Text m_Date;

    private Text m_Slash;

    public Selectable selectable
    {
        get
        {
            // On first access the Selectable is fetched and switched to explicit navigation, which
            // turns off Unity's automatic neighbour search. From then on only the selectOn* links
            // set by the owning list decide where a move goes.
            if (m_Selectable == null)
            {
                m_Selectable = GetComponent<Selectable>();

                var navigation = Navigation.defaultNavigation;
                navigation.mode = Navigation.Mode.Explicit;
                m_Selectable.navigation = navigation;
            }

            return m_Selectable;
        }
    }

    public Selectable selectOnUp
    {
        get
        {
            return selectable.navigation.selectOnUp;
        }
        set
        {
            // Navigation is a struct, so reading it yields a copy. The edited copy must be
            // assigned back, or the new link is lost; the other three setters follow the same
            // pattern.
            var navigation = selectable.navigation;
            navigation.selectOnUp = value;
            selectable.navigation = navigation;
        }
    }

    public Selectable selectOnDown
    {
        get
        {
            return selectable.navigation.selectOnDown;
        }
        set
        {
            var navigation = selectable.navigation;
            navigation.selectOnDown = value;
            selectable.navigation = navigation;
        }
    }

    public Selectable selectOnLeft
    {
        get
        {
            return selectable.navigation.selectOnLeft;
        }
        set
        {
            var navigation = selectable.navigation;
            navigation.selectOnLeft = value;
            selectable.navigation = navigation;
        }
    }

    public Selectable selectOnRight
    {
        get
        {
            return selectable.navigation.selectOnRight;
        }
        set
        {
            var navigation = selectable.navigation;
            navigation.selectOnRight = value;
            selectable.navigation = navigation;
        }
    }

    public string text
    {
        get
        {
            if (m_Label == null)
            {
                // The child is looked up by name on the first read or write. If the prefab has no
                // child with that name, Find returns null and the GetComponent call throws.
                m_Label = transform.Find("Text").GetComponent<Text>();
            }

            return m_Label.text;
        }
        set
        {
            if (m_Label == null)
            {
                m_Label = transform.Find("Text").GetComponent<Text>();
            }

            m_Label.text = value;
        }
    }


    public string file_name
    {
        get
        {
            if (m_FileName == null)
            {
                m_FileName = transform.Find("FileName").GetComponent<Text>();
            }

            return m_FileName.text;
        }
        set
        {
            if (m_FileName == null)
            {
                m_FileName = transform.Find("FileName").GetComponent<Text>();
            }

            m_FileName.text = value;
        }
    }

    public string date
    {
        get
        {
            if (m_Date == null)
            {
                m_Date = transform.Find("Date").GetComponent<Text>();
            }

            return m_Date.text;
        }
        set
        {
            if (m_Date == null)
            {
                m_Date = transform.Find("Date").GetComponent<Text>();
            }

            m_Date.text = value;
        }
    }

    /// <summary>
    /// This property is write-only. The save window sets it to "/" for a filled slot and to an
    /// empty string for the new-save row.
    /// </summary>
    public string slash
    {
        set
        {
            if (m_Slash == null)
            {
                m_Slash = transform.Find("Slash").GetComponent<Text>();
            }

            m_Slash.text = value;
        }
    }

    /// <summary>
    /// Holds the save the row currently shows. The list rewrites it on every scroll, and in save
    /// mode the row showing the new-save entry gets -1.
    /// </summary>
    public int SaveID { get; set; }

    void Awake()
    {
    }

	void Start()
    {
	
	}
	
	void Update()
    {
	
	}
}
