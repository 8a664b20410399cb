/*
 * Key codes: device buttons such as back, home, menu and volume, plus backspace and enter.
 */
namespace Evtero.Input
{
    public enum Keys
    {
        Unknown,
        Back,
        Home,
        Menu,
        Search,
        Call,
        Endcall,
        VolumeUp,
        VolumeDown,
        
        // Keyboard
        BackSpace,
        Enter
    }
}
