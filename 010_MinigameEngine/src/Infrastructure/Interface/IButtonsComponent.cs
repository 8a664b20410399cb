/*
 * Round component for a named button set that raises OnTouch with SelectionEventArgs, reports the
 * SendType of its value, and returns its current SelectionInfo.
 */
using System;
using MinigameEngine.Infrastructure.Enums;
using MinigameEngine.Infrastructure.Messaging;

namespace MinigameEngine.Infrastructure.Interface
{
    public interface IButtonsComponent : IRoundComponent, IDisposable
    {
        string Name { get; }
        event EventHandler<SelectionEventArgs> OnTouch;
        SendType SendValue { get; }
        SelectionInfo GetSelectionInfo();
    }
}
