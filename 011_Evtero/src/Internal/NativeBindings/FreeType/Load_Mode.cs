namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_LOAD_* flags of FT_Load_Glyph.
    /// </summary>
    internal enum Load_Mode
    {
        /// <summary>
        /// Render the glyph to an 8-bit coverage bitmap in the slot.
        /// </summary>
        FT_LOAD_RENDER = 1 << 2,
        /// <summary>
        /// Load the outline only, hinted by FreeType's auto-hinter.
        /// </summary>
        FT_LOAD_FORCE_AUTOHINT = 1 << 5
    }
}
