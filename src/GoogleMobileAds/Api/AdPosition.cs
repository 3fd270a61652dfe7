namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position of a banner ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };
}
