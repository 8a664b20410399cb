using Evtero;

namespace BrivaRix.Common.Screens
{
    /// <summary>
    /// What a screen's dialogs take when the caller names nothing: they are modal, as the view
    /// context's are.
    /// </summary>
    public static class ScreenDefaults
    {
        public const Mode Mode = Evtero.Mode.Modal;
    }
}
