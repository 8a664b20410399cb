namespace Evtero
{
    public static class FastStringExtensions
    {
        /// <summary>
        /// The interned key of the text, as FastString.Make gives it.
        /// </summary>
        public static FastString Make(this string text)
        {
            return FastString.Make(text);
        }
    }
}
