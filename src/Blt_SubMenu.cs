/*
 * Drives a four-entry vertical submenu (Save, Edit, Delete, Return) built from child objects that
 * carry Blt_UIEventHandler. Awake looks up those children, subscribes to their select, click,
 * submit, hover, cancel and move events, and sets each label and description for the current
 * language. When an entry is selected, the marker moves to that row and the matching description
 * goes to the Guide object if one exists. Clicking or submitting an entry calls the matching
 * public delegate and plays a sound, so the owner must assign those delegates before the user can
 * activate an entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class Blt_SubMenu : Blt_MenuBase {

    /// <summary>
    /// Owner-supplied callbacks, one per entry plus cancel; the handlers below call them without a
    /// null check.
    /// </summary>
    public delegate void OnSaveDecided();
    public delegate void OnEditDecided();
    public delegate void OnDeleteDecided();
    public delegate void OnReturnDecided();
    public delegate void OnCancel();
    
    public OnSaveDecided onSaveDecided { get; set; }
    public OnEditDecided onEditDecided { get; set; }
    public OnDeleteDecided onDeleteDecided { get; set; }
    public OnReturnDecided onReturnDecided { get; set; }
    public OnCancel onCancel { get; set; }

    private RectTransform m_Marker;
    /// <summary>
    /// The marker's anchored position on the Save row, read once in Awake; every other row is
    /// placed by an offset from it.
    /// </summary>
    private Vector2 m_MarkTopPos;

    private RectTransform m_Comment;
    private Text m_CommentText;

    /// <summary>
    /// Descriptions for each entry in the current language, shown in the guide when that entry is
    /// selected.
    /// </summary>
    private string m_SaveComment;
    private string m_EditComment;
    private string m_DeleteComment;
    private string m_ReturnComment;

    private Blt_MenuMarker m_Mark;
    /// <summary>
    /// Stays null when no object named "Guide" exists, so each use of it below is guarded.
    /// </summary>
    private Guide GuideScript;

    private void Awake()
    {

        // The guide is optional; without it selection still moves the marker but shows no text.
        GameObject GuideObj;
        GuideObj = GameObject.Find("Guide");
        if (GuideObj != null)
        {
            GuideScript = GuideObj.GetComponent<Guide>();
        }

        // Each of the four children gets the same select, hover, cancel and move handlers; only
        // the click and submit handler differs per entry, so mouse and keyboard or pad activation
        // take the same path.
        Blt_UIEventHandler save = transform.Find("Save").GetComponent<Blt_UIEventHandler>();
        save.onSelect += Selected;
        save.onPointerClick += SaveDecided;
        save.onSubmit += SaveDecided;
        save.onPointerEnter += OnPointerEnter;
        save.onCancel += Cancel;
        save.onMove += OnMove;

        Blt_UIEventHandler edit = transform.Find("Edit").GetComponent<Blt_UIEventHandler>();
        edit.onSelect += Selected;
        edit.onPointerClick += EditDecided;
        edit.onSubmit += EditDecided;
        edit.onPointerEnter += OnPointerEnter;
        edit.onCancel += Cancel;
        edit.onMove += OnMove;

        Blt_UIEventHandler delete = transform.Find("Delete").GetComponent<Blt_UIEventHandler>();
        delete.onSelect += Selected;
        delete.onPointerClick += DeleteDecided;
        delete.onSubmit += DeleteDecided;
        delete.onPointerEnter += OnPointerEnter;
        delete.onCancel += Cancel;
        delete.onMove += OnMove;

        Blt_UIEventHandler returns = transform.Find("Return").GetComponent<Blt_UIEventHandler>();
        returns.onSelect += Selected;
        returns.onPointerClick += ReturnDecided;
        returns.onSubmit += ReturnDecided;
        returns.onPointerEnter += OnPointerEnter;
        returns.onCancel += Cancel;
        returns.onMove += OnMove;

        m_Marker = transform.Find("Marker").GetComponent<RectTransform>();
        // Read before anything moves the marker, so this must stay the Save row's layout position.
        m_MarkTopPos = m_Marker.anchoredPosition;

        m_Mark = GetComponentInChildren<Blt_MenuMarker>();

        // The language is read once here, so labels and descriptions do not follow a language
        // change made while this object exists.
        Language lang = SaveData.inst.optionSettings.language;

        Text save_text = transform.Find("Save/Text").GetComponent<Text>();
        save_text.text = lang == Language.EN ? "Save" : "セーブ";

        Text edit_text = transform.Find("Edit/Text").GetComponent<Text>();
        edit_text.text = lang == Language.EN ? "Belt Edit" : "ベルト設定";

        Text delete_text = transform.Find("Delete/Text").GetComponent<Text>();
        delete_text.text = lang == Language.EN ? "Delete Belt" : "このベルトを削除";

        Text return_text = transform.Find("Return/Text").GetComponent<Text>();
        return_text.text = lang == Language.EN ? "Return" : "戻る";

        m_SaveComment = lang == Language.EN ?
          "Save current edit belt. Can be saved as a new belt or overwrite an existing custom belt." :
          "現在編集しているベルトを保存します。新規／他のベルトデータへの上書き、どちらも可能です。";
        m_EditComment = lang == Language.EN ?
          "Edit the belt's parts." :
          "ベルトのパーツを編集できます。";
        m_DeleteComment = lang == Language.EN ?
          "Delete current edit belt. Deleted data can not be recovered, so make sure you really want to delete it!" :
          "現在編集中のベルトを削除します。データをロードして編集している場合は、セーブデータごと削除するので気をつけてください。";
        // Return's description comes from the shared text resources, unlike the other three built
        // inline.
        m_ReturnComment = Rng_TextResources.GetText(Rng_Text.SubMenu_Return_Desc);

        // Copies the descriptions onto the guide as well, alongside the SetText calls made on
        // selection.
        if (GuideScript != null)
        {
            GuideScript.m_SaveComment = m_SaveComment;
            GuideScript.m_EditComment = m_EditComment;
            GuideScript.m_DeleteComment = m_DeleteComment;
            GuideScript.m_ReturnComment = m_ReturnComment;
        }

    }

	void Start () {
	
	}
	
    /// <summary>
    /// Skips the frame while the menu is inactive; the active case does nothing further.
    /// </summary>
    void Update()
    {
        if (!transform.gameObject.activeInHierarchy)
        {
            return;
        }
		
	}

    private void SaveDecided(BaseEventData eventData)
    {

        // Mouse clicks count only with the left button; submit events carry plain BaseEventData,
        // not PointerEventData, so they always pass this test.
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        onSaveDecided();

        // The confirm sound plays after the owner's callback returns.
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }

    private void EditDecided(BaseEventData eventData)
    {

        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        onEditDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }

    private void DeleteDecided(BaseEventData eventData)
    {

        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        onDeleteDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }

    private void ReturnDecided(BaseEventData eventData)
    {

        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }

        onReturnDecided();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }

    /// <summary>
    /// Cancel from any entry takes one path: the owner's onCancel, then the cancel sound.
    /// </summary>
    private void Cancel(BaseEventData eventData)
    {
        onCancel();

        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
    }


    private void OnPointerEnter(PointerEventData eventData)
    {

        // Acts only when the pointer enters an entry other than the selected one, so hovering over
        // the current entry plays no repeat cursor sound.
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
        {
            // Closes any open dropdown list before selection moves here.
            Delete_Dropdownlist();

            SetGameObjectSelected(eventData);

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        }
    }



    private void OnMove(AxisEventData eventData)
    {

        // The sound plays only for up and down moves, matching the vertical layout; left and right
        // moves are silent.
        if (eventData.moveDir == MoveDirection.Down || eventData.moveDir == MoveDirection.Up)
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);
        }
    }


    private void Selected(BaseEventData eventData)
    {

        // Nothing to do if the event reports no selected object.
        if (eventData.selectedObject == null)
        {
            return;
        }

        GameObject obj = eventData.selectedObject;

        // Matches by the child's object name, so renaming a child in the scene stops it moving the
        // marker or updating the guide; unknown names fall to the default and do nothing.
        switch (obj.name)
        {
            case "Save":
                m_Marker.anchoredPosition = m_MarkTopPos;
                if (GuideScript != null)
                {
                    GuideScript.SetText(m_SaveComment);
                }
                m_Mark.StartAnimation();
                break;
            case "Edit":
                // Rows are 40 units apart, going down: Save at offset 0, Edit 40, Delete 80,
                // Return 120. With a top y of 100, Delete puts the marker at y 20.
                m_Marker.anchoredPosition = new Vector2(m_MarkTopPos.x, m_MarkTopPos.y - (40f));
                if (GuideScript != null)
                {
                    GuideScript.SetText(m_EditComment);
                    // Only the Edit entry also passes the selected object to the guide's SetInfoh.
                    GuideScript.SetInfoh(obj);
                }
                m_Mark.StartAnimation();
                break;
            case "Delete":
                m_Marker.anchoredPosition = new Vector2(m_MarkTopPos.x, m_MarkTopPos.y - (80f));
                if (GuideScript != null)
                {
                    GuideScript.SetText(m_DeleteComment);
                }
                m_Mark.StartAnimation();
                break;
            case "Return":
                m_Marker.anchoredPosition = new Vector2(m_MarkTopPos.x, m_MarkTopPos.y - (120f));
                if (GuideScript != null)
                {
                    GuideScript.SetText(m_ReturnComment);
                }
                m_Mark.StartAnimation();
                break;
            
            default:
                break;

        }


    }

    /// <summary>
    /// Hides an open dropdown by finding the "Dropdown List" object anywhere in the scene and
    /// calling Hide on the Blt_Dropdown of its parent.
    /// </summary>
    private void Delete_Dropdownlist()
    {

        GameObject list;
        list = GameObject.Find("Dropdown List");

        // No list is open, so there is nothing to hide.
        if (list == null)
        {
            return;
        }

        Blt_Dropdown dropdown = list.transform.parent.GetComponent<Blt_Dropdown>();

        // A list whose parent has no Blt_Dropdown is left alone.
        if (dropdown == null)
        {
            return;
        }

        dropdown.Hide();
    }


}
