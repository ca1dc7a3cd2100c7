/// <summary>
/// The store's detail texts, in the system language, from the OtherInfo sheet.
/// </summary>
public class langChange
{
    public static string GetstoreDetil1()
    {
        return otherInfo.getInfo(38);
    }

    public static string GetstoreDetil_curLevel()
    {
        return otherInfo.getInfo(39);
    }

    public static string GetstoreDetil2()
    {
        return otherInfo.getInfo(40);
    }
}
