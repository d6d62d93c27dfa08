/*
 * Shows a scrollable ranking table for one league block and lets the player switch blocks and
 * scroll it. Awake finds the UI parts, takes the starting block from the scene's entry-list
 * component and builds ranking_list through SetSort. Start loads the plate prefab asynchronously,
 * creates one row object per entry through SetRanking, and only then shows the dialog and enables
 * Update. Each frame, Update_Input handles mouse and pad input. Switching blocks always runs
 * SetSort, DeletRanking and SetRanking in that order, so the list, the row objects and the scroll
 * range are rebuilt together. A cancel or right-click clears flg_Active for the owner to read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using static GlobalParam;

public class Dialog_Ranking : MonoBehaviour
{
    /// <summary>
    /// Set true in Awake and cleared on cancel or right-click; this dialog never closes itself, so
    /// the caller polls this flag.
    /// </summary>
    public bool flg_Active;

    /// <summary>
    /// Number of rows visible at once; rows beyond it are created but kept inactive until scrolled
    /// into view.
    /// </summary>
    const int VISIBLE_MAX = 13;

    private GameObject prefab_Rank_List;

    private GameObject Obj_Scroll;
    private GameObject Obj_L_Button, Obj_R_Button;
    private GameObject Obj_BlockName;

    private GameObject[] Obj_List;
    private LeagueBlock block_no;
    /// <summary>
    /// scroll_num is the index of the top visible row; scroll_limit is the largest valid top index,
    /// so it is zero when every row fits.
    /// </summary>
    private int scroll_num, scroll_limit;
    private int Contents_Max;

    private List<RankingData> ranking_list;

    private Ngui_Lib ngui;
    private GameObject Obj_Hit;
    private Dialog_OpenLeague_EntryList script_Dialog_OpenLeague_EntryList;
    private GameObject Obj_Base;
    /// <summary>
    /// Seconds left before both arrow buttons return to their "on" textures; RestoreButton counts
    /// it down.
    /// </summary>
    private float delay;
    /// <summary>
    /// Defaults to Any so any pad drives the dialog until SetPadPort narrows it.
    /// </summary>
    private PadPort padPort = PadPort.Any;

    public void SetPadPort(PadPort pad)
    {
        padPort = pad;
    }

    /// <summary>
    /// One table row: the entry index inside the block, its shared rank and its total points.
    /// </summary>
    public class RankingData
    {
        public int entry;
        public int rank;
        public int point;
        public RankingData(int ent,int rnk,int pts)
        {
            this.entry = ent;
            this.rank = rnk;
            this.point = pts;
        }
    }

    void Awake()
    {

        this.ngui = Menu_ResourceManager.Get_Ngui();
        this.Obj_Base = this.transform.Find("BasePlane").gameObject;
        // The base stays hidden until Start has finished creating the rows, so the player never
        // sees an empty table.
        this.Obj_Base.SetActive(false);

        script_Dialog_OpenLeague_EntryList = GameObject.Find("Scene_Manager").GetComponent<Dialog_OpenLeague_EntryList>();
        // The first block shown is whichever page the entry-list dialog was on.
        this.block_no = this.script_Dialog_OpenLeague_EntryList.League_PageNo;

        this.Obj_Scroll = this.transform.Find("BasePlane/scroll_list").gameObject;
        this.Obj_L_Button = this.transform.Find("BasePlane/Obj_BlockButtonLeft").gameObject;
        Ngui_Lib.AddBoxCollider(this.Obj_L_Button);
        this.Obj_R_Button = this.transform.Find("BasePlane/Obj_BlockButtonRight").gameObject;
        Ngui_Lib.AddBoxCollider(this.Obj_R_Button);
        this.Obj_BlockName = this.transform.Find("BasePlane/Block_Name").gameObject;
        
        // With a single block there is nothing to switch to, so the arrows and block name are
        // hidden; the pad handlers also return early in this case.
        if(LeagueController.OpenLeague_Data.Block_Num == 1)
        {
            this.Obj_L_Button.SetActive(false);
            this.Obj_R_Button.SetActive(false);
            this.Obj_BlockName.SetActive(false);
        }

        this.flg_Active = true;

        SetSort();

    }

    /// <summary>
    /// Rebuilds ranking_list for block_no and resets scrolling to the top. Each inner list of
    /// rankingGroup holds entries tied on one rank, and the rank then jumps by the group's size.
    /// For example, groups [[3],[1,5],[0]] give entry 3 rank 1, entries 1 and 5 rank 2, and entry 0
    /// rank 4.
    /// </summary>
    void SetSort()
    {
        this.scroll_num = 0;
        this.ranking_list = new List<RankingData>();

        string[] blockname = { "A ", "B ", "C ", "D " };
        string[] blocklabel = { "ブロック", "Bracket" };

        // The block letter is picked by block_no and the suffix by the language setting, so both
        // enum values must stay within these two arrays.
        Ngui_Lib.setText(this.Obj_BlockName, blockname[ (int)this.block_no ] + blocklabel[ (int)SaveData.inst.optionSettings.language ]);

        List<List<int>> slist;
        slist = LeagueController.OpenLeague_Data.rankingGroup[(int)this.block_no];
        int rank = 1;
        for (int i = 0; i < slist.Count; i++)
        {
            foreach (int index in slist[i])
            {
                int point = LeagueController.FigureUpTotalPoint(LeagueKind.Normal, LeagueController.OpenLeague_Data.pointMode, this.block_no, index);
                this.ranking_list.Add(new RankingData(index, rank, point));
            }
            rank += slist[i].Count;
        }

        // The scroll limit is the row count minus the visible count, floored at zero. For example,
        // 20 entries give a limit of 7, so the top row can range from 0 to 7.
        this.Contents_Max = this.ranking_list.Count;
        this.scroll_limit = this.Contents_Max;
        this.scroll_limit -= VISIBLE_MAX;
        if (this.scroll_limit < 0) { this.scroll_limit = 0; }
    }
    
    /// <summary>
    /// Creates one plate per ranking_list entry under the scroll list, stacked downward from y = 80
    /// in steps of 40. Only the first VISIBLE_MAX plates stay active, which matches scroll_num
    /// being reset to 0 by SetSort.
    /// </summary>
    void SetRanking()
    {
        GameObject obj, obj_rank, obj_point, obj_name;
        Vector3 ofset = new Vector3(0, 80, 0);

        // Start normally supplies the prefab asynchronously; this synchronous load covers the case
        // where it is still missing.
        if (this.prefab_Rank_List == null)
        {
            this.prefab_Rank_List = (GameObject)Resources.Load("Interface/Prefab/prefab_OpenLeague_RankPlate", typeof(GameObject));
        }

        this.Obj_List = new GameObject[this.ranking_list.Count];
        
        for (int i = 0; i < this.Obj_List.Length; ++i) 
        {
            RankingData data = this.ranking_list[i];

            this.Obj_List[i] = (GameObject)GameObject.Instantiate(this.prefab_Rank_List);
            // Local position and scale are set after parenting so that they are measured in the
            // scroll list's space.
            this.Obj_List[i].transform.parent = this.Obj_Scroll.transform;
            this.Obj_List[i].transform.localPosition = ofset;
            this.Obj_List[i].transform.localScale = Vector3.one;

            obj = this.Obj_List[i].transform.Find("No/Label").gameObject;
            // Entry indices are zero-based, so the number shown is one higher.
            Ngui_Lib.setText(obj, ""+(data.entry+1) );

            obj_point = this.Obj_List[i].transform.Find("Point/Label").gameObject;
            Ngui_Lib.setText(obj_point, data.point.ToString());

            obj_rank = this.Obj_List[i].transform.Find("Rank/Label").gameObject;
            Ngui_Lib.setText(obj_rank, data.rank.ToString());

            obj_name = this.Obj_List[i].transform.Find("Name/Label").gameObject;
            string name = this.script_Dialog_OpenLeague_EntryList.SetRegisterWrestlerName(block_no, data.entry, true);
            Ngui_Lib.setText(obj_name, name);

            this.Create_PlayerControl_Icon(this.Obj_List[i], data.entry);

            ofset.y -= 40f;

            if(i >= VISIBLE_MAX)
            {
                this.Obj_List[i].SetActive(false);
            }
            
        }
    }
    /// <summary>
    /// Destroy takes effect only at the end of the frame, so the old plates briefly coexist with
    /// the new ones that SetRanking creates in the same frame; Obj_List is then replaced by
    /// SetRanking.
    /// </summary>
    void DeletRanking()
    {
        for (int i = 0; i < this.Obj_List.Length; i++)
        {
            UnityEngine.Object.Destroy(this.Obj_List[i]);
        }
    }

    /// <summary>
    /// Shrinks a short-form icon to 56 by 20, which matches the 56-unit horizontal step used when
    /// laying out the icons in a grid.
    /// </summary>
    void ChangeSpriteSize( GameObject obj )
    {
        UISprite sprite = obj.GetComponent<UISprite >();
        UIWidget widget = sprite.GetComponent<UIWidget>();

        widget.width = 56;
        widget.height = 20;

    }

    /// <summary>
    /// Draws controller icons on a plate for one entry. It first removes any old icons tagged
    /// "Icon", then counts the four control slots that are not Invalid and draws that many icons,
    /// taking them from the first slots in order. Each icon's sprite name is chosen by the
    /// MenuPadKind value used as an array index.
    /// </summary>
    void Create_PlayerControl_Icon(GameObject obj_parent, int index)
    {
        // 同じタグをつけているオブジェクトを削除
        foreach (Transform child in obj_parent.transform)
        {
            if (child.tag == "Icon")
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }


        Ngui_Lib.POS obj_pos = Ngui_Lib.POS.CC;
        MenuPadKind[] ctrl_idx = new MenuPadKind[4];
        int plyNum = 0;
        MenuPadKind MenuPad = MenuPadKind.COM;
        // 対戦人数分表示する。
        GlobalParam.TOURNAMENT_REGIST_DATA[] entry = LeagueController.OpenLeague_Data.entryData[0][(int)block_no];

        ctrl_idx[0] = entry[index].ctrl_idx0;
        ctrl_idx[1] = entry[index].ctrl_idx1;
        ctrl_idx[2] = entry[index].ctrl_idx2;
        ctrl_idx[3] =entry[index].ctrl_idx3;

        for (int i = 0; i < 4; ++i)
        {
            if (ctrl_idx[i] == MenuPadKind.Invalid)
            {
                continue;
            }
            plyNum++;
        }

        string[] plyIconSimple = { "Player00s","Player01s", "Player02s", "Player03s", "Player04s", "Player05s", "Player06s", "Player0s", "Player08s"};
        string[] plyIconLong = {"Player00l", "Player01l", "Player02l", "Player03l", "Player04l", "Player05l", "Player06l", "Player07l", "Player08l" };
        Vector3 pos = Vector3.zero;
        GameObject obj;
        // One or two controllers use the long icons in a single row, starting at x = 275 and
        // stepping 56 to the right.
        if (plyNum < 3)
        {
            pos.x = 275;
            pos.y = 0;
            for (int i = 0; i < plyNum; i++)
            {
               MenuPad = ctrl_idx[i];


                 
               obj= new GameObject();
               this.ngui.create_sprite(obj, "ctrl_" + i, plyIconLong[(int)MenuPad], pos, 10, obj_pos);
               obj.transform.parent = obj_parent.transform;
               obj.transform.localPosition = pos;
               obj.transform.localScale = Vector3.one;

               obj.transform.tag = "Icon";

               pos.x += 56;

            }
        }
        else
        {
            // Three or four controllers use short icons in a two-by-two grid. With four, they land
            // at (275, 9.7), (331, 9.7), (275, -9.7) and (331, -9.7).
            pos.x = 275;
            pos.y = 9.7f;
            for (int i = 0; i < plyNum; i++)
            {
                MenuPad = ctrl_idx[i];
                
                obj = new GameObject();
                this.ngui.create_sprite(obj, "ctrl_" + i, plyIconSimple[(int)MenuPad], pos, 10, obj_pos);
                this.ChangeSpriteSize(obj);
                obj.transform.parent = obj_parent.transform;
                obj.transform.localPosition = pos;
                obj.transform.localScale = Vector3.one;

                obj.transform.tag = "Icon";

                // After the second icon, the layout wraps back to the left edge of the lower row.
                if(i==1)
                {
                    pos.x = 275;
                    pos.y = -9.7f;
                }
                else
                {
                    pos.x += 56;
                }
               

            }
        }

    }
    /// <summary>
    /// Runs as a coroutine; the rows are built in the load callback before the base is shown.
    /// </summary>
    IEnumerator Start ()
    {

            // Keeps Update from running, which also blocks block switching and scrolling before
            // Obj_List exists.
            enabled = false; // 読み込みが終わるまではUpdate等を処理しない様にする

                // プレハブ１
            yield return StartCoroutine(LoadAsyncAsset("Interface/Prefab/prefab_OpenLeague_RankPlate", asset =>
                { 
                    this.prefab_Rank_List = asset as GameObject;
                    this.SetRanking();
                    return;
                }));
            this.Obj_Base.SetActive(true);
            enabled = true;

    }

    /// <summary>
    /// Polls the asynchronous load once per frame, then hands the asset to the callback. Resources
    /// returns a null asset if nothing is found at the path, in which case SetRanking falls back to
    /// its own synchronous load.
    /// </summary>
    IEnumerator LoadAsyncAsset(string path, System.Action<object> callback)
    {
        ResourceRequest resReq = Resources.LoadAsync(path);
        while (!resReq.isDone) { yield return 0; }
        if (callback != null) { callback(resReq.asset); }
    }


    /// <summary>
    /// Counts delay down by frame time and restores both arrow textures once it goes below zero.
    /// Mouse hover keeps resetting delay, so a hovered arrow stays dark until the pointer leaves.
    /// </summary>
    void RestoreButton()
    {
        if (this.delay > 0)
        {
            this.delay -= Time.deltaTime;
            if(this.delay < 0)
            {
               
                this.delay = 0;
                this.ngui.changeTexture(this.Obj_L_Button, "button_Left_on");
                this.ngui.changeTexture(this.Obj_R_Button, "button_Right_on");
            }
        }
    }

    /// <summary>
    /// Darkens the arrow that was used and starts a 0.15-second timer: true means the left arrow,
    /// false the right.
    /// </summary>
    void ChangeState( bool flg = false )
    {
        this.delay = 0.15f;
        if(flg)
        {
            this.ngui.changeTexture(this.Obj_L_Button, "button_Left_off");

            return;
        }
        this.ngui.changeTexture(this.Obj_R_Button, "button_Right_off");
    }


/// <summary>
/// Repositions every row so that row scroll_num lands at y = 80, then activates only the
/// VISIBLE_MAX rows from that index. For example, with scroll_num 2, row 0 sits at 160, row 2 at 80
/// and row 14 at -400, and rows 2 through 14 are shown.
/// </summary>
void Ranking_Scroll()
    {
        Vector3 pos = new Vector3(0,80,0);
        pos.y = pos.y + (40*this.scroll_num);

        for (int i = 0; i < this.Obj_List.Length; ++i)
        {
            this.Obj_List[i].transform.localPosition = pos;
             pos.y -= 40;
            this.Obj_List[i].SetActive(false);
        }
        for( int i =this.scroll_num; i < this.scroll_num + VISIBLE_MAX; ++i)
        {
            if( i < this.Obj_List.Length) {this.Obj_List[i].SetActive(true);}
            
        }
 
    }
   
    /// <summary>
    /// Mouse input is handled first, and its early returns do not stop the pad checks below, so
    /// both can act in the same frame.
    /// </summary>
    void Update_Input()
    {
        RestoreButton();
        Mouse_Input();

        // Cancel uses the repeating check, so holding the button also closes the dialog.
        if( GamePadMan.GetButtonRepeating( this.padPort ,ButtonAct.Cancel) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            this.flg_Active = false;
            return;
        }


        if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.PrevPage) || GamePadMan.GetButtonDown(this.padPort, ButtonAct.CursorLeft))
        {
            if (LeagueController.OpenLeague_Data.Block_Num == 1)
            {            
                
                return;
            }

            this.block_no = block_no - 1;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            // Stepping left past block A wraps to the last block. For example, with 3 blocks, A
            // goes to C.
            if ((int)this.block_no < 0)
            {
                this.block_no = (LeagueBlock)(LeagueController.OpenLeague_Data.Block_Num - 1);
            }

            this.SetSort();

            this.DeletRanking();
            this.SetRanking();
            this.ChangeState(true);

            
            return;
        }
        if (GamePadMan.GetButtonDown(this.padPort, ButtonAct.NextPage) || GamePadMan.GetButtonDown(this.padPort, ButtonAct.CursorRight))
        {
            if (LeagueController.OpenLeague_Data.Block_Num == 1)
            {
                return;
            }

            this.block_no = block_no + 1;
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
            // Stepping right past the last block wraps to A.
            if ((int)this.block_no == LeagueController.OpenLeague_Data.Block_Num)
            {
                this.block_no = LeagueBlock.A;
            }

            this.SetSort();

            this.DeletRanking();
            this.SetRanking();
            this.ChangeState();
            return;
        }
                
        if ( GamePadMan.GetButtonRepeating(this.padPort ,ButtonAct.CursorUp) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            // Scrolling up from the top wraps to the last scroll position. When everything fits,
            // scroll_limit is 0 and the view stays put.
            this.scroll_num--;
            if(this.scroll_num < 0)
            {
                this.scroll_num = this.scroll_limit;
            }
            Ranking_Scroll();
            return;
        }
        if (GamePadMan.GetButtonRepeating(this.padPort, ButtonAct.CursorDown) )
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

            this.scroll_num++;
            if (this.scroll_num > this.scroll_limit)
            {
                this.scroll_num = 0;
            }
            Ranking_Scroll();       
            return;
        }
    }


    /// <summary>
    /// Wheel scrolling is ignored when the list is shorter than the visible count; otherwise the
    /// returned index wraps at both ends like the pad scrolling.
    /// </summary>
    void ScrollWheel()
    {
        if( this.ranking_list.Count < VISIBLE_MAX)
        {
            return;
        }
        
        
        
        this.scroll_num = Menu_MouseInput.Input_ScrollWheel(this.scroll_num);
        {
            if (this.scroll_num < 0)
            {
                this.scroll_num = this.scroll_limit;
            }
            if( this.scroll_num > this.scroll_limit )
            {
                this.scroll_num = 0;
            }
        }
        Ranking_Scroll();
    }
       
    void Mouse_Input()
    {
      
        
        // A right-click anywhere closes the dialog, whatever is under the pointer.
        if (Input.GetMouseButtonDown(1))
        {
            this.flg_Active = false;
            return;
        }


        this.ScrollWheel();

        if( !Menu_MouseInput.Check_HitObject())
        {
            return;
        }

        // A click on the right arrow moves to the next block with the same wrap as the pad.
        // Hovering only darkens the arrow and plays the cursor sound the first time the hovered
        // object changes, which Obj_Hit tracks.
        if (this.Obj_R_Button == Menu_MouseInput.GetHiTObject())
        {
            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

                this.block_no = block_no + 1;
                if ((int)this.block_no == LeagueController.OpenLeague_Data.Block_Num)
                {
                    this.block_no = LeagueBlock.A;
                }

                this.SetSort();

                this.DeletRanking();
                this.SetRanking();
                this.ChangeState(false);
                return;
            }
            else
            {
                this.ngui.changeTexture(this.Obj_R_Button, "button_Right_off");
                this.delay = 0.1f;
                if (this.Obj_Hit != Menu_MouseInput.GetHiTObject())
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    this.Obj_Hit = Menu_MouseInput.GetHiTObject();
                }
                
            }
        }
        // The left arrow mirrors the right one, wrapping from block A to the last block.
        if (this.Obj_L_Button == Menu_MouseInput.GetHiTObject())
        {
            if (Input.GetMouseButtonDown(0))
            {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1);

                this.block_no = block_no - 1;
                if ((int)this.block_no < 0)
                {
                    this.block_no = (LeagueBlock)(LeagueController.OpenLeague_Data.Block_Num - 1);
                }

                this.SetSort();

                this.DeletRanking();
                this.SetRanking();
                this.ChangeState(true);
                return;
            }
            else
            {
                this.ngui.changeTexture(this.Obj_L_Button, "button_Left_off");
                this.delay = 0.1f;
                if (this.Obj_Hit != Menu_MouseInput.GetHiTObject())
                {
                    Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1);
                    this.Obj_Hit = Menu_MouseInput.GetHiTObject();
                }
                
            }
        }
    }

    void Update()
    {
        Update_Input();
    }
}
