using System;

/// <summary>
/// Lobby chat message "RULE" (the host's 32 rule values) or "RQRL" (a request for them).
/// </summary>
[Serializable]
public class Send_MatchRules
{
	public string	type;
	public int[]	rules = new int[32];
}
