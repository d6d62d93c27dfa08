/// <summary>
/// Kinds of match-setting lists. The value is the row of Dialog_BattleConfig_Param.ListItemDataList,
/// so the order follows that table.
/// </summary>
public enum MatchConfigOptionKind
{
	ONOFF,
	GAME_SPEED,
	SETTLE_TYPE1,
	SETTLE_TYPE2,
	MATCH_TYPE,
	BATTLE_TIME,
	BATTLE_TIME_LI,
	BATTLE_TIME2,
	BATTLE_COUNT,
	COM_LEVEL,
	CRITICAL_LEVEL,
	DEADLYWEAPON_NUM,
	EXPLOSION_TIME,
	ROUND_COUNT,
	TKO_COUNT,
	CORNER_OPTION,
	MATCH_BGM,
	POINT_TYPE,
	BLOCK_COUNT,
	TOURNAMENT_FINAL_MATCH_NUM,
	GROUP,
	MATCH_STYLE,
	IntrutionRate,
	TICKET,
	DUMMY,
	RETURN,
}
