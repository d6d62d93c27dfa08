/*
 * Keeps a skill name input locked until the user double-clicks it, then trims the edited text to
 * the field's characterLimit, counting wide characters as two units, and locks it again. A SkillID
 * can also be written into the field as its name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Wmt_SkillNameSetting : MonoBehaviour
{
    [SerializeField]
    InputField mInput = null;

    private void Start()
    {
        // The PointerDown trigger is added at runtime so double-clicks can still reach the field
        // while it is disabled.
        EventTrigger trigger = mInput.gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener(OnPointerDown);
        trigger.triggers.Add(entry);

        mInput.enabled = false;
    }

    public void OnEndEdit()
    {
        int ByteCountNum = 0;
        string result = string.Empty;
        string editName = mInput.text;

        // Empty text is left as it is, and the field is only locked again.
        if (string.IsNullOrEmpty(editName))
        {
            mInput.enabled = false;
            return;
        }

        // The width is counted per character, and the text is cut at the first character that
        // would pass the limit: with characterLimit 4, "AああB" counts 1, 3, 5 and stops, leaving
        // "Aあ".
        for (int i = 0; i < editName.Length; i++)
        {
            if (IsChar2Byte(editName[i]))
            {
                ByteCountNum++;
            }

            ByteCountNum++;

            if (ByteCountNum <= mInput.characterLimit)
            {
                result += editName[i];
            }
            else
            {
                break;
            }
        }

        mInput.text = result;
        mInput.enabled = false;
    }

    private bool IsChar2Byte(char c)
    {
        // Code points up to 128, 63728, 63729 to 63731 and 65377 to 65439 count as one unit, and
        // every other character counts as two.
        bool result = (c <= 128 ||
                            c == 63728 ||
                            c >= 65377 && c <= 65439 ||
                            c >= 63729 && c <= 63731);

        return !result;
    }

    public void SetEnabledFalse()
    {
        mInput.enabled = false;
    }

    private void OnPointerDown(BaseEventData eventData)
    {
        PointerEventData pointer = eventData as PointerEventData;
        GameObject obj = pointer.pointerCurrentRaycast.gameObject;
        // This reads the parent of the hit object, so the raycast target must have a parent; the
        // field unlocks only on a repeated click under "InputSkillName".
        string objParentName = obj.transform.parent.name;

        if (pointer.clickCount > 1 && objParentName == "InputSkillName")
        {
            mInput.enabled = true;
        }
    }

    public void SetSkillName(bool wazaKind, SkillID num)
    {
        // The field is enabled only long enough to set the enum name, and a true wazaKind leaves
        // the text unchanged.
        if (!wazaKind)
        {
            mInput.enabled = true;
            string name = string.Empty;
            SkillID skillNo = num;
            name = skillNo.ToString();
            mInput.text = name;
            mInput.enabled = false;
        }
        else
        {
        }
    }
}
