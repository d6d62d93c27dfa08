/// <summary>
/// Fills fixed row slots with item names from a start offset, hiding unused slots, and reads back
/// the displayed text for an absolute selection index.
/// </summary>
public class Menu_Workshop_UninstallItemListWindow : Menu_Workshop_ItemListWindow
{
	public override void SetText(int startIndex)
	{
		for (int i = 0; i < m_Items.Length; i++)
		{
			if (startIndex + i < m_ItemName.Count)
			{
				m_Items[i].itemName = m_ItemName[startIndex + i];
				Menu_Workshop_TextResources.InsertDOTAtEndOfTextExceedingDisplayWidth(m_Items[i].itemText, 240);
				m_Items[i].gameObject.SetActive(value: true);
			}
			else
			{
				m_Items[i].itemName = string.Empty;
				m_Items[i].gameObject.SetActive(value: false);
			}
		}
	}

	public string GetText(int selectingId)
	{
		// Converts the absolute index to a slot: start 5 and selection 7 give slot 2, while
		// selections outside the visible slots return empty.
		int num = selectingId - m_StartIndex;
		if (0 > num || num >= m_Items.Length)
		{
			return string.Empty;
		}
		return m_Items[num].itemText.text;
	}
}
