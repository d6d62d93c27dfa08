/*
 * A Unity dialog that shows the monthly or year-end money result (income, spending, balance and
 * total funds) and counts the figures up from zero. Init runs first: in monthly mode it settles
 * the month's sponsors, broadcasts and goods, sums the recorded money events and adds the balance
 * to the organization's funds; in year-end mode it only reads the sums. Open lines up the labels
 * and starts the open animation. Run then drives a state machine through open, countUp, wait and
 * close, which ends at non so that IsEnd reports true. SetData or InitSetYearEnd must set the
 * static month and mode before Init runs.
 */
using UnityEngine;

//------------------------------------------------------------
public class Dialog_FPM_Result : AnimatorController {

	//------------------
	const float c_countTime = 1f;
	/// <summary>
	/// Detail panel prefab instance, created on first X-button press in the wait state and reused
	/// afterwards.
	/// </summary>
	private OrganizationManagement_IncExp _orgDetail;


	//------------------
	//------------------

	private enum eLabelIdx {
		/// <summary>
		/// Index 0 into both the label and value arrays; Init fills these from the first three
		/// event sums and the organization's funds.
		/// </summary>
		income,
		spending,
		monthlyBalance,
		totalFund,
		/// <summary>
		/// Count of entries, used to size the value array and to check the caption sprite array.
		/// </summary>
		num,
	};
	
	private enum eState {
		/// <summary>
		/// Idle state: before Open and after close has finished; IsEnd tests for it.
		/// </summary>
		non = -1,
		open,
		countUp,
		wait,
		close,
	};
	
	
	[SerializeField]
	private UILabel[]	_labelArray;

	[SerializeField]
	private	UISprite[]	_strTexArray;

	[SerializeField]
	private GameObject	_minObj;


	//------------------
	private eState		_state;
	/// <summary>
	/// Final amounts per label, already divided by 100 when the language is not Japanese.
	/// </summary>
	private long[]		_valueArray;
	/// <summary>
	/// Static so it can be set before the dialog exists; the close state sets it back to false.
	/// </summary>
	private static bool 			_yearEnd = false;
	private float		_timer;

	private	string		_moneyMark;
	private	string		_english;

	private Guide		_guide;

	/// <summary>
	/// Index of the scroll message last shown; -1 makes the wait state show the message again after
	/// the detail panel is opened.
	/// </summary>
	private int 	_scroll_text_no = 0;

	private static int 			_year;
	private static int 			_month;

	private int		_seToggle;

	/// <summary>
	/// Label parents' first local positions, stored once so that repeated Opens offset from the
	/// same base.
	/// </summary>
	private Vector3[]	_numBasePos;

	private int		totalIncome;
	private int		matchSales;
	private int		goodsSales;
	private int		cost_Venue;
	private int		cost_Publicity;
	//----------------------------------------
	//----------------------------------------
	public static string GetCommaStr( long val )
	{
		// The second format section has no minus sign, so negatives print as absolute values, e.g.
		// -12345 gives "12,345"; callers add their own full-width minus.
		return val.ToString( "#,0;#,0" );
	}
	//---------------------------------------------------
	//---------------------------------------------------
	public static void	InitSetYearEnd( bool yearEnd ){
		// In year-end mode the month is forced to 0, which Init then passes to GetMpEventSum.
		_yearEnd = yearEnd;
		
		if( _yearEnd ) {
			_year = 0;
			_month = 0;
			OrganizationManagement_IncExp.SetMonth(_month);
		}
	}
	
	//---------------------------------------------------
	public override void Open() {

		this.gameObject.SetActive (true);
		base.Open ();

		// Needs the final texts to measure width, so it sets them, measures, and resets them to
		// zero itself.
		InitSetupNumPos();
		Reset();

		SetState(eState.open);

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CARDBT5,
		                          Menu_SoundManager.PLAY_TYPE.ONCE,
		                          0.6f);

		int language_no 	= (int)SaveData.GetLanguage();
		// Message column 3 is used for year-end, 0 for the monthly result; the wait state compares
		// against the same numbers.
		_scroll_text_no 	= _yearEnd? 3: 0;
		string	scroll_text = FP_StringData.ResultMonthlyBalanceMessage[language_no, _scroll_text_no];
		ScrollText.inst.SetText( scroll_text );
	}
	//---------------------------------------------------
	public override void Close() {
		base.Close();

		SetState(eState.close);
	}
	//---------------------------------------------------
	public void	SkipAnim(){
		// Jumps the open animation to its end and shows final values at once, skipping any
		// remaining count-up.
		Skip (_openAnimStr, 0);
		SetState(eState.wait);
		SetEndValue ();
	}
	//---------------------------------------------------
	//---------------------------------------------------
	private void InitSetupNumPos(){

		// Fills in the final texts so that printedSize below is the width of the widest text the
		// label will show.
		SetEndValue();

		Transform trans;
		UIWidget widget;
		int fontSize, boxWidth, strWidth;
		Vector3 pos;

		bool firstSetup = ( _numBasePos == null );
		if( firstSetup ) {
			_numBasePos = new Vector3[_labelArray.Length];
		}

		// For each label, the parent is moved right by half the box width, then left by half the
		// text width and half the font size, using integer division. Example: box 200, text 80,
		// font 20 gives +100-40-10 = +50.
		for( int i=0; i<_labelArray.Length; ++i){

			trans 		= _labelArray[i].transform.parent;
			widget		= _labelArray[i].GetComponent<UIWidget>();
			fontSize 	= _labelArray[i].fontSize;
			boxWidth 	= widget.width;

			strWidth 	= (int)_labelArray[i].printedSize.x;

			//
			if( firstSetup ) {
				_numBasePos[i] = trans.localPosition;
			}
			pos = _numBasePos[i];
			pos.x	+= boxWidth / 2;
			pos.x	-= strWidth / 2;
			pos.x	-= fontSize / 2;
			trans.localPosition = pos;
		}

		
		Reset();
	}
	
	private void SetEndValue(){

		string prefix = null;
		for( int i=_labelArray.Length-1; i>=0; --i){
			prefix = null;
			// Negative values get a minus prefix, except spending, which is always shown without a
			// sign.
			if( _valueArray[i] < 0 && i != (int)eLabelIdx.spending )
			{
				prefix = "－";
			}
			_labelArray[i].text = _moneyMark + prefix + GetCommaStr(_valueArray[i]);
		}

		// Balance and total funds turn red when negative; labels are never set back to another
		// colour here.
		if( 0 > _valueArray[2] )
		{
			_labelArray[2].color = Color.red;
		}

		if( _valueArray[3] < 0 )
		{
			_labelArray[3].color = Color.red;
		}
	}

	/// <summary>
	/// Shows zero on every label and restarts the count-up timer.
	/// </summary>
	private void Reset(){
		_timer = 0;
		for( int i=_labelArray.Length-1; i>=0; --i){
			_labelArray[i].text = _moneyMark + "0";
		}
	}
	
	public bool IsEnd(){
		return _state == eState.non;
	}

	private bool IsEndOpenAnim(){
		// True once the open animation on layer 0 has stopped playing.
		return !IsPlaying ( _openAnimStr, 0);
	}
	
	private void SetState(eState state){
		_state = state;
	}
	
	private void	WakeupOrgDetail(){

		if( _orgDetail == null ) {

			// Loaded from Resources and given the income and spending totals only on first
			// creation; later calls just reopen it.
			GameObject go = (GameObject)Instantiate( Resources.Load("Interface/FPM_result/prefab/resultManager", typeof(GameObject) ));
			_orgDetail = go.GetComponent<OrganizationManagement_IncExp>();
			_orgDetail.SetSum( _valueArray[0], _valueArray[1] );
		}
		
		_orgDetail.Open();
		// Clears the message index so the wait state shows the result message again once the panel
		// closes.
		_scroll_text_no 	= -1;		//一旦クリア


	}

	//
	//	
	//	収入支出内訳
	//
	//	
	void	Set_Income()
	{
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();	
		FP_OrgData		org	= pd.Get_playerOrganization();

		totalIncome	= 0;
		matchSales	= 0;
		goodsSales	= 0;


		//--------------------------------------------------
		//	興業
		//--------------------------------------------------
		MatchBookingData	bd = pd.GetMatchBookingData_LastMonth( 0 );
		if( bd != null )
		{
			// Uses last month's booking; match ticket, attendance and sales are recorded as events
			// 1, 2 and 3 for the current month.
			matchSales = Get_MatchMoney( bd );
			pd.AddMpEvent( 1, bd.ticket, _month, false, false );
			pd.AddMpEvent( 2, bd.attendance, _month, false, false );
			pd.AddMpEvent( 3, matchSales, _month, false, false );
		}
		totalIncome += matchSales;

		//--------------------------------------------------
		//	物販
		//--------------------------------------------------
		for( int i=0; i<pd.goods.Length; ++i )
		{
			if( pd.goods[i].State == FP_UserGoodsData.eState.Sale ) 
			{
				FP_GoodsData	id		= FP_GoodsDataTable.GetGoodsData( pd.goods[i].GoodsID );


				int	sales_num_main = 0;
				// Units sold = popularity-based part + show-based part. Example: popularity 50, 10
				// wrestlers, Factor 0.2 gives 100; attendance 1000, Show_Factor 0.05, evaluation
				// 80 (0.8) gives 40; 140 in total, reduced to the stock if the stock is smaller.
				if( id.Income )
				{
					sales_num_main = (int)( org.GetAveragePopularity_Org() * org.GetWrestlerNum() * id.Factor );
				}


				int	sales_num_sub = 0;
				if( bd != null )
				{
					float	eval	= bd.Get_AverageEvaluation( false ) / 100f;
					sales_num_sub = (int)( bd.attendance * id.Show_Factor * eval );
				}

				int	sales_num = sales_num_sub + sales_num_main;

				if( pd.goods[i].Stock < sales_num )
				{
					sales_num = pd.goods[i].Stock;
				}

				pd.goods[i].Stock -= sales_num;
				pd.goods[i].BuyCntMonth	= sales_num;
				// Selling out the whole stock moves the goods to No_stock, so next month's loop
				// skips them.
				if( pd.goods[i].Stock == 0 )
				{
					pd.goods[i].State = FP_UserGoodsData.eState.No_stock;
				}

				long	iImport = sales_num * id.Price;
				if( iImport > 0 )
				{
					// Goods revenue is recorded under event id 1100 plus the goods ID, and only
					// when it is positive.
					pd.AddMpEvent( 1100 + id.ID, iImport, _month, false, false );
				}
			}
		}

		//--------------------------------------------------
		//	スポンサー料
		//--------------------------------------------------
		for( int i=0; i<pd.regist_sponsor.Length; ++i )
		{
			FP_SponsorData	sd = FP_SponsorDataTable.GetSponsorData( pd.regist_sponsor[i].SponsorID );
			if( sd != null )
			{
				// Each sponsor slot records its own event id, 4 plus the slot index, with the
				// sponsor ID as the value.
				pd.AddMpEvent( 4 + i, pd.regist_sponsor[i].SponsorID, _month, false, false );
			}
		}


		//--------------------------------------------------
		//	放送権料
		//--------------------------------------------------
		if( pd.regist_broadcast[0].BroadcastID != 0 )
		{
			pd.AddMpEvent( 9, pd.regist_broadcast[0].BroadcastID, _month, false, false );
		}

		return;
	}

	//
	//	興業収入
	//
	int	Get_MatchMoney( MatchBookingData bd )
	{
		// A negative opponent means no cross promotion, so the full match sales are returned.
		if( Org_GlobalParam.crossPromotionOpponent < 0 )
		{
			return bd.GetMatchSales();
		}

		FP_CrossPromotionResult	result = bd.GetCrossPromotionResult();
		float money = bd.GetMatchSales();

		// Example: sales 10,000 and a player win give 10,000 × 0.7 = 7,000 after rounding.
		money *= GetCrossRate( result );
		
		return Mathf.RoundToInt(money);
	}
	
	
	
	public static float GetCrossRate( FP_CrossPromotionResult result )
	{
		// Any result not listed below gives a rate of 0.
		float rate = 0f;
		switch( result ) {
		case FP_CrossPromotionResult.PlayerWin:						//プレイヤー団体選手の勝ち
			rate = 0.7f;
			break;
		case FP_CrossPromotionResult.CPUWin:						//対戦相手団体選手の勝ち
			rate = 0.3f;
			break;
		case FP_CrossPromotionResult.Draw:							//引き分け
			rate = 0.5f;
			break;
		}
		
		return rate;
	}

	//
	//	スポンサー契約の更新
	//
	void	SponsorNext()
	{
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();
		FP_SponsorEvent.Clear();

		FP_SponsorData	sd;
		for( int i=0; i<pd.regist_sponsor.Length; ++i )
		{
			if( pd.regist_sponsor[i].SponsorID != 0 )
			{
				sd = FP_SponsorDataTable.GetSponsorData( pd.regist_sponsor[i].SponsorID );
				// A discarded sponsor is reported through FP_SponsorEvent and its slot is cleared
				// before the month count below.
				if( sd != null && sd.IsDiscard( (WrestlerID)pd.regist_sponsor[i].Wrestler ) )
				{
					FP_SponsorEvent.AddID( pd.regist_sponsor[i].SponsorID );
					pd.regist_sponsor[i].SponsorID		= 0;
					pd.regist_sponsor[i].Contract_Month	= 0;
				}
			}

			// Every slot is counted down, empty ones included; reaching zero or below clears the
			// slot back to 0, so empty slots stay at 0.
			pd.regist_sponsor[i].Contract_Month--;
			if( pd.regist_sponsor[i].Contract_Month <= 0 )
			{
				pd.regist_sponsor[i].SponsorID		= 0;
				pd.regist_sponsor[i].Contract_Month	= 0;
			}
		}
	}

	//
	//	放送契約の更新
	//
	void	BroadcastNext()
	{
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();
		FP_BroadcastEvent.Clear();

		// Slot 0 holds the running contract and slot 1 the next one; the intervals count down only
		// while no contract is running.
		if( pd.regist_broadcast[0].BroadcastID != 0 )
		{
			FP_BroadcastData	bd = FP_BroadcastDataTable.GetBroadcastData( pd.regist_broadcast[0].BroadcastID );
			if( bd.IsDiscard() )
			{
				FP_BroadcastEvent.KeepId	= pd.regist_broadcast[0].BroadcastID;
				FP_BroadcastEvent.IsDiscard	= true;
				pd.regist_broadcast[0].BroadcastID = 0;
			}
			else
			{
				pd.regist_broadcast[0].Contract_Month--;
				if( pd.regist_broadcast[0].Contract_Month <= 0 )
				{
					FP_BroadcastEvent.IsClose	= true;
					FP_BroadcastEvent.KeepId	= pd.regist_broadcast[0].BroadcastID;
					pd.regist_broadcast[0].BroadcastID = 0;
				}
			}

			// When the current contract ended this month, a waiting contract with months left
			// moves into slot 0 and slot 1 is emptied.
			if( pd.regist_broadcast[0].BroadcastID == 0 &&
			    pd.regist_broadcast[1].BroadcastID != 0 &&
			    pd.regist_broadcast[1].Contract_Month > 0 )
			{
				pd.regist_broadcast[0].BroadcastID		= pd.regist_broadcast[1].BroadcastID;
				pd.regist_broadcast[0].Contract_Month	= pd.regist_broadcast[1].Contract_Month;
				pd.regist_broadcast[1].BroadcastID		= 0;
				pd.regist_broadcast[1].Contract_Month	= 0;
				FP_BroadcastEvent.IsChange	= true;
				FP_BroadcastEvent.KeepId	= pd.regist_broadcast[0].BroadcastID;
			}
		}
		else
		{
			for( int i=0; i<pd.broadcast_interval.Length; ++i )
			{
				if( pd.broadcast_interval[i] > 0 )
				{
					pd.broadcast_interval[i]--;
				}
			}
		}
	}

	//
	//	物販の更新
	//
	void	GoodsNext()
	{
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();
		for( int i=0; i<pd.goods.Length; ++i )
		{
			FP_GoodsData	id	= FP_GoodsDataTable.GetGoodsData( pd.goods[i].GoodsID );
			if( pd.goods[i].State == FP_UserGoodsData.eState.Sale ||
			    pd.goods[i].State == FP_UserGoodsData.eState.Unsold )
			{
				pd.goods[i].Month++;
				// Goods on sale or unsold age by one month; once the age reaches the limit and
				// Over_Unsold is set, they become Unsold.
				if( pd.goods[i].Month >= id.Limit && id.Over_Unsold )
				{
					pd.goods[i].State = FP_UserGoodsData.eState.Unsold;
				}
			}
		}
	}
	

	//
	//	
	//	支出支出内訳
	//
	//	
	void	Set_Expenses()
	{
		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();	
		FP_OrgData		org	= pd.Get_playerOrganization();
		
		int	time_zone = 0;
		int	cost_of_passive = 0;
		
		//--------------------------------------------------
		//	興業費[-]
		//--------------------------------------------------
		MatchBookingData	bp = pd.GetMatchBookingData_LastMonth( time_zone );
		cost_of_passive	+= cost_Venue;
		
		
		//--------------------------------------------------
		//	広報費[-]
		//--------------------------------------------------
		cost_of_passive	+= cost_Publicity;

		
		//--------------------------------------------------
		//	BCの放送権料
		//--------------------------------------------------
		int	iProduce	= BroadcasterData.Get_BroadCasterMp( time_zone );
	}

	//
	//	
	//	月締め
	//
	//	
	void	Set_MonthlyClosing()
	{
	}

	//---------------------------------------------------
	protected override void Init() {
		base.Init();

		InitSetOpenAnimStr( "FPM_re_mon_goukei_sitaji" );

		_moneyMark	= "￥";
		_english	= null;
		// English uses the full-width dollar sign and the "_e" sprite suffix; all other languages
		// keep the yen sign and the default sprites.
		if( SaveData.GetLanguage() == Language.EN ){
			_moneyMark = "＄";
			_english = "_e";
		}

		//---------------------------

		SetState (eState.non);
		_timer = 0;
		int eNum = (int)eLabelIdx.num;
		_valueArray = new long[eNum];



		FP_ProgressData	pd	= FP_ProgressData.GetCurrent();

		long[] v;
		// Order matters: income events must be recorded before GetMpEventSum reads the month's
		// totals, and v[2] is the balance added to the funds.
		if (!_yearEnd) {
			//収入支出内訳
			Set_Expenses ();
			Set_Income ();
			SponsorNext ();
			BroadcastNext ();
			GoodsNext ();

			v	= pd.GetMpEventSum(_month);

			_valueArray[0] = v[0];
			_valueArray[1] = v[1];
			_valueArray[2] = v[2];

			FP_OrgData		org	= pd.Get_playerOrganization();
			org.AddMP( v[2] );
		}
		else {
			//イベント内訳
			v = pd.GetMpEventSum(0);
			_valueArray[0] = v[0];
			_valueArray[1] = v[1];
			_valueArray[2] = v[2];
		}
		// Read after AddMP, so in monthly mode the total already includes this month's balance.
		_valueArray[3] = pd.Get_playerOrganization().mp;

		if( SaveData.GetLanguage() != Language.JP )
		{
			for( int i=0; i<_valueArray.Length; ++i)
			{
				// Integer division truncates, e.g. 123,456 becomes 1,234.
				_valueArray[i] /= 100;
			}
		}
	}
	
	void Start () {
		// Caption sprites are only set when there is exactly one per label; the year-end balance
		// uses its own caption.
		if( _strTexArray != null ){
			if( _strTexArray.Length == (int)eLabelIdx.num ){
				_strTexArray[(int)eLabelIdx.income].spriteName = "FPM_re_mon_syunyu" + _english;
				_strTexArray[(int)eLabelIdx.spending].spriteName = "FPM_re_mon_sisyutu" + _english;
				if( _yearEnd ){
					_strTexArray[(int)eLabelIdx.monthlyBalance].spriteName = "FPM_re_year_yearsyussi" + _english;
				}
				else {
					_strTexArray[(int)eLabelIdx.monthlyBalance].spriteName = "FPM_re_mon_monsyussi" + _english;
				}
				
				
				_strTexArray[(int)eLabelIdx.totalFund].spriteName = "FPM_re_mon_sousikin" + _english;
			}
		}

		_minObj.SetActive( false );

		// The dialog hides itself at startup until Open activates it again.
		this.gameObject.SetActive (false);
	}
	
	//---------------------------------------------------
	protected override void Run() {
		// Time is per frame, not measured: at a target of 60 frames per second the one-second
		// count-up lasts about 60 frames.
		float delta = 1f/Application.targetFrameRate;
		
		bool confirm	= false;
		{
			if( GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm) ) {
				confirm	= true;
			}
			else {
				if (Input.GetMouseButtonDown(0)) {
					confirm	= true;
				}
			}
		}
		
		switch( _state) {
		case eState.open:
			if( confirm ) {
				SkipAnim();
			}
			else {
				if( IsEndOpenAnim()) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CARDBT3, 
					                          Menu_SoundManager.PLAY_TYPE.ONCE, 
					                          1 );
					SetState( eState.countUp);
					
					if( 0 > _valueArray[2] )
					{
						_labelArray[2].color = Color.red;
					}
					
					if( 0 > _valueArray[3] )
					{
						_labelArray[3].color = Color.red;
					}
				}
			}
			break;
			
		case eState.countUp:
			_timer += delta;
			if( _timer >= c_countTime) {
				SetEndValue();
				SetState( eState.wait);
			}
			else {
				
				// The count sound plays on every other frame, as the toggle cycles between 0 and
				// 1.
				if( _seToggle == 0 ){
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.GAB_WALK_SAND_a, 
					                          Menu_SoundManager.PLAY_TYPE.ONCE, 
					                          0.5f );
				}
				_seToggle ++;
				if( _seToggle >= 2 ){
					_seToggle	= 0;
				}
				
				// Shows each value scaled by elapsed time, e.g. 50,000 at 0.5 s shows 25,000,
				// truncated toward zero.
				double ratio = _timer/c_countTime;
				string prefix = null;
				for( int i=_labelArray.Length-1; i>=0; --i){
					prefix = null;
					if( _valueArray[i] < 0 && i != (int)eLabelIdx.spending )
					{
						prefix = "－";
					}
					_labelArray[i].text = _moneyMark + prefix + GetCommaStr((long)(_valueArray[i]*ratio));
				}
			}
			
			
			if( confirm ) {
				SkipAnim();
			}
			break;
			
		case eState.wait:
			
			// Input is ignored while the detail panel is open; the guide ID and scroll message are
			// set again each frame once it is closed.
			if( _orgDetail == null || _orgDetail.IsEnd() ) {
				
				int no = _yearEnd ? 3: 0;
				if( no != _scroll_text_no ){
					int language_no 		= (int)SaveData.GetLanguage();
					string	scroll_text	= FP_StringData.ResultMonthlyBalanceMessage[language_no, no];
					ScrollText.inst.SetText( scroll_text );
					
					_scroll_text_no	= no;
				}
				
				if( _guide != null ){
					_guide.ChangeID( 303 );
				}
				
				if( confirm ) {
					
					Close();
				}
				
				if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.XButton ))			//xボタンで詳細
				{
					WakeupOrgDetail();
					
					if( _guide != null ){
						_guide.ChangeID( 304 );
					}
				}
			}
			break;
			
		case eState.close:
			// The year-end flag is cleared here so the next Init defaults to monthly mode.
			_yearEnd	= false;
			SetState(eState.non);
			break;
			
		default:
			break;
		}
	}
	
	
	public static void	SetData( int year, int month )
	{	
		_year				= year;
		_month				= month;
		// The month is also passed to the detail panel class so both use the same month.
		OrganizationManagement_IncExp.SetMonth(_month);
	}
	
	//	付けで引き渡す
	public void SetGuide( Guide guide){
		_guide = guide;
	}



}
