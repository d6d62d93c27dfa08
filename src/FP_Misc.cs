/// <summary>
/// Static helpers for the organization screens, each reading the current FP_ProgressData. SetLabel
/// writes text into the UILabel on a child named "label". Update_MP shows the player organization's
/// MP, red when negative. Update_Expenses shows the negated GetSubMpEventSum for the current month,
/// with its color taken from whether MP is negative. Update_Bgm picks one of three progress tracks
/// by comparing MP with the organization's cost and starts it looping. With a cost of 100, MP 250
/// gives ORG_MENU_3, MP 1000 gives ORG_MENU_2 and MP 1200 gives ORG_MENU_1. Get_Belt_TitleName
/// returns the title name of the belt at index.
/// </summary>
public class FP_Misc
{
    public static void SetLabel(UnityEngine.GameObject obj, string text)
    {
        UILabel label = obj.transform.Find("label").GetComponent<UILabel>();
        label.text = text;
    }

    /// <summary>
    /// MP管理表示を更新
    /// </summary>
    /// <param name="label_obj"></param>
    public static void Update_MP(UnityEngine.GameObject label_obj)
	{
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData org_data = progress.Get_playerOrganization();

        string mp_str = FP_StringData.GetMoneyString(org_data.mp);

        Ngui_Lib.setText(label_obj, mp_str);
        UnityEngine.Color color = UnityEngine.Color.white;

        if ( org_data.mp < 0 )
        {
            color = UnityEngine.Color.red;
        }

        Ngui_Lib.Change_FontColor(label_obj, color);
    }

    public static void Update_Expenses(UnityEngine.GameObject label_obj)
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData org_data = progress.Get_playerOrganization();
        long submp = -progress.GetSubMpEventSum(progress.date.month);
        string str = FP_StringData.GetMoneyString(submp);

        Ngui_Lib.setText(label_obj, str);
        UnityEngine.Color color = UnityEngine.Color.white;

        if (org_data.mp < 0)
        {
            color = UnityEngine.Color.red;
        }

        Ngui_Lib.Change_FontColor(label_obj, color);
    }

    public static void Update_Bgm()
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        FP_OrgData org_data = progress.Get_playerOrganization();
        int cost = org_data.Get_Cost();
        long mp = org_data.mp;
        if (mp < cost * 3)
        {
            Menu_SoundManager.Change_BGM_Progress(MenuBGM.ORG_MENU_3);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
        }
        else if (mp < cost * 12)
        {
            Menu_SoundManager.Change_BGM_Progress(MenuBGM.ORG_MENU_2);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
        }
        else
        {
            Menu_SoundManager.Change_BGM_Progress(MenuBGM.ORG_MENU_1);
            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_PRGRESS, Menu_SoundManager.PLAY_TYPE.LOOP);
        }
    }

    public static string Get_Belt_TitleName(int index)
    {
        FP_ProgressData progress = FP_ProgressData.GetCurrent();
        TitleMatch_Data data = progress.org_belt[index].data;
        return data.titleName;
    }
}
