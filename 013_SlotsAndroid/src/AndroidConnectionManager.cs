/*
 * Reports whether the device is on Wi‑Fi, another network, or none, using Android's
 * ConnectivityManager. It raises Changed only when that result differs from the last one sent.
 * Incoming ConnectionTypeChangedEvent messages reach this check through a 500 ms Throttler bound
 * to the game thread's synchronization context. CheckConnection runs the same check directly.
 */
using System;
using System.Threading;
using Android.Content;
using Android.Net;
using Evtero;
using NLog;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.Network;

namespace Slots.Android
{
	public class AndroidConnectionManager : INetworkConnectionManager, IListener<ConnectionTypeChangedEvent>, IDisposable
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		private ConnectivityManager _connectivityManager;
		private NetworkConnection _currentState;
		private readonly Throttler _checkWithThrottle;

		public AndroidConnectionManager(Context context, IThreadEnvironment gameThreadEnvironment)
		{
			_connectivityManager = (ConnectivityManager) context.GetSystemService(Context.ConnectivityService);
			_checkWithThrottle = new Throttler(TimeSpan.FromMilliseconds(500), gameThreadEnvironment.SynchronizationContext, OnChanged);
		}

		/// <summary>
		/// Starting with an empty handler means _changed is never null, so OnChanged can invoke it
		/// without a check, even after every subscriber is removed.
		/// </summary>
		private Action<NetworkConnection> _changed = connectionType => { };

		#region INetworkConnectionManager Members
		public event Action<NetworkConnection> Changed
		{
			add
			{
				Action<NetworkConnection> prevHandler;
				Action<NetworkConnection> newHandler;
				// Lock-free update: if another thread swapped _changed between the read and the
				// CompareExchange, the loop retries with the new value.
				do
				{
					prevHandler = _changed;
					newHandler = (Action<NetworkConnection>) Delegate.Combine(prevHandler, value);
				} while (Interlocked.CompareExchange(ref _changed, newHandler, prevHandler) != prevHandler);
			}
			remove
			{
				Action<NetworkConnection> prevHandler;
				Action<NetworkConnection> newHandler;
				do
				{
					prevHandler = _changed;
					newHandler = (Action<NetworkConnection>) Delegate.Remove(prevHandler, value);
				} while (Interlocked.CompareExchange(ref _changed, newHandler, prevHandler) != prevHandler);
			}
		}

		public NetworkConnection ConnectionType
		{
			get { return GetConnectionType(); }
		}

		void IListener<ConnectionTypeChangedEvent>.Handle(ConnectionTypeChangedEvent message)
		{
			// Bursts of events go through the Throttler, not straight to OnChanged.
			_checkWithThrottle.Fire();
		}

		public void CheckConnection()
		{
			// Skips the throttle and runs on the caller's thread.
			OnChanged();
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			var connectivity = _connectivityManager;
			if (connectivity != null)
			{
				// Clearing the field first makes later GetConnectionType calls return None through
				// the null-conditional access.
				_connectivityManager = null;
				connectivity.Dispose();
			}

			_checkWithThrottle.Dispose();
		}
		#endregion

		private NetworkConnection GetConnectionType()
		{
			var activeNetwork = _connectivityManager?.ActiveNetworkInfo;
			if (activeNetwork == null || !activeNetwork.IsConnectedOrConnecting)
				return NetworkConnection.None;

			switch (activeNetwork.Type)
			{
				case ConnectivityType.Wifi:
					return NetworkConnection.Wifi;
				// Any connected non-Wi‑Fi type, not only mobile, maps to Celluler.
				default:
					return NetworkConnection.Celluler;
			}
		}

		private  void OnChanged()
		{
			var type = GetConnectionType();
			if (_currentState!=type)
			{
				Log.Trace("NetworkConnection event sent: " + type);
				_changed(type);
				_currentState = type;
			}
		}
	}
}
