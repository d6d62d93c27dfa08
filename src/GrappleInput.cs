/*
 * Plain data records: STR_FLYSETUP holds flight parameters that Init zeroes, and GrappleInput
 * holds an opponent index, a timer and pad button state. Clear resets GrappleInput, Set copies
 * another instance field by field, and IsValid reads only opponentPlIdx.
 */
using UnityEngine;

public class STR_FLYSETUP
{
	public float range;
	public int frame;
	public float V0;
	public float DestHeight;
	public int flyTarget;
	public int miss;
	public float zpps;
	public float xpps;
	public Vector2 homingDir;
	public float homingAng;

	public STR_FLYSETUP()
	{
	}

	public void Init()
	{
		range = 0f;
		frame = 0;
		V0 = 0f;
		DestHeight = 0f;
		flyTarget = 0;
		miss = 0;
		zpps = 0f;
		xpps = 0f;
		homingDir = Vector2.zero;
		homingAng = 0f;
	}
}


public class GrappleInput
{
	public int		opponentPlIdx;
	public int		opponentPlIdx_3P;
	public int		opponentPlIdx_4P;
	public int		time;
	public PadBtnEnum	padPush;
	public PadBtnEnum	padOn;

	public GrappleInput()
	{
		Clear();
	}

	public void Clear()
	{
		// -1 marks no opponent; IsValid is true only when opponentPlIdx is zero or more, whatever
		// the 3P and 4P indexes hold.
		opponentPlIdx = -1;
		opponentPlIdx_3P = -1;
		opponentPlIdx_4P = -1;
		time = 0;
		padPush = 0;
		padOn = 0;
	}

	public void Set(GrappleInput gi)
	{
		opponentPlIdx = gi.opponentPlIdx;
		opponentPlIdx_3P = gi.opponentPlIdx_3P;
		opponentPlIdx_4P = gi.opponentPlIdx_4P;
		time = gi.time;
		padPush = gi.padPush;
		padOn = gi.padOn;
	}

	public bool IsValid()
	{
		if (opponentPlIdx >= 0)
			return true;

		return false;
	}
}
