/// <summary>
/// Names four Android build targets, numbered 0 to 3.
/// </summary>
public enum androidBuildType
{
    GooglePlayStore = 0,
    Amazon = 1,
    Samsung = 2,
    WorldWide = 3
}
