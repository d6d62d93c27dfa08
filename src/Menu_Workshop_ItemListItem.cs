/*
 * Represents one row of the item list. It exposes the Text on its child named Name and forwards
 * pointer enter, exit and click to C# events, which Menu_Workshop_ItemListWindow subscribes to.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;


/// <summary>
/// アイテムリストの項目
/// </summary>
public class Menu_Workshop_ItemListItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	/// <summary>
	/// 表示内容
	/// </summary>
	public string itemName {
		// Both accessors find and cache the Name child's Text on first use, so itemName can be
		// read or set from the very first call without a setup step.
		get { if( m_ItemName == null ) { m_ItemName = this.transform.Find( "Name" ).GetComponent<Text>(); } return m_ItemName.text; }
		set { if( m_ItemName == null ) { m_ItemName = this.transform.Find( "Name" ).GetComponent<Text>(); } m_ItemName.text = value; }
	}

    public UnityEngine.UI.Text itemText
    {
        get
        {
            if (m_ItemName == null) { m_ItemName = this.transform.Find("Name").GetComponent<Text>(); }
            return m_ItemName;
        }
    }

	public delegate void OnPointerEnterHandler( PointerEventData eventData );
	public event OnPointerEnterHandler onPointerEnter;

	/// <summary>
	/// Each handler raises its event only when it has subscribers, so a row with none ignores
	/// pointer input.
	/// </summary>
	public virtual void OnPointerEnter( PointerEventData eventData ) { if( onPointerEnter != null ) { onPointerEnter( eventData ); } }

	public delegate void OnPointerExitHandler( PointerEventData eventData );
	public event OnPointerExitHandler onPointerExit;

	public virtual void OnPointerExit( PointerEventData eventData ) { if( onPointerExit != null ) { onPointerExit( eventData ); } }

	public delegate void OnPointerClickHandler( PointerEventData eventData );
	public event OnPointerClickHandler onPointerClick;

	public virtual void OnPointerClick( PointerEventData eventData ) { if( onPointerClick != null ) { onPointerClick( eventData ); } }


	private UnityEngine.UI.Text m_ItemName;
}
