/*
 * Key states: unknown, down or up.
 */
namespace Evtero.Input
{
    public enum KeyState
    {
        Unknown,
        Down,
        Up
    }
}
