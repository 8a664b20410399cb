namespace Evtero.Internal.NativeBindings.Ogg
{
    /// <summary>
    /// The whence of a seek callback: C's SEEK_SET, SEEK_CUR and SEEK_END.
    /// </summary>
    internal enum NativeSeekMode
    {
        Set = 0,
        Cur = 1,
        End = 2
    }
}
