/*
 * Adapts the reward component to IOneRewardWidget. InitializeAsync creates the component once,
 * subscribes Pass to its events and returns a task. Pass completes that task with a status built
 * from the response data, or with null on an error event. Later received events raise DataUpdated,
 * status changes raise StatusChanged, and CurrentStatus rebuilds the status from the latest
 * response on demand. Other members need InitializeAsync to have run first, since they use the
 * component without a null check.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using BrivaRix.Common.Managers.TotalReward;
using Com.Galsazo.Events;
using NLog;
namespace BrivaRix.Android
{
	public class OneRewardWidget : Java.Lang.Object, IEventCallback, IOneRewardWidget
	{
		private static Logger Logger = LogManager.GetCurrentClassLogger();

		private AndroidOneRewardWidget _oneReward;

		#region Init
		private TaskCompletionSource<TotalRewardStatus> _iniTaskCompletionSource = new TaskCompletionSource<TotalRewardStatus>();
		public void Pass (Com.Galsazo.Events.Event e)
		{
			Logger.Debug( "Pass event {0}", e.Type );
			switch( e.Type )
			{
				case "OneRewardEvent.received":
					// TrySetResult keeps only the first outcome per initialization. StatusId is
					// shifted down by one, so StatusId 1 maps to enum value 0.
					_iniTaskCompletionSource.TrySetResult(
						new TotalRewardStatus
						{
							AccountId = _oneReward.OneRewardResponseData.Status.TrAccountId,
							Enabled = true,
							Status = (TotalRewardStatusType)(_oneReward.OneRewardResponseData.Status.StatusId - 1),
							LevelUpStatusPoints = TryGetLevelUpStatusPoints()
						});
					DataUpdated();
					break;
				case "OneRewardEvent.statusChange":
					StatusChanged();
					break;
				case "OneRewardEvent.error":
					// Null signals a failed initialization to the awaiting caller.
					_iniTaskCompletionSource.TrySetResult( null );
					break;
				case "OneRewardPopupEvent.dataReceived":
					break;
			}
		}

		/// <summary>
		/// Any failure while walking gameRewards.levelUp.statusPoints, such as a missing key,
		/// yields 0.
		/// </summary>
		private int TryGetLevelUpStatusPoints()
		{
			try
			{
				return _oneReward.OneRewardResponseData.Obj.GetJSONObject("gameRewards").GetJSONObject("levelUp").GetInt("statusPoints");
			}
			catch
			{
				return 0;
			}
		}

		public void OpenPopup()
		{
			Logger.Debug( "OpenPopup" );
			var app = global::Android.App.Application.Context as global::Android.App.Application as MainApplication;
			if ( ( app != null ) && ( app.MainActivity != null ) )
			{
				Logger.Debug( "OpenPopup opening..." );
				_oneReward.OpenPopup( app.MainActivity as Activity, "" );
			}
		}

        /// <summary>
        /// Empty default handlers let Pass raise these events without a null check.
        /// </summary>
        public event Action StatusChanged = () => {};
        public event Action DataUpdated = () => {};
		#endregion Init
		
		public Task<TotalRewardStatus> InitializeAsync( string trUrl, string appKey, string userId, string sessionId, string currency)
		{
			// Each call gets a fresh source, so a task returned by an earlier call is no longer
			// completed by Pass.
			_iniTaskCompletionSource = new TaskCompletionSource<TotalRewardStatus>();

			// The component is created and subscribed only once, so repeated initialization does
			// not add duplicate Pass handlers.
			if ( _oneReward == null )
			{
				_oneReward = new AndroidOneRewardWidget();
				_oneReward.OnEvent += Pass;
			}
			
			_oneReward.Init(trUrl, appKey, userId, sessionId, "USD", "Google");
		
			Logger.Debug("InitWithUrl {0}, {1}, {2}, {3}", trUrl, appKey, userId, sessionId);
			return _iniTaskCompletionSource.Task;
		}

		public TotalRewardStatus CurrentStatus
		{
			get { return ToTotalRewardStatus(); }
		}

		private TotalRewardStatus ToTotalRewardStatus()
		{
			try
			{
				// Returns null until a response with a status has arrived.
				if (_oneReward == null ||
					_oneReward.OneRewardResponseData == null ||
					_oneReward.OneRewardResponseData.Status == null)
				{
					return null;
				}

				return new TotalRewardStatus
				{
					Enabled = true,
					Status = (TotalRewardStatusType)(_oneReward.OneRewardResponseData.Status.StatusId-1),
					AccountId = _oneReward.OneRewardResponseData.Status.TrAccountId,
					LevelUpStatusPoints = TryGetLevelUpStatusPoints()
				};
			}
			catch (Exception exception)
			{
				Logger.WarnException("ToTotalRewardStatus", exception);
			}

			return null;
		}

		public int GetStatusPointsForAmount(double amount)
		{
			int statusPoints = _oneReward.ExchangeRate.GetStatusPointsForAmount((float)amount);
			Logger.Debug<double, int>("GetStatusPointsForAmount({0})={1}", amount, statusPoints);
			return statusPoints;
		}

		public void RefreshData()
		{
			Logger.Debug( "RefreshData" );
			_oneReward.RetrieveOneRewardData();
		}
	}
}
