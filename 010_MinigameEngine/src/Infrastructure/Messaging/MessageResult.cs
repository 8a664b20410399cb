/*
 * Outcome or phase tags a message carries in Result, ranging from the animations and win or lose
 * to add and remove.
 */
namespace MinigameEngine.Infrastructure.Messaging
{
    public enum MessageResult
    {
        StartAnimation,
        FinishAnimation,
        Any,
        None,
        Win,
        Lose,
        BigWin,
        Start,
        Finish,
        Restore,
        InitRound,
        Custom,
        Add,
        Remove




    }
}
