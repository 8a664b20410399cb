/*
 * Receives the touch phases; move and end also get the starting touch.
 */
namespace Evtero.Input
{
    public interface ITouchListener
    {
        void Begin(Touch begin);
        void Move(Touch begin, Touch move);
        void End(Touch begin, Touch up);
        void Cancel();
    }
}
