/*
 * Picks one of two inspector-set strings and font sizes for the sibling Text component, choosing
 * English when the saved language option is Language.EN and Japanese for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Defines some text that changes depending on the current locale
/// </summary>
[RequireComponent(typeof(Text))]
public class Cos_LocalizeText : MonoBehaviour
{
    [SerializeField, Multiline]
    private string EN;
    [SerializeField, Multiline]
    private string JP;

    [SerializeField]
    private int fontSizeEN;
    [SerializeField]
    private int fontSizeJP;

    void Awake()
    {
        Text textCtrl = GetComponent<Text>();
        // This runs once in Awake, so changing the language while the object is alive does not
        // update the text.
        textCtrl.text = (SaveData.inst.optionSettings.language == Language.EN) ? EN : JP;
        textCtrl.fontSize = (SaveData.inst.optionSettings.language == Language.EN) ? fontSizeEN : fontSizeJP;
    }
}
