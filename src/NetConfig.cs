/// <summary>
/// Network constants shared across the code: server version, a limit of 4 players, 16 input
/// buffers, and three consecutive ports for matching, client connection and game traffic.
/// </summary>
public class NetConfig
{
    public const int SERVER_VERSION = 1;                //	サーバーバージョン
    public const int PLAYER_MAX = 4;                    //	プレイヤー数

    public const int INPUT_BUFFER_NUM = 16;                 //	入力バッファ数

    public const int MATCHING_SERVER_PORT = 50763;          // マッチングサーバのポート番号
    public const int GAME_SERVER_PORT = 50764;              // ゲームサーバのポート番号 クライアント接続ポート
    public const int GAME_PORT = 50765;                     // ゲーム通信ポート
}
