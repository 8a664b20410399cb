/*
 * Lists the two kinds of bonus a bottom panel can report.
 */
namespace BrivaRix.Common.Screens
{
    public enum BonusType
    {
        GradualBonus,
        HourlyBonus
    }
}
