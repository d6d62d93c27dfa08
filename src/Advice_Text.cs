/// <summary>
/// Supplies localized tip and advisor text for display. Callers pass an ORG_BANALITY or ORG_ADVICE
/// value, and the matching static method casts it to int and uses it as an index into one of four
/// string arrays. The language is read from SaveData.inst.optionSettings on every call, so a
/// language change takes effect on the next lookup. English is returned only when that setting
/// equals Language.EN; any other value gives Japanese. Each English array has a Japanese partner of
/// the same length and order: 27 general tips and 26 advisor messages. One index therefore selects
/// the same message in either language. Nothing is ever written, and all text is fixed when the
/// class loads.
/// </summary>
public class Advice_Text {
    public static string Get_BanalityText(ORG_BANALITY text) {
        return SaveData.inst.optionSettings.language == Language.EN ? banality_e[(int)text] : banality_j[(int)text];
    }

    /// <summary>
    /// Works the same way as Get_BanalityText, but reads the advisor arrays, so only integers 0
    /// through 25 are valid. Both arrays group their entries with blank lines, and the groups line
    /// up. Indices 0–17 cover finances, popularity, roster size and gym facilities. Indices 18–20
    /// are about belts. Indices 21–25 are about salary and trust. Entries 21 and 22 contain the ①
    /// character in both languages, and it is returned unreplaced. Any caller that shows those two
    /// entries receives the literal ① unless it replaces it itself.
    /// </summary>
    public static string Get_AdviceText(ORG_ADVICE text) {
        return SaveData.inst.optionSettings.language == Language.EN ? advice_e[(int)text] : advice_j[(int)text];
    }

    // 豆知識
    private static string[] banality_e = {
        "Events are the foundation of Stable Management so make sure to hold one every month.\nIf you don't, not only your income but your stable's popularity and goods sales will take a hit as well.",
        "Match Cards have a big influence on you audience.\nMake sure to create Match Cards by the following points.▼-The wrestlers popularity isn't too far off.\n-Your wrestler style suits the matchup.\n-Set the most important matches last.\nWith good Match Cards your audience's satisfaction will be high and your events will succeed!",
        "Everyone loves tournaments--in moderation.\nTournaments are great for attendance numbers but bad for the sustained wellbeing of\nyour wrestlers.\nDon't run them back-to-back.",
        "The venue matters more than you think.\nUrban venues bring in a crowd, but rural venues help raise popularity.▼Also, the cost of living varies by region which effects revenue.\nPromote smart and plan ahead.",
        "You can set the ticket price for events.\nIf you increase the price, the income per person will increase but will lower the attendance.▼If you want to sell many goods low attendance would be fatal.\nCheck your estimated attendance and set your price accordingly.",
        "Always aim to break attendance numbers!\nIf you book it, they will come--assuming you're doing your job right.▼Book as many matches as possible and save the regional super star for the main event.\nTitle Matches and Cross-Promotional Matches always draw a crowd.",
        "Let's actively exchange with other stables.\nBy exchanging you will get a better relation to easier loan and borrow wrestlers and make broker contracts.\nIt will also help your events.",
        "A little goodwill goes a long way.\nThe higher your goodwill, the easier (and cheaper) it is to borrow talent and\nbook Cross-Promotional events.▼Stealing talent is a surefire way to burn bridges, so poach with care.",
        "Partnering with another promotion can take some weight off your shoulders.\nYou're more likely to succeed when challenging a partner and the fees are lower.\nSo go out there, build some goodwill and buddy up!",
        "Cross-Promotional events can make or break you.\nIf you win, expect a huge popularity boost and 70% of the profits.\nOf course, the opposite applies if you lose...",
        "Work on boosting individual wrestler popularity.\nPopular wrestlers improve attendance and are key to expanding your promotion.▼\nWinning matches and delivering high card ratings build popularity.\nIt also helps to mix up expectations with unexpected match cards and varied match types.",
        "Raise your stable's popularity efficiency\u200B.\nBelow are a few effiecient ways to raise it.▼-Hold events with high satisfaction.\n-Get the event venue attendance close to full.\n-Hold events in another area.\n-Holding tournaments.▼Keep an eye on your wrestlers condition and expenses while holding events.",
        "Don't let your stable's popularity fall!\nHere are a few reasons why popularity will fall.▼-You didn't hold an event.\n-The satisfaction of the event was low.\n-You fired one of your wrestlers.\nMake sure to take your stable back in the spotlight when it falls.",
        "Scout often and cast a wide net.\nSometimes you'll strike gold with popular or skilled talent.\nOnce they're signed, train them to make your promotion proud!",
        "Don't take \"no\" for an answer.\nYou can attempt negotiating with potential talent for as long as your have the assets.▼Negotiating costs monies whether they sign or not,but you'll never grab fame by pinching pennies. ",
        "Before you poach, I mean, sign talent from another promotion, ask yourself: Is it worth the cost?\nYou'll lose goodwill with the promotion and might as well forget about cross-promotional events\nin the near future. ",
        "Training expeditions are a great way to improve a wrestler's popularity overseas\nbefore they make their big break.\nThink of it as the coming attraction.\nOf course, your wrestler can also get injured or go missing...",
        "Training expeditions can have surprising results.\nYour wrestler may befriend an unknown local talent or you may find a new partner\non the other side of the globe.",
        "Sign me up for the amenities.\nGym amenities raise your wrestler's stats and help prevent injuries.\nThey pay for themselves in the long run.",
        "Merchandise is a valuable source of revenue.\nThe more popular your promotion, the more merch you'll sell,\nespecially when you hold an event.\nMerchandise has no upkeep cost, so don't be afraid to invest your assets.",
        "You will sometimes get offered broadcast contracts.\nTry to make the deal as good as possible.\nYou will get income from the broadcasting rights to help your management.▼It's going to make your events more popular as well.\nBut read the contract conditions carefully and make sure not to break them!",
        "You can update your sponsor contracts each year.\nThe sponsors ads will show up in your ring, but you will receive ad revenue for it.▼There might be a bonus in the contract to help your management.\nYou can only update the contracts once a year, so choose carefully.\nBut read the contract conditions carefully and make sure not to break them!",
        "Keep tabs on the Condition and Joint Damage of your talent.\nSending them into the ring in poor condition can lead to injury and hurt their trust.▼Rotate your wrestlers between events so they have time to rest and recover.",
        "Are you running your wrestlers too ragged?\nFatigued and hurt wrestlers are more likely to incur a serious injury in the ring.\nLet them rest up until they're fighting fit.",
        "Releasing a wrestler has serious consequences.\nIt will hurt trust among your remaining wrestlers and lower your promotion's popularity.",
        "A strong promotion is built on trust.\nIf a wrestler loses trust in you, they may leave or sign with a rival promotion.\nBook them in good matches to earn trust,\nthen treat them with respect to keep it.",
        "Set your wrestlers salary accordingly.\nIf their salary is too low compared to their popularity or if it hasn't been raised in a long time, they will start losing trust in you.",
    };

    /// <summary>
    /// Holds the Japanese versions of banality_e, with the same 27 entries in the same order.
    /// Get_BanalityText reads one shared index from whichever array the language selects.
    /// Inserting, removing or reordering an entry here without the same change in banality_e makes
    /// the two languages show different tips for the same value. If one array ends up shorter than
    /// the other, its top index throws. The ▼ markers do not always match the English ones. For
    /// example, entry 1 has two here and one in English, so code that counts them should not assume
    /// both languages agree.
    /// </summary>
    private static string[] banality_j = {
        "興行は団体運営の基本となりますので、必ず毎月行うようにしましょう。\n興行を行わない場合、収入だけでなく、グッズの売り上げや団体人気にも\n大きな影響が生じてしまいます。",
        "興行の対戦カードは観客の動員や満足度に大きな影響を与えます。\nまずは次の点に注意して対戦カードを作りましょう。▼・レスラー人気が離れ過ぎていない組み合わせにする。\n・レスラーのスタイルと試合のスタイルを合わせよう。\n・重要な試合はなるべく最後に来るようにしよう。▼観客の満足する対戦カードを設定して興行を成功させて下さい。",
        "連続でのトーナメント興行は控えましょう。\nトーナメント興行は集客率は高くなりますが、\n選手の消耗が激しくなるので選手を潰してしまう原因となります。",
        "会場の設定には気を使いましょう。\n都市会場では集客率が良く、地方会場では人気が上がりやすいという違いがあります。▼また、各開催地域は物価が異なるため、収益が変わる事を考慮に入れ、\n計画性のある団体運営を心がけましょう。",
        "興行ではチケット料を設定することが出来ます。\nチケット料を上げるとより１人当たりの収入が増えますが\n動員数は大きく下がってしまいます。▼グッズの売り上げを狙う場合は観客数が下がることは大きな痛手です。\n予測観客動員数を見ながら適切な設定を行って下さい。",
        "観客動員数を上げる興行を行ないましょう。\n観客動員数を上げるには、魅力満載のマッチメイクを行なうことが重要です。▼試合数を出来るだけ多くし、その地域での人気が高いレスラーの試合を最後に持ってくることが\n基本となります。\n他団体選手との交流戦を組むことやタイトルマッチを組むことも有効です。",
        "他団体と積極的に交流を行いましょう。\n交流を深めると関係が向上してレスラーの貸し借りや団体提携などが行い易くなります。\nより興行を盛り上げる為にも他団体との交流を意識しましょう。",
        "団体友好度は高いと有利です。\n友好度が高いと参戦依頼が安く済んだり、対抗戦が行なえるなどのメリットがあります。▼友好度は参戦依頼や他団体参戦を成功させることで上がります。\n引き抜きは、大幅に友好度を下げるので注意しましょう。",
        "団体提携は運営を楽にします。\n団体提携を行なうと、その団体への参戦依頼が成功しやすく、依頼費用も安くすみます。\n交流をよく行なう団体とは、団体提携を結びましょう。",
        "対抗戦を有効に実行しましょう。\n対抗戦は勝利した団体の人気を大きく上げ、その月の興行収益の７割を獲得できるため、\n他団体に大ダメージを与えることができます。▼当然、負ければ大ダメージを受けることとなりますが、有効的に実施し、団体の躍進につなげましょう。",
        "レスラーの人気を高めましょう。\nレスラーの人気によって集客率が変わります。\n所属レスラーの人気を高くしていくことが団体を大きくしていくためには不可欠です。▼レスラー人気を上げるには、試合に勝つことや、満足度の高い試合を行なうことが重要です。\n時には試合内容や勝敗を操作することも必要になるかもしれません。",
        "効率よく団体人気を上げましょう。\n以下のようなことをすると団体人気を上げることが出来ます。▼・満足度の高い興行が行われた。\n・興行の会場が満員かそれに近い状況だった。\n・地方会場で興行を行った。\n・トーナメントを開催した。▼などが有効な方法となります。\nレスラーの状態や経費なども考慮して興行を行って下さい。",
        "団体人気が下がることが無いように注意しましょう。\n以下のようなことをすると団体人気が下がります。▼・興行を行わなかった。\n・興行の満足度が低かった。\n・所属レスラーを解雇した。▼団体人気が下がってしまった場合には\nなるべく早急に取り戻せるように運営を行って下さい。",
        "スカウトはこまめに行ないましょう。\n世界にはまだ見ぬ選手が存在しています。\n中には人気の高い選手や能力の高い選手もいるようです。\nそんな選手を発掘、入団させ、団体のレベルを上げていきましょう。",
        "入団交渉はあきらめずに行ないましょう。\n入団交渉には成功失敗に関わらず、交渉費が発生します。▼失敗した場合でも、何度も交渉を行なうことで\n交渉相手の考えも変わるかもしれません。\n損したと思わず、あきらめずに交渉することが成功の秘訣です。",
        "他団体選手の引き抜きには覚悟が必要です。\n他団体選手への入団交渉は引き抜き行為となります。\n引き抜かれた団体との友好度は当然、低下します。\n引き抜きをする際には、その団体と交流が無くなることを覚悟しましょう。",
        "武者修行で人気を上げることも重要です。\n武者修行は、修行に行った地域でのレスラーの人気を上げる効果があります。\n海外進出の前にレスラーをその地で修行させると効果的です。\nただし、怪我や消息不明になることもあるようです。",
        "武者修行には隠れた効果が存在します。\n武者修行中、修行先で無名選手と仲良くなって来たり、\n修行先にある団体と新たなる関係をきずくことがあります。",
        "道場設備を拡張しましょう。\n設備には全所属選手の能力をアップしたり、怪我発生を抑えたり等の効果が期待でき、\n運営を助けてくれます。",
        "グッズは重要な収入源です。\nグッズの収入は侮れません。▼団体の人気に応じての通常収入の他に興行を開催した場合の興行収入があります。\nグッズには維持資産がかからないので余裕のある時に製作すると運営が楽になります。",
        "運営を行っていると放送契約のオファーが来る事があります。\nオファーが来たら可能な限り積極的に契約するようにしましょう。▼放送契約を結ぶと毎月、放映権料が収入となり運営の手助けとなります。\nさらに興行による人気も上がり易くなります。▼ただ、契約条件が提示されていることがありますので\n違反をして契約が切られることが無いように注意が必要です。",
        "毎年度の初めにはスポンサー契約の更新が行われます。\nスポンサー契約を結ぶと団体のリングに広告が貼られる代わりに\n広告収入を得る事が出来るようになります。▼さらにスポンサー企業によっては運営の手助けとなる特典が付いていることもあります。\n契約の更新は年に一度ですので慎重に選ぶ必要があるでしょう。▼ただ、契約条件が提示されていることがありますので\n違反をして契約が切られることが無いように注意が必要です。",
        "選手の体調や関節ダメージには気をつけましょう。\n体調や関節ダメージが悪いまま試合をさせると怪我や不信の原因となります。\n体調や関節ダメージは興行を休ませることで回復してきます。\n回復はこまめに行ないましょう。",
        "無理に選手を試合に出していませんか？\n体調が不調な選手や体の一部を負傷している選手は試合で怪我をする確率が高くなります。\n無理に試合に出さない方が賢明です。",
        "選手の解雇には覚悟が必要です。\n選手を解雇すると他の所属選手の信頼度が下がったり、団体人気が下がったりすることがあります。",
        "選手の信頼は重要です。\n選手の信頼度が下がると退団してしまったり、移籍してしまったりと悪いことがおきやすくなります。▼信頼度を上げるためには、選手に良い試合を組んであげることが一番です。\n逆に選手をないがしろにした試合を組むと大きく下がるので気をつけてください。",
        "レスラーの給与は定期的に見直して下さい。\n人気に比べて給与が低い、給与がずっと上がらない場合\n団体に対する不信感が芽生えて信頼度が下がってしまいます。"
    };

    // 顧問アドバイス
    private static string[] advice_e = {
        "The situation is getting bad.\nTry to hold events every month.\nAlso consider additional income sources like goods production.",
        "The manage situation is the worst situation.\nLet's take countermeasures to somehow survive this month.▼Increase the number of match cards to increase audience by an event.\nChange the venue to a smaller scale and keep costs down.\nThere should be something that you can do.▼Unfortunately, if you can not do anything, please consider dismissal of wrestler...",
        "Your promotion is on top of the world!\nStrike while the iron's hot: Bring in top talent and work with foreign promotions.",
        "You are doing all right.\nTry to get popular wrestlers and hold event overseas to solidify your stable's strength.",
        "You're doing good!\nThere's currently no problem.\nKeep going like this and make your wrestlers proud!",
        "Your promotion is not popular in its home territory.\nGive the audience fights with high card ratings to turn them into fans.\nMore popularity means more attendance which means more management options!",
        "Your promotion is doing well in its home territory.\nHold events with foreign promotions to increase your reach.\nKeep the size of the event in line with the size of your reputation to succeed abroad.",
        "Your promotion is doing well all around.\nGive the fans what they expect of you, and then some!",
        "There is a shortage of belonging wrestlers necessary for an event.\nIt is hopeless to do an event with high  satisfaction in this way.▼Let's borrow a wrestler from a promotion of similar \"promotion popularity\" in order to do the event for the time being.\nLet's aim for acquiring wrestlers through negotiations with a promotion if there is a surplus in assets.",
        "Your promotion could use more wrestlers.\nTen is the minimum to book a decent event.\nScout and contract new talent to fill out your ranks.",
        "Your promotion needs more star talent.\nThe fastest way to boost a wrestler's popularity is to hold memorable matches.\nPut your rising star in a match type that suits them with\na worthy opponent and watch the crowd eat it up!",
        "There is no particular problem with wrestlers.\nLet's pay attention not to let popular wrestlers leave your promotion.",
        "There seems to be little facilities at the gym.\nThe facility shows the effect of raising the parameters of all belonging wrestlers, the effect of restoring physical strength, suppression of injury, relaxation of dissatisfaction and so on.▼Let's select and expand necessary facilities for promotion and use it for promotion management.",
        "There seems to be damaged facilities, so please check.\nThe facility will become aged when time passes and the effect will be low.▼Also, it is one of the means to diligently expand the facilities.\nAfter expansion, the state will return to good, so please consult with the asset and make the decision.",
        "The number of facilities where aging is noticeable has increased.\nThe facility will become aged when time passes and the effect will be low.\nI think it is better to check the condition as often as possible.",
        "The number of belonging wrestlers has increased and the gym is getting narrower.\nIt may be time to think about extending the gym soon.▼As the gym gets bigger, monthly expenses will also increase so please consult with the asset and execute it.",
        "I can not say that the manage situation is going well.\nNow we should consider other things that center on event rather than facility.\nConsider facility expansion if there is room in the asset.",
        "There is no problem with facilities at present.\nAs facilities become obsolete over time and the effect becomes low,\nI think it is better to check the condition as often as possible.",
       
        "Another promotion stole your belt!\nChallenge them to a title match and take back what's rightfully yours!",
        "There are no belts owned by your promotion yet.\nBelt is meaningful only if it is owned by wrestler.\nHow about setting a title match?",
        "The number of belts is one of the criteria for evaluating the power of promotions.\nLet's increase the number of belts belonging to promotion by proactively launching opposing matches.",
        
        " It is rumored within the promotion that ① is dissatisfied with salary.▼It seems that it is a cause of frustration that salary is low against my popularity.\nFrom \"Consultation\", how about reworking salary?", // Trust label : Popularity
        " It is rumored within the promotion that ① is dissatisfied with salary.▼It seems that it is caused by salary not going up although it is doing for the promotion.\nFrom \"Consultation\", how about reworking salary?", // Trust label : Corp first
        "Your wrestlers are starting to lose trust in you.\nAre their salaries too low or are there any other cause for their discontent?▼They might not be in a matchup that suit their wrestler style.\nMake sure to keep your wrestlers happy and get them in suitable matchups.",
        "The trust of the wrestler belonging to our promotion seems to be thick.\nLet 's keep on running day-to-day management with this condition.\nWinning the wrestler's trust should lead to the growth of the promotion.",
        "The reliability of belonging wrestlers to our promotion seems to have no particular problem.\nSince low reliability may lead to  poach, or left,\nLet 's manage with care as much as possible about the reliability of belonging wrestlers.",
    };

    /// <summary>
    /// Holds the Japanese versions of advice_e, paired index for index across all 26 entries and
    /// the same blank-line groups. Any edit must be made in both arrays to keep Get_AdviceText
    /// returning matching messages. Entries 21 and 22 differ only in the stated cause of salary
    /// complaints. The English versions of these two begin with a leading space, but the Japanese
    /// ones do not, so their displayed text may align differently. Advice entry 1 has two ▼ markers
    /// in each language. Other entries should be compared one by one before relying on equal marker
    /// counts.
    /// </summary>
    private static string[] advice_j = {
        "運営状況が悪化しています。\n堅実な興行を毎月開催するようにしましょう。\nグッズ製作など副収入を検討するのもの良いでしょう。",
        "運営状況は最悪な状況です。\nなんとか今月を乗り切るために対策をしましょう。▼興行で観客満足度を上げる為に対戦カード数を増やしたり、会場を小規模に抑るなど出来ることはあるはずです。▼どうしようも無い場合は残念ですがレスラーの解雇も検討するしかないですね…。",
        "我が団体の運営は大変好調です。\n海外興行や選手増強などを行ない、更なる躍進に努めましょう。",
        "現状の運営状況は好調と言えます。\nさらに人気レスラーの獲得や海外を含めた興行で団体の力を盤石にして行きましょう。",
        "現状の運営に大きな問題は無いようです。\nこの調子で団体を盛り上げて行きましょう。",
        "本拠地での団体人気が低いようです。\n人気を上げるには、興行で観客満足度の高い試合を行なうことが第一です。\n団体人気が上がれば、動員数も増え、運営の幅も広がることでしょう。",
        "本拠地での団体人気は申し分ないようです。\n本拠地以外の団体人気を伸ばすため、海外での興行を行ないましょう。\n海外で興行を行なう場合には、開催地でのレスラー人気、団体人気に見合った規模の興行を行なうことが成功につながります。",
        "我が団体の人気は、申し分ありません。\n人気に恥じぬ興行を行ない、更なる躍進に努めましょう。",
        "興行に必要な所属レスラーが不足しています。\nこのままでは満足度の高い興行を行うのが絶望的と言えます。▼とりあえずの興行を行うために団体人気の近い団体からレスラーを借りましょう。\n資産に余力がある場合は入団交渉でレスラー獲得を狙いましょう。",
        "所属選手が少ないかもしれません。\n興行を自在に組むためには１０人は必要になることでしょう。\n入団交渉やスカウトを行ない、戦力の増強に努めましょう。",
        "人気の高い選手が少ないようです。\n選手の人気を上げることに努めましょう。\nレスラー人気を上げるためには、良い試合をすることが第一です。\n選手に合ったスタイルでの試合、相手を上手く選択し、試合での観客満足度を高めましょう。",
        "レスラーについては特に問題はありません。\n人気レスラーが我が団体から退団しないように注意を配りましょう。",
        "道場の設備が少ないようです。\n設備は全ての所属レスラーのパラメータを上げる効果や、\n体力回復、怪我抑制、不満緩和などの効果を発揮します。▼団体に必要な設備を選択、拡張して団体運営に役立てましょう。",
        "破損している設備があるようですので確認を行ってください。\n設備は時間が経過すると老朽化して効果が低くなってしまいます。▼また、思い切って設備を拡張するのも手段の一つです。\n拡張を行うと状態は良好に戻るので資産と相談して決定してください。",
        "老朽化が目立つ設備が増えてきました。\n設備は時間が経過すると老朽化して効果が低くなってしまいます。\n出来るだけこまめに状態の確認を行うのが良いと思います。",
        "所属レスラーが増えて道場が手狭になっています。\nそろそろ道場の拡張を考えても良いのでは無いでしょうか？▼道場が大きくなると毎月の経費も増えてしまいますので資産と相談しながら実行してください。",
        "運営状況が順調とは言えません。\n今は設備よりも興行を中心とした他のことを考えるべきでしょう。\n資産に余裕が出たら設備拡張を考えてみてください。",
        "現状では設備に問題はありません。\n設備は時間が経過すると老朽化して効果が低くなってしまいますので、\n出来るだけこまめに状態の確認を行うのが良いと思います。",
       
        "団体のベルトが他団体に獲られたままです。\n我が団体のベルトを保有している選手に参戦依頼を行ない、タイトルマッチを組んでベルトを取り戻しましょう。",
        "団体で所有しているベルトはまだ無い状態です。\nベルトはレスラーが所有して初めて意味を持ちます。\nタイトルを掛けた興行を行ってみてはどうでしょうか？",
        "ベルトの数は団体の力を評価する基準の一つです。\n対抗戦などを積極的に仕掛けて団体所属のベルト数を増やしましょう。",
        
        "①が給与に対して不満を漏らしていると団体内で噂になっています。▼自分の人気に対して給与が低いことが不満の原因のようです。\n待遇変更を行い、給与を見直すことが必要ではないでしょうか？",
        "①が給与に対して不満を漏らしていると団体内で噂になっています。▼団体のために尽くしているのに給与が上がらないことが原因のようです。\n待遇変更を行い、給与を見直すことが必要ではないでしょうか？",
        "団体内に信頼度の低下している選手がいます。\n給与が上がらないなど不満の原因はありませんでしょうか？▼また、選手に適した試合が組まれていない可能性もあります。\n日頃からレスラーに適した試合や待遇などを考慮した運営が大切です。",
        "我が団体に対する所属レスラーの信頼は厚いようです。\nこの調子で日々の運営を頑張りましょう。\nレスラーの信頼を勝ち取ることが団体の成長へと結びつくはずです。",
        "所属レスラーの我が団体に対する信頼度は特に問題無いようです。\n信頼度が低いと引き抜きや退団などにつながることもありますので、\n所属レスラーの信頼度にはなるべく注意して運営しましょう。",

    };

}
