/// <summary>
/// Kinds of lobby chat message, by the "type" each carries (SteamGameClient.GetChatMessageType).
/// </summary>
public enum CHAT_MESSAGE_TYPE
{
	NOTHING,
	CHAT_TEXT,				// CHAT
	INFOMATION,				// INFO
	WRESTLER_DATA,			// WDAT
	WRESTLER_COSTUME,		// COST
	NETWORK_RESPONSE,		// RESP
	MATCH_RECORD,			// MREC
	MATCH_READY,			// MRDY
	UPDATE_WRESTLER_COMB,	// WCMB
	ERASE_WRESTLER_DATA,	// ERWD
	UPDATE_RULES,			// RULE
	RequestRuleSettings,	// RQRL
	WRESTLER_DATA_F,		// WDTF
	WRESTLER_DATA_B,		// WDTB
}
