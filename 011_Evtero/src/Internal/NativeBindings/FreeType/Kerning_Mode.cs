namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Kerning_Mode: the default gives grid-fitted distances in 26.6 pixels.
    /// </summary>
    internal enum Kerning_Mode
    {
        KERNING_DEFAULT = 0
    }
}
