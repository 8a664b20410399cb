/*
 * Round component that reports an AvailablePicks count.
 */
namespace MinigameEngine.Infrastructure.Interface
{
    public interface IPicksComponent: IRoundComponent
    {
        int AvailablePicks { get; }

    }
}
