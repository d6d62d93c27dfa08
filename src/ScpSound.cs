/*
 * Manages a fixed pool of AudioSources split by index into BGM, SE and VOICE slots, plus one extra
 * source for the message SE. Play methods take the first idle slot of the requested type, load a
 * clip from an asset bundle, Resources or a custom file, and reset that slot's fade state. Stop
 * and Pause either act at once or record a fade that Update, called each frame, advances by
 * Time.deltaTime. Streamed MP3 slots use the source from Menu_SoundManager kept in m_source_MP3,
 * and the fade loops pick it instead of m_source. After Delete every public call does nothing.
 */
using UnityEngine;
using System.IO;

public class ScpSound
{
    /// <summary>
    /// Per-slot state: the source, its fixed type, a stop fade and a pause fade, each with elapsed
    /// seconds and a duration; a duration above zero is what makes Update run that fade.
    /// </summary>
    private class Param
    {
        /// <summary>
        /// Resources is the default set by Init, and Stop(int, AudioSource) returns an ExternalMP3
        /// slot to it; only Resources clips are released with Resources.UnloadAsset.
        /// </summary>
        public enum SourceKind
        {
            Resources,	// 設定済みのクリップを再生中
            External,	// リソース外のファイルから (MP3 で Android 不調の回避用)
            ExternalMP3	// リソース外のファイルから MP3 ストリーミング専用

        };

        public AudioSource m_source;
        public StoryScpWork.SND_TYPE m_type;

        /// <summary>
        /// Stop fade: the volume when it began, seconds elapsed, and total seconds.
        /// </summary>
        public float m_stop_start;
        public float m_stop_frame;
        public float m_stop_frame_end;

        /// <summary>
        /// Pause fade: the volumes faded from and to, the direction (true pauses, false resumes),
        /// elapsed and total seconds, and the playback time a non-looping source is held at while
        /// paused.
        /// </summary>
        public float m_pause_start;
        public float m_pause_end;
        public bool m_pause_sw;
        public float m_pause_frame;
        public float m_pause_frame_end;
        public float m_pause_time;

        /// <summary>
        /// Set only by Play_CustomSound for .mp3 files and cleared by Stop; while the slot is
        /// ExternalMP3 and this is set, Play treats the slot as busy even if m_source is idle.
        /// </summary>
        public AudioSource m_source_MP3;	// for ExternalMP3
        public SourceKind m_source_kind;

        public Param(AudioSource source, StoryScpWork.SND_TYPE type)
        {
            m_source = source;
            m_type = type;
            Init();
        }

        /// <summary>
        /// Clears both fades and marks the slot as Resources; m_source, m_type and m_source_MP3 are
        /// kept, so callers that play a custom file set the kind after calling Init.
        /// </summary>
        public void Init()
        {
            m_stop_start = 0.0f;
            m_stop_frame = 0.0f;
            m_stop_frame_end = 0.0f;

            m_pause_start = 0.0f;
            m_pause_end = 0.0f;
            m_pause_sw = false;
            m_pause_frame = 0.0f;
            m_pause_frame_end = 0.0f;
            m_pause_time = 0.0f;

            m_source_kind = SourceKind.Resources;
        }
    };

    /// <summary>
    /// Slots ordered BGM, then SE, then VOICE; a slot's type never changes after construction.
    /// </summary>
    private Param[] m_param;

    /// <summary>
    /// Used only by PlayMsgSe and the end of Update; the Play, Stop and Pause methods loop over
    /// m_param only and never touch it.
    /// </summary>
    private Param m_param_msg;

    // サウンドの初期化
    public ScpSound(GameObject obj, int bgm_max, int se_max, int voice_max)
    {
        // With bgm_max 2, se_max 4 and voice_max 1 there are 7 slots: 0-1 BGM, 2-5 SE, 6 VOICE.
        m_param = new Param[bgm_max + se_max + voice_max];
        for (int i = 0, imax=m_param.Length; i < imax; i++)
        {
            StoryScpWork.SND_TYPE t;
            if (i < bgm_max)
            {
                t = StoryScpWork.SND_TYPE.BGM;
            }
            else if (i < bgm_max + se_max)
            {
                t = StoryScpWork.SND_TYPE.SE;
            }
            else
            {
                t = StoryScpWork.SND_TYPE.VOICE;
            }
            // Each slot gets its own new AudioSource component on obj.
            m_param[i] = new Param(obj.AddComponent<AudioSource>(), t);
        }

        // メッセージ表示ごとに再生する SE 用に別格でもう一つ用意する
        m_param_msg = new Param(obj.AddComponent<AudioSource>(), StoryScpWork.SND_TYPE.SE);

        // If the bundle fails to load, the message source's clip stays unset.
        AssetBundle ab = AssetBundle.LoadFromFile("dlc_assets/drariren_story1/audio/scp_msg_se");
        if (ab != null)
        {
            m_param_msg.m_source.clip = ab.LoadAsset<AudioClip>("scp_msg_se");
            // Unload(false) releases the bundle but keeps the loaded clip usable.
            ab.Unload(false);
        } 
    }

    // オーディオパラメータ解放
    private void DeleteParam(Param p)
    {
        // Only Resources clips are unloaded; clips from bundles or custom files are just detached
        // before the component is destroyed.
        if (p.m_source != null)
        {
            if (p.m_source.clip != null)
            {
                if (p.m_source_kind == Param.SourceKind.Resources)
                {
                    Resources.UnloadAsset(p.m_source.clip);
                }
                p.m_source.clip = null;
            }
            Object.Destroy(p.m_source);
            p.m_source = null;
        }
    }
    
    // サウンド解放
    public void Delete()
    {
        if (m_param != null)
        {
            for (int i = 0, imax=m_param.Length; i < imax; i++)
            {
                DeleteParam(m_param[i]);
            }
            m_param = null;
        }

        if (m_param_msg != null)
        {
            DeleteParam(m_param_msg);
            m_param_msg = null;
        }
    }

    // 再生
    // type: オーディオのタイプ
    // path: リソースパス
    // dlc_asset: アセットバンドルからロード (ファイル名とアセット名は一緒に)
    // loop: ループ
    // return: 0〜確保した AudioSource のオブジェクト
    private AudioSource Play(StoryScpWork.SND_TYPE type, string path, bool dlc_asset, bool loop = false)
    {
        // Searches the slots of the given type in index order; returns null and plays nothing when
        // every one is busy or after Delete.
        if (m_param != null)
        {
            for (int i = 0, imax=m_param.Length; i < imax; i++)
            {
                if (m_param[i].m_type != type)
                {
                    continue;
                }

                AudioSource source = m_param[i].m_source;
                // A slot is free when its source is idle and it is not holding an MP3 stream.
                if (source != null && source.isPlaying == false
                    && (m_param[i].m_source_kind != Param.SourceKind.ExternalMP3 || m_param[i].m_source_MP3 == null))
                {
                    AssetBundle ab = null;
                    if (dlc_asset)
                    {
                        // The asset inside the bundle must be named like the file, e.g. path
                        // ending in scp_bgm005 loads asset scp_bgm005.
                        ab = AssetBundle.LoadFromFile(path);

                        if (ab != null)
                        {
                            source.clip = ab.LoadAsset<AudioClip>(Path.GetFileName(path));
                        }
                    }
                    else 
                    {
                        source.clip = Resources.Load<AudioClip>(path);
                    }

                    source.loop = loop;
                    // Every new sound starts at the type's initial volume, which later fades and
                    // resumes restore.
                    source.volume = StoryScpWork.GetInitVolume(type);
                    source.time = 0.0f;
                    source.Play();
                    if (ab != null)
                    {
                        // Unloaded only after Play so the clip taken from the bundle stays usable.
                        ab.Unload(false);
                    }
                    // パラメータリセット
                    m_param[i].Init();
                    return source;
                }
            }
        }
        return null;
    }
 
	// カスタム音源
	// type: オーディオのタイプ
    // path: ファイルパス
    // loop: ループ
    // return: 0〜確保した AudioSource のオブジェクト
	private AudioSource Play_CustomSound(StoryScpWork.SND_TYPE type, string fn, bool loop = false)
	{
        // Same slot search as Play, but only m_source.isPlaying decides if a slot is free.
        if (m_param != null)
        {
            for (int i = 0, imax=m_param.Length; i < imax; i++)
            {
                if (m_param[i].m_type != type)
                {
                    continue;
                }

                AudioSource source = m_param[i].m_source;
                if (source != null && source.isPlaying == false)
                {
                    // The extension is compared in lower case, so Song.MP3 also takes the stream
                    // path.
                    string ext = Path.GetExtension(fn).ToLower();
                    if (ext == ".mp3")
                    {
						float vol = StoryScpWork.GetInitVolume(type);
						// From here source is the manager's source, not the slot's own, and may be
						// null.
						source = Menu_SoundManager.inst.PlayCustomSound_MP3(fn, vol);

                        if (source != null)
                        {
							m_param[i].m_source_MP3 = source;
                            source.loop = loop;
                            source.volume = vol;
                            source.time = 0.0f;
                        }

                        // パラメータリセット
                        m_param[i].Init();

                        // Set after Init because Init resets the kind; it is set even when no MP3
                        // source came back.
                        m_param[i].m_source_kind = Param.SourceKind.ExternalMP3;
                    }
                    else
                    {
                        // Non-MP3 files load into the slot's own source and are marked External,
                        // so Stop and DeleteParam never call Resources.UnloadAsset on them.
                        source.clip = Menu_SoundManager.LoadCustomSound(fn);
                        source.loop = loop;
                        source.volume = StoryScpWork.GetInitVolume(type);
                        source.time = 0.0f;
                        source.Play();
                        // パラメータリセット
                        m_param[i].Init();

                        m_param[i].m_source_kind = Param.SourceKind.External;
                    }
                    
                    // For .mp3 files this is the manager's source, which may be null.
                    return source;
                }
            }
        }
        return null;
	}    

    // BGM 再生 (0〜) プリセット
    public AudioSource PlayBgm(int id)
    {
        // id 5 formats to scp_bgm005 in the audio bundle folder; ids above 999 keep all their
        // digits. BGM always loops.
        return Play(StoryScpWork.SND_TYPE.BGM, "dlc_assets/drariren_story1/audio/" + string.Format("scp_bgm{0:D3}", id), true, true);
    }

    // BGM 再生 (ファイル名直接 / path: Resources フォルダ配下のフォルダも含めた全パス)
    public AudioSource PlayBgm(string path)
    {
        // Loads through Resources, so the clip is unloaded with Resources.UnloadAsset on stop.
        return Play(StoryScpWork.SND_TYPE.BGM, path, false, true);
    }
 
    // BGM 再生 (ファイル名直接 / path: Resources フォルダからのフルパス + アセット名)
    public AudioSource PlayBgm_FromAssetBundle(string path)
    {
        // The file name of path doubles as the asset name inside the bundle.
        return Play(StoryScpWork.SND_TYPE.BGM, path, true, true);
    }
    
    // BGM 再生 (カスタム音源 / fn: ファイル名)
    public AudioSource PlayBgm_CustomSound(string path)
    {
        // Custom BGM is always looped.
        return Play_CustomSound(StoryScpWork.SND_TYPE.BGM, path, true);
    } 
    
    // SE 再生 (0〜)	
    public AudioSource PlaySe(int id, bool loop)
    {
        // The caller chooses whether the SE loops.
        return Play(StoryScpWork.SND_TYPE.SE, "dlc_assets/drariren_story1/audio/" + string.Format("scp_se{0:D3}", id), true, loop);
    }

    // VOICE 再生 (0〜)	
    public AudioSource PlayVoice(int id)
    {
        // Voice never loops, so Update stops the slot and releases its clip once it finishes.
        return Play(StoryScpWork.SND_TYPE.VOICE, "dlc_assets/drariren_story1/audio/" + string.Format("scp_voice{0:D3}", id), true, false);
    }

    // メッセージ表示用
    public void PlayMsgSe()
    {
        if (m_param_msg != null)
        {
            // Restarts the clip from the beginning on each call, even if it is still playing.
            AudioSource source = m_param_msg.m_source;
            if (source != null)
            {
                // Volume comes from the SE option as a percentage, e.g. 80 gives 0.8, not from
                // GetInitVolume.
                source.loop = false;
                // 設定で SE の音量を決定
                source.volume = SaveData.GetInst().optionSettings.seVol / 100f;
                source.time = 0.0f;
                source.Play();
            }
        }
    }

    // 停止
    private void Stop(int idx, AudioSource audio)
    {
        // Stopping a stream is left to Menu_SoundManager, and resetting the kind frees the slot
        // for Play again.
        if (m_param[idx].m_source_kind == Param.SourceKind.ExternalMP3)
        {
            Menu_SoundManager.StopBGM_MP3();
            m_param[idx].m_source_MP3 = null;
            m_param[idx].m_source_kind = Param.SourceKind.Resources;
        }
        else
        {
            // The clip is released only if no other playing slot shares it.
            audio.Stop();
            if (audio.clip != null)
            {
                // 他で使用していない場合は AudioClip のリソースをアンロード
                for (int i = 0, imax=m_param.Length; i < imax; i++)
                {
                    if (i == idx)
                    {
                        continue;
                    }

                    AudioSource source = m_param[i].m_source;
                    if (source != null && source.clip != null && source.isPlaying)
                    {
                        // Another slot still plays the same clip, e.g. the same SE started twice,
                        // so return early and leave the clip assigned.
                        if (audio.clip == source.clip)
                        {
                            // 他で使用中
                            return;
                        }
                    }
                }

                // Only Resources clips are unloaded; bundle and custom-file clips are only
                // detached.
                if (m_param[idx].m_source_kind == Param.SourceKind.Resources)
                {
                    Resources.UnloadAsset(audio.clip);
                }
                // With no clip, Update, Pause and Stop(type) skip this slot from now on.
                audio.clip = null;
            }
        }
    }
    
    // 停止
    private void Stop(StoryScpWork.SND_TYPE type, float frame)
    {
        // Runs after Delete would find no slots, so it returns at once.
        if (m_param == null)
        {
            return;
        }
        
        for (int i = 0, imax=m_param.Length; i < imax; i++)
        {
            if (m_param[i].m_type != type)
            {
                continue;
            }

            // Streamed MP3 slots are faded through the manager's source, not m_source.
            if (m_param[i].m_source_kind == Param.SourceKind.ExternalMP3)
            {
                AudioSource source = m_param[i].m_source_MP3;

                if (source != null && source.clip != null)
                {
                     // The fade starts from the current volume: e.g. 0.8 with frame 2 is 0.4 after
                     // one second. A negative frame neither stops now nor starts a fade, since
                     // Update only fades when the duration is above zero.
                     m_param[i].m_stop_start = source.volume;
                     m_param[i].m_stop_frame = 0.0f;
                     m_param[i].m_stop_frame_end = frame;

                    // Zero means stop now; the recorded fade then stays idle because Stop clears
                    // the clip.
                    if (frame == 0.0f)
                    {
                        Stop(i, source);
                    }
                }
            }
            else
            { 
                AudioSource source = m_param[i].m_source;

                if (source != null && source.clip != null)
                {
                     m_param[i].m_stop_start = source.volume;
                     m_param[i].m_stop_frame = 0.0f;
                     m_param[i].m_stop_frame_end = frame;

                    if (frame == 0.0f)
                    {
                        Stop(i, source);
                    }
                }
            }
        }
    }
            
    // BGM 停止 (バックログとか)
    public void StopBgm(float frame)
    {
        Stop(StoryScpWork.SND_TYPE.BGM, frame);
    }
    
    // SE 停止 (バックログとか)
    public void StopSe(float frame)
    {
        Stop(StoryScpWork.SND_TYPE.SE, frame);
    }
    
    // VOICE 停止 (バックログとか)
    public void StopVoice(float frame)
    {
        Stop(StoryScpWork.SND_TYPE.VOICE, frame);
    }

    // ポーズ
    private void Pause(StoryScpWork.SND_TYPE type, bool sw, float frame)
    {
        // Pause and resume for every slot of one type that has a clip.
        if (m_param == null)
        {
            return;
        }
        
        for (int i = 0, imax=m_param.Length; i < imax; i++)
        {
            if (m_param[i].m_type != type)
            {
                continue;
            }

            AudioSource source;
            if (m_param[i].m_source_kind == Param.SourceKind.ExternalMP3)
            {
                source = m_param[i].m_source_MP3;
            }
            else
            {
                source = m_param[i].m_source;
            }

            if (source != null && source.clip != null)
            {
                // Marks a resume issued while a pause fade is still running, when the source was
                // never actually paused or held.
                bool doing = false;
                if (!sw)
                {
                    // 復帰する場合
                    if (m_param[i].m_pause_frame_end > 0.0f)
                    {
                        // 実行中にポーズ
                        doing = true;
                    }
                }

                // Each call replaces any pause fade in progress.
                m_param[i].m_pause_start = 0.0f;
                m_param[i].m_pause_end = 0.0f;
                m_param[i].m_pause_sw = sw;
                m_param[i].m_pause_frame = 0.0f;
                m_param[i].m_pause_frame_end = frame;

                if (frame == 0.0f)
                { 
                    if (sw)
                    {
                        // ポーズ
						if (source.loop)
						{
		                    // Looping sources are really paused.
		                    source.Pause();
							m_param[i].m_pause_time = 0.0f;
						}
						else
						{
		                    // Non-looping sources are muted instead, and their time saved so
		                    // Update can hold them at it.
		                    source.volume = 0.0f;
							m_param[i].m_pause_time = source.time;
						}
                    }
                    else
                    {
                        // 復帰
                        if (source.loop)
                        {
                            source.UnPause();
                        }
                        else
                        {
                            // Resuming restores the initial volume and jumps back to the saved
                            // time.
                            source.volume = StoryScpWork.GetInitVolume(type);
                            source.time = m_param[i].m_pause_time;
                        }
                    }
                }
                else
                {
                    // Fade out from the current volume to zero; the play time is saved by Update
                    // when the fade ends.
                    if (sw)
                    {
                        // ポーズ
                        m_param[i].m_pause_start = source.volume;
                        m_param[i].m_pause_end = 0.0f;
                        m_param[i].m_pause_time = 0.0f;
                    }
                    else
                    {
                        // 復帰
						if (!doing)
						{ // ポーズ中に復旧を出している場合は時刻をいじらない
							// The time is restored only if the earlier pause fade had finished,
							// because only then was the source paused or held.
							if (source.loop)
							{
								source.UnPause();
							}
							else
							{
								source.time = m_param[i].m_pause_time;
							}
						}

                        // Update's resume branch ramps from zero up to m_pause_end, so
                        // m_pause_start is unused here: with initial volume 1 and frame 0.5,
                        // volume is 0.5 after 0.25 seconds.
                        m_param[i].m_pause_start = source.volume;
                        m_param[i].m_pause_end = StoryScpWork.GetInitVolume(type);

                    }
                }
            }
        }
    }
    
    // ポーズ
    public void Pause(bool sw, float frame)
    {
        // Applies the same pause or resume to all three types.
        Pause(StoryScpWork.SND_TYPE.BGM, sw, frame);
        Pause(StoryScpWork.SND_TYPE.SE, sw, frame);
        Pause(StoryScpWork.SND_TYPE.VOICE, sw, frame);
    }
            
    // BGM ポーズ
    public void PauseBgm(bool sw, float frame)
    {
        // Only BGM slots pause or resume.
        Pause(StoryScpWork.SND_TYPE.BGM, sw, frame);
    }
    
    // SE ポーズ
    public void PauseSe(bool sw, float frame)
    {
        // Only SE slots pause or resume.
        Pause(StoryScpWork.SND_TYPE.SE, sw, frame);
    }
    
    // VOICE ポーズ
    public void PauseVoice(bool sw, float frame)
    {
        // Only VOICE slots pause or resume.
        Pause(StoryScpWork.SND_TYPE.VOICE, sw, frame);
    }

    // 更新 (時間進行させる)
    public void Update()
    {
        // Must be called every frame; fades advance by Time.deltaTime and finished non-looping
        // sounds are released here.
        if (m_param != null)
        {
            for (int i = 0, imax=m_param.Length; i < imax; i++)
            {
                Param p = m_param[i];

                AudioSource source;
                if (p.m_source_kind == Param.SourceKind.ExternalMP3)
                {
                    source = p.m_source_MP3;
                }
                else
                {
                    source = p.m_source;
                }

                if (source != null && source.clip != null)
                {
                    // Set when a fade finished this frame, so the rest of the loop body is
                    // skipped.
                    bool doing = false;
                    // A running stop fade takes priority over a pause fade.
                    if (p.m_stop_frame_end > 0.0f)
                    {
                        float frame_end = p.m_stop_frame_end;
                        p.m_stop_frame += Time.deltaTime;
                        if (p.m_stop_frame >= frame_end)
                        {
                            p.m_stop_frame = frame_end;
                            p.m_stop_frame_end = 0.0f;
                            source.volume = 0.0f;
                            // Volume goes to zero first, then Stop releases the clip so the slot
                            // is skipped on later frames.
                            Stop(i, source);
                            doing = true;
                        }
                        else
                        {
                            // Linear fade: start 0.6, end 3, elapsed 1.5 gives f 0.5 and volume
                            // 0.3.
                            float f = p.m_stop_frame / frame_end;
                            source.volume = Mathf.Clamp(p.m_stop_start * (1.0f - f), 0.0f, 1.0f);
                        }
                    }
                    else if (p.m_pause_frame_end > 0.0f)
                    {
                        float frame_end = p.m_pause_frame_end;
                        p.m_pause_frame += Time.deltaTime;
                        // At the end the target volume is set exactly; a pausing fade then pauses
                        // looping sources or saves the time of non-looping ones.
                        if (p.m_pause_frame >= frame_end)
                        {
                            p.m_pause_frame = frame_end;
                            p.m_pause_frame_end = 0.0f;
                            source.volume = p.m_pause_end;
                            if (p.m_pause_sw)
                            {
                                // ポーズ中
                                if (source.loop)
                                {
                                    source.Pause();
                                }
                                else
                                {
                                    p.m_pause_time = source.time;
                                }
                            }
                            doing = true;
                        }
                        else
                        {
                            float f = p.m_pause_frame / frame_end;
                            if (p.m_pause_sw)
                            {
                                // ポーズ中
                                source.volume = Mathf.Clamp(p.m_pause_start * (1.0f - f), 0.0f, 1.0f);
                            }
                            else
                            {
                                // ポーズから戻る
                                source.volume = Mathf.Clamp(p.m_pause_end * f, 0.0f, 1.0f);
                            }
                        }
                    }
                    
                    // Looping sources need no end check, and a slot whose fade just ended waits
                    // one frame.
                    if (source.loop || doing)
                    {
                        continue;
                    }

                    // A held non-looping source keeps playing silently, so its time is pinned back
                    // each frame after the fade.
                    if (p.m_pause_sw)
                    {
                        if (p.m_pause_frame_end == 0.0f)
                        { // フェードってポーズ中は time を止めない: フェードさせるのに都合がいい
                            source.time = p.m_pause_time;
                        }
                    }
                    else
                    {
                        // A finished non-looping sound is stopped here, which releases its clip
                        // and frees the slot.
                        if (!source.isPlaying)
                        {
                            // 停止
                            Stop(i, source);
                        }
                    }
                }
            }
        }

        // Stops the message SE once it has finished playing.
        if (m_param_msg != null)
        {   // メッセージ SE 停止管理
            Param p = m_param_msg;

            AudioSource source = p.m_source;
            if (source != null && source.clip != null)
            {
                if (!source.isPlaying)
                {
                    source.Stop();
                }
            }
        }
    }

    /// <summary>
    /// True while any slot with a clip still has a pause fade running, so the caller can wait for
    /// it to end.
    /// </summary>
    public bool IsUpdatePause()
    {
        if (m_param != null)
        {
            for (int i = 0, imax=m_param.Length; i < imax; i++)
            {
                Param p = m_param[i];

                AudioSource source;
                if (p.m_source_kind == Param.SourceKind.ExternalMP3)
                {
                    source = p.m_source_MP3;
                }
                else
                {
                    source = p.m_source;
                }

                if (source != null && source.clip != null)
                {
                    if (p.m_pause_frame_end > 0.0f)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
