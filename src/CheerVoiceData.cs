namespace cwcompfw
{
	/// <summary>
	/// Counts of a cheer voice set: the one-shot clips come first and the loops after them, in the
	/// order of CheerVoiceEnum (Menu_SoundManager.Load_CheerVoice).
	/// </summary>
	public static class CheerVoiceData
	{
		public const int VOICE_ONESHOT_NUM = (int)CheerVoiceEnum.LoopCheer_S;
		public const int VOICE_LOOP_NUM = CheerVoiceEnum.Num - CheerVoiceEnum.LoopCheer_S;
	}
}
