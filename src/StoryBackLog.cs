/*
 * Shows a scrollable story backlog: each logged message becomes a group of lines, with its
 * speaker's name on the first line, and choosing a name line replays that message's voice clips.
 * SetBackLogText must run first, because it fills the shared static line, group and voice lists
 * that Start reads. Start builds fourteen reusable rows and records where each name line sits,
 * then jumps to the bottom. After that, wheel, scroll bar, pad and pointer input change the first
 * shown line and the selected row, and each change redraws the rows from the shared lists. Update
 * plays the queued voice clips one after another.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;


public class StoryBackLog: StorySaveMenuBase
{
    /// <summary>
    /// Voice clip number to play, and the delay in seconds that Update waits after that clip ends
    /// before starting the next one.
    /// </summary>
    public class VoiseAction
    {
        public int m_voiceNum;
        public float m_waitTime;

        public VoiseAction(int voiceNum, float waitTime)
        {
            m_waitTime = waitTime;
            m_voiceNum = voiceNum;
        }
    };

    protected const int MaxTextBox = 14;
    protected const int GroupButtomLineMax = 4;
    /// <summary>
    /// Frame state: 0 on the first Update, 1 on the next, then 2 once the cursor has been shown, so
    /// the cursor appears one frame after start-up.
    /// </summary>
    private int m_standby;
    /// <summary>
    /// Line count of each group, in the order the groups appear in m_textAllList, including any
    /// leading groups made only of padding.
    /// </summary>
    private static List<int> m_textListGroupCnt = new List<int>();
    private static List<string> m_textAllList = new List<string>();
    /// <summary>
    /// Voice numbers for each message in log order; an entry of -1 means no clip.
    /// </summary>
    private static List<List<int>> m_voiceList = new List<List<int>>();
    /// <summary>
    /// Absolute line indices of name lines; position i pairs with m_voiceList[i] when a name is
    /// selected.
    /// </summary>
    private System.Collections.Generic.List<int> nameIndex = new System.Collections.Generic.List<int>();
    private List<VoiseAction> m_voiseAction = new List<VoiseAction>();
    protected List<StorySaveListItem> m_Items = new List<StorySaveListItem>();
    private GameObject m_ObjectBackLog;
    private Transform m_Cursor;
    private Scrollbar m_Scrollbar;
    /// <summary>
    /// Index into m_textAllList of the line shown in the top row.
    /// </summary>
    protected int m_StartIndex;
    /// <summary>
    /// Row (0 to 13) holding the selection, relative to m_StartIndex.
    /// </summary>
    protected int m_ListIndex;
    private bool m_voicePlayFlag;
    private float m_timeOut;
    private int voicePlayCnt;

    AudioSource m_nowPlayVoice;

    /// <summary>
    /// The voice object built in Start is a separate root object, so it is destroyed here by hand.
    /// </summary>
    void OnDestroy()
    {
        StopVoice();
        if (m_nowPlayVoice)
        {
            GameObject.Destroy(m_nowPlayVoice.gameObject);
            m_nowPlayVoice = null;
        }
    }

    // It is called after Awake
    void Start()
    {
        // Get Scene
        Scene scene = SceneManager.GetSceneByName("Scene_BackLog");
        foreach (GameObject obj in scene.GetRootGameObjects())
        {
            if (obj.name == "Canvas")
            {
                // Instantiates the backlog sheet under the Canvas root of the backlog scene; the
                // rest of Start looks up children of it.
                m_ObjectBackLog = (GameObject)Instantiate(Resources.Load("Interface/Story/Prefabs/BackLogSeat"), obj.transform, false);
                break;
            }
        }

        // Set Event Handler
        var callbacks = m_ObjectBackLog.GetComponent<StoryUIEventHandler>();
        callbacks.onScroll += this.Scroll;

        // Create buttons
        GameObject prefab = (GameObject)Resources.Load("Interface/Story/Prefabs/BackLogTextListItem");
        Transform itemsGroup = m_ObjectBackLog.transform.Find("Items");
        for (int i = 0; i < MaxTextBox; ++i)
        {
            GameObject item = UnityEngine.Object.Instantiate(prefab, itemsGroup, false);
            StorySaveListItem component = item.GetComponent<StorySaveListItem>();
            AddEventHandler(component.GetComponent<StoryUIEventHandler>());
            m_Items.Add(component);
        }

        // Setup scroll bar
        m_Scrollbar = m_ObjectBackLog.transform.Find("Scrollbar").GetComponentInChildren<Scrollbar>();
        m_Scrollbar.onValueChanged.AddListener(
            value =>
            {
                // Value 1 is the top. With 20 lines and 14 rows there are 7 steps, so a value of
                // 0.5 gives (1 - 0.5) / (1 / 6) = 3 as the new first line.
                if (m_Scrollbar.numberOfSteps > 1 && m_Items.Count > 0)
                {
                    int startIndex = m_StartIndex;
                    m_StartIndex = Mathf.RoundToInt((1.0f - value) / (1.0f / (m_Scrollbar.numberOfSteps - 1)));
                    if (m_StartIndex != startIndex)
                    {
                        ConnectNavigation();
                        SetTextUpdate();
                        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
                    }
                }
            }
        );

        // cnt is the offset of the current group's first line. When the list starts with text, 0
        // is recorded first and each text group then adds the offset just past itself. Groups of
        // 2, 3 and 4 lines give 0, 2, 5 and 9, where the last value equals the line count. When
        // the list starts with padding, each text group adds its own start offset instead.
        int cnt = 0;
        bool topBlankLine = false;

        if (m_textAllList[0] != "BlankLine")
        {
            nameIndex.Add(0);
        }
        else
        {
            topBlankLine = true;
        }

        for (int i = 0, endFor = m_textListGroupCnt.Count; i < endFor; ++i)
        {
            if (m_textAllList[cnt] != "BlankLine")
            {
                if (topBlankLine)
                {
                    nameIndex.Add(cnt);
                }
                else
                {
                    nameIndex.Add(cnt + m_textListGroupCnt[i]);
                }
            }
            cnt += m_textListGroupCnt[i];
        }

        m_Cursor = m_ObjectBackLog.transform.Find("Cursor");
        m_Cursor.gameObject.SetActive(false);

        GameObject voiceObj = new GameObject("BacklogVoice");

        m_nowPlayVoice = voiceObj.AddComponent<AudioSource>();

        // Opens at the newest message and sets up the scroll bar for the first time.
        BottomMessageMove(true);
    }

    private void StopVoice()
    {
        if (m_nowPlayVoice != null)
        {
            m_nowPlayVoice.Stop();
            if (m_nowPlayVoice.clip != null)
            {
                m_nowPlayVoice.clip = null;
            }
        }
    }

    // It is called after Start
    void Update()
    {
        if(EventSystem.current == null) return;

        if (m_standby == 1 && m_Cursor.gameObject.activeInHierarchy == false)
        {
            m_Cursor.gameObject.SetActive(true);
            SetCursor(m_ListIndex);
            m_standby = 2;
        }
        // Puts the selection back on the current row whenever nothing is selected, for example
        // after a click on empty space.
        if (EventSystem.current.currentSelectedGameObject == null && 0 < m_Items.Count)
        {
            if (m_Items[0].gameObject != null)
            {
                EventSystem.current.SetSelectedGameObject(m_Items[m_ListIndex].gameObject);
            }
        }

        if (m_standby == 0)
        {
            m_standby = 1;
        }

        // The first queued clip starts at once, because voicePlayCnt is 0. Each later clip starts
        // only after the previous clip has stopped and its wait time has run out; m_timeOut counts
        // down only while nothing is playing.
        if(m_voicePlayFlag)
        {
            if(!m_nowPlayVoice.isPlaying)
            {
                if(m_nowPlayVoice.clip != null)
                {
                    StopVoice();
                }
                m_timeOut -= Time.deltaTime;
            }
            if(m_timeOut <= 0.0f || voicePlayCnt == 0)
            {
                int i = m_voiseAction[voicePlayCnt].m_voiceNum;

                if (m_nowPlayVoice.clip != null)
                {
                    StopVoice();
                }

                // Voice 7 gives the name scp_voice007, which is used both as the bundle file name
                // and as the asset name inside it.
                string name = string.Format("scp_voice{0:D3}", i);

                AssetBundle assets = AssetBundle.LoadFromFile("dlc_assets/njpw_story1/audio/" + name);
                if (assets != null)
                {
                    m_nowPlayVoice.clip = assets.LoadAsset<AudioClip>(name);
                }
                
                m_nowPlayVoice.loop = false;

                m_nowPlayVoice.volume = StoryScpWork.GetInitVolume(StoryScpWork.SND_TYPE.VOICE);

                m_nowPlayVoice.Play();

                if (assets != null)
                {
                    // Unloading with false frees the bundle but keeps the clip that was already
                    // loaded and is playing.
                    assets.Unload(false);
                }
                // Before the last action, this stores its wait and advances; on the last action it
                // resets and stops sequencing.
                if (m_voiseAction.Count - 1 != voicePlayCnt)
                {
                    m_timeOut = m_voiseAction[voicePlayCnt].m_waitTime;
                    voicePlayCnt++;
                }
                else
                {
                    voicePlayCnt = 0;
                    m_voicePlayFlag = false;
                }
            }
        }
        else
        {
            // Outside a sequence, this only releases the clip once it finishes.
            if (!m_nowPlayVoice.isPlaying)
            {
                if (m_nowPlayVoice.clip != null)
                {
                    StopVoice();
                }
            }
        }

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.LShoulder2))
        {
            TopMessageMove();
        }
        else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage) || GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.RShoulder2))
        {
            BottomMessageMove();
        }
        
    }

    /// <summary>
    /// Rebuilds the shared lists from the message log. Each message becomes its name followed by
    /// its message lines, split on newlines, and forms one group. The last group is padded with
    /// BlankLine markers up to four lines. If the whole list is still shorter than 14 lines, blank
    /// lines are put at the front until it fills the view, with a new leading group started every
    /// four blanks.
    /// </summary>
    public static void SetBackLogText(List<StoryWork.ScpMsgLog> mes)
    {
        m_textListGroupCnt.Clear();
        m_textAllList.Clear();
        m_voiceList.Clear();

        for (int i = 0, end = mes.Count; i < end; ++i)
        {
            m_textListGroupCnt.Add(0);
            m_textListGroupCnt[i] = 0;

            string str = mes[i].m_msg_name + "\n" + mes[i].m_msg;

            string[] strings = str.Split(new string[] { "\n" }, StringSplitOptions.None);
            foreach (string s in strings)
            {
                m_textAllList.Add(s);
                m_textListGroupCnt[i]++;
            }
            if (i == end-1)
            {
                int GroupLineBottomBlankLineNum = GroupButtomLineMax - strings.Length;
                if (GroupLineBottomBlankLineNum > 0)
                {
                    for (; GroupLineBottomBlankLineNum > 0; --GroupLineBottomBlankLineNum)
                    {
                        m_textAllList.Add("BlankLine");
                        m_textListGroupCnt[i]++;
                    }
                }
            }


            m_voiceList.Add(mes[i].m_voice);
        }

        // Example: 9 lines need 5 blanks. The first four go into one new group, and the fifth
        // starts another group in front of it, so the leading group counts become 1 and 4.
        int num = MaxTextBox - m_textAllList.Count;
        int cnt = 0;
        for (; num > 0; --num)
        {
            if (cnt == 0)
            {
                m_textListGroupCnt.Insert(0, 0);
            }
            m_textListGroupCnt[0]++;
            m_textAllList.Insert(0, "BlankLine");
            cnt++;
            if (cnt == GroupButtomLineMax)
            {
                cnt = 0;
            }
        }
    }
    
    /// <summary>
    /// Scrolling up reports a positive delta, which lowers the first shown line. The index is
    /// clamped so that the last view still fills all rows.
    /// </summary>
    protected void Scroll(PointerEventData eventData)
    {
        if(m_textAllList.Count < MaxTextBox)
        {
            return;
        }

        int prev = m_StartIndex;

        m_StartIndex += (int)(-eventData.scrollDelta.y);
        // With 20 lines and 14 rows, the first line stays within 0 to 6.
        m_StartIndex = Mathf.Clamp(m_StartIndex, 0, m_textAllList.Count - m_Items.Count);

        if (m_StartIndex != prev)
        {
            ConnectNavigation();
            // Setting the bar's value fires its listener, but the listener works out the same
            // first line, so it does not redraw or play the sound a second time.
            RefreshScrollBarPosition();

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        }
        SetTextUpdate();
        m_ObjectBackLog.transform.Find("Cursor").gameObject.SetActive(false);
    }

    protected void SetupScrollBar()
    {
        m_Scrollbar.value = 1.0f;
        // Thumb size is the share of lines visible, e.g. 14 / 20 = 0.7. There is one step per
        // possible first line, and the bar is hidden when everything fits.
        m_Scrollbar.size = (float)m_Items.Count / (float)m_textAllList.Count;
        m_Scrollbar.numberOfSteps = m_textAllList.Count - m_Items.Count + 1;
        m_Scrollbar.gameObject.SetActive(m_Scrollbar.numberOfSteps > 1);
    }

    protected void RefreshScrollBarPosition()
    {
        // The bar is hidden whenever all lines fit, so the division below is not reached when the
        // count equals the row count.
        if (m_Scrollbar.gameObject.activeInHierarchy)
        {
            m_Scrollbar.value = 1.0f - (float)m_StartIndex / (float)(m_textAllList.Count - m_Items.Count);
        }
    }

    /// <summary>
    /// Links each row to its neighbours for pad navigation. The top row wraps up to the bottom row
    /// only when the view is at the start, and the bottom row wraps down to the top row only when
    /// the view is at the end; otherwise these links are cleared.
    /// </summary>
    protected void ConnectNavigation()
    {
        for (int i = 0; i < MaxTextBox; ++i)
        {
            if (m_textAllList.Count <= i)
            {
                break;
            }
            if (i == 0)
            {
                if(m_StartIndex != 0)
                {
                    m_Items[0].selectOnUp = null;
                }
                else
                {
                    m_Items[0].selectOnUp = m_Items[m_Items.Count - 1].selectable;
                }
            }
            else if (i == m_Items.Count - 1)
            {
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;
                if (m_StartIndex < m_textAllList.Count - m_Items.Count)
                {
                    m_Items[i].selectOnDown = null;
                }
                else
                {
                    m_Items[i].selectOnDown = m_Items[0].selectable;
                }
            }
            else
            {
                m_Items[i].selectOnUp = m_Items[i - 1].selectable;
                m_Items[i - 1].selectOnDown = m_Items[i].selectable;
            }
        }
    }

    /// <summary>
    /// Up and down jump between name lines rather than single rows, and scroll the view when the
    /// target lies outside it.
    /// </summary>
    protected void MoveCursor(AxisEventData eventData)
    {
        m_ObjectBackLog.transform.Find("Cursor").gameObject.SetActive(true);

        int oldStartIndex = m_StartIndex;
        int oldListIndex = m_ListIndex;

        if (eventData.moveDir == MoveDirection.Up)
        {
            // Example: the view starts at 5 with row 2 selected, and the previous name is 4 lines
            // back, giving -2. The view then scrolls up to start at 3 and the selection goes to
            // row 0. If there is no earlier name the distance is 0, so nothing moves.
            int retruenNameBeforeJump = m_ListIndex - UpNextNameDistance();
            if (retruenNameBeforeJump >= 0)
            {
                // Only rows that SetTextUpdate marked as name rows accept pointer hits, so the
                // selection moves only onto such a row.
                bool IsSelectible = m_Items[retruenNameBeforeJump].transform.GetComponent<Image>().raycastTarget;
                if (IsSelectible)
                {
                    m_ListIndex = retruenNameBeforeJump;
                }
            }
            else
            {
                m_StartIndex += retruenNameBeforeJump;
                m_ListIndex = 0;
            }
        }
        else if (eventData.moveDir == MoveDirection.Down)
        {
            // The view scrolls far enough to show the whole target group. Row 10 with the next
            // name 2 lines down gives 12. A 4-line group then ends at row 15, which is 2 past row
            // 13, so the view shifts by 2 and the selection lands on row 10.
            int jump = DownNextNameDistance() + m_ListIndex;
            int jumpBeforeEndIndex = m_Items.Count - 1;

            int groupBeforeEndIndex = m_StartIndex + jump;
            int groupBeforeEndCnt = GetGroupTextCnt(groupBeforeEndIndex) - 1;
            
            m_ListIndex = jump;

            int resultIndex = m_ListIndex + groupBeforeEndCnt;

            if (resultIndex > jumpBeforeEndIndex)
            {
                int over = resultIndex - jumpBeforeEndIndex;
                m_StartIndex += over;
                m_ListIndex -= over;
            }
        }

        if (m_StartIndex != oldStartIndex || m_ListIndex != oldListIndex)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);        
        }

        // Rows are redrawn before the cursor moves, so the name flags and the row positions it
        // reads are current.
        SetTextUpdate();
        ConnectNavigation();
        RefreshScrollBarPosition();
        SetCursor(m_ListIndex);
    }

    protected void SetCursor(BaseEventData eventData)
    {
        Vector3 position = m_Cursor.position;
        position.y = eventData.selectedObject.transform.position.y;
        m_Cursor.position = position;

        m_ObjectBackLog.transform.Find("Cursor").gameObject.SetActive(true);
    }




    /// <summary>
    /// An index past the rows resolves to this component's own object, so the cursor then takes
    /// that object's height.
    /// </summary>
    public void SetCursor(int index)
    {
        GameObject obj = GetGameObject(index);
        if (obj == null)
        {
            return;
        }

        Vector3 position = m_Cursor.position;
        position.y = obj.transform.position.y;
        m_Cursor.position = position;
    }

    public override GameObject GetGameObject(int value)
    {
        Transform items = m_ObjectBackLog.transform.Find("Items/");
        if (value < items.childCount)
        {
            return items.GetChild(value).gameObject;
        }
        return this.gameObject;
    }

    /// <summary>
    /// Returns 0 both for the first child and when the child is not found.
    /// </summary>
    protected int GetChildIndex(Transform parent, Transform child)
    {
        int index = 0;
        if (!child.IsChildOf(parent))
        {
            return index;
        }
        for (int i = 0; i < parent.childCount; ++i)
        {
            if (parent.GetChild(i).Equals(child))
            {
                index = i;
                break;
            }
        }
        return index;
    }

    protected void AddEventHandler(StoryUIEventHandler handler)
    {
        handler.onScroll += this.Scroll;
        handler.onPointerClick += this.NameOnEnterPlayVoice;
        handler.onSubmit += this.NameOnEnterPlayVoice;

        // The sound and the row update happen only when the hovered row is not already selected.
        handler.onPointerEnter += eventData =>
        {
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);
                m_ListIndex = GetChildIndex(handler.transform.parent, handler.transform);
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            }
        };
        handler.onPointerEnter += this.SetCursor;

        handler.onMove += this.MoveCursor;
    }

    private void TopMessageMove()
    {
        bool isEmpty = true;
        foreach (StorySaveListItem obj in m_Items)
        {
           if (obj.transform.Find("TextMesh").GetComponent<TextMesh>().text != string.Empty)
            {
                isEmpty = false;
                break;
            }
        }

        if (isEmpty)
        {
            return;
        }

        m_StartIndex = 0;
        m_ListIndex = 0;

        if (!CheckNameIndex(0))
        {
            m_ListIndex += DownNextNameDistance();
        }

        SetTextUpdate();
        // Resets the bar to the top and rebuilds its step count.
        SetupScrollBar();
        RefreshScrollBarPosition();
        SetCursor(m_ListIndex);
    }

    /// <summary>
    /// With 20 lines the view starts at 6. The selection starts from the last row and moves up to
    /// the nearest name line above it, which is the last message's name.
    /// </summary>
    private void BottomMessageMove(bool SetupScrollBarFlag=false)
    {
        int listTop = m_textAllList.Count-1;
        if (listTop >= MaxTextBox-1)
        {
            int move = listTop - (MaxTextBox - 1);
            m_StartIndex = move;
        }
        m_ListIndex = MaxTextBox - 1;
        m_ListIndex -= UpNextNameDistance();
        
        SetTextUpdate();
        if (SetupScrollBarFlag)
        {
            SetupScrollBar();
        }
        RefreshScrollBarPosition();
        SetCursor(m_ListIndex);
    }

    /// <summary>
    /// Finds the message whose name line is at the selected absolute line and queues its clips,
    /// each with a 1 second wait. Playback is armed only when the loop reaches the list's final
    /// entry and that entry is not -1.
    /// </summary>
    protected void NameOnEnterPlayVoice(BaseEventData eventData)
    {
        int StartToButton = m_StartIndex + m_ListIndex;
        m_voiseAction.Clear();
        voicePlayCnt = 0;
        m_voicePlayFlag = false;

        for (int i = 0; i < nameIndex.Count; ++i)
        {
            if (nameIndex[i] == StartToButton)
            {
                for (int j = 0; j < m_voiceList[i].Count; ++j)
                {
                    if (m_voiceList[i][j] != -1)
                    {
                        m_voiseAction.Add(new VoiseAction(m_voiceList[i][j], 1.0f));
                        if (j == m_voiceList[i].Count - 1)
                        {
                            m_timeOut = 0.0f;
                            m_voicePlayFlag = true;
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes up to 14 lines from the first shown line. Rows past the available lines get a newline,
    /// and BlankLine markers show as empty text. Name lines hide their text and show name plates
    /// instead, plus a voice icon when the message has a clip.
    /// </summary>
    private void SetTextUpdate()
    {
        List<string> strList = new List<string>();
        for (int i = 0, end = m_textAllList.Count; i < end; ++i)
        {
            if (m_StartIndex + i > m_textAllList.Count - 1)
            {
                break;
            }   

            string str = m_textAllList[m_StartIndex + i];
            strList.Add(str);

            if(strList.Count == MaxTextBox)
            {
                break;
            }

        }

        for (int i = 0; i < MaxTextBox; ++i)
        {

            TextMesh text = m_Items[i].transform.Find("TextMesh").GetComponent<TextMesh>();
            text.gameObject.SetActive(true);

            // With no lines at all, the rows keep whatever they showed before.
            if (strList.Count <= 0)
            {
                return;
            }

            if (strList.Count - 1 < i)
            {
                text.text = "\n";
            }
            else
            {
                Transform item = m_Items[i].transform;
                GameObject voiceObject = item.Find("VoiceIcon").gameObject;
                GameObject WindowObject = item.Find("p_scp_name_window_ngui").gameObject;
                GameObject PicObject = item.Find("p_scp_name_pic_ngui").gameObject;
                GameObject Pic2Object = item.Find("p_scp_name_pic_ngui2").gameObject;
                GameObject WndMessageObject = item.Find("TextMesh2").gameObject;

                var startToButton = m_StartIndex + i;
                bool HasName = CheckNameIndex(startToButton) && strList[i] != "BlankLine";
                text.text = (strList[i] != "BlankLine") ? strList[i] : string.Empty;

                Color textColor = SetColor(255, 255, 255);

                voiceObject.SetActive(false);

                WindowObject.SetActive(false);
                PicObject.SetActive(false);
                Pic2Object.SetActive(false);
                WndMessageObject.SetActive(false);

                if (HasName)
                {
                    for(int j = 0, endM_index = nameIndex.Count; j < endM_index; ++j)
                    {
                        if(m_voiceList.Count-1 < j)
                        {
                            break;
                        }
                        if (nameIndex[j] == startToButton)
                        {
                            for (int k = 0, endVoice = m_voiceList[j].Count; k < endVoice; ++k )
                            {
                                if (m_voiceList[j][k] != -1)
                                {
                                    voiceObject.SetActive(true);
                                    break;
                                }
                            }
                        }
                    }


                    text.text = null;
                    int useNamePage = 0;
                    string namePath = null;
                    int namePage2 = 0;
                    string namePath2 = null;
                    // Page 0 shows the plate as a sprite loaded from namePath. Page 1 shows a
                    // window whose text is namePath. The second plate is shown only for page 0.
                    StoryScpWork.GetNamePlate(strList[i], ref useNamePage, ref namePath, ref namePage2, ref namePath2);

                    if (useNamePage == 0)
                    {
                        Image image = PicObject.GetComponent<Image>();
                        if (image != null)
                        {
                            Sprite sprite = Resources.Load<Sprite>(namePath);
                            image.sprite = sprite;
                        }
                        PicObject.SetActive(true);
                    }
                    else if (useNamePage == 1)
                    {
                        WindowObject.SetActive(true);
                        text.gameObject.SetActive(false);
                        WndMessageObject.SetActive(true);
                        TextMesh wndText = WndMessageObject.GetComponent<TextMesh>();
                        wndText.text = namePath;
                    }

                    if (namePage2 == 0)
                    {
                        Image image = Pic2Object.GetComponent<Image>();
                        if (image != null)
                        {
                            Sprite sprite = Resources.Load<Sprite>(namePath2);
                            image.sprite = sprite;
                        }
                        Pic2Object.SetActive(true);
                    }
                }

                text.color = textColor;

                // Makes only name rows respond to the pointer, which is also what MoveCursor
                // checks before moving up.
                m_Items[i].transform.GetComponent<Image>().raycastTarget = HasName;
            }
        }

    }

    private bool CheckNameIndex(int index)
    {
        foreach(int i in nameIndex)
        {
            if(i == index)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Line count of the group whose name line is at the given index, or 0 if the index is not a
    /// name line.
    /// </summary>
    private int GetGroupTextCnt(int index)
    {
        for (int i = 0, endFor = nameIndex.Count; i < endFor; ++i)
        {
            if (nameIndex[i] == index)
            {
                if (i > m_textListGroupCnt.Count - 1)
                {
                    return 0;
                }
                else
                {
                    return m_textListGroupCnt[i];
                }
            }
        }
        return 0;
    }

    private int UpNextNameDistance()
    {
        int cnt = 0;
        int startP = m_StartIndex + m_ListIndex;
        for (int i = startP; i >= 0; --i)
        {
            if (CheckNameIndex(i))
            {
                if (cnt > 0)
                {
                    return cnt;
                }
            }
            cnt++;
        }
        return 0;
    }

    /// <summary>
    /// Counts forward to the nearest name line strictly below, stopping before the last line, so
    /// the final recorded offset equal to the line count is never matched. It returns 0 when there
    /// is none.
    /// </summary>
    private int DownNextNameDistance()
    {
        int cnt = 0;
        int startP = m_StartIndex + m_ListIndex;
        for (int i = startP, endFor = m_textAllList.Count - 1; i < endFor; ++i)
        {
            if (CheckNameIndex(i))
            {
                if (cnt > 0)
                {
                    return cnt;
                }
            }
            cnt++;
        }
        return 0;
    }

    /// <summary>
    /// Converts 0-255 channel values to Unity's 0-1 range, e.g. 255 becomes 1.
    /// </summary>
    private Color SetColor(float r, float g, float b)
    {
        return new Color(r / 255, g / 255, b / 255);
    }
}
