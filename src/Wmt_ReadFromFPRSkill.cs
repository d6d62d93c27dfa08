/*
 * Drives a five-digit picker that selects a SkillAnmEnum value in one of two numbering sets, FPR
 * or KIR, and loads it into the editor. The picker has four main digits plus an optional suffix
 * digit after an underscore. Each digit button first calls CheckClick, which steps the digit on a
 * mouse click, carries or borrows into higher digits, and crosses between the two sets at their
 * limits. It then calls ChangeNum, which scans the enum for a name matching the digits and stores
 * the result in mSelectNum. OnClickLOAD pushes mSelectNum to the file bank, the skill data and the
 * preview panels. SetWazaNumber can overwrite the shared digits, the set flag and mSelectNum
 * straight from an enum value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Wmt_ReadFromFPRSkill : MonoBehaviour
{
	/// <summary>
	/// Found on the "Data" object in Start; LoadSetForm reads the current skill data back from it.
	/// </summary>
	private Wmt_Data mData;                      // データポインタ.
	/// <summary>
	/// Component on the same "Data" object; OnClickLOAD hands it the looked-up SkillData through
	/// WazaConvert.
	/// </summary>
	private Wmt_WazaData mWaza;
	/// <summary>
	/// Sibling component that supplies the auto-load switch and receives the chosen file name.
	/// </summary>
	Wmt_FileBankList mFileBank;
	/// <summary>
	/// Assigned in the inspector; CheckClick sends it the set flag and the four-digit number after
	/// every click.
	/// </summary>
	[SerializeField]
	Wmt_SkillNameSetting mSkillName;
	/// <summary>
	/// Written by ChangeNum and SetWazaNumber and read by OnClickLOAD, so this value, not the shown
	/// digits, is what gets loaded.
	/// </summary>
	private SkillAnmEnum mSelectNum;           // 現在選択中のファイル番号

	/// <summary>
	/// Indexes into mLoadNum from the highest digit down to the suffix digit. The carry and borrow
	/// code relies on index - 1 being the next higher digit, and Max is the array length.
	/// </summary>
	public enum KETA
	{
		Num1000,
		Num100,
		Num10,
		Num1,
		/// <summary>
		/// The digit after the underscore; it is shown only when the chosen enum name has a suffix.
		/// </summary>
		Num_1,
		Max
	};

	/// <summary>
	/// Per-digit state: the text object, its Text component, the wrap limit and the current value.
	/// </summary>
	public struct LOADNUM
	{
		public GameObject obj;
		public Text text;
		public int maxNum;                      // ファイル名下4桁の限界値
		public int selectNum;					// ファイル名下4桁の現在選択中の値
	};
	private LOADNUM[] mLoadNum;					// ファイル名のバイナリ情報
	private GameObject mUnderBer;				// ファイル名_の表示状態を調べる用オブジェクト
	/// <summary>
	/// false selects FPR and true selects KIR. The flag decides which prefix ChangeNum strips,
	/// which limit KirFprChangeLeft checks and which maximum KirFprChangeRight jumps to.
	/// </summary>
	bool KIRorFPR;									// KIRかFPR区別のフラグ

	/// <summary>
	/// Must run before any click handler, since every handler indexes mLoadNum and uses the
	/// components found here.
	/// </summary>
	private void Start()
	{
		mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
		mWaza = GameObject.Find("Data").GetComponent<Wmt_WazaData>();
		mFileBank = GetComponent<Wmt_FileBankList>();

		// ファイル名下4桁の各桁情報を保存
		mLoadNum = new LOADNUM[(int)KETA.Max];
		for (int i = 0; i < (int)KETA.Max; i++)
		{
			mLoadNum[i] = new LOADNUM();
		}

		// Starts in FPR, matching mSelectNum set below.
		KIRorFPR = false;
		mLoadNum[(int)KETA.Num1000].obj = this.transform.Find("Control/Number/Num1000/Text").gameObject;
		mLoadNum[(int)KETA.Num100].obj = this.transform.Find("Control/Number/Num100/Text").gameObject;
		mLoadNum[(int)KETA.Num10].obj = this.transform.Find("Control/Number/Num10/Text").gameObject;
		mLoadNum[(int)KETA.Num1].obj = this.transform.Find("Control/Number/Num1/Text").gameObject;
		mLoadNum[(int)KETA.Num_1].obj = this.transform.Find("Control/Number/Num_1/Text").gameObject;
		// Every digit starts at 0, so the picker first reads 0000 with suffix 0.
		for (int i = 0; i < (int)KETA.Max; i++)
		{
			mLoadNum[i].text = mLoadNum[i].obj.GetComponent<Text>();
			mLoadNum[i].selectNum = 0;
			mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
		}

		// 下4桁の限界値を初期化
		mLoadNum[(int)KETA.Num1000].maxNum = 3;
		// With these limits the main digits wrap like a decimal counter whose thousands digit
		// stays within 0 to 3.
		mLoadNum[(int)KETA.Num100].maxNum = 9;
		mLoadNum[(int)KETA.Num10].maxNum = 9;
		mLoadNum[(int)KETA.Num1].maxNum = 9;
		// The suffix limit of 2 is only a starting value; ChangeNum replaces it whenever the
		// chosen enum has a suffix.
		mLoadNum[(int)KETA.Num_1].maxNum = 2;

		// Agrees with the 0000 digits and the FPR flag, so the load below has a valid value.
		mSelectNum = SkillAnmEnum.FPR_0000_RSF;

		// ファイル名_の表示用オブジェクト
		mUnderBer = this.transform.Find("Control/Number/Num_/Text").gameObject;

		// 擬似的にLoadボタンを押してファイル名_を非表示にする
		OnClickLOAD();
	}

	/// <summary>
	/// The four main digit handlers share one order: CheckClick changes the digits, ChangeNum
	/// resolves them to mSelectNum, and only then may OnClickLOAD use the new value.
	/// </summary>
	public void OnClickNum1000()
	{
		CheckClick(KETA.Num1000);
		ChangeNum(KETA.Num1000);

		// 選択時に自動でロードするかどうか
		if (mFileBank.GetSwitchFrag())
		{
			OnClickLOAD();
		}
	}

	public void OnClickNum100()
	{
		CheckClick(KETA.Num100);
		ChangeNum(KETA.Num100);

		// 選択時に自動でロードするかどうか
		if (mFileBank.GetSwitchFrag())
		{
			OnClickLOAD();
		}

	}

	public void OnClickNum10()
	{
		CheckClick(KETA.Num10);
		ChangeNum(KETA.Num10);

		// 選択時に自動でロードするかどうか
		if (mFileBank.GetSwitchFrag())
		{
			OnClickLOAD();
		}
	}

	public void OnClickNum1()
	{
		CheckClick(KETA.Num1);
		ChangeNum(KETA.Num1);

		// 選択時に自動でロードするかどうか
		if (mFileBank.GetSwitchFrag())
		{
			OnClickLOAD();
		}

	}

	/// <summary>
	/// Returns early while the suffix digit is hidden, so a click cannot change a suffix that
	/// ChangeNum has marked as absent.
	/// </summary>
	public void OnClickNum_1()
	{
		if (!mLoadNum[(int)KETA.Num_1].obj.activeInHierarchy)
		{
			return;
		}

		CheckClick(KETA.Num_1);
		ChangeNum(KETA.Num_1);

		// 選択時に自動でロードするかどうか
		if (mFileBank.GetSwitchFrag())
		{
			OnClickLOAD();
		}
	}

	/// <summary>
	/// ボタンを押したときの挙動を確かめる
	/// </summary>
	/// <param name="keta"></param>
	private void CheckClick(KETA keta)
	{
		// 左ボタンの挙動
		if (Input.GetMouseButton(0))
		{
			// The increment comes first, so KirFprChangeLeft sees the raw value, possibly 10,
			// before ketaUpCheck carries it. For example, FPR 2047 with a ones click reads 2048,
			// which switches to KIR 0000.
			mLoadNum[(int)keta].selectNum++;

			KirFprChangeLeft(keta);
			ketaUpCheck(keta);

			// Refreshes the clicked digit's text, because the helpers only rewrite the text of
			// digits they reset or carry into.
			mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
		}
		// 右ボタンの挙動
		else if (Input.GetMouseButtonDown(1))
		{
			// The digit may now be -1. KirFprChangeRight handles a step below 0000 into the other
			// set; ketaDownCheck then borrows in the ordinary case.
			mLoadNum[(int)keta].selectNum--;

			// KIRとFPR間の限界値検索
			KirFprChangeRight(keta);
			ketaDownCheck(keta);

			mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
		}

		// KIRか、FPRか、どの必殺技かを画面に表示する
		SkillID skill_id = TextToNo();
		// Runs even when no mouse button matched, so the displayed skill name follows the current
		// digits and flag.
		mSkillName.SetSkillName(KIRorFPR, skill_id);
	}

	/// <summary>
	/// ボタンを押した時に色変えもやる
	/// </summary>
	/// <param name="keta"></param>
	private void ChangeNum(KETA keta)
	{
		// 再生する用の文字列作成
		string load = 
			mLoadNum[(int)KETA.Num1000].selectNum.ToString() +
			mLoadNum[(int)KETA.Num100].selectNum.ToString() +
			mLoadNum[(int)KETA.Num10].selectNum.ToString() +
			mLoadNum[(int)KETA.Num1].selectNum.ToString();

		// For digits 0,0,1,2 and suffix 1, load is 0012 and load_ is 0012_1.
		string load_ = load + "_" + mLoadNum[(int)KETA.Num_1].selectNum.ToString();

		int load_num = 0;
		int load_num_ = 0;

		// Match buffers; only element 0 of each is read below.
		SkillAnmEnum[] anm_index		= new SkillAnmEnum[10];
		SkillAnmEnum[] anm_index_		= new SkillAnmEnum[10];

		// Walks the enum values from FPR_0000_RSF up to, but not including, 4188. Each name is
		// compared after Trim, which strips the listed characters from both ends until another
		// character is met; FPR_0000_RSF becomes 0000.
		for (var i = SkillAnmEnum.FPR_0000_RSF; (int)i < 4188; i++)
		{
			string str = i.ToString();
			// "_"つきの文字列解析
			if (!KIRorFPR)
			{
				str = str.Trim(new char[] { 'F', 'P', 'R', '_', '_', 'R', 'S', 'F' });
			}
			else
			{
				str = str.Trim(new char[] { 'K', 'I', 'R', '_', '_', 'R', 'S', 'F' });
			}
			// A suffixed name that trims to dddd_d matches load_ exactly.
			if (load_ == str) anm_index_[load_num_++] = i;

			// _なしの文字列解析
			str = str.Substring(0, 4);
			// Substring keeps the first four characters, so the plain name and every suffix
			// variant of the same number land in anm_index in enum order.
			if (load == str) anm_index[load_num++] = i;
		}

		// 表示しているテキストの色を変更する
		ChangeTextColor();

		// A suffix click takes the exact dddd_d match, and a main digit click takes the first name
		// starting with the four digits. If nothing matched, element 0 still holds the default
		// SkillAnmEnum value.
		if (keta == KETA.Num_1)
		{
			mSelectNum = anm_index_[0];
		}
		else
		{
			mSelectNum = anm_index[0];
			// The number 1908 is mapped straight to ChairsIllusion instead of the scan result.
			if (load == "1908")
			{
				mSelectNum = SkillAnmEnum.ChairsIllusion;
			}
		}

		string str_ = mSelectNum.ToString();
		// Strips both prefixes and the RSF ending. A result longer than four characters means the
		// chosen name carries an underscore suffix.
		str_ = str_.Trim(new char[] { 'K', 'I', 'R', '_', 'F', 'P', 'R', '_', '_', 'R', 'S', 'F' });
		// _＋数字の有無
		if (str_.Length <= 4)
		{
			mLoadNum[(int)KETA.Num_1].obj.SetActive(false);
			mUnderBer.SetActive(false);
		}
		else
		{
			mLoadNum[(int)KETA.Num_1].obj.SetActive(true);
			mUnderBer.SetActive(true);
			// ketaUpCheck and ketaDownCheck wrap the suffix digit against this limit.
			mLoadNum[(int)KETA.Num_1].maxNum = load_num - 1;
		}
	}

	/// <summary>
	/// 実装されているファイルの範囲内で処理する
	/// </summary>
	/// <param name="keta"></param>
	private void KirFprChangeLeft(KETA keta)
	{
		// Built from the digits after the increment, so one digit may be 10. For 0099 with a ones
		// click this gives 0*1000 + 0*100 + 9*10 + 10 = 100.
		int file_num =
			mLoadNum[(int)KETA.Num1000].selectNum * 1000 +
			mLoadNum[(int)KETA.Num100].selectNum * 100 +
			mLoadNum[(int)KETA.Num10].selectNum * 10 +
			mLoadNum[(int)KETA.Num1].selectNum;

		// FPRで2047を超えた場合はKIR
		if (!KIRorFPR)
		{
			// Past the FPR limit, the clicked digit and every higher digit reset to 0 and the set
			// flips to KIR; lower digits keep their values. For example, 1500 with a thousands
			// click reads 2500 and becomes KIR 0500.
			if (file_num > 2047)
			{
				if (keta == KETA.Num1000)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
					KIRorFPR = true;
				}
				else if (keta == KETA.Num100)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = true;
				}
				else if (keta == KETA.Num10)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = true;
				}
				else if (keta == KETA.Num1)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = true;
				}
			}
		}
		// KIRのとき
		else
		{
			// Mirror case: a KIR number over 1163 rolls over to FPR in the same way.
			if (file_num > 1163)
			{
				if (keta == KETA.Num1000)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
					KIRorFPR = false;
				}
				else if (keta == KETA.Num100)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = false;
				}
				else if (keta == KETA.Num10)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = false;
				}
				else if (keta == KETA.Num1)
				{
					for (int i = (int)keta; i >= (int)KETA.Num1000; i--)
					{
						mLoadNum[i].selectNum = 0;
						mLoadNum[i].text.text = mLoadNum[i].selectNum.ToString();
					}
					KIRorFPR = false;
				}
			}
		}
	}

	/// <summary>
	/// 実装されているファイルの範囲内で処理する
	/// </summary>
	/// <param name="keta"></param>
	private void KirFprChangeRight(KETA keta)
	{
		// Fires only when the clicked digit went negative and every higher digit is zero, meaning
		// the number stepped below 0000. It then loads all four digits of the other set's maximum
		// from Wmt_FileBankDefine and flips the flag.
		if (!KIRorFPR)
		{
			switch (keta)
			{
				// 千桁の場合
				case KETA.Num1000:
					// A negative thousands digit needs no further check, since no higher digit
					// exists.
					if (mLoadNum[(int)keta].selectNum < 0)
					{
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						mLoadNum[(int)keta + 2].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 2];
						mLoadNum[(int)keta + 2].text.text = mLoadNum[(int)keta + 2].selectNum.ToString();
						mLoadNum[(int)keta + 3].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 3];
						mLoadNum[(int)keta + 3].text.text = mLoadNum[(int)keta + 3].selectNum.ToString();
						KIRorFPR = true;
					}
					break;
				// 百桁の場合
				case KETA.Num100:
					// keta - 1 is the thousands digit, following the KETA order.
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0)
					{
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						mLoadNum[(int)keta + 2].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 2];
						mLoadNum[(int)keta + 2].text.text = mLoadNum[(int)keta + 2].selectNum.ToString();
						KIRorFPR = true;
					}
					break;
				// 十桁の場合
				case KETA.Num10:
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0 && mLoadNum[(int)keta - 2].selectNum == 0)
					{
						mLoadNum[(int)keta - 2].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 2];
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						KIRorFPR = true;
					}
					break;
				// 一桁の場合
				case KETA.Num1:
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0 && mLoadNum[(int)keta - 2].selectNum == 0 && mLoadNum[(int)keta - 3].selectNum == 0)
					{
						mLoadNum[(int)keta - 3].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 3];
						mLoadNum[(int)keta - 3].text.text = mLoadNum[(int)keta - 3].selectNum.ToString();
						mLoadNum[(int)keta - 2].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 2];
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxKIRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						KIRorFPR = true;
					}
					break;
			}
		}
		else
		{
			// From KIR, stepping below 0000 lands on the FPR maximum instead.
			switch (keta)
			{
				// 千桁の場合
				case KETA.Num1000:
					if (mLoadNum[(int)keta].selectNum < 0)
					{
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						mLoadNum[(int)keta + 2].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 2];
						mLoadNum[(int)keta + 2].text.text = mLoadNum[(int)keta + 2].selectNum.ToString();
						mLoadNum[(int)keta + 3].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 3];
						mLoadNum[(int)keta + 3].text.text = mLoadNum[(int)keta + 3].selectNum.ToString();
						KIRorFPR = false;
					}
					break;
				// 百桁の場合
				case KETA.Num100:
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0)
					{
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						mLoadNum[(int)keta + 2].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 2];
						mLoadNum[(int)keta + 2].text.text = mLoadNum[(int)keta + 2].selectNum.ToString();
						KIRorFPR = false;
					}
					break;
				case KETA.Num10:
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0 && mLoadNum[(int)keta - 2].selectNum == 0)
					{
						mLoadNum[(int)keta - 2].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 2];
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta + 1];
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						KIRorFPR = false;
					}
					break;
				// 一桁の場合
				case KETA.Num1:
					if (mLoadNum[(int)keta].selectNum < 0 && mLoadNum[(int)keta - 1].selectNum == 0 && mLoadNum[(int)keta - 2].selectNum == 0 && mLoadNum[(int)keta - 3].selectNum == 0)
					{
						mLoadNum[(int)keta - 3].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 3];
						mLoadNum[(int)keta - 3].text.text = mLoadNum[(int)keta - 3].selectNum.ToString();
						mLoadNum[(int)keta - 2].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 2];
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
						mLoadNum[(int)keta - 1].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta - 1];
						mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
						mLoadNum[(int)keta].selectNum = Wmt_FileBankDefine.MaxFPRFileName[(int)keta];
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						KIRorFPR = false;
					}
					break;
			}
		}
	}

	/// <summary>
	/// KeyUp関連のAction群
	/// </summary>
	/// <param name="keta"></param>
	private void ketaUpCheck(KETA keta)
	{
		// Carries after an increment. A digit above its maxNum resets to 0 and the next higher
		// digit increments, cascading up to the thousands digit, which wraps to 0 past its own
		// limit.
		switch (keta)
		{
			case KETA.Num1000:
				if (mLoadNum[(int)keta].selectNum > mLoadNum[(int)keta].maxNum)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
				}
				break;
			case KETA.Num100:
				if (mLoadNum[(int)keta].selectNum > mLoadNum[(int)keta].maxNum)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum++;
					if (mLoadNum[(int)keta - 1].selectNum > mLoadNum[(int)keta - 1].maxNum)
					{
						mLoadNum[(int)keta - 1].selectNum = 0;
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}
				break;
			case KETA.Num10:
				if (mLoadNum[(int)keta].selectNum > mLoadNum[(int)keta].maxNum)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum++;
					if (mLoadNum[(int)keta - 1].selectNum > mLoadNum[(int)keta - 1].maxNum)
					{
						mLoadNum[(int)keta - 1].selectNum = 0;
						mLoadNum[(int)keta - 2].selectNum++;
						if (mLoadNum[(int)keta - 2].selectNum > mLoadNum[(int)keta - 2].maxNum)
						{
							mLoadNum[(int)keta - 2].selectNum = 0;
						}
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}
				break;
			case KETA.Num1:
				// For example, 0999 with a ones click: the ones digit 10 becomes 0, tens 10
				// becomes 0, hundreds 10 becomes 0 and thousands becomes 1, giving 1000.
				if (mLoadNum[(int)keta].selectNum > mLoadNum[(int)keta].maxNum)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum++;
					if (mLoadNum[(int)keta - 1].selectNum > mLoadNum[(int)keta - 1].maxNum)
					{
						mLoadNum[(int)keta - 1].selectNum = 0;
						mLoadNum[(int)keta - 2].selectNum++;
						if (mLoadNum[(int)keta - 2].selectNum > mLoadNum[(int)keta - 2].maxNum)
						{
							mLoadNum[(int)keta - 2].selectNum = 0;
							mLoadNum[(int)keta - 3].selectNum++;
							if (mLoadNum[(int)keta - 3].selectNum > mLoadNum[(int)keta - 3].maxNum)
							{
								mLoadNum[(int)keta - 3].selectNum = 0;
							}
							mLoadNum[(int)keta - 3].text.text = mLoadNum[(int)keta - 3].selectNum.ToString();
						}
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}

				break;
			// The suffix digit wraps to 0 with no carry into the main digits.
			case KETA.Num_1:
				if (mLoadNum[(int)keta].selectNum > mLoadNum[(int)keta].maxNum)
				{
					mLoadNum[(int)keta].selectNum = 0;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// keyDown関連のAction群
	/// </summary>
	/// <param name="keta"></param>
	private void ketaDownCheck(KETA keta)
	{
		// Borrows after a decrement. A negative digit becomes its maxNum and the next higher digit
		// decrements; a negative thousands digit wraps to maxNum - 1, which is 2 with the limit
		// set in Start.
		switch (keta)
		{
			case KETA.Num1000:
				if (mLoadNum[(int)keta].selectNum < 0)
				{
					// From FPR this sets the digits to 1163 and switches to KIR; in KIR the
					// thousands digit wraps to maxNum - 1 instead.
					if (!KIRorFPR)
					{
						mLoadNum[(int)keta].selectNum = 1;
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
						mLoadNum[(int)keta + 1].selectNum = 1;
						mLoadNum[(int)keta + 1].text.text = mLoadNum[(int)keta + 1].selectNum.ToString();
						mLoadNum[(int)keta + 2].selectNum = 6;
						mLoadNum[(int)keta + 2].text.text = mLoadNum[(int)keta + 2].selectNum.ToString();
						mLoadNum[(int)keta + 3].selectNum = 3;
						mLoadNum[(int)keta + 3].text.text = mLoadNum[(int)keta + 3].selectNum.ToString();
						KIRorFPR = true;
					}
					else
					{
						mLoadNum[(int)keta].selectNum = mLoadNum[(int)keta].maxNum - 1;
						mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
					}
				}
				break;
			case KETA.Num100:
				if (mLoadNum[(int)keta].selectNum < 0)
				{
					mLoadNum[(int)keta].selectNum = mLoadNum[(int)keta].maxNum;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum--;
					if (mLoadNum[(int)keta - 1].selectNum < 0)
					{
						mLoadNum[(int)keta - 1].selectNum = mLoadNum[(int)keta - 1].maxNum - 1;
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}
				break;
			case KETA.Num10:
				if (mLoadNum[(int)keta].selectNum < 0)
				{
					mLoadNum[(int)keta].selectNum = mLoadNum[(int)keta].maxNum;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum--;
					if (mLoadNum[(int)keta - 1].selectNum < 0)
					{
						mLoadNum[(int)keta - 1].selectNum = mLoadNum[(int)keta - 1].maxNum;
						mLoadNum[(int)keta - 2].selectNum--;
						if (mLoadNum[(int)keta - 2].selectNum < 0)
						{
							mLoadNum[(int)keta - 2].selectNum = mLoadNum[(int)keta - 2].maxNum - 1;
						}
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}
				break;
			case KETA.Num1:
				// For example, FPR 1000 with a right click on the ones digit: KirFprChangeRight
				// skips because thousands is 1. Then the ones digit becomes 9, tens 9, hundreds 9
				// and thousands 0, giving 0999.
				if (mLoadNum[(int)keta].selectNum < 0)
				{
					mLoadNum[(int)keta].selectNum = mLoadNum[(int)keta].maxNum;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();

					mLoadNum[(int)keta - 1].selectNum--;
					if (mLoadNum[(int)keta - 1].selectNum < 0)
					{
						mLoadNum[(int)keta - 1].selectNum = mLoadNum[(int)keta - 1].maxNum;
						mLoadNum[(int)keta - 2].selectNum--;
						if (mLoadNum[(int)keta - 2].selectNum < 0)
						{
							mLoadNum[(int)keta - 2].selectNum = mLoadNum[(int)keta - 2].maxNum;
							mLoadNum[(int)keta - 3].selectNum--;
							if (mLoadNum[(int)keta - 3].selectNum < 0)
							{
								mLoadNum[(int)keta - 3].selectNum = mLoadNum[(int)keta - 3].maxNum - 1;
							}
							mLoadNum[(int)keta - 3].text.text = mLoadNum[(int)keta - 3].selectNum.ToString();
						}
						mLoadNum[(int)keta - 2].text.text = mLoadNum[(int)keta - 2].selectNum.ToString();
					}
					mLoadNum[(int)keta - 1].text.text = mLoadNum[(int)keta - 1].selectNum.ToString();
				}
				break;
			// The suffix digit wraps to its maxNum with no borrow from the main digits.
			case KETA.Num_1:
				if (mLoadNum[(int)keta].selectNum < 0)
				{
					mLoadNum[(int)keta].selectNum = mLoadNum[(int)keta].maxNum;
					mLoadNum[(int)keta].text.text = mLoadNum[(int)keta].selectNum.ToString();
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// FPRのときは白、KIRのときは黄色表示
	/// </summary>
	private void ChangeTextColor()
	{
		// The same colour goes to all five digit texts, including the suffix.
		if (!KIRorFPR)
		{
			for (int i = 0; i < (int)KETA.Max; i++)
			{
				mLoadNum[i].text.color = new Color32(255, 255, 255, 255);
			}
		}
		else
		{
			for (int i = 0; i < (int)KETA.Max; i++)
			{
				mLoadNum[i].text.color = new Color32(255, 255, 0, 255);
			}
		}
	}

	/// <summary>
	/// Loads whatever mSelectNum holds. The digit handlers call it only when the file bank switch
	/// flag is set, and Start calls it once.
	/// </summary>
	public void OnClickLOAD()
	{
		// _を取る
		string file_name = mSelectNum.ToString();
		// TrimEnd drops only trailing '_', 'R', 'S' and 'F' characters, so FPR_0000_RSF is passed
		// as FPR_0000.
		mFileBank.SetFileName(file_name.TrimEnd(new char[] { '_', 'R', 'S', 'F' }));

		// Looks up the SkillData for the selected enum and hands it to the Wmt_WazaData component.
		SkillData skill = SkillDataMan.inst.GetSkillData(mSelectNum);
		mWaza.WazaConvert(skill);

		Wmt_FileBankListContext ctx = Wmt_FileBankList.Context;
		// Clears the pskill flag for the bank currently selected in the shared file bank context.
		ctx.pskillFlag[ctx.selectBank] = false;

		LoadSetForm();
	}

	private void LoadSetForm()
	{
		//pskillが再生中だったら再生予約
		int anim_bank = Wmt_AnimBankSetting.context.bank.number;
		// If the current bank's animation is playing, ChangeSelect is flagged. This happens before
		// the range check, so the flag is set even when the method returns early.
		if (Wmt_CommandList.context.playing[anim_bank])
		{
			Wmt_FileBankList.Context.ChangeSelect = true;
		}

		SkillData waza = mData.GetWazaData();
		int anim_no = Wmt_AnimBankSetting.context.GetSelectAnimNo();

		// An animation number at or past this skill's anmNum leaves the previews, parts, frames
		// and status untouched.
		if (anim_no >= waza.anmNum)
		{
			return;
		}

		// All four previews are destroyed before any is rebuilt. Each slot then takes the
		// animation indexed by bank.no[i], passing anim_no and 0.
		for (int i = 0; i < 4; i++)
		{
			Wmt_Preview.inst.DestroyPraview(i);
		}

		WrestlerAnmData anm_data;
		for (int i = 0; i < 4; i++)
		{
			anm_data = waza.anmData[Wmt_AnimBankSetting.context.bank.no[i]];
			Wmt_Preview.inst.SetForm(i, anm_data, anim_no, 0);
		}

		// The parts list uses the first form display entry of the selected animation, so
		// formDispList must hold at least one entry.
		anm_data = waza.anmData[anim_no];

		FormDispInfo accesory = anm_data.formDispList[0];

		Wmt_PartsList.inst.SetForm(accesory.formIdx);
		
		// フレームリストのセットアニメメーション
		Wmt_AnimList.inst.SetAnmData();

		// ステータス表示
		Wmt_StatusList.inst.StatusUpdate();
	}

	/// <summary>
	/// テキストからNoに変換
	/// </summary>
	/// <returns></returns>
	private SkillID TextToNo()
	{
		SkillID skill_id = SkillID.Empty;
		// Casts the plain four-digit number to SkillID, ignoring the suffix digit and the set
		// flag; digits 0,1,2,3 give 123.
		skill_id = (SkillID)(mLoadNum[(int)KETA.Num1000].selectNum * 1000 + mLoadNum[(int)KETA.Num100].selectNum * 100 + mLoadNum[(int)KETA.Num10].selectNum * 10 + mLoadNum[(int)KETA.Num1].selectNum);

		return skill_id;
	}

	/// <summary>
	/// 現在選択中のファイル名取得
	/// </summary>
	/// <returns></returns>
	public SkillAnmEnum GetSelectFileNum()
	{
		// Returns the resolved enum, which need not equal the shown digits, for example after the
		// 1908 case.
		return mSelectNum;
	}

	/// <summary>
	/// 必殺技番号からテキストを操作する
	/// </summary>
	/// <param name="anm_id"></param>
	public void SetWazaNumber(SkillAnmEnum anm_id)
	{
		// Rebuilds the digits from an enum name, the reverse of ChangeNum. After trimming, the
		// first four characters are parsed as digits, so the name must reduce to dddd or dddd_d
		// for int.Parse to succeed.
		string load_ = anm_id.ToString();
		load_ = load_.Trim(new char[] { 'K', 'I', 'R', '_', 'F', 'P', 'R', '_', '_', 'R', 'S', 'F' });

		mLoadNum[(int)KETA.Num1000].text.text = load_.Substring(0, 1);
		mLoadNum[(int)KETA.Num1000].selectNum = int.Parse(load_.Substring(0, 1));
		mLoadNum[(int)KETA.Num100].text.text = load_.Substring(1, 1);
		mLoadNum[(int)KETA.Num100].selectNum = int.Parse(load_.Substring(1, 1));
		mLoadNum[(int)KETA.Num10].text.text = load_.Substring(2, 1);
		mLoadNum[(int)KETA.Num10].selectNum = int.Parse(load_.Substring(2, 1));
		mLoadNum[(int)KETA.Num1].text.text = load_.Substring(3, 1);
		mLoadNum[(int)KETA.Num1].selectNum = int.Parse(load_.Substring(3, 1));

		// Index 4 holds the underscore, so the suffix digit is read at index 5.
		if (load_.Length > 4)
		{
			mLoadNum[(int)KETA.Num_1].text.text = load_.Substring(5, 1);
			mLoadNum[(int)KETA.Num_1].selectNum = int.Parse(load_.Substring(5, 1));
		}

		// The set is chosen from the enum's numeric value: values from 2675 upward are treated as
		// KIR.
		if ((int)anm_id >= 2675)
		{
			KIRorFPR = true;
		}
		else
		{
			KIRorFPR = false;
		}

		ChangeTextColor();

		// Shows or hides the suffix digit as ChangeNum does, but leaves its maxNum unchanged.
		if (load_.Length <= 4)
		{
			mLoadNum[(int)KETA.Num_1].obj.SetActive(false);
			mUnderBer.SetActive(false);
		}
		else
		{
			mLoadNum[(int)KETA.Num_1].obj.SetActive(true);
			mUnderBer.SetActive(true);
			mLoadNum[(int)KETA.Num_1].text.text = load_.Substring(5, 1);
		}

		// mSelectNum is set directly, without the enum scan, and nothing is loaded until
		// OnClickLOAD runs.
		mSelectNum = anm_id;
	}
}
