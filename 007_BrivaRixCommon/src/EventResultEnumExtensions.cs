/*
 * Reports whether e contains every bit of value.
 */
namespace BrivaRix.Common
{
    public static class EventResultEnumExtensions
    {
        public static bool HasFlag(this EventResultFlags e, EventResultFlags value)
        {
            // A zero value always returns true.
            return (e & value) == value;
        }
    }
}
