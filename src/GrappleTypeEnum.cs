/// <summary>
/// The kind of grapple a player is in (Player.grappleType).
/// </summary>
public enum GrappleTypeEnum
{
	Normal,
	Corner,
	Corner_2Platoon,
	Corner_3Platoon,
	Front_2Platoon_Def,
	Front_3Platoon_Def,
	Back_Atk,
	Back_Def,
	Back_2Platoon_Def,
	Back_3Platoon_Def,
	Gaburi_Atk,
	Gaburi_Def,
	Mount_Atk,
	Mount_Def,
	BackMount_Atk,
	BackMount_Def,
	Front_OnCorner_Atk,
	Front_OnCorner_Def,
	Back_OnCorner_Atk,
	Back_OnCorner_Def,
	Apron_Outside,
}
