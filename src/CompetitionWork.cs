/*
 * Holds one reusable per-match slot: attack and defence player indexes (-1 when unset) and three
 * counters, all cleared by Init.
 */
using UnityEngine;

// 試合進行時の操作キャラ情報（保存するもの）


public class CompetitionWork
{
	public bool used;
	public int atkPlIdx;
	public int defPlIdx;
	public int pushCnt;
	public int timesCnt;
	public int score;

	public CompetitionWork()
	{
		Init();
	}

	public void Init()
	{
		used = false;
		atkPlIdx = -1;
		defPlIdx = -1;
		pushCnt = 0;
		timesCnt = 0;
		score = 0;
	}
}
