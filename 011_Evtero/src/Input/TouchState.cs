/*
 * Touch phases, with Unknown listed first.
 */
namespace Evtero.Input
{
    public enum TouchState
    {
        Unknown,
        Begin,
        Move,
        End
    }
}
