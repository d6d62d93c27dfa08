/*
 * Wraps one row of a save-file list, holding cached references to its Selectable, its event
 * handler and four child labels named "Text", "RingName", "Date" and "Slash". A list window fills
 * the labels through UpdateLabel or UpdateLabel_NewSave. It links rows for keyboard movement
 * through the selectOn* properties, each of which edits the Selectable's navigation.
 */
using UnityEngine;
using UnityEngine.UI;

public class OMS_FileListItem: MonoBehaviour
{
    Selectable m_Selectable;
    Text m_Text;
    Text m_dataName;
    Text m_Date;
    Text m_Slash;
    public bool isValid;

    public Selectable selectable
    {
        get
        {
            if (m_Selectable == null)
            {
                // On first access the navigation mode becomes Explicit, so arrow-key movement
                // follows only the selectOn links set afterwards, and a null link means Unity
                // moves nowhere.
                m_Selectable = GetComponent<Selectable>();
                Navigation navigation = Navigation.defaultNavigation;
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
            // Navigation is a struct, so it is copied out, changed and assigned back; changing the
            // copy alone would leave the Selectable untouched.
            Navigation navigation = selectable.navigation;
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
            Navigation navigation = selectable.navigation;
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
            Navigation navigation = selectable.navigation;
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
            Navigation navigation = selectable.navigation;
            navigation.selectOnRight = value;
            selectable.navigation = navigation;
        }
    }
    
    public string text
    {
        get
        {
			if (m_Text == null)
			{
				// The label is looked up by child name once and then cached, so the row prefab
				// must have a child with exactly this name.
				m_Text = transform.Find("Text").GetComponent<Text>();
			}
			return m_Text.text;
		}
		set
		{
			if (m_Text == null)
			{
				m_Text = transform.Find("Text").GetComponent<Text>();
			}
			m_Text.text = value;
		}
	}
	
    public string dataName
    {
        get{
			if (m_dataName == null)
			{
				m_dataName = transform.Find("RingName").GetComponent<Text>();
			}
			return m_dataName.text;
		}
		set
		{
			if (m_dataName == null)
			{
				m_dataName = transform.Find("RingName").GetComponent<Text>();
			}
			m_dataName.text = value;
		}
	}

	public string date
	{
        get{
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
	/// Write-only: the separator is blank for the new-save row and "/" for a file row.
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
    /// Identifier of the save shown in this row, or -1 for the new-save row.
    /// </summary>
    public int SaveID { get; set; }

    //コンポーネントを使用せず、必要になったときに取得する
    //必要になることがすくないので、起動時に毎回取得しなくていい
    OMS_UIEventHandler m_handler;
    public OMS_UIEventHandler handler
    {
        get
        {
            if (m_handler == null)
            {
                m_handler = this.GetComponent<OMS_UIEventHandler>();
            }
            return m_handler;
        }
    }

    /// <summary>
    /// Switches the row's event handler component on or off; the window's SetButtonEnable uses it
    /// to switch all rows at once.
    /// </summary>
    public bool handler_enable
    {
        get{
            return handler.enabled;
        }
        set{
            handler.enabled = value;
        }
    }

        public void UpdateLabel(FP_SaveFileInfo fi)
        {
            SaveID = fi.saveDataID;
            // The main text is cleared because a file row shows its name, date and separator
            // instead; UpdateLabel_NewSave does the reverse.
            text = string.Empty;
            isValid = true;
            dataName = fi.playerPromoterName;
            // savedDate elements 0 to 4 are zero-padded to 4, 2, 2, 2 and 2 digits, so {7, 3, 9,
            // 8, 5} is shown as 0007.03.09 08:05.
            date = string.Format("{0:0000}.{1:00}.{2:00} {3:00}:{4:00}",
                        fi.savedDate[0], fi.savedDate[1], fi.savedDate[2], fi.savedDate[3], fi.savedDate[4]);
            slash = "/";
        }

        public void UpdateLabel_NewSave()
        {
            // -1 marks this row as the entry that creates a new save rather than naming an
            // existing one.
            SaveID = -1;
            isValid = true;
            text = Rng_TextResources.GetText(Rng_Text.NewFile);
            dataName = string.Empty;
            date = string.Empty;
            slash = string.Empty;
        }

}
