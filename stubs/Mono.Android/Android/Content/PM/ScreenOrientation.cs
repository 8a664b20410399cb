// Stand-in for the Android host (Mono.Android): the orientation an activity asks for.
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
            Landscape = 0,
        Portrait = 1,
        Sensor = 4,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
    }
}
