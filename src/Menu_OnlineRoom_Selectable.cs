/*
 * Turns pointer events from the required mouse handler into onSelect and onDecide events. Pointer
 * enter calls Select and a left click calls Decide, and neither does anything while
 * Menu_OnlineRoom.flg_DisconnectMessage is set. The state property forwards to the required sprite
 * swap component, and UpdateInput is an empty hook for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Menu_OnlineRoom_MouseEventHandler))]
[RequireComponent(typeof(Menu_OnlineRoom_SpriteSwap))]
public class Menu_OnlineRoom_Selectable : UIBehaviour
{
	public delegate void OnSelect();
	public delegate void OnDecide();

	public event OnSelect		onSelect;
	public event OnDecide		onDecide;



	protected Menu_OnlineRoom_MouseEventHandler	m_Handler;
	protected Menu_OnlineRoom_SpriteSwap			m_Sprite;


	/// <summary>
	/// Awake never assigns m_Sprite, so both accessors fetch the sprite swap on first use.
	/// </summary>
	public virtual Menu_OnlineRoom_SpriteSwap.State state
	{
		get
		{
			if( m_Sprite == null )
				m_Sprite	= GetComponent<Menu_OnlineRoom_SpriteSwap>();

			return m_Sprite.state;
		}
		set
		{
			if( m_Sprite == null )
				m_Sprite	= GetComponent<Menu_OnlineRoom_SpriteSwap>();

			m_Sprite.state	= value;
		}
	}



	protected override void Awake()
	{
		base.Awake();

		m_Handler		= GetComponent<Menu_OnlineRoom_MouseEventHandler>();

		m_Handler.onPointerEnter        += (PointerEventData eventData) => Select();
		m_Handler.onLeftPointerClick    += (PointerEventData eventData) => Decide();
	}

	public void Select()
	{
		// This guard also applies when code calls Select or Decide directly, not only to pointer
		// events.
		if( Menu_OnlineRoom.flg_DisconnectMessage == true )
			return;

		if( onSelect != null )
			onSelect();
	}

	public void Decide()
	{
		if( Menu_OnlineRoom.flg_DisconnectMessage == true )
			return;

		if( onDecide != null )
			onDecide();
	}



	public virtual void UpdateInput()
	{
	}
}
