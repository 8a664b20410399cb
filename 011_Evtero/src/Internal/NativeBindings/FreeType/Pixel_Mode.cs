namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Pixel_Mode, one byte as in FT_Bitmap.
    /// </summary>
    internal enum Pixel_Mode : byte
    {
        PIXEL_MODE_NONE = 0,
        PIXEL_MODE_GRAY = 2
    }
}
