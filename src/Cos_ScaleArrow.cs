/*
 * Animates a part's up/down scale arrows and turns left clicks on them into one-step scale changes
 * on Cos_ParameterSetting.inst. Update makes both arrows pulse in brightness over a 60-frame
 * cycle. ReqAnm lets a step offset the chosen arrow, which then eases back over a few frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_ScaleArrow : MonoBehaviour
{
	[SerializeField] private PartsTexEnum parts;

	private const int ColorAnmFreq = 60;
	/// <summary>
	/// Frame count of the nudge animation, also its peak offset in local units.
	/// </summary>
	private const int AnmFrm = 5;

	private int frmCnt;
	private int[] anmCnt = new int[2] { 0, 0 };
	private GameObject[] arrowObj = new GameObject[2];
	/// <summary>
	/// Resting positions saved in Awake, from which the nudge offsets are measured.
	/// </summary>
	private Vector3[] orgPos = new Vector3[2];
	private RawImage[] arrowImage = new RawImage[2];

	private void Awake()
	{
		arrowObj[0] = transform.Find("Arrow_Up").gameObject;
		arrowObj[1] = transform.Find("Arrow_Down").gameObject;
		for (int i = 0; i < 2; i++)
		{
			arrowImage[i] = arrowObj[i].GetComponent<RawImage>();
			orgPos[i] = arrowObj[i].transform.localPosition;
		}
	}

	public void OnClicked_Up(BaseEventData ed)
	{
		PointerEventData ped = (PointerEventData)ed;
		if (ped.button == PointerEventData.InputButton.Left)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Cos_ParameterSetting.inst.AddPartsScale(1);
		}
	}
	public void OnClicked_Down(BaseEventData ed)
	{
		PointerEventData ped = (PointerEventData)ed;
		if (ped.button == PointerEventData.InputButton.Left)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			Cos_ParameterSetting.inst.AddPartsScale(-1);
		}
	}

	public void ReqAnm(int idx)
	{
		anmCnt[idx] = AnmFrm;
	}

	private void Update()
	{
		frmCnt++;
		// Brightness follows a triangle wave: tick 0 gives prate 1 and col 1.0, tick 30 gives
		// prate 0 and col 0.5, tick 45 gives prate 0.5 and col 0.75.
		int tick = frmCnt % ColorAnmFreq;
		float prate = ((float)tick / (float)ColorAnmFreq) * 2.0f;
		prate -= 1.0f;
		if (prate < 0.0f)
			prate *= -1.0f;

		float col = 0.5f + prate * 0.5f;

		for (int i = 0; i < 2; i++)
		{
			arrowImage[i].color = new Color(col, col, col);
			// The counter drops before it is used, so after ReqAnm sets 5 the offsets are 4, 3, 2,
			// 1, 0. The up arrow moves up by them and the down arrow down.
			if (anmCnt[i] > 0)
				anmCnt[i]--;
			float add = anmCnt[i];
			if (i == 1)
				add *= -1;
			arrowObj[i].transform.localPosition = new Vector3(orgPos[i].x, orgPos[i].y + add, orgPos[i].z);
		}
	}
}
