namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Render_Mode: normal is 8-bit anti-aliased coverage.
    /// </summary>
    internal enum Render_Mode
    {
        RENDER_MODE_NORMAL = 0
    }
}
