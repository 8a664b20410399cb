/*
 * Base for slot listeners that show popups. It holds the shared screen dependencies, a lazily
 * created popup config and the removal of the current popup. Removal runs on the game's context
 * and can clear slot resources. Unloading the slot removes the popup but skips that clearing.
 */
using System.Threading;
using Evtero;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
	public class PopupSlotListener : AbstractSlotListener
	{
		/// <summary>
		/// Subclasses set this when they show a popup; RemovePopup disposes it and sets it back to
		/// null.
		/// </summary>
		protected Popup _popup;
		private readonly IComponentManager _componentManager;
		protected ScreenFactory _screenFactory;
		protected CancellationToken _cancellationToken;
		protected IViewContext _screen;

		private PopupSlotConfig _config;

		public PopupSlotListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, CancellationToken cancellationToken)
		{
			_componentManager = componentManager;
			_screenFactory = screenFactory;
			_screen = screen;
			_cancellationToken = cancellationToken;
		}

		/// <summary>
		/// Reading it creates a default config when none is set; assigning null throws
		/// NotSupportedException.
		/// </summary>
		public PopupSlotConfig PopupConfig
		{
			get
			{
				if (_config == null)
					_config = new PopupSlotConfig();

				return _config;
			}
			set
			{
				if (value == null)
					throw new System.NotSupportedException();

				_config = value;
			}
		}
			
		/// <summary>
		/// The work is marshalled to the game's context. A repeated call finds _popup null and
		/// skips removal, but with withGCCollect true it still calls SlotStage.ClearResources.
		/// </summary>
		protected void RemovePopup(bool withGCCollect = true)
		{
			ContextMarshaller.Marshal((Game)Static.Game, () =>
				{					
					if (_popup != null)
					{
						// Hides the popup's scene parent through the component manager before the
						// popup is disposed.
						_componentManager.Remove(_popup.SceneObject.SceneParent, ComponentRemoveMode.Hide);
						_popup.Dispose();
						_popup = null;
					}

					if (withGCCollect)
						SlotStage.ClearResources();

				});
		}

		/// <summary>
		/// Passes false, so unloading removes the popup without calling SlotStage.ClearResources.
		/// </summary>
		public override void SlotWillBeUnload()
		{
			RemovePopup(false);
		}
	}
}
