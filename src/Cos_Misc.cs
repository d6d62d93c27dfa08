/// <summary>
/// GetBankNumberFromObjName maps the names "1" to "4" to bank indexes 0 to 3 and returns -1 for any
/// other name. IsRecommendedScale checks a scale against that part's inclusive range in the
/// PartsScale_RecommendedRange table.
/// </summary>
public class Cos_Misc
{
    public static int GetBankNumberFromObjName(string name)
    {
        int bank = -1;
        if (name == "1")
        {
            bank = 0;
        }
        else if (name == "2")
        {
            bank = 1;
        }
        else if (name == "3")
        {
            bank = 2;
        }
        else if (name == "4")
        {
            bank = 3;
        }
        return bank;
    }

    public static bool IsRecommendedScale(PartsTexEnum parts, int sc)
    {
        if (sc < Cos_CmnConst.PartsScale_RecommendedRange[(int)parts, 0])
        {
            return false;
        }
        if (sc > Cos_CmnConst.PartsScale_RecommendedRange[(int)parts, 1])
        {
            return false;
        }
        return true;
    }
}
