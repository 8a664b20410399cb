/*
 * Enumerates the five kinds of round component, from button sets to picks.
 */
namespace MinigameEngine.Infrastructure.Enums
{
    public enum ComponentType
    {
        ButtonSet,
        Share,
        TotalWin,
        Paytable,
        Picks
    }
}
