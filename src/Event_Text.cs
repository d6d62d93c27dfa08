/// <summary>
/// Provides the game's menu and event messages as fixed templates in English and Japanese, and
/// fills the numbered markers ① to ④ with text supplied by the caller. Each getter uses the English
/// array when the saved language option is Language.EN and the Japanese array otherwise. It indexes
/// that array by the integer value of an ORG_MENU or ORG_EVENT enum, then replaces markers one by
/// one in numeric order. The two languages are kept as parallel arrays, so an enum value must name
/// the same message at the same position in both arrays of its pair. The language is read from
/// SaveData.inst on every call, so that object and its optionSettings must exist before any text is
/// requested. A language change therefore applies on the next call, with no cache to clear.
/// </summary>
public class Event_Text{

	/// <summary>
	/// Every other member is static, so this constructor does no work and callers reach the getters
	/// without creating an instance.
	/// </summary>
	public Event_Text(){
	}

	/// <summary>
	/// Returns one menu message with at most two markers filled. Filling is strictly sequential: ①
	/// is replaced only when change_text1 is non-empty, and ② only when both change_text1 and
	/// change_text2 are non-empty. So Get_MenuText(x, "", "500") returns the template with both
	/// markers still showing, because the empty first argument ends the method before ② is
	/// considered. The menu templates use only ① and ②, which matches the two replacement
	/// parameters offered here.
	/// </summary>
	public static string Get_MenuText(ORG_MENU text, string change_text1="", string change_text2=""){
		// The enum value serves directly as the array index, so an ORG_MENU value of 3 reads
		// element 3 of menu_text_e or menu_text_j. A value outside the array bounds throws
		// IndexOutOfRangeException. Adding a menu message therefore means inserting it into both
		// arrays at the position the new enum value takes. Any language value other than
		// Language.EN, including any added later, reads the Japanese array.
		string sentence = SaveData.inst.optionSettings.language == Language.EN ? menu_text_e[(int)text] : menu_text_j[(int)text];
		// Both replacement parameters default to the empty string, so a call with only the enum
		// ends here. A null argument does not equal string.Empty and goes on to Replace, where
		// .NET treats a null replacement as removing every occurrence of the marker.
		if( change_text1 == string.Empty ){
			// Strings are immutable, so returning the array element directly gives the caller the
			// template unchanged, markers included, without any risk of altering the stored text.
			return sentence;
		}else{
			// String.Replace substitutes every occurrence, not just the first, so a template that
			// names ① twice gets the same text in both places. Because ① is replaced before ②, a
			// change_text1 that itself contains the character ② is rewritten again by the next
			// replacement when change_text2 is non-empty.
			sentence = sentence.Replace("①", change_text1);
			// The same stopping rule applies one level down. An empty change_text2 returns the
			// sentence with ① filled and ② left as the literal marker. This suits one-marker
			// templates such as the release confirmation "Released ①", which have no ② to fill.
			if( change_text2 == string.Empty ){
				return sentence;
			}else{
				// Markers are matched by number, not by their position in the sentence. In the
				// broadcast-change template, English reads "from ① to ②" and Japanese reads
				// "①放送から②放送へ", so one call with the old contract as change_text1 and the new one
				// as change_text2 produces correct text in either language.
				sentence = sentence.Replace("②",change_text2);
				// Both markers have been substituted at this point. Any ③ or ④ in a menu template
				// would stay as a literal character, because this method has no parameters for
				// them.
				return sentence;
			}
		}
	}

	/// <summary>
	/// Event-message counterpart of Get_MenuText, with four markers. The chain works the same way:
	/// each marker is filled only if all earlier arguments were non-empty, so a caller that wants ③
	/// filled must also pass non-empty text for ① and ②. Example: Get_EventText(e, "A", "B", "C",
	/// "D") on the three-wrestler title template turns "①, ② and ③ won the title from ④" into "A, B
	/// and C won the title from D". Passing "" as the third argument would leave both ③ and ④
	/// visible.
	/// </summary>
	public static string Get_EventText(ORG_EVENT text, string change_text1="", string change_text2="",string change_text3="",string change_text4=""){
		// The index and language rules of Get_MenuText apply here, against event_text_e and
		// event_text_j. An ORG_EVENT value must point to the same message in both arrays, and a
		// value beyond their length throws IndexOutOfRangeException.
		string sentence = SaveData.inst.optionSettings.language == Language.EN ? event_text_e[(int)text] : event_text_j[(int)text];
		// Messages without markers, such as the quiet-month notice at the end of each event array,
		// come back exactly as stored when called with the enum alone.
		if( change_text1 == string.Empty ){
			return sentence;
		}else{
			// Every ① is replaced at once. Some templates repeat it many times. The surgery entry
			// names ① in its question and in both replies, and each occurrence receives
			// change_text1.
			sentence = sentence.Replace("①", change_text1);
			if( change_text2 == string.Empty ){
				// With only change_text1 supplied, the result stops here. Single-marker templates
				// such as the hospital-release notice "① has been released from the hospital" are
				// complete at this step.
				return sentence;
			}else{
				// The same argument can land in different sentence positions per language. The
				// championship template reads "② of ① won the ③ belt" in English and "①の②が③ベルト" in
				// Japanese, so one ordered set of arguments serves both without the caller knowing
				// the word order.
				sentence = sentence.Replace("②",change_text2);
				if(change_text3 == string.Empty){
					// Two-marker templates finish here. A feud message such as "① and ② have been
					// feuding" needs no third argument, and leaving it empty skips the remaining
					// checks.
					return sentence;
				}else{
					// A non-empty change_text3 passed to a template that contains no ③ changes
					// nothing, because Replace finds no match and returns an equal string. Extra
					// arguments are therefore harmless but pointless.
					sentence = sentence.Replace("③",change_text3);
					if(change_text4== string.Empty){
						// Three-marker templates, such as a scouting report naming the scout, the
						// place and the wrestler found, are complete at this return.
						return sentence;
					}else{
						// ④ is used only by four-marker event templates, such as the
						// three-wrestler title change and the defection that takes two others
						// along. No menu template uses it, which is why only this getter accepts a
						// fourth argument.
						sentence = sentence.Replace("④",change_text4);
						return sentence;
					}
				}
			}
		}
	}

	/// <summary>
	/// English menu templates indexed by ORG_MENU. Many elements are built from several string
	/// literals joined with +, and only the joined whole counts as one element. A comma placed
	/// between two of those literals would split one message into two and shift every later index
	/// out of step with the enum and the Japanese array. Many entries also contain ▼ between
	/// sentences of a single message. Neither getter touches that character, so it reaches the
	/// caller as part of the returned string, alongside any \n line breaks.
	/// </summary>
	static string [] menu_text_e = new string []{ 
		"Welcome to your position as the new CEO!\nStarting this month, you're calling the shots." +
		"▼Your job is to book events to boost the popularity of your promotion and\nwrestlers to compete on the world stage." + 
		"▼Let's start by setting up our first event. Events are the lifeblood of the company.\nFans will expect match styles that match your promotion style." + 
		"▼The rest is up to you.\nTake us to the top, boss!",
		"You got yourself a deal!\nBook them in a match that's worth their time--and yours." , 
		"Sorry, no deal.\nThey almost took the  bait.\nBetter luck next time." , 
		"It seems there is no intention to participate in the match.\nIs not there a problem with the affiliation with your promotion?" , 
		"Although it seems to have been interested,\nit seems that it was not available because it was a popular wrestler." , 
		"Although he seemed to be interested,\nhe seems to have failed to meet the wishes of a belt-owned wrestler." ,
		"Although it seems to have been interested,\nsince it is a wrestler with high charisma, is it a problem of pride?" , 
		"Although it seems to have been interested,\nit seems that there is not much interest in the event..." , 
		"Although it seems to have been interested,\nit seems that the style of our promotion was not accepted.", 
		"It seems there is no intention to participate in the match.\nThere seems to be no possibility of participating in the current situation." , 
		"They agreed to the deal!\nThey'll work with our promotion.", 
		"Unfortunately the deal fell through.\nThey have no interest in working with us.", 
		"You're about to witness history in the making with the birth of a new promotion." + 
		"\n" + 
		"Ladies and gentlemen, we welcome you to the inaugural event of ①!" +
		"▼" +
		"We plan to be the best in the world!\nAnd every one of YOU can help us to get there!",
		"You got yourself a Cross-Promotion event!\nSet up the card in the Book Event menu." +
		"\n" +
		"Let's show 'em what we're made of.",
		"You failed to hold the Cross-Promotion event and have to pay ② to ①." +
		"\n" +
		"Make sure to hold up your side of the bargain!", 
		"Ouch, shot down!\nThey have no interest in working with you." + 
		"\n" + 
		"Looks like you need to build a working relationship first.", 
		"Ouch, shot down!\nThey have no interest in working with you.\nLooks like you need to work on your popularity first.",
		"Ouch, shot down!\nThey don't have enough wrestlers available for a cross-promotion match.",
		 "Ouch, shot down!\nThey have no interest in working with you.\nLooks like they don't like your match style.",
		"New Amenities:\n①", 
		"① improved to Level ②.", 
		"① was repaired and returned to \"good\" condition.", 
		"① was removed from training center.", 
		"Merch Produced:\n①", 
		"This month's event will be broadcast on ① television.", 
		"Your broadcast contract changed from ① to ②." +
		"\n" +
		"Fans that can no longer see your show are not happy.", 
		"Your broadcast contract has expired." +
		"\n" +
		"Fans that can no longer see the show are not happy.", 
		"I sent the scout out on the lookout." +
		"\n" +
		"Hopefully they find promising talent.", 
		"Negotiations require ①.\n" +
		"Begin negotiations?",
		"How much do you offer as a signing bonus?",
		"① agrees to sign with you!" +
		"\n" +
		"Let's hope they're worth it.",
		"① has no interest in signing with you." +
		"\n" +
		"It's probably their loss.",
		"① shows interest but doesn't agree to your terms." +
		"\n" +
		"Well, you can't win them all.",
		"① turned the deal down.\n" +
		"You need to develop a relationship first.\n" +
		"Try loaning and borrowing wrestlers to build goodwill.",
		"① agreed to the deal.\n" +
		"It will be easier to loan and borrow wrestlers in the future.\n" +
		"A rising tide raises all ships, right?",
		"Select Training Destination and Length.\n" +
		"You must travel outside your home territory\n" +
		"for training." +
		"\n" +
		"Cost: ①",
		"① set out on their training expedition." +
		"\n" +
		"Who knows how the trip will change them?",
		"What do you want to discuss with ①?",
		"What is their new salary?",
		"Starting this month, ① 's salary will be ②." +
		"\n" +
		"They seem satisfied with their raise." +
		"\n" +
		"Let's hope they're worth it!",
		"Starting this month, ① 's salary will be ②." +
		"\n" +
		"They seem disappointed with the reduction." +
		"\n" +
		"Hmm, this might hurt our trust... ",
		"Are you sure you want to release ①?",
		"Released ①",
		"① is ready to make pro wrestling history!" +
		"\n" +
		"They're already generating lots of buzz.",
		"① disbanded." +
		"\n" +
		"The fans aren't happy with this decision--or you, for that matter.",
		"The grudge match between ① and ② is finally happening!" +
		"\n" +
		"The hype brought out a larger crowd than we normally see.",
		"Our SNS campaign went viral!" +
		"\n" +
		"We can expect a big turnout this month.",
		"Boss, what are we going to do!?" +
		"\n" +
		"①" +
		" is boycotting the match because they don't agree with our wrestling style." +
		"▼" +
		"We should have booked them in a style that they're used to.",
		"Boss, what are we going to do!?" +
		"\n" +
		"①" +
		" is boycotting the match because they don't agree with\nour choice of tag-team partner." +
		"▼" +
		"We should have teamed them with someone they're on good terms with.",
		"Boss, what are we going to do!?" +
		"\n" +
		"①" +
		" is boycotting the match because you don't book them\nthe fights they feel they deserve." +
		"▼" +
		"We should have taken their popularity into consideration.",
		"Boss, what are we going to do!?" +
		"\n" +
		"①" +
		" cancelled the match for personal reasons." +
		"\n" +
		"I wonder what could have happened...",
		"Boss, what are we going to do!?" +
		"\n" +
		"All of the matches we lined up have been cancelled." +
		"\n" +
		"We can't hold an event." +
		 "All that work, for nothing...",
		"A new wrestler joined up with us.\n" +
		"Fans are hyped for the surprise addition!\n" +
		"Let's book them in the next event.",
		"① just signed new talent." +
		"\n" +
		"We better keep an eye on them...",
		"① and other promotions just signed new talent." +
		"\n" +
		"We better keep an eye on them... ",
		"Determine the event fight card.\n" +
		"Save the main events for later in the show.▼" +
		"Adjust the venue size and ticket prize according to the audience forecast.▼" +
		"If crafting the fight card is too much work, leave it to the magic button.\n" +
		"Select [Random Entry] to automatically fill all open slots.",
		"The fight card has been set.\n" +
		"Select [Proceed] to run your event.",
		"A new month brings new opportunities!\n" +
		"There are other sources of revenue aside from events.▼" +
		"Merchandise is a sure-fire way to make some extra cash.\n" +
		"Go to the [Management] menu, then select [Produce Merchandise].",
		"Boss, I know you got your hands full but you gotta set up a gym!\n" +
		"Go to the [Management] menu, then select [Training Center].▼" +
		"Renovating the amenities helps your talent grow stronger and prevents injuries.\n" +
		"Renovating the gym increases your roster capacity.▼" +
		"Alright, let's get the training center off the ground!",
		"Our promotion will only grow as big as our roster." +
		"\n" +
		"Wrestlers won't come knocking, so we need to go to them.▼" +
		"From the [Human Resources] menu, use [Scout] and [Offer Contract] to find new wrestlers.\n" +
		"Don’t expect to sign a superstar at first. Aim for wrestlers that match the scale and popularity of our promotion.",
		"Wow, has it already been a year?" +
		"\n" +
		"I wonder how we stacked up in the rankings.▼" +
		"It'll take time for us to stand toe-to-toe with the big names in the business. " +
		"\n" +
		"Let's take it month-by-month and work smarter, not harder.▼" +
		"A sponsorship contract is a major first step.\n" +
		"Once we're popular enough, the big companies will be banging down our door!▼" +
		"You hear that? Opportunities knocking!\n" +
		"Let's make this year one to remember!",
	};
	/// <summary>
	/// Japanese menu templates, position for position with menu_text_e. Element n here must be the
	/// counterpart of element n there, because the same ORG_MENU value indexes both. Markers may
	/// sit at different places in the Japanese sentence, but each numbered marker must carry the
	/// same meaning in both languages, since the caller passes one argument list regardless of the
	/// language setting.
	/// </summary>
	static string [] menu_text_j = new string []{ 
		"社長就任おめでとうございます。\n今月から団体運営の指示をお願いします。▼" +
		"良い興行を行うことで、団体人気や所属レスラーの人気を上げ\n世界に通用する団体へと育て上げましょう！▼" +
		"まずは運営の基本となる「興行」を設定してみるのが良いでしょう。\n団体のスタイルに合った試合形式を選択することで観客の関心も高くなります。▼" +
		"では、団体運営のスタートです。" +
		"\n" +
		"トップ団体を目指し、頑張りましょう！",
		"交渉が成立しました。\nマッチメイクで選択可能です。" +
		"\n" +
		"相手が納得するマッチメイクを行いましょう。" , 
		"興味は持ったようですが、\n交渉は失敗しました。" , 
		"参戦する意思が無いようです。\n所属団体との関係に問題があるのではないでしょうか？" , 
		"興味は持ったようですが、\n人気レスラーなので都合がつかなかったようですね。" , 
		"興味は持ったようですが、\nベルト保有レスラーの希望に添えなかったようです。" ,
		"興味は持ったようですが、\nカリスマ性の高いレスラーですのでプライドの問題でしょうか？" , 
		"興味は持ったようですが、\n余り興行に興味が無いようですね…。" , 
		"興味は持ったようですが、\n我が団体のスタイルが受け入れられなかったようですね。", 
		"参戦する意思が無いようです。\n現状で参戦してくれる可能性はなさそうですね。" , 
		"交渉が成立しました。" +
		"\n" +
		"参戦します。", 
		"交流をする意思が無いようです。" +
		"\n" +
		"交渉は失敗しました。", 
		"今日ここに、我々①は旗揚げ致します。" +
		"\n" +
		"新参団体ながら、この業界に熱き旋風を起こしたいと思っています。▼" +
		"皆様のご期待に沿えるよう頑張りますので応援よろしくお願いします。",
		"やりましたね。今月は対抗戦です。" +
		"\n" +
		"興行設定で設定してください。" +
		"\n" +
		"勝利で我が団体の強さを示しましょう。",
		"対抗戦を行わなかったため、①に②の支払いが生じてしまいました。" +
		"\n\n" +
		"約束は守らなくてはいけませんね…。", 
		"残念ながら断られました。\n対抗戦をする意思は無いようです。" + 
		"\n" + 
		"団体間の交流が足りませんでしたね。", 
		"残念ながら断られました。\n対抗戦をする意思は無いようです。" +
		"\n" +
		"団体人気に差がありすぎましたね。",
		"残念ながら断られました。\n対抗戦をするだけの余裕が無いようです。",
		 "残念ながら断られました。\n対抗戦をする意思は無いようです。" +
		"\n" +
		"スタイルの違いが嫌われたようですね。",
		"①が導入されました。", 
		"①を拡張してLVが[②]になりました。", 
		"①を修繕して状態が[良好]になりました。", 
		"①を破棄しました。", 
		"①を製作しました。", 
		"今月から興行の模様が①放送で中継されます。", 
		"①放送から②放送へ契約変更しました。" +
		"\n" +
		"放送が見られなくなるファンは、ガッカリしているようです。", 
		"放送契約を解消しました。" +
		"\n" +
		"放送が見られなくなるファンは、ガッカリしているようです。", 
		"それではスカウトを開始します。\n良いレスラーが見つかることを期待しましょう。", 
		"交渉には費用として①を必要とします。\nよろしいですか？",
		"入団契約費として提示する金額を選択してください。",
		"①との交渉が成立しました。" +
		"\n" +
		"活躍を期待しましょう。",
		"①は入団する意思が無いようです。" +
		"\n" +
		"交渉は失敗しました。",
		"①は興味を持ったようですが、" + 
		"\n" + 
		"交渉は失敗しました。",
		"①との提携に失敗しました。" + 
		"\n" + 
		"友好度が足りないようです。\n" + 
		"選手の貸し借りを行い、友好度を高めてから提携しましょう。",
		"①との提携が成立しました。\n" + 
		"これで選手の貸し借りが楽になりました。\n" +
		"交流を深め、お互い躍進に努めましょう。",
		"武者修行の修行先と期間を選択してください。\n" + 
		"修行先は本拠地と同じ場所を指定できません。\n" + 
		"費用に①かかります。",
		"①が武者修行に旅立ちました。" +
		"\n" + 
		"修行の成果を期待しましょう。",
		"①に対してどのような話をするか選択して下さい。",
		"変更後の給与を決定して下さい。",
		"①の今月からの給与を ② としました。" +
		"\n" +
		"給与が増えてレスラーは喜んでいるようです。\n" +
		"これからの活躍にさらに期待しましょう。",
		"①の今月からの給与を ② としました。" +
		"\n" +
		"給与が減少した事にレスラーは落胆しているようです。\n" +
		"団体への信頼度が下がらなければ良いのですが…。",
		"①を本当に解雇しますか？",
		"①を解雇しました。",
		"新しい軍団、①が誕生しました。" + 
		"\n" + 
		"口コミで早くも話題になっているようですよ。",
		"軍団①が解散しました。" + 
		"\n" + 
		"悲しんでいるファンがいるようで、団体人気が心配ですね。",
		"①と②の因縁の対決が実現！" + 
		"\n" + 
		"ファンも決着が気になるらしく、いつもより客足が増えているようです。",
		"SNSでの宣伝がうまくバズったようで、かなり拡散されているようです。" +
		"\n" +
		"今月の興行は動員が期待できますね。",
		"大変です。" +
		"\n" +
		"無茶なルールを強要されたとして、" + 
		"参戦予定の①" +
		"が試合をボイコットしました。▼試合ルールに気を使うべきでしたね。",
		"大変です。" +
		"\n" +
		"タッグの人選が気に食わないと、" + 
		"参戦予定の①" +
		"が試合をボイコットしました。▼関係には気をつけなくてはいけませんね。",
		"大変です。" +
		"\n" +
		"興行での扱いが悪いと憤慨し、" + 
		"参戦予定の①" +
		"が試合をボイコットしました。▼人気を配慮するべきでしたね。",
		"大変です。" +
		"\n" +
		"参戦予定の①" +
		"が個人的な事情により試合をキャンセルしました。" +
		"\n" +
		"どうしたものですかね。",
		"大変です。" +
		"\n" +
		"予定していた全ての試合が不可能となり、興行が開けません。" +
		"\n" +
		"今月の興行は無駄になりました。",
		 "我が団体に新人レスラーが入団しました。\n突然のニュースにファンも驚いているようです。\nさっそく興行で使ってみてはどうでしょうか。",
		 "①に新人レスラーが入団したようです。" + 
		 "\n" + 
		 "他団体も着々と力をつけてきているようですね…。",
		 "①他に新人レスラーが入団したようです。" + 
		 "\n" + 
		 "他団体も着々と力をつけてきているようですね…。",
		"興行内容を設定して下さい。\n" + 
		"より後半の試合がメインとして注目されることになります。▼" +
		"「予測観客動員数」に注目して" + 
		"\n" + 
		"会場規模やチケット料なども合わせて決定して下さい。▼" +
		"対戦カードの設定を省略したい場合は、\n「未決定枠ランダムエントリー」を行うと自動でカードの設定を行います。",
		"興行が設定出来ました。\n" +
		"「翌月へ」で興行の結果を確認しに行きましょう。",
		"新しい月が始まりました。\n" + 
		"運営では「興行」以外にも収益を上げる方法があります。▼" +
		"たとえば「運営メニュー」から「グッズ製作」に入ると様々なグッズを作製することができます。" +
		"\n" + 
		"さっそく、収益アップのためにグッズ開発をしてみましょう！",
		"社長、まだ開設したばかりとは言え団体の設備が不足していますね。\n" +
		"思い切って「運営」から「設備拡張」を行ってみてはどうでしょうか？▼" +
		"設備を拡張すると所属レスラーの強化やゲガの予防などさまざまな効果が期待出来ます。\n" + 
		"また、「道場」を拡張することで所属可能なレスラー数を増やすこともできます。▼" +
		"さぁ、より強い団体を目指して設備拡張をやってみましょう！",
		"団体を強化する為にはレスラーの存在が不可欠です。" +
		"\n" + 
		"待っていてもレスラーが入団することは無いので動きましょう。▼" +
		"「人事メニュー」から「スカウト」や「入団交渉」を行うことで所属レスラーを増強するチャンスが訪れます。" +
		"\n" + 
		"人気レスラーは獲得が難しいので今の団体規模と相談して獲得するレスラーを選ぶのがよいでしょう。",
		"１年間お疲れさまでした。" + 
		"\n" + 
		"今日から新しい年度が始まりますが「ランキング」は納得できる形でしたでしょうか？▼" +
		"我が団体はまだまだ新参者ですので強大な団体と肩を並べるには少し時間が掛るかもしれません。\n" + 
		"ですが、堅実な運営を行うことでいつかはナンバーワンの団体となると信じています。▼" +
		"その為にも重要なのがスポンサーとの契約です。\n" + 
		"我が団体にもスポンサー契約の申し出がありうれしい限りです。"+
		"\n" +
		"団体の人気を上げてより良い企業からの契約を勝ち取りましょう！▼" +
		"では、新規一転！\n" +
		"2年目の団体運営の指示をお願いします。",
	};
	/// <summary>
	/// English event templates indexed by ORG_EVENT. Several entries hold a prompt followed by
	/// alternative replies separated by ▼. For example, the bonus entry has a cost question using
	/// ①, then an acceptance reply, then a refusal reply. The whole thing is one element, and
	/// Get_EventText fills markers in every segment in a single pass. Numbers written as plain
	/// digits, such as the three months for surgery or the 1000 MP disposal cost, are fixed text,
	/// not markers, and are never replaced.
	/// </summary>
	static string [] event_text_e = new string []{ 
		"Happy New Year!" +
		"\n" +
		"Your promotion ended the year ranked at ① place.",
		"Let's maintain our momentum!",
		"Let's set our sights even higher than last year.",
		"This will be your last year running the promotion.\n" +
		"Go out with a bang!",
		"Your promotion is bleeding money.\n" +
		"Try to bring us back into the black.",
		"We're nearly bankrupt! " +
		"\n" +
		"Boss, you better do something to turn this company around, and fast!",
		"Boss, you've driven the promotion into the ground!\n" +
		"Poor management bankrupted us after ①" +
		"▼" +
		"This doesn't have to be the end of your career.\n" +
		"You can start over, if you truly love the sport." + 
		"\n" + 
		"So long as there are dedicated athletes and promoters," + 
		" " + 
		"pro wrestling and MMA will live on...",
		"Whew, cross-promotion match was amazing!" +
		"\n" +
		"This victory broadcast our strength to fans and the industry.\n" +
		"Let's maintain our momentum.", 
		"Don't let our loss get you down." +
		"\n" +
		"We'll get a chance at payback soon enough!", 
		"Thank you for your service, boss." +
		"\n" +
		"The final rankings are in." +
		"\n" +
		"Drumroll, please!" +
		"▼" +
		"And the top promotion is...",
		"Your promotion will be remembered as one of the greats!\n" +
		"In the meantime, enjoy your position at the top." +
		"▼" +
		"You and your talent are the future of the sport.", 
		"Your promotion failed to make it to the top." +
		"\n" +
		"The road to greatness is long and treacherous." +
		"▼" +
		"But nothing worth having comes easy.\n" +
		"You only truly fail if you quit.\n" +
		"Let your love of the sport guide you back to the ring!",
		"Ducking out of the Cross-Promotion event was unfair to your fans and hurt your image" +
		"--" +
		"everyone thinks you were afraid to lose!" +
		"\n" +
		"Prove them wrong by winning the next one.",
		"Our SNS antics increased attendance numbers" +
		"\n" + 
		"but hurt our public image." +
		"▼" +
		"This will seriously damage our popularity.",
		"①" + 
		" has been released from the hospital.",
		"①" + 
		" scouted " + 
		"②.",
		"Boss, bad news! " +
		"②" +
		" signed with a different promotion because we poached talent from " +
		"①" +
		" !",
		"Star wrestler " +
		"②" +
		" left " +
		"①" +
		" to join " +
		"③.",
		"Star wrestler " +
		"①" +
		" joined " +
		"②.",
		"①" +
		" returned from their training expedition.\n" +
		"They look ready to take on the world.",
		"①" +
		"'s training expedition was cut short by an injury.\n" +
		"We brought them home to spend " +
		"②" + 
		" in the hospital.",
		"①" +
		" went missing during their training expedition." +
		"\n" +
		"It pains me to say it, but we have to remove their name from our lineup.",
		"During their training expedition, ①" + 
		" made friends with " +
		"②.\n" +
		"Apparently, " +
		"②" +
		" is a big deal in their home country." +
		"▼" +
		"It's worth negotiating with them to join us.",
		"During their training expedition, " +
		"①" +
		" got in good with " +
		"②." +
		"\n" +
		"This could be our way to get our foot in the door.",
		"During their training expedition, " +
		"①" +
		" made major trouble for " +
		"②." +
		"\n" +
		"I hope this doesn't hurt our relationship...",
		"①"+
		" has been hospitalized with chronic fatigue." +
		"\n" +
		"They need " +
		"②" +
		" months off to recover." +
		"\n" +
		"Pay more attention to the condition of your wrestlers!",
		"①"+
		" has been hospitalized with an injury.\n" +
		"They need " +
		"②" +
		" off to recover. ",
		"Participating wrestler " +
		"①" +
		" was hurt." +
		"\n" +
		"It will be hospitalized for " +
		"②" +
		" month(s).",
		"The doctors say " +
		"①" +
		" won't recover completely. The injury will stay with them.",
		"The doctors recommend surgery for " +
		"①" +
		"'s joint injury, but they will need 3 months off to recover." +
		"\n" +
		"Go ahead with the surgery?" +
		"▼" +
		"Alright, I'll contact the hospital." +
		"\n" +
		"Let's wish " +
		"①" +
		" a speedy recovery and return to the ring." +
		"▼" +
		"Well, I can't blame you for your decision." +
		"\n" +
		"①" +
		" is too important to remove from rotation right now." +
		"\n" +
		"It's unfair to them, but they'll have to tough it out.",
		"①" +
		" shocked us all by announcing their sudden retirement." +
		"\n" +
		"They said they've hit their physical limit." + 
		"\n" +
		"It's sad to see them go, but let's send them off with grace." +
		"▼" +
		"①" +
		" officially retired.",
		"Star wrestler " +
		"①" +
		" of " +
		"②" +
		" fame retired to the dismay of fans.",
		"Our first event abroad was nerve-wracking,\n" +
		"but now we're ready to take on the world!",
		"Remember when we released " +
		"①" +
		" last month?" +
		"\n" +
		"Well, they published a juicy tell-all book about their time with us.▼" +
		"Let's just hope this doesn't come back to" +
		"\n" +
		"bite us and sink our popularity...",
		"We're lucky to have survived our last show." +
		"\n" +
		"Angry fans started a riot and wrecked the venue.▼" +
		"The venue charged us " +
		"①" +
		" for repairs.\n" +
		"This is a blow to our finances,\n" + 
		"but an even bigger blow to the hearts of our talent.",
		"Big trouble,\n" +
		"boss! Our broadcast partner dropped us because our popularity is on the downturn." +
		"\n" +
		"Let's rebuild our reputation and make them regret cutting us.",
		"Boss, you won't believe it!" +
		"\n" +
		"①" +
		" is fed up with the way you treat them and they cancelled our partnership.\n" +
		"It will take time to rebuild their trust.",
		"Boss, good news for a change!" +
		"\n" +
		"A young entrepreneurial superfan donated " +
		"①" +
		" to help our struggling finances." +
		"▼" +
		"The wrestlers are still worried about the future of\n" +
		"our promotion, however.",
		"①" +
		" went bankrupt! They're out of the biz." +
		"\n" +
		"Don't follow their example, alright?",
		"Our promotion is starting to make a name for itself.\n" +
		"We're ready to step up our game." +
		"▼" +
		"When you're ready, think about booking an arena event.▼" +
		"Venue: Arena now available.",
		"Ready to fulfill your civic duty and give back to the community, boss?" +
		"▼" +
		"The city council asked us to participate in the local festival.\n" +
		"We made a positive impression on the crowd--now we're hometown heroes!",
		"We received a scouting report from " +
		"①" +
		".\n" +
		"They found " +
		"③" + 
		" in " +
		"②" +
		".\n" +
		"Let's try to negotiate a contract!",
		"①" +
		" was unable to find anyone worth signing." +
		"\n" +
		"Well, there's always next time.",
		"②" +
		" of " +
		"①" +
		" won the " +
		"③" +
		" belt to become the new champion!",
		"①" +
		" and " +
		"②" +
		" won the " +
		"③" +
		" to become the new champions!",
		"①" +
		", " +
		"②" +
		" and " +
		"③" +
		" won the title from " +
		"④" +
		" to become the new champions!",
		"Your wrestlers and staff are becoming disgruntled.\n" +
		"It's time to rethink your management style.",
		"①" +
		" is dissatisfied with the way you're running things and wants to have a word.\n" +
		"Listen to what they have to say?" +
		"▼" +
		"You refused to hear them out." +
		"①" +
		" left your office without a word.",
		"How will you talk your way out of this?" +
		"▼" +
		"①" +
		" is satisfied with your proposal.\n" + 
		"Now you have to make good on your word." +
		"▼" +
		"①" +
		" shook their head and wordlessly left your office.▼" +
		"Your words lit a fire in " +
		"①" +
		".\n" +
		"They're raring to get back in the ring." +
		"▼" +
		"①" +
		" walked out in the middle of your speech.",
		"They're asking for " +
		"①" +
		". Shake on it?" +
		"▼" +
		"②" +
		" left your office satisfied with the deal." +
		"▼" +
		"②" +
		" stormed out of your office.",
		"①" + 
		" is coming to consult on the grounds that the present salary is too low.\n" +
		"How about revising salary amount?",
		"①"  + 
		" seems to be dissatisfied that salary does not change.\n" +
		"How about revising salary amount?",
		"Terrible news, boss!" +
		"\n" +
		"①" +
		" was fed up with your management style\n" +
		"and took " +
		"②" +
		" and " +
		"③" +
		" to join " +
		"④" +
		"!\n" +
		"The industry is in an uproar.",
		"①" +
		" is fed up with you. They had a meltdown and quit!",
		"Star wrestler " +
		"②" +
		" left " +
		"①" +
		".",
		"People within the promotion are spreading nasty rumors.",
		"①" +
		" disbanded due to a lack of members.\n" +
		"This will hurt the popularity of our promotion.",
		"All of our stables disbanded\n" + 
		"so we'll stop selling stable merchandise.",
		"Most of the promotion is on the verge of walking out!\n" +
		"Rethink your management style ASAP or else there will be serious consequences.",
		"②" +
		" of " +
		"①" +
		" was arrested for " +
		"③" +
		"!\n" +
		"This will hurt their popularity...",
		"Your wrestlers participated in a charity event." +
		"\n" +
		"The fans loved seeing this side of them.",
		"Your promotion was featured in a " +
		"①" +
		" magazine." +
		"\n" +
		"I hope it boosts our popularity!",
		"②" +
		" was a guest on " +
		"①" +
		"\n" +
		"They pulled solid ratings!",
		"Our " +
		"①" +
		"-branded snacks have been linked to cases of food poisoning.\n" +
		"We better pull the plug. Too bad, I loved those things!▼" +
		"Cancelled branded snack production.",
		"Big trouble boss! Some crooks broke into our warehouse and made off with " +
		"②" +
		" units of " +
		"①" +
		"." +
		"▼" +
		"But look on the bright side--we can make the new designs even better than the last.",
		"Word of mouth gave us a bump in DVD sales.",
		"①" +
		" are a runaway success!" +
		"\n" +
		"Fans can't get enough of their merch.",
		"Due to their lackluster performance,\n" +
		"①'s " +
		"merch is gathering dust." +
		"\n" +
		"It will cost 1000 MP to dispose of the deadstock.",
		"Toy sales are booming thanks to the popularity of our wrestlers.",
		"The lucha libre boom is pushing sales of masks.",
		"T-shirt sales are abysmal.\n" +
		"Not enough people know us yet.\n" +
		"Let's try rebranding ourselves with a new design." +
		"▼" +
		"Cancelled T-shirt production.",
		"Apparently, our towels are super soft to the touch.\n"+
		"Housewives love them!",
		"Boss! Our DVD sales are down the toilet.\n" +
		"The poor ratings of our last event did us in.\n" +
		"Let's cut our losses and put out a better product in the future." +
		"▼" +
		"Cancelled DVD production.",
		"Our action figures are flying off the shelves.\n" +
		"People love our talent!",
		"The craftsman who produces our masks will be retiring due to his age.\n" +
		"What a shame--his stuff was top-notch." +
		"▼" +
		"We'll have to halt mask production until we source someone new." +
		"▼" +
		"Ended mask production.",
		"Business is going great!\n" +
		"Our talent and staff are asking for a bonus this pay period.",
		"Altogether it'll cost " +
		"①" +
		".\n" + 
		"Shall I give out bonuses?" +
		"▼" +
		"Everyone will be happy to hear it!\n" + 
		"We won't let you down, boss!▼" +
		"Of course, boss.\n" +
		"We don't have the funds to spare right now. \nMaybe next time, huh?",
		"This month you have a " +
		"②" + 
		" tournament scheduled with " +
		"①" +
		".",
		"Boss, shouldn't we take some time off?" +
		"\n" +
		"Both you and the wrestlers have earned a vacation.",
		"A vacation will cost " +
		"①" +
		".\n" + 
		"Shall I confirm with our travel agent?" +
		"▼" +
		"Of course, boss.\n" +
		"We could all use a break to recover mentally and physically." +
		"▼" +
		"Of course, boss.\n" +
		"We don't have the funds to spare right now." +
		" \nMaybe next time, huh?",
		"Trips to " +
		"①" +
		" are dirt-cheap right now.\n" +
		"Shall I confirm with our travel agent?" +
		"▼" +
		"Of course, boss.\n" +
		"We could all use a break to recover mentally and physically." +
		"▼" +
		"Of course, boss.\n" +
		"We don't have the funds to spare right now." +
		" \nMaybe next time, huh?",
		"The vacation was anything but!" +
		"\n" +
		"The wrestlers came back more tired than when they left." +
		"\n" +
		"We learned our lesson about cheap vacation packages" +
		"--" +
		"if the price sounds too good to be true,\n"+ 
		"it probably is.",
		"①" +
		" and " +
		"②" +
		" have been feuding for a while now, but hostilities finally exploded between them!\n" +
		"The industry is in an uproar." +
		"▼" +
		"①" +
		" and " +
		"②" +
		" won't be able to work out their differences with words." +
		"\n" +
		"Boss, let them solve it in the ring!",
		"The president of " +
		"①" +
		"\ninvited us to their company party.",
		"Preparations will cost " +
		"①" +
		". Shall we attend?" +
		"▼" +
		"Understood. I'll let them know that we're attending.\n"+
		"A little mingling can go a long way, right?▼"+
		"I'll let them know that we won't be attending.",
		"Shall we host our own company party?\n"+
		"It's a chance to improve relations with other promotions.",
		"The party will cost " +
		"①" + 
		". Shall we proceed?" +
		"▼" +
		"Understood. I'll begin the preparations.\n" +
		"It'll be a night to remember!" +
		"▼" +
		"Of course, boss.\n" +
		"We should hold off until we're a top name in the industry.",
		"①" +
		" wants " +
		"③" +
		" to let " +
		"②" +
		" fight.\n" +
		"Accept their conditions?" +
		"▼" +
		"You accepted the offer.\n" +
		"Wish " +
		"②" +
		" luck in the next " +
		"①" +
		" event!" +
		"▼" +
		"You declined the offer.\n" +
		"We need " +
		"②" +
		" for our own event.",
		"②" +
		" from " +
		"①" +
		" is asking to fight in one of our events.\n" +
		"Accept their request?" +
		"▼" +
		"You accepted the request.\n" +
		"Book a worthwhile match for " +
		"②" +
		"!" +
		"▼" +
		"You denied the request.\n" +
		"I'll break it to them nicely.",
		"①" +
		" challenged us to a Cross-Promotional event using our wrestling style.\n" +
		"Do you accept the challenge?" +
		"▼" +
		"Alright, there's no backing out now!\n" +
		"Go ahead and set up the event.\n" +
		"We'll wipe the mat with 'em." +
		"▼" +
		"There's no point to hold a cross-promotion match with ① at this time.\n" +
		"Let's respectfully bow out.",
		"We're finally gonna be on TV, boss!\n" +
		"A broadcast contract guarantees us monthly income from royalties.\n" +
		"Obviously, it'll also raise our brand recognition.",
		"Hey boss, the network wants too broadcast our product!\n" +
		"Let's sign! Fame and stardom, here we come!",
		"Accept these contract terms?" +
		"▼" +
		"Our events will be shown via " +
		"①" +
		".\n" +
		"Let's give the folks what they want to see!" +
		"▼" +
		"Yeah, those terms were lousy anyway.\n" +
		"We need to get paid what we're worth!",
		"The network give us an offer to broadcast our product.\n" +
		"It starts when our current contract expires.\n" +
		"Always nice to know where your next meal is coming from!",
		"Accept these contract terms?" +
		"▼" +
		"Our events will be shown via " +
		"①" +
		"\nonce our current contract expires." +
		"▼" +
		"Yeah, those terms were lousy anyway.\n" +
		"We need to get paid what we're worth!",
		"Our broadcast contract has expired.",
		"Our broadcast contract has expired.\n" +
		"The new contract will take effect.",
		"Our broadcast contract was cancelled due to a breach of contract.",
		"Our broadcast contract was cancelled due to a breach of contract.\n" +
		"The new contract will take effect.",
		"Our sponsorship was cancelled due to a breach of contract.",
		"Congrats on establishing your new promotion!\n" +
		"Alright, let's make the magic happen!" +
		"▼" +
		"We got what it takes to pull ahead of the pack.\n" +
		"The world is ours for the taking!" +
		"▼" +
		"First, we have to take this group of nobodies and turn them into somebodies.\n" +
		"You saw something special when you signed them--time to develop that potential!" +
		" ▼" +
		"We're all counting on you, boss! Take us to the top!",
		"Nothing noteworthy happened this month.",
	};
	/// <summary>
	/// Japanese event templates, parallel by index to event_text_e, so an ORG_EVENT value must
	/// select matching messages in both. Some numbers here are written with full-width digits, such
	/// as ＭＰ１０００ and ３ヶ月. Like their English counterparts they are literal text that no replacement
	/// touches. Several entries join markers with the full-width ＆, as in "①＆②が③ベルト". Only the
	/// circled digits are replaced, so any separator stays as written. The final element is the
	/// quiet-month notice, fetched with no arguments and returned exactly as stored.
	/// </summary>
	static string [] event_text_j = new string [] {
		"明けましておめでとうございます！\n昨年度は総合①でした。",
		"この調子で頑張りましょう。",
		"更なる高みを目指し、頑張りましょう。",
		"いよいよ、最後の年になりました。\n悔いが残らぬよう、頑張りましょう。",
		"運営状態が悪化しています。\n頑張って黒字に戻しましょう。",
		"今月の赤字で費用が底を尽きそうです。" +
		"\n" +
		"このままでは倒産してしまいます！！" +
		"\n" +
		"至急の対策をお願いします。",
		"社長、残念ながら我が団体も終わりです。" +
		"\n" +
		"無理な運営が原因で①で倒産となりました。▼" +
		"プロレス・格闘技に対する情熱さえあれば、また１から出直せます。\n" +
		"プロレス・格闘技は永遠に不滅なのですから…。",
		"対抗戦は見事でしたね。\n" +
		"この勝利で我が団体の強さを内外に示せたことでしょう。\n" +
		"この調子で行きましょう。",
		"対抗戦は残念な結果になりました。\nこの雪辱は必ず晴らしましょう。",
		"お疲れ様でした。\n運営評価期間が終了しました。\n最終結果の発表です。▼栄えある最優秀団体はっ！",
		"とうとうやりましたね！\n" +
		"今後、プロレス・格闘技界は我が団体を中心に動いていくことになるでしょう。▼" +
		"プロレス・格闘技界の更なる発展のため、\n" +
		"これからも頑張っていきましょう。",
		"残念ながらトップ団体には及びませんでした。\n" +
		"やはりトップ団体への道は遠く険しいですね。▼"+
		"だからこそ、この困難を乗り越えられれば、理想のプロレス・格闘技界を築けるのです。▼" +
		"情熱と勇気をもって更なる飛躍を！！",
		"対抗戦をすっぽかしたのは痛かったですね。\n" +
		"逃げたとみなされ、ファンもガッカリしています。\n" +
		"\n次は必ず対戦し、勝利しましょう。",
		"SNSのおかげで観客動員数は増えたみたいですが、\n" +
		"世間は我が団体に厳しい見方をしているようですね。▼" +
		"団体の人気にかなり影響を与えそうです。",
		"入院していた①が復帰しました。",
		"①が②を見つけたそうです。",
		"社長大変です！\n①の引き抜きにより\n我が団体の②が移籍してしまいました！",
		"①の人気レスラーだった②が、③へ移籍しました。",
		"人気レスラーの①が、②へ入団しました。",
		"①が一段とたくましくなって帰って来ました。\nこれからの活躍が楽しみです。",
		"①が武者修行先で怪我をしました。\nすぐに帰国させ、②の入院となります。",
		"①が武者修行中、消息不明になりました。\n残念ながら団体から登録を抹消します。",
		"①が武者修行中に②と仲の良い付き合いをしてきたそうです。\n" +
		"②は、中々のレスラーのようですね。▼入団交渉してみる価値はありそうです。",
		"①が武者修行中に②と良い交流が出来たそうです。\n新たな関係がきずけそうですね。",
		"①が武者修行中に②と騒動を起こしたようです。\n関係が悪化しなければ良いのですが…。",
		"疲労がたまり、所属レスラーの①が②ヶ月の入院となりました。\n" +
		"レスラーの体調にはもっと気を使う必要がありそうですね。",
		"所属レスラーの①が怪我をしました。\n②ヶ月の入院となります。",
		"参戦レスラーの①が怪我をしました。\n②ヶ月の入院となります。",
		"検査の結果、①の怪我は完治が難しく、癖になるそうです。",
		"手術で①の関節不調が治るそうです。\n" +
		"３ヶ月の入院となりますが、手術を行ないますか？▼" +
		"はい、ではそのように手配します。\n" +
		"①には万全な状態で、またリングに戻ってきてもらいましょう。▼" +
		"そうですか…そうですよね。\n" +
		"①に今抜けられると困りますね。\n" +
		"酷ですが、今は頑張ってもらいましょう。",
		"所属レスラーの①が体の限界を感じ、" +
		"\n" +
		"突然の引退を表明しました。\n" +
		"寂しくなりますが快く送り出してあげましょう。▼" +
		"①が引退しました。",
		"①の人気レスラーである②が、\n" +
		"ファンに惜しまれつつ引退となりました。",
		"初の海外進出で緊張しました。\n" +
		"これからは海外にも目を向け、世界制覇といきましょう！！",
		"先月解雇した①が暴露本を出版したようです。" +
		"\n" +
		"その内容がファンの間で話題となっています。▼" +
		"我が団体の人気低下の原因にならなければよいのですが…。",
		"先月は大変な目にあいましたね。\n" +
		"興行内容に不満を覚えた観客が暴動を起こし、会場を壊してしまいました。▼" +
		"会場修理費として①かかるとの事です。\n" +
		"それにしても、いたい出費ですね。\n" +
		"レスラー達も心を痛めています。",
		"社長！\n" +
		"我が団体の人気が下がったため、放送の打ち切りを言い渡されました。\n" +
		"再度人気を上げ、見返してやりましょう。",
		"社長！！\n" +
		"業務提携をしていた①が対応の悪さに激怒し、提携を破棄してきました。\n信頼を回復するには時間がかかりそうです。",
		"社長！\n" +
		"我が団体の運営の窮状を心配して熱烈なファンである青年実業家の方が\n" +
		"①の資金援助をして下さいました。▼" +
		"ただ、レスラー達が現状を不安がっています。",
		"①が不振を理由に突然の崩壊！！\n" +
		"我々も気を引き締めて運営にあたりましょう。",
		"我が団体の認知度も上がり、安定した運営が出来るようになってきました。▼" +
		"どこででも恥じることの無い興行を行なえる自信もついてきました。\n" +
		"以後、ドーム会場での興行も視野に入れていきましょう。▼" +
		"興行でドームが使用可能になりました。",
		"ワッショイ！ワッショイ！祭りだワッショイ！▼" +
		"自治体の要望で我が団体のレスラーが祭りに参加しました。\n" +
		"雄々しい姿が好評で団体のイメージアップにもつながりました。",
		"①からの報告です。\n" +
		"②で③を見つけたそうです。\n" +
		"ぜひ、入団交渉してみましょう。",
		"今回、①は期限内にレスラーを発見できなかったそうです。\n" +
		"気を取りなおして、また探しましょう。",
		"①の②が③ベルトを奪取し、新王者となりました！",
		"①＆②が③ベルトを奪取し、新王者となりました！",
		"①＆②＆③が④ベルトを奪取し、新王者となりました！",
		"所属レスラー、スタッフの間で、運営に対する不満が溜まっています。\n" +
		"運営方針を見直してはどうでしょうか。",
		"現状に不満を持つ①が、今後の相談に来ています。\n" +
		"相談にのりますか？▼" +
		"相談にのりませんでした…。\n" +
		"①は無言で部屋を出ていきました。",
		"どのようにして不満を説得しますか？▼" +
		"①は納得した様子です。\n" +
		"それなりの対応を考えなければなりませんね。▼" +
		"①は首を振り、無言で部屋を出ていきました。▼" +
		"①は感銘を受けたようです。\n" +
		"頑張る気力がわいてきたようです。▼" +
		"①は話にならないと、途中で席を立ちました。",
		"①が妥当です。" +
		"\n" +
		"応じますか？▼" +
		"②は満足そうな表情で、\n" +
		"部屋をあとにしました。▼" +
		"②は怒りだし、部屋を出ていきました。",
		"現状の給与が低すぎると①が直談判に来ています。\n" +
		"給与額を見直してはどうでしょうか。",
		"給与が変わらない事に不満があると①が直談判に来ています。\n" +
		"給与額を見直してはどうでしょうか。",
		"社長！！\n" +
		"運営に不満を持っていた①が\n" +
		"②と③と共に\n" +
		"④へ移籍してしまいました。▼" +
		"団体の内外が騒然となっています。",
		"所属レスラーの①が不満を爆発させ退団してしまいました。",
		"①の人気レスラーだった②が、退団したようです。",
		"何者かが団体内に悪い噂を流している様です。",
		"メンバー不足が原因で、①が解散しました。\n" +
		"団体人気にも影響がありそうですね。",
		"無所属以外の軍団がなくなってしまったため、" +
		"\n" +
		"軍団アイテムが発売中止となりました、",
		"運営に対する不満が団体内で爆発しました。\n" +
		"運営方針の大幅な見直しを行なわないと大変なことになりそうです。",
		"①の②が③を起こしました！\n人気にひびきますね…。",
		"所属レスラーたちがチャリティーイベントに参加しました。\n" +
		"普段見られない表情にファンは大満足です。",
		"①の雑誌に我が団体の記事が載りました。\n" +
		"人気が上がると良いですね。",
		"①に②が出演しました。\n" +
		"視聴率も良好だったようです。",
		"今売出し中の①弁当が食中毒騒ぎを起こしてしまいました。\n" +
		"残念ながら安全のため、生産をストップします。▼" +
		"弁当の生産を中止しました。",
		"大変です！\n" +
		"グッズ倉庫が泥棒に荒されました。\n" +
		"倉庫に保管していた①が②個の被害に遭い消失してしまいました。▼" +
		"気を取り直して新たな商品を開発していきましょう。",
		"興行の評価が良かったせいか、ＤＶＤの売上が好調です。",
		"①が好調でしたね！\n" +
		"おかげで軍団アイテムが爆発的な売り上げです。",
		"興行で①がパッとしないので、\n" +
		"軍団アイテムを不良在庫として処分することになりました。\n" +
		"処分費用としてＭＰ１０００かかります。",
		"所属レスラーの人気とあいまって、フィギュアの売上が好調です。",
		"ルチャ人気が高いだけあって、マスクの売上が好調です。",
		"どうも我が団体のＴシャツの売上が今一つですね。\n" +
		"まだまだ知名度が足りないようです。\n" +
		"イメージ一新のため、デザインを変更しましょう。▼" +
		"Ｔシャツの生産を中止しました。",
		"販売しているタオルが肌触りが良いということで主婦の間でも好評で、\n" +
		"なかなかの売り上げとなっています。",
		"社長！ＤＶＤの売上が下がっています。\n" +
		"どうやら、前回の興行が響いているようですね。\n" +
		"現行のものを終了して、出直しましょう。▼" +
		"ＤＶＤの生産を中止しました。",
		"製作したフィギュアが大当たりしました。\n" +
		"我が団体のレスラーの人気の高さが分かりますね。",
		"我が団体と製作契約していたマスク職人さんが年齢を理由に引退するそうです。" +
		"\n" +
		"品質の高かった商品だけに残念です。▼" +
		"新しい人が見つかるまで生産は中止しましょう。▼" +
		"マスクの生産を終了しました。",
		"我が団体の運営も順調にいっています。\n" +
		"所属レスラーやスタッフ達からボーナスを出してほしいとの要望が出ています。",
		"①かかりますがボーナスを支給しますか？▼" +
		"そうですね。\n" +
		"レスラー、スタッフ達も喜びます。\n" +
		"更なる活躍を期待しましょう。▼" +
		"そうですね。\n" +
		"我が団体にはそんな余裕はありませんね。\n" +
		"残念ですが今回は見送りましょう。",
		"今月、①で②トーナメントが行なわれる予定です。",
		"社長、バカンスに行きませんか。\n" +
		"日頃、頑張ってもらっているレスラー達にもリフレッシュが必要です。",
		"バカンスには、費用が①かかりますがバカンスを行いますか？▼" +
		"そうですね。\n" +
		"レスラー達にも休息は必要です。\n" +
		"日頃の疲れを解消してもらいましょう。▼" +
		"そうですね。\n" +
		"我が団体にはそんな余裕はありませんね。\n" +
		"残念ですが今回は見送りましょう。",
		"今なら格安で、費用が①でバカンスに行くことができます。\n" +
		"バカンスを行いますか？▼" +
		"そうですね。\n" +
		"レスラー達にも休息は必要です。\n" +
		"日頃の疲れを解消してもらいましょう。▼" +
		"そうですね。\n" +
		"我が団体にはそんな余裕はありませんね。\n" +
		"残念ですが今回は見送りましょう。",
		"今回のバカンスでは大変な目にあいましたね。\nレスラー達もヘロヘロです。\n" +
		"次回からは安いバカンスには気をつけましょう。",
		"不仲が噂されていた①と②が遂に衝突を起こしました。\n団体の内外は騒然となっています。▼" +
		"お互いおさまりがつかないようなので\n" +
		"①と②には直接対決で決着をつけさせてあげましょう。",
		"①の社長から記念パーティーへの招待状が届いています。",
		"開催費用で①かかりますが出席しますか？▼" +
		"わかりました。\n" +
		"出席の旨を連絡しておきます。\n" +
		"団体間の交流はやはり必要ですね。▼" +
		"それでは辞退の旨を連絡しておきます。",
		"我が団体も記念パーティーを行いませんか？\n他の団体と友好を深めるのにも最適です。",
		"開催費用で①かかりますがよろしいですか？▼" +
		"わかりました。\n" +
		"そのように手配致します。\n" +
		"盛大なパーティーを行いましょう。▼" +
		"そうですね。\n" +
		"パーティーは名実共にTOP団体になってから行いましょう。",
		"①が②の参戦を参戦費③で希望しています。\n" +
		"参戦させますか？▼" +
		"依頼を承諾しました。\n" +
		"②には①のリングで頑張ってもらいましょう。▼" +
		"依頼を断りました。\n" +
		"②は我が団体の興行に必要ですからね。",
		"①の②が我が団体の興行への参戦を要求してきました。\n" +
		"参戦させますか？▼" +
		"要求を承諾しました。\n" +
		"②には相応しい場を提供してあげましょう▼" +
		"要求を断りました。\n" +
		"今回は断念してもらいましょう。",
		"①が我が団体スタイルでの対抗戦を申し込んできました。\n" +
		"この挑戦を受けますか？▼" +
		"やってやりましょう。\n" +
		"対抗戦を設定します。\n" +
		"興行設定で設定して下さい。\n" +
		"我が団体の強さを教えてあげましょう。▼" +
		"今は①と対抗戦を行っても意味がありませんね。\n" +
		"今回は辞退しましょう。",
		"ついに我が団体にテレビ局からのオファーが来ました！\n" +
		"放送契約をすると放映権料が毎月の収入として見込めます。\n" +
		"団体の知名度にも繋がりますので是非契約をしたいですね。",
		"テレビ局から我が団体の興行を放映したいとオファーが来ています。\n" +
		"団体の知名度にも繋がりますので是非契約をしたいですね。",
		"こちらの条件で契約を実行しますか？▼" +
		"今月から興行の模様が①で中継されます。\n" +
		"視聴者の楽しみとなるような興行を目指しましょう！▼" +
		"今回は放送契約を見送りました。\n" +
		"条件の良い契約が出来るように頑張りましょう！",
		"テレビ局から我が団体の興行を放映したいとオファーが来ています。\n" +
		"現在の契約終了からの開始となりますが\n" +
		"事前に放送契約が決定していれば安心できますね。",
		"こちらの条件で契約を実行しますか？▼" +
		"現在の放送契約が完了した月から\n" +
		"①で中継されることが決定しました。▼" +
		"今回は放送契約を見送りました。\n" +
		"条件の良い契約が出来るように頑張りましょう！",
		"放送契約が終了しました。",
		"放送契約が終了しました。\n" +
		"放送契約を切り替えます。",
		"契約違反により放送契約が破棄されました。",
		"契約違反により放送契約が破棄されました。\n" +
		"放送契約を切り替えます。",
		"契約違反によりスポンサー契約が破棄されました。",
		"新団体設立おめでとうございます。\n" +
		"さぁ、これから団体運営が始まります！▼" +
		"数あるプロレス団体を超えて、世界トップの団体を目指して行きましょう。▼" +
		"まだ少数ですが我が団体の志に共感して所属してくれたレスラー達を育て、\n" +
		"人気レスラーにすることが最初の目標となるでしょう。▼" +
		"こうして新団体の運命は社長の運営手腕に託された…。",
		"今月は何も起きませんでした。"
	};
}
