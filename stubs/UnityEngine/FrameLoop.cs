// Stand-in for the Unity engine (UnityEngine): the frame loop that drives MonoBehaviours (a stand-in-only class),
// coroutines with their yield instructions, Invoke, deferred Destroy, and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	// Stand-in only: the start program and the tests drive the engine through this class.
	public static class FrameLoop
	{
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		static bool s_InFrame;
		static bool s_EndOfFramePhase;
		static bool s_QuitSent;
		static float s_FixedAccum;

		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float repeat;
		}

		// Runs up to N frames or until Application.Quit; returns the frames run.
		public static int Run(int frames)
		{
			int n = 0;
			while (n < frames && !Application.s_QuitRequested)
			{
				Step();
				n++;
			}
			if (Application.s_QuitRequested) SendQuit();
			return n;
		}

		// One frame: pending scene loads, Start, Update, Invoke, coroutines, LateUpdate, end of frame, destroys.
		public static void Step()
		{
			s_InFrame = true;
			try
			{
				Time.BeginFrame();
				SceneManagement.SceneManager.ProcessPending();
				RunStarts();
				if (Time.frameCount == 1) SendToAll("OnApplicationFocus", true);
				s_FixedAccum += Time.deltaTime;
				// FixedUpdate here sees the frame's own Time.time and Time.deltaTime (1/60
				// scaled). In Unity, Time.deltaTime inside FixedUpdate gives fixedDeltaTime, and
				// Time.time gives fixedTime. With fixedDeltaTime 0.02, frame 1 accumulates 0.0167
				// and runs no FixedUpdate. Frame 2 reaches 0.0333, runs one and keeps 0.0133.
				while (s_FixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
				{
					s_FixedAccum -= Time.fixedDeltaTime;
					foreach (MonoBehaviour mb in Snapshot())
						if (mb.m_OnEnableCalled && mb.m_Started && !mb.m_Destroyed) Lifecycle.CallMessage(mb, "FixedUpdate");
				}
				foreach (MonoBehaviour mb in Snapshot())
					if (mb.m_OnEnableCalled && mb.m_Started && !mb.m_Destroyed) Lifecycle.CallMessage(mb, "Update");
				RunInvokes();
				RunCoroutines(false);
				RunStarts();
				foreach (MonoBehaviour mb in Snapshot())
					if (mb.m_OnEnableCalled && mb.m_Started && !mb.m_Destroyed) Lifecycle.CallMessage(mb, "LateUpdate");
				s_EndOfFramePhase = true;
				RunCoroutines(true);
				s_EndOfFramePhase = false;
				RunDestroys();
				s_Behaviours.RemoveAll(b => b.m_Destroyed);
				Input.EndFrame();
			}
			finally
			{
				s_InFrame = false;
				s_EndOfFramePhase = false;
			}
			if (Application.s_QuitRequested) SendQuit();
		}

		// Destroys every object and clears scenes, time, input and the quit request (for tests).
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_All.ToArray())
				if ((object)go.m_Transform.m_Parent == null) go.DestroyNow();
			foreach (GameObject go in GameObject.s_All.ToArray()) go.DestroyNow();
			GameObject.s_All.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_DestroyQueue.Clear();
			s_QuitSent = false;
			s_FixedAccum = 0f;
			Application.s_QuitRequested = false;
			Time.Reset();
			Input.Reset();
			SceneManagement.SceneManager.Reset();
		}

		static void SendQuit()
		{
			if (s_QuitSent) return;
			s_QuitSent = true;
			SendToAll("OnApplicationQuit", null);
		}

		// To every behaviour on an active object, as Unity sends application messages.
		static void SendToAll(string message, object arg)
		{
			foreach (GameObject go in GameObject.s_All.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour && !c.m_Destroyed) Lifecycle.CallMessage(c, message, arg);
			}
		}

		internal static void Register(MonoBehaviour mb)
		{
			if (!mb.m_Started && !s_Behaviours.Contains(mb)) s_Behaviours.Add(mb);
		}

		static MonoBehaviour[] Snapshot() { return s_Behaviours.ToArray(); }

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Snapshot())
				{
					if (mb.m_Started || mb.m_Destroyed || !mb.m_OnEnableCalled) continue;
					mb.m_Started = true;
					any = true;
					Lifecycle.CallMessage(mb, "Start");
				}
			}
		}

		// ---- invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + Math.Max(0f, time), repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => (object)e.owner == owner && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (Time.time < e.time || !e.owner.m_GameObject.activeInHierarchy || !s_Invokes.Contains(e)) continue;
				if (e.repeat > 0f) e.time += e.repeat;
				else s_Invokes.Remove(e);
				if (!Lifecycle.CallMessage(e.owner, e.method))
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj.m_DestroyPending && t <= 0f) return;
			if (t <= 0f) obj.m_DestroyPending = true;
			s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, t <= 0f ? float.NegativeInfinity : Time.time + t));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> kv in s_DestroyQueue.ToArray())
			{
				if (kv.Value > Time.time) continue;
				s_DestroyQueue.Remove(kv);
				if (!kv.Key.m_Destroyed) kv.Key.DestroyNow();
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine(owner, routine, methodName);
			s_Coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
				if ((object)c.m_Owner == owner && !c.m_Done && match(c))
				{
					c.m_Done = true;
					s_Coroutines.Remove(c);
				}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
				if (c.IsReady(endOfFrame)) c.Advance();
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// A coroutine that yielded another one goes on as soon as that one ends.
		internal static void ResumeWaiters(Coroutine finished)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
				if (c.WaitsFor(finished) && !c.m_Owner.m_Destroyed) c.Advance();
		}

		internal static bool InFrame { get { return s_InFrame; } }

		internal static int NextEndOfFrame() { return s_InFrame && !s_EndOfFramePhase ? Time.frameCount : Time.frameCount + 1; }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		internal readonly string m_MethodName;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;

		enum Wait { NextFrame, Seconds, EndOfFrame, Routine, Operation }
		Wait m_Wait;
		int m_Frame;
		float m_Until;
		Coroutine m_OtherRoutine;
		AsyncOperation m_Operation;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		internal bool IsReady(bool endOfFrame)
		{
			if (endOfFrame != (m_Wait == Wait.EndOfFrame)) return false;
			switch (m_Wait)
			{
				case Wait.Seconds: return Time.frameCount >= m_Frame && Time.time >= m_Until;
				case Wait.Routine: return m_OtherRoutine.m_Done;
				case Wait.Operation: return Time.frameCount >= m_Frame && m_Operation.isDone;
				default: return Time.frameCount >= m_Frame;
			}
		}

		internal void Advance()
		{
			while (m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					m_Done = true;
					return;
				}
				if (m_Done) return;
				if (!moved)
				{
					m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null)
				{
					m_Stack.Push(nested);
					continue;
				}
				SetWait(y);
				return;
			}
			m_Done = true;
			FrameLoop.ResumeWaiters(this);
		}

		internal bool WaitsFor(Coroutine other) { return !m_Done && m_Wait == Wait.Routine && m_OtherRoutine == other; }

		void SetWait(object y)
		{
			m_Frame = Time.frameCount + 1;
			if (y is WaitForSeconds)
			{
				m_Wait = Wait.Seconds;
				m_Until = Time.time + ((WaitForSeconds)y).m_Seconds;
			}
			else if (y is WaitForEndOfFrame)
			{
				m_Wait = Wait.EndOfFrame;
				m_Frame = FrameLoop.NextEndOfFrame();
			}
			else if (y is Coroutine)
			{
				m_Wait = Wait.Routine;
				m_OtherRoutine = (Coroutine)y;
			}
			else if (y is AsyncOperation)
			{
				m_Wait = Wait.Operation;
				m_Operation = (AsyncOperation)y;
			}
			else m_Wait = Wait.NextFrame;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntil = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntil;
				if (!wait) m_WaitUntil = -1f;
				return wait;
			}
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		internal int m_ReadyFrame;
		Action<AsyncOperation> m_Completed;

		public bool isDone { get { return m_IsDone && Time.frameCount >= m_ReadyFrame; } }
		public float progress { get { return m_IsDone ? 1f : m_Progress; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (m_IsDone) value(this);
				else m_Completed += value;
			}
			remove { m_Completed -= value; }
		}

		internal void Complete()
		{
			if (m_IsDone) return;
			m_IsDone = true;
			m_Progress = 1f;
			Action<AsyncOperation> c = m_Completed;
			m_Completed = null;
			if (c != null) c(this);
		}
	}

	// As in Unity, an asynchronous load asked for within a frame is not done before the next one
	// (a coroutine started on it runs on until its first wait, and the caller goes on after that).
	public class ResourceRequest : AsyncOperation
	{
		public ResourceRequest() { if (FrameLoop.InFrame) m_ReadyFrame = Time.frameCount + 1; }
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}

	public class Time
	{
		const float kFrame = 1f / 60f;
		static readonly Stopwatch s_FrameWatch = Stopwatch.StartNew();
		static float s_TimeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set
			{
				if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative");
				s_TimeScale = value;
			}
		}

		// Simulated time of the frames run so far, plus the real time spent inside the current frame.
		public static float realtimeSinceStartup { get { return unscaledTime + (float)s_FrameWatch.Elapsed.TotalSeconds; } }


		internal static void BeginFrame()
		{
			frameCount++;
			// Each frame advances by a fixed 1/60 second, whatever real time has passed, with
			// deltaTime and time scaled by timeScale. Unity measures the real duration of each
			// frame instead, so timing in this stub depends only on how many frames are stepped.
			unscaledDeltaTime = kFrame;
			deltaTime = kFrame * s_TimeScale;
			time += deltaTime;
			unscaledTime += unscaledDeltaTime;
			s_FrameWatch.Reset();
			s_FrameWatch.Start();
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			unscaledTime = 0f;
			unscaledDeltaTime = 0f;
			frameCount = 0;
			s_TimeScale = 1f;
			s_FrameWatch.Reset();
			s_FrameWatch.Start();
		}
	}
}
