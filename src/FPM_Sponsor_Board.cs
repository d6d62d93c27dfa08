/*
 * Fills one sponsor card from an FP_SponsorData: company summary, name and category, condition and
 * bonus texts, contract length and monthly price, each using the language index from the save
 * options. UpdateView looks the sponsor up among the current progress's registered sponsors; if
 * found, it shows the remaining contract time and the registered wrestler, otherwise the sponsor's
 * agreement years and discard wrestler. SetSponsor must run before UpdateView, which also runs at
 * Start. SetSelect toggles the frame and tints the widgets and stamp, and SetContract opens or
 * closes the stamp only when the contract flag changes.
 */
using UnityEngine;

public class FPM_Sponsor_Board : MonoBehaviour
{
    /// <summary>
    /// Values are positions in _text_list: UpdateView switches on each label's array index, so the
    /// inspector order must match this enum, and labels past price are left untouched.
    /// </summary>
    private enum eText
    { 
        summary = 0,  
        name,              //名前
        category,       //業種
        bonus_text,  //ボーナス
        term_text,     //契約条件

        term,           //契約条件テキスト
        bonus,         //ボーナステキスト
        year_text,   //更新条件
        year,           //更新日数テキスト

        price_text,   //契約金
        price,          //契約金テキスト

        num
    }

    [SerializeField] private FPM_Sponsor_Stamp _stamp_prefab;
    [SerializeField] private Transform _stamp_parent;
    [SerializeField] private UILabel[] _text_list;
    [SerializeField] private GameObject _obj_board;
    [SerializeField] private GameObject _obj_waku;
    [SerializeField] private GameObject _obj_logo;
    [SerializeField] private UIWidget[] _color_tabel;

    private FPM_Sponsor_Stamp stamp_obj;
    private FP_SponsorData _sponsor = null;

    private int _sponsor_id;
    /// <summary>
    /// Cached contract flag, false at first, so SetContract only opens or closes the stamp on a
    /// change.
    /// </summary>
    private bool _contract;

    // Use this for initialization
    void Awake ()
    {
        Init();
	}

    void Start()
    {
        UpdateView();
    }

	// Update is called once per frame
	void Update ()
    {
	}

    public void Init()
    {
        //スタンプ
        if (_stamp_prefab != null)
        {
            stamp_obj = GameObject.Instantiate(_stamp_prefab, _stamp_parent, false) as FPM_Sponsor_Stamp;
        }
        
        //コリジョン
        Ngui_Lib.AddBoxCollider(_obj_board, 0);

        //スタンプOFF
        stamp_obj.gameObject.SetActive(false);
    }

    //スポンサーセット
    public void SetSponsor(FP_SponsorData data)
    {
        _sponsor = data;
    }

    //コリジョンオブジェクト
    public GameObject GetColliderObject()
    {
        return _obj_board;
    }

    //選択状態
    public void SetSelect(bool flg)
    {
        _obj_waku.SetActive(flg);

        if (flg == true)
        {
            // White marks the selected card, grey the others; the frame object is shown only while
            // selected.
            ChangeColor(Color.white);
        }
        else
        {
            ChangeColor(Color.grey);
        }
    }

    public void SetContract(bool flg ,bool contracting)
    {
        //スタンプ制御
        if (flg != _contract)
        {
            _contract = flg;

            if (_contract == true)
            {
                // The stamp is activated before Open so its open runs on an active object; Close
                // here leaves activation to the stamp.
                stamp_obj.gameObject.SetActive(true);
                stamp_obj.Open();
            }
            else
            {
                stamp_obj.Close();
            }
        }

        // The contracting state is forwarded on every call, whether or not the contract flag
        // changed.
        stamp_obj.SetContracting(contracting);
    }

    //表示内容更新
    public void UpdateView()
    {
        if (_sponsor != null)
        {
            int i = 0;
            // The language enum value is the first index into every localized string array used
            // below.
            int jpn = (int)SaveData.inst.optionSettings.language;

            int index = -1;

            //会社情報を持ってくる
            FP_CompanyData COM = FP_CompanyDataTable.GetCompanyData(_sponsor.CompanyID);

            //ボーナス情報
            var bonus_info = FP_SponsorBonusDataTable.GetSponsorBonusData(_sponsor.BonusID);

            //条件情報
            var cond_info = FP_SponsorDiscardDataTable.GetSponsorDiscardData(_sponsor.DiscardID);

            //スポンサー契約確認
            FP_RegistSponsor[] regist_list = FP_ProgressData.GetCurrent().regist_sponsor;
            // The loop does not stop at a match, so if a sponsor ID appears more than once the
            // last entry is used.
            for (i = 0; i < regist_list.Length; ++i)
            {
                if (regist_list[i].SponsorID == _sponsor.SponsorID)
                {
                    index = i;
                }
            }

            //契約にかかわるレスラー
            WrestlerID wres_id = WrestlerID.Invalid;
            // A registered sponsor uses its registered wrestler; an unregistered one uses the
            // sponsor's discard wrestler.
            if (index != -1)
            {
                wres_id = (WrestlerID)regist_list[index].Wrestler;
            }
            else
            {
                wres_id = _sponsor.DiscardWrestlerID;
            }

            //ロゴ画像
            Ngui_Lib.ChangeTexture(_obj_logo, COM.Logo);

            //文章反映（ここだけ特殊）
            for (i = 0; i < _text_list.Length; ++i)
            {
                switch (i)
                {
                    //内容
                    case (int)eText.summary:
                        //--------------------------------------
                        // 会社情報
                        //--------------------------------------
                        _text_list[i].text = COM.Summary[jpn];
                        break;

                    //社名
                    case (int)eText.name:
                        //--------------------------------------
                        // 会社情報
                        //--------------------------------------
                        _text_list[i].text = COM.Name[jpn];
                        break;

                    //業種
                    case (int)eText.category:
                        //--------------------------------------
                        // 会社情報
                        //--------------------------------------
                        _text_list[i].text = COM.Category[jpn];
                        break;

                    //ボーナス文
                    case (int)eText.bonus_text:
                        _text_list[i].text = FP_StringData.Contract_Bonus[jpn];
                        break;

                    //条件文
                    case (int)eText.term_text:
                        _text_list[i].text = FP_StringData.Contract_Term[jpn];
                        break;

                    //条件
                    case (int)eText.term:
                        _text_list[i].text =  GetContractText(cond_info, wres_id);
                        break;

                    //ボーナス
                    case (int)eText.bonus:
                        _text_list[i].text = GetBonusText(bonus_info);
                        break;

                    //契約更新
                    case (int)eText.year_text:
                        if (index == -1)
                        {
                            _text_list[i].text = FP_StringData.Contract_Year[jpn];
                        }
                        else
                        {

                            _text_list[i].text = FP_StringData.Sponsor_Remaining[jpn];
                        }
                        break;

                    //契約更新日数
                    case (int)eText.year:
                        if (index == -1)
                        {
                            _text_list[i].text = FP_StringData.GetString_YearNum(_sponsor.AgreementYear);
                        }
                        else
                        {
                            //年と月にて評価
                            int year = regist_list[index].Contract_Month / 12;
                            int month = regist_list[index].Contract_Month - year * 12;

                            _text_list[i].text = "";
                            if (year > 0)
                            {
                                _text_list[i].text += FP_StringData.GetString_YearNum(year);
                            }
                            if (month > 0)
                            {
                                _text_list[i].text += FP_StringData.GetString_MonthNum(month);
                            }
                        }
                        break;

                    //費用文字
                    case (int)eText.price_text:
                        _text_list[i].text = FP_StringData.Sponsor_Month[jpn];
                        break;

                    //費用
                    case (int)eText.price:
                        _text_list[i].text = FP_StringData.GetMoneyString(_sponsor.Price, true);
                        break;

                }
            }
        }
    }
    private string GetContractText(FP_SponsorDiscardData  discard,WrestlerID id)
    {
        string ret = "";
        int jpn = (int)SaveData.inst.optionSettings.language;
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        if (discard != null)
        {
            //種類によるテキストを受け取る
            ret = FP_StringData.Sponsor_ContractText[jpn, (int)discard.Type];

            switch (discard.Type)
            {
                //選手
                case FP_SponsorDiscardData.eType.wrestler:
                    //流動
                    if (id != WrestlerID.Invalid)
                    {
                        // With no wrestler the ① marker stays in the text unchanged.
                        ret = ret.Replace("①", progress.GetWrestlerName(id));
                    }
                    break;
                //満足度
                case FP_SponsorDiscardData.eType.satisfaction:
                    ret = ret.Replace("①", discard.Value.ToString());
                    break;
                //自由文
                default:
                    break;
            }
        }

        return ret;
    }

    private string GetBonusText(FP_SponsorBonusData bonus)
    {
        string ret = "";
        int jpn = (int)SaveData.inst.optionSettings.language;
        FP_ProgressData progress = FP_ProgressData.GetCurrent();

        if (bonus != null)
        {
            ret = FP_StringData.Sponsor_BonusText[jpn,(int)bonus.Type];
            
            switch (bonus.Type)
            {
                //グッズ
                case FP_SponsorBonusData.eType.goods:
                    FP_GoodsData goods_data = FP_GoodsDataTable.GetGoodsData(bonus.TypeID);
                    // In the goods template ① is the quantity and ② the goods name in the current
                    // language.
                    ret = ret.Replace("①", bonus.Value.ToString());
                    ret = ret.Replace("②", goods_data.Name[jpn]);
                    break;
                //施設
                case FP_SponsorBonusData.eType.facility:
                //トレーニング
                case FP_SponsorBonusData.eType.training:
                    ret = ret.Replace("①", bonus.Value.ToString());
                    break;
                //選手負傷
                case FP_SponsorBonusData.eType.accident:
                    string moji = "";
                    // Values of 5 or less pick the first decrease wording, values above 5 the
                    // second.
                    if (bonus.Value <= 5)
                    {
                        moji = FP_StringData.Sponsor_Bonus_Decrease[jpn, 0];
                    }
                    else
                    {
                        moji = FP_StringData.Sponsor_Bonus_Decrease[jpn, 1];
                    }
                    ret = ret.Replace("①", moji);
                    break;
                default:
                    break;
            }
        }

        return ret;
    }

    //色を変更
    public void ChangeColor(Color col)
    {
        //文字
        if (_color_tabel != null)
        {
            for (int i = 0; i < _color_tabel.Length; ++i)
            {
                //αは変更しない
                col.a = _color_tabel[i].color.a;
                _color_tabel[i].color = col;
            }
        }

        //スタンプ
        if (stamp_obj != null)
        {
            stamp_obj.ChangeColor(col);
        }
    }
}
