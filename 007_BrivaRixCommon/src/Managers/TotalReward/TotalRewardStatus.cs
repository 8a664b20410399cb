/*
 * Tracks a player's total reward status and raises StatusChanged only when it moves up.
 * TrsStatusWatcher ignores incoming data until HandleInitializationCompleted has run, and
 * HandleStartInitialization clears it again. After that, each HandleDataRecieve call is compared
 * against the stored status.
 */
using System;
using NLog;

namespace BrivaRix.Common.Managers.TotalReward
{
	public class TotalRewardStatus
	{
		public bool Enabled { get; set; }
		public TotalRewardStatusType Status { get; set; }
		public string AccountId { get; set; }
		public int LevelUpStatusPoints { get; set; }
	}

	public class TrsStatusWatcher
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private TotalRewardStatus _currenTotalRewardStatus;
		private bool _inited;
		/// <summary>
		/// Starts with an empty handler, so StatusChanged() can be invoked without a null check.
		/// </summary>
		public event Action StatusChanged = () => { };

		public void HandleDataRecieve(TotalRewardStatus totalRewardStatus)
		{
			Logger.Debug("HandleDataRecieve, Status={0}, inited={1}, _currenTotalRewardStatus={2}",
				totalRewardStatus == null ? "NULL" : totalRewardStatus.Status.ToString(),
				_inited,
				_currenTotalRewardStatus == null ? "NULL" : _currenTotalRewardStatus.Status.ToString());
			if (!_inited || totalRewardStatus == null)
			{
				return;
			}
			// If initialization completed with null, the first non-null data only becomes the
			// baseline and raises no event.
			if (_currenTotalRewardStatus == null)
			{
				_currenTotalRewardStatus = totalRewardStatus;
				return;
			}
			Logger.Debug("OldStatus={0}, NewStatus={1}",_currenTotalRewardStatus.Status, totalRewardStatus.Status);
			// The check compares the enum's underlying values. A status with a higher value
			// replaces the stored one and fires the event, while an equal or lower one is dropped.
			if (_currenTotalRewardStatus.Status < totalRewardStatus.Status)
			{
				_currenTotalRewardStatus = totalRewardStatus;
				StatusChanged();
			}
		}

		public void HandleStartInitialization()
		{
			Logger.Debug("HandleStartInitialization");
			_currenTotalRewardStatus = null;
			_inited = false;
		}

		public void HandleInitializationCompleted(TotalRewardStatus totalRewardStatus)
		{
			Logger.Debug("HandleInitializationCompleted, Status={0}",
				totalRewardStatus == null ? "NULL" : totalRewardStatus.Status.ToString());
			_inited = true;
			_currenTotalRewardStatus = totalRewardStatus;
		}
	}

	public class UpdateTrsStatus
	{
		public TotalRewardStatusType? CurrentStatus { get; set; }

		public UpdateTrsStatus(TotalRewardStatusType? currentStatus)
		{
			CurrentStatus = currentStatus;
		}
	}
}
