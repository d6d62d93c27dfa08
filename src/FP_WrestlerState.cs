/// <summary>
/// Wrestler states; trust stays fixed while Retired or Missing unless forced.
/// </summary>
public enum FP_WrestlerState
{
	OK,
	Renting,
	Training,
	InHospital,
	Missing,
	Retired
}
