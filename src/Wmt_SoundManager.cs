/*
 * Plays and controls game audio from one persistent object: one BGM channel, a pool of 32
 * sound-effect channels and 8 voice channels, each an AudioSource added to this object in Awake.
 * Callers pick clips by index into the BGM, SE and Voice arrays set in the inspector. PlaySE hands
 * back the AudioSource it used, which can later be passed to StopSE, PauseSE or ResumeSE, while
 * SEpause records per channel which sources were paused here so a global resume restarts just
 * those. Every frame, Update pushes the shared SoundVolume settings onto all sources.
 */
using UnityEngine;

public class Wmt_SoundManager : MonoBehaviour {
	protected static Wmt_SoundManager instance;
	AudioSource BGMsource;
	bool BGMpause;
	public AudioClip[] BGM;	//BGM音配列
	AudioSource[] SEsources = new AudioSource[32];
	bool[] SEpause = new bool[32];
	public AudioClip[] SE;	//SE音配列
	AudioSource[] VoiceSources = new AudioSource[8];
	public AudioClip[] Voice; //声
	public SoundVolume volume = new SoundVolume();	//音量一括設定


	/// <summary>
	/// シングルトン初期化
	/// </summary>
	public static Wmt_SoundManager Instance {
	get {
	if (instance == null) {
	// Looked up on first access and cached; Awake does not assign it, so the getter returns
	// whichever Wmt_SoundManager the scene search finds.
	instance = (Wmt_SoundManager)FindObjectOfType( typeof(Wmt_SoundManager) );
	}
	return instance;
	}
	}

	void Awake(){
		// SoundManagerが複数あれば自身を破棄
		GameObject[] soundManager = GameObject.FindGameObjectsWithTag("SoundManager");
		// Counts objects tagged SoundManager, so this object must carry that tag; when another
		// copy already exists this one destroys itself, otherwise it is kept across scene loads.
		if (soundManager.Length>1){
			Destroy(this.gameObject);
		}else{
			// SoundManagerは破棄されなくする
			DontDestroyOnLoad(this.gameObject);
		}

		//BGM用AudioSourceコンポーネント生成
		BGMsource = this.gameObject.AddComponent<AudioSource>();
		BGMsource.loop = false;
		BGMsource.playOnAwake = false;
		// The muted start is overwritten by Update from volume.Mute each frame.
		BGMsource.mute = true;
		BGMpause = false;

		//SE用AudioSourceコンポーネント生成
		for (int i=0; i<SEsources.Length; i++)
		{
			SEsources[i] = this.gameObject.AddComponent<AudioSource>();
			// SEpause runs parallel to SEsources by index.
			SEpause[i] = false;
		}

		//Voice用AudioSourceコンポーネント生成
		for (int i=0; i<VoiceSources.Length; i++)
		{
			VoiceSources[i] = this.gameObject.AddComponent<AudioSource>();
		}
	}

	
	//音量を設定する
	void Update(){
		BGMsource.mute = volume.Mute;
		foreach (AudioSource source in SEsources){ 
			source.mute = volume.Mute;
		}
		foreach (AudioSource source in VoiceSources){ 
			source.mute = volume.Mute;
		}
		// Each category is scaled by the master volume: BGM 0.5 with master 0.8 plays at 0.4.
		BGMsource.volume = volume.BGM * volume.MasterVolume;
		foreach (AudioSource source in SEsources){ 
			source.volume = volume.SE * volume.MasterVolume;
		}
		foreach (AudioSource source in VoiceSources){ 
			source.volume = volume.Voice * volume.MasterVolume;
		}
	}

    #region BGM

    //BGMの再生
    public void PlayBGM(int index, ulong delay=0, bool loop=false){
        // Out-of-range indexes are ignored.
        if (0 > index || BGM.Length <= index){
            return;
        }

        // Requesting the clip already loaded does nothing, so the track does not restart and its
        // loop setting is not changed.
        if (BGMsource.clip == BGM[index]) {
            return;
        }
        BGMsource.Stop();
		BGMsource.clip = BGM[index];
		// This Play overload takes its delay in samples, so delay is treated as seconds and
		// multiplied by the clip's frequency: 2 at 44100 Hz gives 88200.
		BGMsource.Play(((ulong)BGMsource.clip.frequency*delay));
		BGMsource.loop = loop;
		BGMpause = false;
	}
	//BGMの停止
	public void StopBGM () {
		BGMsource.Stop();
		// Clearing the clip lets the same index be started again by PlayBGM.
		BGMsource.clip = null;
	}
	//BGMの一時停止
	public void PauseBGM () {
		// The flag makes repeated pauses do nothing, and ResumeBGM acts only after a pause set it.
		if (BGMpause==false){
			BGMsource.Pause();
			BGMpause = true;
		}
	}
	//ポーズしたBGMの再開
	public void ResumeBGM () {
		if (BGMpause==true){
			BGMsource.Play();
			BGMpause = false;
		}
	}
	//BGMのタイムカウント秒数を取得する
	public float GetBGMTime () {
		float bgmTime = 0.0f;
		// A paused track still reports its position; otherwise a track that is not playing reads
		// 0.
		if(BGMsource.isPlaying || BGMpause)
		{
			bgmTime = (float)BGMsource.time;
		}
		return bgmTime;
	}
	//BGMの音量を設定する
	public void SetBGMVolume (float bgmVolume=1.0f) {
		volume.BGM = bgmVolume;
	}

	public float GetBGMVolume () {
		return volume.BGM;
	}

	public float GetDefaultBGMVolume () {
		return volume.GetDefaultBGMVolume();
	}

	//BGM再生中か
	public bool IsPlayBGM () {
		// A paused track counts as playing.
		return BGMsource.isPlaying || BGMpause;
	}

	#endregion BGM

	#region SE

	//SEの再生
	//（再生されているSEが32音以上のときは再生しない）
	public AudioSource PlaySE(MatchSEEnum index, ulong delay=0, bool loop=false){
		if (0 > (int)index || SE.Length <= (int)index){
			return null;
		}

        int i = 0;
		// Takes the first source not currently playing; when all 32 are busy the sound is dropped
		// and null is returned.
		foreach (AudioSource source in SEsources){ 
			if(!source.isPlaying)
			{
				source.clip = SE[(int)index];
				source.loop = loop;
				// Unlike PlayBGM, delay is passed straight to Play without scaling by the clip's
				// frequency.
				source.Play(delay);
				SEpause[i] = false;
				// The returned source is the handle callers pass to StopSE, PauseSE and ResumeSE.
				return source;
			}
            ++i;
		}
		return null;
	}

    //SEの停止
    //stopSourceがnullの時は全部停止
    public void StopSE(AudioSource stopSource = null)
    {
        // null stops and clears every SE channel.
        if (stopSource == null)
        {
            foreach (AudioSource source in SEsources){ 
                source.Stop();
                source.clip = null;
            }
        }
        else
        { 
            stopSource.Stop();
            stopSource.clip = null;
        }
    }
	//SEの一時停止
	//pauseSourceがnull時は再生中の音を全停止
	public void PauseSE(AudioSource pauseSource=null){
		int i = 0;
		// With null, only sources that are playing are paused and flagged; with a given source, it
		// is paused and its flag set if it belongs to the pool.
		if (pauseSource==null){
			foreach (AudioSource source in SEsources){ 
				if (source.isPlaying){
					source.Pause();
					SEpause[i] = true;
				}
				i++;
			}
		}else{
			pauseSource.Pause();
			foreach (AudioSource source in SEsources){
				if (pauseSource==source){
					SEpause[i] = true;
					break;
				}
				i++;
			}
		}
	}
	//ポーズしたSEの再開
	//resumeSourcenull時は再生中の音を全再開する
	public void ResumeSE(AudioSource resumeSource=null){
		int i = 0;
		// With null, only sources flagged as paused here are restarted; with a given source, it is
		// played regardless and its flag cleared.
		if (resumeSource==null){
			foreach (AudioSource source in SEsources){ 
				if (SEpause[i]){
					source.Play();
					SEpause[i] = false;
				}
				i++;
			}
		}else{
			resumeSource.Play();
			foreach (AudioSource source in SEsources){ 
				if(resumeSource==source){
					SEpause[i] = false;
					break;
				}
				i++;
			}
		}
	}
	//指定したSE再生中か
	public bool IsPlaySE(int index){
		if (0 > index || SE.Length <= index){
			return false;
		}
		foreach (AudioSource source in SEsources){
			// Only the first source holding this clip decides the answer, even if it has finished
			// and another source is playing the same clip.
			if(source.clip==SE[index]){
				return source.isPlaying;
			}
		}
		return false;
	}
	//SEどれか再生中か
	public bool IsPlaySE(){
		foreach (AudioSource source in SEsources){ 
			if(source.isPlaying){
				return true;
			}
		}
		return false;
	}
	//SEの音量を設定する
	public void SetSEVolume (float seVolume=1.0f) {
		volume.SE = seVolume;
	}

	#endregion SE

	#region Voice

	/// <summary>
	/// ボイスの再生
	/// </summary>
	public void PlayVoice(int index, ulong delay=0){
        if (0 > index || Voice.Length <= index){
            return;
        }

		// Uses the first idle voice channel; with all 8 busy the voice is skipped.
		foreach (AudioSource source in VoiceSources){ 
			if (!source.isPlaying){
				source.clip = Voice[index];
				source.Play(delay);
				return;
			}
		}
		return;
	}
	//ボイスの停止
	public void StopVoice () {
		foreach (AudioSource source in VoiceSources){ 
				source.Stop();
				source.clip = null;
		}
	}

	#endregion Voice
}

[System.Serializable] 
public class SoundVolume
{
	public bool Mute;
	private float DefaultBGM;
	public float MasterVolume = 1.0f;	//音全体
	public float BGM = 1.0f;	//BGM
	public float Voice = 1.0f;	//VOICE
	public float SE = 1.0f;	//SE

	public SoundVolume ()
	{
		// Field initializers run before the constructor body, so this captures 1.0; later changes
		// to BGM, from SetBGMVolume or the inspector, leave it unchanged.
		DefaultBGM = BGM;
	}
	
	public float GetDefaultBGMVolume () {
		return DefaultBGM;
	}
}
