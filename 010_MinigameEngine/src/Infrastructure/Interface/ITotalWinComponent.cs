/*
 * Round component that reports an integer TotalWin.
 */
namespace MinigameEngine.Infrastructure.Interface
{
    public interface ITotalWinComponent: IRoundComponent
    {
        int TotalWin { get;}

    }
}
