/*
 * Disposable wrapper over a scene object with a settable draw order and fade value.
 */
using System;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IFadeElement: IDisposable
    {
        int DrawOrder { get; set; }
        float Fade { get; set; }
        SceneObject SceneElement { get; }
    }
}
