/*
 * Maps each LayerEnum value to a Unity layer index by name once, so callers can look layers up by
 * enum.
 */
using UnityEngine;

/* レイヤーは全部属していい
  手前にある時はプレイヤーはレイヤー以下の物の手前
  奥にある時はプレイヤーはレイヤー以下の物の奥に表示される

  となっているが

  フロント・ウォール・リングについて
  手前にある時はプレイヤーはレイヤー以下の物の手前
  奥にある時はプレイヤーはレイヤー同士で

  手前になっていても奥になってしまう オブジェクトがある
 */
public class LayerMan {
	public static int[] layerID;

	private static string[] LayerNameTbl = new string [] {
		"BackAudienceSeats_Player",
		"StageWall_Player",
		"Ring_Player",
		"BackRope_Player",
		"SideCorner_Player",
		"FrontRope_Player",
		"FrontIronPillar_Player",
		"FrontCage_Player",
		"FrontIronPillar_Player",
	};

	/// <summary>
	/// Must run before GetLayerID; NameToLayer gives -1 for a name not defined in the project.
	/// </summary>
	public static void Init() {
		layerID = new int[(int)LayerEnum.Num];
		for( LayerEnum k=LayerEnum.BackAudienceSeats; k<LayerEnum.Num; k++ ){
			layerID[(int)k] = LayerMask.NameToLayer( LayerNameTbl[(int)k] );
		}
	}

	public static int GetLayerID( LayerEnum layer ) {
		if( (layer < LayerEnum.BackAudienceSeats) || (layer >= LayerEnum.Num) ) {
			return 0;
		}
		return layerID[(int)layer];
	}
}
