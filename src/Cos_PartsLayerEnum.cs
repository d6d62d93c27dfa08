/// <summary>
/// Layer of a costume part: the colour base and nine texture layers, as indexes into the layer
/// arrays; Down is the row that adds a layer, Unknown means none.
/// </summary>
public enum Cos_PartsLayerEnum
{
	Base = 0,
	Layer1,
	Layer2,
	Layer3,
	Layer4,
	Layer5,
	Layer6,
	Layer7,
	Layer8,
	Layer9,
	Down,
	Unknown,
}
