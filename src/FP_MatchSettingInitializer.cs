/// <summary>
/// Default rules of a promotion-mode card for each match type (the same rules the debug menu
/// uses for that type). Tournament cards get a shorter time limit so a night of bouts fits.
/// </summary>
public class FP_MatchSettingInitializer
{
	/// <summary>
	/// Builds a fresh setting on every call from the match type, then adjusts it for the card kind.
	/// Types without a case of their own get the default rules.
	/// </summary>
	public static FP_CustomMatchSetting InitCustomMatchSettings(FP_MatchKind match_kind, MatchType match_type)
	{
		FP_CustomMatchSetting setting;
		// Every case passes BarbedWire as the corner weapon.
		CornerWeapon weapon = CornerWeapon.BarbedWire;
		switch (match_type)
		{
		case MatchType.Cage:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.OnlyEscape, 30, 0, CriticalRateEnum.Normal, 0, 3, 0,
				true, false, false, false, false, true, false, false, false, weapon);
			break;
		case MatchType.BarbedWire:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.Count3, 30, 15, CriticalRateEnum.Normal, 0, 3, 0,
				false, false, false, false, false, true, false, false, false, weapon);
			break;
		case MatchType.Landmine:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.Count3, 30, 0, CriticalRateEnum.Normal, 0, 3, 0,
				false, false, false, false, false, true, true, false, false, weapon);
			break;
		case MatchType.SWA:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.OnlyGiveUp, 10, 0, CriticalRateEnum.Normal, 3, 3, 0,
				true, false, false, false, false, false, true, false, false, weapon);
			break;
		case MatchType.S1:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.OnlyGiveUp, 3, 0, CriticalRateEnum.Normal, 5, 3, 0,
				false, false, true, false, false, false, false, false, false, weapon);
			break;
		case MatchType.Gruesome:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.OnlyGiveUp, 3, 0, CriticalRateEnum.Normal, 5, 3, 0,
				false, false, false, false, false, false, false, false, false, weapon);
			break;
		default:
			setting = new FP_CustomMatchSetting(VictoryConditionEnum.Count3, 30, 0, CriticalRateEnum.Normal, 0, 3, 0,
				true, true, true, true, false, false, false, false, false, weapon);
			break;
		}

		// Only tournament cards whose RoundNum is 0 get the 15-minute limit, so a card with rounds
		// keeps the time its type gave it.
		if (match_kind == FP_MatchKind.Tournament && setting.RoundNum == 0)
		{
			setting.MatchTime = 15;
		}
		// Overwrites the CPU level for every type, whatever the constructor set.
		setting.ComLevel = FP_CmnConst.DefaultComLevel;
		return setting;
	}
}
