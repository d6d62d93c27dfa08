public enum CheerType
{
	Normal = 0,		// 通常の歓声
	Submission,		// 関節技系の歓声
	Choke,			// チョークスリーパー系の歓声
}
