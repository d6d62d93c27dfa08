public enum VenueEnum
{
	BigGardenArena		=0,	// 新日本プロレス　大田体育館
	SCSStadium			=1,	// 新日本プロレス　SCSスタジアム
	ArenaDeUniverso		=2,	// 新日本プロレス　アリーナ・デ・ユニバーソ
	SpikeDome			=3,	// 新日本プロレス　スパイダーDOME
	YurakuenHall		=4,	// 新日本プロレス　遊楽園ホール
	Dojo				=5,	// K-1 道場
	Cage				=6,	// ケージ
	Dodecagon			=7,	// ドデカゴン
	BarbedWire			=8, // 有刺鉄線 リングマット
	LandMine_BarbedWire	=9, // 地雷 2 リングマット
	LandMine_FluorescentLamp 	=10, // 地雷 3 リングマット

	/// <summary>
	/// Num = 11 counts the venues from 0 to 10.
	/// </summary>
	Num,
}
