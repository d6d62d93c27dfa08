/*
 * Feeds a player the held and newly pressed buttons of one pad port from GamePadMan each frame,
 * and routes grapple input and results through GrappleHost's offline-test calls.
 */
using UnityEngine;

public class PlayerController_GamePad : PlayerController
{
  public PadPort port;

  public PlayerController_GamePad(PadPort pad_port, int pl_idx)
  {
    this.kind = PlayerControllerKind.Pad;
    this.port = pad_port;
    this.plIdx = pl_idx;
  }

  public override void SendGrappleInputInfoToHost(GrappleInput gi)
  {
    GrappleHost.inst.SendGrappleInputInfo_ForOfflineTest(this.plIdx, gi);
  }

  public override void Update()
  {
    this.padOn = GamePadMan.padOn[(int) this.port];
    this.padPush = GamePadMan.padPush[(int) this.port];
    this.grappleResult = GrappleHost.inst.GetGrappleResult_ForOfflineTest(this.plIdx);
  }
}
