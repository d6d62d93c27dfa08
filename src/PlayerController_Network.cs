/*
 * Takes a player's input from the network layer: Update copies held and pushed buttons, the frame
 * number and the grapple result, and grapple input goes out through Network.
 */
using UnityEngine;

public class PlayerController_Network : PlayerController
{
  public PadPort port;
  public int frame;

  public PlayerController_Network(PadPort pad_port, int pl_idx)
  {
    this.kind = PlayerControllerKind.NetCom;
    this.port = pad_port;
    this.plIdx = pl_idx;
  }

  public override void SendGrappleInputInfoToHost(GrappleInput gi)
  {
    MonoSingleton<Network>.instance.SendGrappleInputInfo(this.plIdx, gi);
  }

  public override void Update()
  {
    // Nothing is cleared first, so on a frame without synced input the previous values stay in
    // place.
    if (!MonoSingleton<Network>.instance.IsSyncInputData())
      return;
    PadData inputData = MonoSingleton<Network>.instance.GetInputData((int) this.port);
    this.padOn = (PadBtnEnum) inputData.PadOn;
    this.padPush = (PadBtnEnum) inputData.PadPush;
    this.frame = inputData.Frame;
    this.grappleResult = MonoSingleton<Network>.instance.GetGrappleResult(this.plIdx);
  }
}
