/// <summary>
/// Settings shared by the menu components: one MenuInfo value whose Initialize, run by the
/// constructor, turns the display flags off and sets weapon 0, work area 0, a work-area count of 2
/// and four Male body skins. Because menu is a struct field of this class, callers write through
/// context.menu.field and change the shared instance in place.
/// </summary>
public class Wmt_WindowsMenuContext
{
    /// <summary>メニューの情報</summary>
    public MenuInfo menu;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Wmt_WindowsMenuContext()
    {
        // Called on the field itself, so the struct stored in this object is the one that gets
        // initialized.
        menu.Initialize();
    }

    public struct MenuInfo
    {
        /// <summary>作業領域</summary>
        public int workNo;

        /// <summary>ボディスキン</summary>
        public Wmt_PreviewSex[] texKind;

        /// <summary>武器</summary>
        public int weapon;

        /// <summary>パーツマーク</summary>
        public bool partsMark;

        /// <summary>レスラー選択</summary>
        public bool selectWrestler;

        /// <summary>旗枠</summary>
        public bool flagFram;

        /// <summary>ダウン勝ちの範囲</summary>
        public bool AtkRang;

        /// <summary>作業領域数</summary>
        public int workareanum;

        /// <summary>チェッカー</summary>
        public bool checker;

        /// <summary>タイム</summary>
        public bool time;

        /// <summary>SE</summary>
        public bool se;

        /// <summary>ラインの太さ</summary>
        public bool ringLine;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            //表示機能関係
            workNo = 0;
            // Fixed at four entries, each set to Male below.
            texKind = new Wmt_PreviewSex[4];

            for (int i = 0; i < 4; i++)
            {
                texKind[i] = Wmt_PreviewSex.Male;
            }

            weapon = 0;
            partsMark = false;
            flagFram = false;
            AtkRang = false;
            checker = false;
            time = false;

            //作業領域数
            workareanum = 2;

            //SE
            se = false;

            //ラインの太さ
            ringLine = false;
        }
    }
}
