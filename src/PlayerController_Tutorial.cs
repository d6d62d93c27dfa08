/// <summary>
/// Drives a tutorial opponent: outside zone 0 it is forced back toward the ring, and inside it
/// walks toward HomePos and throws a light attack after a grapple pause. While defending, it holds
/// Atk_M against pinfalls and sometimes pushes Dir_R against submissions.
/// </summary>
public class PlayerController_Tutorial : PlayerController
{
  private Player plObj;
  public UnityEngine.Vector2 HomePos = UnityEngine.Vector2.zero;
  private int atkWaitTimer;

  public PlayerController_Tutorial(Player pl)
  {
    this.plObj = pl;
    this.plIdx = pl.PlIdx;
    this.kind = PlayerControllerKind.Tutorial;
  }

  private void Process_Grapple()
  {
    if (this.plObj.State != PlStateEnum.Grapple)
    {
      this.atkWaitTimer = 6;
    }
    else
    {
      // The timer restarts at 6 whenever the player is not grappling and counts down only on
      // paused frames without a penalty, so the attack comes on the sixth such frame.
      if (this.plObj.penaltyTime > 0 || !this.plObj.animator.isAnmPause || --this.atkWaitTimer > 0)
        return;
      this.padPush = PadBtnEnum.Atk_L;
      this.padOn = PadBtnEnum.Dir_U;
    }
  }

  public override void Update()
  {
    this.padOn = PadBtnEnum.None;
    this.padPush = PadBtnEnum.None;
    if ((int) this.plObj.Zone != 0)
    {
      this.plObj.Start_ForceControl(ForceCtrlEnum.GoBackToRing);
    }
    else
    {
      this.plObj.End_ForceControl();
      // This leaves a 0.1 band on each axis: with HomePos.x at 0, x = 0.15 presses Dir_L and x =
      // 0.05 presses nothing.
      if (this.plObj.PlPos.x > this.HomePos.x + 0.1f)
        this.padOn |= PadBtnEnum.Dir_L;
      if (this.plObj.PlPos.x < this.HomePos.x - 0.1f)
        this.padOn |= PadBtnEnum.Dir_R;
      if (this.plObj.PlPos.y > this.HomePos.y + 0.1f)
        this.padOn |= PadBtnEnum.Dir_D;
      if (this.plObj.PlPos.y < this.HomePos.y - 0.1f)
        this.padOn |= PadBtnEnum.Dir_U;
    }
    this.Process_Grapple();
    if (this.plObj.isPinfallDef)
    {
      if (MatchMisc.mRate100Check(30))
        this.padPush = PadBtnEnum.Atk_M;
      this.padOn = PadBtnEnum.Atk_M;
    }
    if (!this.plObj.isSubmissionDef || !MatchMisc.mRate100Check(30))
      return;
    this.padPush = PadBtnEnum.Dir_R;
  }
}
