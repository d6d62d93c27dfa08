/*
 * Marks a player External; its empty Update leaves input values untouched.
 */
using UnityEngine;

public class PlayerController_External : PlayerController
{
  public PlayerController_External(int pl_idx)
  {
    this.kind = PlayerControllerKind.External;
    this.plIdx = pl_idx;
  }

  public override void Update()
  {
  }
}
