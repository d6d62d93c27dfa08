// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with its life-cycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_OnEnableCalled;
		[NonSerialized] internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if ((object)m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return FrameLoop.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Lifecycle.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator e = m.Invoke(this, value == null ? null : new object[] { value }) as IEnumerator;
			if (e == null) return null;
			if ((object)m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return FrameLoop.StartCoroutine(this, e, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { FrameLoop.StopCoroutines(this, c => c.m_Routine == routine); }
		public void StopCoroutine(Coroutine routine)
		{
			if (routine == null) return;
			FrameLoop.StopCoroutines(this, c => c == routine);
		}
		public void StopCoroutine(string methodName) { FrameLoop.StopCoroutines(this, c => c.m_MethodName == methodName); }
		public void StopAllCoroutines() { FrameLoop.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { FrameLoop.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { FrameLoop.CancelInvoke(this, methodName); }
	}

	// Calls the messages (Awake, OnEnable, Start, ...) as Unity does, by name.
	internal static class Lifecycle
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == argCount || (argCount == 1 && n == 0)) { found = m; break; }
					if (argCount == 0 && n == 1 && m.GetParameters()[0].IsOptional) { found = m; break; }
				}
				if (found != null) break;
			}
			s_Methods[key] = found;
			return found;
		}

		internal static bool CallMessage(object target, string name) { return CallMessage(target, name, null, false); }
		internal static bool CallMessage(object target, string name, object arg) { return CallMessage(target, name, arg, arg != null); }

		static bool CallMessage(object target, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(target.GetType(), name, hasArg ? 1 : 0);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1) args = new object[] { hasArg ? arg : (ps[0].IsOptional ? ps[0].DefaultValue : null) };
			try
			{
				object r = m.Invoke(target, args);
				IEnumerator e = r as IEnumerator;
				MonoBehaviour mb = target as MonoBehaviour;
				if (e != null && (object)mb != null && (name == "Start" || name == "OnEnable" || name == "Awake" || name == "OnBecameVisible"))
				{
					if (mb.m_GameObject.activeInHierarchy) FrameLoop.StartCoroutine(mb, e, name);
				}
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
			}
			return true;
		}

		internal static void AwakeAndEnable(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			if (!mb.m_Awoken)
			{
				// As in Unity, a behaviour is queued for Start before its Awake runs, so one that an
				// Awake instantiates gets its Start after the one being awoken.
				if (mb.m_Enabled && mb.m_GameObject.activeInHierarchy) FrameLoop.Register(mb);
				mb.m_Awoken = true;
				CallMessage(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
			{
				mb.m_OnEnableCalled = true;
				FrameLoop.Register(mb);
				CallMessage(mb, "OnEnable");
			}
		}

		static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			CallMessage(mb, "OnDisable");
		}

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null) AwakeAndEnable(mb);
				if (!go.activeInHierarchy) return;
			}
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf) Activate(t.m_GameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null) continue;
				Disable(mb);
				FrameLoop.StopCoroutines(mb, x => true);
			}
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
				if (t.m_GameObject.m_ActiveSelf) Deactivate(t.m_GameObject);
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if ((object)mb == null || (object)mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy) return;
			if (b.m_Enabled) AwakeAndEnable(mb);
			else Disable(mb);
		}

		internal static void OnComponentDestroyed(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.m_Destroyed) return;
			Disable(mb);
			FrameLoop.StopCoroutines(mb, x => true);
			FrameLoop.CancelInvoke(mb, null);
			if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
		}
	}
}
