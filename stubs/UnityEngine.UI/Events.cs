// Stand-in for Unity's event types (UnityEngine.Events): UnityAction delegates, UnityEvent and UnityEvent<T0>; listeners are kept in a list and called in order by Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public enum UnityEventCallState
	{
		Off = 0,
		EditorAndRuntime = 1,
		RuntimeOnly = 2
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		// Runtime listeners: a copy of the object (Instantiate) starts without them, as in Unity.
		[NonSerialized]
		readonly List<Delegate> m_Calls = new List<Delegate>();

		public void AddCall(Delegate call)
		{
			if (call != null)
				m_Calls.Add(call);
		}

		public void RemoveCall(Delegate call)
		{
			int i = m_Calls.IndexOf(call);
			if (i >= 0)
				m_Calls.RemoveAt(i);
		}

		// A copy, so that listeners added or removed while the event runs take effect on the next Invoke, as in Unity.
		public Delegate[] Calls()
		{
			return m_Calls.ToArray();
		}

		// Persistent listeners are the ones a scene wires; none exist in the stand-in, so there is none to switch, as Unity does for an index it lacks.
		public void SetPersistentListenerState(int index, UnityEventCallState state)
		{
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void Invoke()
		{
			foreach (UnityAction call in Calls())
				call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in Calls())
				call(arg0);
		}
	}
}
