/*
 * Round component that reports through IsShare whether sharing is set.
 */
namespace MinigameEngine.Infrastructure.Interface
{
    public interface IShareComponent: IRoundComponent
    {
        bool IsShare { get; }

    }
}
