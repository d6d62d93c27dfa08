/*
 * Shows one training row of a story-mode menu. Given a page and slot, it looks up the row's kind
 * in ParamTable, switches which child panel is visible, and fills the title, level text and
 * experience gauge from save data and StoryTrainingData. SetItem is the entry point and needs the
 * children cached by Awake. Within it, SetType must run first, because it picks the title and
 * level objects that the later setters write to. ChangeExp flips the gauge between remaining and
 * total experience, and IsHitExpButton lets a caller detect a click on the gauge.
 */
using UnityEngine;

public class StoryTrainingItem : MonoBehaviour
{
    /// <summary>
    /// Decides which child panel a row uses. Empty hides the whole row and makes every setter
    /// return early.
    /// </summary>
    public enum ParamType
    {
        Param,
        Skill,
        SkillSP,

        Max,
        Empty,
    }
	/// <summary>
	/// Next shows experience still needed for the next level; Total shows the accumulated amount.
	/// </summary>
	public enum ExpType
    {
        Next,
        Total,

        Max,
    }

    Ngui_Lib    Ngui;
    GameObject	m_ObjectParam;
    GameObject	m_ObjectSkill;
    GameObject	m_ObjectSkillSP;
    GameObject	m_ObjectExp;
    GameObject	m_ObjectExpButton;
    GameObject	m_ObjectExpText;
    GameObject	m_ObjectExpGauge;

    /// <summary>
    /// These five references are reassigned by SetType on each SetItem, because each panel has its
    /// own copies. They are null for Empty, and all but the title are null for SkillSP.
    /// </summary>
    GameObject	m_ObjectTitle;
    GameObject	m_ObjectCenter;
    GameObject	m_ObjectLeft;
    GameObject	m_ObjectArrow;
    GameObject	m_ObjectRight;

    int         m_Page;
    int         m_Index;

    ExpType     m_ExpType;

    ParamType   m_ParamType;
    /// <summary>
    /// Rows are pages and columns are slots (3 x 15). On pages 0 and 1, slots 0–11 are Param and
    /// 12–14 are Empty. On page 2, slots 0–1 are SkillSP and 2–14 are Skill. For example,
    /// ParamTable[2, 1] is SkillSP.
    /// </summary>
    ParamType[,] ParamTable = new ParamType[,] { 
                                                 { ParamType.Param , ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Empty, ParamType.Empty, ParamType.Empty , },
                                                 { ParamType.Param , ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Param, ParamType.Empty, ParamType.Empty, ParamType.Empty , },
                                                 { ParamType.SkillSP , ParamType.SkillSP , ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill, ParamType.Skill , },
                                               };

    void Awake()
	{
        Ngui = Menu_ResourceManager.Get_Ngui();

        // Transform.Find returns null for a missing path, so a missing child throws here rather
        // than later.
        m_ObjectParam = transform.Find("Param").gameObject;
        m_ObjectSkill = transform.Find("Skill").gameObject;
        m_ObjectSkillSP = transform.Find("SkillSP").gameObject;
        m_ObjectExp = transform.Find("Exp").gameObject;
        m_ObjectExpButton = transform.Find("Exp/ExpBase").gameObject;
        m_ObjectExpText = transform.Find("Exp/ExpBase/Name").gameObject;
        m_ObjectExpGauge = transform.Find("Exp/ExpBase/Gauge").gameObject;

        m_Page = 0;
        m_Index = 0;
        m_ExpType = ExpType.Next;
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}

    public void SetItem(int Page, int Index)
    {
        m_Page = Page;
        m_Index = Index;

        // Page must be 0–2 and Index 0–14, or the array lookup throws.
        m_ParamType = ParamTable[ m_Page, m_Index];

        // SetType first chooses the panel objects that SetTitle, SetParam and SetExp write to.
        SetType();
        SetTitle();
        SetParam();
        SetExp();
    }

    void SetType()
    {
        if( m_ParamType == ParamType.Param)
        {
            m_ObjectParam.SetActive(true);
            m_ObjectSkill.SetActive(false);
            m_ObjectSkillSP.SetActive(false);
            m_ObjectExp.SetActive(true);

            // The Param and Skill panels share the same inner layout, so only the path prefix
            // differs.
            m_ObjectTitle = transform.Find("Param/NameBase/Name").gameObject;

            m_ObjectCenter = transform.Find("Param/ParamBase/Center").gameObject;
            m_ObjectLeft = transform.Find("Param/ParamBase/Left").gameObject;
            m_ObjectArrow = transform.Find("Param/ParamBase/Arrow").gameObject;
            m_ObjectRight = transform.Find("Param/ParamBase/Right").gameObject;
        }
        if (m_ParamType == ParamType.Skill)
        {
            m_ObjectParam.SetActive(false);
            m_ObjectSkill.SetActive(true);
            m_ObjectSkillSP.SetActive(false);
            m_ObjectExp.SetActive(true);

            m_ObjectTitle = transform.Find("Skill/NameBase/Name").gameObject;

            m_ObjectCenter = transform.Find("Skill/ParamBase/Center").gameObject;
            m_ObjectLeft = transform.Find("Skill/ParamBase/Left").gameObject;
            m_ObjectArrow = transform.Find("Skill/ParamBase/Arrow").gameObject;
            m_ObjectRight = transform.Find("Skill/ParamBase/Right").gameObject;
        }
        if( m_ParamType == ParamType.SkillSP)
        {
            m_ObjectParam.SetActive(false);
            m_ObjectSkill.SetActive(false);
            m_ObjectSkillSP.SetActive(true);
            m_ObjectExp.SetActive(true);

            m_ObjectTitle = transform.Find("SkillSP/LongBase/Name").gameObject;

            m_ObjectCenter = null;
            m_ObjectLeft = null;
            m_ObjectArrow = null;
            m_ObjectRight = null;
        }
        if (m_ParamType == ParamType.Empty)
        {
            m_ObjectParam.SetActive(false);
            m_ObjectSkill.SetActive(false);
            m_ObjectSkillSP.SetActive(false);
            m_ObjectExp.SetActive(false);

            m_ObjectTitle = null;

            m_ObjectCenter = null;
            m_ObjectLeft = null;
            m_ObjectArrow = null;
            m_ObjectRight = null;
        }
    }

    void SetTitle()
    {
        if (m_ParamType == ParamType.Empty)
        {
            return;
        }

        int ParamIndex = GetParamIndex();

        // The title text id is the stat index offset by 105. For example, page 0 slot 2 gives stat
        // 17 and text id 122.
        string text = StoryTextResource.GetText((StoryText)(105 + ParamIndex));
        Ngui_Lib.setText(m_ObjectTitle, text);
    }

    void SetParam()
    {
        if (m_ParamType == ParamType.Empty)
        {
            return;
        }

        int ParamIndex = GetParamIndex();

        // Stored levels are zero-based but shown one-based. Level 3 below a max of 5 shows "4"
        // then the arrow then "5". At the max, only "4" is shown.
        if (m_Page == 0 || m_Page == 1)
        {
            int Level = GetLevel();

            if (Level < StoryTrainingData.m_ParamMaxLevel[ ParamIndex])
            {
                SetParamLevelup(string.Format("{0}", Level + 1), string.Format("{0}", Level + 2) );
            }
            else
            {
                SetParamNormal(string.Format("{0}", Level + 1 ));
            }
        }
        if (m_Page == 2)
        {
            int Level = GetLevel();

            if (Level < StoryTrainingData.m_ParamMaxLevel[ParamIndex])
            {
                // Skill rows show rank text for the current and next level instead of numbers.
                string Left = StoryTrainingData.GetRankupSkillText( m_Index, Level );
                string Right = StoryTrainingData.GetRankupSkillText(m_Index, Level + 1 );
                // For SkillSP rows, this call returns early because their level objects were set
                // to null.
                SetParamLevelup( Left, Right);
            }
            else
            {
                SetParamNormal( StoryTrainingData.GetRankupSkillText(m_Index, Level ));
            }
        }
    }

    void SetParamNormal( string Center )
    {
        // SkillSP rows have no level objects (they are null), so they must be skipped here.
        if( m_ParamType == ParamType.Empty || m_ParamType == ParamType.SkillSP )
        {
            return;
        }

        m_ObjectCenter.SetActive(true);
        m_ObjectLeft.SetActive(false);
        m_ObjectArrow.SetActive(false);
        m_ObjectRight.SetActive(false);

        Ngui_Lib.setText(m_ObjectCenter, Center);
    }

    void SetParamLevelup(string Left, string Right)
    {
        if (m_ParamType == ParamType.Empty || m_ParamType == ParamType.SkillSP)
        {
            return;
        }

        m_ObjectCenter.SetActive(false);
        m_ObjectLeft.SetActive(true);
        m_ObjectArrow.SetActive(true);
        m_ObjectRight.SetActive(true);

        Ngui_Lib.setText(m_ObjectLeft, Left);
        Ngui_Lib.setText(m_ObjectRight, Right);
    }

    void SetExp()
    {
        if( m_ParamType == ParamType.Empty)
        {
            return;
        }

        int ParamIndex = GetParamIndex();
        int Level = GetLevel();
        int MaxLevel = GetMaxLevel();

        if (m_ExpType == ExpType.Next)
        {
            // Now is the stat's accumulated experience. Last and Next are the thresholds for the
            // current and following level.
            int Now  = SaveData.story_work.m_data.m_exp[ParamIndex];
            int Last = StoryTrainingData.m_ParamExp[ParamIndex, Level];
            int Next = StoryTrainingData.m_ParamExp[ParamIndex, Level + 1];

            string Text = string.Format("Next {0}", Next - Now);
            Ngui_Lib.setText(m_ObjectExpText, Text);
            Ngui.changeTexture(m_ObjectExpGauge, "indicator_01");

            // Progress within the current level, clamped to 0–1 for the gauge width. For example,
            // Last 100, Next 300 and Now 150 give 0.25 and the text "Next 150".
            float Rate = ((float)(Now - Last) / (Next - Last));

            if (Rate < 0.0f)
            {
                Rate = 0.0f;
            }
            if (1.0f < Rate)
            {
                Rate = 1.0f;
            }
            m_ObjectExpGauge.transform.localScale = new Vector3(Rate, 1.0f, 1.0f);
        }
        // SkillSP rows always enter this block, even in Next mode. This overwrites the text and
        // gauge set above, so those rows only ever show the total.
        if (m_ExpType == ExpType.Total || m_ParamType == ParamType.SkillSP )
        {
            int Now  = SaveData.story_work.m_data.m_exp[ParamIndex];
            int Last = StoryTrainingData.m_ParamExp[ParamIndex, Level];
            int Next = StoryTrainingData.m_ParamExp[ParamIndex, Level + 1 ];

            // Stat indices 0 and 1 are the two SkillSP slots on page 2. For them the gauge end is
            // a fixed value instead of the table threshold.
            if( ParamIndex == 0 )
            {
                Next = 1650;
            }
            if (ParamIndex == 1)
            {
                Next = 850;
            }

            string Text = string.Format("Exp {0}", Now);
            Ngui_Lib.setText(m_ObjectExpText, Text);
            Ngui.changeTexture(m_ObjectExpGauge, "indicator_01");

            float Rate = ((float)(Now - Last) / (Next - Last));

            if (Rate < 0.0f)
            {
                Rate = 0.0f;
            }
            if (1.0f < Rate)
            {
                Rate = 1.0f;
            }
            m_ObjectExpGauge.transform.localScale = new Vector3(Rate, 1.0f, 1.0f);
        }
        // This runs last, so at the max level it replaces whatever either block above drew with
        // "MAX" and a full gauge.
        if (Level == MaxLevel)
        {
            Ngui_Lib.setText(m_ObjectExpText, "MAX");
            Ngui.changeTexture(m_ObjectExpGauge, "indicator_max");
            m_ObjectExpGauge.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// Toggles only between Next and Total, then redraws the gauge for the current row. The mode
    /// persists across later SetItem calls.
    /// </summary>
    public void ChangeExp()
    {
        if (m_ExpType == ExpType.Next)
        {
            m_ExpType = ExpType.Total;
        }
        else if( m_ExpType == ExpType.Total )
        {
            m_ExpType = ExpType.Next;
        }
        SetExp();
    }

    /// <summary>
    /// Maps page and slot to one stat index shared by the text, max-level and experience tables.
    /// Page 0 gives 15–29 and page 1 gives 27–41, so the two ranges overlap only on the Empty
    /// slots, which never reach here. Page 2 gives 0–14. For example, page 1 slot 3 gives 30.
    /// </summary>
    int GetParamIndex()
    {
        if (m_Page == 0)
        {
            // Any other page falls through to index 0.
            return 15 + m_Index;
        }
        if (m_Page == 1)
        {
            return 27 + m_Index;
        }
        if (m_Page == 2)
        {
            return m_Index;
        }
        return 0;
    }

    public int GetLevel()
    {
        if (m_Page == 0)
        {
            // Pages 0 and 1 read the attack and defense stat arrays, with the slot as the array
            // index.
            return SaveData.story_data.m_pc.wrestlerParam.atkParam[m_Index];
        }
        if (m_Page == 1)
        {
            return SaveData.story_data.m_pc.wrestlerParam.defParam[m_Index];
        }
        if (m_Page == 2)
        {
            // The order follows the page 2 slots. Slots 0 and 1 are the SkillSP rows and always
            // read as level 0. The corner-post value is a non-int type and is cast to an int
            // level.
            int [] Array = new int[]{ 
                                       0, 
                                       0, 
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery,             
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.hpRecovery_Bleeding,    
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery,             
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.bpRecovery_Bleeding,    
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery,             
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.spRecovery_Bleeding,
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defNeck,                
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defArm,                 
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defWaist,               
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.defLeg,                 
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.walkSpeed,              
                                       ( int )SaveData.story_data.m_pc.storyWrestlerGrowthInfo.cornerPostActType,   
                                       SaveData.story_data.m_pc.storyWrestlerGrowthInfo.upDownSpeed,            
            };

            // An index past 14 throws here.
            return Array[ m_Index ];
        }

        return 0;
    }

    /// <summary>
    /// Compared with GetLevel both to decide whether a level-up is shown and when the gauge reads
    /// MAX.
    /// </summary>
    public int GetMaxLevel()
    {
        int ParamIndex = GetParamIndex();
        return StoryTrainingData.m_ParamMaxLevel[ ParamIndex ];
    }

    public bool IsHitExpButton()
    {
        // True only when the object under the pointer is the gauge base itself, not one of its
        // children.
        if( m_ObjectExpButton == Menu_MouseInput.GetHiTObject() )
        {
            return true;
        }
        return false;
    }
}
