/// <summary>
/// Chunks of savedata.dat, in the order SaveData_SaveFunc.MakeSaveFuncTbl writes them. The value
/// is stored in the chunk list and indexes SaveData.ChunkDataVerList and the load table.
/// </summary>
public enum SaveDataChunkKind
{
	OptionSettings,
	RemapData,
	MenuSettings,
	Statistics,
	EditWrestler,
	EditReferee,
	EditRing,
	Organization,
	Group,
	PresetWrestlerGroup,
	WrestlerDispOrder,
	MoveName,
	TitleMatch,
	Achievement,
	Mission,
	OnlineRecords,
	Workshop,
	DLCInfo,
	FPProgressData,
	StoryMode,
	Misc,
	Max,
}
