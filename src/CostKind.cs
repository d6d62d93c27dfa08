/// <summary>
/// Index of FP_ProgressData.costList, one per expense row of the monthly balance after the
/// broadcast row (Dialog_OrgMonthlyClosing); InitialInvestment is the equipment row.
/// </summary>
public enum CostKind
{
	InitialInvestment,
	ScheduleInvite,
	Scout,
	Contract,
	Goods,
	ShortEntry,
	Overhead,
	Num
}
