using UnityEngine;

/// <summary>
/// A MonoBehaviour with one instance. The first access to instance finds the component in the
/// scene or creates a GameObject that holds it; Init runs once for that instance.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance = null;

	public static T instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = GameObject.FindObjectOfType(typeof(T)) as T;
				if (m_Instance == null)
				{
					T comp = new GameObject(typeof(T).Name).AddComponent<T>();
					// Awake sets the instance when it runs on AddComponent; otherwise it is set here.
					if (m_Instance == null)
					{
						m_Instance = comp;
						m_Instance.Init();
					}
				}
			}
			return m_Instance;
		}
	}

	private void Awake()
	{
		if (m_Instance == null)
		{
			m_Instance = this as T;
			m_Instance.Init();
		}
	}

	public virtual void Init()
	{
	}

	private void OnApplicationQuit()
	{
		m_Instance = null;
	}

	// Forgets this instance (it is being destroyed), so the next access finds or creates another.
	protected void Delete_Instance()
	{
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}
}
