/// <summary>
/// 多语言版本
/// </summary>
public class LanguageDefine
{
    public enum LanguageType
    {
        CHN,
    }

    public delegate string GetLanguageResPathFunc(string path);

    private static readonly LanguageDefine _instance = new LanguageDefine();

    public static LanguageDefine instance
    {
        get { return _instance; }
    }

    public LanguageType language = LanguageType.CHN;

    // 语言名，配置目录 Config/{0}Config 与资源路径由它组成
    public static string GetLanguageStr(LanguageType type) {
        switch (type) {
            case LanguageType.CHN:
                return "Chn";
        }
        return type.ToString();
    }

    /// <summary>
    /// The path of the resource's variant for the current language, or null when it has none. The
    /// default language (the only one so far) has no variants.
    /// </summary>
    public string getLanguageResPath(string path) {
        return null;
    }
}
