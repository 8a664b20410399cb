namespace Evtero.Graphics
{
    /// <summary>
    /// Size and orientation of the screen the game draws on.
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
