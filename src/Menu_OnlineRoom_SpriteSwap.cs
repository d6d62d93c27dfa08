/*
 * Maps a four-value state onto the required Image's overrideSprite, taking the highlighted,
 * pressed and disabled sprites from a serialized SpriteState. Normal clears the override, so the
 * Image's own sprite shows again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class Menu_OnlineRoom_SpriteSwap : UIBehaviour
{
	public enum State {
		Normal,
		Highlighted,
		Pressed,
		Disabled,
	}

	[SerializeField]
	private SpriteState			m_SpriteState;		//	inspector から設定したいが、表示上の問題もあるため、ここでしか定義しない

	private Image				m_Image;
	private State				m_State;



	public State state
	{
		get
		{
			return m_State;
		}
		set
		{
			// The state is stored even for a value outside the four cases, and such a value leaves
			// the sprite unchanged.
			m_State = value;

			switch( m_State )
			{
				case State.Normal:
					if( m_Image == null ) m_Image = GetComponent<Image>();
					m_Image.overrideSprite = null;
					break;

				case State.Highlighted:
					if( m_Image == null ) m_Image = GetComponent<Image>();
					m_Image.overrideSprite = m_SpriteState.highlightedSprite;
					break;

				case State.Pressed:
					if( m_Image == null ) m_Image = GetComponent<Image>();
					m_Image.overrideSprite = m_SpriteState.pressedSprite;
					break;

				case State.Disabled:
					if( m_Image == null ) m_Image = GetComponent<Image>();
					m_Image.overrideSprite = m_SpriteState.disabledSprite;
					break;
			}
		}
	}
}
