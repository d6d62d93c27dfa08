/*
 * Four MonoBehaviour singletons cache Texture2D objects by string ID with reference counts, built
 * on the generic base at the end, whose instance property creates a GameObject on first use. The
 * parts and highlight managers load whole textures through PartsInfoManager and unload them with
 * Resources.UnloadAsset when the count reaches zero. The two clipping managers cut one cell out of
 * a source texture, borrowing the source with a matching Load and Release, and Destroy the new
 * textures they own. The parts clipping manager also keeps an uncounted thumbnail list. Base
 * OnDestroy clears the singleton and calls each subclass's Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cos_PartsTexResourceManager : Cos_ResourceManager<Cos_PartsTexResourceManager, string, Texture2D>
{
    // リソースの読み込み
    public Texture2D Load(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        // A first load enters the count at 0 and the increment below makes it 1. Two Loads of one
        // key leave 2, and two Releases are needed to unload it.
        if (!IsLoaded(key))
        {
            var resource = PartsInfoManager.GetInst().LoadPartsTex(key);
            m_Resources.Add(key, resource);
            m_RefCount.Add(key, 0);
        }

        m_RefCount[key]++;
        return m_Resources[key];
    }

    public void Release(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        // Releasing an unknown or already freed key is ignored, so extra Releases cannot drive a
        // count below zero on a removed entry.
        if (!IsLoaded(key))
        {
            return;
        }

        m_RefCount[key]--;

        // 参照してるものがいなくなったのでリソースを解放する
        if (m_RefCount[key] == 0)
        {
            Resources.UnloadAsset(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    // 全リソースの解放
    public void ReleaseAll()
    {
        // The keys are copied first because removing entries from a Dictionary while enumerating
        // it throws.
        var list = new List<string>(m_Resources.Keys);
        foreach (var key in list)
        {
            Resources.UnloadAsset(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    protected override void Destroy()
    {
        ReleaseAll();
    }
}

public class Cos_ClippingHighlightPartsTexResourceManager : Cos_ResourceManager<Cos_ClippingHighlightPartsTexResourceManager, string, Texture2D>
{
    //パーツテクスチャの参照回数をインクリメント
    public void Add(string key, Texture2D value)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        // Unlike Load, Add takes a texture the caller supplies and starts a new key directly at
        // count 1.
        if (!IsLoaded(key))
        {
            m_Resources.Add(key, value);
            m_RefCount.Add(key, 1);
        }
        else
        {
            m_RefCount[key]++;
        }
    }

    /// <summary>
    /// Only raises the count of a key already held; an unknown key is ignored and nothing is added.
    /// </summary>
    public void IncRefCount(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            return;
        }

        m_RefCount[key]++;
    }

    //パーツテクスチャの切り抜き
    public Texture2D Clip(Texture2D src, PartsTexEnum texEnum, int cell)
    {
        // RenderTexture にテクスチャを書き込む
        var rtex = RenderTexture.GetTemporary(src.width, src.height);
        // The source is blitted into a temporary RenderTexture, which is made active so ReadPixels
        // below reads from it.
        Graphics.SetRenderTarget(rtex);
        Graphics.Blit(src, rtex);

        // テクスチャを切り抜いて2Dテクスチャに張り付け
        var rect = FormRenderer.CalcPartsRect(texEnum, src.width, src.height, cell);
        // Mirrors y within the texture. For example, height 512, rect.y 128 and rect.height 64
        // give 512 - 128 - 64 = 320.
        rect.y = src.height - rect.y - rect.height;
        var tex = new Texture2D((int)rect.width, (int)rect.height);
        tex.ReadPixels(rect, 0, 0);
        tex.Apply();

        // 後片付け
        RenderTexture.ReleaseTemporary(rtex);
        // The temporary texture goes back to the pool, then the active render target is reset to
        // null.
        Graphics.SetRenderTarget(null);

        return tex;
    }

    /// <summary>
    /// The cache key is the ID alone. texEnum and cell matter only on the first load, so later
    /// calls with another cell return the clip already made.
    /// </summary>
    public Texture2D Load(string key, PartsTexEnum texEnum, int cell)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        if (!IsLoaded(key))
        {
            //メモリに読み込んでいない時はテクスチャを読み込んで参照回数を0で追加
            var tex = Cos_HighlightPartsTexResourceManager.instance.Load(key);
            // The source comes from the highlight manager and is released right after clipping. If
            // nothing else holds it, it is unloaded again at once.
            var new_tex = Clip(tex, texEnum, cell);
            m_Resources.Add(key, new_tex);
            m_RefCount.Add(key, 0);

            // 切り抜き元のテクスチャを解放する
            Cos_HighlightPartsTexResourceManager.instance.Release(key);

        }

        //IDで参照回数のインクリメントを行う
        m_RefCount[key]++;
        return m_Resources[key];
    }

    //パーツテクスチャの参照回数のデクリメント
    public void Release(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            return;
        }

        //キーの値のテスクチャの参照回数を減らす
        m_RefCount[key]--;

        // 参照してるものがいなくなったのでリソースを解放する
        if (m_RefCount[key] == 0)
        {
            // Clipped textures are created with new Texture2D, so they are destroyed rather than
            // unloaded as assets.
            UnityEngine.Object.Destroy(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    //テクスチャ配列をすべて開放する
    public void ReleaseAll()
    {
        var list = new List<string>(m_Resources.Keys);
        foreach (var key in list)
        {
            UnityEngine.Object.Destroy(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    protected override void Destroy()
    {
        ReleaseAll();
    }
}

public class Cos_ClippingPartsTexResourceManager : Cos_ResourceManager<Cos_ClippingPartsTexResourceManager, string, Texture2D>
{
    //サムネイル用リストクラス
    public class SumbnailTexInfo
    {
        public string texID;
        public Texture2D texture;
        public PartsTexEnum texEnum;
        /// <summary>
        /// Vertical position given at creation, compared with a requested y by
        /// GetSumbnailTexIDToRelease.
        /// </summary>
        public int posY;

        public SumbnailTexInfo(string tex_id, Texture2D tex, PartsTexEnum kind, int y)
        {
            texID = tex_id;
            texture = tex;
            texEnum = kind;
            posY = y;
        }
    }
    //サムネイル用リスト
    public List<SumbnailTexInfo> sumbnailList = new List<SumbnailTexInfo>();

    //パーツテクスチャの参照回数をインクリメント
    public void Add(string key, Texture2D value)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            m_Resources.Add(key, value);
            m_RefCount.Add(key, 1);
        }
        else
        {
            m_RefCount[key]++;
        }
    }

    public void IncRefCount(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            return;
        }

        m_RefCount[key]++;
    }

    //パーツテクスチャの切り抜き
    public Texture2D Clip(Texture2D src, PartsTexEnum texEnum, int cell)
    {
        // RenderTexture にテクスチャを書き込む
        var rtex = RenderTexture.GetTemporary(src.width, src.height);
        Graphics.SetRenderTarget(rtex);
        Graphics.Blit(src, rtex);

        // テクスチャを切り抜いて2Dテクスチャに張り付け
        var rect = FormRenderer.CalcPartsRect(texEnum, src.width, src.height, cell);
        rect.y = src.height - rect.y - rect.height;
        var tex = new Texture2D((int)rect.width, (int)rect.height);
        // Clamp wrap is set here; the highlight clipping manager's Clip leaves the default.
        tex.wrapMode = TextureWrapMode.Clamp;
        tex.ReadPixels(rect, 0, 0);
        tex.Apply();

        // 後片付け
        RenderTexture.ReleaseTemporary(rtex);
        Graphics.SetRenderTarget(null);

        return tex;
    }

    public Texture2D Load(string tex_id, PartsTexEnum texEnum, int cell)
    {
        if (string.IsNullOrEmpty(tex_id))
        {
            return null;
        }

        if (!IsLoaded(tex_id))
        {
            //メモリに読み込んでいない時はテクスチャを読み込んで参照回数を0で追加
            var tex = Cos_PartsTexResourceManager.instance.Load(tex_id);
            // Borrows the full texture from Cos_PartsTexResourceManager only for the duration of
            // the clip.
            var new_tex = Clip(tex, texEnum, cell);
            m_Resources.Add(tex_id, new_tex);
            m_RefCount.Add(tex_id, 0);

            // 切り抜き元のテクスチャを解放する
            Cos_PartsTexResourceManager.instance.Release(tex_id);
        }

        //IDで参照回数のインクリメントを行う
        m_RefCount[tex_id]++;
        return m_Resources[tex_id];
    }

    // テクスチャの情報を取得
    public SumbnailTexInfo GetSumbnailTexInfo(string tex_id)
    {
        if(string.IsNullOrEmpty(tex_id))
        {
            return null;
        }

        // Linear search that returns the first entry with a matching ID.
        for(int i = 0; i < sumbnailList.Count; i++)
        {
            if(string.Equals(tex_id,sumbnailList[i].texID))
            {
                return sumbnailList[i];
            }
        }

        return null;
    }

    //サムネイル用テクスチャの読み込み
    public Texture2D Load_Sumbnail(string tex_id, PartsTexEnum texEnum, int cell,int y)
    {
        if(string.IsNullOrEmpty(tex_id))
        {
            return null;
        }

        // Thumbnails carry no count. A repeat call returns the existing texture, and y is stored
        // only when the entry is first created.
        SumbnailTexInfo info = GetSumbnailTexInfo(tex_id);

        if (info == null)
        {
            var tex = Cos_PartsTexResourceManager.instance.Load(tex_id);
            var new_tex = Clip(tex, texEnum, cell);
            // 切り抜き元のテクスチャを解放する
            Cos_PartsTexResourceManager.instance.Release(tex_id);

            info = new SumbnailTexInfo(tex_id, new_tex, texEnum, y);
            sumbnailList.Add(info);
        }

        return info.texture;
    }

    //サムネイルのメモリ開放候補となるIDの取得
    public string GetSumbnailTexIDToRelease(int y)
    {
        //リストの要素数の格納
        int cnt = sumbnailList.Count;

        //要素数0または要素数1なら処理を飛ばす
        if (cnt == 0) { return null; }
        // With a single entry, that entry is the candidate whatever y is.
        if (cnt == 1) {return sumbnailList[0].texID; }

        //ここからは最低でも要素数2以上の時のみ
        int[] temp = new int[cnt];
        int[] temp2 = new int[cnt];

        //配列内の各IDのposYとyの値の差分の絶対値を取得し、
        //並び替えた際の要素番号を配列に格納
        for (int i = 0; i < sumbnailList.Count; i++)
        {
            // Distance from y. For posY 100, 400 and 250 with y 380, the distances are 280, 20 and
            // 130.
            int v = Mathf.Abs(sumbnailList[i].posY - y);
            temp2[i] = i;
            temp[i] = v;
        }

        //並び替え
        Misc.QuickSort_Int(temp, temp2, 1, 0, cnt - 1);

        // Only the ID is returned; the list is not changed and nothing is released here.
        return sumbnailList[temp2[0]].texID;
    }

    public IEnumerator LoadAsync(string key, PartsTexEnum texEnum, int cell, System.Action<Texture2D> onLoad)
    {
        if (string.IsNullOrEmpty(key))
        {
            yield break;
        }

        // Waits one frame per loop until the asynchronous request completes.
        var req = PartsInfoManager.GetInst().LoadPartsTex_Async(key);
        while (!req.isDone)
        {
            yield return null;  // 1フレーム待つ
        }

        // The loaded check comes after the wait, so a key cached in the meantime is reused and
        // only its count rises.
        if (!IsLoaded(key))
        {
            var tex = req.asset as Texture2D;
            var new_tex = Clip(tex, texEnum, cell);
            m_Resources.Add(key, new_tex);
            m_RefCount.Add(key, 0);
            // The source asset is unloaded directly here, not through Cos_PartsTexResourceManager.
            Resources.UnloadAsset(req.asset);
        }

        m_RefCount[key]++;
        //読み込み完了時のコールバックを実行する
        onLoad(m_Resources[key]);
    }

    //パーツテクスチャの参照回数のデクリメント
    public void Release(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            return;
        }

        m_RefCount[key]--;

        // 参照してるものがいなくなったのでリソースを解放する
        if (m_RefCount[key] == 0)
        {
            UnityEngine.Object.Destroy(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    //サムネイル用リソースの解放
    public void Release_Sumbnail(string tex_id)
    {
        if (string.IsNullOrEmpty(tex_id))
        {
            return;
        }

        SumbnailTexInfo info = GetSumbnailTexInfo(tex_id);

        if(info == null)
        {
            return;
        }

        // The texture is destroyed at once, however many callers received it from Load_Sumbnail.
        UnityEngine.Object.Destroy(info.texture);
        info.texture = null;
        sumbnailList.Remove(info);
    }

    //サムネ用リストをすべて開放する
    public void ReleaseAll_Sumbnail()
    {
        for(int i = 0; i < sumbnailList.Count;i++)
        {
            SumbnailTexInfo info = sumbnailList[i];
            UnityEngine.Object.Destroy(info.texture);
            info.texture = null;
        }

        // Cleared after the loop, since removing entries inside it would skip elements.
        sumbnailList.Clear();
    }

    // 全リソースの解放
    public void ReleaseAll()
    {
        var list = new List<string>(m_Resources.Keys);
        foreach (var key in list)
        {
            UnityEngine.Object.Destroy(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    protected override void Destroy()
    {
        ReleaseAll();
        // Frees both the counted cache and the thumbnail list.
        ReleaseAll_Sumbnail();
    }
}

public class Cos_HighlightPartsTexResourceManager : Cos_ResourceManager<Cos_HighlightPartsTexResourceManager, string, Texture2D>
{
    // リソースの読み込み
    public Texture2D Load(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        if (!IsLoaded(key))
        {
            var resource = PartsInfoManager.GetInst().LoadHighlightPartsTex(key);
            m_Resources.Add(key, resource);
            m_RefCount.Add(key, 0);
        }

        m_RefCount[key]++;
        return m_Resources[key];
    }

    public void Release(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        if (!IsLoaded(key))
        {
            return;
        }

        m_RefCount[key]--;

        // 参照してるものがいなくなったのでリソースを解放する
        if (m_RefCount[key] == 0)
        {
            Resources.UnloadAsset(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    // 全リソースの解放
    public void ReleaseAll()
    {
        var list = new List<string>(m_Resources.Keys);
        foreach (var key in list)
        {
            Resources.UnloadAsset(m_Resources[key]);
            m_Resources[key] = null;
            m_Resources.Remove(key);
            m_RefCount.Remove(key);
        }
    }

    protected override void Destroy()
    {
        ReleaseAll();
    }
}

public abstract class Cos_ResourceManager<T, TKey, TValue> : MonoBehaviour where T : Cos_ResourceManager<T, TKey, TValue> where TValue : class
{
    private static T s_Instance;

    public static T instance
    {
        get
        {
            // A destroyed Unity object compares equal to null, so a fresh GameObject and component
            // are made after destruction as well as on first access.
            if (s_Instance == null)
            {
                GameObject gameObject = new GameObject(typeof(T).Name);
                s_Instance = gameObject.AddComponent<T>();
            }

            return s_Instance;
        }
    }

    /// <summary>リソースリスト</summary>
    protected Dictionary<TKey, TValue> m_Resources = new Dictionary<TKey, TValue>();

    /// <summary>参照回数</summary>
    protected Dictionary<TKey, int> m_RefCount = new Dictionary<TKey, int>();

    // ロード済みかどうか
    public bool IsLoaded(TKey key)
    {
        // Only the resource dictionary is checked; each manager adds and removes keys in both
        // dictionaries together.
        return m_Resources.ContainsKey(key);
    }

    private void OnDestroy()
    {
        // Cleared before the subclass cleanup, so a later access to instance builds a new manager
        // instead of returning this destroyed one.
        s_Instance = null;

        Destroy();
    }

    protected abstract void Destroy();

}
