namespace Evtero.Internal.NativeBindings.FreeType
{
    /// <summary>
    /// FT_Stroker_LineJoin.
    /// </summary>
    internal enum Stroker_Line_Join
    {
        Round = 0
    }
}
