/*
 * Flags that enable writes per color channel; All sets all four bits, giving 15.
 */
using System;


namespace Evtero.Graphics
{
    [Flags]
    public enum ColorWriteMask
    {
        None = 0,
        R = 1 << 0,
        G = 1 << 1,
        B = 1 << 2,
        A = 1 << 3,
        All = R | G | B | A
    }
}
