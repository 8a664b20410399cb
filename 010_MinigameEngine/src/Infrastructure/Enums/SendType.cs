/*
 * Kinds of value a selection sends: none, index, count, finish game or next round.
 */
namespace MinigameEngine.Infrastructure.Enums
{
    public enum SendType
    {
        None,
        Index,
        Count,
        FinishGame,
        GoToNextRound
    }
}
