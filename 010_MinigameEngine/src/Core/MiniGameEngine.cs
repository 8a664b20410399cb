/*
 * Runs an ordered list of rounds built from configuration and passes messages through a queue,
 * either to a round switch or to the current round. A next-round message loads the target round on
 * a background task while input on the root scene is blocked, then restarts the queue for that
 * round. Rounds that share a scene file reuse one scene. Rounds left behind by a shared scene or a
 * popup are held in a delayed-removal list until a round outside that list ends. Popup rounds add
 * a dim layer, and Dispose cancels any pending switch before tearing down every round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MinigameEngine.Core.Helpers;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Configuration;
using MinigameEngine.Infrastructure.Enums;
using MinigameEngine.Infrastructure.Executor;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Evtero;
using Evtero.Scene;

namespace MinigameEngine.Core
{
	public class MiniGameEngine : EventBaseEntity, IMiniGame
	{
		private readonly IResourceManager _resourceManager;
		private readonly SceneObject _rootScene;
		/// <summary>
		/// Rounds whose scene is still on screen after being replaced. OnRoundEnded skips their
		/// cleanup and clears them once a round outside this list ends.
		/// </summary>
		private readonly List<IRound> _delayRemoveRounds;
		private readonly List<IRound> _roundCollection;
		private readonly QueueManager<IMessageCore> _queue;
		private IFadeElement _dimmedScene;
		readonly ICommonService _service;
		/// <summary>
		/// Cancelled by Dispose. The background round switch checks the copied token between its
		/// steps.
		/// </summary>
		CancellationTokenSource _tokenSource;
		CancellationToken _token;

		public event EventHandler<IGameMessage> OnGameEnded;
		public event EventHandler<RoundReadyEventArgs> OnRoundReady;
		public event EventHandler OnRoundLoaded;
		public event EventHandler<SelectionEventArgs> OnUserSelection;




		public MiniGameEngine(SceneObject rootScene, MiniGameConfiguration configuration, IFadeElement fadeElement, ICommonService service, IResourceManager resourceManager )
		{
			_dimmedScene = fadeElement;
            _service = service;
			_resourceManager = resourceManager;
            _queue = new QueueManager<IMessageCore>();
			_rootScene = rootScene;
			_roundCollection = new List<IRound>();
			_delayRemoveRounds = new List<IRound>();
			var templateHolder = new TemplateHolder(configuration.TemplateConfiguration);
			foreach (var roundConfiguration in configuration.Rounds)
			{
				// The list order defines the round indexes, and every round shares one template
				// holder.
				_roundCollection.Add(new Round(roundConfiguration, templateHolder, service, resourceManager));
			}
			_tokenSource = new CancellationTokenSource();
			_token = _tokenSource.Token;
		}

		public IRound CurrentRound { get; private set; }

		public int CurrentRoundIndex
		{
			// This is -1 while no round is current.
			get { return _roundCollection.IndexOf(CurrentRound); }
		}

		public int LastRoundIndex
		{
			get { return _roundCollection.Count - 1; }
		}

		public void Start(INextRoundMessage initMessage, IEnumerable<IMessageCore> messages = null)
		{
			// LoadRound or a round switch must have set CurrentRound first. Each call adds the
			// handlers again, and a switch removes the previous round's handlers before it calls
			// this.
			if (CurrentRound == null) { throw new ArgumentException("Round not loaded."); }
			SubscribeRound(CurrentRound);
			if (initMessage.PlayStartAnimation)
			{
				// The init round message must be a RoundMessage for this cast. Its copy is queued
				// ahead of any extra messages.
				var roundMessage = new RoundMessage((RoundMessage)initMessage.RoundMessage) { Result = MessageResult.StartAnimation };
				_queue.Enqueue(roundMessage);
            }
			if (messages != null)
			{
			    _queue.Enqueue(messages);
			}

			ProceedQuery();
		}

		public void Stop()
		{
			if (CurrentRound != null)
			{
				CurrentRound.Stop(false);
			}
		}

		public void Pause(bool pause)
		{
		}

		public void ProceedMessage(IMessageCore message, bool forse = false)
		{
		    // Forced messages skip the queue. Otherwise only a non-null result from the queue is
		    // handled now.
		    if (forse)
		    {
		        ProceedMessageCore(message);
		        return;
		    }
			var message1 = _queue.Proceed(message);
			if (message1 != null)
			{
				ProceedMessageCore(message1);
			}
		}

		private bool ProceedQuery()
		{
			var msg = _queue.Proceed();
            if (msg != null)
            {
                ProceedMessageCore(msg);
            }
            // True when a queued message was handled, which OnRoundFihished uses to hold back
            // OnRoundReady.
            return msg != null;
		}

		private void ProceedMessageCore(IMessageCore message)
		{
			var nextRoundMessage = message as INextRoundMessage;
			if (nextRoundMessage != null)
			{
				GoToRound(nextRoundMessage);
				return;
			}

			if (CurrentRound != null)
			{
				// A message that is not a round message reaches the round as null. With no current
				// round, the message is dropped.
				CurrentRound.ProceedMessage(message as IRoundMessage);
			}
		}


		void GoToRound(INextRoundMessage initMessage)
		{
			// Only the upper bound is checked. The switch runs asynchronously, so this returns
			// before the round is loaded.
			if (_roundCollection.Count <= initMessage.Index)
			{
				throw new ArgumentException("There are not avaiable round.");
			}
			GoToRoundAsync(initMessage);
		}

		public void LoadRound(INextRoundMessage message)
		{
			CurrentRound = LoadRoundCore(message.Index, message.RoundMessage);
		}

	    public SelectionInfo GetSelectionInfo(int i)
	    {
	        if (i >= _roundCollection.Count)
	        {
	            throw new ArgumentException("There are not avaiable round.");
	        }

	        var round = _roundCollection[i];
	        return round.GetSelectionInfo();
	    }


		void OnRoundSendMessage(object sender, IGameMessage e)
		{
			// Game end takes priority over a next-round request. A next-round request on the last
			// round makes GoToRound throw.
			if (e.IsEnded || e.SelectionArgs.SendType == SendType.FinishGame)
			{
				RaiseEvent(OnGameEnded, e);
				return;
			}
			if (e.SelectionArgs.SendType == SendType.GoToNextRound)
			{
				GoToRound(new NextRoundMessage(CurrentRoundIndex+1, e.RoundMessage));
				return;
			}
			RaiseEvent(OnUserSelection, e.SelectionArgs);
		}

		void OnRoundFihished(object sender, IGameMessage gameMessage)
		{
			// Another queued message is handled first. The round is reported ready only once the
			// queue is empty, and it is started only if it has not started and still has picks.
			if (ProceedQuery() == false)
			{
				RaiseEvent(OnRoundReady, new RoundReadyEventArgs(CurrentRoundIndex, gameMessage.RoundMessage));
				if (CurrentRound.IsStarted == false && gameMessage.RoundMessage.Picks > 0)
				{
					CurrentRound.Start();
				}
			}
		}

		void OnRoundEnded(object sender, EventArgs e)
		{
			LockGame(false);
			var round = sender as IRound;
			if (round != null)
			{
				round.OnEnded -= OnRoundEnded;
				round.Stop(true);
				// A round still on screen under a shared scene or a popup keeps its resources.
				if (_delayRemoveRounds.Contains(round))
				{
					return;
				}

				ClearRoundResources(round);
				foreach (var removeRound in _delayRemoveRounds)
				{
					// When a popup that does not jump ends, the last delayed round, the one shown
					// under it, keeps its scene. It is still dropped from the list below.
					if (round.Type == RoundType.Popup && round.Jump == false && _delayRemoveRounds.IndexOf(removeRound) == _delayRemoveRounds.Count - 1)
					{
						continue;
					}	
					// The cast yields null for other IRound types, and ClearRoundResources ignores
					// null.
					ClearRoundResources(removeRound as Round);
				}
				_delayRemoveRounds.Clear();
			}
		}

		/// <summary>
		/// This is fire-and-forget. An exception rethrown by the outer catch is not returned to
		/// GoToRound's caller.
		/// </summary>
		private async void GoToRoundAsync(INextRoundMessage initMessage )
		{
			try
			{
				await Task.Run(() =>
				{
					try
					{
						LockGame(true);
						UnSubscribeRound(CurrentRound); 
						// Input stays blocked during this pause. If Dispose runs during the pause,
						// the switch stops at the next check.
						Task.Delay(250).Wait();
						_token.ThrowIfCancellationRequested();
						var round = LoadRoundCore(initMessage.Index, initMessage.RoundMessage);
						_token.ThrowIfCancellationRequested();
						if (CurrentRound != null && initMessage.PlayFinishAnimation)
						{
							// Input stays locked while the old round finishes. OnRoundEnded
							// unlocks it when that round ends.
							CurrentRound.PlayFinishAnimation(initMessage.RoundMessage);
						}
						else
						{
							LockGame(false);
						}
						CurrentRound = round;
						// Messages still queued for the old round are discarded before Start
						// queues the new round's start animation.
						_queue.Clear();
						Start(initMessage); 
						// Raised on the background thread that ran the switch.
						RaiseEvent(OnRoundLoaded, EventArgs.Empty);
					}
					catch (OperationCanceledException)
					{
					}
				}, _token);
			}
			catch
			{
				// Errors caused by Dispose cancelling the switch are swallowed, and any other
				// error is rethrown.
				if (_token.IsCancellationRequested == false)
				{
					throw;
				}
			}
		}

		private void LockGame(bool needToLock)
		{
			_rootScene.BlockEvents = needToLock;
		}

		private IRound LoadRoundCore(int index, IRoundMessage initMessage)
		{
			try
			{
				var round = _roundCollection[index];
				// A round whose scene is already attached is only hooked to OnEnded again, not
				// reloaded.
				if (round.Scene != null && _rootScene.Components.All.Contains(round.Scene))
				{
					round.OnEnded += OnRoundEnded;
					return round;
				}
				// When the scene file matches, compared ordinally and ignoring case, the current
				// scene is reused and the current round is delayed so its end does not remove that
				// scene. Otherwise the current round leaves the delayed list.
				bool isShare = IsShareRound(CurrentRound, round);
				var scene = isShare ? CurrentRound.Scene : _resourceManager.LoadScene(round.SceneFile, "root");
				if (isShare)
				{
					AddToDelayRounds(CurrentRound);
				}
				else
				{
					RemoveFromDelayRounds(CurrentRound);
				}
                // Scene rounds later in the list get a lower order. With 3 rounds, index 0
                // gets 3 and index 2 gets 1.
                scene.DrawOrder = round.Type == RoundType.Scene ? _roundCollection.Count - index : _service.FooterDrawOrder;

				round.Load(scene, initMessage);
				round.OnEnded += OnRoundEnded;
				if (round.Type == RoundType.Popup)
				{
					if (CurrentRound == null)
					{
						if (round.Jump)
						{
							// With no current round, a jumping popup also loads the next round and
							// makes it current, while this call still returns the popup. If the
							// popup is the last round, that load throws.
							CurrentRound = LoadRoundCore(index + 1, initMessage);
						}
					}
					else
					{
						AddToDelayRounds(CurrentRound);
					}
					
					DimScene(_rootScene, true, (float)round.DimPercent);
				}

				if (_rootScene.Components.All.Contains(scene) == false)
				{
					_rootScene.AddSceneAsChild(scene);
				}
				return round;
			}
			catch (System.Exception)
			{
				// After cancellation, any load error becomes an OperationCanceledException, which
				// the switch swallows.
				_token.ThrowIfCancellationRequested();
				throw;
			}
		}

		private bool IsShareRound(IRound currentRound, IRound round)
		{
			if (currentRound == null)
			{
				return false;
			}
			return String.Compare(currentRound.SceneFile, round.SceneFile, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private void ClearRoundResources(IRound round)
		{
			if (round != null)
			{
				if (round.Type == RoundType.Popup)
				{
					DimScene(_rootScene, false);
				}

				if (round.Scene != null)
				{
					_rootScene.RemoveSceneInUiThread(round.Scene);
				}
				round.Unload();
			}
		}

		private void SubscribeRound(IRound round)
		{
			if (round != null)
			{
				round.OnFihished += OnRoundFihished;
				round.OnSendMessage += OnRoundSendMessage;
			}
		}

		private void UnSubscribeRound(IRound round)
		{
			if (round != null)
			{
				round.OnFihished -= OnRoundFihished;
				round.OnSendMessage -= OnRoundSendMessage;
			}
		}

		public void Dispose()
		{
			// Cancelling first makes a switch in progress stop at its next check before resources
			// are released.
			_tokenSource.Cancel();
		    ClearGameResources();
		}

	    private void ClearGameResources()
	    {
            _tokenSource.Dispose();
	        _tokenSource = null;
			_queue.Clear();
			SharedExecutes.Instance.Dispose();
			foreach (var round in _roundCollection)
			{
				UnSubscribeRound(round);
				round.OnEnded -= OnRoundEnded;
				round.Stop(true);
				// Each round is unhooked, stopped, detached on the UI thread and disposed before
				// the list is emptied.
				if (_rootScene.Components.All.Contains(round.Scene))
				{ 
                    _rootScene.RemoveSceneInUiThread(round.Scene);
				}
				round.Dispose();
			}
			_roundCollection.Clear();
			_delayRemoveRounds.Clear();
			if (_dimmedScene != null)
			{
				_dimmedScene.Dispose();
				_dimmedScene = null;
			}
		}

		private void DimScene(SceneObject scene, bool isDim, float fade = 0.5f)
		{
			if (isDim)
			{
				if (_dimmedScene != null)
				{
					_dimmedScene.Fade = fade;
                    // This places the layer one step below the footer draw order that popup scenes
                    // receive.
                    _dimmedScene.DrawOrder = _service.FooterDrawOrder - 1;
					scene.AddSceneAsChild(_dimmedScene.SceneElement);
				}
			}
			else
			{
				if (_dimmedScene != null && scene.Components.All.Contains(_dimmedScene.SceneElement))
				{
					scene.RemoveSceneInUiThread(_dimmedScene.SceneElement);
				}
			}
		}

		private void AddToDelayRounds(IRound round)
		{
			// Keeps each round in the delayed list at most once.
			if (_delayRemoveRounds.Contains(round) == false)
			{
				_delayRemoveRounds.Add(round);
			}
		}

		private void RemoveFromDelayRounds(IRound round)
		{
			if (_delayRemoveRounds.Contains(round))
			{
				_delayRemoveRounds.Remove(round);
			}
		}

	    public bool IsBusy
	    {
	        get { return _queue.IsBusy; }
	    }
	}
}
