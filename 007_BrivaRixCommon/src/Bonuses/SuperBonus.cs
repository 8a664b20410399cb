/*
 * Runs the super bonus flow: it checks whether the bonus is available, finds out whether an
 * interrupted bonus or respin must be resumed, then fetches the bonus info and shows the super
 * bonus sub-stage. The recovery state (_recoverNeed, _recoverRespin, _bonusForRecovery) is filled
 * by CheckSuperBonusRecovery, passed into the sub-stage parameters by TryCollect, and cleared at
 * the end of every TryCollect call. Server calls go through RequestFacade, either as safe calls or
 * repeated calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.Lobby;
using Slots.Common.Network;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Stages;
using BrivaRix.Common.Stages.Lobby.SuperBonus;
using Slots.Common.Lobby.Model.Bonus;
using Slots.Common.Lobby.Model.Bonus.Info;

namespace BrivaRix.Common.Bonuses
{
	public class SuperBonus : IBonus
	{
		public const int SUPER_BONUS_ID = 4;
		
		private IBonusService _bonusService;
		private IStageManager _stageManager;
		private IStageFactory _stageFactory;
		private RequestFacade _requestFacade;
		private GameSession _gameSession;
		private ILoadingOverlayManager _overlayManager;

		/// <summary>
		/// Replaced by the user bonus list from each successful fetch in CheckSuperBonusRecovery.
		/// </summary>
		private List<Bonus> _userBonuses = new List<Bonus>();

		private Bonus _bonusForRecovery;

		private bool _recoverNeed;
		private bool _recoverRespin;

		public SuperBonus(IBonusService bonusService, IStageManager stageManager, IStageFactory stageFactory, RequestFacade requestFacade,
			GameSession gameSession, ILoadingOverlayManager overlayManager)
		{
			_bonusService = bonusService;
			_stageFactory = stageFactory;
			_requestFacade = requestFacade;
			_stageManager = stageManager;
			_gameSession = gameSession;
			_overlayManager = overlayManager;
		}

		public async Task<T> TryCollect<T>(StageBase requestedStage, CancellationToken cancellationToken) where T : StageResultWithException, new()
		{
			// If an earlier IsNeedRecovery read already found recovery, that result is reused;
			// otherwise recovery is checked here.
			if(!_recoverNeed)
				await CheckSuperBonusRecovery();

			// Created as T so an attached exception survives the cast to T on return.
			StageResultWithException result = new T();

			_stageFactory.SuperBonusSubStage();

			try
			{
				// The info request runs through CallAndRepeatWhileFails on the requested stage's
				// screen and honours the cancellation token.
				SuperBonusInfoResponse superBonusResult = await _requestFacade.CallAndRepeatWhileFails(() => GetSuperBonusInfo<T>(), requestedStage.Screen, cancellationToken);

				SpinResultSuperBonusInfo resultSuperBonusInfo = null;
				// The saved bonus's info is passed only when resuming; the cast gives null if the
				// info is another type.
				if(_recoverNeed && _bonusForRecovery != null)
				{
					resultSuperBonusInfo = _bonusForRecovery.bonusInfo as SpinResultSuperBonusInfo;
				}

				var subStageParams = new SuperBonusSubStageParams(superBonusResult, resultSuperBonusInfo, _recoverNeed, _recoverRespin);

				if(_recoverNeed)
				{
					var stageResult = await requestedStage.ShowSubStage<SuperBonusSubStageParams, SuperBonusSubStageResult>(_stageFactory.SuperBonusSubStage(), subStageParams);
					result = stageResult as T;
				}
				else
				{
					// A fresh bonus is shown under a global overlay that is disposed when the
					// sub-stage ends or throws.
					using (var tempOverlay = _overlayManager.ShowGlobalOverlay(""))
					{
						var stageResult = await requestedStage.ShowSubStage<SuperBonusSubStageParams, SuperBonusSubStageResult>(_stageFactory.SuperBonusSubStage(), subStageParams);
						result = stageResult as T;
					}
				}
			}
			catch(Exception ex)
			{
				// Failures are returned on the result's Exception property rather than thrown to
				// the caller.
				result.Exception = ex;
			}
			finally
			{
				// Clearing this state makes the next TryCollect query recovery again.
				_recoverNeed = _recoverRespin = false;
				_bonusForRecovery = null;
			}

			return result as T;
		}

		/// <summary>
		/// Resets _recoverNeed, then reads the respin flag. If the recovery call fails, the
		/// previous _recoverRespin value is kept. The user bonuses then decide which saved bonus to
		/// resume. Any exception returns false.
		/// </summary>
		private async Task<bool> CheckSuperBonusRecovery()
		{
			bool result = false;
			_recoverNeed = false;
			try
			{
				SafeCallResult<SuperBonusRecoveryResponse> recoveryResponse = await _requestFacade.SafeCall(() => GetSuperBonusRecovery(), _stageManager.CurrentStage.Screen);
				if(recoveryResponse.Success)
				{
					 _recoverRespin = recoveryResponse.Result.respinRecover;
				}
					
				SafeCallResult<UserBonusesResponse> userBonusesResponse = await _requestFacade.SafeCall(() => GetUserBonuses(), _stageManager.CurrentStage.Screen);
				if(userBonusesResponse.Success)
				{
					_userBonuses = userBonusesResponse.Result.userBonuses;
					if(_recoverRespin)
					{
						//получаем ревспин
						_bonusForRecovery = _userBonuses.FirstOrDefault(b => b.bonusType == "RESPIN_MEGABONUS");
						// Set to true even when no RESPIN_MEGABONUS exists, in which case
						// TryCollect passes null info.
						_recoverNeed = _recoverRespin;
					}
					else
					{
						//получаем старый бонус
						_bonusForRecovery = _userBonuses.FirstOrDefault(b => b.bonusType == "MEGA_BONUS");
						// With no MEGA_BONUS entry this access throws, and the catch returns
						// false.
						if(_bonusForRecovery.bonusInfo != null)
						{
							_recoverNeed = true;
						}
					}	
				}
			}
			catch
			{
				return false;
			}

			result = _recoverNeed;

			return result;
		}

		/// <summary>
		/// True only for a SPECIAL_BONUS whose BonusInfo counter equals 4, for example a counter of
		/// 3 gives false; any error gives false.
		/// </summary>
		private async Task<bool> CheckSuperBonusAvailable()
		{
			bool result = false;
			try
			{				
				SafeCallResult<UserBonusesResponse> userBonusesResponse = await _requestFacade.SafeCall(() => GetUserBonuses(), _stageManager.CurrentStage.Screen);
				if(userBonusesResponse.Success)
				{
					Bonus superBonus = userBonusesResponse.Result.userBonuses.FirstOrDefault(b => b.bonusType == "SPECIAL_BONUS");
					if(superBonus != null)
					{
						if(superBonus.bonusInfo is BonusInfo)
						{
							BonusInfo bonusInfo = (BonusInfo)superBonus.bonusInfo;
							result = bonusInfo.specialBonusCounter == 4;
						}
					}
				}
			}
			catch { }

			return result;
		}

		/// <summary>
		/// Each read starts a new server check; nothing is cached.
		/// </summary>
		public Task<bool> IsBonusAvailable
		{
			get
			{
				return CheckSuperBonusAvailable();
			}
		}

		public Task<bool> IsNeedRecovery
		{
			get
			{
				return CheckSuperBonusRecovery();
			}
		}

		private Task<SuperBonusInfoResponse> GetSuperBonusInfo<T>() where T : StageResultWithException, new()
		{
			return _bonusService.GetSuperBonusInfoAsync();
		}

		private Task<SuperBonusRecoveryResponse> GetSuperBonusRecovery()
		{
			return _bonusService.GetBonusRecoveryInfoAsync();
		}

		private Task<UserBonusesResponse> GetUserBonuses()
		{
			return _bonusService.GetUserBonusesAsync();
		}
	}
}
