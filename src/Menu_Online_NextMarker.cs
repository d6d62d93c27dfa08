/*
 * Animates the Next mark: while anim is set, each frame nudges its local x by speed, and once more
 * than interval seconds pass, x snaps back to the value captured in Start. With the default speed
 * 0.1 and interval 0.3 at 60 fps, the mark drifts about 1.8 units before it resets.
 */
using UnityEngine;

public class Menu_Online_NextMarker : MonoBehaviour
{
	private RectTransform m_Rect;
	private bool anim = false;
	private Vector3 defaultPos;
	private float time;

	[SerializeField]
	private float speed = 0.1f;
	[SerializeField]
	private float interval = 0.3f;

	public Vector3 position
	{
		get
		{
			return transform.position;
		}
		set
		{
			transform.position = value;
		}
	}

	private void Awake()
	{
		m_Rect = GetComponent<RectTransform>();
	}
	
	// Use this for initialization
	void Start()
	{
		defaultPos = m_Rect.localPosition;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (anim)
		{
			time += Time.deltaTime;
			Vector3 pos = m_Rect.localPosition;
			pos.x += speed;
			m_Rect.localPosition = pos;
			if (time > interval)
			{
				// Only x is restored, so any y set through position stays in place.
				pos.x = defaultPos.x;
				m_Rect.localPosition = pos;
				time = 0f;
			}
		}
		
	}

	public void SetActive(bool active)
	{
		transform.gameObject.SetActive(active);
	}

	public void StartAnimation()
	{
		anim = true;
	}
	public void StopAnimation()
	{
		anim = false;
	}
}
