/*
 * Shows a big-win popup modally when a BigWin event arrives, holding a reference on the event's
 * awaiter while it does.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Events;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Slots.Common;
using Slots.Common.Helpers;


namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
	public class BigWinListener : PopupSlotListener, IListener<BigWin>
	{
		public BigWinListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, System.Threading.CancellationToken cancellationToken)
			: base(componentManager, screenFactory, screen, cancellationToken)
		{ }

		/// <summary>
		/// This method is async void, so the sender cannot await it. The awaiter reference added
		/// here is released in the finally block on every path: completion, cancellation or any
		/// other exception.
		/// </summary>
		public async void Handle(BigWin message)
		{
			message.Awaiter.AddRef();

			try
			{
				// If the token is cancelled, OperationCanceledException is swallowed below; other
				// exceptions escape after the release.
				AnimPopup bigWinPopup = await _screenFactory.BigWinPopup().WithCancellation(_cancellationToken);
				
				bigWinPopup.Init();

				await _screen.ShowModal(bigWinPopup);

			}
			catch (OperationCanceledException)
			{
			}
			finally
			{
				message.Awaiter.Release();
			}
		}
	}
}
