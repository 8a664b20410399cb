using System;
using System.Globalization;

namespace Slots.Common.DeviceInfo
{
    public static class CultureInfoExtensions
    {
        /// <summary>
        /// The two-letter code of the culture's country, e.g. "DE" for de-DE; empty for a culture
        /// of no country (the invariant one, or a language alone such as "en").
        /// </summary>
        public static string GetCountry(this CultureInfo culture)
        {
            try
            {
                return new RegionInfo(culture.Name).TwoLetterISORegionName;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }
    }
}
