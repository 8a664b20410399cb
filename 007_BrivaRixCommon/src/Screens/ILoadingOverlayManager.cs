/*
 * Shows empty or global loading overlays. Each call returns an IDisposable and takes an optional
 * context name and arguments.
 */
using System;
using Evtero;
using Evtero.SceneV2.Widgets;

namespace BrivaRix.Common.Screens
{
    public interface ILoadingOverlayManager
    {
        IDisposable ShowEmptyOverlay(string contextName = "", params object[] arguments);

        IDisposable ShowGlobalOverlay(string contextName = "", params object[] arguments);
    }
}
