/// <summary>
/// Settings shared by the whole game.
/// </summary>
public static partial class Global
{
    /// <summary>
    /// The file ending of an asset bundle path.
    /// </summary>
    public const string ABFilePostfix = ".assetbundle";
}
