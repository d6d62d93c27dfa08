/*
 * Makes thumbnail images, keeps their encoded bytes in an in-memory list keyed by item number, and
 * writes each one to a randomly named file in Application.temporaryCachePath. One CreateThumbnail
 * coroutine grabs a square screen region at end of frame and encodes it as JPEG. The other copies
 * a given texture, trims and downscales it, centres it over a checker background loaded in Awake,
 * and encodes it as PNG. Both report success early when the item number is already listed;
 * otherwise they add an entry, write the file and call onThumbnailSuccess. OnDestroy deletes every
 * file that was written.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// サムネイルの作成と一時ファイルを管理するクラス
/// </summary>
public class Menu_Workshop_ThumbnailManager : MonoBehaviour {
    /// <summary>キャプチャ毎の画像管理用デリゲート</summary>
    public delegate void OnThumbnailSuccess();
    /// <summary>成功時に行われる処理</summary>
    public OnThumbnailSuccess onThumbnailSuccess { get; set; }

    /// <summary>キャプチャ毎の画像管理用デリゲート</summary>
    public delegate void OnThumbnailFailed();
    /// <summary>失敗時に行われる処理</summary>
    public OnThumbnailFailed onThumbnailFailed { get; set; }

    /// <summary>キャプチャした画像格納用リスト</summary>
    private List<Thumbnail> m_ThumbnailList = new List<Thumbnail>();

    /// <summary>チェッカー用(キャラクラフト)</summary>
    Texture2D[] m_CheckerTexList_CharaCraft;

    /// <summary>チェッカー用(リングクラフト)</summary>
    Texture2D[] m_CheckerTexList_RingCraft;

    /// <summary>機材トリミング用のマージン(横幅、高さ)</summary>
    int[][] m_CharaCraftMargin = new int[][]{
        new int[] {
            32, 0
        },
        new int[] {
            0, 100
        },
        new int[] {
            0, 100
        },
        new int[] {
            0, 100
        },
        new int[] {
            0, 200
        },
        new int[] {
            0, 136
        },
        new int[] {
            0, 0
        },
        new int[] {
            0, 100
        },
        new int[] {
            0, 68
        }
    };

    /// <summary>
    /// サムネイル格納用クラス
    /// </summary>
    public class Thumbnail {
        /// <summary>
        /// This is the lookup key; CreateThumbnail adds at most one entry per value because it
        /// returns early when one exists.
        /// </summary>
        public int item_no;
        /// <summary>
        /// True only after WriteAllBytes succeeded, and only until DeleteFile removes the file.
        /// </summary>
        public bool isFile;
        /// <summary>
        /// A random name plus ".jpg" or ".png", relative to the temporary cache folder.
        /// </summary>
        public string fileName;
        /// <summary>
        /// Holds the encoded bytes: JPEG from the screen capture and PNG from the texture path.
        /// </summary>
        public byte[] jpg;
    }

    /// <summary>プレイ画面のリソース(横解像度)</summary>
    public const int SCREEN_RESOLUTION_WIDTH = 1280;

    /// <summary>プレイ画面のリソース(縦解像度)</summary>
    public const int SCREEN_RESOLUTION_HEIGHT = 720;
    /// <summary>キャプチャする画像の横幅</summary>
    private const int THUMBNAIL_WIDTH = 320;
    /// <summary>キャプチャする画像の縦幅</summary>
    private const int THUMBNAIL_HEIGHT = 320;

    /// <summary>レスラーの座標X</summary>
    private const int WRESTLRE_POS_X = 90;
    /// <summary>レスラーの座標Y</summary>
    private const int WRESTLRE_POS_Y = 200;

    /// <summary>レフリーの座標X</summary>
    private const int REFEREE_POS_X = 110;
    /// <summary>レフリーの座標Y</summary>
    private const int REFEREE_POS_Y = 200;

    /// <summary>
    /// Awake
    /// サムネイル、チェッカー用画像など依存性のあるデータはここでロードする
    /// </summary>
    private void Awake() {
        // The array order is the lookup order: character-craft items use index sub_item - 1.
        m_CheckerTexList_CharaCraft = new Texture2D[]{ 
            Resources.Load("Interface/Workshop/ccbg_p0_face") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p1_chest") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p2_body") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p3_uarm") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p4_farm") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p7_hand") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p6_thigh") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p5_shin") as Texture2D,
            Resources.Load("Interface/Workshop/ccbg_p8_foot") as Texture2D
        };
        // Ring-craft backgrounds are indexed by sub_item - 1, except that two sub-items share
        // index 2.
        m_CheckerTexList_RingCraft = new Texture2D[]{
            Resources.Load("Interface/Workshop/rcbg_320x320_Mat") as Texture2D,
            Resources.Load("Interface/Workshop/rcbg_320x040_Apron") as Texture2D,
            Resources.Load("Interface/Workshop/rcbg_320x160_Post_CornerAB") as Texture2D,
            Resources.Load("Interface/Workshop/rcbg_320x240_CornerC") as Texture2D
        };
    }

    public void OnDestroy() {
        for(int i = 0; i < m_ThumbnailList.Count; ++i) {
            // DeleteFile skips entries whose file was never written, so failed writes need no
            // special case here.
            DeleteFile(m_ThumbnailList[i].item_no);
        }
    }

    /// <summary>
    /// サムネイルの作成(レフ、レス用)
    /// </summary>
    /// <param name="item">アイテム種別</param>
    /// <param name="item_no">登録番号</param>
    /// <param name="cx">キャプチャ中心座標X</param>
    /// <param name="cy">キャプチャ中心座標Y</param>
    public IEnumerator CreateThumbnail(Workshop_Item item, int item_no, int cx, int cy) {
        // A second request for the same item number does no capture but still reports success.
        if(GetThumbnail(item_no) != null) {
            onThumbnailSuccess();
            yield break;
        }
        int x;
        int y = 0;
        if(item == Workshop_Item.Wrestler) {
            x = WRESTLRE_POS_X;
            y = WRESTLRE_POS_Y;
        }
        else {
            x = REFEREE_POS_X;
            y = REFEREE_POS_Y;
        }

        int width = THUMBNAIL_WIDTH;
        int height = THUMBNAIL_HEIGHT;
        // At the 1280x720 reference size, the fixed origin is used and cx and cy are ignored; at
        // any other size, the region is scaled and centred on cx, cy.
        if(Screen.width != SCREEN_RESOLUTION_WIDTH || Screen.height != SCREEN_RESOLUTION_HEIGHT) {
            float scale_x = Screen.width / (float)SCREEN_RESOLUTION_WIDTH;
            float scale_y = Screen.height / (float)SCREEN_RESOLUTION_HEIGHT;
            width = (int)(width * scale_x);
            height = (int)(height * scale_y);
            // The smaller side is kept so the region stays square. Example: at 1920x1200 the
            // scales are 1.5 and about 1.667, giving 480 and 533; both become 480, and x = cx -
            // 240.
            if(width < height) {
                height = width;
            }
            else {
                width = height;
            }
            x = (int)(cx - width * 0.5f);
            y = (int)(cy - height * 0.5f);
        }
        // キャプチャする領域(Rect)のサイズ指定
        var texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        // ReadPixels reads from the current render target, so waiting for the end of the frame
        // lets rendering finish before the capture.
        yield return new WaitForEndOfFrame();
        // キャプチャする領域の読み込み
        texture.ReadPixels(new Rect(x, y, width, height), 0, 0);
        // 画像を適用
        texture.Apply();
        // JPEG形式で画像サムネイル作りリストに保存する
        var thumbnail = new Thumbnail();
        thumbnail.item_no = item_no;
        // A random name gives each thumbnail its own file in the shared cache folder.
        thumbnail.fileName = GetRandomFileName();
        Debug.Log("###_###" + thumbnail.fileName);
        thumbnail.fileName += ".jpg";
        // RGB24 carries no alpha. The bytes are kept in the list, so the texture can be destroyed
        // right after encoding.
        thumbnail.jpg = texture.EncodeToJPG();
        m_ThumbnailList.Add(thumbnail);
        // テクスチャを廃棄
        Destroy(texture);
        // ファイル書き出し
        FileWriteThumbnail(item_no);
        onThumbnailSuccess();
        yield break;
    }

    /// <summary>
    /// サムネイルの作成(機材系統用)
    /// </summary>
    /// <param name="item">アイテム種別</param>
    /// <param name="sub_item">小項目</param>
    /// <param name="item_no">登録番号</param>
    /// <param name="source">元のテクスチャ</param>
    public IEnumerator CreateThumbnail(Workshop_Item item, int sub_item, int item_no, Texture2D source) {
        if(GetThumbnail(item_no) != null) {
            onThumbnailSuccess();
            yield break;
        }
        // A 1x1 texture is enough because LoadImage resizes it to the decoded image. Going through
        // PNG gives a separate copy, so the trimming and scaling below never touch source.
        var texture = new Texture2D(1, 1);
        yield return new WaitForEndOfFrame();
        texture.LoadImage(source.EncodeToPNG());
        int src_w = source.width;
        int src_h = source.height;
        int margin_w = 0;
        int margin_h = 0;

        if(item == Workshop_Item.RingCraft) {
            // リングクラフトだった場合はトリミング処理を行わない
        }
        else {
            // Character-craft margins come from a nine-row table indexed by sub_item - 1, with [0]
            // as the columns and [1] as the rows to cut, so sub_item must lie in 1..9.
            margin_w = m_CharaCraftMargin[sub_item - 1][0];
            margin_h = m_CharaCraftMargin[sub_item - 1][1];
        }
        // マージン処理
        if(margin_w != 0 || margin_h != 0) {
            // 切り落とす分のマージンを所得
            var new_tex = Trimming(texture, margin_w, margin_h);
            // The untrimmed copy is destroyed and the sizes are refreshed, so the fit check below
            // sees the trimmed dimensions.
            Destroy(texture);
            texture = new_tex;
            src_w = texture.width;
            src_h = texture.height;
        }

        // サイズチェック
        if(src_w > THUMBNAIL_WIDTH || src_h > THUMBNAIL_HEIGHT) {
            float scale_x = 1;
            if(src_w > THUMBNAIL_WIDTH) {
                scale_x = (THUMBNAIL_WIDTH / (float)src_w);
            }
            float scale_y = 1;
            if(src_h > THUMBNAIL_HEIGHT) {
                scale_y = (THUMBNAIL_HEIGHT / (float)src_h);
            }
            // Fits uniformly inside 320x320. Example: 640x200 gives scale 0.5 and 320x100; 200x400
            // gives 0.8 and 160x320.
            float scale = Mathf.Min(scale_x, scale_y);
            int width = (int)(src_w * scale);
            int height = (int)(src_h * scale);
            // Only the fitted width and height are passed on; src_w and src_h keep the pre-scale
            // size and are not read again.
            TextureScale.Bilinear(texture, width, height);
        }

        Texture2D alpha_blend_tex = null;
        if(item == Workshop_Item.RingCraft) {
            switch((Workshop_SubItem_RingCraft)sub_item) {
                case Workshop_SubItem_RingCraft.Cornermat:
                // Cornermat and Post both blend over checker index 2; every other ring-craft
                // sub-item uses index sub_item - 1.
                case Workshop_SubItem_RingCraft.Post: {
                        // アルファブレンド処理
                        alpha_blend_tex = AlphaBlend2(texture, m_CheckerTexList_RingCraft[2]);
                        break;
                    }
                default: {
                        // アルファブレンド処理
                        alpha_blend_tex = AlphaBlend2(texture, m_CheckerTexList_RingCraft[sub_item - 1]);
                        break;
                    }
            }
        }
        else if(item == Workshop_Item.CharaCraft) {
            // AlphaBlend2 returns a texture the size of the checker, so the saved thumbnail takes
            // the background's dimensions rather than the scaled texture's.
            alpha_blend_tex = AlphaBlend2(texture, m_CheckerTexList_CharaCraft[sub_item - 1]);
        }
        // PNG形式で画像サムネイル作りリストに保存する
        var thumbnail = new Thumbnail();
        thumbnail.item_no = item_no;
        thumbnail.fileName = GetRandomFileName();
        thumbnail.fileName += ".png";
        // The field named jpg holds these PNG bytes as well.
        thumbnail.jpg = alpha_blend_tex.EncodeToPNG();
        m_ThumbnailList.Add(thumbnail);
        // テクスチャを廃棄
        Destroy(texture);
        // Both working textures are released; only the encoded bytes in the list remain.
        Destroy(alpha_blend_tex);
        // ファイル書き出し
        FileWriteThumbnail(item_no);
        onThumbnailSuccess();
        yield break;
    }

    /// <summary>
    /// 一時ファイルのファイル名を取得する
    /// </summary>
    /// <returns>ファイル名</returns>
    private string GetRandomFileName() {
        // Path.GetRandomFileName only returns a name and creates no file.
        return Path.GetRandomFileName();
    }

    /// <summary>
    /// サムネイルのファイル書き出し処理
    /// </summary>
    /// <param name="item_no">登録番号</param>
    public void FileWriteThumbnail(int item_no) {
        // Precondition: an entry for item_no must already exist, because the lookup and path
        // building sit outside the try.
        var thumbnail = GetThumbnail(item_no);
        // ファイル書き出し
        var full_path = GetTempFileFullPath(thumbnail.fileName);
        try {
            // 一時ファイルに書き出す
            File.WriteAllBytes(full_path, thumbnail.jpg);
            // isFile is set only after the write returns; an exception leaves it unchanged, so a
            // failed first write makes IsThumbnailFile report false.
            thumbnail.isFile = true;
        }
        catch(Exception) {
        }
    }

    /// <summary>
    /// サムネイルが正常にファイル書き出しされているか
    /// </summary>
    /// <param name="item_no">契約番号</param>
    /// <returns>true：書き出し済み、false：書き出してない</returns>
    public bool IsThumbnailFile(int item_no) {
        // ファイルリストにあるかどうかチェック
        var thumbnail = GetThumbnail(item_no);
        // Checks both the flag and the disk, so a file removed outside this class also reports
        // false.
        if(thumbnail == null || !thumbnail.isFile) {
            // リストにないのでファイル書き出しされていない
            return false;
        }

        // ファイルが実際に存在するか確認
        string full_path = GetTempFileFullPath(thumbnail.fileName);
        return File.Exists(full_path);
    }

    /// <summary>
    /// サムネイルのフルパスを所得
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <returns>フルパス</returns>
    private string GetTempFileFullPath(string fileName) {
        // fileName carries no directory, so the full path is simply the cache folder, a slash and
        // the name.
        return GetTempDirectoryPath() + "/" + fileName;
    }

    /// <summary>
    /// テンポラリフォルダのパスを取得する
    /// </summary>
    /// <returns>フォルダフルパス</returns>
    private string GetTempDirectoryPath() {
        return Application.temporaryCachePath;
    }

    /// <summary>
    /// 作成した一時ファイルを削除する
    /// </summary>
    public void DeleteFile(int item_no) {
        try {
            // ファイルリストにあるかどうかチェック
            var thumbnail = GetThumbnail(item_no);
            // Entries that were never written are left alone. The entry stays in the list after
            // deletion, so GetThumbnail still finds it and FileWriteThumbnail can write its bytes
            // again.
            if(thumbnail == null || !thumbnail.isFile) {
                // リストにないのでファイル書き出しされていない
                return;
            }

            // ファイル削除
            var full_path = GetTempFileFullPath(thumbnail.fileName);
            File.Delete(full_path);
            // Cleared so that a repeated DeleteFile, or OnDestroy, does not touch the path again.
            thumbnail.isFile = false;
        }
        catch(Exception) {
        }
    }

    /// <summary>
    /// サムネイルのファイルパスを返す
    /// </summary>
    /// <returns>指定したサムネイルのフルパス</returns>
    public string GetFilePath(int item_no) {
        var thumbnail = GetThumbnail(item_no);
        // Builds the path without checking isFile, so it may name a file that was never written or
        // was already deleted.
        return GetTempFileFullPath(thumbnail.fileName);
    }

    /// <summary>
    /// サムネイルを取得する
    /// </summary>
    /// <param name="item_no">契約番号</param>
    /// <returns>サムネイル</returns>
    public Thumbnail GetThumbnail(int item_no) {
        for(int i = 0; i < m_ThumbnailList.Count; ++i) {
            // This is a linear scan, and the first match wins.
            if(m_ThumbnailList[i].item_no == item_no) {
                return m_ThumbnailList[i];
            }
        }
        // A null result means no thumbnail exists for this number; CreateThumbnail uses this to
        // decide whether to render.
        return null;
    }

    /// <summary>
    /// 機材のマージン(余白)を処理を行う
    /// </summary>
    /// <param name="src">元のテクスチャ</param>
    /// <param name="trim_w">切り落とす横幅</param>
    /// <param name="trim_h">切り落とす高さ</param>
    /// <returns>トリミング後のテクスチャ</returns>
    private Texture2D Trimming(Texture2D src, int trim_w, int trim_h) {
        // The result is trim_w narrower and trim_h shorter. GetPixels32 lists rows from bottom to
        // top, so skipping the first trim_h rows drops the bottom of the image. Copying dst.width
        // pixels from column 0 drops the rightmost trim_w columns. Example: 320x300 with (0, 100)
        // keeps source rows 100..299 as a 320x200 texture.
        Texture2D dst = new Texture2D(src.width - trim_w, src.height - trim_h);
        var src_pixels = src.GetPixels32();
        var dst_pixels = new Color32[dst.width * dst.height];
        for(int y = 0; y < dst.height; y++) {
            Array.Copy(src_pixels, ((y + trim_h) * src.width) + 0, dst_pixels, (y * dst.width), dst.width);
        }
        dst.SetPixels32(dst_pixels);
        dst.Apply();
        return dst;
    }

    /// <summary>
    /// アルファブレンド
    /// </summary>
    /// <param name="src">前景（模様）</param>
    /// <param name="dst">背景（チェック柄）</param>
    /// <returns>結果（それっぽいの）</returns>
    private Texture2D AlphaBlend(Texture2D src, Texture2D dst) {
        var s = src.GetPixels32();
        var d = dst.GetPixels32();
        var c = Mathf.Max(s.Length, d.Length);
        var c_array = new Color[c];
        for(int i = 0; i < c; i++) {
            var s_c = s[i % (src.width * src.height)];
            var d_c = d[(( i % src.width) % dst.width) + (dst.width * ((i / src.width) % dst.height))];
            float alpha = s_c.a / 255f;
            c_array[i] = new Color(
                    ((s_c.r * (alpha)) + (d_c.r * (1 - alpha))) / 255f,
                    ((s_c.g * (alpha)) + (d_c.g * (1 - alpha))) / 255f,
                    ((s_c.b * (alpha)) + (d_c.b * (1 - alpha))) / 255f);
        }
        var o = new Texture2D(src.width, src.height, TextureFormat.RGB24, false);
        o.SetPixels(c_array);
        o.Apply();
        return o;
    }

    /// <summary>
    /// アルファブレンド
    /// </summary>
    /// <param name="src">前景（模様）</param>
    /// <param name="dst">背景（チェック柄）</param>
    /// <returns>結果（それっぽいの）</returns>
    private Texture2D AlphaBlend2(Texture2D src, Texture2D dst) {
        // Loops over the background's pixels, so the output always has the checker's size whatever
        // the foreground size.
        var s = src.GetPixels32();
        var d = dst.GetPixels32();
        var c = d.Length;
        var c_array = new Color[c];
        for(int i = 0; i < c; i++) {
            var x = i % dst.width;
            var y = (i / dst.width) % dst.height;
            // Integer centring offset. Example: on a 320x320 checker, a 320x100 foreground gets a
            // vertical offset of 110 and lands on rows 110..209.
            var sx = x - (dst.width - src.width) / 2;
            var sy = y - (dst.height - src.height) / 2;
            var s_c = new Color32(0, 0, 0, 0);
            // Outside the centred foreground area, and where a larger foreground is cropped, the
            // pixel counts as fully transparent and the checker shows through.
            if(0 <= sx && sx < src.width && 0 <= sy && sy < src.height) {
                s_c = s[sx + (sy * src.width)];
            }
            var d_c = d[i % (dst.width * dst.height)];
            // Each channel is (s*a + d*(1 - a)) / 255. Alpha 0 gives the checker colour, 255 gives
            // the foreground colour, and 128 gives roughly half of each.
            float alpha = s_c.a / 255f;
            c_array[i] = new Color(
                    ((s_c.r * (alpha)) + (d_c.r * (1 - alpha))) / 255f,
                    ((s_c.g * (alpha)) + (d_c.g * (1 - alpha))) / 255f,
                    ((s_c.b * (alpha)) + (d_c.b * (1 - alpha))) / 255f);
        }
        // The format is RGBA32, but the three-argument Color sets alpha to 1, so the result is
        // opaque.
        var o = new Texture2D(dst.width, dst.height, TextureFormat.RGBA32, false);
        o.SetPixels(c_array);
        o.Apply();
        return o;
    }
}
