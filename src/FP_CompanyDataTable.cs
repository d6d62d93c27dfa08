/// <summary>
/// Holds a fixed, static list of sponsor companies and looks one up by its id. Each row goes
/// through the FP_CompanyData constructor, which pairs each Japanese and English text into a
/// two-element array, with index 0 for Japanese and 1 for English. A caller passes a company id,
/// such as the CompanyID kept in an FP_SponsorData, to GetCompanyData and gets back the table's own
/// object rather than a copy. The array is built once, when the class is first used, and is never
/// rebuilt, so a change made through a returned object's setters is seen by every later lookup for
/// the rest of the run.
/// </summary>
public class FP_CompanyDataTable {
	/// <summary>
	/// Each row gives, in order: id, Japanese name, English name, logo key, Japanese category,
	/// English category, Japanese summary, English summary, country and GP. Ids run from 1 to 30 in
	/// array order with no gaps, so here the id equals the index plus one, but lookups still match
	/// on the id field, not on position. The country column holds 0, 1 or 2 and GP holds integers
	/// from 1 to 17, and the table gives neither of them a meaning. The summaries contain a \n
	/// escape that breaks them into two lines when shown.
	/// </summary>
	private static FP_CompanyData[] SponsorTable = new FP_CompanyData[] {
		new FP_CompanyData(1,"DA-N-SHI","DA-N-SHI","FPM_sponsor_logo_001","男性下着メーカー","Underwear Manufacturer","魅せる肌着をテーマとしてブレイクしている男性向け下着メーカー。\nデザインだけでなく通気性や肌触りなどが好評を得ている。","A male underwear maker known for their superior fit.\nWell received for their breathability, fabric and bold design.",1,15),
		new FP_CompanyData(2,"すきやきどんの石松家","Sukiya-No-Don","FPM_sponsor_logo_002","レストラン","Restaurant","関東を中心に展開する、すきやき丼専門のレストラン。\nすきやきをお手軽に食べられると人気急上昇中。","A sukiyaki beef bowl restaurant based in east Japan.\nToo lazy to fire up the hot pot? Then grab a bowl!",1,1),
		new FP_CompanyData(3,"激☆闘TV","Gekitou-TV","FPM_sponsor_logo_003","動画配信","Video Distribution","主に格闘技に強い動画配信サービス会社。\n基本無料で視聴出来る事からユーザー数を伸ばしている。","Live and on-demand fight sport streaming service.\nTheir free content has attracted a large user base.",1,9),
		new FP_CompanyData(4,"シロクマート","Shiroku-Mart","FPM_sponsor_logo_004","コンビニ","Corner Store","シェアは少ないが全国展開するコンビニチェーン。\nオリジナルの弁当が人気。","Their market share may be small but they have locations nationwide.\nTheir handmade lunch boxes fly off the shelves.",1,2),
		new FP_CompanyData(5,"デスマットゲームズ","Death Mat Games","FPM_sponsor_logo_005","ソーシャルゲーム会社","Social Game Company","ソーシャルゲームの開発/運営を主業務とする企業。\nヒット作を連発する新進気鋭メーカーとして広く知られる。","Develops and manages smartphone social game apps.\nThey're making money hand over fist with a new gacha system.",1,12),
		new FP_CompanyData(6,"健康 DE ござい","Kenko DE Gozai","FPM_sponsor_logo_006","健康食品","Health Food","オーガニックにこだわる健康食品メーカー。\n健康志向のユーザーから熱い注目を浴びている。","Producer of organic and health food.\nTheir user base is quite passionate about the alleged health benefits.",1,3),
		new FP_CompanyData(7,"KABUKI","KABUKI","FPM_sponsor_logo_007","飲料メーカー","Beverage Manufacturer","今まで無かった刺激的な飲み心地を追及する飲料メーカー。\n主力商品のKABUKI-MAXがブレイクしている。","Revolutionized the industry with their products that both stimulate and relax.\nTheir flagship drink, KABUKI-MAX, is selling like gangbusters.",1,8),
		new FP_CompanyData(8,"平成玉川生命","Heisei Tamagawa Seimei","FPM_sponsor_logo_008","生命保険会社","Life Insurance Company","老舗で安心感の高い生命保険会社。\n定額の終身保険を中心に手広い保険を提供している。","A reliable and stable life insurance company.\nThey offer all types of insurance.",1,4),
		new FP_CompanyData(9,"キングズプレイ","King's Play","FPM_sponsor_logo_009","スポーツメーカー","Sports Manufacturer","若者に人気のスポーツメーカー。\n派手なデザインは好みが分かれるがファンが多い。","Sports brand popular with young people.\nYou either love or hate their flashy designs. (But most love 'em!)",1,10),
		new FP_CompanyData(10,"スパイス・レコード","Spice Records","FPM_sponsor_logo_010","レコード会社","Record Company","近年、急成長を遂げている中堅レコード会社。\nネット配信から誕生したアーティストを多く抱えている。","A mid-sized music publisher that is on the upswing.\nThey sign mainly self-published digital artists. ",1,11),
		new FP_CompanyData(11,"ステーキ王国ミートガルフ","Steak Kingdom Meat Gulf","FPM_sponsor_logo_011","レストラン","Restaurant","「肉の為に生きろ！」のキャッチフレーズで有名なレストラン。\n300g以下は認めない豪快なスタイルが若者に大人気。","Steakhouse famous for their catchphrase, \"We put the 'eat' in 'meat!'\"\nOnly serious eaters need apply.",1,1),
		new FP_CompanyData(12,"1minパーキング.com","1min-parking.com","FPM_sponsor_logo_012","パーキング","Parking","全国に展開するコインパーキング経営会社。\nあらゆる空き地はこのパーキングに変わって行く。","A company that manages coin-operated parking lots nationwide.\nYour empty lot is their future parking lot.",1,6),
		new FP_CompanyData(13,"SRGMホーム","SRGM Home","FPM_sponsor_logo_013","不動産","Real Estate","分譲マンションの建築とリフォームを得意とする建築会社。\n地域に根ざしたアフターケアにも定評がある。","Construction company that builds and renovates condos.\nThey've established a reputation and are here to stay.",1,6),
		new FP_CompanyData(14,"斬ツーリスト","Zan Tourist","FPM_sponsor_logo_014","旅行会社","Travel Agency","海外旅行を中心に商品を展開する旅行代理店。\n格安パックから豪華旅行まで様々なニーズに応える。","Travel agency focused on oversea vacations.\nThey'll get you where you want to go, one way or another.",1,4),
		new FP_CompanyData(15,"ブレイズゲームズ","Blaze Games","FPM_sponsor_logo_015","ゲームソフトメーカー","Video Game Developer","日本を代表するゲームソフトメーカー。\n「ファイヤープロレスリング ワールド」など様々な作品をリリースしている。","One of Japan's most revered game developers.\nThey have an extensive catalog, but let's be honest: \"Fire Pro Wrestling World\" is the only title that matters.",1,12),
		new FP_CompanyData(16,"Don Trompeta","Don Trompeta","FPM_sponsor_logo_016","ビール会社","Beer Company","世界で愛される「Don Beer」のメーカーとして知られるビール会社。\nビールをテーマにした遊園地も展開している。","People across the globe toast with Don Trompeta.\nThey even run a beer-themed amusement park.",2,13),
		new FP_CompanyData(17,"Máscara Dorada","Máscara Dorada","FPM_sponsor_logo_017","スポーツ用品店","Sporting Goods Store","広大な敷地に品揃えが豊富なスポーツ用品店。\n特に格闘技に関する商品は他の追随をゆるさない。","Boasts an extensive lineup of sports equipment.\nTheir martial arts section will knock you to the floor.",2,10),
		new FP_CompanyData(18,"Constructora Saludable","Constructora Saludable","FPM_sponsor_logo_018","建設会社","Construction Company","「高く、とにかく高く」と高層ビルの建設に情熱を向ける建築会社。\n近いうちに月まで届くビルを建てると噂されている。","Their motto: \"Build it high. Then go even higher.\"\nRumored to have plans for a skyscraper that will reach the moon.",2,6),
		new FP_CompanyData(19,"Águila TV","Águila TV","FPM_sponsor_logo_019","テレビ会社","Television Company","広い地域で放送を行うテレビ会社。\nスポーツ番組を得意とし、マイナーなスポーツも取り上げている。","TV broadcaster with a wide install base.\nSpecializes in sports and picks up minor events. ",2,9),
		new FP_CompanyData(20,"Cradle Pharmaceutical","Cradle Pharmaceutical","FPM_sponsor_logo_020","医薬品","Pharmaceutical Company","常に世界最先端の薬を開発している医薬品会社。\n不治の病とされている病気を過去にするべく邁進している。","Known for their cutting-edge R&D division.\nTheir drugs will make disease a thing of the past.",0,5),
		new FP_CompanyData(21,"Prince Pepperoni","Prince Pepperoni","FPM_sponsor_logo_021","ピザ","Pizza","超ジャンボピザで有名な宅配ビザチェーン。\nより早く配達する為にドローンを使った配達も取り入れている。","Delivery pizza chain known for their patented \"piping hot\" pizza preservation technology.\nHave begun using drones for faster delivery.",0,16),
		new FP_CompanyData(22,"Burning Hammer","Burning Hammer","FPM_sponsor_logo_022","エネルギードリンク","Energy Drink","各種エネルギードリンクを展開する健康食品メーカー。\n１本飲むと５０時間元気が続く驚異的な効果が物議をかもしだしている。","Health food manufacturer specializing in energy drinks.\nSome rebuke their claim that \"Burning Hammer keeps you burning 50 hours straight!\"",0,3),
		new FP_CompanyData(23,"Thick Rick","Thick Rick","FPM_sponsor_logo_023","おやつ（ビーフジャーキー）","Snack Brand","ビーフジャーキーを中心に酒の友を提供する企業。\n特有の濃い味付けはクセになると評判。","Their long beef jerky is perfect for intense gaming sessions when you need to eat but can't use your hands.\nWARNING: Thick Rick may be habit forming. ",0,17),
		new FP_CompanyData(24,"Lit Cola","Lit Cola","FPM_sponsor_logo_024","コーラ","Cola","コーラを中心に炭酸飲料で知られる飲料メーカー。\nコーヒーコーラなどタブーにも挑む姿勢にファンが多い。","Beverage Company known for their highly-carbonated cola.\nTheir \"coffee cola challenge\" is trending on social media.",0,8),
		new FP_CompanyData(25,"New Order Bank","New Order Bank","FPM_sponsor_logo_025","銀行","Bank","世界中に支店を持つ巨大銀行。\n本店の金庫は隕石が落ちても傷つかないと有名。","This bank has infiltrated every country in the world.\nProvides a sense of security with their corporate message, \"Your money belongs with us.\"",0,7),
		new FP_CompanyData(26,"ZaKa TV","ZaKa TV","FPM_sponsor_logo_026","放送局","Broadcaster","報道番組で知られる一方でプロレス中継にも力を入れているテレビ会社。\nインターネットで視聴出来ることも手伝って世界中で視聴されている。","Broadcaster known for its unique blend of hard-hitting journalism and pro wrestling programming.\nInternet streaming brings their content to a global audience.",0,9),
		new FP_CompanyData(27,"Planet Caffeine","Planet Caffeine","FPM_sponsor_logo_027","コーヒー","Coffee Company","芳醇な香りで愛される老舗のコーヒーメーカー。\n世界中に専門のコーヒーショップも展開している。","Global coffee chain.\nYou'll smell their trademark roasted aroma before you see the store sign.",0,8),
		new FP_CompanyData(28,"JumboMart","JumboMart","FPM_sponsor_logo_028","スーパー","Supermarket","何でも揃う、まさにスーパーな大型スーパー。\n広大な店内は１日では到底回りきることは出来ない。","City-sized supermarket that has everything you can imagine, and some things you can't.\nYou'd need a full day to walk from one side to the other.",0,14),
		new FP_CompanyData(29,"Monster Gains","Monster Gains","FPM_sponsor_logo_029","プロティン／サプリメント","Supplement","筋肉と健康をテーマにプロテインやサプリメントを提供する会社。\nケガなどで筋肉が落ちてしまった人にも愛用されている。","Supplement manufacturer that targets weightlifters.\nA favorite among bodybuilders left on bench recovering from injury.",0,3),
		new FP_CompanyData(30,"Inspiration Sportswear","Inspiration Sportswear","FPM_sponsor_logo_030","スポーツウェア","Sportswear","主にスポーツウェアを中心に商品展開している会社。\n注目度の高い金色のラインカラーがトレードマーク。","Sportswear maker worn by the very best.\nJust zipping up their product is enough to inspire you to greatness.",0,10)
	};

	/// <summary>
	/// スポンサー企業リストからデータを取得.
	/// </summary>
	public static FP_CompanyData GetCompanyData( int id ) {
		int i;
		// data stays null unless a row matches, so an id outside 1 to 30, such as 0 or 31, returns
		// null and the caller has to check for it.
		FP_CompanyData data = null;
		// Walks the whole table and does not stop at the first hit, so if two rows ever shared an
		// id the later one would win. Example: GetCompanyData(16) compares all 30 ids, matches
		// only the row at index 15 and returns that row.
		for( i = 0; i < SponsorTable.Length; ++i )
		{
			// Matches on the CompanyID property, which has a public setter, so a caller that
			// renumbers a row changes what later lookups find.
			if( SponsorTable[i].CompanyID == id ){
				data = SponsorTable[i];
			}
		}
		// The result is either null or one of the static rows, never a newly built FP_CompanyData.
		return data;
	}
}
