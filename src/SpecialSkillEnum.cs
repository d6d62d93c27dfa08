/// <summary>
/// Lists special skills from None at 0 through IshinSpirit at 21, so Num is 22 and counts None too.
/// </summary>
public enum SpecialSkillEnum{
None,
Star,
QuickReturn,
OneShotReversal,
StartDash,
Guts,
Counterattack,
OneShotKill,
Bleeding,
HardCore,
Concentration,
Flexibility,
HardBody,
SuperStar,
RecklessFighter,
Resuscitation,
FierceCounterattack,
Astuteness,
Tokon,
Monster,
AdrenalineRush,
IshinSpirit,
Num,
}
