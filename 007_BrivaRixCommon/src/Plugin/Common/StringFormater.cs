using Slots.Common.Utils;

namespace Plugin.Common
{
    /// <summary>
    /// Numbers as the slot popups write them.
    /// </summary>
    public static class StringFormater
    {
        /// <summary>
        /// Whole units with thousands separators: 1234567.8 gives "1,234,568".
        /// </summary>
        public static string StringSeparatedByCommaFromNumber(double number)
        {
            return number.ToCommaSeparatedString();
        }
    }
}
