/*
 * Null-tolerant attribute helpers for LINQ to XML elements: absent attributes give null or a
 * caller default instead of an exception.
 */
namespace MinigameEngine.Infrastructure.Executor.Extensions
{
    using System.Globalization;
    using System.Xml.Linq;

    public static class XExtensions
    {
        /// <summary>
        /// A null value adds no attribute at all rather than an empty one.
        /// </summary>
        public static void AddAtrribute(this XElement element, string name, object value)
        {
            if (value != null)
            {
                element.Add(new XAttribute(name, value));
            }
        }

        public static string GetAttributeAsString(this XElement element, string name)
        {
            var attribute = element.Attribute(name);
            if (attribute == null)
            {
                return null;
            }

            return attribute.Value;
        }

        /// <summary>
        /// Parsing uses the invariant culture, so "1.5" reads as one and a half under any current
        /// culture. A missing attribute or an unparsable value returns defaultValue.
        /// </summary>
        public static double GetAttributeAsDouble(this XElement element, string name, double defaultValue)
        {
            var attribute = element.Attribute(name);
            if (attribute == null)
            {
                return defaultValue;
            }

            double result;
            return double.TryParse(
                attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                      ? result
                      : defaultValue;
        }
    }
}
