namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Stroker_LineCap.
    /// </summary>
    internal enum Stroker_Line_Cap
    {
        Round = 1
    }
}
