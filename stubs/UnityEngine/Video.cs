// Stand-in for the Unity engine (UnityEngine, UnityEngine.Video): MovieTexture and VideoPlayer only hold their
// state; no video is decoded. A player counts as playing from Play until Stop or the clip's length runs out.
using System;

namespace UnityEngine
{
	public sealed class MovieTexture : Texture
	{
		bool m_Playing;
		float m_Started;

		public bool loop { get; set; }
		public float duration { get; set; }
		public AudioClip audioClip { get; set; }
		public bool isPlaying
		{
			get { return m_Playing && (loop || Time.unscaledTime - m_Started < duration); }
		}
		public void Play() { if (!m_Playing) m_Started = Time.unscaledTime; m_Playing = true; }
		public void Pause() { m_Playing = false; }
		public void Stop() { m_Playing = false; m_Started = Time.unscaledTime; }
	}
}

namespace UnityEngine.Video
{
	public enum VideoRenderMode
	{
		CameraFarPlane = 0,
		CameraNearPlane = 1,
		RenderTexture = 2,
		MaterialOverride = 3,
		APIOnly = 4
	}

	public enum VideoSource
	{
		VideoClip = 0,
		Url = 1
	}

	public sealed class VideoClip : Object
	{
		public double length { get; set; }
		public double frameRate { get; set; } = 30.0;
		public ulong frameCount { get; set; }
		public uint width { get; set; }
		public uint height { get; set; }
	}

	public sealed class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		public event EventHandler prepareCompleted;
		public event EventHandler started;
		public event EventHandler loopPointReached;

		bool m_Playing;
		bool m_Prepared;
		float m_Started;

		public VideoClip clip { get; set; }
		public string url { get; set; } = "";
		public VideoSource source { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isLooping { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public VideoRenderMode renderMode { get; set; }
		public RenderTexture targetTexture { get; set; }
		public Texture texture { get { return targetTexture; } }
		public double length { get { return clip != null ? clip.length : 0.0; } }
		public ulong frameCount { get { return clip != null ? clip.frameCount : 0UL; } }
		public float frameRate { get { return clip != null ? (float)clip.frameRate : 0f; } }
		public long frame { get { return (long)(time * frameRate); } set { time = frameRate > 0f ? value / frameRate : 0.0; } }

		public double time
		{
			// Unlike Unity's VideoPlayer, which keeps its position while paused, this stub gives 0
			// whenever the player is not playing.
			get { return m_Playing ? (Time.unscaledTime - m_Started) * playbackSpeed : 0.0; }
			set { m_Started = Time.unscaledTime - (float)value / Math.Max(0.0001f, playbackSpeed); }
		}

		public bool isPlaying
		{
			get
			{
				if (!m_Playing) return false;
				if (isLooping) return true;
				if (time < length) return true;
				m_Playing = false;
				// In this stub, loopPointReached is raised only when isPlaying is read after the
				// clip's end, not by the player's own frame update as in Unity.
				if (loopPointReached != null) loopPointReached(this);
				return false;
			}
		}

		public void Prepare()
		{
			m_Prepared = true;
			// Unity prepares asynchronously and raises prepareCompleted later; this stub raises it
			// at once, inside the call.
			if (prepareCompleted != null) prepareCompleted(this);
		}
		public void Play()
		{
			if (!m_Prepared) Prepare();
			m_Playing = true;
			m_Started = Time.unscaledTime;
			if (started != null) started(this);
		}
		public void Pause() { m_Playing = false; }
		public void Stop() { m_Playing = false; m_Prepared = false; }
	}
}
