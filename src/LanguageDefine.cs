/// <summary>
/// The client's language. The default, Chinese, has no language variants of its resources.
/// </summary>
public class LanguageDefine
{
    public enum LanguageType
    {
        CHN,
    }

    public delegate string GetLanguageResPathFunc(string path);

    public static readonly LanguageDefine instance = new LanguageDefine();

    public LanguageType language = LanguageType.CHN;

    /// <summary>
    /// The name the language's folders are built from, such as "Chn" in Config/ChnConfig.
    /// </summary>
    public static string GetLanguageStr(LanguageType type)
    {
        switch (type)
        {
            case LanguageType.CHN:
                return "Chn";
        }
        return type.ToString();
    }

    /// <summary>
    /// The path of a resource's variant in the current language, or null when it has none.
    /// </summary>
    public string getLanguageResPath(string path)
    {
        return null;
    }
}
