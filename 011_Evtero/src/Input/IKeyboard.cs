/*
 * Raises key down and key up events carrying the key details.
 */
using System;
using Evtero.Events;

namespace Evtero.Input
{
    public interface IKeyboard
    {
        event Action<KeyEvent> KeyDown;
        event Action<KeyEvent> KeyUp;
    }
}
