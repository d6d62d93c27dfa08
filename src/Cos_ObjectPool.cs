using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Pool of reusable objects: Get hands out a released one or a new one, Release takes it back.
/// The optional actions run on each object as it is handed out and as it is taken back.
/// </summary>
internal class Cos_ObjectPool<T> where T : new()
{
	private readonly Stack<T> m_Stack = new Stack<T>();
	private readonly UnityAction<T> m_ActionOnGet;
	private readonly UnityAction<T> m_ActionOnRelease;

	public Cos_ObjectPool(UnityAction<T> actionOnGet, UnityAction<T> actionOnRelease)
	{
		m_ActionOnGet = actionOnGet;
		m_ActionOnRelease = actionOnRelease;
	}

	public T Get()
	{
		T element = m_Stack.Count == 0 ? new T() : m_Stack.Pop();
		if (m_ActionOnGet != null)
			m_ActionOnGet(element);
		return element;
	}

	public void Release(T element)
	{
		if (m_ActionOnRelease != null)
			m_ActionOnRelease(element);
		m_Stack.Push(element);
	}
}
