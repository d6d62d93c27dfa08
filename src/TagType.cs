/// <summary>
/// Lists five kinds from Single at 0 to Mixed at 4; Num is 5, Unknown -1.
/// </summary>
public enum TagType {
	Single,
	Tag,

	SixManTag,
	EightManTag,

	Mixed,

	Num,
	Unknown = -1
};
