/*
 * Maps the online room's rule settings to display text and back, and decides which choices each
 * setting offers under a given match rule. Each private nested table class rebuilds an array of
 * strings from Menu_OnlineRoom_TextResources.Get on every access. An entry's position in that
 * array is the integer value of the matching Menu_OnlineRoom_Rule enum member, so ToName indexes
 * by (int)value and ToEnum recovers that integer by counting the names before the first match. The
 * List overloads send a setting kind to a per-setting helper that returns the allowed names for
 * either a MatchType or a GlobalParam.BattleRule_BR, and a few helpers also read other settings'
 * current values. DefaultValue returns per-rule starting integers from inline tables, and no state
 * is kept between calls.
 */
using System.Linq;

/// <summary>
/// Holds only extension methods and private table classes and has no fields, so every result is
/// rebuilt from the text tables on each call. The nested classes share their names with the
/// Menu_OnlineRoom_Rule enums. That is why every enum reference below is fully qualified: an
/// unqualified SettingType or EndCondition inside this class resolves to the private table, not to
/// the enum.
/// </summary>
internal static class Menu_OnlineRoom_RuleEnumExtension
{
    /// <summary>
    /// Display names for the setting kinds themselves, with EndCondition at position 0 through
    /// CriticalRate at position 20. The MatchType List overload reads setting[0], setting[3],
    /// setting[15], setting[16] and state[16] as EndCondition, NumRound, Lumberjack and
    /// TornadeBattle, which are exactly those kinds' positions here. Inserting or reordering an
    /// entry therefore shifts those hard-coded indices as well as the lookup done by
    /// ToName(SettingType).
    /// </summary>
    private static class SettingType
    {
        public static string[] Names
        {
            // Each read builds a new array and calls Get once per entry, so one access costs 21
            // lookups. The result is whatever Get returns at that moment. A string obtained
            // earlier only matches through ToEnum if Get still returns the same text for that
            // entry.
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OverTheTopRope),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumMatch),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CornerOption),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComSkip),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RopeCheck),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Elimination),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Lumberjack),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TornadeBattle),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CutPlay),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.FoulCount),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OutsideCount),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CriticalRate)
                };
            }
        }
    }
    
    /// <summary>
    /// Five names in enum order, with Escape at 0 and GiveupOnly at 4, read directly by
    /// ToName(EndCondition). Worked ToEnum example: for the Count2 text, TakeWhile passes Escape
    /// and Count3 and then stops, Count() gives 2, and casting 2 gives back the position ToName
    /// used. Text not in the array gives 5, one past the last entry.
    /// </summary>
    private static class EndCondition
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition_Escape),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition_Count3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition_Count2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition_FallOnly),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EndCondition_GiveupOnly)
                };
            }
        }
    }
    
    /// <summary>
    /// On is at 0 and Off at 1. RopeCheck, Elimination, Lumberjack, TornadeBattle, CutPlay,
    /// FoulCount and OutsideCount use the same two-entry On/Off layout, so for each of them an
    /// unmatched string converts to position 2, which none of their ToName calls can index.
    /// </summary>
    private static class OverTheTopRope
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OverTheTopRope_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OverTheTopRope_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// Nine names, with Unlimited last at position 8. The MatchType helpers never offer Unlimited,
    /// and the BattleRule_BR helper offers it only for TimeLag. ToEnum still searches all nine
    /// entries, so a listed name converts to its full-table position: the _60 text gives 7 and
    /// Unlimited gives 8.
    /// </summary>
    private static class MatchTime
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_10),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_15),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_20),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_30),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_45),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_60),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.MatchTime_Unlimited)
                };
            }
        }
    }
    
    /// <summary>
    /// Seven names. The member after _3 is _5, so position 3 holds the _5 entry and position 6
    /// holds _15. A position is therefore not itself a round count, and code that needs a count
    /// must map from the position rather than use it directly.
    /// </summary>
    private static class NumRound
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_10),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_12),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumRound_15)
                };
            }
        }
    }
    
    /// <summary>
    /// Six names, with None last at position 5. TKOList offers _1, _2, _3, _5 and None and leaves
    /// out _4. A name from that shorter list still converts through ToEnum to its position here:
    /// None gives 5, not the 4 that its place in the shorter list would suggest.
    /// </summary>
    private static class TKO
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_4),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TKO_None)
                };
            }
        }
    }
    
    /// <summary>
    /// Nine names, with None at position 8. ExplosionTimeList leaves out _20, so after _15 the
    /// positions in its eight-entry result differ by one from this table. The _30 text is at index
    /// 4 in that list but at index 5 here. Converting by name with ToEnum avoids that shift.
    /// </summary>
    private static class ExplosionTime
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_10),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_15),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_20),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_30),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_45),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_60),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ExplosionTime_None)
                };
            }
        }
    }
    
    /// <summary>
    /// Two names, _1 and _3. Every NumMatchList branch offers only _1, so the _3 text is never
    /// listed for any rule.
    /// </summary>
    private static class NumMatch
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumMatch_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumMatch_3)
                };
            }
        }
    }
    
    /// <summary>
    /// Six names, _0 through _5, each at the position matching its suffix. Normal, SWA and S1 offer
    /// all six, while several match types allow only _0.
    /// </summary>
    private static class Place
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_0),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_4),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Place_5)
                };
            }
        }
    }
    
    /// <summary>
    /// Wire is at 0 and Lamp at 1. Only the Landmine branch of CornerOptionList offers them, and
    /// every other rule gets null for this setting.
    /// </summary>
    private static class CornerOption
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CornerOption_Wire),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CornerOption_Lamp)
                };
            }
        }
    }
    
    /// <summary>
    /// Nine names, _0 through _8, each at the position equal to its suffix. ToEnum's result for
    /// this table therefore lines up with the number in the entry's name, unlike NumRound or
    /// ComLevel.
    /// </summary>
    private static class NumWeapon
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_0),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_4),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_6),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_7),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.NumWeapon_8)
                };
            }
        }
    }
    
    /// <summary>
    /// Ten names, _1 through _10, so each position is one less than the suffix: ToEnum on the _4
    /// text returns 3. Every ComLevelList branch for both rule families offers all ten.
    /// </summary>
    private static class ComLevel
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_1),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_2),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_3),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_4),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_5),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_6),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_7),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_8),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_9),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.ComLevel_10)
                };
            }
        }
    }
    
    /// <summary>
    /// Eight names from _100 to _800. Every GameSpeedList branch returns only _100, the entry at
    /// position 0, so the other seven are never offered by this class.
    /// </summary>
    private static class GameSpeed
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_100),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_125),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_150),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_175),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_200),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_300),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_400),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.GameSpeed_800)
                };
            }
        }
    }
    
    /// <summary>
    /// ComSkip has no names, so ToName(ComSkip) throws IndexOutOfRangeException for any value,
    /// including 0. ToEnum searches nothing and returns 0 for any string. Every ComSkipList branch
    /// likewise returns an empty array.
    /// </summary>
    private static class ComSkip
    {
        public static string[] Names
        {
            get
            {
                return new string[0];
            }
        }
    }
    
    /// <summary>
    /// BarbedWire, Gruesome and S1 get an empty RopeCheck list. The other match types and every
    /// BattleRule_BR value get both On and Off.
    /// </summary>
    private static class RopeCheck
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RopeCheck_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RopeCheck_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// Elimination choices appear only for MatchType.Normal when isSingle is false. Every other
    /// MatchType and every BattleRule_BR value get an empty array.
    /// </summary>
    private static class Elimination
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Elimination_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Elimination_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// The stored Lumberjack choice sits at setting[15]. The List overloads cast it to the
    /// Lumberjack enum and pass it to OutsideCountList, so the enum's On and Off must keep the
    /// integer values this table's positions assume for names and branches to agree.
    /// </summary>
    private static class Lumberjack
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Lumberjack_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Lumberjack_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// The stored value at setting[16] and the row state at state[16] feed CutPlayList. When
    /// TornadeBattle is On under MatchType.Normal, CutPlay offers nothing.
    /// </summary>
    private static class TornadeBattle
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TornadeBattle_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.TornadeBattle_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// CutPlay's On/Off pair is offered only under MatchType.Normal, and only while TornadeBattle
    /// allows it, as checked in CutPlayList.
    /// </summary>
    private static class CutPlay
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CutPlay_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CutPlay_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// FoulCount is the only On/Off table where one MatchType, S1, is fixed to On. Cage,
    /// BarbedWire, Landmine and SWA are fixed to Off, and ReadyToWin is the one BattleRule_BR value
    /// fixed to Off.
    /// </summary>
    private static class FoulCount
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.FoulCount_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.FoulCount_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// Whether OutsideCount is offered depends on the Lumberjack value passed in, and the required
    /// Lumberjack state differs by rule; see the OutsideCountList overloads.
    /// </summary>
    private static class OutsideCount
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OutsideCount_On),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OutsideCount_Off)
                };
            }
        }
    }
    
    /// <summary>
    /// Four levels, None, Low, Normal and High, at positions 0 to 3. Every rule offers all four,
    /// except Cage with an Escape end condition, which narrows the list to None.
    /// </summary>
    private static class CriticalRate
    {
        public static string[] Names
        {
            get
            {
                return new[]
                {
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CriticalRate_None),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CriticalRate_Low),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CriticalRate_Normal),
                    Menu_OnlineRoom_TextResources.Get(OnlineRoomText.CriticalRate_High)
                };
            }
        }
    }

    /// <summary>
    /// Returns the label at position (int)value; a value outside 0 to 20 throws
    /// IndexOutOfRangeException. Each call rebuilds all 21 strings even though only one is
    /// returned.
    /// </summary>
    public static string ToName(this Menu_OnlineRoom_Rule.SettingType value)
    {
        return SettingType.Names[(int) value];
    }

    /// <summary>
    /// Converts a display string for the chosen setting kind back to its position in that kind's
    /// full name table. Each case counts the names before the first exact, case-sensitive match
    /// made with the string != operator, so duplicate text resolves to the first entry. A string
    /// not present yields the table length: 5 for EndCondition, 2 for the On/Off kinds, 0 for
    /// ComSkip. A value with no case leaves i at 0, which looks the same as a match at position 0.
    /// </summary>
    public static int ToEnum(this Menu_OnlineRoom_Rule.SettingType value, string str)
    {
        var i = 0;
        switch (value)
        {
            // Example: with str equal to the GiveupOnly text, TakeWhile yields the four earlier
            // names and stops, so i is 4. With the Escape text it yields nothing and i is 0.
            case Menu_OnlineRoom_Rule.SettingType.EndCondition: i = EndCondition.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.OverTheTopRope: i = OverTheTopRope.Names.TakeWhile(name => name != str).Count(); break;
            // The search covers all nine MatchTime names, including Unlimited, even though most
            // rules never list it.
            case Menu_OnlineRoom_Rule.SettingType.MatchTime: i = MatchTime.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.NumRound: i = NumRound.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.TKO: i = TKO.Names.TakeWhile(name => name != str).Count(); break;
            // The search runs over the nine-entry table that includes _20, not over the
            // eight-entry list ExplosionTimeList returns, so the result is a table position.
            case Menu_OnlineRoom_Rule.SettingType.ExplosionTime: i = ExplosionTime.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.NumMatch: i = NumMatch.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.Place: i = Place.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.CornerOption: i = CornerOption.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.NumWeapon: i = NumWeapon.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.ComLevel: i = ComLevel.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.GameSpeed: i = GameSpeed.Names.TakeWhile(name => name != str).Count(); break;
            // ComSkip's table is empty, so TakeWhile yields nothing and this case gives 0 for any
            // str.
            case Menu_OnlineRoom_Rule.SettingType.ComSkip: i = ComSkip.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.RopeCheck: i = RopeCheck.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.Elimination: i = Elimination.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.Lumberjack: i = Lumberjack.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.TornadeBattle: i = TornadeBattle.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.CutPlay: i = CutPlay.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.FoulCount: i = FoulCount.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.OutsideCount: i = OutsideCount.Names.TakeWhile(name => name != str).Count(); break;
            case Menu_OnlineRoom_Rule.SettingType.CriticalRate: i = CriticalRate.Names.TakeWhile(name => name != str).Count(); break;
        }

        return i;
    }
    
    /// <summary>
    /// Returns the choices a room setting may take under a MatchType rule. Each choice is built
    /// with the matching enum's ToName, so the strings compare equal to the tables that ToEnum
    /// searches. state and setting are indexed by setting-kind position, and only setting[0],
    /// setting[3], setting[15], setting[16] and state[16] are read, for CriticalRate, MatchTime,
    /// OutsideCount and CutPlay. The result can be null when no branch assigns, an empty array when
    /// the setting is not offered, or a list, and callers must handle all three.
    /// </summary>
    public static string[] List(
        this Menu_OnlineRoom_Rule.SettingType value, 
        MatchType rule,
        Menu_OnlineRoom_RuleWindow.SettingItemState[] state,
        int[] setting,
        bool isSingle)
    {
        // Stays null when value matches no case, and also when the chosen helper's branch for rule
        // assigns nothing.
        string[] strs = null;
        switch (value)
        {
            case Menu_OnlineRoom_Rule.SettingType.EndCondition: strs = EndConditionList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.OverTheTopRope: strs = OverTheTopRopeList(rule); break;
            // setting[3] holds the NumRound choice, position 3 in the setting-kind table. Cast to
            // the enum, it is tested against _1 only in the SWA branch of MatchTimeList.
            case Menu_OnlineRoom_Rule.SettingType.MatchTime: strs = MatchTimeList(rule, (Menu_OnlineRoom_Rule.NumRound) setting[3]); break;
            case Menu_OnlineRoom_Rule.SettingType.NumRound: strs = NumRoundList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.TKO: strs = TKOList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ExplosionTime: strs = ExplosionTimeList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.NumMatch: strs = NumMatchList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.Place: strs = PlaceList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.CornerOption: strs = CornerOptionList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.NumWeapon: strs = NumWeaponList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ComLevel: strs = ComLevelList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.GameSpeed: strs = GameSpeedList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ComSkip: strs = ComSkipList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.RopeCheck: strs = RopeCheckList(rule); break;
            // isSingle is passed only to Elimination and TornadeBattle. Under MatchType.Normal a
            // true value empties both lists; other match types ignore it.
            case Menu_OnlineRoom_Rule.SettingType.Elimination: strs = EliminationList(rule, isSingle); break;
            case Menu_OnlineRoom_Rule.SettingType.Lumberjack: strs = LumberJackList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.TornadeBattle: strs = TornadeBattleList(rule, isSingle); break;
            // The CutPlay list reflects whatever state[16] and setting[16] hold at call time, so
            // the TornadeBattle row's value and state need to be current before this list is
            // requested. With TornadeBattle On or its row CantSelect, Normal yields an empty
            // array.
            case Menu_OnlineRoom_Rule.SettingType.CutPlay: strs = CutPlayList(rule, state[16], (Menu_OnlineRoom_Rule.TornadeBattle) setting[16]); break;
            case Menu_OnlineRoom_Rule.SettingType.FoulCount: strs = FoulCountList(rule); break;
            // setting[15] is the Lumberjack value. Under Normal and SWA it decides whether
            // OutsideCount has choices at all.
            case Menu_OnlineRoom_Rule.SettingType.OutsideCount: strs = OutsideCountList(rule, (Menu_OnlineRoom_Rule.Lumberjack) setting[15]); break;
            // setting[0] is the EndCondition value. Only the Cage branch of CriticalRateList looks
            // at it.
            case Menu_OnlineRoom_Rule.SettingType.CriticalRate: strs = CriticalRateList(rule, (Menu_OnlineRoom_Rule.EndCondition) setting[0]); break;
        }

        return strs;
    }
    
    /// <summary>
    /// BattleRule_BR counterpart of the overload above. It takes no state or isSingle, and reads
    /// only setting[15] as Lumberjack for OutsideCount; MatchTime, CutPlay and CriticalRate ignore
    /// the other settings here. NumRound, TKO, ExplosionTime, CornerOption and NumWeapon return
    /// null for every BattleRule_BR case, so callers get null rather than an empty array for them.
    /// </summary>
    public static string[] List(this Menu_OnlineRoom_Rule.SettingType value, GlobalParam.BattleRule_BR rule, int[] setting)
    {
        string[] strs = null;
        switch (value)
        {
            case Menu_OnlineRoom_Rule.SettingType.EndCondition: strs = EndConditionList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.OverTheTopRope: strs = OverTheTopRopeList(rule); break;
            // Unlike the MatchType path, no round value is passed. The list depends only on the
            // rule, and TimeLag is the one rule that yields Unlimited.
            case Menu_OnlineRoom_Rule.SettingType.MatchTime: strs = MatchTimeList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.NumRound: strs = NumRoundList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.TKO: strs = TKOList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ExplosionTime: strs = ExplosionTimeList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.NumMatch: strs = NumMatchList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.Place: strs = PlaceList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.CornerOption: strs = CornerOptionList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.NumWeapon: strs = NumWeaponList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ComLevel: strs = ComLevelList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.GameSpeed: strs = GameSpeedList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.ComSkip: strs = ComSkipList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.RopeCheck: strs = RopeCheckList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.Elimination: strs = EliminationList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.Lumberjack: strs = LumberJackList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.TornadeBattle: strs = TornadeBattleList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.CutPlay: strs = CutPlayList(rule); break;
            case Menu_OnlineRoom_Rule.SettingType.FoulCount: strs = FoulCountList(rule); break;
            // The only BattleRule_BR helper that depends on another setting, so setting must have
            // at least 16 entries whenever OutsideCount is requested.
            case Menu_OnlineRoom_Rule.SettingType.OutsideCount: strs = OutsideCountList(rule, (Menu_OnlineRoom_Rule.Lumberjack) setting[15]); break;
            case Menu_OnlineRoom_Rule.SettingType.CriticalRate: strs = CriticalRateList(rule); break;
        }

        return strs;
    }

    /// <summary>
    /// Offers Escape only for Cage, where it comes first. Normal, BarbedWire, Landmine and SWA get
    /// Count3, Count2, FallOnly and GiveupOnly, Gruesome gets GiveupOnly alone, S1 gets an empty
    /// array, and a MatchType with no case returns null. Because most rules leave out Escape, a
    /// position in this list is one less than in the full table: Count3 is index 0 here but 1 in
    /// EndCondition.Names, so convert by name with ToEnum rather than by list index.
    /// </summary>
    private static string[] EndConditionList(MatchType rule)
    {
        string[] cond = null;
        switch (rule)
        {
            case MatchType.Normal:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case MatchType.Cage:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Escape.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case MatchType.Landmine:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case MatchType.SWA:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            // One-entry list. GiveupOnly sits at index 0 here but converts through ToEnum to 4.
            case MatchType.Gruesome:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            // S1 gets an empty array, not null, so callers see the setting as present but without
            // choices.
            case MatchType.S1:
                cond = new string[0];
                break;
        }

        return cond;
    }
    
    /// <summary>
    /// Every BattleRule_BR case builds the same four-entry list without Escape. Only a rule value
    /// outside the five cases returns null.
    /// </summary>
    private static string[] EndConditionList(GlobalParam.BattleRule_BR rule)
    {
        string[] cond = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                cond = new[]
                {
                    Menu_OnlineRoom_Rule.EndCondition.Count3.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.Count2.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.FallOnly.ToName(),
                    Menu_OnlineRoom_Rule.EndCondition.GiveupOnly.ToName(),
                };
                break;
        }

        return cond;
    }

    /// <summary>
    /// Only Normal offers On and Off. Every other listed MatchType breaks without assigning, so the
    /// result is null rather than an empty array.
    /// </summary>
    private static string[] OverTheTopRopeList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.On.ToName(),
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
            case MatchType.Cage:
                break;
            case MatchType.BarbedWire:
                break;
            case MatchType.Landmine:
                break;
            case MatchType.SWA:
                break;
            case MatchType.Gruesome:
                break;
            case MatchType.S1: break;
        }

        return strs;
    }
    
    /// <summary>
    /// ReadyToWin and OverTheRope restrict the choice to a one-entry list holding Off. Normal,
    /// Endless and TimeLag offer both On and Off.
    /// </summary>
    private static string[] OverTheTopRopeList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.On.ToName(),
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
            // The single Off entry is at index 0 in this list but converts through ToEnum to
            // position 1 in OverTheTopRope.Names.
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.On.ToName(),
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OverTheTopRope.On.ToName(),
                    Menu_OnlineRoom_Rule.OverTheTopRope.Off.ToName(),
                };
                break;
        }
    
        return strs;
    }

    /// <summary>
    /// Normal, Cage, BarbedWire, Landmine and SWA offer the eight durations from _3 to _60.
    /// Gruesome and S1 stop at _30, giving six entries, and no branch offers Unlimited. The round
    /// argument comes from setting[3] and is read only for SWA.
    /// </summary>
    private static string[] MatchTimeList(MatchType rule, Menu_OnlineRoom_Rule.NumRound round)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case MatchType.SWA:
                // Both arms build the same eight names, so for SWA the result is the same whether
                // or not round is _1.
                if (round == Menu_OnlineRoom_Rule.NumRound._1)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                    };
                }
                else
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                        Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                    };
                }
                break;
            // Six entries ending at _30. Any stored MatchTime beyond _30 has no matching name in
            // this list.
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Normal, ReadyToWin, Endless and OverTheRope share the eight-entry list from _3 to _60. Only
    /// TimeLag differs.
    /// </summary>
    private static string[] MatchTimeList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime._3.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._5.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._10.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._15.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._20.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._30.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._45.ToName(),
                    Menu_OnlineRoom_Rule.MatchTime._60.ToName()
                };
                break;
            // TimeLag offers only the Unlimited entry.
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.MatchTime.Unlimited.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Round counts apply only to SWA, Gruesome and S1, which share one seven-entry list through
    /// case fall-through. Normal, Cage, BarbedWire and Landmine break without assigning and return
    /// null.
    /// </summary>
    private static string[] NumRoundList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                break;
            case MatchType.Cage:
                break;
            case MatchType.BarbedWire:
                break;
            case MatchType.Landmine:
                break;
            // The three stacked labels fall through to a single assignment, so changing this list
            // changes it for all three rules at once.
            case MatchType.SWA:
            case MatchType.Gruesome:
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumRound._1.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._2.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._3.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._5.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._10.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._12.ToName(),
                    Menu_OnlineRoom_Rule.NumRound._15.ToName()
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every case breaks without assigning, so the result is null for any BattleRule_BR value.
    /// </summary>
    private static string[] NumRoundList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                break;
            case GlobalParam.BattleRule_BR.Endless:
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                break;
        }

        return strs;
    }

    /// <summary>
    /// SWA and S1 each get _1, _2, _3, _5 and None, five of the six table names with _4 left out;
    /// the other match types return null. None is at index 4 in this list but at 5 in TKO.Names.
    /// </summary>
    private static string[] TKOList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                break;
            case MatchType.Cage:
                break;
            case MatchType.BarbedWire:
                break;
            case MatchType.Landmine:
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.TKO._1.ToName(),
                    Menu_OnlineRoom_Rule.TKO._2.ToName(),
                    Menu_OnlineRoom_Rule.TKO._3.ToName(),
                    Menu_OnlineRoom_Rule.TKO._5.ToName(),
                    Menu_OnlineRoom_Rule.TKO.None.ToName(),
                };
                break;
            case MatchType.Gruesome:
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.TKO._1.ToName(),
                    Menu_OnlineRoom_Rule.TKO._2.ToName(),
                    Menu_OnlineRoom_Rule.TKO._3.ToName(),
                    Menu_OnlineRoom_Rule.TKO._5.ToName(),
                    Menu_OnlineRoom_Rule.TKO.None.ToName(),
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every case breaks without assigning, so TKO returns null for every BattleRule_BR value.
    /// </summary>
    private static string[] TKOList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                break;
            case GlobalParam.BattleRule_BR.Endless:
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                break;
        }

        return strs;
    }

    /// <summary>
    /// Only BarbedWire has explosion-time choices, eight entries without _20; every other MatchType
    /// returns null. Example: the _45 text is index 5 in this list and converts through ToEnum to 6
    /// in the full table.
    /// </summary>
    private static string[] ExplosionTimeList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                break;
            case MatchType.Cage:
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ExplosionTime._1.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._5.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._10.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._15.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._30.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._45.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime._60.ToName(),
                    Menu_OnlineRoom_Rule.ExplosionTime.None.ToName()
                };
                break;
            case MatchType.Landmine:
                break;
            case MatchType.SWA:
                break;
            case MatchType.Gruesome:
                break;
            case MatchType.S1:
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every case breaks without assigning, so ExplosionTime is null for every BattleRule_BR value.
    /// </summary>
    private static string[] ExplosionTimeList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                break;
            case GlobalParam.BattleRule_BR.Endless:
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                break;
        }

        return strs;
    }

    /// <summary>
    /// Every listed MatchType gets the single _1 entry, so _3 is never offered. Only a MatchType
    /// without a case returns null.
    /// </summary>
    private static string[] NumMatchList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Same single _1 entry for each of the five BattleRule_BR cases.
    /// </summary>
    private static string[] NumMatchList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumMatch._1.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Normal, SWA and S1 offer all six Place values. Cage, BarbedWire, Landmine and Gruesome are
    /// fixed to _0 as a one-entry list.
    /// </summary>
    private static string[] PlaceList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every BattleRule_BR case offers all six Place values from _0 to _5.
    /// </summary>
    private static string[] PlaceList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Place._0.ToName(),
                    Menu_OnlineRoom_Rule.Place._1.ToName(),
                    Menu_OnlineRoom_Rule.Place._2.ToName(),
                    Menu_OnlineRoom_Rule.Place._3.ToName(),
                    Menu_OnlineRoom_Rule.Place._4.ToName(),
                    Menu_OnlineRoom_Rule.Place._5.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Only Landmine offers Wire and Lamp. Every other case breaks without assigning and returns
    /// null.
    /// </summary>
    private static string[] CornerOptionList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                break;
            case MatchType.Cage:
                break;
            case MatchType.BarbedWire:
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CornerOption.Wire.ToName(),
                    Menu_OnlineRoom_Rule.CornerOption.Lamp.ToName(),
                };
                break;
            case MatchType.SWA:
                break;
            case MatchType.Gruesome:
                break;
            case MatchType.S1:
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// No BattleRule_BR case assigns, so CornerOption is null for all of them.
    /// </summary>
    private static string[] CornerOptionList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                break;
            case GlobalParam.BattleRule_BR.Endless:
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                break;
        }

        return strs;
    }

    /// <summary>
    /// Cage, BarbedWire and Landmine offer 0 through 8 weapons as nine entries. Normal, SWA,
    /// Gruesome and S1 return null.
    /// </summary>
    private static string[] NumWeaponList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumWeapon._0.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._1.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._2.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._3.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._4.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._5.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._6.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._7.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._8.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumWeapon._0.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._1.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._2.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._3.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._4.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._5.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._6.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._7.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._8.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.NumWeapon._0.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._1.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._2.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._3.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._4.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._5.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._6.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._7.ToName(),
                    Menu_OnlineRoom_Rule.NumWeapon._8.ToName(),
                };
                break;
            case MatchType.SWA:
                break;
            case MatchType.Gruesome:
                break;
            case MatchType.S1:
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// No BattleRule_BR case assigns, so NumWeapon is null for all of them.
    /// </summary>
    private static string[] NumWeaponList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                break;
            case GlobalParam.BattleRule_BR.Endless:
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                break;
        }

        return strs;
    }

    /// <summary>
    /// All seven MatchType cases return the same ten-entry list, so the rule only matters for a
    /// value outside them, which gives null. Each ToName call here rebuilds the ten-name table, so
    /// one list costs ten table builds, 100 Get calls.
    /// </summary>
    private static string[] ComLevelList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Same ten-entry list for each of the five BattleRule_BR cases.
    /// </summary>
    private static string[] ComLevelList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.ComLevel._1.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._2.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._3.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._4.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._5.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._6.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._7.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._8.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._9.ToName(),
                    Menu_OnlineRoom_Rule.ComLevel._10.ToName()
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Each MatchType gets only _100. The seven higher speeds in GameSpeed.Names are never offered
    /// through this helper.
    /// </summary>
    private static string[] GameSpeedList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Each BattleRule_BR case likewise gets only _100.
    /// </summary>
    private static string[] GameSpeedList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.GameSpeed._100.ToName()
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Every case returns a new empty array. Since ComSkip.Names is also empty, no ComSkip name
    /// could be listed without adding entries there first.
    /// </summary>
    private static string[] ComSkipList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new string[0];
                break;
            case MatchType.Cage:
                strs = new string[0];
                break;
            case MatchType.BarbedWire:
                strs = new string[0];
                break;
            case MatchType.Landmine:
                strs = new string[0];
                break;
            case MatchType.SWA:
                strs = new string[0];
                break;
            case MatchType.Gruesome:
                strs = new string[0];
                break;
            case MatchType.S1:
                strs = new string[0];
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Empty array for every BattleRule_BR case; null only for a value without a case.
    /// </summary>
    private static string[] ComSkipList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new string[0];
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new string[0];
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new string[0];
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[0];
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new string[0];
                break;
        }

        return strs;
    }

    /// <summary>
    /// BarbedWire, Gruesome and S1 get an empty array, while Normal, Cage, Landmine and SWA offer
    /// On and Off.
    /// </summary>
    private static string[] RopeCheckList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new string[]{};
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every BattleRule_BR case offers On and Off.
    /// </summary>
    private static string[] RopeCheckList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.RopeCheck.On.ToName(),
                    Menu_OnlineRoom_Rule.RopeCheck.Off.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Only Normal with isSingle false offers On and Off. Normal with isSingle true, and every
    /// other match type, get an empty array.
    /// </summary>
    private static string[] EliminationList(MatchType rule, bool isSingle)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                if (isSingle)
                {
                    strs = new string[]{};
                }
                else
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.Elimination.On.ToName(),
                        Menu_OnlineRoom_Rule.Elimination.Off.ToName(),
                    };
                }
                break;
            case MatchType.Cage:
                strs = new string[]{};
                break;
            case MatchType.BarbedWire:
                strs = new string[]{};
                break;
            case MatchType.Landmine:
                strs = new string[]{};
                break;
            case MatchType.SWA:
                strs = new string[]{};
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every BattleRule_BR case gets an empty array, since no isSingle value is available on this
    /// path.
    /// </summary>
    private static string[] EliminationList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new string[]{};
                break;
        }

        return strs;
    }

    /// <summary>
    /// Normal and SWA offer On and Off, Landmine is fixed to On alone, and Cage, BarbedWire,
    /// Gruesome and S1 get an empty array. The Lumberjack value stored at setting[15] then decides
    /// OutsideCountList.
    /// </summary>
    private static string[] LumberJackList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
            case MatchType.Cage:
                strs = new string[]{};
                break;
            case MatchType.BarbedWire:
                strs = new string[]{};
                break;
            // One-entry list. On sits at index 0 here and also at position 0 in Lumberjack.Names,
            // so list index and ToEnum agree.
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// OverTheRope gets an empty array. Normal, ReadyToWin, Endless and TimeLag offer On and Off.
    /// </summary>
    private static string[] LumberJackList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.Lumberjack.On.ToName(),
                    Menu_OnlineRoom_Rule.Lumberjack.Off.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Normal offers On and Off unless isSingle is true. Cage, BarbedWire and Landmine are fixed to
    /// On, and SWA, Gruesome and S1 get an empty array. The resulting row state and stored value
    /// then drive CutPlayList through state[16] and setting[16].
    /// </summary>
    private static string[] TornadeBattleList(MatchType rule, bool isSingle)    
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                if (isSingle)
                {
                    strs = new string[]{};
                }
                else
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.TornadeBattle.On.ToName(),
                        Menu_OnlineRoom_Rule.TornadeBattle.Off.ToName(),
                    };
                }
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.TornadeBattle.On.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.TornadeBattle.On.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.TornadeBattle.On.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new string[]{};
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every BattleRule_BR case gets an empty array.
    /// </summary>
    private static string[] TornadeBattleList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new string[]{};
                break;
        }

        return strs;
    }

    /// <summary>
    /// CutPlay is offered only under Normal, and only while TornadeBattle is not On and its row is
    /// not CantSelect. Every other match type returns an empty array without checking either
    /// argument. Example: Normal with isSingle true makes TornadeBattleList empty. If the window
    /// marks that row CantSelect, CutPlay is empty as well, even when setting[16] holds Off.
    /// </summary>
    private static string[] CutPlayList(MatchType rule, Menu_OnlineRoom_RuleWindow.SettingItemState tornadeBattleState, Menu_OnlineRoom_Rule.TornadeBattle tornadeBattle)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                // Either condition alone hides CutPlay; both On/Off entries appear only when
                // neither holds.
                if (tornadeBattle == Menu_OnlineRoom_Rule.TornadeBattle.On || tornadeBattleState == Menu_OnlineRoom_RuleWindow.SettingItemState.CantSelect)
                {
                    strs = new string[]{};
                }
                else
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.CutPlay.On.ToName(),
                        Menu_OnlineRoom_Rule.CutPlay.Off.ToName(),
                    };
                }
                break;
            case MatchType.Cage:
                strs = new string[]{};
                break;
            case MatchType.BarbedWire:
                strs = new string[]{};
                break;
            case MatchType.Landmine:
                strs = new string[]{};
                break;
            case MatchType.SWA:
                strs = new string[]{};
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// Every BattleRule_BR case gets an empty array.
    /// </summary>
    private static string[] CutPlayList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new string[]{};
                break;
        }

        return strs;
    }

    /// <summary>
    /// Normal offers On and Off. Cage, BarbedWire, Landmine and SWA are fixed to Off, S1 is fixed
    /// to On, and Gruesome gets an empty array.
    /// </summary>
    private static string[] FoulCountList(MatchType rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case MatchType.Cage:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            // The single On entry is at index 0 here and also at position 0 in FoulCount.Names. A
            // fixed Off list, by contrast, holds Off at index 0 while ToEnum maps it to 1.
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// ReadyToWin is fixed to Off as a one-entry list. Normal, Endless, OverTheRope and TimeLag
    /// offer On and Off.
    /// </summary>
    private static string[] FoulCountList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.FoulCount.On.ToName(),
                    Menu_OnlineRoom_Rule.FoulCount.Off.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// Under Normal and SWA, OutsideCount choices exist only while Lumberjack is Off. With
    /// Lumberjack On, or for any other match type, the list is empty. Example: SWA with setting[15]
    /// cast to On returns an empty array, so the room has no OutsideCount choice.
    /// </summary>
    private static string[] OutsideCountList(MatchType rule, Menu_OnlineRoom_Rule.Lumberjack lumberjack)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                if (lumberjack == Menu_OnlineRoom_Rule.Lumberjack.Off)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.OutsideCount.On.ToName(),
                        Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                    };
                }
                else
                {
                    strs = new string[]{};
                }
                break;
            case MatchType.Cage:
                strs = new string[]{};
                break;
            case MatchType.BarbedWire:
                strs = new string[]{};
                break;
            case MatchType.Landmine:
                strs = new string[]{};
                break;
            case MatchType.SWA:
                if (lumberjack == Menu_OnlineRoom_Rule.Lumberjack.Off)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.OutsideCount.On.ToName(),
                        Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                    };
                }
                else
                {
                    strs = new string[]{};
                }
                break;
            case MatchType.Gruesome:
                strs = new string[]{};
                break;
            case MatchType.S1:
                strs = new string[]{};
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// The condition differs by rule. Normal offers On and Off only when Lumberjack is Off and
    /// otherwise returns an empty array. Endless and TimeLag offer them only when Lumberjack is On
    /// and otherwise leave null. ReadyToWin is fixed to Off, and OverTheRope returns an empty
    /// array. The same Lumberjack value can therefore open the list under one rule and close it
    /// under another.
    /// </summary>
    private static string[] OutsideCountList(GlobalParam.BattleRule_BR rule, Menu_OnlineRoom_Rule.Lumberjack lumberjack)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                if (lumberjack == Menu_OnlineRoom_Rule.Lumberjack.Off)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.OutsideCount.On.ToName(),
                        Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                    };
                }
                else
                {
                    strs = new string[]{};
                }
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                // There is no else arm: with Lumberjack Off the result stays null here, not an
                // empty array as under Normal.
                if (lumberjack == Menu_OnlineRoom_Rule.Lumberjack.On)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.OutsideCount.On.ToName(),
                        Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                    };
                }
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new string[]{};
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                // Same rule as Endless: only Lumberjack On yields choices, and Off leaves null.
                if (lumberjack == Menu_OnlineRoom_Rule.Lumberjack.On)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.OutsideCount.On.ToName(),
                        Menu_OnlineRoom_Rule.OutsideCount.Off.ToName(),
                    };
                }
                break;
        }

        return strs;
    }

    /// <summary>
    /// Every match type gets None through High, except Cage with an Escape end condition, which is
    /// limited to None. endCondition is setting[0] cast to the enum and compared with the Escape
    /// member, so setting[0] must hold that enum integer for the narrowing to take effect.
    /// </summary>
    private static string[] CriticalRateList(MatchType rule, Menu_OnlineRoom_Rule.EndCondition endCondition)
    {
        string[] strs = null;
        switch (rule)
        {
            case MatchType.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case MatchType.Cage:
                // With Escape chosen, the one-entry list holds None at index 0, which also matches
                // its position 0 in CriticalRate.Names.
                if (endCondition == Menu_OnlineRoom_Rule.EndCondition.Escape)
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    };
                }
                else
                {
                    strs = new[]
                    {
                        Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                        Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                        Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                        Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                    };
                }
                break;
            case MatchType.BarbedWire:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case MatchType.Landmine:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case MatchType.SWA:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case MatchType.Gruesome:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case MatchType.S1:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
        }

        return strs;
    }
    
    /// <summary>
    /// This overload takes no end condition, so every BattleRule_BR case gets all four levels.
    /// </summary>
    private static string[] CriticalRateList(GlobalParam.BattleRule_BR rule)
    {
        string[] strs = null;
        switch (rule)
        {
            case GlobalParam.BattleRule_BR.Normal:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.ReadyToWin:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.Endless:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.OverTheRope:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
            case GlobalParam.BattleRule_BR.TimeLag:
                strs = new[]
                {
                    Menu_OnlineRoom_Rule.CriticalRate.None.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Low.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.Normal.ToName(),
                    Menu_OnlineRoom_Rule.CriticalRate.High.ToName(),
                };
                break;
        }

        return strs;
    }

    /// <summary>
    /// 初期値
    /// </summary>
    public static int DefaultValue(this Menu_OnlineRoom_Rule.SettingType value, MatchType rule)
    {
        // Each case builds a seven-entry array and picks the entry at (int)rule, so the rule's
        // integer value must be 0 to 6 or an IndexOutOfRangeException is thrown. Which column
        // belongs to which rule follows the MatchType enum's integer order, not the order of cases
        // in the List helpers. A SettingType value without a case returns 0. The returned integer
        // is not checked against what List offers for that rule.
        var i = 0;
        switch (value)
        {
            case Menu_OnlineRoom_Rule.SettingType.EndCondition: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.OverTheTopRope: i = new[] { 1, 1, 1, 1, 1, 1, 1 }[(int)rule]; break;
            // Example: (int)rule 0 to 3 gives 5, 4 gives 2, and 5 or 6 gives 1.
            case Menu_OnlineRoom_Rule.SettingType.MatchTime: i = new[] { 5, 5, 5, 5, 2, 1, 1 }[(int)rule]; break;
            // Example: (int)rule 4 gives 2, 5 and 6 give 3, and 0 to 3 give 0.
            case Menu_OnlineRoom_Rule.SettingType.NumRound: i = new[] { 0, 0, 0, 0, 2, 3, 3 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.TKO: i = new[] { 0, 0, 0, 0, 2, 0, 2 }[(int)rule]; break;
            // Only column 2 is non-zero here, giving 3; every other rule gets 0.
            case Menu_OnlineRoom_Rule.SettingType.ExplosionTime: i = new[] { 0, 0, 3, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.NumMatch: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.Place: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.CornerOption: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.NumWeapon: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.ComLevel: i = new[] { 3, 3, 3, 3, 3, 3, 3 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.GameSpeed: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.ComSkip: i = new[] { 0, 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            // Columns 2, 5 and 6 give 1; the rest give 0.
            case Menu_OnlineRoom_Rule.SettingType.RopeCheck: i = new[] { 0, 0, 1, 0, 0, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.Elimination: i = new[] { 1, 1, 1, 1, 1, 1, 1 }[(int)rule]; break;
            // Columns 3 and 4 give 0; the rest give 1.
            case Menu_OnlineRoom_Rule.SettingType.Lumberjack: i = new[] { 1, 1, 1, 0, 0, 1, 1 }[(int)rule]; break;
            // Columns 1 to 3 give 0; columns 0, 4, 5 and 6 give 1.
            case Menu_OnlineRoom_Rule.SettingType.TornadeBattle: i = new[] { 1, 0, 0, 0, 1, 1, 1 }[(int)rule]; break;
            // Column 0 gives 0; every other column gives 1.
            case Menu_OnlineRoom_Rule.SettingType.CutPlay: i = new[] { 0, 1, 1, 1, 1, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.FoulCount: i = new[] { 0, 1, 1, 1, 1, 1, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.OutsideCount: i = new[] { 0, 1, 1, 1, 0, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.CriticalRate: i = new[] { 2, 2, 2, 2, 2, 2, 2 }[(int)rule]; break;
        }

        return i;
    }
    
    /// <summary>
    /// 初期値
    /// </summary>
    public static int DefaultValue(this Menu_OnlineRoom_Rule.SettingType value, GlobalParam.BattleRule_BR rule)
    {
        // Same scheme for BattleRule_BR: each case builds a row and picks the entry at (int)rule,
        // so that value must fall inside the row or an IndexOutOfRangeException is thrown. A
        // SettingType without a case returns 0. Example: OutsideCount gives 1 for (int)rule 1, 3
        // and 4 and 0 for 0 and 2, while FoulCount gives 1 only for 1.
        var i = 0;
        switch (value)
        {
            case Menu_OnlineRoom_Rule.SettingType.EndCondition: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.OverTheTopRope: i = new[] { 1, 1, 1, 1, 1 }[(int)rule]; break;
            // Every column gives 5, so TimeLag also starts at 5 even though its MatchTime list
            // offers only Unlimited.
            case Menu_OnlineRoom_Rule.SettingType.MatchTime: i = new[] { 5, 5, 5, 5, 5 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.NumRound: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.TKO: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.ExplosionTime: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.NumMatch: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.Place: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.CornerOption: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.NumWeapon: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.ComLevel: i = new[] { 3, 3, 3, 3, 3 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.GameSpeed: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.ComSkip: i = new[] { 0, 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.RopeCheck: i = new[] { 0, 0, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.Elimination: i = new[] { 1, 1, 1, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.Lumberjack: i = new[] { 1, 1, 1, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.TornadeBattle: i = new[] { 1, 1, 1, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.CutPlay: i = new[] { 1, 1, 1, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.FoulCount: i = new[] { 0, 1, 0, 0, 0 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.OutsideCount: i = new[] { 0, 1, 0, 1, 1 }[(int)rule]; break;
            case Menu_OnlineRoom_Rule.SettingType.CriticalRate: i = new[] { 2, 2, 2, 2, 2 }[(int)rule]; break;
        }

        return i;
    }

    /// <summary>
    /// Every ToName overload below indexes its table by the enum's integer value, so each table
    /// must list names in enum order. A value past the end throws IndexOutOfRangeException.
    /// </summary>
    public static string ToName(this Menu_OnlineRoom_Rule.EndCondition value)
    {
        return EndCondition.Names[(int) value];
    }
    
    /// <summary>
    /// Extension on the string. The type of the second argument picks which table is searched, and
    /// the method returns the first matching position cast to the enum. A string not found yields
    /// Names.Length cast to the enum, here (EndCondition)5. That is outside the five positions
    /// ToName can index, so passing it back to ToName throws.
    /// </summary>
    public static Menu_OnlineRoom_Rule.EndCondition ToEnum(this string value, Menu_OnlineRoom_Rule.EndCondition type)
    {
        return (Menu_OnlineRoom_Rule.EndCondition)EndCondition.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.OverTheTopRope value)
    {
        return OverTheTopRope.Names[(int) value];
    }
    
    /// <summary>
    /// An unmatched string gives (OverTheTopRope)2, one past Off; the same holds for each On/Off
    /// overload below.
    /// </summary>
    public static Menu_OnlineRoom_Rule.OverTheTopRope ToEnum(this string value, Menu_OnlineRoom_Rule.OverTheTopRope type)
    {
        return (Menu_OnlineRoom_Rule.OverTheTopRope)OverTheTopRope.Names.TakeWhile(name => name != value).Count();
    }
    
    /// <summary>
    /// The MatchTime list helpers call this once per entry, and each call rebuilds all nine names.
    /// </summary>
    public static string ToName(this Menu_OnlineRoom_Rule.MatchTime value)
    {
        return MatchTime.Names[(int) value];
    }
    
    /// <summary>
    /// An unmatched string gives (MatchTime)9. Unlimited converts to 8 even though most rules never
    /// list it.
    /// </summary>
    public static Menu_OnlineRoom_Rule.MatchTime ToEnum(this string value, Menu_OnlineRoom_Rule.MatchTime type)
    {
        return (Menu_OnlineRoom_Rule.MatchTime)MatchTime.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.NumRound value)
    {
        return NumRound.Names[(int) value];
    }
    
    /// <summary>
    /// An unmatched string gives (NumRound)7. The result is a position, so the _5 text gives 3.
    /// </summary>
    public static Menu_OnlineRoom_Rule.NumRound ToEnum(this string value, Menu_OnlineRoom_Rule.NumRound type)
    {
        return (Menu_OnlineRoom_Rule.NumRound)NumRound.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.TKO value)
    {
        return TKO.Names[(int) value];
    }
    
    /// <summary>
    /// An unmatched string gives (TKO)6, and None converts to 5.
    /// </summary>
    public static Menu_OnlineRoom_Rule.TKO ToEnum(this string value, Menu_OnlineRoom_Rule.TKO type)
    {
        return (Menu_OnlineRoom_Rule.TKO)TKO.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.ExplosionTime value)
    {
        return ExplosionTime.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.ExplosionTime ToEnum(this string value, Menu_OnlineRoom_Rule.ExplosionTime type)
    {
        // An unmatched string gives (ExplosionTime)9. The _20 text still converts to 4 even though
        // ExplosionTimeList never offers it.
        return (Menu_OnlineRoom_Rule.ExplosionTime)ExplosionTime.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.NumMatch value)
    {
        return NumMatch.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.NumMatch ToEnum(this string value, Menu_OnlineRoom_Rule.NumMatch type)
    {
        // An unmatched string gives (NumMatch)2.
        return (Menu_OnlineRoom_Rule.NumMatch)NumMatch.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.Place value)
    {
        return Place.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.Place ToEnum(this string value, Menu_OnlineRoom_Rule.Place type)
    {
        // An unmatched string gives (Place)6.
        return (Menu_OnlineRoom_Rule.Place)Place.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.CornerOption value)
    {
        return CornerOption.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.CornerOption ToEnum(this string value, Menu_OnlineRoom_Rule.CornerOption type)
    {
        // An unmatched string gives (CornerOption)2.
        return (Menu_OnlineRoom_Rule.CornerOption)CornerOption.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.NumWeapon value)
    {
        return NumWeapon.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.NumWeapon ToEnum(this string value, Menu_OnlineRoom_Rule.NumWeapon type)
    {
        // An unmatched string gives (NumWeapon)9.
        return (Menu_OnlineRoom_Rule.NumWeapon)NumWeapon.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.ComLevel value)
    {
        return ComLevel.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.ComLevel ToEnum(this string value, Menu_OnlineRoom_Rule.ComLevel type)
    {
        // An unmatched string gives (ComLevel)10; the _10 text gives 9.
        return (Menu_OnlineRoom_Rule.ComLevel)ComLevel.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.GameSpeed value)
    {
        return GameSpeed.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.GameSpeed ToEnum(this string value, Menu_OnlineRoom_Rule.GameSpeed type)
    {
        // An unmatched string gives (GameSpeed)8, and _100 converts to 0.
        return (Menu_OnlineRoom_Rule.GameSpeed)GameSpeed.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.ComSkip value)
    {
        // ComSkip.Names is empty, so this throws IndexOutOfRangeException for every value.
        return ComSkip.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.ComSkip ToEnum(this string value, Menu_OnlineRoom_Rule.ComSkip type)
    {
        // The table is empty, so this returns (ComSkip)0 for any string.
        return (Menu_OnlineRoom_Rule.ComSkip)ComSkip.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.RopeCheck value)
    {
        return RopeCheck.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.RopeCheck ToEnum(this string value, Menu_OnlineRoom_Rule.RopeCheck type)
    {
        // An unmatched string gives (RopeCheck)2.
        return (Menu_OnlineRoom_Rule.RopeCheck)RopeCheck.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.Elimination value)
    {
        return Elimination.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.Elimination ToEnum(this string value, Menu_OnlineRoom_Rule.Elimination type)
    {
        // An unmatched string gives (Elimination)2.
        return (Menu_OnlineRoom_Rule.Elimination)Elimination.Names.TakeWhile(name => name != value).Count();
    }

    public static string ToName(this Menu_OnlineRoom_Rule.Lumberjack value)
    {
        return Lumberjack.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.Lumberjack ToEnum(this string value, Menu_OnlineRoom_Rule.Lumberjack type)
    {
        // The value converted here is what setting[15] is expected to hold when the List overloads
        // cast it back for OutsideCountList.
        return (Menu_OnlineRoom_Rule.Lumberjack)Lumberjack.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.TornadeBattle value)
    {
        return TornadeBattle.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.TornadeBattle ToEnum(this string value, Menu_OnlineRoom_Rule.TornadeBattle type)
    {
        // The value converted here is what setting[16] is expected to hold when CutPlayList
        // compares it with On.
        return (Menu_OnlineRoom_Rule.TornadeBattle)TornadeBattle.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.CutPlay value)
    {
        return CutPlay.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.CutPlay ToEnum(this string value, Menu_OnlineRoom_Rule.CutPlay type)
    {
        // An unmatched string gives (CutPlay)2.
        return (Menu_OnlineRoom_Rule.CutPlay)CutPlay.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.FoulCount value)
    {
        return FoulCount.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.FoulCount ToEnum(this string value, Menu_OnlineRoom_Rule.FoulCount type)
    {
        // An unmatched string gives (FoulCount)2.
        return (Menu_OnlineRoom_Rule.FoulCount)FoulCount.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.OutsideCount value)
    {
        return OutsideCount.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.OutsideCount ToEnum(this string value, Menu_OnlineRoom_Rule.OutsideCount type)
    {
        // An unmatched string gives (OutsideCount)2.
        return (Menu_OnlineRoom_Rule.OutsideCount)OutsideCount.Names.TakeWhile(name => name != value).Count();
    }
    
    public static string ToName(this Menu_OnlineRoom_Rule.CriticalRate value)
    {
        return CriticalRate.Names[(int) value];
    }
    
    public static Menu_OnlineRoom_Rule.CriticalRate ToEnum(this string value, Menu_OnlineRoom_Rule.CriticalRate type)
    {
        // An unmatched string gives (CriticalRate)4; None through High convert to 0 through 3.
        return (Menu_OnlineRoom_Rule.CriticalRate)CriticalRate.Names.TakeWhile(name => name != value).Count();
    }
}
