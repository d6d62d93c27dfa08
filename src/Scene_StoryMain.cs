/*
 * Drives story mode by walking a per-route flowchart of commands and returning the name of the
 * next scene to load. GetNext loads the chart for the current route and calls UpdateStory
 * repeatedly. Each call first settles the result of any pending fight, then resumes at the saved
 * position m_prog and scans forward through entries in the current column until a command picks a
 * scene. Jump and branch commands set m_prog_goto and rewind the scan until the matching label is
 * found; branch targets depend on belts, league results or popularity. Position, column, pending
 * jump and fight labels all live in SaveData.story_work and its m_data, so each call continues
 * where the last one stopped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene_StoryMain
{
    /// <summary>
    /// One flowchart entry: a column number and a command string. UpdateStory runs an entry only
    /// when its column equals the current m_prog_col, and labels can switch that column.
    /// </summary>
    class FlowChartData
    {
        public byte m_col;
        public string m_cmd;

        public FlowChartData(byte col, string cmd)
        {
            m_col = col;
            m_cmd = cmd;
        }
    };

    /// <summary>
    /// Fills dst with the chart for the given route, or leaves it null when no asset exists for
    /// that route.
    /// </summary>
    static void LoadFlowChartData(ref FlowChartData[] dst, int route)
    {
        // Cleared first so a missing asset reaches the caller as null rather than as a stale
        // array.
        dst = null;
        // The route enum's integer value picks the asset, e.g. route 3 loads
        // "Interface/Story/flowchart_3".
        var original = Resources.Load<TextAsset>("Interface/Story/flowchart_" + route);
        if (original == null)
        {
            return;
        }

        var src = original.bytes;
        var n = 0;
        var p = 0;
        byte col = 0;
        // The first value read is the entry count, which sizes the array; p is shared by every
        // read, so each entry's column byte and command string are read from where the previous
        // read stopped.
        SUT.GetByteInt(src, ref p, ref n);
        dst = new FlowChartData[n];
        for (var i = 0; i < n; i++)
        {
            string cmd;
            SUT.GetByte(src, ref p, ref col);
            SUT.GetByteStr(src, ref p, out cmd);
            dst[i] = new FlowChartData(col, cmd);
        }
        // The asset is released once parsing is done; the entries hold their own column and
        // command values.
        Resources.UnloadAsset(original);
    }

    /// <summary>
    /// Picks the main background index for a script name on the current route and stores it in
    /// m_main_bg.
    /// </summary>
    static void CheckMainBg(string event_name)
    {
        byte bg = 0;

        var story_data = SaveData.story_data;
        switch (story_data.m_route)
        {
            case StoryWork.ROUTE.MAIN_FORCE:
                switch (event_name)
                {
                    case "32":
                        bg = 1;
                        break;
                    case "35a":
                        bg = 2;
                        break;
                    case "36a":
                        bg = 3;
                        break;
                    case "37a":
                        bg = 4;
                        break;
                    case "38a":
                        bg = 5;
                        break;
                    case "39a":
                        bg = 6;
                        break;
                    case "43a":
                    case "43b":
                        bg = 7;
                        break;
                    case "44a":
                        bg = 8;
                        break;
                    case "45a":
                        bg = 9;
                        break;
                    case "46a":
                    case "46b":
                    case "46c":
                        bg = 10;
                        break;
                    case "47a":
                        bg = 11;
                        break;
                    case "48a":
                    case "48b":
                        bg = 12;
                        break;
                    case "50a":
                    case "50b":
                        bg = 13;
                        break;
                    case "51a":
                    case "51b":
                    case "51c":
                        bg = 14;
                        break;
                    case "52a":
                    case "52b":
                    case "52c":
                        bg = 15;
                        break;
                    case "53":
                        bg = 16;
                        break;
                    case "54g":
                        bg = 17;
                        break;
                }
                break;
            case StoryWork.ROUTE.CHAOS:
                switch (event_name)
                {
                    case "56a":
                        bg = 1;
                        break;
                    case "57a":
                        bg = 2;
                        break;
                    case "58a":
                        bg = 3;
                        break;
                    case "59a":
                        bg = 4;
                        break;
                    case "60a":
                        bg = 5;
                        break;
                    case "70a":
                        bg = 6;
                        break;
                    case "74a":
                    case "74b":
                        bg = 7;
                        break;
                    case "75a":
                        bg = 8;
                        break;
                    case "76a":
                        bg = 9;
                        break;
                    case "77a":
                    case "77b":
                    case "77c":
                        bg = 10;
                        break;
                    case "78a":
                        bg = 11;
                        break;
                    case "79a":
                    case "79b":
                        bg = 12;
                        break;
                    case "81a":
                    case "81b":
                        bg = 13;
                        break;
                    case "82a":
                    case "82b":
                    case "82c":
                        bg = 14;
                        break;
                    case "83a":
                    case "83b":
                    case "83c":
                        bg = 15;
                        break;
                    case "84":
                        bg = 16;
                        break;
                    case "85g":
                        bg = 17;
                        break;
                }
                break;
            case StoryWork.ROUTE.LIJ:
                switch (event_name)
                {
                    case "87a":
                        bg = 1;
                        break;
                    case "88a":
                        bg = 2;
                        break;
                    case "89a":
                        bg = 3;
                        break;
                    case "90a":
                        bg = 4;
                        break;
                    case "91a":
                        bg = 5;
                        break;
                    case "91d":
                        bg = 6;
                        break;
                    case "95a":
                    case "95b":
                        bg = 7;
                        break;
                    case "96a":
                        bg = 8;
                        break;
                    case "97a":
                        bg = 9;
                        break;
                    case "98a":
                    case "98b":
                    case "98c":
                        bg = 10;
                        break;
                    case "99a":
                        bg = 11;
                        break;
                    case "100a":
                    case "100b":
                        bg = 12;
                        break;
                    case "102a":
                    case "102b":
                        bg = 13;
                        break;
                    case "103a":
                    case "103b":
                    case "103c":
                        bg = 14;
                        break;
                    case "104a":
                    case "104b":
                    case "104c":
                        bg = 15;
                        break;
                    case "105":
                        bg = 16;
                        break;
                    case "106g":
                        bg = 17;
                        break;
                }
                break;
            case StoryWork.ROUTE.SUZUKI:
                switch (event_name)
                {
                    case "109":
                        bg = 2;
                        break;
                    case "110a":
                        bg = 3;
                        break;
                    case "111a":
                        bg = 4;
                        break;
                    case "112a":
                        bg = 5;
                        break;
                    case "113a":
                        bg = 6;
                        break;
                    case "117a":
                    case "117b":
                        bg = 7;
                        break;
                    case "118a":
                        bg = 8;
                        break;
                    case "119a":
                        bg = 9;
                        break;
                    case "120b":
                    case "120c":
                        bg = 10;
                        break;
                    case "121a":
                        bg = 11;
                        break;
                    case "122a":
                    case "122b":
                        bg = 12;
                        break;
                    case "124a":
                    case "124b":
                        bg = 13;
                        break;
                    case "125a":
                    case "125b":
                    case "125c":
                        bg = 14;
                        break;
                    case "126a":
                    case "126b":
                    case "126c":
                        bg = 15;
                        break;
                    case "127":
                        bg = 16;
                        break;
                    case "128g":
                        bg = 17;
                        break;
                }
                break;
        }
        // Names with no mapping leave bg at 0, so the previously stored background stays in place
        // rather than being reset.
        if (bg != 0)
        {
            story_data.m_main_bg = bg;
        }
    }

    /// <summary>
    /// Adds this step's branch points to the four group point totals, then returns the route of the
    /// group with the most points.
    /// </summary>
    static StoryWork.ROUTE CheckGroupPoint()
    {
        var route = StoryWork.ROUTE.JOIN;
        var max = -1;

        var isRootClear = SaveData.story_work.IsScpRootClear();

        var branchPts = StoryBranchPtsDataManager.inst.GetBranchPts_Move();

        // pts is summed as an int and capped before the cast, so the stored ushort never wraps;
        // e.g. 9950 plus 100 gives 10050, which is stored as 9999.
        for(int i = 0, cnt = 4; i < cnt; i++)
        {
            var pts = SaveData.story_data.m_group_point[i] + branchPts[i];
            if(pts > 9999)
            {
                pts = 9999;
            }
            SaveData.story_data.m_group_point[i] = (ushort)pts;
        }

        var ds = SaveData.story_data.m_group_point;
        for (int i = 0, cnt = 4; i < cnt; i++)
        {
            // Until IsScpRootClear reports true, the group at index 3 is never eligible, whatever
            // its points.
            if (!isRootClear)
            {
                if (i == 3)
                {
                    continue;
                }
            }
            // The comparison is strict, so on equal points the lower index keeps the win; with
            // points {120, 300, 300, 500} and index 3 excluded, index 1 is chosen.
            if (ds[i] > max)
            {
                max = ds[i];
                switch ((StoryWork.GROUP_POINT)i)
                {
                    case StoryWork.GROUP_POINT.MAIN_FORCE:
                        route = StoryWork.ROUTE.MAIN_FORCE;
                        break;
                    case StoryWork.GROUP_POINT.CHAOS:
                        route = StoryWork.ROUTE.CHAOS;
                        break;
                    case StoryWork.GROUP_POINT.LIJ:
                        route = StoryWork.ROUTE.LIJ;
                        break;
                    case StoryWork.GROUP_POINT.SUZUKI:
                        route = StoryWork.ROUTE.SUZUKI;
                        break;
                }
            }
        }

        return route;
    }

    /// <summary>
    /// Reports whether the story player shares the top point total of their league block with
    /// another entrant. When the player is alone at the top, it also records 255 in m_leag_point.
    /// </summary>
    static bool CheckLeagueTie(int leag_id, int fight_no)
    {
        // Runs before OpenLeague_Data and the league setting are read below.
        Menu_OpenLeague_Play.SetStoryModeData(leag_id, 0);

        var setting = StoryMatchSettingManager.inst.GetStoryTournamentLeagueSetting(leag_id);
        var data = LeagueController.OpenLeague_Data;
        var n = setting.leagueEntryNumInOneBlock;
        
        var block_num = LeagueBlock.Invalid;
        var main_num = 0;
        // Finds the block and slot of the story player in entryData[0]; the inner break and the
        // outer check stop both loops at the first match.
        for (int bock = 0, block_cnt = data.Block_Num; bock < block_cnt; bock++)
        {
            for (int num = 0; num < n; num++)
            {
                if (GlobalParam.CheckStoryPlayer(data.entryData[0][bock][num]))
                {
                    block_num = (LeagueBlock)bock;
                    main_num = num;
                    break;
                }
            }
            if (block_num != LeagueBlock.Invalid)
            {
                break;
            }
        }

        // Sums every slot's total in the player's block, tracking the highest total and the
        // player's own total in one pass.
        var max_point = 0;
        var main_point = 0;
        for (int num = 0; num < n; num++)
        {
            var point = LeagueController.FigureUpTotalPoint(LeagueKind.Normal, data.pointMode, block_num, num);
            if (point > max_point)
            {
                max_point = point;
            }
            if (num == main_num)
            {
                main_point = point;
            }
        }

        // With totals {6, 8, 8, 4} and the player in slot 1, the maximum is 8 and slot 2 also has
        // 8, so a tie is reported. Because max_point starts at 0, a block where every total is 0
        // also counts as a tie.
        if(main_point == max_point)
        {
            for (int num = 0; num < n; num++)
            {
                if (num == main_num)
                {
                    continue;
                }
                if (main_point == LeagueController.FigureUpTotalPoint(LeagueKind.Normal, data.pointMode, block_num, num))
                {
                    return true;
                }
            }

            // Reached only when the player alone holds the top total. The ex branch kinds 2 and 7
            // and their groups test m_leag_point >= 255 to take their first label.
            SaveData.story_data.m_leag_point = 255;
        }
        // A player below the top total gets false and m_leag_point is left unchanged.
        return false;
    }

    /// <summary>
    /// Advances the flowchart from the saved position and returns the next scene name, or null when
    /// a step finished without choosing a scene.
    /// </summary>
    static string UpdateStory(FlowChartData[] fdata, int fcnt)
    {
        string next = null;
        var loop = false;
        var story_work = SaveData.story_work;
        var story_data = story_work.m_data;
        // A nonzero first fight label means an f command sent the player to a fight, and its
        // result is handled here before the scan resumes.
        if (story_work.m_prog_fight[0] != 0)
        {
            var fight_result = story_work.m_fight_result;
            switch (fight_result)
            {
                case StoryWork.FIGHT_RESULT.WIN:
                    // A win jumps to the first label from the f command; m_prog is rewound so the
                    // scan searches the whole chart for it.
                    story_work.m_prog_goto = story_work.m_prog_fight[0];
                    story_data.m_prog = 0;
                    break;
                case StoryWork.FIGHT_RESULT.LOSE_NG:
                case StoryWork.FIGHT_RESULT.DRAW_NG:
                    var setting = StoryMatchSettingManager.inst.GetStoryMatchSetting(story_work.m_fight_no);
                    switch(setting.rematchSequence)
                    {
                        case StoryMatchSetting.RematchSequence.ReturnToMenu:
                            // m_prog already points one past the f command, so stepping back one
                            // makes the scan run the same fight again.
                            story_data.m_prog--;

                            break;
                        case StoryMatchSetting.RematchSequence.ReturnToEx:
                            // With ReturnToEx, a draw reruns the fight and a loss jumps to the
                            // second label.
                            if (fight_result == StoryWork.FIGHT_RESULT.DRAW_NG)
                            {
                                story_data.m_prog--;
                            }
                            else
                            {
                                story_work.m_prog_goto = story_work.m_prog_fight[1];
                                story_data.m_prog = 0;
                            }
                            break;
                        default:
                            story_work.m_prog_goto = story_work.m_prog_fight[1];
                            story_data.m_prog = 0;
                            break;
                    }
                    break;
                default:
                    // Any other result, such as a result that is not a loss or draw marked NG,
                    // jumps to the second label from the f command.
                    story_work.m_prog_goto = story_work.m_prog_fight[1];
                    story_data.m_prog = 0;
                    break;
            }
            // The fight labels and number are cleared so the same result is handled only once.
            story_work.m_prog_fight = new ushort[2];
            story_work.m_fight_no = 0;
        }
        // The loop also stops when a command sets loop. The increment still runs in that case, so
        // m_prog is left one past the command and the next call resumes after it.
        for (; story_data.m_prog < fcnt && !loop; story_data.m_prog++)
        {
            var fdata_cur = fdata[story_data.m_prog];
            var cmd = fdata_cur.m_cmd;
            // While a jump is pending, entries are only checked for the matching label and nothing
            // else runs.
            if (story_work.m_prog_goto != 0)
            {
                if (cmd.StartsWith("to"))
                {
                    // A label "to7" matches a jump to 7. Matching also moves the current column to
                    // the label's column, so the commands that follow in that column run.
                    if (story_work.m_prog_goto == int.Parse(cmd.Substring(2)))
                    {
                        story_data.m_prog_col = fdata_cur.m_col;
                        story_work.m_prog_goto = 0;
                    }
                }
            }
            else
            {
                // Entries in other columns are skipped, which lets one chart hold several parallel
                // branches.
                if (story_data.m_prog_col == fdata_cur.m_col)
                {
                    // Labels are only jump targets, so they are passed over during normal running.
                    if (cmd.StartsWith("to"))
                    {
                        continue;
                    }
                    // "go" sets an unconditional jump, e.g. "go12" searches the chart for "to12".
                    if (cmd.StartsWith("go"))
                    {
                        story_work.m_prog_goto = ushort.Parse(cmd.Substring(2));
                        story_data.m_prog = 0;
                    }
                    else if (cmd.StartsWith("ex"))
                    {
                        // Branch commands have the form "ex" plus a kind and a list of labels. The
                        // kinds come in groups that share a ones digit and are handled alike; kind
                        // 31 is handled apart from 1, 11 and 21.
                        var post = cmd.Substring(2).Split(',');
                        switch (int.Parse(post[0]))
                        {
                            case 1:
                            case 11:
                            case 21:
                                // The first held belt in the checked order picks the label:
                                // post[1], then post[2], with post[3] when neither is held.
                                if (SaveData.story_data.IsBelt(PresetBeltID.NEVER_OpenWeight))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else if (SaveData.story_data.IsBelt(PresetBeltID.NEVER_OpenWetght_6ManTag))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[3]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 31:
                                if (SaveData.story_data.IsBelt(PresetBeltID.NEVER_OpenWetght_6ManTag))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 2:
                            case 12:
                            case 22:
                            case 32:
                                // post[1] is chosen when CheckLeagueTie has recorded the story
                                // player as the sole top scorer, and post[2] otherwise.
                                if (story_data.m_leag_point >= 255)
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 4:
                            case 14:
                            case 24:
                            case 34:
                                if (SaveData.story_data.IsBelt(PresetBeltID.IWGP_Tag))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 5:
                            case 15:
                            case 25:
                            case 35:
                                if (SaveData.story_data.IsBelt(PresetBeltID.IWGP_Tag))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 6:
                            case 16:
                            case 26:
                            case 36:
                                if(SaveData.story_data.IsBelt(PresetBeltID.IWGP_Intercontinental))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else if(SaveData.story_data.IsBelt(PresetBeltID.NEVER_OpenWeight))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[3]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 7:
                            case 17:
                            case 27:
                            case 37:
                                if (story_data.m_leag_point >= 255)
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 8:
                            case 18:
                            case 28:
                            case 38:
                                // post[1] and post[2] are thresholds checked from the first, and
                                // post[3] to post[5] are the matching labels. For example,
                                // "ex8,50,20,1,2,3" with m_pop_point 30 fails 50, passes 20 and
                                // jumps to label 2.
                                var pop_point = story_data.m_pop_point;
                                if (pop_point >= int.Parse(post[1]))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[3]);
                                }
                                else if (pop_point >= int.Parse(post[2]))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[4]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[5]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 9:
                            case 19:
                            case 29:
                            case 39:
                                if (SaveData.story_data.IsBelt(PresetBeltID.IWGP_Intercontinental))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                            case 10:
                            case 20:
                            case 30:
                            case 40:
                                if (SaveData.story_data.IsBelt(PresetBeltID.NEVER_OpenWeight))
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[1]);
                                }
                                else
                                {
                                    story_work.m_prog_goto = ushort.Parse(post[2]);
                                }
                                story_data.m_prog = 0;
                                break;
                        }
                    }
                    else
                    {
                        // Every other command is dispatched on its first letter, and each of them
                        // ends this scan, see loop below.
                        switch (cmd[0])
                        {
                            case 't':
                                next = "Scene_StoryTraining";
                                break;
                            case 'e':
                                next = "Scene_WrestlerEditMenu";
                                break;
                            case 's':
                                next = "Scene_StorySave";
                                break;
                            case 'f':
                                // For example "f12,3,4" sets fight number 12, win label 3 and loss
                                // label 4; the labels are used by the result handling at the top
                                // of this method on the next call.
                                var post = cmd.Substring(1).Split(',');
                                story_work.m_fight_no = short.Parse(post[0]);
                                story_work.m_prog_fight[0] = ushort.Parse(post[1]);
                                story_work.m_prog_fight[1] = ushort.Parse(post[2]);
                                StoryMatchSettingManager.inst.ApplyStoryMatchSetting(story_work.m_fight_no);
                                next = "Scene_BattleSetting";
                                break;
                            case 'z':
                                // z ends the current route. Training moves on to the route of the
                                // strongest group, the four group routes mark the root clear, save
                                // and return to the story menu, and any other route advances to
                                // the next enum value.
                                switch(story_data.m_route)
                                {
                                    case StoryWork.ROUTE.TRAINING:
                                        // No scene is set here; the route change makes GetNext
                                        // reload the chart for the new route and call this method
                                        // again.
                                        story_data.m_route = CheckGroupPoint();
                                        break;
                                    case StoryWork.ROUTE.MAIN_FORCE:
                                    case StoryWork.ROUTE.CHAOS:
                                    case StoryWork.ROUTE.LIJ:
                                    case StoryWork.ROUTE.SUZUKI:
                                        story_work.ScpRootClear();
                                        SaveData.GetInst().Save();
                                        next = "Scene_StoryMainMenu";
                                        break;
                                    default:
                                        story_data.m_route = (StoryWork.ROUTE)((int)story_data.m_route + 1);
                                        break;
                                }
                                break;
                            case 'm':
                                // "m" plus a tournament id and a fight number; a fight number of 0
                                // starts the tournament route over through InitTmentRoute.
                                var tment = cmd.Substring(1).Split(',');
                                story_work.m_tment_id = byte.Parse(tment[0]);
                                story_work.m_tment_fight_no = short.Parse(tment[1]);
                                if(story_work.m_tment_fight_no == 0)
                                {
                                    story_data.InitTmentRoute();
                                }
                                next = "Scene_TournamentEntry";
                                break;
                            case 'l':
                                {
                                    // "l" plus a league id, the previous fight number and the next
                                    // fight number; a previous number of 0 starts the league route
                                    // over through InitLeagRoute.
                                    var leag = cmd.Substring(1).Split(',');
                                    story_work.m_leag_id = byte.Parse(leag[0]);
                                    story_work.m_leag_prev_fight_no = short.Parse(leag[1]);
                                    story_work.m_leag_next_fight_no = short.Parse(leag[2]);
                                    story_work.m_leag_tie = false;
                                    if (story_work.m_leag_prev_fight_no == 0)
                                    {
                                        story_data.InitLeagRoute();
                                    }
                                    next = "Scene_OpenLeaguePlay";
                                }
                                break;
                            case 'g':
                                {
                                    // "g" plus a league id and fight number checks the league
                                    // result. Only a tie sends the player back to the league
                                    // scene. Otherwise next stays null and this scan still ends,
                                    // so GetNext calls again and the chart continues with the
                                    // entry after this one.
                                    var leag = cmd.Substring(1).Split(',');
                                    story_work.m_leag_id = byte.Parse(leag[0]);
                                    story_work.m_leag_prev_fight_no = short.Parse(leag[1]);
                                    story_work.m_leag_tie = CheckLeagueTie(story_work.m_leag_id, story_work.m_leag_prev_fight_no);
                                    story_work.m_leag_prev_fight_no = 0;
                                    if (story_work.m_leag_tie)
                                    {
                                        next = "Scene_OpenLeaguePlay";
                                    }
                                }
                                break;
                            default:
                                // Any other command is a script name. It is marked clear, may
                                // change the main background, and becomes the script that the
                                // script scene plays.
                                story_work.SetScpClear(cmd);
                                CheckMainBg(cmd);
                                StoryScpWork.m_scp_name = cmd;
                                byte num;
                                // Names that are a bare number use it directly. Otherwise the last
                                // character is dropped, so "35a" yields 35 and "128g" yields 128;
                                // a name that still fails to parse leaves m_scp_num unchanged.
                                if (byte.TryParse(cmd, out num))
                                {
                                    story_data.m_scp_num = num;
                                }
                                else
                                {
                                    var s_num = cmd.Substring(0, cmd.Length - 1);
                                    if (byte.TryParse(s_num, out num))
                                    {
                                        story_data.m_scp_num = num;
                                    }
                                }
                                next = "Scene_StoryScp";
                                Menu_SoundManager.StopBGM();
                                break;
                        }
                        // Set for every command in this branch, including those that leave next
                        // null, so the scan returns after one command.
                        loop = true;
                    }
                }
            }
        }
        // Training marks m_is_training_before, the edit and save scenes leave the flag as it was,
        // and any other scene clears it. The scene being left is recorded in m_scene_before.
        if (next != null)
        {
            switch (next)
            {
                case "Scene_StoryTraining":
                    story_work.m_is_training_before = true;
                    break;
                case "Scene_WrestlerEditMenu":
                case "Scene_StorySave":
                    break;
                default:
                    story_work.m_is_training_before = false;
                    break;
            }
            story_work.m_scene_before = SceneManager.GetActiveScene().name;
        }

        return next;
    }

    /// <summary>
    /// Returns the next scene to load, calling UpdateStory until it yields a scene name. The chart
    /// is reloaded whenever a step changes the route.
    /// </summary>
    public static string GetNext()
    {
        string next = null;
        FlowChartData[] fdata = null;
        // The route is read from SaveData.story_data; org_route keeps the value from before each
        // step so a change can be detected.
        LoadFlowChartData(ref fdata, (int)SaveData.story_data.m_route);
        var fcnt = fdata.Length;

        var story_data = SaveData.story_work.m_data;
        var org_route = story_data.m_route;
        for (; ; )
        {
            next = UpdateStory(fdata, fcnt);
            // A route change is checked before next, so the new route's chart is loaded through
            // ChangeRoute and the loop carries on with it.
            if (org_route != story_data.m_route)
            {
                org_route = story_data.m_route;
                SaveData.story_work.ChangeRoute(org_route);
                LoadFlowChartData(ref fdata, (int)org_route);
                fcnt = fdata.Length;
                continue;
            }
            else if (next != null)
            {
                break;
            }
        }
        return next;
    }
}
