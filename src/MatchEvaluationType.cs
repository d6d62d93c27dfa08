/// <summary>
/// How a match is rated (MatchEvaluation.Init).
/// </summary>
public enum MatchEvaluationType
{
	Showman_Main,
	Free_Main,
	Stoic_Main,
	Strong_Main,
	Hardcore_Main,
	Lucha_Main,
	Highroad_Main,
}
