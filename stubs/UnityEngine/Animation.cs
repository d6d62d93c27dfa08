// Stand-in for the Unity engine (UnityEngine): Animator, Animation and ParticleSystem only hold their state; nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();
		public AnimatorOverrideController() { }
		public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimationClip this[string name]
		{
			get { AnimationClip c; return m_Overrides.TryGetValue(name, out c) ? c : null; }
			set { m_Overrides[name] = value; }
		}
		public AnimationClip this[AnimationClip clip]
		{
			get { return this[clip.name]; }
			set { this[clip.name] = value; }
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_Name;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal bool m_Loop;

		public int shortNameHash { get { return m_Name; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		/// <summary>
		/// Unity reports the state's playback speed here, but this stub always gives 1.
		/// </summary>
		public float speed { get { return 1f; } }
		public bool loop { get { return m_Loop; } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
		int m_State;
		float m_StateStart;

		public float speed { get; set; } = 1f;
		/// <summary>
		/// Always true in this stub, whereas Unity gives false until the Animator has been
		/// initialised, for instance when it has no controller.
		/// </summary>
		public bool isInitialized { get { return true; } }

		// Unity hashes names with CRC-32.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (int)~crc;
		}

		public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Params[id] = value; }
		/// <summary>
		/// The damped overload ignores dampTime and deltaTime and sets the value at once, whereas
		/// Unity moves the parameter toward it over the damping time.
		/// </summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
		/// <summary>
		/// The layer is ignored and only one state is tracked, while Unity plays the state on the
		/// given layer.
		/// </summary>
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			m_State = stateNameHash;
			m_StateStart = Time.time - (float.IsInfinity(normalizedTime) ? 0f : normalizedTime);
		}

		// Without clips, a state counts as one second long.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// layerIndex is ignored and loop stays false, whereas Unity reports the state on that
			// layer and whether it loops.
			return new AnimatorStateInfo { m_FullPath = m_State, m_Name = m_State, m_Length = 1f, m_NormalizedTime = (Time.time - m_StateStart) * speed };
		}
		public void Update(float deltaTime) { m_StateStart -= deltaTime; }
	}

	public sealed class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public WrapMode wrapMode { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
		public int layer { get; set; }
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	// The legacy Animation component: a state plays while its clip time (on the frame clock) lasts.
	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		AnimationState m_Playing;
		float m_PlayStarted;

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = m_States.Find(x => x.name == name);
				if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = m_States.Find(x => x.name == name); }
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			m_States.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}
		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
		public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			m_Playing = s;
			s.enabled = true;
			s.time = 0f;
			m_PlayStarted = Time.time;
			return true;
		}
		public void Stop() { if (m_Playing != null) m_Playing.enabled = false; m_Playing = null; }
		public void Stop(string name) { if (m_Playing != null && m_Playing.name == name) Stop(); }
		public void Rewind() { m_PlayStarted = Time.time; }
		public void Rewind(string name) { Rewind(); }
		/// <summary>
		/// Does nothing here, while Unity samples the current animation state onto the object.
		/// </summary>
		public void Sample() { }

		public bool isPlaying
		{
			get
			{
				if (m_Playing == null) return false;
				WrapMode w = m_Playing.wrapMode != WrapMode.Default ? m_Playing.wrapMode : wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
				return (Time.time - m_PlayStarted) * m_Playing.speed < m_Playing.length;
			}
		}
		public bool IsPlaying(string name) { return isPlaying && m_Playing.name == name; }

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
	}

	public sealed class ParticleSystem : Component
	{
		bool m_Playing;
		bool m_Paused;

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public float time { get; set; }
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;

		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; m_Paused = false; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; m_Paused = false; }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { if (m_Playing) m_Paused = true; }
		/// <summary>
		/// Clear does nothing in this stub, whereas Unity removes every live particle.
		/// </summary>
		public void Clear() { }
		public void Clear(bool withChildren) { }
		/// <summary>
		/// Unity stays alive while particles remain after Stop, but here IsAlive just mirrors the
		/// playing flag.
		/// </summary>
		public bool IsAlive() { return m_Playing; }
		public bool IsAlive(bool withChildren) { return m_Playing; }
	}
}
