/*
 * Draws a bouncing arrow image that marks more dropdown rows above or below. It adds its own Image
 * and Canvas in Awake, and its setters write straight to those components. Update moves it away
 * from basePosition along its direction and back again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_OnlineRoom_DropdownArrow : MonoBehaviour
{
	public enum Direction { Up, Down }
	private Direction m_Direction;
	private Image m_Image;
	private Canvas m_Canvas;
	private RectTransform m_Transform;
	private bool m_IsDisplay;
	private float m_Timer;

	public Direction direction
	{
		get { return m_Direction; }
		set
		{
			m_Direction = value;
			m_Transform.anchorMin = new Vector2( 0.5f, 1f );
			m_Transform.anchorMax = new Vector2( 0.5f, 1f );
			// The arrow is anchored at top centre. The up arrow pivots on its bottom edge and the
			// down arrow on its top edge, so each extends away from basePosition.
			m_Transform.pivot = new Vector2( 0.5f, m_Direction == Direction.Up ? 0f : 1f );
		}
	}

	public Sprite sprite
	{
		set { m_Image.sprite = value;}
	}

	public Vector2 size
	{
		set
		{
			m_Transform.sizeDelta = value;
		}
	}

	public int sortingLayerID
	{
		set { m_Canvas.sortingLayerID = value; }
	}

	public int sortingOrder
	{
		set { m_Canvas.sortingOrder = value; }
	}

	public int layer
	{
		set { gameObject.layer = value; }
	}

	private Vector3 m_BasePosition = Vector3.zero;
	public Vector3 basePosition
	{
		get { return m_BasePosition; }
		set
		{
			m_BasePosition = value;
			anchoredPosition = m_BasePosition;
		}
	}

	private Vector3 anchoredPosition
	{
		set
		{
			m_Transform.anchoredPosition = value;
		}
	}

	public bool display
	{
		set
		{
			m_IsDisplay = value;
			m_Image.enabled = m_IsDisplay;
		}
	}

	private void Awake()
	{
		// Adding the Image also gives the object a RectTransform, which the GetComponent below
		// relies on. Awake runs inside AddComponent, so the setters work as soon as the component
		// is added.
		m_Image = gameObject.AddComponent<Image>();
		m_Image.raycastTarget = false;

		m_Canvas = gameObject.AddComponent<Canvas>();

		m_Transform = GetComponent<RectTransform>();
	}

	private void Start()
	{
		m_Canvas.overrideSorting = true;
	}

	private void Update()
	{
		// The offset grows 8 units per second and resets once past 4, so the arrow moves about 4
		// units out over half a second and then jumps back.
		m_Timer += Time.deltaTime * 8f;
		Vector3 position = basePosition;
		position.y += direction == Direction.Up ? m_Timer : -m_Timer;
		anchoredPosition = position;
		if ( m_Timer > 4f )
		{
			m_Timer = 0f;
		}
	}
}
