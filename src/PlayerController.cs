/// <summary>
/// Base of the controllers that drive a player (pad, AI, network, tutorial, none, external).
/// Each frame Update fills padOn / padPush, which the player reads as its input.
/// </summary>
public class PlayerController
{
	public PlayerControllerKind kind;
	public int plIdx;

	public PadBtnEnum padOn;						///< 押されているボタン
	public PadBtnEnum padPush;						///< 押した瞬間のボタン

	public GrappleResultWork grappleResult;			///< グラップル判定結果

	/// <summary>
	/// Reads this frame's input.
	/// </summary>
	public virtual void Update()
	{
	}

	/// <summary>
	/// Hands the grapple input of this player to whoever judges the grapple; a controller without
	/// a judge sends nothing.
	/// </summary>
	public virtual void SendGrappleInputInfoToHost(GrappleInput gi)
	{
	}
}
