/*
 * Assembles the listeners a slot needs from dependencies captured once by the constructor. Each
 * build method constructs one or more listeners and appends them to a list that GetListeners
 * returns. Callers pick which listeners exist by choosing which methods to call. The list keeps
 * call order, and calling a method twice adds duplicates. The methods are virtual, so a subclass
 * can replace or reconfigure any single listener. Three popup configs are created lazily and
 * handed to listeners by reference, so later edits to those objects still reach the listeners
 * already built.
 */
using System.Threading;
using Evtero;
using Plugin.Common.Slot;
using ReelsEngine.BaseGame;
using BrivaRix.Common.Stages.Panels;
using System.Collections.Generic;
using BrivaRix.Common.Screens;
using System;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
	public class CommonSlotListenersBuilder
	{
		/// <summary>
		/// Null when the IScreenFactory passed in is not a ScreenFactory, because of the 'as' cast;
		/// that null is then passed to every listener.
		/// </summary>
		protected ScreenFactory _screenFactory;
		protected CancellationToken _cancellationToken;
		protected IViewContext _screen; 
		protected IComponentManager _componentManager;
		protected GraphicsSlotGame<BaseReelsGame> _currentSlot;
		private ApplicationEventsAggregator _applicationEventsAggregator;
		private TopPanelControllerBase _topPanelController;
		private int _gameSubTypeId;
		private string _name;
		/// <summary>
		/// Passed unchanged to each listener whose constructor takes a raise-to-top callback.
		/// </summary>
		protected Action RaiseToTop;

		private PopupSlotConfig _endOfFreeSpinConfig;
		private PopupSlotConfig _startOfFreeSpinConfig;
		private PopupSlotConfig _paytableConfig;

		/// <summary>
		/// Holds every listener built, in call order; nothing here removes or deduplicates entries.
		/// </summary>
		protected List<AbstractSlotListener> _listeners = new List<AbstractSlotListener>();

		public CommonSlotListenersBuilder(ApplicationEventsAggregator applicationEventsAggregator, TopPanelControllerBase topPanelController,
		                                  IScreenFactory screenFactory, CancellationToken cancellationToken, IViewContext screen,
		                                  IComponentManager componentManager, GraphicsSlotGame<BaseReelsGame> currentSlot,
		                                  int gameSubTypeId, string name, Action raiseToTop)
		{
			_screenFactory = screenFactory as ScreenFactory;
			_cancellationToken = cancellationToken;
			_screen = screen;
			_componentManager = componentManager;
			_currentSlot = currentSlot;
			_gameSubTypeId = gameSubTypeId;
			_name = name;
			RaiseToTop = raiseToTop;

			_applicationEventsAggregator = applicationEventsAggregator;
			_topPanelController = topPanelController;
		}

		/// <summary>
		/// Reading it creates a default config the first time and keeps it. Assigning null only
		/// resets it to a new default on the next read, unlike PopupSlotListener.PopupConfig, which
		/// throws on null.
		/// </summary>
		public PopupSlotConfig EndOfFreeSpinConfig
		{
			get
			{
				if (_endOfFreeSpinConfig == null)
					_endOfFreeSpinConfig = new PopupSlotConfig();

				return _endOfFreeSpinConfig;
			}
			set
			{
				_endOfFreeSpinConfig = value;
			}
		}
			
		/// <summary>
		/// Uses the same lazy pattern; BuildStartFreeSpinListerner consumes it.
		/// </summary>
		public PopupSlotConfig StartOfFreeSpinConfig
		{
			get
			{
				if (_startOfFreeSpinConfig == null)
					_startOfFreeSpinConfig = new PopupSlotConfig();

				return _startOfFreeSpinConfig;
			}
			set
			{
				_startOfFreeSpinConfig = value;
			}
		}
			
		/// <summary>
		/// Uses the same lazy pattern; PaytableListerner consumes it.
		/// </summary>
		public PopupSlotConfig PaytableConfig
		{
			get
			{
				if (_paytableConfig == null)
					_paytableConfig = new PopupSlotConfig();

				return _paytableConfig;
			}
			set
			{
				_paytableConfig = value;
			}
		}
			
		/// <summary>
		/// Hands over the shared StartOfFreeSpinConfig instance, so edits made to it before or
		/// after this call apply to the listener.
		/// </summary>
		public virtual void BuildStartFreeSpinListerner()
		{
			var startOfFreeSpinListener = new StartOfFreeSpinListener(_screenFactory, _cancellationToken, _screen, 
				                              RaiseToTop, _currentSlot, _componentManager);
			startOfFreeSpinListener.PopupConfig = StartOfFreeSpinConfig;

			_listeners.Add(startOfFreeSpinListener);
		}
			
		/// <summary>
		/// Configures the listener's own config rather than a builder config, centring the popup
		/// over the slot and vertically.
		/// </summary>
		public virtual void BuildStartReSpinListener()
		{
			var listener = new StartOfReSpinListener(_screenFactory, _cancellationToken, _screen, RaiseToTop, 
				               _currentSlot, _componentManager);
			listener.PopupConfig.NeedCenterOverSlot = true;
			listener.PopupConfig.NeedCenterVertical = true;
			_listeners.Add(listener);
		}
			
		/// <summary>
		/// This is the only listener given the events aggregator and the top panel controller.
		/// </summary>
		public virtual void BuildOutOfCoinsListener()
		{
			_listeners.Add(new OutOfCoinsSlotListener(_applicationEventsAggregator, _topPanelController, _componentManager,
				_screenFactory, _screen, _currentSlot, _cancellationToken));
		}

		/// <summary>
		/// Shares the PaytableConfig instance with the listener.
		/// </summary>
		public virtual void PaytableListerner()
		{
			var listeners = new PaytableListener(_screenFactory, _cancellationToken, _screen, 
				                RaiseToTop, _currentSlot, _componentManager);
			listeners.PopupConfig = PaytableConfig;
			_listeners.Add(listeners);
		}

		public virtual void FiveOfAKindndListerner()
		{
			_listeners.Add(new FiveOfAKindListener(_screenFactory, _cancellationToken, _screen, _componentManager));
		}

		/// <summary>
		/// This is the only listener that receives the game sub-type id and name captured by the
		/// constructor.
		/// </summary>
		public virtual void EndOfScatterListerner()
		{
			_listeners.Add(new EndOfScatterListener(_screenFactory, _cancellationToken, _screen, RaiseToTop, _currentSlot, 
				_componentManager, _gameSubTypeId, _name));
		}
			
		/// <summary>
		/// Shares the EndOfFreeSpinConfig instance with the listener.
		/// </summary>
		public virtual void EndOfFreeSpinListerner()
		{
			var listeners = new EndOfFreeSpinListener(_screenFactory, _cancellationToken, _screen, RaiseToTop, 
				                _currentSlot, _componentManager);
			listeners.PopupConfig = EndOfFreeSpinConfig;
			_listeners.Add(listeners);
		}
			
		/// <summary>
		/// Sets the same two centring flags as BuildStartReSpinListener, on the listener's own
		/// config.
		/// </summary>
		public virtual void BuildEndReSpinListener()
		{
			var listener = new LastReSpinListener(_screenFactory, _cancellationToken, _screen, RaiseToTop, 
				               _currentSlot, _componentManager);
			listener.PopupConfig.NeedCenterOverSlot = true;
			listener.PopupConfig.NeedCenterVertical = true;
			_listeners.Add(listener);
		}

		/// <summary>
		/// Returns the backing list itself rather than a snapshot.
		/// </summary>
		public virtual IEnumerable<AbstractSlotListener> GetListeners()
		{
			return _listeners;
		}

		/// <summary>
		/// Adds four listeners directly and a fifth through the overridable BuildGiftSpinListener,
		/// in that order.
		/// </summary>
		public virtual void BuildPopupListeners()
		{
			_listeners.Add(new GenericPopupListener(_screenFactory, _cancellationToken, _screen, _componentManager));
			_listeners.Add(new MegaWinListener(_componentManager, _screenFactory, _screen, _cancellationToken));
			_listeners.Add(new BigWinListener(_componentManager, _screenFactory, _screen, _cancellationToken));
			_listeners.Add(new GiftFreeSpinListener(_screenFactory, _screen, _currentSlot, _componentManager, _cancellationToken));
			BuildGiftSpinListener();
		}

		/// <summary>
		/// Override hook; the default sets only NeedCenterOverSlot on the listener's own config.
		/// </summary>
		protected virtual void BuildGiftSpinListener()
		{
			var listener = new GiftSpinListener(_screenFactory, _screen, _currentSlot, _componentManager, _cancellationToken);
			listener.PopupConfig.NeedCenterOverSlot = true;
			_listeners.Add(listener);
		}
	}
}
