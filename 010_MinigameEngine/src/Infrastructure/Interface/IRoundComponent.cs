/*
 * Common base of round components: a source scene object, an Enable switch, Start, and message
 * handling.
 */
using System;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IRoundComponent : IDisposable
    {
        SceneObject Source { get; }
        bool Enable { get; set; }
        void ProceedMessage(IMessageCore message);
        void Start();
    }
}
