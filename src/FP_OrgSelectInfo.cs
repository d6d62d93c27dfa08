using UnityEngine;

/// <summary>
/// Panel beside the promotion list of a new game: how many usable wrestlers and stables the
/// highlighted promotion has, with the minimum roster note. The labels are set in the inspector.
/// </summary>
public class FP_OrgSelectInfo : MonoBehaviour
{
	public static FP_OrgSelectInfo inst;

	[SerializeField]
	UILabel[] _titleList;
	[SerializeField]
	UILabel _wrestlerNum;
	[SerializeField]
	UILabel _groupNum;
	[SerializeField]
	UILabel _info;

	void Awake()
	{
		inst = this;
		int lang = (int)SaveData.GetLanguage();
		if (_titleList != null)
		{
			for (int i = 0; i < _titleList.Length && i < FP_StringData.FP_OrgSelectInfo_Title.GetLength(1); i++)
			{
				_titleList[i].text = FP_StringData.FP_OrgSelectInfo_Title[lang, i];
			}
		}
		if (_info != null)
		{
			_info.text = string.Format(FP_StringData.FP_OrgSelectInfo_Info[lang], FP_NewGameSetting.MinOrgMemberNum);
		}
	}

	void OnDestroy()
	{
		if (inst == this)
		{
			inst = null;
		}
	}

	public void Show(bool sw)
	{
		gameObject.SetActive(sw);
	}

	public void UpdateInfo(int wrestler_count, int group_count, Color number_color)
	{
		if (_wrestlerNum != null)
		{
			_wrestlerNum.text = wrestler_count.ToString();
			_wrestlerNum.color = number_color;
		}
		if (_groupNum != null)
		{
			_groupNum.text = group_count.ToString();
		}
	}
}
