/*
 * Runs a wrestler picker window in which a country is chosen, then a wrestler from a scrolling
 * grid, and the choice is reported through onDecide or dropped through onCancel. Initialize groups
 * the preset wrestler IDs by country into m_WrestlerID. The grid shows part of the current
 * country's list, starting at row m_NumScroll, and m_SelectWrestlerIndex is the cursor's slot
 * within the visible grid. Gamepad input in UpdateInput, pointer events wired in Awake and the
 * country arrows all change that shared state, then run the same redraw chain: SetCursor,
 * RefreshWrestlerListName, RefreshWrestlerInfo and SetupScrollBar. Initialize must run before the
 * window is shown, because the redraws read m_WrestlerID and m_FormRenderer.
 */
using UnityEngine;
using PaintTool.StartMenu;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.StartMenu
{
    public class Pnt_SelectWrestlerWindow : MonoBehaviour
    {
        /// <summary>
        /// The ID passed in is whatever GetCurrentWrestlerID returns for the slot, so it is
        /// WrestlerID.Invalid when that slot lies past the end of the country's list.
        /// </summary>
        public delegate void OnDecide(WrestlerID wrestlerID);
        public delegate void OnCancel();

        /// <summary>
        /// Both events are raised from two places: the gamepad checks in UpdateInput and, for
        /// onDecide, the pointer press in OnPointerClick.
        /// </summary>
        public event OnDecide onDecide;
        public event OnCancel onCancel;

        /// <summary>
        /// SetCursor gives m_HighlightedSprite to the one selected slot and m_NormalSprite to every
        /// other slot.
        /// </summary>
        [SerializeField] private Sprite m_NormalSprite;
        [SerializeField] private Sprite m_HighlightedSprite;

        private const int FormIndex = 295;

        private FormRenderer m_FormRenderer;
        private Text m_Name;
        private Text m_Nickname;
        private Text m_Class;
        private Text m_Sex;
        private Text m_BirthPlace;
        private Text m_Birthday;
        private Text m_HeightWeight;

        private const int FavoriteTechMax = 4;
        private Text m_KillerTech;
        /// <summary>
        /// RefreshSkillName fills these four labels in slot order, and the slots beyond the
        /// wrestler's SpecialMove count stay empty.
        /// </summary>
        private Text[] m_FavoriteTech = new Text[FavoriteTechMax];

        /// <summary>
        /// This is the number of grid rows visible at once. With a constraintCount of 3,
        /// m_MaxWrestlerList becomes 3 * 12 = 36 slots.
        /// </summary>
        private const int WrestlerListRowMax = 12;
        private GridLayoutGroup m_GridLayout;
        private int m_MaxWrestlerList;

        private Text m_Country;
        /// <summary>
        /// The value is cast to int to index m_WrestlerID, so the enum's numbering must match the
        /// 0..countryMax-1 order that Initialize uses.
        /// </summary>
        private CountryEnum m_CountryEnum = CountryEnum.Japan;

        /// <summary>
        /// This counts the rows scrolled past, so the first visible wrestler sits at flat index
        /// constraintCount * m_NumScroll.
        /// </summary>
        private int m_NumScroll;

        private RectTransform[] m_WrestlerListRect;
        /// <summary>
        /// This is a slot index in the visible grid, not an index into the country's array.
        /// Scrolling keeps it fixed while the content moves under it.
        /// </summary>
        private int m_SelectWrestlerIndex;
        private WrestlerID[][] m_WrestlerID;

        private Scrollbar m_Scrollbar;

        /// <summary>
        /// This holds the preview coroutine so that RefreshWrestlerInfo and SetActive(false) can
        /// stop it before a new one starts.
        /// </summary>
        private Coroutine m_Coroutine;

        void Awake()
        {
            m_Name = transform.Find("Profile/Name").GetComponent<Text>();
            m_Nickname = transform.Find("Profile/Nickname").GetComponent<Text>();
            m_Class = transform.Find("Profile/Class").GetComponent<Text>();
            m_Sex = transform.Find("Profile/Sex").GetComponent<Text>();
            m_BirthPlace = transform.Find("Profile/BirthPlace").GetComponent<Text>();
            m_Birthday = transform.Find("Profile/Birthday").GetComponent<Text>();
            m_HeightWeight = transform.Find("Profile/HeightWeight").GetComponent<Text>();

            m_KillerTech = transform.Find("Profile/KillerTechnique/Name").GetComponent<Text>();
            m_FavoriteTech[0] = transform.Find("Profile/FavoriteTechnique/Name_0").GetComponent<Text>();
            m_FavoriteTech[1] = transform.Find("Profile/FavoriteTechnique/Name_1").GetComponent<Text>();
            m_FavoriteTech[2] = transform.Find("Profile/FavoriteTechnique/Name_2").GetComponent<Text>();
            m_FavoriteTech[3] = transform.Find("Profile/FavoriteTechnique/Name_3").GetComponent<Text>();

            m_Country = transform.Find("Country/Text").GetComponent<Text>();

            // The order of these components fixes the slot numbering that SetCursor, the hit tests
            // and GetCurrentWrestlerID all share.
            var list = transform.Find("WrestlerList/List").GetComponentsInChildren<Image>();
            m_WrestlerListRect = list.Select(x => x.GetComponent<RectTransform>()).ToArray();
            for (int i = 0; i < m_WrestlerListRect.Length; ++i)
            {
                // Each slot's handlers are the same methods with no slot captured, so each handler
                // works out the slot by testing the pointer position against every rect.
                var trigger = m_WrestlerListRect[i].gameObject.AddComponent<EventTrigger>();

                var entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerEnter;
                entry.callback.AddListener(OnPointerEnter);
                trigger.triggers.Add(entry);

                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerDown;
                entry.callback.AddListener(OnPointerClick);
                trigger.triggers.Add(entry);

                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.Scroll;
                entry.callback.AddListener(OnScroll);
                trigger.triggers.Add(entry);
            }

            m_GridLayout = transform.Find("WrestlerList/List").GetComponent<GridLayoutGroup>();
            // This is the number of slots in the grid, which is the most IDs shown at once. It
            // decides in UpdateInput and OnScroll whether a country's list needs scrolling.
            m_MaxWrestlerList = m_GridLayout.constraintCount * WrestlerListRowMax;

            var LB = transform.Find("Country/LB").gameObject;
            var LBTrigger = LB.AddComponent<EventTrigger>();
            var LBEntry = new EventTrigger.Entry();
            LBEntry.eventID = EventTriggerType.PointerDown;
            // The lambda routes the pointer event to the overload that filters by mouse button.
            // Gamepad page buttons call the parameterless overload directly.
            LBEntry.callback.AddListener((eventData) => { OnLBClicked(eventData); });
            LBTrigger.triggers.Add(LBEntry);

            var RB = transform.Find("Country/RB").gameObject;
            var RBTrigger = RB.AddComponent<EventTrigger>();
            var RBEntry = new EventTrigger.Entry();
            RBEntry.eventID = EventTriggerType.PointerDown;
            RBEntry.callback.AddListener((eventData) => { OnRBClicked(eventData); });
            RBTrigger.triggers.Add(RBEntry);

            m_Scrollbar = GetComponentInChildren<Scrollbar>();
            // The scrollbar's value is not read here. The listener redraws from m_NumScroll, so it
            // acts only when SetupScrollBar has made more than one step, including when the value
            // is reset to 1 in code.
            m_Scrollbar.onValueChanged.AddListener((value) => {
                if (m_Scrollbar.numberOfSteps > 1)
                {
                    RefreshWrestlerListName(m_CountryEnum, m_NumScroll);
                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                    RefreshWrestlerInfo(wrestlerID);
                }
            });
        }

        void Start()
        {

        }

        /// <summary>
        /// This builds one array per country index i by scanning every preset and keeping those
        /// whose country equals (CountryEnum)i, in preset order. A country with no presets gets an
        /// empty array, so later Length checks give 0 instead of failing.
        /// </summary>
        public void Initialize()
        {
            var countryMax = CountryDataManager.inst.countryList.Count();
            m_WrestlerID = new WrestlerID[countryMax][];

            for (int i = 0; i < countryMax; ++i)
            {
                var wrestlerIDList = new List<WrestlerID>();
                foreach (var data in PresetWrestlerDataMan.inst.presetWrestlerList)
                    if (data.param.country == (CountryEnum)i)
                        wrestlerIDList.Add(data.id);
                m_WrestlerID[i] = wrestlerIDList.ToArray();
            }
            m_FormRenderer = new FormRenderer(null, transform.Find("Profile/Form").gameObject);
        }

        void Update()
        {
        }

        public void UpdateInput()
        {
            // Moving up goes one row up inside the grid. From the top row it scrolls the content
            // up a row instead, keeping the slot so the cursor stays put on screen while the
            // wrestler under it changes.
            if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
            {
                if(m_SelectWrestlerIndex - m_GridLayout.constraintCount >= 0)
                {
                    m_SelectWrestlerIndex -= m_GridLayout.constraintCount;
                    SetCursor(m_SelectWrestlerIndex);

                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                    RefreshWrestlerInfo(wrestlerID);
                }
                else
                {
                    if(m_NumScroll > 0)
                    {
                        --m_NumScroll;
                        RefreshWrestlerListName(m_CountryEnum, m_NumScroll);

                        var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                        RefreshWrestlerInfo(wrestlerID);
                        SetupScrollBar(m_CountryEnum);
                    }
                }
            }
            else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
            {
                // The two branches split on whether the country has more IDs than slots. With 36
                // slots, a list of 40 takes the scrolling branch and a list of 20 takes the plain
                // one.
                if(m_WrestlerID[(int)m_CountryEnum].Length - m_MaxWrestlerList > 0)
                {
                    // The cursor moves down while the row below is still inside the grid. On the
                    // bottom row it scrolls instead, up to GetScrollMax.
                    if(m_SelectWrestlerIndex + m_GridLayout.constraintCount < m_MaxWrestlerList)
                    {
                        m_SelectWrestlerIndex += m_GridLayout.constraintCount;
                        SetCursor(m_SelectWrestlerIndex);

                        var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                        RefreshWrestlerInfo(wrestlerID);
                    }
                    else
                    {
                        if(m_NumScroll < GetScrollMax(m_CountryEnum))
                        {
                            ++m_NumScroll;
                            RefreshWrestlerListName(m_CountryEnum, m_NumScroll);

                            var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                            RefreshWrestlerInfo(wrestlerID);
                            SetupScrollBar(m_CountryEnum);
                        }
                    }
                }
                else
                {
                    // For a short list the move is allowed only onto a filled slot. With
                    // constraintCount 3 and 20 IDs, index 17 + 3 = 20 is not below 20, so the
                    // cursor stays.
                    if(m_SelectWrestlerIndex + m_GridLayout.constraintCount < m_WrestlerID[(int)m_CountryEnum].Length)
                    {
                        m_SelectWrestlerIndex += m_GridLayout.constraintCount;
                        SetCursor(m_SelectWrestlerIndex);

                        var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                        RefreshWrestlerInfo(wrestlerID);
                    }
                }
            }
            else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorLeft))
            {
                // Moving left from the first column wraps to the last column of the same row.
                int oldIndex = m_SelectWrestlerIndex;

                if(m_SelectWrestlerIndex % m_GridLayout.constraintCount == 0)
                {
                    m_SelectWrestlerIndex += m_GridLayout.constraintCount - 1;
                    // If the wrapped-to slot is past the end of the list, the cursor lands on the
                    // row's last filled slot. With constraintCount 3, 20 IDs and index 18, the
                    // wrap gives 20 >= 20, so the index becomes 6*3 + 20%3 - 1 = 19.
                    if(m_GridLayout.constraintCount * m_NumScroll + m_SelectWrestlerIndex >= m_WrestlerID[(int)m_CountryEnum].Length)
                    {
                        m_SelectWrestlerIndex = (m_SelectWrestlerIndex / m_GridLayout.constraintCount) * m_GridLayout.constraintCount
                            + m_WrestlerID[(int)m_CountryEnum].Length % m_GridLayout.constraintCount - 1;
                    }
                }
                else
                {
                    --m_SelectWrestlerIndex;
                }

                // The wrestler info is redrawn only when the index actually changed, which avoids
                // restarting the preview coroutine needlessly.
                if(oldIndex != m_SelectWrestlerIndex)
                {
                    SetCursor(m_SelectWrestlerIndex);

                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                    RefreshWrestlerInfo(wrestlerID);
                }
            }
            else if(GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorRight))
            {
                int oldIndex = m_SelectWrestlerIndex;

                // Moving right from the last column wraps back to the first column of the same
                // row.
                if(m_SelectWrestlerIndex % m_GridLayout.constraintCount == m_GridLayout.constraintCount - 1)
                {
                    m_SelectWrestlerIndex -= m_GridLayout.constraintCount - 1;
                }
                else
                {
                    ++m_SelectWrestlerIndex;
                    // Stepping onto the slot just past the end wraps to the row's start. With
                    // constraintCount 3, 20 IDs and index 19, the step gives 20 == 20, so the
                    // index becomes (20/3)*3 = 18.
                    if(m_GridLayout.constraintCount * m_NumScroll + m_SelectWrestlerIndex == m_WrestlerID[(int)m_CountryEnum].Length)
                    {
                        m_SelectWrestlerIndex = (m_SelectWrestlerIndex / m_GridLayout.constraintCount) * m_GridLayout.constraintCount;
                    }
                }

                if(oldIndex != m_SelectWrestlerIndex)
                {
                    SetCursor(m_SelectWrestlerIndex);

                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                    RefreshWrestlerInfo(wrestlerID);
                }
            }

            // These buttons are checked apart from the cursor chain above, so one call can both
            // move the cursor and confirm.
            if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
            {
                var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                onDecide(wrestlerID);
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
            {
                onCancel();
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage))
            {
                // The page buttons share the country-switching logic with the on-screen arrows.
                OnLBClicked();
            }
            else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage))
            {
                OnRBClicked();
            }
        }

        /// <summary>
        /// Only a left-button press switches the country; any other mouse button is ignored.
        /// </summary>
        private void OnLBClicked(BaseEventData eventData)
        {
            var data = eventData as PointerEventData;
            if (data.button != PointerEventData.InputButton.Left)
                return;
            OnLBClicked();
        }

        /// <summary>
        /// This steps back one country, wrapping from index 0 to countryMax-1. It then resets the
        /// scroll and cursor to the top-left slot and redraws everything. SetupScrollBar runs last
        /// because it depends on the new country's count.
        /// </summary>
        private void OnLBClicked()
        {
            var countryMax = CountryDataManager.inst.countryList.Count();
            //現在のCountryEnumの値をデクリメントする
            //0未満にならないように調整+更新
            --m_CountryEnum;
            if ((int)m_CountryEnum < 0)
            {
                m_CountryEnum = (CountryEnum)(countryMax - 1);
            }
            m_Country.text = CountryDataManager.inst.GetCountryName(m_CountryEnum);
            m_NumScroll = 0;
            m_SelectWrestlerIndex = 0;
            SetCursor(m_SelectWrestlerIndex);
            RefreshWrestlerListName(m_CountryEnum, m_NumScroll);
            var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
            RefreshWrestlerInfo(wrestlerID);
            SetupScrollBar(m_CountryEnum);
        }

        private void OnRBClicked(BaseEventData eventData)
        {
            var data = eventData as PointerEventData;
            if (data.button != PointerEventData.InputButton.Left)
                return;
            OnRBClicked();
        }

        /// <summary>
        /// This steps forward one country and resets to CountryEnum.Unknown once the index reaches
        /// countryMax. Scroll, cursor and display are then reset the same way as in OnLBClicked.
        /// </summary>
        private void OnRBClicked()
        {
            var countryMax = CountryDataManager.inst.countryList.Count();
            //現在のCountryEnumの値をインクリメントする
            //Max数に達したら0に戻す
            ++m_CountryEnum;
            if ((int)m_CountryEnum >= countryMax)
            {
                m_CountryEnum = CountryEnum.Unknown;
            }
            m_Country.text = CountryDataManager.inst.GetCountryName(m_CountryEnum);
            m_NumScroll = 0;
            m_SelectWrestlerIndex = 0;
            SetCursor(m_SelectWrestlerIndex);
            RefreshWrestlerListName(m_CountryEnum, m_NumScroll);
            var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
            RefreshWrestlerInfo(wrestlerID);
            SetupScrollBar(m_CountryEnum);
        }

        /// <summary>
        /// The flat index is constraintCount * numScroll + index. With constraintCount 3, scroll 2
        /// and slot 4 that is 10. WrestlerID.Invalid is returned when that index is at or past the
        /// country's count.
        /// </summary>
        private WrestlerID GetCurrentWrestlerID(CountryEnum country, int numScroll, int index)
        {
            var wrestlerID = WrestlerID.Invalid;
            if (m_GridLayout.constraintCount * numScroll + index < m_WrestlerID[(int)country].Length)
                wrestlerID = m_WrestlerID[(int)country][m_GridLayout.constraintCount * numScroll + index];
            return wrestlerID;
        }

        /// <summary>
        /// The first costume entry of the preset appearance textures the renderer before its
        /// sprites are built. The form from FormIndex is applied only if FormDataMan returns data
        /// for it.
        /// </summary>
        private void SetForm(WrestlerID wrestlerID)
        {
            var appearance = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wrestlerID);
            m_FormRenderer.InitTexture(appearance.costumeData[0], null);
            m_FormRenderer.InitSprite(false);
            
            var formData = FormDataMan.inst.GetFormData(FormIndex);
            if (formData != null)
                m_FormRenderer.SetForm(formData);
        }

        /// <summary>
        /// An index with no matching slot leaves every slot with the normal sprite.
        /// </summary>
        private void SetCursor(int index)
        {
            for (int i = 0; i < m_WrestlerListRect.Length; ++i)
            {
                if (i == index)
                    m_WrestlerListRect[i].GetComponent<Image>().sprite = m_HighlightedSprite;
                else
                    m_WrestlerListRect[i].GetComponent<Image>().sprite = m_NormalSprite;
            }
        }

        /// <summary>
        /// Text fields update at once, and the preview is rebuilt through RefreshPreview. Because
        /// RefreshPreview contains no yield return, StartCoroutine runs it to completion within
        /// this call.
        /// </summary>
        private void RefreshWrestlerInfo(WrestlerID wrestlerID)
        {
            RefreshSkillName(wrestlerID);
            RefreshProfile(wrestlerID);

            if (m_Coroutine != null)
                StopCoroutine(m_Coroutine);
            m_Coroutine = StartCoroutine(RefreshPreview(wrestlerID));
        }

        /// <summary>
        /// The sprites loaded for the previous wrestler are destroyed first, so an empty slot shows
        /// no preview. UnloadUnusedAssets is called before new assets load.
        /// </summary>
        private IEnumerator RefreshPreview(WrestlerID wrestlerID)
        {
            m_FormRenderer.DestroySprite_LoadedFromResources();
            if (wrestlerID == WrestlerID.Invalid)
            {
                yield break;
            }
            Resources.UnloadUnusedAssets();
            SetForm(wrestlerID);
        }

        /// <summary>
        /// All five labels are cleared first so that a wrestler with fewer skills shows no leftover
        /// names. The first CriticalMove slot gives the killer move, and up to four SpecialMove
        /// slots, in slot order, give the favourites. Skill names are chosen by the language index
        /// from the saved options.
        /// </summary>
        private void RefreshSkillName(WrestlerID wrestlerID)
        {
            m_KillerTech.text = string.Empty;
            m_FavoriteTech[0].text = string.Empty;
            m_FavoriteTech[1].text = string.Empty;
            m_FavoriteTech[2].text = string.Empty;
            m_FavoriteTech[3].text = string.Empty;
            if(wrestlerID != WrestlerID.Invalid)
            {
                var param = DataBase.GetWrestlerParam(wrestlerID);
                for (int i = 0; i < param.skillAttr.Length; ++i)
                {
                    if (param.skillAttr[i] == SkillSlotAttr.CriticalMove)
                    {
                        m_KillerTech.text = SkillInfoManager.inst.GetSkillInfo(param.skillSlot[i]).skillName[(int)SaveData.inst.optionSettings.language];
                        break;
                    }
                }
                var num = 0;
                for (int i = 0; i < param.skillAttr.Length; ++i)
                {
                    if (param.skillAttr[i] == SkillSlotAttr.SpecialMove)
                    {
                        m_FavoriteTech[num++].text = SkillInfoManager.inst.GetSkillInfo(param.skillSlot[i]).skillName[(int)SaveData.inst.optionSettings.language];
                    }
                    // The check comes after each assignment, so the loop stops once four labels
                    // are filled and never writes past m_FavoriteTech.
                    if (num >= FavoriteTechMax)
                        break;
                }
            }
        }

        /// <summary>
        /// Class and Sex are cleared in both branches. Height and weight are shown in a form like
        /// "180cm / 100Kg".
        /// </summary>
        private void RefreshProfile(WrestlerID wrestlerID)
        {
            if (wrestlerID == WrestlerID.Invalid)
            {
                m_Name.text = string.Empty;
                m_Nickname.text = string.Empty;
                m_Class.text = string.Empty;
                m_Sex.text = string.Empty;
                m_BirthPlace.text = string.Empty;
                m_Birthday.text = string.Empty;
                m_HeightWeight.text = string.Empty;
            }
            else
            {
                var param = DataBase.GetWrestlerParam(wrestlerID);
                m_Name.text = DataBase.GetWrestlerFullName(wrestlerID);
                m_Nickname.text = param.nickName;
                m_Class.text = string.Empty;
                m_Sex.text = string.Empty;
                m_BirthPlace.text = CountryDataManager.inst.GetCountryName(param.country);
                m_Birthday.text = param.birthMonth + "/" + param.birthDay + "/" + param.birthYear;
                m_HeightWeight.text = param.height + "cm / " + param.weight + "Kg";
            }
        }

        /// <summary>
        /// Slots whose flat index is at or past the country's count are hidden. Every other slot
        /// gets the wrestler's full name and is shown again.
        /// </summary>
        private void RefreshWrestlerListName(CountryEnum country, int numScroll)
        {
            for (int i = 0; i < m_MaxWrestlerList; ++i)
            {
                if (m_WrestlerID[(int)country].Length <= numScroll * m_GridLayout.constraintCount + i)
                {
                    m_WrestlerListRect[i].gameObject.SetActive(false);
                    continue;
                }
                var id = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, i);
                var text = m_WrestlerListRect[i].GetComponentInChildren<Text>();
                text.text = DataBase.GetWrestlerFullName(id);
                // The slot may have been hidden by an earlier pass for a shorter list, so it is
                // enabled again here.
                text.transform.parent.gameObject.SetActive(true); // Button too
            }
        }

        /// <summary>
        /// This counts the rows of overflow beyond the grid, rounded up. With constraintCount 3, 36
        /// slots and 40 IDs, the overflow is 4, 4/3 = 1 plus 1 for the remainder, giving 2. A list
        /// that fits gives 0.
        /// </summary>
        private int GetScrollMax(CountryEnum country)
        {
            int numScroll = 0;
            if(m_WrestlerID[(int)country].Length - m_MaxWrestlerList > 0)
            {
                numScroll = (m_WrestlerID[(int)country].Length - m_MaxWrestlerList) / m_GridLayout.constraintCount;
                if ((m_WrestlerID[(int)country].Length - m_MaxWrestlerList) % m_GridLayout.constraintCount != 0)
                    numScroll++;
            }
            return numScroll;
        }

        public bool GetActive()
        {
            return gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Showing the window redraws from the stored country, scroll and cursor. Hiding it with
        /// initialize resets to Japan, the top row, slot 0 and the top of the scrollbar. Hiding it
        /// without initialize keeps the position for the next show.
        /// </summary>
        public void SetActive(bool isActive, bool initialize = true)
        {
            gameObject.SetActive(isActive);
            if(isActive)
            {
                m_Country.text = CountryDataManager.inst.GetCountryName(m_CountryEnum);
                SetCursor(m_SelectWrestlerIndex);
                RefreshWrestlerListName(m_CountryEnum, m_NumScroll);
                var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                RefreshWrestlerInfo(wrestlerID);
                SetupScrollBar(m_CountryEnum);
            }
            else
            {
                if (initialize)
                {
                    m_CountryEnum = CountryEnum.Japan;
                    m_NumScroll = 0;
                    m_SelectWrestlerIndex = 0;
                    m_Scrollbar.value = 1;
                }
                if (m_Coroutine != null)
                    StopCoroutine(m_Coroutine);
            }
        }

        /// <summary>
        /// maxList counts only full rows, using integer division. With constraintCount 3 and 40 IDs
        /// it is 13, giving a size of 12/13 and 13 - 12 + 1 = 2 steps, so the bar is shown. With 20
        /// IDs it is 6, giving 1 step, so the bar is hidden.
        /// </summary>
        private void SetupScrollBar(CountryEnum country)
        {
            var maxList = m_WrestlerID[(int)country].Length / m_GridLayout.constraintCount;
            var rowCount = Mathf.Clamp(maxList, 0, WrestlerListRowMax);
            m_Scrollbar.value = 1;
            m_Scrollbar.size = (float)WrestlerListRowMax / maxList;
            m_Scrollbar.numberOfSteps = maxList - rowCount + 1;
            m_Scrollbar.gameObject.SetActive(m_Scrollbar.numberOfSteps > 1);
        }

        /// <summary>
        /// The first slot rect that contains the pointer, tested with the event's enter camera,
        /// becomes the cursor. The info is redrawn only when the slot differs.
        /// </summary>
        private void OnPointerEnter(BaseEventData eventData)
        {
            var data = eventData as PointerEventData;
            int oldIndex = m_SelectWrestlerIndex;
            for (int i = 0; i < m_WrestlerListRect.Length; ++i)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(m_WrestlerListRect[i], data.position, data.enterEventCamera))
                {
                    m_SelectWrestlerIndex = i;
                    break;
                }
            }
            if (oldIndex != m_SelectWrestlerIndex)
            {
                SetCursor(m_SelectWrestlerIndex);
                var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                RefreshWrestlerInfo(wrestlerID);
            }
        }

        /// <summary>
        /// This is bound to PointerDown, so a left press decides at once. It reports the slot that
        /// was hit, not m_SelectWrestlerIndex.
        /// </summary>
        private void OnPointerClick(BaseEventData eventData)
        {
            var data = eventData as PointerEventData;
            if (data.button != PointerEventData.InputButton.Left)
                return;
            for (int i = 0; i < m_WrestlerListRect.Length; ++i)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(m_WrestlerListRect[i], data.position, data.enterEventCamera))
                {
                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, i);
                    onDecide(wrestlerID);
                    break;
                }
            }
        }

        /// <summary>
        /// A positive vertical delta scrolls up one row. Any other delta, zero included, tries to
        /// scroll down, limited by GetScrollMax. The cursor slot stays fixed, so the selected
        /// wrestler changes with the content.
        /// </summary>
        private void OnScroll(BaseEventData eventData)
        {
            var data = eventData as PointerEventData;
            if(data.scrollDelta.y > 0)
            {
                if(m_NumScroll > 0)
                {
                    --m_NumScroll;
                    RefreshWrestlerListName(m_CountryEnum, m_NumScroll);

                    var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                    RefreshWrestlerInfo(wrestlerID);
                    SetupScrollBar(m_CountryEnum);
                }
            }
            else
            {
                if(m_WrestlerID[(int)m_CountryEnum].Length - m_MaxWrestlerList > 0)
                {
                    if(m_NumScroll < GetScrollMax(m_CountryEnum))
                    { 
                        ++m_NumScroll;
                        RefreshWrestlerListName(m_CountryEnum, m_NumScroll);

                        var wrestlerID = GetCurrentWrestlerID(m_CountryEnum, m_NumScroll, m_SelectWrestlerIndex);
                        RefreshWrestlerInfo(wrestlerID);
                        SetupScrollBar(m_CountryEnum);
                    }
                }
            }
        }
    }
}
