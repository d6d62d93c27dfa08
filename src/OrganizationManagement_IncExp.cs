/*
 * Shows an income-and-expenditure breakdown screen whose two pages, income and expenditure, the
 * player can slide between. Awake builds both pages under "UI_Root". It then calls SetDispData,
 * which folds the money records into rows, and the rows become one detail widget per non-empty
 * group, stacked down a scroll view. The month filter in the static _month must be set through
 * SetMonth before Awake, and the page totals come from SetSum. Start opens the screen. Each frame,
 * Update drives a slide-out, flip, slide-in state machine on the cursor keys, closes the screen on
 * any click, confirm or cancel, and keeps the scroll content in step with the frame's scroll bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Rewired;

//==============================================================================
//      収支管理の画面クラス
//==============================================================================
public class OrganizationManagement_IncExp : MonoBehaviour {
	//**************************************************
	// 定義
	//==================================================
	// 内部定数
	private enum eDispIdx {
		/// <summary>
		/// Page index: _dispToggle holds 0 or 1 and is flipped with 1 - _dispToggle, so only income
		/// and expend are ever shown.
		/// </summary>
		income = 0,
		expend,
		num,
	}
	//
	private enum eAnimState {
		/// <summary>
		/// Slide phases. Each Out state waits for the visible frame to close, then flips the page
		/// and moves to the opposite In state. Switching input is only read while the state is
		/// none.
		/// </summary>
		rightIn,
		rightOut,
		leftIn,
		leftOut,
		none = -1,
	}
	/// <summary>
	/// One group box to build: its detail type and how many consecutive rows of the sorted info
	/// list it takes.
	/// </summary>
	private struct sAddDetail {
		public FPM_IncExpDetail.eDetailType type;
		public int detailNum;
		public sAddDetail(FPM_IncExpDetail.eDetailType type, int detailNum) {
			this.type = type;
			this.detailNum = detailNum;
		}
	}
	/// <summary>
	/// One display row. id is the key used to merge repeated records, type is the group and the
	/// first sort key, no orders rows inside a group, man marks the ticket attendance row, and
	/// dispType is handed to SetDetailInfo (1 for the cross-promotion bonus row, 2 for the tax
	/// row).
	/// </summary>
	private struct sAddDetailInfo {
		public int id;
		public string title;
		public long value;
		public int type;	// 一番外側だけの情報
		public int no;		// 一番外側だけの情報
		public bool man;
		public int dispType;
		public sAddDetailInfo(int id, string title, long value, int type = 0, int no = 0, bool man = false, int dispType = 0) {
			this.id = id;
			this.title = title;
			this.value = value;
			this.type = type;
			this.no = no;
			this.man = man;
			this.dispType = dispType;
		}
	}

	/// <summary>
	/// A ticket price tier with the attendance summed over every record that used that price.
	/// </summary>
	private struct sTicketData {
		public int price;
		public int human;
		public sTicketData(int prive, int human) { this.price = prive; this.human = human; }
	}
	/// <summary>
	/// Used both for sponsors (company ID to summed sponsor price) and for fan club totals (record
	/// ID to summed value).
	/// </summary>
	private struct sSpoData {
		public int id;
		public int val;
		public sSpoData(int id, int val) {
			this.id = id;
			this.val = val;
		}
	}
	/// <summary>
	/// Broadcast area ID with the summed monthly price of the broadcast contracts recorded for that
	/// area.
	/// </summary>
	private struct sBroData {
		public int id;
		public int val;
		public sBroData(int id, int val) {
			this.id = id;
			this.val = val;
		}
	}

	//**************************************************
	// SerializeField
	//==================================================
	[SerializeField] GameObject		_incExpFrameObj;
	/// <summary>
	/// Prefabs. Awake instantiates the frame, scroll view, arrows and sum label, while
	/// InitSetDispData instantiates the detail prefab once per group.
	/// </summary>
	[SerializeField] GameObject		_sumObj;
	[SerializeField] GameObject		_detailObj;
	[SerializeField] GameObject		_arrowLObj;
	[SerializeField] GameObject		_arrowRObj;
	[SerializeField] GameObject		_scrollViewObj;

	//**************************************************
	// public
	//==================================================
	//**************************************************
	// private
	//==================================================
	private	static int						_month = 0;
	/// <summary>
	/// Update returns at once while this is false.
	/// </summary>
	private	Boolean							_isOpen = false;
	//
	private	GameObject						_rootObj;				// Root Object
	/// <summary>
	/// Handed to the frames when their scroll bars are set up.
	/// </summary>
	private	Camera							_rootCamera;
	//
	private	GameObject						_incRoot;
	/// <summary>
	/// Child 0 of each scroll view: the detail widgets are parented to it, and its y is shifted to
	/// scroll them.
	/// </summary>
	private	GameObject						_incScrBase;
	private	GameObject						_expRoot;
	private	GameObject						_expScrBase;
	private	Dialog_FPM_IncExp				_incomeFrame;
	/// <summary>
	/// Built once in InitSetDispData. UpdateDispInfo sums their heights to size the scroll range.
	/// </summary>
	private	FPM_IncExpDetail[]				_incomeDetailArray;
	private	Dialog_FPM_IncExp				_expendFrame;
	private	FPM_IncExpDetail[]				_expendDetailArray;
	private	AnimatorController				_arrowL;
	private	AnimatorController				_arrowR;
	private	FPM_SumIncExp					_sumIncExp;
	private GameObject						_dialogBack;
	//
	private	int								_dispToggle;
	/// <summary>
	/// Content height minus the bottom navigation area. It goes negative when the content is
	/// shorter than that area.
	/// </summary>
	private	int								_totalHeight;
	/// <summary>
	/// Filled only by SetSum. The expenditure total is kept as a positive number.
	/// </summary>
	private	long							_incomeSum;
	private	long							_expendSum;
	/// <summary>
	/// Resting y of the scroll content, read in Awake. The frame's scroll position is added to it
	/// each frame.
	/// </summary>
	private	float							_initFramePosY;

	//
	private	eAnimState						_animState = eAnimState.none;
	/// <summary>
	/// Seconds since the last SetAnimState, advanced in Update by one frame step per frame.
	/// </summary>
	private	float							_animTimer;

	//
	private int[] SetDispData( ref List<sAddDetailInfo> incomeDetailList, ref List<sAddDetailInfo> expendDetailList ) {
		// Builds the income and expenditure rows from the progress data's money records and
		// returns how many rows each group type received. Only new rows are counted; merging a
		// record into an existing row does not count again. Every branch reads the same record
		// fields: ID picks the branch and Value carries the amount, or for some IDs a lookup key.
		int i, j;
		// Language index used as the first subscript of every string table read below.
		int lan = (int)SaveData.inst.optionSettings.language;
		//
		List<sTicketData>	ticketList = new List<sTicketData>();
		List<sSpoData>		sponsorList = new List<sSpoData>();
		List<sBroData>		broadcastList = new List<sBroData>();
		List<sSpoData>		fanClubList = new List<sSpoData>();

		FP_ProgressData pd = FP_ProgressData.GetCurrent();
		FP_OrgData playerOrg = pd.Get_playerOrganization();
		FP_BroadcastData broadcast = null;
		FP_SponsorData sponsor = null;
		FP_CompanyData company = null;
		FP_GoodsData goods = null;
		long playerFanCount = 0;
		long playerFanClubCount = 0;
		// Row count per group type, indexed by the group type value. Nine slots.
		int[] infoTypeNum = new int[9];
		// These three hold the undoubled amounts of the doubled cross-promotion expense rows. They
		// are added into one tax row after the loop.
		long playerMoveCost = 0;
		long otherSales = 0;
		long noveltySales = 0;
		// Skips records of other months when a month is chosen, and skips zero values for all IDs.
		for (i = 0; i < pd.recodeMoney_year.Count; i++) {
			if (_month != 0 && pd.recodeMoney_year[i].Month != _month) {
				continue;
			}
			if (pd.recodeMoney_year[i].Value == 0) {
				continue;
			}
			switch (pd.recodeMoney_year[i].ID) {
				case 1:	// チケット

					// Finds the visitor count for the ticket's month by scanning for an ID 2
					// record in the same month. The last one in the list wins, and man stays 0 if
					// there is none.
					int man = 0;
					for (j = 0; j < pd.recodeMoney_year.Count; j++) {
						if (pd.recodeMoney_year[i].Month == pd.recodeMoney_year[j].Month && pd.recodeMoney_year[j].ID == 2) {
							man = (int)pd.recodeMoney_year[j].Value;
						}
					}

					// Tiers are merged by price. Months with price 3000 and 120 visitors, and
					// price 3000 and 80 visitors, give one tier of 3000 with 200 visitors. Here
					// the record's Value is the ticket price itself.
					int ticketIdx = ticketList.FindIndex(x => x.price == pd.recodeMoney_year[i].Value);
					if (ticketIdx != -1) {
						sTicketData data = ticketList[ticketIdx];
						data.human += man;
						ticketList[ticketIdx] = data;
					} else {
						ticketList.Add(new sTicketData( (int)pd.recodeMoney_year[i].Value, man) );
					}
					break;
				// Attendance records are read inside the ticket case instead.
				case 2:	// ヒューマン
					// pass
					break;
				case 3:	// グッズ
					// pass
					break;
				// Value is a sponsor ID. The contract price from the sponsor table, not the record
				// value, is summed per company.
				case 4:	// スポンサー
				case 5:	// スポンサー
				case 6:	// スポンサー
				case 7:	// スポンサー
				case 8:	// スポンサー
					sponsor = FP_SponsorDataTable.GetSponsorData((int)pd.recodeMoney_year[i].Value);
					if (sponsor != null) {
						company = FP_CompanyDataTable.GetCompanyData(sponsor.CompanyID);
						int sponsorIdx = sponsorList.FindIndex(x => x.id == company.CompanyID);
						if (sponsorIdx != -1) {
							sSpoData data = sponsorList[sponsorIdx];
							data.val += sponsor.Price;
							sponsorList[sponsorIdx] = data;
						} else {
							sponsorList.Add(new sSpoData(company.CompanyID, sponsor.Price));
						}
					}
					break;
				// Value is a broadcast ID. Its monthly price is summed per broadcast area.
				case 9:	// 放送
					broadcast = FP_BroadcastDataTable.GetBroadcastData((int)pd.recodeMoney_year[i].Value);
					if (broadcast != null) {
						int broadcastIdx = broadcastList.FindIndex(x => x.id == (int)broadcast.Area);
						if (broadcastIdx != -1) {
							sBroData data = broadcastList[broadcastIdx];
							data.val += broadcast.PriceMonth;
							broadcastList[broadcastIdx] = data;
						} else {
							broadcastList.Add(new sBroData((int)broadcast.Area, broadcast.PriceMonth));
						}
					}
					break;
				case 10:    // 会場譲渡権稼働金
					// Fixed expense pattern, repeated for the IDs below: a matching row gets the
					// value added, otherwise a new row is made with its title from a
					// RecordMoney_Name column and a group type of 6, 7 or 8.
					int expendIdx_venue = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if( expendIdx_venue != -1 ) {
						sAddDetailInfo data = expendDetailList[expendIdx_venue];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_venue] = data;
					}else {  
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 3], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 11:	// 宣伝費
					int expendIdx_propaganda = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_propaganda != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_propaganda];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_propaganda] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 4], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 12:	// 大型設備投資
					int expendIdx_bigEquip = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_bigEquip != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_bigEquip];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_bigEquip] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 5], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 13:	// 選手給与
					int expendIdx_playerBill = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_playerBill != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_playerBill];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_playerBill] = data;
					} else {
						int type = 7;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 6], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 14:	// レフリー給与
					int expendIdx_refPayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_refPayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_refPayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_refPayment] = data;
					} else {
						int type = 7;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 7], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 15:	// 団体所属レフ人件費
					int expendIdx_orgRefPayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_orgRefPayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_orgRefPayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_orgRefPayment] = data;
					} else {
						int type = 7;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 8], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 16:	// 管理人件費
					int expendIdx_adminPayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_adminPayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_adminPayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_adminPayment] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 9], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 17:	// その他運営費
					int expendIdx_otherCode = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_otherCode != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_otherCode];
						// When a cross-promotion opponent is set and a single month is shown, the
						// amount enters the row doubled, and otherSales keeps half the row. A
						// record of 500 makes the row 1000 and otherSales 500. On a second record
						// of 300, the row becomes 1600 and otherSales 800.
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							data.value += pd.recodeMoney_year[i].Value * 2;
						} else {
							data.value += pd.recodeMoney_year[i].Value;
						}

						expendDetailList[expendIdx_otherCode] = data;
						otherSales = (data.value / 2);
					} else {
						int type = 6;
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 10], pd.recodeMoney_year[i].Value * 2, type));
						} else {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 10], pd.recodeMoney_year[i].Value, type));
						}

						otherSales = pd.recodeMoney_year[i].Value;
						infoTypeNum[type] += 1;
					}
					break;
				case 18:	// ノベルティ
					int expendIdx_noveltyCost = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_noveltyCost != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_noveltyCost];
						// Same doubling and halving as the other-cost case, feeding noveltySales.
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							data.value += pd.recodeMoney_year[i].Value * 2;
						} else {
							data.value += pd.recodeMoney_year[i].Value;
						}

						expendDetailList[expendIdx_noveltyCost] = data;
						noveltySales = (data.value / 2);
					} else {
						int type = 6;
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 11], pd.recodeMoney_year[i].Value * 2, type));
						} else {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 11], pd.recodeMoney_year[i].Value, type));
						}
						noveltySales = pd.recodeMoney_year[i].Value;
						infoTypeNum[type] += 1;
					}
					break;
				case 19:    // ほかの団体へ支払う試合放映権料
					int expendIdx_otherOrgMatchPayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_otherOrgMatchPayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_otherOrgMatchPayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_otherOrgMatchPayment] = data;
					} else {
						int type = 7;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 12], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 20:    // クロスプロモーション：小団体の移動費
					int expendIdx_moveCost = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_moveCost != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_moveCost];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_moveCost] = data;
					} else {
						int type = 6;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 13], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 21:    // クロスプロモーション：プレイヤー出演料
					int expendIdx_appearanceFeePayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_appearanceFeePayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_appearanceFeePayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_appearanceFeePayment] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 14], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 22:    // クロスプロモーション：大団体へ支払う試合放映権料
					int expendIdx_appearanceFeeIncome = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_appearanceFeeIncome != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_appearanceFeeIncome];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_appearanceFeeIncome] = data;
					} else {
						int type = 7;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 15], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 23:    // 所属プレイヤー育成費
					int expendIdx_sampleMatchFeePayment = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_sampleMatchFeePayment != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_sampleMatchFeePayment];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_sampleMatchFeePayment] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 17], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 27: // 契約金の入出金で記録される
					// The one fixed ID that lands on the income side, in group 0, titled from
					// column 13.
					int incomeIdx_detail = incomeDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (incomeIdx_detail != -1) {
						sAddDetailInfo data = incomeDetailList[incomeIdx_detail];
						data.value += pd.recodeMoney_year[i].Value;
						incomeDetailList[incomeIdx_detail] = data;
					} else {
						int type = 0;
						incomeDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 13], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 28: // キープしているプレイヤーズリストの拘束費用
					int expendIdx_bindingCost = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_bindingCost != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_bindingCost];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_bindingCost] = data;
					} else {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 18], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
				case 29: // ファンクラブ
					// Fan club amounts are merged by record ID and cast to int as they are summed.
					int fanClubdIdx = fanClubList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (fanClubdIdx != -1) {
						sSpoData data = fanClubList[fanClubdIdx];
						data.val += (int)pd.recodeMoney_year[i].Value;
						fanClubList[fanClubdIdx] = data;
					} else {
						fanClubList.Add(new sSpoData(pd.recodeMoney_year[i].ID, (int)pd.recodeMoney_year[i].Value));
					}
					break;
				case 30:	// プレイヤー移籍金
					int expendIdx_playerMoveCost = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_playerMoveCost != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_playerMoveCost];
						// Same doubling and halving as the other-cost case, feeding
						// playerMoveCost.
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							data.value += pd.recodeMoney_year[i].Value * 2;
						} else {
							data.value += pd.recodeMoney_year[i].Value;
						}
						expendDetailList[expendIdx_playerMoveCost] = data;
						playerMoveCost = (data.value / 2);
					} else {
						int type = 6;
						if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 20], pd.recodeMoney_year[i].Value * 2, type));
						} else {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 20], pd.recodeMoney_year[i].Value, type));
						}

						playerMoveCost = pd.recodeMoney_year[i].Value;
						infoTypeNum[type] += 1;
					}
					break;
				// Goods sales, mapped to goods ID 1 to 8 by subtracting 1100, so 1103 reads goods
				// 3. A new row is only added when the goods data exists, and the goods name
				// becomes the title.
				case 1101:case 1102:case 1103:case 1104:case 1105:case 1106:case 1107:case 1108:
					int incomeIdx_user = incomeDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (incomeIdx_user != -1) {
						sAddDetailInfo data = incomeDetailList[incomeIdx_user];
						data.value += pd.recodeMoney_year[i].Value;
						incomeDetailList[incomeIdx_user] = data;
					} else {
						int type = 1;
						goods = FP_GoodsDataTable.GetGoodsData((pd.recodeMoney_year[i].ID - 1100));
						if (goods != null) {
							incomeDetailList.Add( new sAddDetailInfo(pd.recodeMoney_year[i].ID, goods.Name[lan], pd.recodeMoney_year[i].Value, type) );
							infoTypeNum[(int)type]++;
						}
					}
					break;
				// Goods costs, mapped the same way by subtracting 1000. The title format string
				// gets the goods name.
				case 1001:case 1002:case 1003:case 1004:case 1005:case 1006:case 1007:case 1008:
					int expendIdx_user = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_user != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_user];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_user] = data;
					} else {
						int type = 8;
						goods = FP_GoodsDataTable.GetGoodsData((pd.recodeMoney_year[i].ID - 1000));
						if (goods != null) {
							expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, string.Format( FP_StringData.RecordMoney_Name[lan, 16], goods.Name[lan]), pd.recodeMoney_year[i].Value, type));
							infoTypeNum[(int)type]++;
						}
					}
					break;
				default:
					// Any other ID becomes an expense row in group 8 with the generic title from
					// column 0.
					int expendIdx_other = expendDetailList.FindIndex(x => x.id == pd.recodeMoney_year[i].ID);
					if (expendIdx_other != -1) {
						sAddDetailInfo data = expendDetailList[expendIdx_other];
						data.value += pd.recodeMoney_year[i].Value;
						expendDetailList[expendIdx_other] = data;
					} else if (pd.recodeMoney_year[i].Value != 0) {
						int type = 8;
						expendDetailList.Add(new sAddDetailInfo(pd.recodeMoney_year[i].ID, FP_StringData.RecordMoney_Name[lan, 0], pd.recodeMoney_year[i].Value, type));
						infoTypeNum[type] += 1;
					}
					break;
			}
		}
		// Tiers are sorted by ascending price. Tier i gives rows numbered 3i (price), 3i+1
		// (visitors) and, with cross-promotion, 3i+2 (bonus), so the type-then-no sort keeps each
		// tier's rows together. Two tiers give 0,1,2 then 3,4,5.
		ticketList.Sort((a, b) => a.price - b.price);
		for (i = 0; i < ticketList.Count; i++) {
			int type = 0;
			incomeDetailList.Add(new sAddDetailInfo(1, FP_StringData.RecordMoney_Name[lan, 1], ticketList[i].price, type,   0 + i * 3));
			++infoTypeNum[type];
			type = 0;
			incomeDetailList.Add(new sAddDetailInfo(2, FP_StringData.RecordMoney_Name[lan, 2], ticketList[i].human, type, 1 + i * 3, true));
			++infoTypeNum[type];

			if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
				// クロスプロモーションボーナス
				type = 0;
				// Every tier reads the same last-month match, so each tier's bonus row carries the
				// same value.
				MatchBookingData lastMatch = pd.GetMatchBookingData_LastMonth(0);
				FP_CrossPromotionResult result = lastMatch.GetCrossPromotionResult();
				float data = Dialog_FPM_Result.GetCrossRate(result);

				
				// The bonus rate is scaled by 100 and truncated: a rate of 0.153 becomes 15.
				data *= 100f;
				int setCrossPromotionBonus = (int)data;
				incomeDetailList.Add(new sAddDetailInfo( 0, FP_StringData.RecordMoney_Name[lan, 21], setCrossPromotionBonus, type, i * 3 + 2, false, 1));
				infoTypeNum[type] += 1;
			}
		}
		// One income row per sponsoring company, titled with the company name.
		for (i = 0; i < sponsorList.Count; i++) {
			int type = (int)FPM_IncExpDetail.eDetailType.sponsor;
			company = FP_CompanyDataTable.GetCompanyData(sponsorList[i].id);
			incomeDetailList.Add(new sAddDetailInfo(4, company.Name[lan], sponsorList[i].val, type));
			++infoTypeNum[type];
		}
		// Fan club rows are counted under the sponsor group type, with no 1.
		for (i = 0; i < fanClubList.Count; i++) {
			int type = (int)FPM_IncExpDetail.eDetailType.sponsor;
			incomeDetailList.Add(new sAddDetailInfo(8, FP_StringData.RecordMoney_Name[lan, 19], fanClubList[i].val, type, 1));
			++infoTypeNum[type];
		}
		// Areas are sorted by ID, which also indexes the area name table for the title.
		broadcastList.Sort((a, b) => a.id - b.id);
		for (i = 0; i < broadcastList.Count; i++) {
			int type = (int)FPM_IncExpDetail.eDetailType.broadcast;
			incomeDetailList.Add(new sAddDetailInfo(9, FP_StringData.Broadcast_Area_Name[lan, broadcastList[i].id], broadcastList[i].val, type));
			++infoTypeNum[type];
		}
		// Tax row: the sum of the three undoubled amounts, for example 300 + 500 + 200 = 1000,
		// filed in the entertainment group with no 5 and dispType 2.
		if (Org_GlobalParam.crossPromotionOpponent >= 0 && _month != 0) {
			int type = (int)FPM_IncExpDetail.eDetailType.entertainment;
			long otherTaxPayment = (playerMoveCost + otherSales + noveltySales);
			expendDetailList.Add(new sAddDetailInfo(0, FP_StringData.RecordMoney_Name[lan, 22], otherTaxPayment, type, 5, false, 2));
			infoTypeNum[type] += 1;
		}
		// Sorts by group type, then no. List.Sort is not stable, so rows with equal type and no
		// have no fixed relative order.
		incomeDetailList.Sort((a, b) => SortConpare(a, b));
		expendDetailList.Sort((a, b) => SortConpare(a, b));

		return infoTypeNum;
	}

	/// <summary>
	/// Orders by type, then by no. A is 7 and b is 8 gives -1; equal pairs give 0.
	/// </summary>
	int SortConpare(sAddDetailInfo a, sAddDetailInfo b) {
		int ret = 0;
		ret = a.type - b.type;
		if (ret != 0) { return ret; }
		ret = a.no - b.no;
		if (ret != 0) { return ret; }
		return ret;
	}

	// とりあえずサンプル表示をすます為のモノ
	public void InitSetDispData(int human_num, int ticket_val,int goods_sales, int sponsor, int broadcast, int fanClub, int cost_venue,int cost_publicity,int cost_basicEquipment,int cost_wrestlerSalary,int cost_refereeSalary,int cost_equipment,int cost_broadcast) {
		// Turns the counts from SetDispData into group lists for each side, keeping only types
		// with at least one row. It then builds one detail widget per group, fills it from the
		// next slice of the sorted rows, and stacks the widgets downward.
		int num;
		// expandData and expandInfo hold the income side; expendData and expendInfo hold the
		// expenditure side.
		List<sAddDetail> expandData = new List<sAddDetail>();
		List<sAddDetailInfo> expandInfo = new List<sAddDetailInfo>();
		List<sAddDetail> expendData = new List<sAddDetail>();
		List<sAddDetailInfo> expendInfo = new List<sAddDetailInfo>();

		int[] infoTypeNum = SetDispData( ref expandInfo, ref expendInfo);

		// The slicing below lines up only if groups are listed in ascending type value, the order
		// the rows were sorted in.
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.entertainment];
		if (num > 0) {
			expendData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.entertainment, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.organization];
		if (num > 0) {
			expendData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.organization, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.other];
		if (num > 0) {
			expendData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.other, num));
		}

		// Income groups in the order their widgets are stacked.
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.performanceInc];
		if (num > 0) {
			expandData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.performanceInc, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.goods];
		if (num > 0) {
			expandData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.goods, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.sponsor];
		if (num > 0) {
			expandData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.sponsor, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.broadcast];
		if (num > 0) {
			expandData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.broadcast, num));
		}
		num = infoTypeNum[(int)FPM_IncExpDetail.eDetailType.fanClub];
		if (num > 0) {
			expandData.Add(new sAddDetail(FPM_IncExpDetail.eDetailType.fanClub, num));
		}

		// A side with no rows gets a zero-length array and no widgets.
		_incomeDetailArray = new FPM_IncExpDetail[expandData.Count];
		_expendDetailArray = new FPM_IncExpDetail[expendData.Count];
		int detailNumNo = 0;
		int totalHeight = 0;
		// detailNumNo is the offset into the sorted rows. A first group of 3 takes rows 0 to 2,
		// and the next group of 2 takes rows 3 and 4. Each widget moves down by the heights before
		// it: heights 180 and 120 give offsets 0, -180 and -300.
		for (int i = 0; i < expandData.Count; i++) {
			_incomeDetailArray[i] = Instantiate(_detailObj, _incScrBase.transform, false).GetComponent<FPM_IncExpDetail>();
			// Tells the freshly parented income widget that its parent changed.
			_incomeDetailArray[i].GetComponent<UIWidget>().ParentHasChanged();
			_incomeDetailArray[i].InitSetDetailNum(expandData[i].detailNum);
			_incomeDetailArray[i].SetDetailType(expandData[i].type);
			for (int j = 0; j < expandData[i].detailNum; j++) {
				_incomeDetailArray[i].SetDetailInfo(j, expandInfo[j + detailNumNo].title, expandInfo[j + detailNumNo].value, expandInfo[j + detailNumNo].man, expandInfo[j + detailNumNo].dispType);
			}
			detailNumNo += expandData[i].detailNum;
			Vector3 v = _incomeDetailArray[i].gameObject.transform.localPosition;
			v.y -= totalHeight;
			_incomeDetailArray[i].gameObject.transform.localPosition = v;
			totalHeight += _incomeDetailArray[i].GetDetailHeight();
		}
		detailNumNo = 0;
		totalHeight = 0;
		for (int i = 0; i < expendData.Count; i++) {
			_expendDetailArray[i] = Instantiate(_detailObj, _expScrBase.transform, false).GetComponent<FPM_IncExpDetail>();
			_expendDetailArray[i].InitSetDetailNum(expendData[i].detailNum);
			_expendDetailArray[i].SetDetailType(expendData[i].type);
			for (int j = 0; j < expendData[i].detailNum; j++) {
				_expendDetailArray[i].SetDetailInfo(j, expendInfo[j + detailNumNo].title, expendInfo[j + detailNumNo].value, expendInfo[j + detailNumNo].man, expendInfo[j + detailNumNo].dispType);
			}
			detailNumNo += expendData[i].detailNum;
			Vector3 v = _expendDetailArray[i].gameObject.transform.localPosition;
			v.y -= totalHeight;
			_expendDetailArray[i].gameObject.transform.localPosition = v;
			totalHeight += _expendDetailArray[i].GetDetailHeight();
		}
	}
	/// <summary>
	/// Called from Awake with fixed arguments.
	/// </summary>
	private void InitSetDispData() {
		InitSetDispData(
			1,
			10,
			100,
			1000,
			10000,
			2,
			20,
			200,
			2000,
			20000,
			200000,
			3,
			30
			);
	}


	
	/// <summary>
	/// Refreshes whichever page _dispToggle selects. It sets the sum label and type, activates only
	/// that page's root, plays its opening slide in the direction given, sets its scroll range and
	/// posts its ticker message.
	/// </summary>
	private void UpdateDispInfo(Boolean rightIn = true) {
		// Height kept clear for the bottom navigation. Scroll bar units are 60: 425 / 60 gives 7
		// visible units, and 1000 of content gives (int)(16.67 + 0.99) = 17 total units and a
		// scroll height of 575.
		float bottomNaviHeight = 425f;
		Boolean isIncome = (_dispToggle == (int)eDispIdx.income) ? true : false;
		if (isIncome) {
			_sumIncExp.SetSumValue(_incomeSum);
		} else {
			_sumIncExp.SetSumValue(_expendSum);
		}
		_sumIncExp.SetType(isIncome);
		_incRoot.SetActive(isIncome);
		_expRoot.SetActive(!isIncome);
		if (isIncome) {
			_incomeFrame.OpenAnim(rightIn);
		} else {
			_expendFrame.OpenAnim(rightIn);
		}

		_totalHeight = 0;
		if (isIncome) {
			for (int i = 0; i < _incomeDetailArray.Length; i++) {
				_totalHeight += _incomeDetailArray[i].GetDetailHeight();
			}
			_incomeFrame.InitSetScrollBarInfo(_rootCamera, (int)(bottomNaviHeight / 60f), (int)((float)_totalHeight / 60f + 0.99f));
			_totalHeight -= (int)bottomNaviHeight;
			_incomeFrame.InitSetScrollHeight(_totalHeight);
		} else {
			for (int i = 0; i < _expendDetailArray.Length; i++) {
				_totalHeight += _expendDetailArray[i].GetDetailHeight();
			}
			_expendFrame.InitSetScrollBarInfo(_rootCamera, (int)(bottomNaviHeight / 60f), (int)((float)_totalHeight / 60f + 0.99f));
			_totalHeight -= (int)bottomNaviHeight;
			_expendFrame.InitSetScrollHeight(_totalHeight);
		}
		// Message column 1 is for income and column 2 for expenditure.
		int lan = (int)SaveData.GetLanguage();
		string message;
		if (isIncome) {
			message = FP_StringData.ResultMonthlyBalanceMessage[lan, 1];
		} else {
			message = FP_StringData.ResultMonthlyBalanceMessage[lan, 2];
		}
		ScrollText.inst.SetText(message);
	}

	/// <summary>
	/// Runs every frame while open. It places only the visible page's content at its frame's scroll
	/// position plus the resting y.
	/// </summary>
	private void UpdateScrollPos() {
		Boolean	isIncome = (_dispToggle == (int)eDispIdx.income) ? true : false;
		if (isIncome) {
			Vector3 pos = _incScrBase.transform.localPosition;
			pos.y = _incomeFrame.GetScrollPos() + _initFramePosY;
			_incScrBase.transform.localPosition = pos;
		} else {
			Vector3 pos = _expScrBase.transform.localPosition;
			pos.y = _expendFrame.GetScrollPos() + _initFramePosY;
			_expScrBase.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// A phase ends once 0.15 s has built up since the last SetAnimState.
	/// </summary>
	private bool IsEndAnimIE( bool right, bool close ) {
		return _animTimer >= 0.15f;
	}

	/// <summary>
	/// Called before _dispToggle flips, so the closing slide plays on the page being left.
	/// </summary>
	private void IncExpClose(Boolean right) {
		Boolean	isIncome = (_dispToggle == (int)eDispIdx.income) ? true : false;
		if (isIncome) {
			_incomeFrame.CloseAnim(right);
		} else {
			_expendFrame.CloseAnim(right);
		}
	}

	/// <summary>
	/// Resets the timer so each phase is timed from its own start.
	/// </summary>
	private void SetAnimState( eAnimState state ) {
		_animState = state;
		_animTimer = 0f;
	}

	//
	public void Open() {
		// Shows the shared pieces and lays out the current page before setting _isOpen, which lets
		// Update run.
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.GATLING_SET);
		_arrowL.gameObject.SetActive(true);
		_arrowR.gameObject.SetActive(true);
		_sumIncExp.gameObject.SetActive(true);
		_dialogBack.SetActive(true);
		UpdateDispInfo(true);
		_isOpen = true;
		
	}
	/// <summary>
	/// Hiding both roots makes IsEnd return true, and clearing _isOpen stops Update.
	/// </summary>
	public void Close() {
		_incRoot.SetActive(false);
		_expRoot.SetActive(false);
		_arrowL.gameObject.SetActive(false);
		_arrowR.gameObject.SetActive(false);
		_sumIncExp.gameObject.SetActive(false);
		_dialogBack.SetActive(false);
		_isOpen = false;
	}
	/// <summary>
	/// True once both roots are inactive. UpdateDispInfo always leaves exactly one of them active.
	/// </summary>
	public bool IsEnd() {
		return (!_incRoot.activeSelf && !_expRoot.activeSelf);
	}

	// 現状、ボタンクリック関係で此処に辿りつく事が無いので保留とする。
	private bool IsClose() {
		// Always false, so every click, confirm or cancel seen by Update reaches Close.
		bool ret = false;
		return ret;
	}

	// Use this for initialization
	void Awake () {
		// Needs a scene object "UI_Root" with a child "UI_Camera". The steps depend on order:
		// roots, frames and scroll views must exist before InitSetDispData parents widgets to the
		// scroll bases.
		_rootObj = GameObject.Find("UI_Root");
		_rootCamera = _rootObj.transform.Find("UI_Camera").GetComponent<Camera>();
		// ROOT
		_incRoot = new GameObject("incRoot");
		// The new roots are parented directly and then given unit scale, so they share UI_Root's
		// scale.
		_incRoot.transform.parent = _rootObj.transform;
		_incRoot.transform.localScale = Vector3.one;
		// ROOT
		_expRoot = new GameObject("expRoot");
		_expRoot.transform.parent = _rootObj.transform;
		_expRoot.transform.localScale = Vector3.one;


		// income
		_incomeFrame = Instantiate(_incExpFrameObj, _incRoot.transform, false).GetComponent<Dialog_FPM_IncExp>();
		_incomeFrame.InitSetDispType(Dialog_FPM_IncExp.eDispType.income);
		_expendFrame = Instantiate(_incExpFrameObj, _expRoot.transform, false).GetComponent<Dialog_FPM_IncExp>();
		_expendFrame.InitSetDispType(Dialog_FPM_IncExp.eDispType.expenditure);

		// Child 0 of the scroll view prefab is the content object that gets moved.
		_incScrBase = Instantiate(_scrollViewObj, _incomeFrame.transform, false).transform.GetChild(0).gameObject;
		_expScrBase = Instantiate(_scrollViewObj, _expendFrame.transform, false).transform.GetChild(0).gameObject;
		// Read from the income side only and used for both pages.
		_initFramePosY = _incScrBase.transform.localPosition.y;

		// The rows are built here, once, so SetMonth must be called before this component awakes.
		// Later calls to SetMonth do not rebuild the rows.
		InitSetDispData();

		_arrowL = Instantiate(_arrowLObj, _rootObj.transform,false).transform.GetChild(0).GetComponent<AnimatorController>();
		_arrowR = Instantiate(_arrowRObj, _rootObj.transform, false).transform.GetChild(0).GetComponent<AnimatorController>();
		_sumIncExp = Instantiate(_sumObj, _rootObj.transform, false).GetComponent<FPM_SumIncExp>();

		// Background plane loaded from Resources, drawn at widget depth 7.
		_dialogBack = (GameObject)Instantiate(Resources.Load("Interface/FPM_common/BG_Plane", typeof(GameObject)), _rootObj.transform, false);
		UIWidget widget = _dialogBack.GetComponent<UIWidget>();
		widget.depth = 7;


	}

	// Use this for initialization
	void Start () {
		// Opens the screen as soon as it starts.
		Open();
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing runs after Close until Open is called again.
		if( !_isOpen )
		{
			return;
		}
		// The timer advances by a fixed step based on the target frame rate, not by real frame
		// time. At 60 each frame adds about 0.0167 s, so a 0.15 s phase lasts about 9 frames.
		_animTimer += 1f / Application.targetFrameRate;
		// ゲームシーンへ戻る

		if (Input.GetMouseButtonDown(0) ||
			Input.GetMouseButtonDown(1) ||
			GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ||
			GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
			// The close check comes before animation handling, so a click during a slide still
			// closes the screen.
			if (!IsClose()) {
				Close();
			}
		}
		// Switching is read only while idle. If left and right arrive in the same frame, both
		// close slides are called and the right-out state is the one kept.
		if( _animState == eAnimState.none ) {
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorLeft) ) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.GRAB_BODY_S);
				IncExpClose(false);
				SetAnimState(eAnimState.leftOut);
			}
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorRight)) {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.GRAB_BODY_S);
				IncExpClose(true);
				SetAnimState(eAnimState.rightOut);
			}
		}
		Boolean isIncome = (_dispToggle == (int)eDispIdx.income) ? true : false;
		switch( _animState ) {
		case eAnimState.rightIn:
			if( IsEndAnimIE(true, false) ) {
				//
				SetAnimState(eAnimState.none);
			}
			break;
		// A right press slides the page out, then flips the page, opens the other page with
		// rightIn false, and waits out the leftIn phase.
		case eAnimState.rightOut:
			if( IsEndAnimIE(true, true) ) {
				_dispToggle = 1 - _dispToggle;
				UpdateDispInfo(false);
				//
				SetAnimState(eAnimState.leftIn);
			}
			break;
		case eAnimState.leftIn:
			if( IsEndAnimIE(false, false) ) {
				//
				SetAnimState(eAnimState.none);
			}
			break;
		// Mirror of right-out: flips the page, opens with rightIn true and waits out rightIn.
		case eAnimState.leftOut:
			if( IsEndAnimIE(false, true) ) {
				_dispToggle = 1 - _dispToggle;
				UpdateDispInfo(true);
				//
				SetAnimState(eAnimState.rightIn);
			}
			break;
		}

		// Runs on every open frame, including mid-slide.
		UpdateScrollPos();
	}

	/// <summary>
	/// Stores both totals. The expenditure total is made positive, so -52000 becomes 52000, while
	/// the income total is kept as given. The label is updated for the page on screen now, and
	/// UpdateDispInfo reads the stored totals on each flip.
	/// </summary>
	public void SetSum(long incomeSum, long expendSum) {
		_incomeSum = incomeSum;
		_expendSum = expendSum;
		if (0 > _expendSum) {
			_expendSum *= -1;
		}
		Boolean isIncome = (_dispToggle == (int)eDispIdx.income) ? true : false;
		if (isIncome) {
			_sumIncExp.SetSumValue(_incomeSum);
		} else {
			_sumIncExp.SetSumValue(_expendSum);
		}
	}
	/// <summary>
	/// Static setter for the month filter read by SetDispData: 0 for every month, otherwise that
	/// month only.
	/// </summary>
	public static void SetMonth(int month) {
		_month = month;
	}
}
