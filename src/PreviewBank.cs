/*
 * Holds the playback state for one animation preview: the animation data being shown, a display
 * counter, the loop return points with loop count and progress, the fall timing, the current form,
 * and the preview's parent object and renderer.
 */
using UnityEngine;

internal class PreviewBank
{
    // 準備完了フラグ
    public bool mPreviewValid;
    public bool                         mPlaying;
    public WrestlerAnmData  anmData;
    public int  dispCnt;			// 表現Cnt
    public int  anmIdx;				// 設定アニメ
    public int  loopReturnPoint;	// ループ戻しポイントとなるモーションイベントID
    public int  loopReturnTo;		// ループ戻し先ポイントとなるモーションイベントID
    public int  loopNum;			// ループ回数
    public int  loopCnt;			// ループ済み回数

    public int  fallTiming;			// フォール開始タイミング（モーションイベントIDで指定）
    public int  currentFormIdx;     //フォームの番号の入れ物
    public GameObject mPreviewObjParent;
    public FormRenderer ren;
    public FormDispInfo info;
    public PreviewBank()
    {
    }
    /// <summary>
    /// Resets only the animation, counter, loop and fall fields, with loopNum going back to 1
    /// rather than 0; mPreviewValid, mPlaying, currentFormIdx and the preview objects keep their
    /// values.
    /// </summary>
    public void Initialize()
    {
        anmData = null;
        anmIdx = 0;
        dispCnt = 0;
        loopReturnPoint = 0;
        loopReturnTo = 0;
        loopNum = 1;
        loopCnt = 0;
        fallTiming = 0;
    }
}
