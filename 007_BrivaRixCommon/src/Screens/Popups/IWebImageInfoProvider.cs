/*
 * Exposes a read-only ImageSize for a web image.
 */
using Evtero;

namespace BrivaRix.Common.Screens.Popups
{
    public interface IWebImageInfoProvider
    {
        Size ImageSize { get; }
    }
}
