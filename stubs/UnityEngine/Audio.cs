// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): audio only holds its properties; nothing is heard.
// A source counts as playing from Play until Stop or until its clip's length has run out on the frame clock.
using System;
using System.IO;

namespace UnityEngine
{
	public enum AudioDataLoadState
	{
		Unloaded = 0,
		Loading = 1,
		Loaded = 2,
		Failed = 3
	}

	public enum AudioType
	{
		UNKNOWN = 0,
		ACC = 1,
		AIFF = 2,
		MPEG = 13,
		OGGVORBIS = 14,
		WAV = 20
	}

	public sealed class AudioClip : Object
	{
		int m_Samples;
		int m_Channels = 1;
		int m_Frequency = 44100;
		float[] m_Data;

		AudioClip() { }

		public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }
		/// <summary>
		/// Always Loaded, whereas Unity reports the clip's actual loading progress.
		/// </summary>
		public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.m_Samples = lengthSamples;
			c.m_Channels = Math.Max(1, channels);
			c.m_Frequency = frequency;
			c.m_Data = new float[lengthSamples * c.m_Channels];
			return c;
		}

		public bool GetData(float[] data, int offsetSamples)
		{
			if (m_Data == null) return false;
			Array.Copy(m_Data, Math.Min(m_Data.Length, offsetSamples * m_Channels), data, 0, Math.Min(data.Length, Math.Max(0, m_Data.Length - offsetSamples * m_Channels)));
			return true;
		}
		public bool SetData(float[] data, int offsetSamples)
		{
			if (m_Data == null) return false;
			Array.Copy(data, 0, m_Data, offsetSamples * m_Channels, Math.Min(data.Length, m_Data.Length - offsetSamples * m_Channels));
			return true;
		}

		// Reads the length from a WAV header; other formats keep length 0.
		internal static AudioClip FromFile(string path)
		{
			AudioClip c = new AudioClip();
			try
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
				{
					if (new string(r.ReadChars(4)) != "RIFF") return c;
					r.ReadInt32();
					if (new string(r.ReadChars(4)) != "WAVE") return c;
					int bytesPerFrame = 0;
					while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
					{
						string id = new string(r.ReadChars(4));
						int size = r.ReadInt32();
						if (id == "fmt ")
						{
							r.ReadInt16();
							c.m_Channels = r.ReadInt16();
							c.m_Frequency = r.ReadInt32();
							r.ReadInt32();
							bytesPerFrame = r.ReadInt16();
							r.BaseStream.Seek(size - 14, SeekOrigin.Current);
						}
						else if (id == "data")
						{
							if (bytesPerFrame > 0) c.m_Samples = size / bytesPerFrame;
							break;
						}
						else r.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
					}
				}
			}
			catch (IOException) { }
			return c;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		bool m_Paused;
		float m_StartedAt;
		float m_PausedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;

		float Elapsed { get { return (m_Paused ? m_PausedAt : Time.unscaledTime) - m_StartedAt; } }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused || clip == null) return false;
				if (loop) return true;
				return Elapsed * Math.Abs(pitch) < clip.length;
			}
		}

		public float time
		{
			get
			{
				if (!m_Playing || clip == null || clip.length <= 0f) return 0f;
				float t = Elapsed * Math.Abs(pitch);
				return loop ? t % clip.length : Math.Min(t, clip.length);
			}
			set { m_StartedAt = (m_Paused ? m_PausedAt : Time.unscaledTime) - value / Math.Max(0.0001f, Math.Abs(pitch)); }
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_StartedAt = Time.unscaledTime;
		}
		/// <summary>
		/// The delay is ignored and playback starts at once, whereas Unity waits that many samples.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		/// <summary>
		/// Both PlayOneShot overloads do nothing here, while Unity plays the clip once over
		/// whatever is already playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Pause()
		{
			if (!m_Playing || m_Paused) return;
			m_Paused = true;
			m_PausedAt = Time.unscaledTime;
		}
		public void UnPause()
		{
			if (!m_Paused) return;
			m_StartedAt += Time.unscaledTime - m_PausedAt;
			m_Paused = false;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
	}
}
