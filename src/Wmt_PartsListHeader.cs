/*
 * Builds the header row of the parts list: it finds fourteen header cells, attaches hover and
 * press handlers to each cell's background, and relabels the cells according to the list's mode.
 * Start must run before SetMode, since it fills the text and background arrays that SetMode and
 * the handlers index. Hovering highlights cells and leaving resets all of them to the normal
 * color. Pressing forwards a step of +1 or -1 to the owning Wmt_PartsList, which decides what the
 * click changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// パーツリスト　ヘッダークラス
/// </summary>
public class Wmt_PartsListHeader : MonoBehaviour
{
	/// <summary>
	/// ヘッダー情報
	/// </summary>
	private struct HeaderInfo
	{
		/// <summary>
		/// Child path relative to this header's transform, e.g. "Pos/6"; Start appends "/Text" and
		/// "/BG" to it.
		/// </summary>
		public string objName;
	}

	/// <summary>
	/// 親クラスの要素数経由でテーブル配置ではなく、多次元配列を使って配置のため別途データクラスを用意
	/// </summary>
	private static readonly HeaderInfo[] ItemInfo = new HeaderInfo[]
	{
		new HeaderInfo { objName = "Size" },
		new HeaderInfo { objName = "Pos/7", },
		new HeaderInfo { objName = "Pos/6", },
		new HeaderInfo { objName = "Pos/5", },
		new HeaderInfo { objName = "Pos/4", },
		new HeaderInfo { objName = "Pos/3", },
		new HeaderInfo { objName = "Pos/2", },
		new HeaderInfo { objName = "Pos/1", },
		new HeaderInfo { objName = "Pos/0", },
		new HeaderInfo { objName = "CHAR", },
		new HeaderInfo { objName = "HV", },
		new HeaderInfo { objName = "ROL", },
		new HeaderInfo { objName = "P", },
		new HeaderInfo { objName = "B", },
	};

	/// <summary>
	/// Label table indexed by [(int)mode, column]. Its 14 columns follow ItemInfo's order, so
	/// column 1 is Pos/7 and column 8 is Pos/0. The mode enum's integer values must fall in 0 to 5
	/// to stay within the six rows.
	/// </summary>
	private static readonly string[,] HeaderStr = new string[6, 14] 
	{ 
		{ "M",		string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	"L",	"CHAR", "HV", "ROL", "P", "B" },
		{ "M",		string.Empty,	string.Empty,	"M",			"X",			string.Empty,	string.Empty,	"M",			"Y",			"CHAR", "HV", "ROL", "P", "B" },
		{ "L",		string.Empty,	"L",			"X",			string.Empty,	"L",			"Y",			string.Empty,	"L",			"CHAR", "HV", "ROL", "P", "B" },
		{ "G",		string.Empty,	"G",			"X",			string.Empty,	"G",			"Y",			string.Empty,	"L",			"CHAR", "HV", "ROL", "P", "B" },
		{ "F",		string.Empty,	"F",			"X",			string.Empty,	"F",			"Y",			string.Empty,	"L",			"CHAR", "HV", "ROL", "P", "B" },
		{ "S",		string.Empty,	"S",			"X",			string.Empty,	"S",			"Y",			string.Empty,	"L",			"CHAR", "HV", "ROL", "P", "B" },
	};

	#pragma warning disable 649
	/// <summary>
	/// 通常色
	/// </summary>
	[SerializeField] private Color normalColor;

	/// <summary>
	/// ハイライト色
	/// </summary>
	[SerializeField] private Color highlightedColor;
	#pragma warning restore 649

	/// <summary>
	/// パーツリスト
	/// </summary>
	private Wmt_PartsList mPartsList;

	/// <summary>
	/// ヘッダーテキストリスト
	/// </summary>
	private Text[] mText = new Text[14];

	/// <summary>
	/// BGイメージリスト
	/// </summary>
	private Image[] mBGImage = new Image[14];

	/// <summary>
	/// 起動時の処理
	/// </summary>
	private void Start()
	{
		mPartsList = GetComponentInParent<Wmt_PartsList>();

		// The fixed count 14 must match ItemInfo, HeaderStr's column count and the lengths of both
		// arrays.
		for(int headerIndex = 0; headerIndex < 14; ++headerIndex)
		{
			mText[headerIndex] = transform.Find(ItemInfo[headerIndex].objName + "/Text").GetComponent<Text>();
			mBGImage[headerIndex] = transform.Find(ItemInfo[headerIndex].objName + "/BG").GetComponent<Image>();

			// Each background gets its own EventTrigger with enter, exit and down entries, so
			// hover and press are received per cell.
			EventTrigger trigger = mBGImage[headerIndex].gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(OnPointerEnter);
			trigger.triggers.Add(entry);

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(OnPointerExit);
			trigger.triggers.Add(entry);

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(OnPointerDown);
			trigger.triggers.Add(entry);

			mBGImage[headerIndex].color = normalColor;
		}
	}

	/// <summary>
	/// モードの切り替え
	/// </summary>
	public void SetMode(Wmt_PartsListModeEnum mode)
	{
		for(int headerIndex = 0; headerIndex < 14; ++headerIndex)
		{
			// Relies on Start having filled mText; each cell's label becomes the string in the
			// mode's row, and empty strings leave a cell blank.
			mText[headerIndex].text = HeaderStr[(int)mode ,headerIndex];
		}
	}

	/// <summary>
	/// ポインターが乗った際のイベント
	/// </summary>
	private void OnPointerEnter(BaseEventData eventData)
	{
		PointerEventData pointerEventData = eventData as PointerEventData;
		GameObject obj = pointerEventData.pointerCurrentRaycast.gameObject;

		Image bg = obj.GetComponent<Image>();

		// The hit object's parent names the header cell, such as Size, P or B, or a digit from 0
		// to 7 for a position cell under Pos.
		string objParentName = obj.transform.parent.name;
		if (objParentName == "Size")
		{
			bg.color = highlightedColor;
		}
		else if(objParentName == "P")
		{
			bg.color = highlightedColor;
		}
		else if(objParentName == "B")
		{
			bg.color = highlightedColor;
		}
		else
		{
			switch (mPartsList.Mode)
			{
				case Wmt_PartsListModeEnum.ML:
				{
					// 処理なし
					return;
				}
				case Wmt_PartsListModeEnum.MPOS:
				{
					// Hovering any of 6, 5 or 4 lights indices 1 to 4 (Pos/7 through Pos/4)
					// together, while 2, 1 or 0 lights indices 5 to 8. Cells 7 and 3 match neither
					// group and light nothing.
					if (objParentName == "6" || objParentName == "5" || objParentName == "4")
					{
						mBGImage[1].color = highlightedColor;
						mBGImage[2].color = highlightedColor;
						mBGImage[3].color = highlightedColor;
						mBGImage[4].color = highlightedColor;
					}
					else if (objParentName == "2" || objParentName == "1" || objParentName == "0")
					{
						mBGImage[5].color = highlightedColor;
						mBGImage[6].color = highlightedColor;
						mBGImage[7].color = highlightedColor;
						mBGImage[8].color = highlightedColor;
					}
					break;
				}
				case Wmt_PartsListModeEnum.L:
				case Wmt_PartsListModeEnum.G:
				case Wmt_PartsListModeEnum.F:
				case Wmt_PartsListModeEnum.S:
				{
					// 処理なし
					break;
				}
				default:
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// ポインターが外れた際のイベント
	/// </summary>
	private void OnPointerExit(BaseEventData eventData)
	{
		// Every cell is reset rather than only the one left, since a single hover in MPOS can
		// light four cells.
		for(int headerIndex = 0; headerIndex < 14; ++headerIndex)
		{
			mBGImage[headerIndex].color = normalColor;
		}
	}

	/// <summary>
	/// ポインターが押された際のイベント
	/// </summary>
	private void OnPointerDown(BaseEventData eventData)
	{
		PointerEventData pointerEventData = eventData as PointerEventData;
		PointerEventData.InputButton inputButton = pointerEventData.button;
		GameObject obj = pointerEventData.pointerCurrentRaycast.gameObject;

		string objParentName = obj.transform.parent.name;
		// Position cells sit one level deeper, so the grandparent name Pos identifies them.
		string objParentParentName = obj.transform.parent.parent.name;

		// Left gives a step of 1 and right gives -1; any other button leaves 0, which is still
		// passed on.
		int value = 0;
		if(inputButton== PointerEventData.InputButton.Left)
		{
			value = 1;
		}
		else if(inputButton == PointerEventData.InputButton.Right)
		{
			value = -1;
		}

		if(objParentName == "Size")
		{
			mPartsList.OnModeChange(value);
		}
		else if(objParentParentName == "Pos")
		{
			switch (mPartsList.Mode)
			{
				case Wmt_PartsListModeEnum.ML:
				case Wmt_PartsListModeEnum.L:
				case Wmt_PartsListModeEnum.G:
				case Wmt_PartsListModeEnum.F:
				case Wmt_PartsListModeEnum.S:
				{
					// 処理なし
					return;
				}
				case Wmt_PartsListModeEnum.MPOS:
				{
					// Digit 6 steps MX by 100, 5 by 10 and 4 by 1, and 2, 1 and 0 do the same for
					// MY. For example, a right press on 5 sends OnMXClick(-10).
					if (objParentName == "6")
					{
						mPartsList.OnMXClick(value * 100);
					}
					else if (objParentName == "5")
					{
						mPartsList.OnMXClick(value * 10);
					}
					else if (objParentName == "4")
					{
						mPartsList.OnMXClick(value);
					}
					else if (objParentName == "2")
					{
						mPartsList.OnMYClick(value * 100);
					}
					else if (objParentName == "1")
					{
						mPartsList.OnMYClick(value * 10);
					}
					else if (objParentName == "0")
					{
						mPartsList.OnMYClick(value);
					}
					break;
				}
				default:
				{
					break;
				}
			}
		}
		else if(objParentName == "P")
		{
			mPartsList.OnPClick(value);
		}
		else if(objParentName == "B")
		{
			mPartsList.OnBClick(value);
		}
	}
}
