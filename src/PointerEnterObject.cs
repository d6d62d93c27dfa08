/*
 * Makes pointer hover select this control in the EventSystem, and each frame shows the highlighted
 * sprite only while this object is the selected one. Awake copies the control's sprite state
 * twice, and clears the highlight in one copy. Update swaps between the two copies. Hover is
 * ignored for a non-interactable button or while a dropdown reports items.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PointerEnterObject : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    //按鈕
    Button m_Button = null;
    //按鈕列表
    Cos_Dropdown m_CosDropdown = null;
    Blt_Dropdown m_BltDropdown = null;

    //按鈕狀態
    SpriteState m_SpriteSelect;
    /// <summary>
    /// Same state as m_SpriteSelect but without highlightedSprite, so a hovered control that is not
    /// selected shows no highlight.
    /// </summary>
    SpriteState m_SpriteNormal;

    //Init
    public void Awake ()
    {
        m_Button = this.transform.GetComponent<Button>();
        m_CosDropdown = this.transform.GetComponent<Cos_Dropdown>();
        m_BltDropdown = this.transform.GetComponent<Blt_Dropdown>();

        if( m_Button != null )
        {
            m_SpriteSelect = m_Button.spriteState;
            m_SpriteNormal = m_Button.spriteState;
            m_SpriteNormal.highlightedSprite = null;
        }
        // If several of these components share the object, each later block overwrites the
        // captured states, so Blt_Dropdown's state wins.
        if( m_CosDropdown != null )
        {
            m_SpriteSelect = m_CosDropdown.spriteState;
            m_SpriteNormal = m_CosDropdown.spriteState;
            m_SpriteNormal.highlightedSprite = null;
        }
        if ( m_BltDropdown != null )
        {
            m_SpriteSelect = m_BltDropdown.spriteState;
            m_SpriteNormal = m_BltDropdown.spriteState;
            m_SpriteNormal.highlightedSprite = null;
        }
    }

    //Update
    public void Update ()
    {
        // Without an EventSystem there is no selection to compare, so the sprites stay as last
        // set.
        if( EventSystem.current == null )
        {
            return;
        }

        //Button
        if( m_Button != null )
        {
            // Checked every frame, so selection moved by keyboard, gamepad or code also updates
            // the highlight.
            if( EventSystem.current.currentSelectedGameObject == this.gameObject )
            {
                m_Button.spriteState = m_SpriteSelect;
            }
            else 
            {
                m_Button.spriteState = m_SpriteNormal;
            }
        }
        if( m_CosDropdown != null )
        {
            if( EventSystem.current.currentSelectedGameObject == this.gameObject )
            {
                m_CosDropdown.spriteState = m_SpriteSelect;
            }
            else 
            {
                m_CosDropdown.spriteState = m_SpriteNormal;
            }
        }
        if( m_BltDropdown != null )
        {
            if( EventSystem.current.currentSelectedGameObject == this.gameObject )
            {
                m_BltDropdown.spriteState = m_SpriteSelect;
            }
            else 
            {
                m_BltDropdown.spriteState = m_SpriteNormal;
            }
        }
    }

    public void OnPointerEnter( PointerEventData eventData )
    {
        if( EventSystem.current == null )
        {
            return;
        }

        if( m_Button != null && m_Button.interactable == false )
        {
            return;
        }

        // Items present means the list is expanded, so hover does not take the selection.
        if( m_CosDropdown != null && 0 < m_CosDropdown.GetDropDownItemCount() ) //List在展開時的觸控
        {
            return;
        }
        if ( m_BltDropdown != null && 0 < m_BltDropdown.GetDropDownItemCount() )
        {
            return;
        }

        // Update sees this selection and switches to the highlighted sprite state.
        EventSystem.current.SetSelectedGameObject( this.gameObject );
    }

    /// <summary>
    /// Leaving does not clear the selection, so the highlight stays until another object is
    /// selected.
    /// </summary>
    public void OnPointerExit( PointerEventData eventData )
    {

    }
}
