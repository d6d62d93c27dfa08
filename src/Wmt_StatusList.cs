/*
 * Shows the selected skill's parameters as clickable digit, label and on/off texts, and writes
 * each click straight back into the skill data. Start resolves the Text children of every
 * serialized row object, collects the clickable ones and attaches a pointer-down trigger to each.
 * StatusUpdate refreshes the cached skill from the shared Wmt_Data object and fills every row
 * through its Status and Set methods. A click is routed by the name of the hit text's parent row:
 * the value is rebuilt from the displayed digits, stepped by one unit of the clicked place,
 * clamped to bounds from Wmt_StatusListDefine and redrawn; then the row's Update method parses the
 * redrawn texts, patches the skill freshly fetched from Wmt_Data and stores it through
 * SetWazaData. Because the texts are the working copy of each value, Set has to run before Update
 * on every edit, and StatusUpdate has to follow Start, which fills in the Text references it
 * writes to.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Each serialized row object must have direct children named Number100, Number10, Number1,
/// TypeText or Settei, as Start looks them up. Its own name must equal one of the case labels in
/// OnPointerDown, because clicks are dispatched on that name. A missing child makes Transform.Find
/// return null, and the GetComponent call on it throws, which aborts the rest of Start.
/// </summary>
public class Wmt_StatusList : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until Start has run. If several instances exist, the one
    /// whose Start runs last is the one left here.
    /// </summary>
    public static Wmt_StatusList inst;

    //-----------------------------------

    //アニメタイプ
    [SerializeField]
    private GameObject AnimType;

    //座標補正タイプ
    [SerializeField]
    private GameObject ZahyouHoseiType;

    //リュウケツの確率
    [SerializeField]
    private GameObject RyuuketsuKakuritsu;

    //アニメループの回数
    [SerializeField]
    private GameObject AnimLoopKaisuu;

    //攻撃開始距離
    [SerializeField]
    private GameObject KougekiKaishiKyori;

    //【飛び技】着弾距離
    [SerializeField]
    private GameObject TobiWazaShateiKyori;
    //【飛び技】飛行時間
    [SerializeField]
    private GameObject TobiWazaHikouJikan;
    //【飛び技】初速
    [SerializeField]
    private GameObject TobiWazaShosoku;
    //【飛び技】レンジ開始高さ
    [SerializeField]
    private GameObject TobiWazaKaishiTakasa;
    //【飛び技】レンジ終了高さ
    [SerializeField]
    private GameObject TobiWazaSyuuryouTakasa;

    //技の種類
    [SerializeField]
    private GameObject WazaType;
    //やられ方の種類
    [SerializeField]
    private GameObject YarareType;
    //HitSE
    [SerializeField]
    private GameObject HitSE;
    //攻撃力【体力】
    [SerializeField]
    private GameObject AttackTairyoku;
    //攻撃力【気力】
    [SerializeField]
    private GameObject AttackKiryoku;
    //攻撃力【呼吸】
    [SerializeField]
    private GameObject AttackKokyuu;
    //攻撃力【首】
    [SerializeField]
    private GameObject AttackKubi;
    //攻撃力【腕】
    [SerializeField]
    private GameObject AttackUde;
    //攻撃力【腰】
    [SerializeField]
    private GameObject AttackKoshi;
    //攻撃力【足】
    [SerializeField]
    private GameObject AttackAshi;
    //攻撃判定回転角
    [SerializeField]
    private GameObject AttackCollisionKaitenkaku;
    //攻撃判定座標X
    [SerializeField]
    private GameObject AttackCollisionX;
    //攻撃判定座標Y
    [SerializeField]
    private GameObject AttackCollisionY;
    //攻撃判定Xサイズ
    [SerializeField]
    private GameObject AttackCollisionXSize;
    //攻撃判定Yサイズ
    [SerializeField]
    private GameObject AttackCollisionYSize;
    //【攻撃】メインパラメータ
    [SerializeField]
    private GameObject MainAttackParam;
    //【攻撃】サブパラメータ
    [SerializeField]
    private GameObject SubAttackParam;
    //【防御】メインパラメータ
    [SerializeField]
    private GameObject MainDefenseParam;
    //【防御】サブパラメータ
    [SerializeField]
    private GameObject SubDefenseParam;

    //反則技設定
    [SerializeField]
    private GameObject HansokuWaza;
    //ギブアップ技設定
    [SerializeField]
    private GameObject GiveupWaza;
    //会心  
    [SerializeField]
    private GameObject Critical;
    //相手の攻撃力【首】一時低下  
    [SerializeField]
    private GameObject AttackTeikaKubi;
    //相手の攻撃力【腕】一時低下
    [SerializeField]
    private GameObject AttackTeikaUde;
    //相手の攻撃力【腰】一時低下
    [SerializeField]
    private GameObject AttackTeikaKoshi;
    //相手の攻撃力【足】一時低下
    [SerializeField]
    private GameObject AttackTeikaAshi;

    //自爆ペナルティーダメージ【体力】
    [SerializeField]
    private GameObject JibakuDamageTairyoku;
    //自爆ペナルティーダメージ【気力】
    [SerializeField]
    private GameObject JibakuDamageKiryoku;
    //自爆ペナルティーダメージ【首】
    [SerializeField]
    private GameObject JibakuDamageKubi;
    //自爆ペナルティーダメージ【腕】
    [SerializeField]
    private GameObject JibakuDamageUde;
    //自爆ペナルティーダメージ【腰】
    [SerializeField]
    private GameObject JibakuDamageKoshi;
    //自爆ペナルティーダメージ【足】
    [SerializeField]
    private GameObject JibakuDamageAshi;


    //決まり手表示タイプ
    [SerializeField]
    private GameObject Kimarite;
    //技の芸術点
    [SerializeField]
    private GameObject GeijyutsuTen;
    //技のランク
    [SerializeField]
    private GameObject WazaRank;
    //喝采属性
    [SerializeField]
    private GameObject KanseiZokusei;
    //セクシャル技判定
    [SerializeField]
    private GameObject Sexual;
    //返し技の種類
    [SerializeField]
    private GameObject KaeshiWazaType;
    //返し技の確率
    [SerializeField]
    private GameObject KaeshiKakuritsu;

    //-----------------------------------

    //数値表示

    //【アニメ】アニメタイプ       
    private Text AnimType10;
    /// <summary>
    /// Each numeric row keeps its value only as digit texts: the ...10 text holds the tens digit
    /// and the ...1 text holds the ones digit. Every Get method parses them back, so between clicks
    /// these texts, not the skill data, are the working copy of the value.
    /// </summary>
    private Text AnimType1;
    /// <summary>
    /// Label for the animation type. SetAnimType fills it with the Wmt_StatusListDefine.AnimType
    /// entry whose index is the number the two digit texts spell out.
    /// </summary>
    private Text AnimTypeText;
    //【アニメ】座標補正タイプ 
    private Text ZahyouHoseiType1;
    /// <summary>
    /// The coordinate-correction row has only a ones text, so it can show and read back only the
    /// values 0 to 9. Its label comes from Wmt_StatusListDefine.ZahyouHoseiType.
    /// </summary>
    private Text ZahyouHoseiTypeText;
    //【アニメ】リュウケツの確率
    private Text RyuuketsuKakuritsu10;
    /// <summary>
    /// Bleeding rate is kept on two digit texts, so it can show 0 to 99.
    /// </summary>
    private Text RyuuketsuKakuritsu1;
    //【アニメ】アニメループの回数 
    private Text AnimLoopNum10;
    /// <summary>
    /// Loop-count texts. Unlike most two-digit rows, the tens text receives the whole quotient
    /// number / 10, without first taking % 100.
    /// </summary>
    private Text AnimLoopNum1;
    //【アニメ】攻撃開始距離    
    private Text AtkStartDist100;
    /// <summary>
    /// Together with the hundreds text above, attack start distance uses three places. The hundreds
    /// slot receives number / 100 whole, so it can hold more than one character and still parse
    /// back.
    /// </summary>
    private Text AtkStartDist10;
    private Text AtkStartDist1;

    //【飛び技】着弾距離
    private Text TobiWazaShateiKyori100;
    private Text TobiWazaShateiKyori10;
    /// <summary>
    /// Landing distance of a flying technique uses the same three-place layout as attack start
    /// distance.
    /// </summary>
    private Text TobiWazaShateiKyori1;
    //【飛び技】飛行時間
    private Text TobiWazaHikouJikan100;
    private Text TobiWazaHikouJikan10;
    /// <summary>
    /// Flight time texts, three places, filled from flyFrm.
    /// </summary>
    private Text TobiWazaHikouJikan1;
    //【飛び技】初速
    private Text TobiWazaShosoku100;
    private Text TobiWazaShosoku10;
    /// <summary>
    /// Initial-speed texts, three places, filled from flyV0.
    /// </summary>
    private Text TobiWazaShosoku1;
    //【飛び技】レンジ開始高さ
    private Text TobiWazaKaishiTakasa100;
    private Text TobiWazaKaishiTakasa10;
    /// <summary>
    /// Range start height texts, three places. The value is cast to int from flyStartY before it is
    /// split.
    /// </summary>
    private Text TobiWazaKaishiTakasa1;
    //【飛び技】レンジ終了高さ 
    private Text TobiWazaSyuuryouTakasa100;
    private Text TobiWazaSyuuryouTakasa10;
    /// <summary>
    /// Range end height texts, three places. The value is cast to int from flyEndY before it is
    /// split.
    /// </summary>
    private Text TobiWazaSyuuryouTakasa1;

    //【メインプロパティ】技の種類
    private Text WazaType10;
    /// <summary>
    /// Technique type: two digits plus a label taken from Wmt_StatusListDefine.WazaType.
    /// </summary>
    private Text WazaType1;
    private Text WazaTypeText;
    //【メインプロパティ】やられ方の種類
    private Text YarareType10;
    /// <summary>
    /// Reaction type: two digits plus a label. They show only the low four bits of
    /// hitDmgType_Single.
    /// </summary>
    private Text YarareType1;
    private Text YarareTypeText;
    //【メインプロパティ】HitSE 
    private Text HitSE100;
    private Text HitSE10;
    /// <summary>
    /// Hit sound number, three places, stored per animation entry rather than on the skill itself.
    /// </summary>
    private Text HitSE1;
    // 【火力】攻撃力【体力】
    private Text AttackTairyoku100;
    private Text AttackTairyoku10;
    /// <summary>
    /// Attack power against HP. All seven attack power rows share the three-place layout.
    /// </summary>
    private Text AttackTairyoku1;
    //【火力】攻撃力【気力】
    private Text AttackKiryoku100;
    private Text AttackKiryoku10;
    private Text AttackKiryoku1;
    //【火力】攻撃力【呼吸】
    private Text AttackKokyuu100;
    private Text AttackKokyuu10;
    private Text AttackKokyuu1;
    //【火力】攻撃力【首】 
    private Text AttackKubi100;
    private Text AttackKubi10;
    private Text AttackKubi1;
    //【火力】攻撃力【腕】
    private Text AttackUde100;
    private Text AttackUde10;
    private Text AttackUde1;
    //【火力】攻撃力【腰】
    private Text AttackKoshi100;
    private Text AttackKoshi10;
    private Text AttackKoshi1;
    // 【火力】攻撃力【足】
    private Text AttackAshi100;
    private Text AttackAshi10;
    private Text AttackAshi1;
    //【当たり判定】攻撃判定回転角  
    private Text AttackCollisionKaitenkaku100;
    private Text AttackCollisionKaitenkaku10;
    /// <summary>
    /// Collision rotation angle, three places, read from the selected animation entry.
    /// </summary>
    private Text AttackCollisionKaitenkaku1;
    // 【当たり判定】攻撃判定座標X
    private Text AttackCollisionX100;
    /// <summary>
    /// For collision X, the ...100 text carries a + or - sign instead of a hundreds digit. The tens
    /// and ones texts carry the magnitude, which gives a displayed range of -99 to +99.
    /// </summary>
    private Text AttackCollisionX10;
    private Text AttackCollisionX1;
    //【当たり判定】攻撃判定座標Y  
    private Text AttackCollisionY100;
    /// <summary>
    /// Collision Y uses the same sign text plus two digits as collision X.
    /// </summary>
    private Text AttackCollisionY10;
    private Text AttackCollisionY1;
    //【当たり判定】攻撃判定Xサイズ
    private Text AttackCollisionXSize100;
    /// <summary>
    /// Collision sizes are plain three-place numbers with no sign text.
    /// </summary>
    private Text AttackCollisionXSize10;
    private Text AttackCollisionXSize1;
    //【当たり判定】攻撃判定Yサイズ
    private Text AttackCollisionYSize100;
    private Text AttackCollisionYSize10;
    private Text AttackCollisionYSize1;
    //【攻撃】メインパラメータ    
    private Text MainAttackParam10;
    /// <summary>
    /// Attack and defense parameter types are enums. Each is shown as two digits and cast back to
    /// its enum type when read.
    /// </summary>
    private Text MainAttackParam1;
    //【攻撃】サブパラメータ     
    private Text SubAttackParam10;
    private Text SubAttackParam1;
    //【防御】メインパラメータ     
    private Text MainDefenseParam10;
    private Text MainDefenseParam1;
    //【防御】サブパラメータ     
    private Text SubDefenseParam10;
    private Text SubDefenseParam1;
    //【フラグ】反則技設定      
    private Text HansokuWazaSettei;
    //【フラグ】ギブアップ技設定  
    private Text GiveupWazaSettei;
    //【フラグ】会心       
    private Text CriticalSettei;
    //【フラグ】会心タイプ文字列
    private Text CriticalTypeText;
    //【フラグ】相手の攻撃力【首】一時低下
    private Text AttackTeikaKubiSettei;
    //【フラグ】相手の攻撃力【腕】一時低下
    private Text AttackTeikaUdeSettei;
    //【フラグ】相手の攻撃力【腰】一時低下
    private Text AttackTeikaKoshiSettei;
    //【フラグ】相手の攻撃力【足】一時低下
    private Text AttackTeikaAshiSettei;
    //セクシャル技  
    private Text SexualSettei;


    //自爆ペナルティーダメージ【体力】
    private Text JibakuDamageTairyoku100;
    private Text JibakuDamageTairyoku10;
    /// <summary>
    /// Self-destruct penalty rows use the same three-place layout as the attack power rows.
    /// </summary>
    private Text JibakuDamageTairyoku1;
    //自爆ペナルティーダメージ【気力】
    private Text JibakuDamageKiryoku100;
    private Text JibakuDamageKiryoku10;
    private Text JibakuDamageKiryoku1;
    //自爆ペナルティーダメージ【首】
    private Text JibakuDamageKubi100;
    private Text JibakuDamageKubi10;
    private Text JibakuDamageKubi1;
    //自爆ペナルティーダメージ【腕】
    private Text JibakuDamageUde100;
    private Text JibakuDamageUde10;
    private Text JibakuDamageUde1;
    //自爆ペナルティーダメージ【腰】
    private Text JibakuDamageKoshi100;
    private Text JibakuDamageKoshi10;
    private Text JibakuDamageKoshi1;
    //自爆ペナルティーダメージ【足】
    private Text JibakuDamageAshi100;
    private Text JibakuDamageAshi10;
    private Text JibakuDamageAshi1;


    //決まり手表示タイプ
    private Text Kimarite1;
    /// <summary>
    /// Kimarite1 holds the whole display type as one number string, written with ToString() and
    /// read with int.Parse, so it is not limited to one digit. KimariteTypeText shows the matching
    /// KimariteType entry.
    /// </summary>
    private Text KimariteTypeText;
    //技の芸術点  
    private Text GeijyutsuTen1;
    /// <summary>
    /// Art point: a single-number text plus a label taken from SkillArtPoint.
    /// </summary>
    private Text GeijyutsuTenTypeText;
    //技のランク   
    private Text WazaRank1;
    /// <summary>
    /// Technique rank: a single-number text plus a label taken from SkillCheerLevel.
    /// </summary>
    private Text WazaRankTypeText;
    //喝采属性    
    private Text KanseiZokusei1;
    /// <summary>
    /// Cheer attribute: a single-number text plus a label taken from Kansei.
    /// </summary>
    private Text KanseiZokuseiTypeText;
    //返し技の種類 
    private Text KaeshiWaza100;
    private Text KaeshiWaza10;
    /// <summary>
    /// Reversal skill type on three places. It is formatted with plain ToString(), which for an int
    /// gives the same digits as the "0" format used elsewhere.
    /// </summary>
    private Text KaeshiWaza1;
    //返し技の確率 
    private Text KaeshiKakuritu100;
    private Text KaeshiKakuritu10;
    /// <summary>
    /// Reversal rate on three places, handled exactly like the reversal skill type.
    /// </summary>
    private Text KaeshiKakuritu1;


    //-----------------------------------

    //データ
    private Wmt_Data mData;

    //現在選択している技データ
    private SkillData mWazaData;

    /// <summary>
    /// Every text that reacts to clicks, filled in Start. TypeText labels are never added. The
    /// collision position rows add only their tens and ones texts, so their sign texts receive no
    /// trigger.
    /// </summary>
    List<Text> mTextList;
    /// <summary>
    /// Step size per digit place. A click on a Number100, Number10 or Number1 text changes the
    /// value by 100, 10 or 1 times the click direction.
    /// </summary>
    private enum KETA
    {
        KETA100 = 100,
        KETA10 = 10,
        KETA1 = 1
    }

    //変換テーブル
    private static Dictionary<string, int> bzt;

    /// <summary>
    /// Runs once when the component starts. It publishes inst, caches Wmt_Data and the selected
    /// skill, resolves every Text reference, then makes the clickable texts raise OnPointerDown. It
    /// does not fill the texts; StatusUpdate does that, using the references resolved here.
    /// </summary>
    private void Start()
    {
        // inst is set first, so the static reference is already in place even if a later lookup in
        // Start throws.
        inst = this;
        // GameObject.Find looks only for an active object named Data. If none exists it returns
        // null, this line throws, and the rest of Start never runs.
        mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
        // First snapshot of the selected skill. StatusUpdate replaces it, and every Status method
        // and ReadSkillFrag read this cached value rather than Wmt_Data.
        mWazaData = mData.GetWazaData();

        //オブジェクトを取得
        AnimType10 = AnimType.transform.Find("Number10").GetComponent<Text>();
        // Transform.Find with a plain name searches only direct children, so each Number, TypeText
        // or Settei text must sit immediately under its row object.
        AnimType1 = AnimType.transform.Find("Number1").GetComponent<Text>();
        // TypeText children are looked up but never added to mTextList, so labels only display and
        // never react to clicks.
        AnimTypeText = AnimType.transform.Find("TypeText").GetComponent<Text>();
        ZahyouHoseiType1 = ZahyouHoseiType.transform.Find("Number1").GetComponent<Text>();
        ZahyouHoseiTypeText = ZahyouHoseiType.transform.Find("TypeText").GetComponent<Text>();
        RyuuketsuKakuritsu10 = RyuuketsuKakuritsu.transform.Find("Number10").GetComponent<Text>();
        RyuuketsuKakuritsu1 = RyuuketsuKakuritsu.transform.Find("Number1").GetComponent<Text>();
        AnimLoopNum10 = AnimLoopKaisuu.transform.Find("Number10").GetComponent<Text>();
        AnimLoopNum1 = AnimLoopKaisuu.transform.Find("Number1").GetComponent<Text>();
        AtkStartDist100 = KougekiKaishiKyori.transform.Find("Number100").GetComponent<Text>();
        AtkStartDist10 = KougekiKaishiKyori.transform.Find("Number10").GetComponent<Text>();
        AtkStartDist1 = KougekiKaishiKyori.transform.Find("Number1").GetComponent<Text>();
        TobiWazaShateiKyori100 = TobiWazaShateiKyori.transform.Find("Number100").GetComponent<Text>();
        TobiWazaShateiKyori10 = TobiWazaShateiKyori.transform.Find("Number10").GetComponent<Text>();
        TobiWazaShateiKyori1 = TobiWazaShateiKyori.transform.Find("Number1").GetComponent<Text>();
        TobiWazaHikouJikan100 = TobiWazaHikouJikan.transform.Find("Number100").GetComponent<Text>();
        TobiWazaHikouJikan10 = TobiWazaHikouJikan.transform.Find("Number10").GetComponent<Text>();
        TobiWazaHikouJikan1 = TobiWazaHikouJikan.transform.Find("Number1").GetComponent<Text>();
        TobiWazaShosoku100 = TobiWazaShosoku.transform.Find("Number100").GetComponent<Text>();
        TobiWazaShosoku10 = TobiWazaShosoku.transform.Find("Number10").GetComponent<Text>();
        TobiWazaShosoku1 = TobiWazaShosoku.transform.Find("Number1").GetComponent<Text>();
        TobiWazaKaishiTakasa100 = TobiWazaKaishiTakasa.transform.Find("Number100").GetComponent<Text>();
        TobiWazaKaishiTakasa10 = TobiWazaKaishiTakasa.transform.Find("Number10").GetComponent<Text>();
        TobiWazaKaishiTakasa1 = TobiWazaKaishiTakasa.transform.Find("Number1").GetComponent<Text>();
        TobiWazaSyuuryouTakasa100 = TobiWazaSyuuryouTakasa.transform.Find("Number100").GetComponent<Text>();
        TobiWazaSyuuryouTakasa10 = TobiWazaSyuuryouTakasa.transform.Find("Number10").GetComponent<Text>();
        TobiWazaSyuuryouTakasa1 = TobiWazaSyuuryouTakasa.transform.Find("Number1").GetComponent<Text>();
        WazaType10 = WazaType.transform.Find("Number10").GetComponent<Text>();
        WazaType1 = WazaType.transform.Find("Number1").GetComponent<Text>();
        WazaTypeText = WazaType.transform.Find("TypeText").GetComponent<Text>();
        YarareType10 = YarareType.transform.Find("Number10").GetComponent<Text>();
        YarareType1 = YarareType.transform.Find("Number1").GetComponent<Text>();
        YarareTypeText = YarareType.transform.Find("TypeText").GetComponent<Text>();
        HitSE100 = HitSE.transform.Find("Number100").GetComponent<Text>();
        HitSE10 = HitSE.transform.Find("Number10").GetComponent<Text>();
        HitSE1 = HitSE.transform.Find("Number1").GetComponent<Text>();
        AttackTairyoku100 = AttackTairyoku.transform.Find("Number100").GetComponent<Text>();
        AttackTairyoku10 = AttackTairyoku.transform.Find("Number10").GetComponent<Text>();
        AttackTairyoku1 = AttackTairyoku.transform.Find("Number1").GetComponent<Text>();
        AttackKiryoku100 = AttackKiryoku.transform.Find("Number100").GetComponent<Text>();
        AttackKiryoku10 = AttackKiryoku.transform.Find("Number10").GetComponent<Text>();
        AttackKiryoku1 = AttackKiryoku.transform.Find("Number1").GetComponent<Text>();
        AttackKokyuu100 = AttackKokyuu.transform.Find("Number100").GetComponent<Text>();
        AttackKokyuu10 = AttackKokyuu.transform.Find("Number10").GetComponent<Text>();
        AttackKokyuu1 = AttackKokyuu.transform.Find("Number1").GetComponent<Text>();
        AttackKubi100 = AttackKubi.transform.Find("Number100").GetComponent<Text>();
        AttackKubi10 = AttackKubi.transform.Find("Number10").GetComponent<Text>();
        AttackKubi1 = AttackKubi.transform.Find("Number1").GetComponent<Text>();
        AttackUde100 = AttackUde.transform.Find("Number100").GetComponent<Text>();
        AttackUde10 = AttackUde.transform.Find("Number10").GetComponent<Text>();
        AttackUde1 = AttackUde.transform.Find("Number1").GetComponent<Text>();
        AttackKoshi100 = AttackKoshi.transform.Find("Number100").GetComponent<Text>();
        AttackKoshi10 = AttackKoshi.transform.Find("Number10").GetComponent<Text>();
        AttackKoshi1 = AttackKoshi.transform.Find("Number1").GetComponent<Text>();
        AttackAshi100 = AttackAshi.transform.Find("Number100").GetComponent<Text>();
        AttackAshi10 = AttackAshi.transform.Find("Number10").GetComponent<Text>();
        AttackAshi1 = AttackAshi.transform.Find("Number1").GetComponent<Text>();
        AttackCollisionKaitenkaku100 = AttackCollisionKaitenkaku.transform.Find("Number100").GetComponent<Text>();
        AttackCollisionKaitenkaku10 = AttackCollisionKaitenkaku.transform.Find("Number10").GetComponent<Text>();
        AttackCollisionKaitenkaku1 = AttackCollisionKaitenkaku.transform.Find("Number1").GetComponent<Text>();
        AttackCollisionX100 = AttackCollisionX.transform.Find("Number100").GetComponent<Text>();
        AttackCollisionX10 = AttackCollisionX.transform.Find("Number10").GetComponent<Text>();
        AttackCollisionX1 = AttackCollisionX.transform.Find("Number1").GetComponent<Text>();
        AttackCollisionY100 = AttackCollisionY.transform.Find("Number100").GetComponent<Text>();
        AttackCollisionY10 = AttackCollisionY.transform.Find("Number10").GetComponent<Text>();
        AttackCollisionY1 = AttackCollisionY.transform.Find("Number1").GetComponent<Text>();
        AttackCollisionXSize100 = AttackCollisionXSize.transform.Find("Number100").GetComponent<Text>();
        AttackCollisionXSize10 = AttackCollisionXSize.transform.Find("Number10").GetComponent<Text>();
        AttackCollisionXSize1 = AttackCollisionXSize.transform.Find("Number1").GetComponent<Text>();
        AttackCollisionYSize100 = AttackCollisionYSize.transform.Find("Number100").GetComponent<Text>();
        AttackCollisionYSize10 = AttackCollisionYSize.transform.Find("Number10").GetComponent<Text>();
        AttackCollisionYSize1 = AttackCollisionYSize.transform.Find("Number1").GetComponent<Text>();
        MainAttackParam10 = MainAttackParam.transform.Find("Number10").GetComponent<Text>();
        MainAttackParam1 = MainAttackParam.transform.Find("Number1").GetComponent<Text>();
        SubAttackParam10 = SubAttackParam.transform.Find("Number10").GetComponent<Text>();
        SubAttackParam1 = SubAttackParam.transform.Find("Number1").GetComponent<Text>();
        MainDefenseParam10 = MainDefenseParam.transform.Find("Number10").GetComponent<Text>();
        MainDefenseParam1 = MainDefenseParam.transform.Find("Number1").GetComponent<Text>();
        SubDefenseParam10 = SubDefenseParam.transform.Find("Number10").GetComponent<Text>();
        SubDefenseParam1 = SubDefenseParam.transform.Find("Number1").GetComponent<Text>();
        
        // Flag rows expose a Settei text that shows one of the two OnOffStatus strings, index 1
        // meaning set and index 0 meaning cleared.
        HansokuWazaSettei = HansokuWaza.transform.Find("Settei").GetComponent<Text>();
        GiveupWazaSettei = GiveupWaza.transform.Find("Settei").GetComponent<Text>();
        // The critical row's Settei text holds a number from 0 to 6 rather than an on/off string,
        // and its TypeText shows the CriticalType entry for that number.
        CriticalSettei = Critical.transform.Find("Settei").GetComponent<Text>();
        CriticalTypeText = Critical.transform.Find("TypeText").GetComponent<Text>();
        AttackTeikaKubiSettei = AttackTeikaKubi.transform.Find("Settei").GetComponent<Text>();
        AttackTeikaUdeSettei = AttackTeikaUde.transform.Find("Settei").GetComponent<Text>();
        AttackTeikaKoshiSettei = AttackTeikaKoshi.transform.Find("Settei").GetComponent<Text>();
        AttackTeikaAshiSettei = AttackTeikaAshi.transform.Find("Settei").GetComponent<Text>();
        // The sexual-technique flag is read from a child named Number1, not Settei, yet it is
        // still handled as an on/off text everywhere else.
        SexualSettei = Sexual.transform.Find("Number1").GetComponent<Text>();

        // Self-destruct penalty rows are resolved in the same hundreds, tens, ones order as the
        // attack power rows.
        JibakuDamageTairyoku100 = JibakuDamageTairyoku.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageTairyoku10 = JibakuDamageTairyoku.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageTairyoku1 = JibakuDamageTairyoku.transform.Find("Number1").GetComponent<Text>();
        JibakuDamageKiryoku100 = JibakuDamageKiryoku.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageKiryoku10 = JibakuDamageKiryoku.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageKiryoku1 = JibakuDamageKiryoku.transform.Find("Number1").GetComponent<Text>();
        JibakuDamageKubi100 = JibakuDamageKubi.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageKubi10 = JibakuDamageKubi.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageKubi1 = JibakuDamageKubi.transform.Find("Number1").GetComponent<Text>();
        JibakuDamageUde100 = JibakuDamageUde.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageUde10 = JibakuDamageUde.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageUde1 = JibakuDamageUde.transform.Find("Number1").GetComponent<Text>();
        JibakuDamageKoshi100 = JibakuDamageKoshi.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageKoshi10 = JibakuDamageKoshi.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageKoshi1 = JibakuDamageKoshi.transform.Find("Number1").GetComponent<Text>();
        JibakuDamageAshi100 = JibakuDamageAshi.transform.Find("Number100").GetComponent<Text>();
        JibakuDamageAshi10 = JibakuDamageAshi.transform.Find("Number10").GetComponent<Text>();
        JibakuDamageAshi1 = JibakuDamageAshi.transform.Find("Number1").GetComponent<Text>();

        // These four rows keep their whole value in one Number1 text and a name in a TypeText
        // label.
        Kimarite1 = Kimarite.transform.Find("Number1").GetComponent<Text>();
        KimariteTypeText = Kimarite.transform.Find("TypeText").GetComponent<Text>();
        GeijyutsuTen1 = GeijyutsuTen.transform.Find("Number1").GetComponent<Text>();
        GeijyutsuTenTypeText = GeijyutsuTen.transform.Find("TypeText").GetComponent<Text>();
        WazaRank1 = WazaRank.transform.Find("Number1").GetComponent<Text>();
        WazaRankTypeText = WazaRank.transform.Find("TypeText").GetComponent<Text>();
        KanseiZokusei1 = KanseiZokusei.transform.Find("Number1").GetComponent<Text>();
        KanseiZokuseiTypeText = KanseiZokusei.transform.Find("TypeText").GetComponent<Text>();
        // Both reversal rows use the three-place layout. Their row objects are KaeshiWazaType and
        // KaeshiKakuritsu, the names OnPointerDown switches on.
        KaeshiWaza100 = KaeshiWazaType.transform.Find("Number100").GetComponent<Text>();
        KaeshiWaza10 = KaeshiWazaType.transform.Find("Number10").GetComponent<Text>();
        KaeshiWaza1 = KaeshiWazaType.transform.Find("Number1").GetComponent<Text>();
        KaeshiKakuritu100 = KaeshiKakuritsu.transform.Find("Number100").GetComponent<Text>();
        KaeshiKakuritu10 = KaeshiKakuritsu.transform.Find("Number10").GetComponent<Text>();
        KaeshiKakuritu1 = KaeshiKakuritsu.transform.Find("Number1").GetComponent<Text>();

        //-----------------------------------

        //表示物をリスト化
        mTextList = new List<Text>();

        // i counts the entries added below and is the bound of the trigger loop. Every Add has to
        // be followed by i++; a missing increment would leave the last entries without a trigger.
        int i = 0;
        //アニメ
        mTextList.Add(AnimType10);
        i++;
        // The list order follows the panel layout. OnPointerDown never uses list positions, so the
        // order only matters for the count kept in i.
        mTextList.Add(AnimType1);
        i++;
        mTextList.Add(ZahyouHoseiType1);
        i++;
        mTextList.Add(RyuuketsuKakuritsu10);
        i++;
        mTextList.Add(RyuuketsuKakuritsu1);
        i++;
        mTextList.Add(AnimLoopNum10);
        i++;
        mTextList.Add(AnimLoopNum1);
        i++;    
        // Attack start distance adds all three place texts, so every digit of this row is
        // clickable.
        mTextList.Add(AtkStartDist100);     //攻撃開始距離
        i++;
        mTextList.Add(AtkStartDist10);
        i++;
        mTextList.Add(AtkStartDist1);
        i++;

        //飛び技
        mTextList.Add(TobiWazaShateiKyori100);  //【飛び技】着弾距離
        i++;
        mTextList.Add(TobiWazaShateiKyori10);
        i++;
        mTextList.Add(TobiWazaShateiKyori1);
        i++;
        mTextList.Add(TobiWazaHikouJikan100);   //【飛び技】飛行時間
        i++;
        mTextList.Add(TobiWazaHikouJikan10);
        i++;
        mTextList.Add(TobiWazaHikouJikan1);
        i++;
        mTextList.Add(TobiWazaShosoku100);  //【飛び技】初速
        i++;
        mTextList.Add(TobiWazaShosoku10);
        i++;
        mTextList.Add(TobiWazaShosoku1);
        i++;
        mTextList.Add(TobiWazaKaishiTakasa100); //【飛び技】レンジ開始高さ
        i++;
        mTextList.Add(TobiWazaKaishiTakasa10);
        i++;
        mTextList.Add(TobiWazaKaishiTakasa1);
        i++;
        mTextList.Add(TobiWazaSyuuryouTakasa100);   //【飛び技】レンジ終了高さ
        i++;
        mTextList.Add(TobiWazaSyuuryouTakasa10);
        i++;
        mTextList.Add(TobiWazaSyuuryouTakasa1);
        i++;

        //メインプロパティ
        mTextList.Add(WazaType10);          //技の種類
        i++;
        mTextList.Add(WazaType1);
        i++;
        mTextList.Add(YarareType10);        //やられ方の種類
        i++;
        mTextList.Add(YarareType1);
        i++;
        mTextList.Add(HitSE100);            //HitSE
        i++;
        mTextList.Add(HitSE10);
        i++;
        mTextList.Add(HitSE1);
        i++;

        //火力
        mTextList.Add(AttackTairyoku100);       //攻撃力【体力】  
        i++; 
        mTextList.Add(AttackTairyoku10);
        i++;
        mTextList.Add(AttackTairyoku1);
        i++;
        mTextList.Add(AttackKiryoku100);        //攻撃力【気力】 
        i++; 
        mTextList.Add(AttackKiryoku10);
        i++;
        mTextList.Add(AttackKiryoku1);
        i++;
        mTextList.Add(AttackKokyuu100);     //攻撃力【呼吸】 
        i++;
        mTextList.Add(AttackKokyuu10);
        i++;
        mTextList.Add(AttackKokyuu1);
        i++;
        mTextList.Add(AttackKubi100);       //攻撃力【首】   
        i++;
        mTextList.Add(AttackKubi10);
        i++;
        mTextList.Add(AttackKubi1);
        i++;
        mTextList.Add(AttackUde100);        //攻撃力【腕】   
        i++;
        mTextList.Add(AttackUde10);
        i++;
        mTextList.Add(AttackUde1);
        i++;
        mTextList.Add(AttackKoshi100);      //攻撃力【腰】   
        i++;
        mTextList.Add(AttackKoshi10);
        i++;
        mTextList.Add(AttackKoshi1);
        i++;
        mTextList.Add(AttackAshi100);       //攻撃力【足】   
        i++;
        mTextList.Add(AttackAshi10);
        i++;
        mTextList.Add(AttackAshi1);
        i++;

        //当たり判定
        mTextList.Add(AttackCollisionKaitenkaku100);    //攻撃判定回転角  
        i++;
        mTextList.Add(AttackCollisionKaitenkaku10);
        i++;
        mTextList.Add(AttackCollisionKaitenkaku1);
        i++;
        // Only the tens and ones of the X position are added. The sign text stays unclickable and
        // changes only when a click moves the value across zero.
        mTextList.Add(AttackCollisionX10);          //攻撃判定座標X 
        i++;
        mTextList.Add(AttackCollisionX1);
        i++;
        // Y position likewise adds its two digits but not its sign text.
        mTextList.Add(AttackCollisionY10);          //攻撃判定座標Y  
        i++;
        mTextList.Add(AttackCollisionY1);
        i++;
        mTextList.Add(AttackCollisionXSize100);     //攻撃判定Xサイズ  
        i++;
        mTextList.Add(AttackCollisionXSize10);
        i++;
        mTextList.Add(AttackCollisionXSize1);
        i++;
        mTextList.Add(AttackCollisionYSize100);     //攻撃判定Yサイズ  
        i++;
        mTextList.Add(AttackCollisionYSize10);
        i++;
        mTextList.Add(AttackCollisionYSize1);
        i++;


        //その他
        mTextList.Add(MainAttackParam10);           //【攻撃】メインパラメータ    
        i++;
        mTextList.Add(MainAttackParam1);
        i++;
        mTextList.Add(SubAttackParam10);            //【攻撃】サブパラメータ    
        i++;
        mTextList.Add(SubAttackParam1);
        i++;
        mTextList.Add(MainDefenseParam10);          //【防御】メインパラメータ     
        i++;
        mTextList.Add(MainDefenseParam1);
        i++;
        mTextList.Add(SubDefenseParam10);           //【防御】サブパラメータ     
        i++;
        mTextList.Add(SubDefenseParam1);
        i++;
        // Flag texts are added whole. A click on one toggles it rather than stepping it.
        mTextList.Add(HansokuWazaSettei);           //【フラグ】反則技設定      
        i++;
        mTextList.Add(GiveupWazaSettei);            //【フラグ】ギブアップ技設定  
        i++;
        // CriticalSettei is clickable and stepped numerically. Its TypeText label is not in the
        // list.
        mTextList.Add(CriticalSettei);              //【フラグ】会心       
        i++;

        mTextList.Add(AttackTeikaKubiSettei);       //【フラグ】相手の攻撃力【首】一時低下  
        i++;
        mTextList.Add(AttackTeikaUdeSettei);        //【フラグ】相手の攻撃力【腕】一時低下
        i++;
        mTextList.Add(AttackTeikaKoshiSettei);      //【フラグ】相手の攻撃力【腰】一時低下
        i++;
        mTextList.Add(AttackTeikaAshiSettei);       //【フラグ】相手の攻撃力【足】一時低下
        i++;
        // The sexual flag's Number1 text is added here and is toggled like the other flag texts.
        mTextList.Add(SexualSettei);                //セクシャル技  
        i++;

        // Self-destruct penalty rows add all three places.
        mTextList.Add(JibakuDamageTairyoku100);     //自爆ペナルティーダメージ【体力】
        i++;
        mTextList.Add(JibakuDamageTairyoku10);
        i++;
        mTextList.Add(JibakuDamageTairyoku1);
        i++;
        mTextList.Add(JibakuDamageKiryoku100);      //自爆ペナルティーダメージ【気力】
        i++;
        mTextList.Add(JibakuDamageKiryoku10);
        i++;
        mTextList.Add(JibakuDamageKiryoku1);
        i++;
        mTextList.Add(JibakuDamageKubi100);     //自爆ペナルティーダメージ【首】
        i++;
        mTextList.Add(JibakuDamageKubi10);
        i++;
        mTextList.Add(JibakuDamageKubi1);
        i++;
        mTextList.Add(JibakuDamageUde100);      //自爆ペナルティーダメージ【腕】
        i++;
        mTextList.Add(JibakuDamageUde10);
        i++;
        mTextList.Add(JibakuDamageUde1);
        i++;
        mTextList.Add(JibakuDamageKoshi100);        //自爆ペナルティーダメージ【腰】
        i++;
        mTextList.Add(JibakuDamageKoshi10);
        i++;
        mTextList.Add(JibakuDamageKoshi1);
        i++;
        mTextList.Add(JibakuDamageAshi100);     //自爆ペナルティーダメージ【足】
        i++;
        mTextList.Add(JibakuDamageAshi10);
        i++;
        mTextList.Add(JibakuDamageAshi1);
        i++;
        // These single texts are stepped by one per click, however many digits they show.
        mTextList.Add(Kimarite1);//決まり手表示タイプ
        i++;
        mTextList.Add(GeijyutsuTen1);//技の芸術点  
        i++;
        mTextList.Add(WazaRank1);//技のランク   
        i++;
        mTextList.Add(KanseiZokusei1);//喝采属性    
        i++;
        // Both reversal rows add three places each.
        mTextList.Add(KaeshiWaza100);           //返し技の種類 
        i++;
        mTextList.Add(KaeshiWaza10);
        i++;
        mTextList.Add(KaeshiWaza1);
        i++;
        mTextList.Add(KaeshiKakuritu100);           //返し技の確率 
        i++;
        mTextList.Add(KaeshiKakuritu10);    
        i++;
        mTextList.Add(KaeshiKakuritu1);
        i++;

        //OnPointerDownイベントを登録
        for (int tLoop = 0; tLoop < i; ++tLoop)
        {
            // A new EventTrigger is added to each listed text's object every time Start runs. Its
            // single entry fires on pointer down for any mouse button, and the handler itself
            // works out which row and digit were hit.
            EventTrigger tTrigger = mTextList[tLoop].gameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry tEntry = new EventTrigger.Entry();
            tEntry.eventID = EventTriggerType.PointerDown;
            // EventTrigger delivers a BaseEventData to OnPointerDown, which casts it back to
            // PointerEventData to read the button and the raycast result.
            tEntry.callback.AddListener(OnPointerDown);
            tTrigger.triggers.Add(tEntry);
        }
    }

    void Update()
    {

    }


    /// <summary>
    /// ステータスを更新する
    /// </summary>
    public void StatusUpdate()
    {
        //現在選択中のデータを上書き
        mWazaData = mData.GetWazaData();

        //アニメタイプ
        AnimTypeStatus();
        //座標補正タイプ
        ZahyouHoseiTypeStatus();
        //リュウケツの確率
        RyuuketsuKakuritsuStatus();
        //アニメループの回数
        AnimLoopNumStatus();
        //攻撃開始距離
        AtkStartDistStatus();
        //【飛び技】着弾距離
        TobiWazaShateiKyoriStatus();
        //【飛び技】飛行時間
        TobiWazaHikouJikanStatus();
        //【飛び技】初速
        TobiWazaShosokuStatus();
        //【飛び技】レンジ開始高さ
        TobiWazaKaishiTakasaStatus();
        //【飛び技】レンジ終了高さ
        TobiWazaSyuuryouTakasaStatus();
        //【メインプロパティ】技の種類
        WazaTypeStatus();
        //【メインプロパティ】やられ方の種類
        YarareTypeStatus();
        //【メインプロパティ】HitSE
        HitSEStatus();
        //【火力】攻撃力【体力】
        AttackTairyokuStatus();
        //【火力】攻撃力【気力】
        AttackKiryokuStatus();
        //【火力】攻撃力【呼吸】
        AttackKokyuuStatus();
        //【火力】攻撃力【首】
        AttackKubiStatus();
        //【火力】攻撃力【腕】
        AttackUdeStatus();
        //【火力】攻撃力【腰】
        AttackKoshiStatus();
        //【火力】攻撃力【足】
        AttackAshiStatus();
        //【当たり判定】攻撃判定回転角  
        AttackCollisionKaitenkakuStatus();
        //【当たり判定】攻撃判定座標X
        AttackCollisionXStatus();
        //【当たり判定】攻撃判定座標Y
        AttackCollisionYStatus();
        //【当たり判定】攻撃判定Xサイズ
        AttackCollisionXSizeStatus();
        //【当たり判定】攻撃判定Yサイズ
        AttackCollisionYSizeStatus();
        //【攻撃】メインパラメータ    
        MainAttackParamStatus();
        //【攻撃】サブパラメータ    
        SubAttackParamStatus();
        //【防御】メインパラメータ     
        MainDefenseParamStatus();
        //【防御】サブパラメータ     
        SubDefenseParamStatus();
        //【フラグ】反則技設定      
        HansokuWazaStatus();
        //【フラグ】ギブアップ技設定  
        GiveupWazaStatus();
        //【フラグ】会心       
        CriticalStatus();
        //【フラグ】相手の攻撃力【首】一時低下  
        AttackTeikaKubiStatus();
        //【フラグ】相手の攻撃力【腕】一時低下
        AttackTeikaUdeStatus();
        //【フラグ】相手の攻撃力【腰】一時低下
        AttackTeikaKoshiStatus();
        //【フラグ】相手の攻撃力【足】一時低下
        AttackTeikaAshiStatus();
        //自爆ペナルティーダメージ【体力】
        JibakuDamageTairyokuStatus();
        //自爆ペナルティーダメージ【気力】
        JibakuDamageKiryokuStatus();
        //自爆ペナルティーダメージ【首】
        JibakuDamageKubiStatus();
        //自爆ペナルティーダメージ【腕】
        JibakuDamageUdeStatus();
        //自爆ペナルティーダメージ【腰】
        JibakuDamageKoshiStatus();
        //自爆ペナルティーダメージ【足】
        JibakuDamageAshiStatus();
        //決まり手表示タイプ
        KimariteStatus();//決まり手表示タイプ
        //技の芸術点
        GeijyutsuTenStatus();//技の芸術点  
                             //技のランク
        WazaRankStatus();//技のランク   
                         //喝采属性
        KanseiZokuseiStatus();//喝采属性    
                              //セクシャル技判定
        SexsualStatus();
        //返し技の種類
        KaeshiWazaStatus();//返し技の種類 
                           //返し技の確率
        KaeshiKakuritsuStatus();//返し技の確率 

    }


    //-----------------------------------

    /// <summary>
    /// アニメタイプステータス
    /// </summary>
    private void AnimTypeStatus()
    {
        // Shows the cached skill's animation type. The label is chosen inside SetAnimType from the
        // digits it has just written.
        SetAnimType(mWazaData.anmType);
    }

    //設定
    private void SetAnimType(SkillAnmTypeEnum number)
    {
        //表示する数字を10で割ったときと余り
        string KETA10 = (((int)number % 100) / 10).ToString("0");
        // A type of 37 gives the digits 3 and 7. Anything in the hundreds or above is dropped by
        // the % 100.
        string KETA1 = (((int)number % 100) % 10).ToString("0");
        //表示を変更
        AnimType10.text = KETA10;
        // Both digits are written before the label lookup, because GetAnimType reads these texts
        // back to choose the AnimType entry.
        AnimType1.text = KETA1;

        //文字列更新
        AnimTypeText.text = Wmt_StatusListDefine.AnimType[(int)GetAnimType()];
    }
    //取
    private SkillAnmTypeEnum GetAnimType()
    {
        // Rebuilds the type from the two texts: "3" and "7" give 3 * 10 + 7 = 37. int.Parse throws
        // if a text is not a plain number.
        return (SkillAnmTypeEnum)(int.Parse(AnimType10.text) * 10 + int.Parse(AnimType1.text));
    }
    //技データを反映
    private void UpdateAnimType()
    {
        // Fetches the skill from Wmt_Data afresh rather than using mWazaData, changes only anmType
        // to the displayed value, and stores it back. SetAnimType must already have drawn the new
        // digits.
        SkillData tData = mData.GetWazaData();
        tData.anmType = GetAnimType();//取得して反映
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 座標補正タイプステータス
    /// </summary>
    private void ZahyouHoseiTypeStatus()
    {
        SkillData.ComboAnmPosMdfType number = mWazaData.comboAnmPosMdf;
        // The stored enum is passed straight to the setter, which keeps only its ones digit.
        SetZahyouHosei(number);
    }

    //設定
    private void SetZahyouHosei(SkillData.ComboAnmPosMdfType number)
    {
        // number % 100 % 10 keeps only the ones digit, so a stored 12 would show as 2.
        string KETA = (((int)number % 100) % 10).ToString("0");
        // The label lookup reads the just-written digit back, so the ZahyouHoseiType table needs
        // an entry for every digit the row can show.
        ZahyouHoseiType1.text = KETA;

        //文字列更新
        ZahyouHoseiTypeText.text = Wmt_StatusListDefine.ZahyouHoseiType[(int)GetZahyouHosei()];
    }
    //取
    private SkillData.ComboAnmPosMdfType GetZahyouHosei()
    {
        // Casts the single parsed digit directly to the enum. No range check happens here.
        return (SkillData.ComboAnmPosMdfType)int.Parse(ZahyouHoseiType1.text);
    }
    //技データを反映
    private void UpdateZahyouHosei()
    {
        // Same fetch, patch and store cycle as the other rows, writing comboAnmPosMdf from the
        // displayed digit.
        SkillData tData = mData.GetWazaData();
        SkillData.ComboAnmPosMdfType tNum = GetZahyouHosei();        //取得して反映
        tData.comboAnmPosMdf = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// リュウケツの確率ステータス
    /// </summary>
    private void RyuuketsuKakuritsuStatus()
    {
        // bleedingRate is shown on two digits from the cached skill.
        int number = mWazaData.bleedingRate;
        SetRyuuketsuKakuritsu(number);
    }

    //リュウケツの確率:設定
    private void SetRyuuketsuKakuritsu(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA10 = ((number % 100) / 10).ToString("0");
        // For 47 the tens text gets 4 and the ones text 7. The % 100 limits the display to 0–99.
        string KETA1 = ((number % 100) % 10).ToString("0");

        RyuuketsuKakuritsu10.text = KETA10;
        RyuuketsuKakuritsu1.text = KETA1;
    }
    //リュウケツの確率:取得
    private int GetRyuuketsuKakuritsu()
    {
        // Reassembles the rate: "4" and "7" give 47.
        int tNumber =
        int.Parse(RyuuketsuKakuritsu10.text) * 10 + int.Parse(RyuuketsuKakuritsu1.text);
        return tNumber;
    }

    //リュウケツの確率:技データを反映
    private void UpdateRyuuketuKakuritu()
    {
        // Reads the rate from the texts, so it has to run after SetRyuuketsuKakuritsu in the click
        // handler or it would store the old value.
        SkillData tData = mData.GetWazaData();
        int tNum = GetRyuuketsuKakuritsu();        //取得して反映
        tData.bleedingRate = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// アニメループの回数ステータス
    /// </summary>
    private void AnimLoopNumStatus()
    {
        // Loop count comes from anmLoopTimes on the cached skill.
        int number = mWazaData.anmLoopTimes;
        SetAnimLoopNum(number);
    }

    //アニメループ:設定
    private void SetAnimLoopNum(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA10 = (number / 10).ToString("0");
        // The tens text takes number / 10 whole. So 123 loops would show "12" and "3", and
        // GetAnimLoopNum would still rebuild 12 * 10 + 3 = 123.
        string KETA1 = (number % 10).ToString("0");

        AnimLoopNum10.text = KETA10;
        AnimLoopNum1.text = KETA1;
    }
    //アニメループ:取得
    private int GetAnimLoopNum()
    {
        // Rebuilds the loop count from the two texts, e.g. "0" and "5" give 5.
        int tNumber =
        int.Parse(AnimLoopNum10.text) * 10 + int.Parse(AnimLoopNum1.text);
        return tNumber;
    }

    //アニメループ:技データを反映
    private void UpdateAnimLoopNum()
    {
        // Stores anmLoopTimes from the displayed digits into the freshly fetched skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAnimLoopNum();        //取得して反映
        tData.anmLoopTimes = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 攻撃開始距離ステータス
    /// </summary>
    private void AtkStartDistStatus()
    {
        // Attack start distance is read from the cached skill and split into three places.
        int number = mWazaData.atkStartDist;
        SetAtkStartDist(number);
    }

    //攻撃開始距離:設定
    private void SetAtkStartDist(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split: 256 gives 2, 5 and 6. Because the hundreds place takes number / 100
        // whole, a value such as 1234 would show "12", "3", "4" and still read back as 1234.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AtkStartDist100.text = KETA100;
        AtkStartDist10.text = KETA10;
        AtkStartDist1.text = KETA1;
    }
    //攻撃開始距離:取得
    private int GetAtkStartDist()
    {
        // Rebuilds the distance: "2", "5", "6" give 2 * 100 + 5 * 10 + 6 = 256.
        int tNumber =
        int.Parse(AtkStartDist100.text) * 100 + int.Parse(AtkStartDist10.text) * 10 + int.Parse(AtkStartDist1.text);
        return tNumber;
    }

    //攻撃開始距離:技データを反映
    private void UpdateAtkStartDist()
    {
        // Writes atkStartDist from the texts into the freshly fetched skill and stores it.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAtkStartDist();        //取得して反映
        tData.atkStartDist = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【飛び技】着弾距離 ステータス
    /// </summary>
    private void TobiWazaShateiKyoriStatus()
    {
        // Landing distance of the flying technique, taken from flyRangeDist.
        int number = mWazaData.flyRangeDist;
        SetTobiWazaShatei(number);
    }

    //【飛び技】着弾距離:設定
    private void SetTobiWazaShatei(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A stored 80 gives "0", "8", "0" in the three texts.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        TobiWazaShateiKyori100.text = KETA100;
        TobiWazaShateiKyori10.text = KETA10;
        TobiWazaShateiKyori1.text = KETA1;
    }
    //【飛び技】着弾距離:取得
    private int GetTobiWazaShatei()
    {
        // Reads the three texts back, e.g. "0", "8", "0" give 80.
        int tNumber =
        int.Parse(TobiWazaShateiKyori100.text) * 100 + int.Parse(TobiWazaShateiKyori10.text) * 10 + int.Parse(TobiWazaShateiKyori1.text);
        return tNumber;
    }
    //【飛び技】:技データを反映
    private void UpdateTobiWazaShatei()
    {
        // Writes flyRangeDist from the displayed digits and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetTobiWazaShatei();        //取得して反映
        tData.flyRangeDist = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【飛び技】飛行時間 ステータス
    /// </summary>
    private void TobiWazaHikouJikanStatus()
    {
        // Flight time is taken from flyFrm on the cached skill.
        int number = mWazaData.flyFrm;
        SetTobiWazaHikou(number);
    }

    //【飛び技】飛行時間:設定
    private void SetTobiWazaHikou(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Split as for the other three-place rows: 120 gives 1, 2 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        TobiWazaHikouJikan100.text = KETA100;
        TobiWazaHikouJikan10.text = KETA10;
        TobiWazaHikouJikan1.text = KETA1;
    }
    //【飛び技】飛行時間:取得
    private int GetTobiWazaHikou()
    {
        // Rebuilds the flight time from the three digit texts.
        int tNumber =
        int.Parse(TobiWazaHikouJikan100.text) * 100 + int.Parse(TobiWazaHikouJikan10.text) * 10 + int.Parse(TobiWazaHikouJikan1.text);
        return tNumber;
    }
    //【飛び技】飛行時間:技データを反映
    private void UpdateTobiWazaHikou()
    {
        // Writes flyFrm from the texts and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetTobiWazaHikou();        //取得して反映
        tData.flyFrm = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【飛び技】初速 ステータス
    /// </summary>
    private void TobiWazaShosokuStatus()
    {
        // Initial speed is taken from flyV0.
        int number = mWazaData.flyV0;
        SetTobiWazaShosoku(number);
    }

    //【飛び技】初速:設定
    private void SetTobiWazaShosoku(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A speed of 45 gives "0", "4", "5".
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        TobiWazaShosoku100.text = KETA100;
        TobiWazaShosoku10.text = KETA10;
        TobiWazaShosoku1.text = KETA1;
    }
    //【飛び技】初速:取得
    private int GetTobiWazaShosoku()
    {
        // Rebuilds the speed from hundreds, tens and ones.
        int tNumber =
        int.Parse(TobiWazaShosoku100.text) * 100 + int.Parse(TobiWazaShosoku10.text) * 10 + int.Parse(TobiWazaShosoku1.text);
        return tNumber;
    }
    //【飛び技】初速:技データを反映
    private void UpdateTobiWazaShosoku()
    {
        // Writes flyV0 from the texts and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetTobiWazaShosoku();        //取得して反映
        tData.flyV0 = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【飛び技】レンジ開始高さ ステータス
    /// </summary>
    private void TobiWazaKaishiTakasaStatus()
    {
        // flyStartY is cast to int before display, so any fractional part it carries is dropped
        // and does not come back on write.
        int number = (int)mWazaData.flyStartY;
        SetTobiWazaKaishiTakasa(number);
    }

    //【飛び技】レンジ開始高さ:設定
    private void SetTobiWazaKaishiTakasa(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Same three-place split; 150 gives 1, 5 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        TobiWazaKaishiTakasa100.text = KETA100;
        TobiWazaKaishiTakasa10.text = KETA10;
        TobiWazaKaishiTakasa1.text = KETA1;
    }
    //【飛び技】レンジ開始高さ:取得
    private int GetTobiWazaKaishiTakasa()
    {
        // Rebuilds the start height as an int from the texts.
        int tNumber =
        int.Parse(TobiWazaKaishiTakasa100.text) * 100 + int.Parse(TobiWazaKaishiTakasa10.text) * 10 + int.Parse(TobiWazaKaishiTakasa1.text);
        return tNumber;
    }
    //【飛び技】レンジ開始高さ:技データを反映
    private void UpdateTobiWazaKaishi()
    {
        // Assigns the integer height to flyStartY and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetTobiWazaKaishiTakasa();        //取得して反映
        tData.flyStartY = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【飛び技】レンジ終了高さ ステータス
    /// </summary>
    private void TobiWazaSyuuryouTakasaStatus()
    {
        // flyEndY is likewise cast to int before display.
        int number = (int)mWazaData.flyEndY;
        SetTobiWazaSyuuryouTakasa(number);
    }

    //【飛び技】レンジ終了高さ:設定
    private void SetTobiWazaSyuuryouTakasa(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Same three-place split as the start height.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        TobiWazaSyuuryouTakasa100.text = KETA100;
        TobiWazaSyuuryouTakasa10.text = KETA10;
        TobiWazaSyuuryouTakasa1.text = KETA1;
    }
    //【飛び技】レンジ終了高さ:取得
    private int GetTobiWazaSyuuryouTakasa()
    {
        // Rebuilds the end height from the three texts.
        int tNumber =
        int.Parse(TobiWazaSyuuryouTakasa100.text) * 100 + int.Parse(TobiWazaSyuuryouTakasa10.text) * 10 + int.Parse(TobiWazaSyuuryouTakasa1.text);
        return tNumber;
    }
    //【飛び技】レンジ終了高さ:技データを反映
    private void UpdateTobiWazaSyuuryou()
    {
        // Assigns the integer height to flyEndY and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetTobiWazaSyuuryouTakasa();        //取得して反映
        tData.flyEndY = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【メインプロパティ】技の種類ステータス
    /// </summary>
    private void WazaTypeStatus()
    {
        // skillType is shown by its integer value.
        int number = (int)mWazaData.skillType;
        SetWazaType(number);
    }

    //【メインプロパティ】技の種類:設定
    private void SetWazaType(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA10 = ((number % 100) / 10).ToString("0");
        // Two-digit split; a type of 12 gives 1 and 2, and hundreds are dropped by the % 100.
        string KETA1 = ((number % 100) % 10).ToString("0");
        //表示を変更
        WazaType10.text = KETA10;
        WazaType1.text = KETA1;

        // The WazaType table is indexed by the raw value read back from the digits, so it needs an
        // entry for every value between WazaTypeMin and WazaTypeMax that a click can reach.
        WazaTypeText.text = Wmt_StatusListDefine.WazaType[GetWazaType()];
    }
    //【メインプロパティ】技の種類:取得
    private int GetWazaType()
    {
        // Rebuilds the technique type as an int from the two texts.
        int tNumber =
        int.Parse(WazaType10.text) * 10 + int.Parse(WazaType1.text);
        return tNumber;
    }
    //【メインプロパティ】技の種類:技データを反映
    private void UpdateWazaType()
    {
        // Reads the type from the texts and casts it to SkillTypeEnum before storing.
        SkillData tData = mData.GetWazaData();
        int tNum = GetWazaType();        //取得して反映
        tData.skillType = (SkillTypeEnum)tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【メインプロパティ】やられ方の種類 ステータス
    /// </summary>
    private void YarareTypeStatus()
    {
        //サブビットのやられ方ビットは省く
        int number = mWazaData.hitDmgType_Single;
        // Masks to the low four bits, so only 0–15 is shown. Example: a stored 0x35 (53) shows as
        // 05, and the upper bits stay hidden.
        number &= 0x000f;
        // The masked value goes to the setter, which writes the digits and then the label.
        SetYarareType(number);
    }

    //【メインプロパティ】やられ方の種類:設定
    private void SetYarareType(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA10 = ((number % 100) / 10).ToString("0");
        // The masked value is below 16, so the tens digit is 0 or 1.
        string KETA1 = ((number % 100) % 10).ToString("0");
        //表示を変更
        YarareType10.text = KETA10;
        YarareType1.text = KETA1;

        // The label is looked up by the value read back from the two texts, indexing
        // Wmt_StatusListDefine.YarareType.
        YarareTypeText.text = Wmt_StatusListDefine.YarareType[GetYarareType()];
    }
    //【メインプロパティ】やられ方の種類:取得
    private int GetYarareType()
    {
        // Rebuilds the reaction type from the two texts. The click handler uses this value in
        // place of an Update method.
        int tNumber =
        int.Parse(YarareType10.text) * 10 + int.Parse(YarareType1.text);
        return tNumber;
    }

    //-----------------------------------

    /// <summary>
    /// 【メインプロパティ】HitSE ステータス
    /// </summary>
    private void HitSEStatus()
    {
        // Hit sound is stored per animation entry, selected here by
        // Wmt_AnimBankSetting.context.bank.number. The collision rows instead index anmData with
        // GetSelectAnimNo(); the two indexes are read independently.
        WrestlerAnmData tData = mWazaData.anmData[Wmt_AnimBankSetting.context.bank.number];
        // The sound number on that entry is what gets displayed.
        int number = tData.hitSE;
        SetHitSE(number);
    }

    //【メインプロパティ】HitSE:設定
    private void SetHitSE(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A sound number of 305 gives 3, 0 and 5.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        HitSE100.text = KETA100;
        HitSE10.text = KETA10;
        HitSE1.text = KETA1;
    }
    //【メインプロパティ】HitSE:取得
    private int GetHitSE()
    {
        // Rebuilds the sound number from the three texts.
        int tNumber =
        int.Parse(HitSE100.text) * 100 + int.Parse(HitSE10.text) * 10 + int.Parse(HitSE1.text);
        return tNumber;
    }
    //【メインプロパティ】HitSE:技データを反映
    private void UpdateHitSE()
    {
        // Fetches the skill afresh and picks the same bank-number entry as HitSEStatus.
        SkillData tData = mData.GetWazaData();
        // The entry chosen by the current bank number receives the edited sound.
        WrestlerAnmData tLangData = tData.anmData[Wmt_AnimBankSetting.context.bank.number];
        int tNum = GetHitSE();        //取得して反映
        // The new sound goes on that entry, and the whole skill is then handed to SetWazaData.
        tLangData.hitSE = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【体力】ステータス
    /// </summary>
    private void AttackTairyokuStatus()
    {
        // Attack power against HP, read from atkPow_HP.
        int number = mWazaData.atkPow_HP;
        SetAttackTairyoku(number);
    }

    //攻撃力【体力】:設定
    private void SetAttackTairyoku(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A power of 150 gives 1, 5 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackTairyoku100.text = KETA100;
        AttackTairyoku10.text = KETA10;
        AttackTairyoku1.text = KETA1;
    }
    //攻撃力【体力】:取得
    private int GetAttackTairyoku()
    {
        // Rebuilds the power from hundreds, tens and ones.
        int tNumber =
        int.Parse(AttackTairyoku100.text) * 100 + int.Parse(AttackTairyoku10.text) * 10 + int.Parse(AttackTairyoku1.text);
        return tNumber;
    }

    //攻撃力【体力】:技データを反映
    private void UpdateAtkHP()
    {
        // Writes atkPow_HP from the texts and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackTairyoku();        //取得して反映
        tData.atkPow_HP = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【気力】ステータス
    /// </summary>
    private void AttackKiryokuStatus()
    {
        // Attack power against SP, read from atkPow_SP.
        int number = mWazaData.atkPow_SP;
        SetAttackKiryoku(number);
    }

    //攻撃力【気力】:設定
    private void SetAttackKiryoku(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A value of 75 gives 0, 7 and 5.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackKiryoku100.text = KETA100;
        AttackKiryoku10.text = KETA10;
        AttackKiryoku1.text = KETA1;
    }
    //攻撃力【気力】:取得
    private int GetAttackKiryoku()
    {
        // Rebuilds the SP power from the three texts.
        int tNumber =
        int.Parse(AttackKiryoku100.text) * 100 + int.Parse(AttackKiryoku10.text) * 10 + int.Parse(AttackKiryoku1.text);
        return tNumber;
    }

    //攻撃力【気力】:技データを反映
    private void UpdateAtkSP()
    {
        // Writes atkPow_SP and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackKiryoku();        //取得して反映
        tData.atkPow_SP = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【呼吸】ステータス
    /// </summary>
    private void AttackKokyuuStatus()
    {
        // Breathing attack power, read from atkPow_BP.
        int number = mWazaData.atkPow_BP;
        SetAttackKokyuu(number);
    }

    //攻撃力【呼吸】:設定
    private void SetAttackKokyuu(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the breathing power.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackKokyuu100.text = KETA100;
        AttackKokyuu10.text = KETA10;
        AttackKokyuu1.text = KETA1;
    }
    //攻撃力【呼吸】:取得
    private int GetAttackKokyuu()
    {
        // Rebuilds the breathing power from the texts.
        int tNumber =
        int.Parse(AttackKokyuu100.text) * 100 + int.Parse(AttackKokyuu10.text) * 10 + int.Parse(AttackKokyuu1.text);
        return tNumber;
    }

    //攻撃力【呼吸】:技データを反映
    private void UpdateAtkKokyuu()
    {
        // Writes atkPow_BP and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackKokyuu();        //取得して反映
        tData.atkPow_BP = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【首】ステータス
    /// </summary>
    private void AttackKubiStatus()
    {
        // Neck attack power, read from atkPow_Neck.
        int number = mWazaData.atkPow_Neck;
        SetAttackKubi(number);
    }

    //攻撃力【首】:設定
    private void SetAttackKubi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A value of 9 gives 0, 0 and 9.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackKubi100.text = KETA100;
        AttackKubi10.text = KETA10;
        AttackKubi1.text = KETA1;
    }
    //攻撃力【首】:取得
    private int GetAttackKubi()
    {
        // Rebuilds the neck power.
        int tNumber =
        int.Parse(AttackKubi100.text) * 100 + int.Parse(AttackKubi10.text) * 10 + int.Parse(AttackKubi1.text);
        return tNumber;
    }

    //攻撃力【首】:技データを反映
    private void UpdateAtkKubi()
    {
        // Writes atkPow_Neck and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackKubi();        //取得して反映
        tData.atkPow_Neck = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【腕】ステータス
    /// </summary>
    private void AttackUdeStatus()
    {
        // Arm attack power, read from atkPow_Arm.
        int number = mWazaData.atkPow_Arm;
        SetAttackUde(number);
    }

    //攻撃力【腕】:設定
    private void SetAttackUde(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the arm power.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackUde100.text = KETA100;
        AttackUde10.text = KETA10;
        AttackUde1.text = KETA1;
    }

    //攻撃力【腕】:取得
    private int GetAttackUde()
    {
        // Rebuilds the arm power.
        int tNumber =
        int.Parse(AttackUde100.text) * 100 + int.Parse(AttackUde10.text) * 10 + int.Parse(AttackUde1.text);
        return tNumber;
    }

    //攻撃力【腕】:技データを反映
    private void UpdateAtkUde()
    {
        // Writes atkPow_Arm and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackUde();        //取得して反映
        tData.atkPow_Arm = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【腰】ステータス
    /// </summary>
    private void AttackKoshiStatus()
    {
        // Waist attack power, read from atkPow_Waist.
        int number = mWazaData.atkPow_Waist;
        SetAttackKoshi(number);
    }

    //攻撃力【腰】:設定
    private void SetAttackKoshi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the waist power.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackKoshi100.text = KETA100;
        AttackKoshi10.text = KETA10;
        AttackKoshi1.text = KETA1;
    }

    //攻撃力【腰】:取得
    private int GetAttackKoshi()
    {
        // Rebuilds the waist power.
        int tNumber =
        int.Parse(AttackKoshi100.text) * 100 + int.Parse(AttackKoshi10.text) * 10 + int.Parse(AttackKoshi1.text);
        return tNumber;
    }

    //攻撃力【腰】:技データを反映
    private void UpdateAtkKoshi()
    {
        // Writes atkPow_Waist and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackKoshi();        //取得して反映
        tData.atkPow_Waist = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【火力】攻撃力【足】ステータス
    /// </summary>
    private void AttackAshiStatus()
    {
        // Leg attack power, read from atkPow_Leg.
        int number = mWazaData.atkPow_Leg;
        SetAttackAshi(number);
    }

    //攻撃力【足】:設定
    private void SetAttackAshi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the leg power.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackAshi100.text = KETA100;
        AttackAshi10.text = KETA10;
        AttackAshi1.text = KETA1;
    }

    //攻撃力【足】:取得
    private int GetAttackAshi()
    {
        // Rebuilds the leg power.
        int tNumber =
        int.Parse(AttackAshi100.text) * 100 + int.Parse(AttackAshi10.text) * 10 + int.Parse(AttackAshi1.text);
        return tNumber;
    }
    //攻撃力【足】:技データを反映
    private void UpdateAtkAshi()
    {
        // Writes atkPow_Leg and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetAttackAshi();        //取得して反映
        tData.atkPow_Leg = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【当たり判定】攻撃判定回転角  ステータス
    /// </summary>
    private void AttackCollisionKaitenkakuStatus()
    {
        // The collision rows read the animation entry chosen by GetSelectAnimNo() at the time
        // StatusUpdate runs, so they show that entry's values.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        // The angle is cast to int, so any fractional part is not shown and is lost if the row is
        // edited and written back.
        int number = (int)mWazaData.anmData[tSelectIndex].atkColAng;
        SetAtkColAng(number);
    }

    //当たり判定 攻撃判定回転角:設定
    private void SetAtkColAng(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // An angle of 270 gives 2, 7 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackCollisionKaitenkaku100.text = KETA100;
        AttackCollisionKaitenkaku10.text = KETA10;
        AttackCollisionKaitenkaku1.text = KETA1;
    }
    //当たり判定 攻撃判定回転角:取得
    private int GetAtkColAng()
    {
        // Rebuilds the angle from the three texts.
        int tNumber =
        int.Parse(AttackCollisionKaitenkaku100.text) * 100 + int.Parse(AttackCollisionKaitenkaku10.text) * 10 + int.Parse(AttackCollisionKaitenkaku1.text);
        return tNumber;
    }

    //当たり判定 攻撃判定回転角:技データを反映
    private void UpdateAtkColAng()
    {
        // Fetches the skill afresh, since the cached mWazaData may be older than Wmt_Data.
        SkillData tData = mData.GetWazaData();
        // The entry index is asked for again here instead of being reused from the Status call.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        // atkColAng is written on the selected entry, and the whole skill is then stored.
        WrestlerAnmData tAnmData = tData.anmData[tSelectIndex];
        int tNum = GetAtkColAng();        //取得して反映
        tAnmData.atkColAng = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【当たり判定】攻撃判定座標Xステータス
    /// </summary>
    private void AttackCollisionXStatus()
    {
        // X position also comes from the entry chosen by GetSelectAnimNo().
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        // The x component is cast to int before the sign and digits are split off.
        int number = (int)mWazaData.anmData[tSelectIndex].atkColPos.x;
        SetAtkColPosX(number);
    }

    //当たり判定 攻撃判定座標X:設定
    private void SetAtkColPosX(int number)
    {
        // The magnitude is split into digits after the sign has been taken out. This keeps % and /
        // from producing negative digit strings.
        int tVal = 0;

        // Zero counts as non-negative and is drawn with a "+".
        if (number < 0)
        {
            AttackCollisionX100.text = "-";
            // For -23 the sign text gets "-" and the magnitude 23 is split into 2 and 3.
            tVal = number * -1;
        }
        else
        {
            // For 23 the sign text gets "+" with the same digits.
            AttackCollisionX100.text = "+";
            tVal = number;
        }


        //表示する数字を10で割ったときと余り
        string KETA10 = ((tVal % 100) / 10).ToString("0");
        // The % 100 keeps two digits, so magnitudes of 100 and more lose their hundreds here.
        string KETA1 = ((tVal % 100) % 10).ToString("0");

        AttackCollisionX10.text = KETA10;
        AttackCollisionX1.text = KETA1;
    }
    //当たり判定 攻撃判定座標X:取得
    private int GetAtkColPosX()
    {
        // Rebuilds the magnitude from tens and ones, then applies the sign text.
        int tVal = int.Parse(AttackCollisionX10.text) * 10 + int.Parse(AttackCollisionX1.text);
        // Any sign text other than "-" is read as positive.
        if (AttackCollisionX100.text == "-")
        {
            tVal *= -1;
        }
        return tVal;
    }

    //攻撃判定座標X:技データを反映
    private void UpdateAtkColPosX()
    {
        // Fetches the skill afresh and selects the entry in the same way as the status reader.
        SkillData tData = mData.GetWazaData();
        // Same selected-animation index as in AttackCollisionXStatus.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        WrestlerAnmData tAnmData = tData.anmData[tSelectIndex];
        int tNum = GetAtkColPosX();        //取得して反映
        tAnmData.atkColPos.x = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 【当たり判定】攻撃判定座標 Yステータス
    /// </summary>
    private void AttackCollisionYStatus()
    {
        // Y position also comes from the selected animation entry.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        int number = (int)mWazaData.anmData[tSelectIndex].atkColPos.y;
        // The y component has been cast to int before the signed setter is called.
        SetAtkColPosY(number);
    }

    //当たり判定 攻撃判定座標 Y:設定
    private void SetAtkColPosY(int number)
    {
        // Same sign-then-magnitude approach as collision X.
        int tVal = 0;

        // Negative values draw a "-" and are split by their absolute value, e.g. -7 gives "-", 0,
        // 7.
        if (number < 0)
        {
            AttackCollisionY100.text = "-";
            tVal = number * -1;
        }
        else
        {
            AttackCollisionY100.text = "+";
            tVal = number;
        }


        //表示する数字を10で割ったときと余り
        string KETA10 = ((tVal % 100) / 10).ToString("0");
        // Two-digit magnitude; hundreds are dropped by the % 100.
        string KETA1 = ((tVal % 100) % 10).ToString("0");

        AttackCollisionY10.text = KETA10;
        AttackCollisionY1.text = KETA1;
    }
    //当たり判定 攻撃判定座標 Y:取得
    private int GetAtkColPosY()
    {
        // Rebuilds the magnitude from the two digit texts.
        int tVal = int.Parse(AttackCollisionY10.text) * 10 + int.Parse(AttackCollisionY1.text);

        // A "-" in the sign text negates the result; anything else leaves it positive.
        if (AttackCollisionY100.text == "-")
        {
            tVal *= -1;
        }
        return tVal;
    }

    //当たり判定 攻撃判定座標 Y 技データを反映
    private void UpdateAtkColPosY()
    {
        // Fetches the skill afresh, writes atkColPos.y on the selected entry, then stores the
        // skill.
        SkillData tData = mData.GetWazaData();
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        WrestlerAnmData tAnmData = tData.anmData[tSelectIndex];
        int tNum = GetAtkColPosY();        //取得して反映
        tAnmData.atkColPos.y = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【当たり判定】攻撃判定Xサイズ ステータス
    /// </summary>
    private void AttackCollisionXSizeStatus()
    {
        // Collision width of the selected entry, cast to int.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        int number = (int)mWazaData.anmData[tSelectIndex].atkColSize.x;
        SetAtkColSizeX(number);
    }

    //当たり判定 攻撃判定Xサイズ:設定
    private void SetAtkColSizeX(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // A width of 120 gives 1, 2 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackCollisionXSize100.text = KETA100;
        AttackCollisionXSize10.text = KETA10;
        AttackCollisionXSize1.text = KETA1;
    }
    //当たり判定 攻撃判定Xサイズ:取得
    private int GetAtkColSizeX()
    {
        // Rebuilds the width from the three texts.
        int tNumber =
        int.Parse(AttackCollisionXSize100.text) * 100 + int.Parse(AttackCollisionXSize10.text) * 10 + int.Parse(AttackCollisionXSize1.text);
        return tNumber;
    }
    //当たり判定 攻撃判定Xサイズ技データを反映
    private void UpdateAtkColSizeX()
    {
        // Writes atkColSize.x on the selected entry of the freshly fetched skill, then stores it.
        SkillData tData = mData.GetWazaData();
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        WrestlerAnmData tAnmData = tData.anmData[tSelectIndex];
        int tNum = GetAtkColSizeX();        //取得して反映
        tAnmData.atkColSize.x = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 【当たり判定】攻撃判定Yサイズ ステータス
    /// </summary>
    private void AttackCollisionYSizeStatus()
    {
        // Collision height of the selected entry, cast to int.
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        int number = (int)mWazaData.anmData[tSelectIndex].atkColSize.y;
        SetAtkColSizeY(number);
    }

    //当たり判定 攻撃判定Yサイズ:設定
    private void SetAtkColSizeY(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the height.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        AttackCollisionYSize100.text = KETA100;
        AttackCollisionYSize10.text = KETA10;
        AttackCollisionYSize1.text = KETA1;
    }
    //当たり判定 攻撃判定Yサイズ:取得
    private int GetAtkColSizeY()
    {
        // Rebuilds the height from the three texts.
        int tNumber =
        int.Parse(AttackCollisionYSize100.text) * 100 + int.Parse(AttackCollisionYSize10.text) * 10 + int.Parse(AttackCollisionYSize1.text);
        return tNumber;
    }
    //当たり判定 攻撃判定Yサイズ技データを反映
    private void UpdateAtkColSizeY()
    {
        // Writes atkColSize.y on the selected entry, then stores the skill.
        SkillData tData = mData.GetWazaData();
        int tSelectIndex = Wmt_AnimBankSetting.context.GetSelectAnimNo();
        WrestlerAnmData tAnmData = tData.anmData[tSelectIndex];
        int tNum = GetAtkColSizeY();        //取得して反映
        tAnmData.atkColSize.y = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 【攻撃】メインパラメータ ステータス
    /// </summary>
    private void MainAttackParamStatus()
    {
        // The main attack parameter enum is handed to the setter unchanged.
        SetMainAtk(mWazaData.atkPrmType_Main);
    }

    //【攻撃】メインパラメータ:設定
    private void SetMainAtk(AtkPrmType number)
    {
        // The enum's integer value is split into two digits; a value of 4 gives 0 and 4.
        string KETA10 = (((int)number % 100) / 10).ToString("0");
        string KETA1 = (((int)number % 100) % 10).ToString("0");
        //表示を変更
        MainAttackParam10.text = KETA10;
        MainAttackParam1.text = KETA1;
    }
    //【攻撃】メインパラメータ:取得
    private AtkPrmType GetMainAtk()
    {
        // Rebuilds the integer from the texts and casts it to AtkPrmType, with no check that the
        // value is a named member.
        AtkPrmType tNumber =
        (AtkPrmType)(int.Parse(MainAttackParam10.text) * 10 + int.Parse(MainAttackParam1.text));
        return tNumber;
    }
    //【攻撃】メインパラメータ:技データを反映
    private void UpdateMainAtk()
    {
        // Writes atkPrmType_Main from the texts and stores the skill.
        SkillData tData = mData.GetWazaData();
        tData.atkPrmType_Main = GetMainAtk();        //取得して反映
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【攻撃】サブパラメータ ステータス
    /// </summary>
    private void SubAttackParamStatus()
    {

        // The sub attack parameter uses the same enum and layout as the main one.
        SetSubAtk(mWazaData.atkPrmType_Sub);
    }

    //【攻撃】サブパラメータ:設定
    private void SetSubAtk(AtkPrmType number)
    {
        // Two-digit split of the sub attack type.
        string KETA10 = (((int)number % 100) / 10).ToString("0");
        string KETA1 = (((int)number % 100) % 10).ToString("0");
        //表示を変更
        SubAttackParam10.text = KETA10;
        SubAttackParam1.text = KETA1;
    }
    //【攻撃】サブパラメータ:取得
    private AtkPrmType GetSubAtk()
    {
        // Rebuilds the sub attack type and casts it to AtkPrmType.
        AtkPrmType tNumber =
        (AtkPrmType)(int.Parse(SubAttackParam10.text) * 10 + int.Parse(SubAttackParam1.text));
        return tNumber;

    }
    //【攻撃】サブパラメータ:技データを反映
    private void UpdateSubAtk()
    {
        // Writes atkPrmType_Sub and stores the skill.
        SkillData tData = mData.GetWazaData();
        tData.atkPrmType_Sub = GetSubAtk();        //取得して反映
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【防御】メインパラメータ ステータス
    /// </summary>
    private void MainDefenseParamStatus()
    {
        // The main defense parameter is a DefPrmType shown on two digits.
        SetMainDef(mWazaData.defPrmType_Main);
    }

    //【防御】メインパラメータ:設定
    private void SetMainDef(DefPrmType number)
    {
        // Two-digit split of the main defense type.
        string KETA10 = (((int)number % 100) / 10).ToString("0");
        string KETA1 = (((int)number % 100) % 10).ToString("0");
        //表示を変更
        MainDefenseParam10.text = KETA10;
        MainDefenseParam1.text = KETA1;
    }
    //【防御】メインパラメータ:取得
    private DefPrmType GetMainDef()
    {
        // Rebuilds the value and casts it to DefPrmType.
        DefPrmType tNumber =
        (DefPrmType)(int.Parse(MainDefenseParam10.text) * 10 + int.Parse(MainDefenseParam1.text));
        return tNumber;

    }
    //【防御】メインパラメータ:技データを反映
    private void UpdateMainDef()
    {
        // Writes defPrmType_Main and stores the skill.
        SkillData tData = mData.GetWazaData();
        tData.defPrmType_Main = GetMainDef();        //取得して反映
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【防御】サブパラメータ ステータス
    /// </summary>
    private void SubDefenseParamStatus()
    {
        // The sub defense parameter follows the main defense layout.
        SetSubDef(mWazaData.defPrmType_Sub);
    }

    //【防御】サブパラメータ:設定
    private void SetSubDef(DefPrmType number)
    {
        // Two-digit split of the sub defense type.
        string KETA10 = (((int)number % 100) / 10).ToString("0");
        string KETA1 = (((int)number % 100) % 10).ToString("0");
        //表示を変更
        SubDefenseParam10.text = KETA10;
        SubDefenseParam1.text = KETA1;
    }
    //【防御】サブパラメータ:取得
    private DefPrmType GetSubDef()
    {
        // Rebuilds the value and casts it to DefPrmType.
        DefPrmType tNumber =
        (DefPrmType)(int.Parse(SubDefenseParam10.text) * 10 + int.Parse(SubDefenseParam1.text));
        return tNumber;

    }
    //【防御】サブパラメータ:技データを反映
    private void UpdateSubDef()
    {
        // Writes defPrmType_Sub and stores the skill.
        SkillData tData = mData.GetWazaData();
        tData.defPrmType_Sub = GetSubDef();        //取得して反映
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【フラグ】反則技設定 ステータス
    /// </summary>
    private void HansokuWazaStatus()
    {

        // The bit is tested on the cached mWazaData, so the row reflects the skill as of the last
        // StatusUpdate.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.FoulTech);

        // The two OnOffStatus strings encode the flag: index 1 when set, index 0 when clear.
        if (tFlag)
        {
            // Shows the set state.
            HansokuWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            // Shows the clear state.
            HansokuWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】反則技設定:技データを反映
    private void UpdateHansokuWaza()
    {
        // The text, not the cached flags, decides what is written. The click handler flips the
        // text before calling this.
        SkillData tData = mData.GetWazaData();
        //フラグが立ってる場合
        if (HansokuWazaSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            // OR sets only the FoulTech bit and leaves the other flags untouched.
            tData.flags |= SkillData.SkillFlags.FoulTech;
        }
        //フラグが立ってない場合
        else
        {
            // ~FoulTech has every other bit set, so this AND clears only FoulTech and keeps the
            // remaining flags.
            tData.flags &= (SkillData.SkillFlags)~(SkillData.SkillFlags.FoulTech);
        }

        // Stores the skill with only that one bit changed.
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【フラグ】ギブアップ技設定 ステータス
    /// </summary>
    private void GiveupWazaStatus()
    {
        // Give-up flag, read from the cached skill like the foul flag.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.GiveUp);

        if (tFlag)
        {
            GiveupWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            GiveupWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】ギブアップ技設定:技データを反映
    private void UpdateGiveupWaza()
    {
        // Fetches the skill afresh, then sets or clears GiveUp according to the displayed string.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (GiveupWazaSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            // Sets only the GiveUp bit.
            tData.flags |= SkillData.SkillFlags.GiveUp;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the GiveUp bit.
            tData.flags &= (SkillData.SkillFlags)~(SkillData.SkillFlags.GiveUp);
        }

        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 【フラグ】相手の攻撃力【首】一時低下 ステータス
    /// </summary>
    private void AttackTeikaKubiStatus()
    {
        // Neck attack-lowering flag, read from the cached skill.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.InjuryAtkMdf_Neck);

        if (tFlag)
        {
            AttackTeikaKubiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            AttackTeikaKubiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】相手の攻撃力【首】一時低下:技データを反映
    private void UpdateAtkDownNeck()
    {
        // Fetches the skill afresh and mirrors the displayed on/off string into InjuryAtkMdf_Neck.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (AttackTeikaKubiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            tData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Neck;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the neck bit.
            tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.InjuryAtkMdf_Neck;
        }

        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【フラグ】相手の攻撃力【腕】一時低下 ステータス
    /// </summary>
    private void AttackTeikaUdeStatus()
    {
        // Arm attack-lowering flag, read from the cached skill.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.InjuryAtkMdf_Arm);

        if (tFlag)
        {
            AttackTeikaUdeSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            AttackTeikaUdeSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】相手の攻撃力【腕】一時低下:技データを反映
    private void UpdateAtkDownUde()
    {
        // Mirrors the displayed string into InjuryAtkMdf_Arm.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (AttackTeikaUdeSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            tData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Arm;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the arm bit.
            tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.InjuryAtkMdf_Arm;
        }

        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【フラグ】相手の攻撃力【腰】一時低下 ステータス
    /// </summary>
    private void AttackTeikaKoshiStatus()
    {
        // Waist attack-lowering flag, read from the cached skill.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.InjuryAtkMdf_Waist);

        if (tFlag)
        {
            AttackTeikaKoshiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            AttackTeikaKoshiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】相手の攻撃力【腰】一時低下:技データを反映
    private void UpdateAtkDownWaist()
    {
        // Mirrors the displayed string into InjuryAtkMdf_Waist.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (AttackTeikaKoshiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            tData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Waist;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the waist bit.
            tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.InjuryAtkMdf_Waist;
        }

        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 【フラグ】相手の攻撃力【足】一時低下 ステータス
    /// </summary>
    private void AttackTeikaAshiStatus()
    {
        // Leg attack-lowering flag, read from the cached skill.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.InjuryAtkMdf_Leg);

        if (tFlag)
        {
            AttackTeikaAshiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            AttackTeikaAshiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //【フラグ】相手の攻撃力【足】一時低下:技データを反映
    private void UpdateAtkDownLeg()
    {
        // Mirrors the displayed string into InjuryAtkMdf_Leg.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (AttackTeikaAshiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            tData.flags |= SkillData.SkillFlags.InjuryAtkMdf_Leg;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the leg bit.
            tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.InjuryAtkMdf_Leg;
        }

        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// セクシャル技の判定　ステータス
    /// </summary>
    private void SexsualStatus()
    {
        // Sexual flag, read from the cached skill. Its text is the row's Number1 child.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.Sexual);

        if (tFlag)
        {
            // Set state uses the same OnOffStatus string as the other flags.
            SexualSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
        }
        else
        {
            SexualSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
        }
    }

    //セクシャル技の判定:技データを反映
    private void UpdateSexsual()
    {
        // Mirrors the displayed string into the Sexual bit.
        SkillData tData = mData.GetWazaData();

        //フラグが立ってる場合
        if (SexualSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
        {
            tData.flags |= SkillData.SkillFlags.Sexual;
        }
        //フラグが立ってない場合
        else
        {
            // Clears only the Sexual bit.
            tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Sexual;
        }

        mData.SetWazaData(tData);
    }



    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【体力】ステータス
    /// </summary>
    private void JibakuDamageTairyokuStatus()
    {
        // Self-destruct HP penalty, read from suicideDamage_HP.
        int number = mWazaData.suicideDamage_HP;
        SetJibakuHP(number);
    }

    //自爆ペナルティーダメージ【体力】:設定
    private void SetJibakuHP(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split: 40 gives 0, 4 and 0.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageTairyoku100.text = KETA100;
        JibakuDamageTairyoku10.text = KETA10;
        JibakuDamageTairyoku1.text = KETA1;
    }
    //自爆ペナルティーダメージ【体力】:取得
    private int GetJibakuHP()
    {
        // Rebuilds the HP penalty from the three texts.
        int tNumber =
        int.Parse(JibakuDamageTairyoku100.text) * 100 + int.Parse(JibakuDamageTairyoku10.text) * 10 + int.Parse(JibakuDamageTairyoku1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【体力】:技データを反映
    private void UpdateJibakuHP()
    {
        // Writes suicideDamage_HP and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuHP();        //取得して反映
        tData.suicideDamage_HP = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【気力】ステータス
    /// </summary>
    private void JibakuDamageKiryokuStatus()
    {
        // Self-destruct SP penalty, read from suicideDamage_SP.
        int number = mWazaData.suicideDamage_SP;
        SetJibakuSP(number);
    }

    //自爆ペナルティーダメージ【気力】:設定
    private void SetJibakuSP(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the SP penalty.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageKiryoku100.text = KETA100;
        JibakuDamageKiryoku10.text = KETA10;
        JibakuDamageKiryoku1.text = KETA1;
    }
    //自爆ペナルティーダメージ【気力】:取得
    private int GetJibakuSP()
    {
        // Rebuilds the SP penalty.
        int tNumber =
        int.Parse(JibakuDamageKiryoku100.text) * 100 + int.Parse(JibakuDamageKiryoku10.text) * 10 + int.Parse(JibakuDamageKiryoku1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【気力】:技データを反映
    private void UpdateJibakuSP()
    {
        // Writes suicideDamage_SP and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuSP();        //取得して反映
        tData.suicideDamage_SP = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【首】ステータス
    /// </summary>
    private void JibakuDamageKubiStatus()
    {
        // Neck penalty, read from suicideDamage_Neck.
        int number = mWazaData.suicideDamage_Neck;
        SetJibakuKubi(number);
    }

    //自爆ペナルティーダメージ【首】:設定
    private void SetJibakuKubi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the neck penalty.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageKubi100.text = KETA100;
        JibakuDamageKubi10.text = KETA10;
        JibakuDamageKubi1.text = KETA1;
    }

    //自爆ペナルティーダメージ【首】:取得
    private int GetJibakuKubi()
    {
        // Rebuilds the neck penalty.
        int tNumber =
        int.Parse(JibakuDamageKubi100.text) * 100 + int.Parse(JibakuDamageKubi10.text) * 10 + int.Parse(JibakuDamageKubi1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【首】:技データを反映
    private void UpdateJibakuKubi()
    {
        // Writes suicideDamage_Neck and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuKubi();        //取得して反映
        tData.suicideDamage_Neck = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【腕】ステータス
    /// </summary>
    private void JibakuDamageUdeStatus()
    {
        // Arm penalty, read from suicideDamage_Arm.
        int number = mWazaData.suicideDamage_Arm;
        SetJibakuUde(number);
    }

    //自爆ペナルティーダメージ【腕】:設定
    private void SetJibakuUde(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the arm penalty.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageUde100.text = KETA100;
        JibakuDamageUde10.text = KETA10;
        JibakuDamageUde1.text = KETA1;
    }

    //自爆ペナルティーダメージ【腕】:取得
    private int GetJibakuUde()
    {
        // Rebuilds the arm penalty.
        int tNumber =
        int.Parse(JibakuDamageUde100.text) * 100 + int.Parse(JibakuDamageUde10.text) * 10 + int.Parse(JibakuDamageUde1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【腕】:技データを反映
    private void UpdateJibakuUde()
    {
        // Writes suicideDamage_Arm and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuUde();        //取得して反映
        tData.suicideDamage_Arm = tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【腰】ステータス
    /// </summary>
    private void JibakuDamageKoshiStatus()
    {
        // Waist penalty, read from suicideDamage_Waist.
        int number = mWazaData.suicideDamage_Waist;
        SetJibakuKoshi(number);
    }

    //自爆ペナルティーダメージ【腰】:設定
    private void SetJibakuKoshi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the waist penalty.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageKoshi100.text = KETA100;
        JibakuDamageKoshi10.text = KETA10;
        JibakuDamageKoshi1.text = KETA1;
    }

    //自爆ペナルティーダメージ【腰】:取得
    private int GetJibakuKoshi()
    {
        // Rebuilds the waist penalty.
        int tNumber =
        int.Parse(JibakuDamageKoshi100.text) * 100 + int.Parse(JibakuDamageKoshi10.text) * 10 + int.Parse(JibakuDamageKoshi1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【腰】:技データを反映
    private void UpdateJibakuKoshi()
    {
        // Writes suicideDamage_Waist and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuKoshi();        //取得して反映
        tData.suicideDamage_Waist = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 自爆ペナルティーダメージ【足】ステータス
    /// </summary>
    private void JibakuDamageAshiStatus()
    {
        // Leg penalty, read from suicideDamage_Leg.
        int number = mWazaData.suicideDamage_Leg;
        SetJibakuAshi(number);
    }

    //自爆ペナルティーダメージ【足】:設定
    private void SetJibakuAshi(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = ((number / 100)).ToString("0");
        // Three-place split of the leg penalty.
        string KETA10 = ((number % 100) / 10).ToString("0");
        string KETA1 = ((number % 100) % 10).ToString("0");

        JibakuDamageAshi100.text = KETA100;
        JibakuDamageAshi10.text = KETA10;
        JibakuDamageAshi1.text = KETA1;
    }

    //自爆ペナルティーダメージ【足】:取得
    private int GetJibakuAshi()
    {
        // Rebuilds the leg penalty.
        int tNumber =
        int.Parse(JibakuDamageAshi100.text) * 100 + int.Parse(JibakuDamageAshi10.text) * 10 + int.Parse(JibakuDamageAshi1.text);
        return tNumber;
    }

    //自爆ペナルティーダメージ【足】:技データを反映
    private void UpdateJibakuAshi()
    {
        // Writes suicideDamage_Leg and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetJibakuAshi();        //取得して反映
        tData.suicideDamage_Leg = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    //決まり手ステータス
    private void KimariteStatus()
    {
        // The display type is shown whole, not split into digits.
        int number = (int)mWazaData.winningTechDispType;
        // Plain ToString(), so a value of 12 would occupy the single text as "12".
        Kimarite1.text = number.ToString();
        // The label table is indexed by the raw enum value, so it needs an entry for each value
        // that can be stored.
        KimariteTypeText.text = Wmt_StatusListDefine.KimariteType[number];
    }
    //決まり手:技データを反映
    private void UpdateKimarite()
    {
        // This row has no Get method; the value is parsed straight from Kimarite1.
        SkillData tData = mData.GetWazaData();
        // int.Parse throws if the text holds anything but an integer.
        int tNum = int.Parse(Kimarite1.text);
        // Cast back to WinningTechDispType before storing.
        tData.winningTechDispType = (WinningTechDispType)tNum;
        mData.SetWazaData(tData);
    }
    //-----------------------------------

    //技の芸術点ステータス
    private void GeijyutsuTenStatus()
    {
        // Art point enum shown whole in its single text.
        int number = (int)mWazaData.artPoint;
        GeijyutsuTen1.text = number.ToString();
        // The label comes from SkillArtPoint at the enum's integer index.
        GeijyutsuTenTypeText.text = Wmt_StatusListDefine.SkillArtPoint[number];
    }
    //技の芸術点:技データを反映
    private void UpdateGeijyutu()
    {
        // Parses the text, casts it to SkillArtPoint and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = int.Parse(GeijyutsuTen1.text);
        tData.artPoint = (SkillArtPoint)tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    //技のランクステータス
    private void WazaRankStatus()
    {
        // cheerLevel is the value shown as the technique rank.
        int number = (int)mWazaData.cheerLevel;
        WazaRank1.text = number.ToString();
        // The label comes from SkillCheerLevel at that index.
        WazaRankTypeText.text = Wmt_StatusListDefine.SkillCheerLevel[number];
    }
    //技のランク:技データを反映
    private void UpdateWazaRank()
    {
        // Parses the text, casts it to SkillCheerLevel and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = int.Parse(WazaRank1.text);
        tData.cheerLevel = (SkillCheerLevel)tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    //喝采属性ステータス
    private void KanseiZokuseiStatus()
    {
        // cheerType is shown whole in its single text.
        int number = (int)mWazaData.cheerType;
        KanseiZokusei1.text = number.ToString();
        // The label comes from Kansei at that index.
        KanseiZokuseiTypeText.text = Wmt_StatusListDefine.Kansei[number];
    }
    //喝采属性:技データを反映
    private void UpdateKansei()
    {
        // Parses the text, casts it to CheerType and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = int.Parse(KanseiZokusei1.text);
        tData.cheerType = (CheerType)tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 返し技の種類　ステータス
    /// </summary>
    private void KaeshiWazaStatus()
    {
        // reversalSkillType is an int and goes to the setter directly.
        SetKaeshiWaza(mWazaData.reversalSkillType);
    }
    //返し技の種類:設定
    private void SetKaeshiWaza(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = (number / 100).ToString();
        // Three-place split; 105 gives 1, 0 and 5.
        string KETA10 = ((number % 100) / 10).ToString();
        string KETA1 = ((number % 100) % 10).ToString();

        KaeshiWaza100.text = KETA100;
        KaeshiWaza10.text = KETA10;
        KaeshiWaza1.text = KETA1;

    }

    //返し技の種類:取得
    private int GetKaeshiWaza()
    {
        // Rebuilds the reversal skill type from the three texts.
        int tNumber =
        int.Parse(KaeshiWaza100.text) * 100 + int.Parse(KaeshiWaza10.text) * 10 + int.Parse(KaeshiWaza1.text);
        return tNumber;
    }
    //返し技の種類:技データを反映
    private void UpdateKaeshiWaza()
    {
        // Writes reversalSkillType and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetKaeshiWaza();
        tData.reversalSkillType = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 返し技の確率 ステータス
    /// </summary>
    private void KaeshiKakuritsuStatus()
    {
        // reversalRateType is split the same way as the reversal skill type.
        SetKaeshiKakuritu(mWazaData.reversalRateType);
    }
    //返し技の確率 の設定
    private void SetKaeshiKakuritu(int number)
    {
        //表示する数字を10で割ったときと余り
        string KETA100 = (number / 100).ToString();
        // Three-place split of the rate.
        string KETA10 = ((number % 100) / 10).ToString();
        string KETA1 = ((number % 100) % 10).ToString();

        KaeshiKakuritu100.text = KETA100;
        KaeshiKakuritu10.text = KETA10;
        KaeshiKakuritu1.text = KETA1;
    }

    //返し技の確率:取得
    private int GetKaeshiKakuritu()
    {
        // Rebuilds the rate from the three texts.
        int tNumber =
        int.Parse(KaeshiKakuritu100.text) * 100 + int.Parse(KaeshiKakuritu10.text) * 10 + int.Parse(KaeshiKakuritu1.text);
        return tNumber;
    }
    //返し技の確率:技データを反映
    private void UpdateKaeshiKakuritu()
    {
        // Writes reversalRateType and stores the skill.
        SkillData tData = mData.GetWazaData();
        int tNum = GetKaeshiKakuritu();
        tData.reversalRateType = tNum;
        mData.SetWazaData(tData);
    }

    //-----------------------------------

    /// <summary>
    /// 会心ステータス
    /// </summary>
    private void CriticalStatus()
    {
        // Checks the six critical bits in a fixed order and shows the first one found: technique
        // 1, power 2, submission 3, suplex 4, striking 5, critical move 6, none 0. If several bits
        // are set, only the earliest in this order is shown.
        bool tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_Technique);

        if (tFlag)
        {
            // Number and label are written together, so the label always matches the number shown.
            int tType = 1;
            CriticalSettei.text = tType.ToString();
            CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
        }
        else
        {
            // Power is checked only when the technique bit is clear.
            tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_Power);

            if (tFlag)
            {
                int tType = 2;
                CriticalSettei.text = tType.ToString();
                CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
            }
            else
            {
                // Submission is checked after technique and power are both clear.
                tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_Submission);

                if (tFlag)
                {
                    int tType = 3;
                    CriticalSettei.text = tType.ToString();
                    CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
                }
                else
                {
                    // Suplex comes fourth in the order.
                    tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_Suplex);

                    if (tFlag)
                    {
                        int tType = 4;
                        CriticalSettei.text = tType.ToString();
                        CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
                    }
                    else
                    {
                        // Striking comes fifth.
                        tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_Striking);

                        if (tFlag)
                        {
                            int tType = 5;
                            CriticalSettei.text = tType.ToString();
                            CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
                        }
                        else
                        {
                            // Critical move is checked last.
                            tFlag = ReadSkillFrag(SkillData.SkillFlags.Critical_CriticalMove);

                            if (tFlag)
                            {
                                int tType = 6;
                                CriticalSettei.text = tType.ToString();
                                CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
                            }
                            else
                            {
                                // No critical bit set: shows 0 and the CriticalType entry at index
                                // 0.
                                int tType = 0;
                                CriticalSettei.text = tType.ToString();
                                CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tType];
                            }
                        }
                    }
                }
            }
        }

    }

    //【フラグ】会心:技データを反映
    private void UpdateCritical()
    {
        // Fetches the skill afresh, since the critical bits are rewritten from the displayed
        // number rather than from the cache.
        SkillData tData = mData.GetWazaData();

        // Makes the flags match the displayed number. Case 0 clears all six critical bits, and
        // cases 1 to 6 each clear five and set one, so at most one critical bit remains. A number
        // outside 0–6 matches no case and the flags are stored unchanged.
        switch (int.Parse(CriticalSettei.text))
        {
            // 0 means no critical type.
            case 0:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                break;
            // 1 keeps only the technique bit.
            case 1:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                // Set last, after the other five have been cleared.
                tData.flags |= SkillData.SkillFlags.Critical_Technique;
                break;
            case 2:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                // 2 sets power; the bits around it are cleared.
                tData.flags |= SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                break;
            case 3:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                // Submission is cleared on the line above and set here; the net result is the bit
                // set.
                tData.flags |= SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                break;
            case 4:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                // 4 sets the suplex bit right after clearing it.
                tData.flags |= SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                break;
            case 5:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                // 5 sets the striking bit right after clearing it.
                tData.flags |= SkillData.SkillFlags.Critical_Striking;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_CriticalMove;
                break;
            case 6:
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Technique;
                // 6 sets the critical-move bit; the other five are cleared around it.
                tData.flags |= SkillData.SkillFlags.Critical_CriticalMove;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Power;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Submission;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Suplex;
                tData.flags &= (SkillData.SkillFlags)~SkillData.SkillFlags.Critical_Striking;
                break;
        }

        // Stores the skill with the rewritten critical bits.
        mData.SetWazaData(tData);
    }


    /// <summary>
    /// 技フラグ読み込み  bool式
    /// </summary>
    private bool ReadSkillFrag(SkillData.SkillFlags flag)
    {
        // True if any bit of flag is set on the cached mWazaData. The result reflects the last
        // StatusUpdate or Start, not later writes through Wmt_Data.
        if ((mWazaData.flags & flag) != 0)
        {
            return true;
        }
        // No bit of flag is set.
        return false;
    }

    /// <summary>
    /// オブジェクトひとまるごとマウス入力を監視してボタンイベント
    /// </summary>
    void OnPointerDown(BaseEventData eventData)
    {
        // Mouse pointer-down events arrive as PointerEventData, which carries the pressed button
        // and the raycast result.
        PointerEventData data = eventData as PointerEventData;

        // The button decides the step direction below.
        PointerEventData.InputButton button = data.button;
        // The raycast hit is the text that carries the trigger. Its parent's name selects the row
        // and its own name selects the digit place.
        GameObject tObj = data.pointerCurrentRaycast.gameObject;

        // Row object names are the case labels in the switch below.
        string tParentsName = tObj.transform.parent.name;
        // The child name (Number100, Number10, Number1 or Settei) picks the digit place.
        string tObjName = tObj.name;

        // Stays 0 for buttons other than left and right. Numeric rows are then only re-clamped and
        // written back with the same value, while on/off rows still toggle because they ignore
        // tDelta.
        int tDelta = 0;
        //左クリック
        if (button == PointerEventData.InputButton.Left)
        {
            // Left click steps up by one unit of the clicked place.
            tDelta = 1;
        }
        //右クリック
        else if (button == PointerEventData.InputButton.Right)
        {
            // Right click steps down by one unit.
            tDelta = -1;
        }

        // Dispatch on the row name. An unknown name reaches default and changes nothing.
        switch (tParentsName)
        {
            case "AnimType":
                {
                    // The current value comes from the displayed digits, not from the data.
                    SkillAnmTypeEnum tType = GetAnimType();

                    if (tObjName == "Number10")
                    {
                        // A click on the tens text moves the type by ten: 37 left-clicked there
                        // becomes 47.
                        tType = (SkillAnmTypeEnum)((int)tType + (tDelta * (int)KETA.KETA10));
                    }
                    else
                    {
                        // Any other text of this row counts as the ones place.
                        tType = (SkillAnmTypeEnum)((int)tType + (tDelta * (int)KETA.KETA1));
                    }
                    //最小値
                    if ((int)tType < Wmt_StatusListDefine.AnimTypeMin)
                    {
                        // Clamping after the step makes an overshoot land exactly on AnimTypeMin
                        // instead of going further.
                        tType = (SkillAnmTypeEnum)Wmt_StatusListDefine.AnimTypeMin;
                    }
                    //最大値
                    if ((int)tType > Wmt_StatusListDefine.AnimTypeMax)
                    {
                        // Likewise an overshoot above lands on AnimTypeMax.
                        tType = (SkillAnmTypeEnum)Wmt_StatusListDefine.AnimTypeMax;
                    }

                    // Redraws the digits and label first, because UpdateAnimType reads the new
                    // value from these texts.
                    SetAnimType(tType);
                    // Swapping this with the line above would store the previous value.
                    UpdateAnimType();
                }
                break;
            case "ZahyouHoseiType":
                {
                    // Single-digit row: the value is read from its only text.
                    SkillData.ComboAnmPosMdfType tType = GetZahyouHosei();

                    // Every click on this row steps by one, whichever text was hit.
                    tType = (SkillData.ComboAnmPosMdfType)((int)tType + (tDelta * (int)KETA.KETA1));
                    //最小値
                    if ((int)tType < (int)Wmt_StatusListDefine.ZahyouHoseiMin)
                    {
                        // The bounds are themselves ComboAnmPosMdfType values, so they are
                        // assigned directly without a cast.
                        tType = Wmt_StatusListDefine.ZahyouHoseiMin;
                    }
                    //最大値
                    if ((int)tType > (int)Wmt_StatusListDefine.ZahyouHoseiMax)
                    {
                        tType = Wmt_StatusListDefine.ZahyouHoseiMax;
                    }

                    // Redraw, then store, in the same order as the other rows.
                    SetZahyouHosei(tType);
                    UpdateZahyouHosei();
                }
                break;
            case "RyuuketsuKakuritsu":
                {
                    // Two-digit rate read back from its texts.
                    int tNum = GetRyuuketsuKakuritsu();

                    if (tObjName == "Number10")
                    {
                        // 95 left-clicked on the tens gives 105, which the clamp below then limits
                        // to RyuuketuMax.
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.RyuuketuMin)
                    {
                        // Below the minimum, the value becomes RyuuketuMin.
                        tNum = Wmt_StatusListDefine.RyuuketuMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.RyuuketuMax)
                    {
                        tNum = Wmt_StatusListDefine.RyuuketuMax;
                    }

                    // Redraw the clamped rate, then store it.
                    SetRyuuketsuKakuritsu(tNum);
                    UpdateRyuuketuKakuritu();
                }
                break;
            case "AnimLoopKaisuu":
                {
                    // Loop count read back from its two texts.
                    int tNum = GetAnimLoopNum();

                    if (tObjName == "Number10")
                    {
                        // The tens text steps by ten.
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AnimLoopMin)
                    {
                        tNum = Wmt_StatusListDefine.AnimLoopMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AnimLoopMax)
                    {
                        tNum = Wmt_StatusListDefine.AnimLoopMax;
                    }

                    // Redraw the loop count, then store it.
                    SetAnimLoopNum(tNum);
                    UpdateAnimLoopNum();
                }
                break;
            case "KougekiKaishiKyori":
                {
                    // Three-place row. Carries and borrows happen by themselves because the whole
                    // number is recomposed: 095 plus ten on the tens text gives 105, drawn as 1, 0
                    // and 5.
                    int tNum = GetAtkStartDist();

                    if (tObjName == "Number100")
                    {
                        // The hundreds text steps by one hundred.
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        // Any text other than Number100 and Number10 counts as the ones place.
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AtkStartMin)
                    {
                        // A right click on the tens of 005 gives -5, which is raised to
                        // AtkStartMin here.
                        tNum = Wmt_StatusListDefine.AtkStartMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AtkStartMax)
                    {
                        tNum = Wmt_StatusListDefine.AtkStartMax;
                    }

                    // Redraw, then store; UpdateAtkStartDist reads the drawn digits.
                    SetAtkStartDist(tNum);
                    UpdateAtkStartDist();
                }
                break;
            case "TobiWazaShateiKyori":
                {
                    // Landing distance, stepped per place like attack start distance.
                    int tNum = GetTobiWazaShatei();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.TobiSyateiMin)
                    {
                        tNum = Wmt_StatusListDefine.TobiSyateiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.TobiSyateiMax)
                    {
                        tNum = Wmt_StatusListDefine.TobiSyateiMax;
                    }

                    // Redraw the clamped landing distance, then store it.
                    SetTobiWazaShatei(tNum);
                    UpdateTobiWazaShatei();
                }
                break;
            case "TobiWazaHikouJikan":
                {
                    // Flight time stepped per place, clamped to TobiTimeMin..TobiTimeMax.
                    int tNum = GetTobiWazaHikou();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.TobiTimeMin)
                    {
                        tNum = Wmt_StatusListDefine.TobiTimeMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.TobiTimeMax)
                    {
                        tNum = Wmt_StatusListDefine.TobiTimeMax;
                    }

                    // Redraw the flight time, then store it.
                    SetTobiWazaHikou(tNum);
                    UpdateTobiWazaHikou();
                }
                break;
            case "TobiWazaShosoku":
                {
                    // Initial speed stepped per place, clamped to TobiShosokuMin..TobiShosokuMax.
                    int tNum = GetTobiWazaShosoku();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.TobiShosokuMin)
                    {
                        tNum = Wmt_StatusListDefine.TobiShosokuMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.TobiShosokuMax)
                    {
                        tNum = Wmt_StatusListDefine.TobiShosokuMax;
                    }

                    // Redraw the speed, then store it.
                    SetTobiWazaShosoku(tNum);
                    UpdateTobiWazaShosoku();
                }
                break;
            case "TobiWazaKaishiTakasa":
                {
                    // Range start height stepped per place.
                    int tNum = GetTobiWazaKaishiTakasa();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.TobiKaishiTakasaMin)
                    {
                        tNum = Wmt_StatusListDefine.TobiKaishiTakasaMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.TobiKaishiTakasaMax)
                    {
                        tNum = Wmt_StatusListDefine.TobiKaishiTakasaMax;
                    }

                    // Redraw the start height, then store it as flyStartY.
                    SetTobiWazaKaishiTakasa(tNum);
                    UpdateTobiWazaKaishi();
                }
                break;
            case "TobiWazaSyuuryouTakasa":
                {
                    // Range end height stepped per place.
                    int tNum = GetTobiWazaSyuuryouTakasa();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.TobiSyuuryouTakasaMin)
                    {
                        tNum = Wmt_StatusListDefine.TobiSyuuryouTakasaMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.TobiSyuuryouTakasaMax)
                    {
                        tNum = Wmt_StatusListDefine.TobiSyuuryouTakasaMax;
                    }

                    // Redraw the end height, then store it as flyEndY.
                    SetTobiWazaSyuuryouTakasa(tNum);
                    UpdateTobiWazaSyuuryou();
                }
                break;
            case "WazaType":
                {
                    // Technique type read back from its two texts.
                    int tNum = GetWazaType();

                    if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.WazaTypeMin)
                    {
                        // Clamped to WazaTypeMin..WazaTypeMax; the label lookup in SetWazaType
                        // depends on the value staying inside its table.
                        tNum = Wmt_StatusListDefine.WazaTypeMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.WazaTypeMax)
                    {
                        tNum = Wmt_StatusListDefine.WazaTypeMax;
                    }

                    // Redraw with the label, then store the type.
                    SetWazaType(tNum);
                    UpdateWazaType();
                }
                break;
            case "YarareType":
                {
                    // Reaction type read from the two texts, which hold only the low four bits.
                    int tNum = GetYarareType();

                    if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.YarareTypeMin)
                    {
                        // Below the minimum, the value becomes YarareTypeMin.
                        tNum = Wmt_StatusListDefine.YarareTypeMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.YarareTypeMax)
                    {
                        tNum = Wmt_StatusListDefine.YarareTypeMax;
                    }

                    // Redraws first, but unlike other rows the value written below comes from tNum
                    // rather than from the texts.
                    SetYarareType(tNum);
                    // This row has no Update method; the skill is fetched and patched here.
                    SkillData tData = mData.GetWazaData();
                    // Clears the low four bits and ORs in the new type, so a stored 0x35 stepped
                    // to 6 becomes 0x36 with the upper bits kept.
                    tData.hitDmgType_Single = (tData.hitDmgType_Single & ~0x0f) | tNum;
                    // Stores the patched skill.
                    mData.SetWazaData(tData);
                }
                break;
            case "HitSE":
                {
                    // Hit sound read back from its three texts.
                    int tNum = GetHitSE();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.HitSEMin)
                    {
                        tNum = Wmt_StatusListDefine.HitSEMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.HitSEMax)
                    {
                        tNum = Wmt_StatusListDefine.HitSEMax;
                    }

                    // Redraw the sound number, then store it on the bank-number entry.
                    SetHitSE(tNum);
                    // UpdateHitSE writes to the entry chosen by the current bank number.
                    UpdateHitSE();
                }
                break;
            case "AttackTairyoku":
                {
                    // HP attack power stepped per place, clamped to ATairyokuMin..ATairyokuMax.
                    int tNum = GetAttackTairyoku();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ATairyokuMin)
                    {
                        tNum = Wmt_StatusListDefine.ATairyokuMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ATairyokuMax)
                    {
                        tNum = Wmt_StatusListDefine.ATairyokuMax;
                    }

                    // Redraw, then store atkPow_HP.
                    SetAttackTairyoku(tNum);
                    UpdateAtkHP();
                }
                break;
            case "AttackKiryoku":
                {
                    // SP attack power, clamped to AKiryokuMin..AKiryokuMax.
                    int tNum = GetAttackKiryoku();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AKiryokuMin)
                    {
                        tNum = Wmt_StatusListDefine.AKiryokuMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AKiryokuMax)
                    {
                        tNum = Wmt_StatusListDefine.AKiryokuMax;
                    }

                    // Redraw, then store atkPow_SP.
                    SetAttackKiryoku(tNum);
                    UpdateAtkSP();
                }
                break;
            case "AttackKokyuu":
                {
                    // Breathing attack power, clamped to AKokyuuMin..AKokyuuMax.
                    int tNum = GetAttackKokyuu();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AKokyuuMin)
                    {
                        tNum = Wmt_StatusListDefine.AKokyuuMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AKokyuuMax)
                    {
                        tNum = Wmt_StatusListDefine.AKokyuuMax;
                    }

                    // Redraw, then store atkPow_BP.
                    SetAttackKokyuu(tNum);
                    UpdateAtkKokyuu();
                }
                break;
            case "AttackKubi":
                {
                    // Neck attack power, clamped to AKubiMin..AKubiMax.
                    int tNum = GetAttackKubi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AKubiMin)
                    {
                        tNum = Wmt_StatusListDefine.AKubiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AKubiMax)
                    {
                        tNum = Wmt_StatusListDefine.AKubiMax;
                    }

                    // Redraw, then store atkPow_Neck.
                    SetAttackKubi(tNum);
                    UpdateAtkKubi();
                }
                break;
            case "AttackUde":
                {
                    // Arm attack power, clamped to AUdeMin..AUdeMax.
                    int tNum = GetAttackUde();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AUdeMin)
                    {
                        tNum = Wmt_StatusListDefine.AUdeMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AUdeMax)
                    {
                        tNum = Wmt_StatusListDefine.AUdeMax;
                    }

                    // Redraw, then store atkPow_Arm.
                    SetAttackUde(tNum);
                    UpdateAtkUde();
                }
                break;
            case "AttackKoshi":
                {
                    // Waist attack power, clamped to AKoshiMin..AKoshiMax.
                    int tNum = GetAttackKoshi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AKoshiMin)
                    {
                        tNum = Wmt_StatusListDefine.AKoshiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AKoshiMax)
                    {
                        tNum = Wmt_StatusListDefine.AKoshiMax;
                    }

                    // Redraw, then store atkPow_Waist.
                    SetAttackKoshi(tNum);
                    UpdateAtkKoshi();
                }
                break;
            case "AttackAshi":
                {
                    // Leg attack power, clamped to AAshiMin..AAshiMax.
                    int tNum = GetAttackAshi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.AAshiMin)
                    {
                        tNum = Wmt_StatusListDefine.AAshiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.AAshiMax)
                    {
                        tNum = Wmt_StatusListDefine.AAshiMax;
                    }

                    // Redraw, then store atkPow_Leg.
                    SetAttackAshi(tNum);
                    UpdateAtkAshi();
                }
                break;
            case "AttackCollisionKaitenkaku":
                {
                    // Collision angle read from its texts and stepped per place.
                    int tNum = GetAtkColAng();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ColAngMin)
                    {
                        tNum = Wmt_StatusListDefine.ColAngMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ColAngMax)
                    {
                        tNum = Wmt_StatusListDefine.ColAngMax;
                    }

                    // Redraw and store the angle on the selected entry.
                    SetAtkColAng(tNum);
                    UpdateAtkColAng();
                    // The preview's attack range is refreshed only after the new angle has been
                    // stored. The five collision rows are the only cases that make this call.
                    Wmt_Preview.inst.SetAtkRng(null);
                }
                break;
            case "AttackCollisionX":
                {
                    // X position is read as a signed value from the sign text and two digits.
                    int tNum = GetAtkColPosX();

                    // The tens text steps by ten. The sign text has no trigger, so only the two
                    // digit texts reach this case.
                    if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        // The ones text steps by one.
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ColPosXMin)
                    {
                        // ColPosXMin and ColPosXMax bound the signed value, so they may be
                        // negative.
                        tNum = Wmt_StatusListDefine.ColPosXMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ColPosXMax)
                    {
                        tNum = Wmt_StatusListDefine.ColPosXMax;
                    }

                    // SetAtkColPosX picks the sign from tNum, so a right click on the ones of +00
                    // gives -1, drawn as "-", 0, 1.
                    SetAtkColPosX(tNum);
                    UpdateAtkColPosX();
                    // Refreshes the preview after the new X position has been stored.
                    Wmt_Preview.inst.SetAtkRng(null);
                }
                break;
            case "AttackCollisionY":
                {
                    // Y position, read and stepped like X.
                    int tNum = GetAtkColPosY();

                    if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ColPosYMin)
                    {
                        tNum = Wmt_StatusListDefine.ColPosYMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ColPosYMax)
                    {
                        tNum = Wmt_StatusListDefine.ColPosYMax;
                    }

                    // Redraw the signed Y, then store it.
                    SetAtkColPosY(tNum);
                    UpdateAtkColPosY();
                    // Refreshes the preview after the new Y position has been stored.
                    Wmt_Preview.inst.SetAtkRng(null);
                }
                break;
            case "AttackCollisionXSize":
                {
                    // Collision width stepped per place, clamped to ColSizeXMin..ColSizeXMax.
                    int tNum = GetAtkColSizeX();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ColSizeXMin)
                    {
                        tNum = Wmt_StatusListDefine.ColSizeXMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ColSizeXMax)
                    {
                        tNum = Wmt_StatusListDefine.ColSizeXMax;
                    }

                    SetAtkColSizeX(tNum);
                    UpdateAtkColSizeX();
                    // Refreshes the preview after the new width has been stored.
                    Wmt_Preview.inst.SetAtkRng(null);
                }
                break;
            case "AttackCollisionYSize":
                {
                    // Collision height stepped per place, clamped to ColSizeYMin..ColSizeYMax.
                    int tNum = GetAtkColSizeY();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.ColSizeYMin)
                    {
                        tNum = Wmt_StatusListDefine.ColSizeYMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.ColSizeYMax)
                    {
                        tNum = Wmt_StatusListDefine.ColSizeYMax;
                    }

                    SetAtkColSizeY(tNum);
                    UpdateAtkColSizeY();
                    // Refreshes the preview after the new height has been stored.
                    Wmt_Preview.inst.SetAtkRng(null);
                }
                break;
            case "MainAttackParam":
                {
                    // Main attack type is read as an enum and stepped through its integer value.
                    AtkPrmType tType = GetMainAtk();

                    if (tObjName == "Number10")
                    {
                        // The tens text moves the type by ten; the result is cast back to
                        // AtkPrmType.
                        tType = (AtkPrmType)((int)tType + (tDelta * (int)KETA.KETA10));

                    }
                    else
                    {
                        tType = (AtkPrmType)((int)tType + (tDelta * (int)KETA.KETA1));
                    }

                    //最小値
                    if ((int)tType < Wmt_StatusListDefine.MainAtkMin)
                    {
                        // The bounds are ints and are cast to the enum when they are applied.
                        tType = (AtkPrmType)Wmt_StatusListDefine.MainAtkMin;
                    }
                    //最大値
                    if ((int)tType > Wmt_StatusListDefine.MainAtkMax)
                    {
                        tType = (AtkPrmType)Wmt_StatusListDefine.MainAtkMax;
                    }

                    // Redraw, then store atkPrmType_Main.
                    SetMainAtk(tType);
                    UpdateMainAtk();
                }
                break;
            case "SubAttackParam":
                {
                    // Sub attack type, clamped to SubAtkMin..SubAtkMax.
                    AtkPrmType tType = GetSubAtk();

                    if (tObjName == "Number10")
                    {
                        tType = (AtkPrmType)((int)tType + (tDelta * (int)KETA.KETA10));

                    }
                    else
                    {
                        tType = (AtkPrmType)((int)tType + (tDelta * (int)KETA.KETA1));
                    }

                    //最小値
                    if ((int)tType < Wmt_StatusListDefine.SubAtkMin)
                    {
                        tType = (AtkPrmType)Wmt_StatusListDefine.SubAtkMin;
                    }
                    //最大値
                    if ((int)tType > Wmt_StatusListDefine.SubAtkMax)
                    {
                        tType = (AtkPrmType)Wmt_StatusListDefine.SubAtkMax;
                    }

                    // Redraw, then store atkPrmType_Sub.
                    SetSubAtk(tType);
                    UpdateSubAtk();
                }
                break;
            case "MainDefenseParam":
                {
                    // Main defense type, clamped to MainDefMin..MainDefMax.
                    DefPrmType tType = GetMainDef();

                    if (tObjName == "Number10")
                    {
                        tType = (DefPrmType)((int)tType + (tDelta * (int)KETA.KETA10));

                    }
                    else
                    {
                        tType = (DefPrmType)((int)tType + (tDelta * (int)KETA.KETA1));
                    }

                    //最小値
                    if ((int)tType < Wmt_StatusListDefine.MainDefMin)
                    {
                        tType = (DefPrmType)Wmt_StatusListDefine.MainDefMin;
                    }
                    //最大値
                    if ((int)tType > Wmt_StatusListDefine.MainDefMax)
                    {
                        tType = (DefPrmType)Wmt_StatusListDefine.MainDefMax;
                    }

                    // Redraw, then store defPrmType_Main.
                    SetMainDef(tType);
                    UpdateMainDef();
                }
                break;
            case "SubDefenseParam":
                {
                    // Sub defense type, clamped to SubDefMin..SubDefMax.
                    DefPrmType tType = GetSubDef();

                    if (tObjName == "Number10")
                    {
                        tType = (DefPrmType)((int)tType + (tDelta * (int)KETA.KETA10));

                    }
                    else
                    {
                        tType = (DefPrmType)((int)tType + (tDelta * (int)KETA.KETA1));
                    }

                    //最小値
                    if ((int)tType < Wmt_StatusListDefine.SubDefMin)
                    {
                        tType = (DefPrmType)Wmt_StatusListDefine.SubDefMin;
                    }
                    //最大値
                    if ((int)tType > Wmt_StatusListDefine.SubDefMax)
                    {
                        tType = (DefPrmType)Wmt_StatusListDefine.SubDefMax;
                    }

                    // Redraw, then store defPrmType_Sub.
                    SetSubDef(tType);
                    UpdateSubDef();
                }
                break;
            case "HansokuWaza":
                {
                    //オフの場合
                    if (HansokuWazaSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // A set flag is flipped to clear.
                        HansokuWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        // Any text other than the set string, including an unexpected one, becomes
                        // set.
                        HansokuWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // The toggle ignores tDelta, so any button flips it. UpdateHansokuWaza then
                    // maps the new text back to the bit.
                    UpdateHansokuWaza();
                }
                break;
            case "GiveupWaza":
                {
                    //オフの場合
                    if (GiveupWazaSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Give-up flag flipped from set to clear.
                        GiveupWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        GiveupWazaSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the give-up bit from the flipped text.
                    UpdateGiveupWaza();
                }
                break;
            case "Critical":
                {
                    // The critical Settei text holds 0–6. It is stepped by one per click rather
                    // than toggled.
                    int tNum = int.Parse(CriticalSettei.text);

                    // Left moves to the next critical type, right to the previous one.
                    tNum += tDelta;
                    //最小値
                    if (tNum < Wmt_StatusListDefine.CriticalMin)
                    {
                        // Clamped to CriticalMin..CriticalMax, which keeps the CriticalType lookup
                        // below inside the table's range.
                        tNum = Wmt_StatusListDefine.CriticalMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.CriticalMax)
                    {
                        tNum = Wmt_StatusListDefine.CriticalMax;
                    }

                    // Number and label are redrawn before UpdateCritical reads the number.
                    CriticalSettei.text = tNum.ToString();
                    // The label shows the CriticalType entry for the new number.
                    CriticalTypeText.text = Wmt_StatusListDefine.CriticalType[tNum];
                    // Rewrites the six critical bits to match the displayed number.
                    UpdateCritical();
                }
                break;
            case "AttackTeikaKubi":
                {
                    //オフの場合
                    if (AttackTeikaKubiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Neck attack-lowering flag flipped from set to clear.
                        AttackTeikaKubiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        AttackTeikaKubiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the neck bit from the flipped text.
                    UpdateAtkDownNeck();
                }
                break;
            case "AttackTeikaUde":
                {
                    //オフの場合
                    if (AttackTeikaUdeSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Arm attack-lowering flag flipped from set to clear.
                        AttackTeikaUdeSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        AttackTeikaUdeSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the arm bit from the flipped text.
                    UpdateAtkDownUde();
                }
                break;
            case "AttackTeikaKoshi":
                {
                    //オフの場合
                    if (AttackTeikaKoshiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Waist attack-lowering flag flipped from set to clear.
                        AttackTeikaKoshiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        AttackTeikaKoshiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the waist bit from the flipped text.
                    UpdateAtkDownWaist();
                }
                break;
            case "AttackTeikaAshi":
                {
                    //オフの場合
                    if (AttackTeikaAshiSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Leg attack-lowering flag flipped from set to clear.
                        AttackTeikaAshiSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        AttackTeikaAshiSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the leg bit from the flipped text.
                    UpdateAtkDownLeg();
                }
                break;
            case "JibakuDamageTairyoku":
                {
                    // HP self-destruct penalty stepped per place, clamped to
                    // JibakuHPMin..JibakuHPMax.
                    int tNum = GetJibakuHP();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuHPMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuHPMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuHPMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuHPMax;
                    }

                    // Redraw, then store suicideDamage_HP.
                    SetJibakuHP(tNum);
                    UpdateJibakuHP();
                }
                break;
            case "JibakuDamageKiryoku":
                {
                    // SP penalty, clamped to JibakuSPMin..JibakuSPMax.
                    int tNum = GetJibakuSP();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuSPMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuSPMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuSPMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuSPMax;
                    }

                    // Redraw, then store suicideDamage_SP.
                    SetJibakuSP(tNum);
                    UpdateJibakuSP();
                }
                break;
            case "JibakuDamageKubi":
                {
                    // Neck penalty, clamped to JibakuKubiMin..JibakuKubiMax.
                    int tNum = GetJibakuKubi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuKubiMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuKubiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuKubiMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuKubiMax;
                    }

                    // Redraw, then store suicideDamage_Neck.
                    SetJibakuKubi(tNum);
                    UpdateJibakuKubi();
                }
                break;
            case "JibakuDamageUde":
                {
                    // Arm penalty, clamped to JibakuUdeMin..JibakuUdeMax.
                    int tNum = GetJibakuUde();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuUdeMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuUdeMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuUdeMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuUdeMax;
                    }

                    // Redraw, then store suicideDamage_Arm.
                    SetJibakuUde(tNum);
                    UpdateJibakuUde();
                }
                break;
            case "JibakuDamageKoshi":
                {
                    // Waist penalty, clamped to JibakuKoshiMin..JibakuKoshiMax.
                    int tNum = GetJibakuKoshi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuKoshiMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuKoshiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuKoshiMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuKoshiMax;
                    }

                    // Redraw, then store suicideDamage_Waist.
                    SetJibakuKoshi(tNum);
                    UpdateJibakuKoshi();
                }
                break;
            case "JibakuDamageAshi":
                {
                    // Leg penalty, clamped to JibakuAshiMin..JibakuAshiMax.
                    int tNum = GetJibakuAshi();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }
                    //最小値
                    if (tNum < Wmt_StatusListDefine.JibakuAshiMin)
                    {
                        tNum = Wmt_StatusListDefine.JibakuAshiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.JibakuAshiMax)
                    {
                        tNum = Wmt_StatusListDefine.JibakuAshiMax;
                    }

                    // Redraw, then store suicideDamage_Leg.
                    SetJibakuAshi(tNum);
                    UpdateJibakuAshi();
                }
                break;
            case "Kimarite":
                {
                    // The display type is parsed straight from its single text.
                    int tNum = int.Parse(Kimarite1.text);

                    // Steps by one whichever part of the row was hit.
                    tNum += tDelta;
                    //最小値
                    if (tNum < Wmt_StatusListDefine.KimariteMin)
                    {
                        tNum = Wmt_StatusListDefine.KimariteMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.KimariteMax)
                    {
                        tNum = Wmt_StatusListDefine.KimariteMax;
                    }

                    // The text is rewritten before UpdateKimarite parses it again.
                    Kimarite1.text = tNum.ToString();
                    // The label is indexed by the clamped number, KimariteMin..KimariteMax.
                    KimariteTypeText.text = Wmt_StatusListDefine.KimariteType[tNum];
                    // Stores the display type read from the redrawn text.
                    UpdateKimarite();
                }
                break;
            case "GeijyutsuTen":
                {
                    // Art point is clamped with RankMin and RankMax, the same bounds WazaRank
                    // uses.
                    int tNum = int.Parse(GeijyutsuTen1.text);

                    tNum += tDelta;
                    //最小値
                    if (tNum < Wmt_StatusListDefine.RankMin)
                    {
                        // Below RankMin, the value becomes RankMin.
                        tNum = Wmt_StatusListDefine.RankMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.RankMax)
                    {
                        tNum = Wmt_StatusListDefine.RankMax;
                    }

                    GeijyutsuTen1.text = tNum.ToString();
                    // The label comes from SkillArtPoint at the new number.
                    GeijyutsuTenTypeText.text = Wmt_StatusListDefine.SkillArtPoint[tNum];
                    UpdateGeijyutu();
                }
                break;
            case "WazaRank":
                {
                    // Technique rank, stepped by one and clamped to RankMin..RankMax.
                    int tNum = int.Parse(WazaRank1.text);

                    tNum += tDelta;
                    //最小値
                    if (tNum < Wmt_StatusListDefine.RankMin)
                    {
                        tNum = Wmt_StatusListDefine.RankMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.RankMax)
                    {
                        tNum = Wmt_StatusListDefine.RankMax;
                    }

                    WazaRank1.text = tNum.ToString();
                    // The label comes from SkillCheerLevel, then the rank is stored.
                    WazaRankTypeText.text = Wmt_StatusListDefine.SkillCheerLevel[tNum];
                    UpdateWazaRank();
                }
                break;
            case "KanseiZokusei":
                {
                    // Cheer attribute, stepped by one and clamped to KanseiMin..KanseiMax.
                    int tNum = int.Parse(KanseiZokusei1.text);

                    tNum += tDelta;
                    //最小値
                    if (tNum < Wmt_StatusListDefine.KanseiMin)
                    {
                        tNum = Wmt_StatusListDefine.KanseiMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.KanseiMax)
                    {
                        tNum = Wmt_StatusListDefine.KanseiMax;
                    }

                    KanseiZokusei1.text = tNum.ToString();
                    // The label comes from Kansei, then the attribute is stored.
                    KanseiZokuseiTypeText.text = Wmt_StatusListDefine.Kansei[tNum];
                    UpdateKansei();
                }
                break;

            case "Sexual":
                {
                    //オフの場合
                    if (SexualSettei.text == Wmt_StatusListDefine.OnOffStatus[1])
                    {
                        // Sexual flag flipped from set to clear.
                        SexualSettei.text = Wmt_StatusListDefine.OnOffStatus[0];
                    }
                    //オンの場合
                    else
                    {
                        SexualSettei.text = Wmt_StatusListDefine.OnOffStatus[1];
                    }
                    // Store the Sexual bit from the flipped Number1 text.
                    UpdateSexsual();
                }
                break;
            case "KaeshiWazaType":
                {
                    // Reversal skill type stepped per place, clamped to RSkillMin..RSkillMax.
                    int tNum = GetKaeshiWaza();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }

                    //最小値
                    if (tNum < Wmt_StatusListDefine.RSkillMin)
                    {
                        // Below RSkillMin, the value becomes RSkillMin.
                        tNum = Wmt_StatusListDefine.RSkillMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.RSkillMax)
                    {
                        tNum = Wmt_StatusListDefine.RSkillMax;
                    }

                    // Redraw, then store reversalSkillType.
                    SetKaeshiWaza(tNum);
                    UpdateKaeshiWaza();
                }
                break;
            case "KaeshiKakuritsu":
                {
                    // Reversal rate stepped per place, clamped to RRateMin..RRateMax.
                    int tNum = GetKaeshiKakuritu();

                    if (tObjName == "Number100")
                    {
                        tNum += tDelta * (int)KETA.KETA100;
                    }
                    else if (tObjName == "Number10")
                    {
                        tNum += tDelta * (int)KETA.KETA10;
                    }
                    else
                    {
                        tNum += tDelta * (int)KETA.KETA1;
                    }

                    //最小値
                    if (tNum < Wmt_StatusListDefine.RRateMin)
                    {
                        tNum = Wmt_StatusListDefine.RRateMin;
                    }
                    //最大値
                    if (tNum > Wmt_StatusListDefine.RRateMax)
                    {
                        tNum = Wmt_StatusListDefine.RRateMax;
                    }

                    // Redraw, then store reversalRateType.
                    SetKaeshiKakuritu(tNum);
                    UpdateKaeshiKakuritu();
                }
                break;
            // Any other parent name leaves the display and the data unchanged.
            default:
                break;

        }
    }
}
