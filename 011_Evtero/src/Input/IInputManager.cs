namespace Evtero.Input
{
    /// <summary>
    /// The device's text input.
    /// </summary>
    public interface IInputManager
    {
        /// <summary>Hides the on-screen keyboard if it is shown.</summary>
        void HideSoftInput();
    }
}
