/// <summary>
/// Indexes 23 text entries, 0 to 22: four menu labels, five scroll texts, then import, delete,
/// message and dialog button texts.
/// </summary>
public enum USBImportText
{
MenuImport,
MenuDeleteFile,
MenuDeleteAll,
MenuReturn,
ScrollImport,
ScrollDeleteFile,
ScrollDeleteAll,
ScrollReturn,
ScrollDeleteWindow,
ImportFormat,
ImportErrorDevice,
ImportErrorFile,
DeleteFile,
MessgaeWindow01_01,
MessgaeWindow01_02,
MessgaeWindow01_03,
MessageWindow02_01,
MessageWindow02_02,
MessageWindow03_01,
MessageWindow03_02,
MessageWindow04_01,
DialogButtonCancel,
DialogButtonOK,
}
