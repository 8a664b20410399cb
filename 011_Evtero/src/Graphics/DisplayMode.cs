namespace Evtero.Graphics
{
    /// <summary>
    /// A screen size in pixels and its orientation; the platform options hold one for the game to
    /// fill in before start.
    /// </summary>
    public class DisplayMode
    {
        public DisplayMode()
        {
        }

        public DisplayMode(int width, int height, ScreenOrientation orientation)
        {
            Width = width;
            Height = height;
            Orientation = orientation;
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public ScreenOrientation Orientation { get; set; }
    }
}
