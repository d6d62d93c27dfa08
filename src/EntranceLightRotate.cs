/*
 * Cycles a light between an on phase lasting RotateDefSec and an off phase lasting RotateNonSec.
 * RotateTime is the one timer shared by both phases: Update adds the frame time to it and resets
 * it to zero at each phase change. During the on phase the object can slerp between two random
 * orientations while its alpha fades in over the first FeedRate part of the phase and fades out
 * over the last part. The colour goes to the SpriteRenderer when SpriteColorProcess is set,
 * otherwise to the material's _TintColor when it has one. Start turns the inspector RotateTime
 * into a starting offset within the cycle.
 */
using UnityEngine;

public class EntranceLightRotate : MonoBehaviour
{
	[Header("■点灯時間（１周期・秒)")]
	public float RotateDefSec = 3.0f;
	[Header("■消灯時間（１周期・秒)")]
	public float RotateNonSec = 3.0f;
	[Header("■フェードイン／アウト時間(割合)")]
	public float FeedRate = 0.25f;

	[Header("■アルファ最大値")]
	public float AlphaMax = 0.25f;

	[Header("■オブジェクト回転")]
	public bool RotateProcess = true;							//ローテート処理
	[Header("■マテリアルのTint Color(RGB)変更")]
	public bool MaterialProcess_rgb = false;		//MatToRGB処理
	[Header("■マテリアルのTint Color(A)変更")]
	public bool MaterialProcess_a = true;			//MatToA処理
	[Header("■スプライトのColor(RGBA)変更")]
	public bool SpriteColorProcess= false;					//SpriteColor変更処理

	[Header("■カラー値テンポラリ(更新用)")]
	[ColorUsage(false)]
	public Color LightColor;									//現在のカラー値
	[Header("■カラー値テンポラリ(加算値)")]
	public Color AddColor;										//カラー加算値
	[Header("■カラー値テンポラリ(初期値)")]
	public Color DefColor;										//カラー元値
	[Header("■ディレイ時間(秒)")]
	public float RotateTime;									//回転時間

	Quaternion StartRotate;
	Quaternion GoalRotate;
	int RangeAngle_X	= 20;									//X回転の幅
	int RangeAngle_Y	= 40;									//Y回転の幅

	bool LightState		= true;
	float LightAlphaIn;
	float LightAlphaOut;
	Color TempColor;
	bool HasTintColor;											//TintColorの有無
	bool CounterResetFlag = false;			//色減算用のカウンタリセット用

	void OnValidate()
    {
		RotateDefSec = Mathf.Clamp(RotateDefSec, 0.1f, 10f);
		// RotateTime acts as an offset into the full on-plus-off cycle.
		RotateTime = Mathf.Clamp(RotateTime, 0.0f, RotateDefSec + RotateNonSec);
		// Keeping FeedRate below 0.5 keeps the fade-in end before the fade-out start, so the two
		// ramps never overlap.
		FeedRate = Mathf.Clamp(FeedRate, 0.01f, 0.49f);
	}

	void Start()
    {
		if (MaterialProcess_rgb || MaterialProcess_a)
        {
			// Renderer.material makes a per-renderer copy of the material, so tint changes affect
			// only this object.
			HasTintColor = this.GetComponent<Renderer> ().material.HasProperty ("_TintColor");
			if (HasTintColor)
            {
				DefColor = this.GetComponent<Renderer> ().material.GetColor ("_TintColor");
			}
		}

		// An offset past the on phase starts in the off phase with the remainder already elapsed.
		// For example, with RotateDefSec 3, RotateNonSec 3 and RotateTime 4, the light stays off
		// for 1 s already counted and comes on after 2 more seconds.
		if (RotateTime > RotateDefSec)
        {
			LightState = false;
			RotateTime = RotateTime - RotateDefSec;
			
			if (MaterialProcess_a || SpriteColorProcess)
				TempColor = LightColor;
			else
				TempColor = DefColor;
			
			// Zero alpha hides the light for the off phase it starts in.
			TempColor.a = 0.0f;
			
			if (SpriteColorProcess)
            {
				this.GetComponent<SpriteRenderer> ().color = TempColor;
			}
            else if (HasTintColor)
            {
				this.GetComponent<Renderer> ().material.SetColor ("_TintColor", TempColor);
			}
		}

		// Example: 3 s × 0.25 gives a 0.75 s fade-in, and the fade-out starts at 2.25 s.
		LightAlphaIn = RotateDefSec * FeedRate;
		LightAlphaOut = RotateDefSec - LightAlphaIn;
	}

	void Update ()
    {
		if (LightState)
        {
			// The flag is set only when an off phase ends, so new random orientations are picked
			// at the start of each on phase that follows an off phase. The first on phase keeps
			// whatever StartRotate and GoalRotate already hold.
			if (CounterResetFlag && RotateProcess)
            {
				CounterResetFlag = false;
				// The angles are centred on 160° about X and 45° about Y, with offsets from
				// MatchRandom.RangeMisc bounded by ±RangeAngle_X and ±RangeAngle_Y.
				StartRotate = Quaternion.Euler (160 + MatchRandom.RangeMisc (-RangeAngle_X, RangeAngle_X), 45 + MatchRandom.RangeMisc (-RangeAngle_Y, RangeAngle_Y), 0);
				GoalRotate = Quaternion.Euler (160 + MatchRandom.RangeMisc (-RangeAngle_X, RangeAngle_X), 45 + MatchRandom.RangeMisc (-RangeAngle_Y, RangeAngle_Y), 0);
			}
			
			if (MaterialProcess_rgb || SpriteColorProcess)
				TempColor = new Color ((LightColor.r + AddColor.r), (LightColor.g + AddColor.g), (LightColor.b + AddColor.b));
			else
				TempColor = DefColor;
			
			if (RotateProcess)
				transform.rotation = Quaternion.Slerp (StartRotate, GoalRotate, RotateTime / RotateDefSec);
			
			TempColor.a = AlphaMax;
			
			// Fade-in example with a 0.75 s ramp and AlphaMax 0.25: at 0.375 s alpha is 0.125.
			if (RotateTime < LightAlphaIn)
				TempColor.a = RotateTime / LightAlphaIn * AlphaMax;
			// The fade-out reuses LightAlphaIn as its length, so both ramps are equal. Example: at
			// 2.7 s, (3 − 2.7) / 0.75 × 0.25 gives 0.1.
			if (RotateTime > LightAlphaOut)
				TempColor.a = (RotateDefSec - RotateTime) / LightAlphaIn * AlphaMax;
			
			if (SpriteColorProcess)
				this.GetComponent<SpriteRenderer> ().color = TempColor;
			else if (HasTintColor)
				this.GetComponent<Renderer> ().material.SetColor ("_TintColor", TempColor);
			
			// The timer moves on after drawing, so each frame shows the time it started with.
			RotateTime += Time.deltaTime;
			
			// Any overshoot past RotateDefSec is dropped when the timer resets, and the light is
			// left at zero alpha for the off phase.
			if (RotateTime > RotateDefSec)
            {
				RotateTime = 0.0f;
				
				if (MaterialProcess_a || SpriteColorProcess)
					TempColor = LightColor;
				else
					TempColor = DefColor;
				
				TempColor.a = 0.0f;
				
				if (SpriteColorProcess)
					this.GetComponent<SpriteRenderer> ().color = TempColor;
				else if (HasTintColor)
					this.GetComponent<Renderer> ().material.SetColor ("_TintColor", TempColor);
				
				LightState = false;
			}

		}
        else
        {
			// The off phase only counts time and changes nothing visible.
			RotateTime += Time.deltaTime;
			if (RotateTime > RotateNonSec)
            {
				RotateTime = 0.0f;
				CounterResetFlag = true;
				LightState = true;
			}
		}
	}
}
