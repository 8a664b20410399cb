/*
 * Shows modal popups in response to slot events: a five-of-a-kind popup, a generic popup with
 * title, text and buttons, and a gift free spins popup. The builder class only forwards its
 * arguments to its common base. Each handler calls AddRef on the event's awaiter before its first
 * await and calls Release in finally, so anything waiting on that awaiter stays held until the
 * popup's show completes, is canceled, or throws. Cancellation is swallowed. The screen factory,
 * view context, token and popup slot are shared fields from the base classes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using BrivaRix.Common.Stages.Panels;
using Evtero;
using Evtero.Scene;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events.ExtraWinEvents;
using Plugin.Common.Slot.Events.SlotEvents;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using Slots.Common;
using Slots.Common.Helpers;

namespace BrivaRix.Common.Stages.Slot.SlotListeners {
	public class FiveOfAKindListener : PopupSlotListener, IListener<FiveOfKinde> {

		public FiveOfAKindListener(
			ScreenFactory screenFactory, 
			CancellationToken cancellationToken, 
			IViewContext screen, 
			IComponentManager componentManager
			) : base(componentManager, screenFactory, screen, cancellationToken) {}

		/// <summary>
		/// Being async void, the handler returns to the publisher at its first await. AddRef
		/// therefore runs synchronously during dispatch, before control goes back.
		/// </summary>
		public async void Handle(FiveOfKinde message)
		{
			try {
				message.Awaiter.AddRef();
				var popup = await _screenFactory.FiveOfKindePopup().WithCancellation(_cancellationToken);
				popup.Init();
				// Only creating the popup honours _cancellationToken. ShowModal gets a default
				// token here, so the token cannot cancel the popup once it is shown.
				await _screen.ShowModal(popup, default(CancellationToken), 0f);
			}
			catch (OperationCanceledException) {}
			finally {
				message.Awaiter.Release();
			}
		}

	}

	class GenericPopupListener : PopupSlotListener, IListener<ShowGenericPopup> {

		public GenericPopupListener(
			ScreenFactory screenFactory,
			CancellationToken cancellationToken, 
			IViewContext screen, 
			IComponentManager componentManager
			) 
			: base (componentManager, screenFactory, screen, cancellationToken) {}

		public async void Handle(ShowGenericPopup message) {
			SceneObject altBtn = null;
			var awaiter = message.Awaiter;
			awaiter.AddRef();

                try {
                    var popup = await _screenFactory.GetGenericPopup();
                    // The close button is hidden while the popup is shown. It is restored in
                    // finally only if it was found, because altBtn stays null when GetGenericPopup
                    // fails.
                    altBtn = popup.SceneObject.FindById<SceneObject>("CloseBtn");
                    altBtn.Visible = false;
                    popup.WithTitle(message.Title).WithText(message.Lines).WithButtons(message.Buttons);
                    await _screen.ShowModal(popup, cancellationToken: _cancellationToken);
                } 
                catch (OperationCanceledException) {}
				finally {
					if (altBtn != null) {
						altBtn.Visible = true;
					}
					// The popup is removed before the awaiter is released, so waiters resume only
					// after the popup is gone.
					RemovePopup(true);
					awaiter.Release();
				}
		}
	}

    /// <summary>
    /// Adds no behaviour. It passes every argument to CommonSlotListenersBuilder in the same order.
    /// </summary>
    class GameStateMachineSlotListenersBuilder : CommonSlotListenersBuilder {

        public GameStateMachineSlotListenersBuilder(
			ApplicationEventsAggregator applicationEventsAggregator,
			TopPanelControllerBase topPanelController,
            ScreenFactory screenFactory,
			CancellationToken cancellationToken,
            IViewContext screen,
            IComponentManager componentManager,
			GraphicsSlotGame<BaseReelsGame> currentSlot,
			int gameSubTypeId,
			string name,
			Action raiseToTop
			)
            : base(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
        {}
    }

	internal class GiftFreeSpinListener : AbstractFreeSpinListenerListener, IListener<GiftFreeSpins>
	{
		public GiftFreeSpinListener(
			ScreenFactory screenFactory,
			IViewContext screen,
			GraphicsSlotGame<BaseReelsGame> currentSlot,
            IComponentManager componentManager,
            CancellationToken cancellationToken)
            : base(componentManager, screenFactory, screen, currentSlot, cancellationToken) 
		{
			_screenFactory      = screenFactory;
			_screen             = screen;
		}
		 
		public async void Handle(GiftFreeSpins message)
		{
		    GiftFreeSpinsPopup popup = null;
			var awaiter = message.Awaiter;
			awaiter.AddRef();

				try
				{
					popup = await _screenFactory.GiftFreeSpinsPopup();
					// Also stored in the shared _popup field, so it is reachable outside this
					// method.
					_popup 	            = popup;

					if (PopupConfig.NeedCenterOverSlot) {
						// Shifts the popup right by half the contest panel width. For example, a
						// width of 300 moves it 150 units along x and leaves y unchanged.
						popup.SceneObject.Model.Position += new Vector2D(_currentSlot.ContestPanelWidth * 0.5f, 0);
					}
				    popup.Init(message.Count, message.FreeSpin);

                    await _screen.ShowModal(popup);
				}
				catch (OperationCanceledException) {}
			    finally {
					// Runs on success, cancellation or error, so the awaiter is always released.
					RemovePopup(true);
					awaiter.Release();
				}
		}
	}
}
