/*
 * Runs the uninstall progress panel: a dots animation while work is pending, then an OK or NG
 * image and a result message. A caller can run UninstallData as a coroutine, which animates for
 * three seconds, shows the OK image and calls onUninstallSuccess. It can instead wrap its own work
 * between StartUninstallItemAnimation and StopUninstallItemAnimation. Update advances the dots
 * only while m_Phase is UninstallData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// <para>ワークショップのアンインストール中処理</para>
/// </summary>
public class Menu_Workshop_Uninstalling : Menu_Workshop_MenuBase
{
	public enum eResult
	{
		Success,
		Failed,	//何らかの問題で失敗した場合

		Max
	}

	private enum ePhase
	{
		UninstallData,
		Result,
		Exit,

		Max
	}

	/// <summary>
	/// Seconds since the last dot step. It is reset to zero rather than reduced by the interval, so
	/// each step takes at least TextUpdateInterval.
	/// </summary>
	private float m_Time;

	[SerializeField]
	[Header("テキストの更新間隔")]
	private float TextUpdateInterval = 0.1f;

	[SerializeField]
	[Header("テキストアニメーションのドットの最大数")]
	private int DotMaxNum = 4;
	/// <summary>
	/// Number of dots shown. It runs from 0 to DotMaxNum, and one step past that clears the text.
	/// </summary>
	private int m_DotCnt;

	private string m_DotText = string.Empty;

	[SerializeField]
	private Text m_UninstallDotText = default;

	[SerializeField]
	private GameObject m_UninstallOk = default;

	[SerializeField]
	private GameObject m_UninstallNG = default;

	[SerializeField]
	private Text m_ResultText;

	[SerializeField]
	private Text m_ItemText = default;

	private ePhase m_Phase;
	private ePhase m_NextPhase;
	public delegate IEnumerator RunCreateThumbnail();
	public RunCreateThumbnail runCreateThumbnail { get; set; }
	public delegate void OnCloseWindow();
	public OnCloseWindow onCloseWindow { get; set; }
	public delegate void OnUninstallSuccess();
	public OnUninstallSuccess onUninstallSuccess { get; set; }
	public delegate void OnUninstallFail();
	public OnUninstallFail onUninstallFail { get; set; }

	/// <summary>
	/// <para>開始処理</para>
	/// </summary>
	private void Awake()
	{
		// Max matches no case in Update, so nothing animates until a start method sets the phase.
		m_Phase = ePhase.Max;
		m_UninstallDotText.gameObject.SetActive(false);
		m_UninstallOk.SetActive(false);
		m_UninstallNG.SetActive(false);
		m_ResultText.gameObject.SetActive(false);
		Text titleText = this.transform.Find("BackGround/DeleteItem/Label").GetComponentInChildren<Text>();
		titleText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstalling_DeletingItem);
	}

	/// <summary>
	/// <para>更新前処理</para>
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// <para>更新処理</para>
	/// </summary>
	void Update()
	{
		switch(m_Phase)
		{
		case ePhase.UninstallData: DotTextUpdate(m_UninstallDotText); break;
		case ePhase.Result:
			break;
		}
	}

	/// <summary>
	/// <para>テキストアニメーションの更新</para>
	/// </summary>
	private void DotTextUpdate(Text text)
	{
		m_Time += Time.deltaTime;
		// Example with 0.1 and 4: each step, taken after more than 0.1 s, adds a dot, giving ".",
		// "..", "..." and "....". The fifth step makes the count 5, clears the text and resets the
		// count, so a full cycle takes five steps, about half a second.
		if(m_Time > TextUpdateInterval)
		{
			m_DotCnt ++;
			if(m_DotCnt > DotMaxNum)
			{
				m_DotText = string.Empty;
				text.text = m_DotText;
				m_DotCnt = 0;
			}else
			{
				m_DotText += ".";
				text.text = m_DotText;
			}
			m_Time = 0.0f;
		}
	}

	/// <summary>
	/// <para>アニメーション付加アイテム解除の開始処理</para>
	/// </summary>
	public void StartUninstallItemAnimation()
	{
		//変数の初期化処理
		m_Phase = ePhase.UninstallData;
		// Resets the counters so the dots start empty each time.
		m_Time = 0.0f;
		m_DotCnt = 0;
		m_DotText = string.Empty;
		m_UninstallDotText.text = string.Empty;

		//画像やテキストの設定
		m_UninstallDotText.gameObject.SetActive(true);
		m_UninstallOk.SetActive(false);
		m_UninstallNG.SetActive(false);
	}

	/// <summary>
	/// Hides the dots and shows OK when ret is true and NG otherwise. The phase is left unchanged.
	/// </summary>
	public void StopUninstallItemAnimation(bool ret)
	{
		//表示テキスト処理を止める
		m_UninstallDotText.gameObject.SetActive(false);

		//結果に応じた画像の表示
		if (ret)
		{
			m_UninstallOk.SetActive(true);
		}
		else
		{
			m_UninstallNG.SetActive(true);
		}
	}

	/// <summary>
	/// <para>データ解除処理</para>
	/// </summary>
	public IEnumerator UninstallData()
	{
		//変数の初期化処理
		m_Phase = ePhase.UninstallData;
		m_Time = 0.0f;
		m_DotCnt = 0;
		m_DotText = string.Empty;
		m_UninstallDotText.text = string.Empty;

		//画像やテキストの設定
		m_UninstallDotText.gameObject.SetActive(true);
		m_UninstallOk.SetActive(false);
		m_UninstallNG.SetActive(false);

		//待機する
		yield return new WaitForSeconds(3.0f);

		// WaitForSeconds uses scaled time, so the three-second wait stretches or stops with
		// Time.timeScale. Afterwards the dots give way to the OK image and the callback runs.
		m_UninstallDotText.gameObject.SetActive(false);
		m_UninstallOk.gameObject.SetActive(true);

		bool ret = true;
		if (ret)
		{
			onUninstallSuccess();
		}
		else
		{
			onUninstallFail();
		}
	}

	public void ShowResult(eResult result)
	{
		m_ResultText.gameObject.SetActive(true);

		// eResult.Max matches no case and leaves the earlier text in place.
		switch(result)
		{
		case eResult.Success:
			m_ResultText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstalling_Success);
			break;

		case eResult.Failed:
			m_ResultText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Uninstalling_Failed);
			break;
		}

		// Result has no work in Update, so the dot animation stops here.
		m_Phase = ePhase.Result;
	}

	public override void SetActive(bool isActive)
	{
		// Hiding clears every status element so the next showing starts blank. Showing does not
		// turn them back on.
		if (!isActive)
		{
			m_UninstallDotText.gameObject.SetActive(false);
			m_UninstallOk.SetActive(false);
			m_UninstallNG.SetActive(false);
			m_ResultText.gameObject.SetActive(false);
		}

		base.SetActive(isActive);
	}

	public void SetItem(string item)
	{
		m_ItemText.text = item;
	}
}
