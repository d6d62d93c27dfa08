/*
 * Settles grapple clashes between pairs of eight player slots by comparing when each side pressed.
 * Each frame Update resets every result, starts a countdown for each waiting input, and then pairs
 * each valid input with the valid input of the slot it names as its opponent. Judge picks the
 * earlier press as the winner. If a countdown runs out first, the waiting slot wins by default.
 * Online, only the host runs this: it copies inputs from Network and sends the result array after
 * each judged pair.
 */
using UnityEngine;

public class GrappleResultWork
{
    public GrappleResultEnum result;
    public PadBtnEnum padPush;				// プレスしたキー情報
    public PadBtnEnum padOn;				// オンしたキー情報

    public GrappleResultWork()
    {
    }

    /// <summary>
    /// Resets all three fields, whereas Update resets only result each frame, so padPush and padOn
    /// keep the last win's keys until a later win overwrites them.
    /// </summary>
    public void Clear()
    {
        result = GrappleResultEnum.NoResult;
        padPush = default(PadBtnEnum);
        padOn = default(PadBtnEnum);
    }
}

public class GrappleHost : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until an instance wakes.
    /// </summary>
    public static GrappleHost inst;

    // ネットに送信するようなシリアライズされた情報はこっち
    private GrappleInput[] grappleInput = new GrappleInput[8];
    /// <summary>
    /// Indexed by player slot and read directly by callers. Awake creates the entries once, and
    /// later code reuses them rather than replacing them.
    /// </summary>
    public GrappleResultWork[] grappleResult = new GrappleResultWork[8];

    /// <summary>
    /// Frames left before a slot's pending input wins by default. A value of zero or below means no
    /// countdown is running.
    /// </summary>
    private int[] waitTimer = new int[8];


    private void Awake()
    {
        inst = this;

        for (int i = 0; i < 8; i++)
        {
            grappleInput[i] = new GrappleInput();
            grappleResult[i] = new GrappleResultWork();
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // オフラインテスト用
    public void SendGrappleInputInfo_ForOfflineTest(int pl_idx, GrappleInput gi)
    {
        // Passes gi to the slot's existing GrappleInput through Set instead of replacing the array
        // entry.
        GrappleInput myInfo = grappleInput[pl_idx];
        myInfo.Set(gi);
    }

    // オフラインテスト用
    public GrappleResultWork GetGrappleResult_ForOfflineTest(int pl_idx)
    {
        // Any index outside 0..7 yields null instead of throwing.
        if (0 <= pl_idx && pl_idx < 8)
        {
            return grappleResult[pl_idx];
        }

        return null;
    }

    // 押し合い判定処理
    public void Judge(int pl_idx_1, int pl_idx_2)
    {
        GrappleInput pl_1 = grappleInput[pl_idx_1];
        GrappleInput pl_2 = grappleInput[pl_idx_2];

        // If either side is invalid, nothing is written, and both results keep the NoResult set
        // earlier in the frame.
        if (!pl_1.IsValid() || !pl_2.IsValid())
        {
            return;
        }

        GrappleResultWork gr_1 = grappleResult[pl_idx_1];
        GrappleResultWork gr_2 = grappleResult[pl_idx_2];

        // 先に押した方が勝ち(遅かった方が負け)
        if (pl_1.time < pl_2.time)
        {
            gr_1.result = GrappleResultEnum.Win;
            gr_1.padPush = pl_1.padPush;
            gr_1.padOn = pl_1.padOn;

            gr_2.result = GrappleResultEnum.Lose;
        }
        else if (pl_1.time > pl_2.time)
        {
            gr_1.result = GrappleResultEnum.Lose;
            
            gr_2.result = GrappleResultEnum.Win;
            gr_2.padPush = pl_2.padPush;
            gr_2.padOn = pl_2.padOn;
        }
        else
        {
            // 大抵は片方ずつの入力だから同時押しの場合は1P優先でいいぞー
            gr_1.result = GrappleResultEnum.Win;
            gr_1.padPush = pl_1.padPush;
            gr_1.padOn = pl_1.padOn;

            gr_2.result = GrappleResultEnum.Lose;
        }

        // 使用完了したのでクリア
        pl_1.Clear();
        pl_2.Clear();
    }

    private bool IsPlIdxInRange(int pl_idx)
    {
        // Guards the opponent index taken from input data against both arrays.
        return 0 <= pl_idx && pl_idx < grappleInput.Length && pl_idx < grappleResult.Length;
    }

    // Update is called once per frame
    public void Update()
    {
        // オンライン中
        if (GlobalParam.flg_IsOnline)
        {
            // Returns before the result reset, so a non-host never touches grappleResult here.
            if (!Network.instance.IsHost())
            {
                // ホスト以外はUpdate()でやることは何もない
                return;
            }

            // 待機中のためスキャンせず抜ける
            if (Network.instance.MatchMode_Logic())
            {
                return;
            }

            // ネットワーク切断中
            if (Network.instance.Match_Disconnect)
            {
                return;
            }

            // ネットから受信した入力情報を取り込む
            for (int pIdx = 0; pIdx < 8; pIdx++)
            {
                // Replaces the array entries with the objects from Network, so inputs set through
                // the offline test method are not used online.
                grappleInput[pIdx] = Network.instance.GetGrappleInput(pIdx);
            }
        }

        MatchSetting ms = GlobalWork.inst.MatchSetting;

        // Result初期化
        for (int pIdx = 0; pIdx < 8; pIdx++)
        {
            GrappleResultWork res = grappleResult[pIdx];
            res.result = GrappleResultEnum.NoResult;
        }

        // 受付ちゃきましたら状態開始しまして
        for (int pIdx = 0; pIdx < 8; pIdx++)
        {
            GrappleInput gInput = grappleInput[pIdx];

            // 次の入力
            if (!gInput.IsValid())
            {
                continue;
            }

            // 受付開始したので残り時間生成してあげて
            if (waitTimer[pIdx] <= 0)
            {
                // The countdown is set only when none is running, so an input waiting across
                // frames keeps its countdown. Example: with comDelayModeTimeOut 30, the timer
                // drops to 29 in this same frame and times out on the 30th frame.
                waitTimer[pIdx] = ms.comDelayModeTimeOut;
            }
        }

        // 判定しまして帰り待ち情報つくって、ついでに入力情報だけクリア
        for (int plIdx_1 = 0; plIdx_1 < 8; plIdx_1++)
        {
            int plIdx_2 = plIdx_1;

            // 入力のあった仁義のひと
            GrappleInput gInput = grappleInput[plIdx_2];
            if (!gInput.IsValid())
            {
                continue;
            }

            // 相手の仁義のひと
            int plIdx_2_Opponent = gInput.opponentPlIdx;
            if (!IsPlIdxInRange(plIdx_2_Opponent))
            {
                continue;
            }
            GrappleInput gInput_Opponent = grappleInput[plIdx_2_Opponent];
            if (!gInput_Opponent.IsValid())
            {
                continue;
            }

            // 判定アワっちゃいまして
            this.Judge(plIdx_2, plIdx_2_Opponent);

            // 判定した情報がネットから帰ってくるまで入力情報だけ消しておしまいー
            gInput.Clear();
            gInput_Opponent.Clear();
            // Zeroing both timers lets the next input from either slot start a fresh countdown.
            waitTimer[plIdx_2] = 0;
            waitTimer[plIdx_2_Opponent] = 0;

            // The full array is sent once per judged pair inside the loop, so two clashes in one
            // frame send it twice.
            if (GlobalParam.flg_IsOnline)
            {
                // ネット状態では送りまくっちまえ！
                Network.instance.SendGrappleResult(grappleResult);
            }
        }

        // 受付中データのタイマー消費いたしまして
        for (int plIdx = 0; plIdx < 8; plIdx++)
        {
            // 入力のあった仁義のひと
            GrappleInput gInput = grappleInput[plIdx];
            if (!gInput.IsValid())
            {
                continue;
            }

            // The countdown only runs while this slot still holds an unanswered valid input; a
            // clash settled above has already cleared both inputs and reset both timers.
            waitTimer[plIdx]--;

            // この時タイムアウトしてるのは相手サボってるから判定、入力情報消して終わろう
            if (waitTimer[plIdx] <= 0)
            {
                // The waiting slot wins whatever its opponent holds.
                int plIdx_2 = plIdx;

                // 入力のあった仁義のひと
                GrappleInput gInput_2 = grappleInput[plIdx_2];

                // 相手の仁義のひと
                int plIdx_2_Opponent = gInput_2.opponentPlIdx;
                if (!IsPlIdxInRange(plIdx_2_Opponent))
                {
                    // An out-of-range opponent drops the input without setting any result.
                    gInput_2.Clear();
                    continue;
                }
                GrappleInput gInput_2_Opponent = grappleInput[plIdx_2_Opponent];
                
                GrappleResultWork gr_2 = grappleResult[plIdx_2];
                GrappleResultWork gr_2_Opponent = grappleResult[plIdx_2_Opponent];
                gr_2.result = GrappleResultEnum.Win;
                gr_2.padPush = gInput_2.padPush;
                gr_2.padOn = gInput_2.padOn;

                // The opponent loses without pad info. Both timers stay as they are, and the
                // slot's next valid input restarts its countdown.
                gr_2_Opponent.result = GrappleResultEnum.Lose;

                // 使用完了したのでクリア
                gInput_2.Clear();
                gInput_2_Opponent.Clear();
            }
        }
    }
}
