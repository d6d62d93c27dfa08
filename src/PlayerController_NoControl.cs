/*
 * Gives a player no input: Update clears held and pushed buttons every frame.
 */
using UnityEngine;

public class PlayerController_NoControl : PlayerController
{
  public PlayerController_NoControl(int pl_idx)
  {
    this.kind = PlayerControllerKind.NoControl;
    this.plIdx = pl_idx;
  }

  public override void Update()
  {
    this.padOn = PadBtnEnum.None;
    this.padPush = PadBtnEnum.None;
  }
}
