/*
 * Keeps one shared background object alive across scenes. The first instance that is not hidden
 * loads the prefab asynchronously, instantiates it with DontDestroyOnLoad and applies its depth to
 * the object's camera. Instances started after loading ends show it with their own depth, or hide
 * it.
 */
using UnityEngine;
using System.Collections;

public class Menu_CtrlBG : MonoBehaviour
{
	private static bool m_isInitStart = false;
	private static bool m_isInitEnd;

	private static GameObject m_NewBG;

	private static Camera		m_Camera = null;

	const string BGFileName = "Interface/Bg/NewBG2a";

	public int m_depth = -1;

	public bool	m_hide;

	void Awake()
	{

	}

	// Use this for initialization
	void Start()
	{
		// A hidden first instance leaves loading to a later one; an instance that starts mid-load
		// changes nothing.
		if (m_isInitStart == false)
		{
			if (m_hide == true)
			{
				return;
			}

			m_isInitStart = true;
			StartCoroutine("InitBG");
		}
		else if (m_isInitEnd)
		{
			if (m_hide == true)
			{
				m_NewBG.SetActive(false);
				return;
			}

			if (m_Camera != null)
				m_Camera.depth = m_depth;

			m_NewBG.SetActive(true);
		}
	}

	IEnumerator InitBG()
	{
		var request = Resources.LoadAsync(BGFileName);
		yield return request;

		GameObject org_bg_obj = request.asset as GameObject;
		m_NewBG = Instantiate(org_bg_obj) as GameObject;
		DontDestroyOnLoad(m_NewBG);
		m_Camera = m_NewBG.GetComponent<Camera>();

		if (m_Camera != null)
			m_Camera.depth = m_depth;

		m_isInitEnd = true;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public static void SetDepth(int depth)
	{
		if (m_Camera != null)
			m_Camera.depth = depth;
	}

	public static bool isEndLoad()
	{
		return m_isInitEnd;
	}

	public static GameObject GetObject()
	{
		return m_NewBG;
	}
}
