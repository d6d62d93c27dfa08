/*
 * Plays match sound effects, referee sounds and referee voices through Menu_SoundManager, adding
 * pad vibration, a breath effect and an out-of-ring substitution for the player given by pl_idx.
 * PlayMatchSE and PlayRefereeSE share one per-id countdown that Update lowers each frame, so a
 * played id is ignored until two Update calls pass. Awake publishes the instance in inst.
 */
using UnityEngine;

public class MatchSEPlayer : MonoBehaviour
{
static	public 		MatchSEPlayer	inst ;

const	int			RefeSETop = 82 ;

const	int			RSE_WRS_TOP = 106 ;

const	int			SE_NUM = 109 ;
		/// <summary>
		/// One slot per sound id, set to 2 on play; a nonzero slot drops further requests for that
		/// id from either play method.
		/// </summary>
		int[]		rfs_se_wait_list = new int[ SE_NUM ] ;

		void	Awake()
		{		inst = this ;
		}

public	void		PlayMatchSE( MatchSEEnum seid , float vol = 1.0f , int pl_idx = -1 )
		{		if ( (int)seid >= SE_NUM )
				{	return ;
				}
				Player	pl = PlayerMan.GetInst().GetPlObj( pl_idx ) ;
				if ( (int)seid < 0 )
				{	return ;
				}
				MatchSEParam	sep_ptr = MatchSEData.GetMatchSEParam( seid ) ;

				if ( pl )
				{		// 振動のオプション設定
						if ( pl.isVibratePad )
						{		int	vbt = sep_ptr.vibTime ;
								if ( vbt <= 0 )
								{	vbt = 10 ;
								}
								// vbt ends between 1 and 60 frames (0 or less becomes 10);
								// dividing by 60 gives seconds, e.g. 10 gives about 0.167 s.
								if ( vbt >= 60 )
								{	vbt = 60 ;
								}
								if ( sep_ptr.vibLevel_Large != 0f || sep_ptr.vibLevel_Small != 0f )
								{		if ( pl.plCont_Pad != null )
										{	GamePadMan.SetVibration( pl.plCont_Pad.port , sep_ptr.vibLevel_Large , vbt / 60.0f ) ;
										}
								}
						}

						// 毒の息用足のエフェクト
						if ( seid == MatchSEEnum.PoisonBreath ||
							 seid == MatchSEEnum.BigFire )
						{	pl.PlayBreathEffect() ;
						}

						// Footstep sounds are dropped when the foot texture is empty or
						// the player is outside the ring. They return before the repeat check and
						// so never block a later footstep.
						if ( seid == MatchSEEnum.Shoes )
						{	if ( string.IsNullOrEmpty( pl.costumeData.layerTex[ (int)PartsTexEnum.Foot ,0 ] ) )
							{	return ;
							}
							if ( pl.FormRen.pos_OutOfRing )
							{	return ;
							}
						}
						// On-mat impacts become FALLOUT when the player is outside the ring; the
						// swap happens before the repeat check, so FALLOUT's slot is the one
						// consulted.
						if ( seid == MatchSEEnum.DownOnMat ||
							 seid == MatchSEEnum.SuicideOnMat ||
							 seid == MatchSEEnum.PoundingOnMat ||
							 seid == MatchSEEnum.QuickOnMat ||
							 seid == MatchSEEnum.BombAttackOnMat ||
							 seid == MatchSEEnum.FallOnMat ||
							 seid == MatchSEEnum.DownAttack ||
							 seid == MatchSEEnum.DropDownAttackOnMat ||
							 seid == MatchSEEnum.SPDROPD )
						{	if ( pl.FormRen.pos_OutOfRing )
							{	seid = MatchSEEnum.FALLOUT ;
							}
						}
				}
				// Like vibration and the breath effect, this runs before the repeat check, so the
				// critical display appears even when the sound is dropped.
				if ( seid == MatchSEEnum.BreakJoint )
				{	MatchUI.inst.Show_Critical( true ) ;
				}

				// 2013/06/02 連続でSE再生しないようにしてみる
				if ( rfs_se_wait_list[ (int)seid ] != 0 )
				{	return ;
				}
				rfs_se_wait_list[ (int)seid ] = 2 ;
				Menu_SoundManager.Play_MatchSE( seid , vol ) ;
		}

public	void		PlayRefereeSE( MatchSEEnum seid )
		{		if ( (int)seid >= SE_NUM )
				{	return ;
				}
				Referee		rfs = RefereeMan.GetInst().GetRefereeObj() ;
				if ( !rfs )
				{	return ;
				}
				if ( (int)seid < 0 )
				{	return ;
				}

				float	vol = 1.0f ;
				// 2013/06/02 連続でSE再生しないようにしてみる
				if ( rfs_se_wait_list[ (int)seid ] != 0 )
				{	return ;
				}
				rfs_se_wait_list[ (int)seid ] = 2 ;
				Menu_SoundManager.Play_MatchSE( seid , vol ) ;
		}

/// <summary>
/// In fast-forward after the fade finishes, a voice plays only on frames where MchFrameCnt is a
/// multiple of 20 (0, 20, 40…); voices use no repeat slot.
/// </summary>
public	void		PlayRefereeVoice( RefeVoiceEnum vid )
		{		if ( MatchMain.GetInst().isFastForwardMatch && Fade.GetInst().IsFadeFinish() )
				{	if ( MatchMain.GetInst().MchFrameCnt % 20 != 0 )
					{	return ;
					}
				}
				Referee		rfs = RefereeMan.GetInst().GetRefereeObj() ;
				if ( !rfs )
				{	return ;
				}
				Menu_SoundManager.Play_RefereeVoice( vid , 1.0f ) ;
		}

const	float		SE_VOLUME_MAX = 255.0f ;
		void	Update()
		{		for ( int ii = 0 ; ii < SE_NUM ; ii ++ )
				{	if ( rfs_se_wait_list[ ii ] > 0 )
					{	rfs_se_wait_list[ ii ] -- ;
					}
				}
		}
}
