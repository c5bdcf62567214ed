/// <summary>
/// Where an ad is shown: bottom or top banner, or full screen.
/// </summary>
public enum FlurryAdPlacement
{
    BannerBottom = 0,
    BannerTop = 1,
    FullScreen = 2
}
