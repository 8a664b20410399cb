/*
 * Gives an object a readable and writable rotation Angle as a float.
 */
namespace BrivaRix.Common.Screens.DailyBonus
{
    public interface IRotateable
    {
        float Angle { get; set; }
    }
}
