using System;

namespace Slots.Android.Payments
{
    /// <summary>
    /// Base64 text that does not decode.
    /// </summary>
    public class Base64DecoderException : Exception
    {
    }
}
