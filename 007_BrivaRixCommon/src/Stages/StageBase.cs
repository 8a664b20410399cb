/*
 * Framework for nested stages: a stage is loaded, runs until derived code completes or cancels it,
 * and is unloaded, and it can host one sub-stage at a time. ShowSubStage makes a sub-stage
 * current, loads it, awaits its Run task and unloads it. Update, Pause and Resume are forwarded to
 * the current sub-stage, and Unload cascades to it first. Each stage owns a cancellation token
 * source that is created on Load and cancelled on Unload. Purchase sub-stages share a final
 * payment processor and copy its purchase flags into their result; the payment-page variant
 * reports, logs or tolerates errors from payment service initialization.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BrivaRix.Common.EventStreaming;
using BrivaRix.Common.Screens;
using BrivaRix.Common.Screens.Popups;
using Evtero;
using Evtero.Content;
using NLog;
using Slots.Common;
using Slots.Common.Analytics;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Exceptions;
using Slots.Common.Payments;

namespace BrivaRix.Common.Stages
{
  public abstract class StageBase
  {
    public abstract IViewContext Screen { get; }

    public StageBase Parent { get; set; }

    /// <summary>
    /// Set in Load from the stage's token source; it becomes cancelled when the stage unloads.
    /// </summary>
    protected CancellationToken CancellationToken;

    /// <summary>
    /// Sub-stage shown by ShowSubStage, or null when none is running; Update, Pause, Resume and
    /// Unload forward to it.
    /// </summary>
    private StageBase _currentSubStage;
    private CancellationTokenSource _cancellationTokenSource;

    /// <summary>
    /// Load must have run first, because the token source is created there; the sub-stage unloads
    /// first, then this stage's token is cancelled, then OnUnload runs and already sees a cancelled
    /// token.
    /// </summary>
    public void Unload()
    {
      if (_currentSubStage != null)
        _currentSubStage.Unload();

      _cancellationTokenSource.Cancel();

      OnUnload();
    }

    public CancellationToken StageCancellationToken
    {
      get { return _cancellationTokenSource.Token; }
    }

    public virtual void Update(GameTime time)
    {
      if (_currentSubStage != null)
        _currentSubStage.Update(time);
    }

    public virtual void Pause()
    {
      if (_currentSubStage != null)
        _currentSubStage.Pause();
    }

    public virtual void Resume()
    {
      if (_currentSubStage != null)
        _currentSubStage.Resume();
    }

    /// <summary>
    /// Parent is assigned before Load, so the sub-stage's OnLoad can already use it; each sub-stage
    /// gets a fresh empty property dictionary.
    /// </summary>
    public async Task<TResult> ShowSubStage<TParams, TResult>(StageBase<TParams, TResult> subStage, TParams parameters)
      where TParams : StageParamsBase
      where TResult : StageResultBase
    {
      _currentSubStage = subStage;
      _currentSubStage.Parent = this;

      subStage.Load(parameters, new Dictionary<string, object>());

      TResult result;
      try
      {
        // If the sub-stage cancels itself, this await throws an OperationCanceledException-derived
        // exception, which reaches the caller after the finally block has unloaded the sub-stage.
        result = await subStage.Run();
      }
      finally
      {
        subStage.Unload();

        // Cleared even when Run throws, so nothing is forwarded to the unloaded sub-stage.
        _currentSubStage = null;
      }

      return result;
    }

    protected virtual void OnLoad()
    {
    }

    protected virtual void OnUnload()
    {
    }

    protected void Load()
    {
      // A new token source is created on every Load, so a stage that is loaded again gets an
      // uncancelled token.
      _cancellationTokenSource = new CancellationTokenSource();
      CancellationToken = _cancellationTokenSource.Token;

      OnLoad();
    }

  }

    public abstract class StageBase<TParams, TResult> : StageBase
        where TParams : StageParamsBase
        where TResult : StageResultBase
    {
        /// <summary>
        /// Created anew by each Run; CompleteStage and CancelStage settle it with TrySet calls, so
        /// only the first settling call counts and later ones are ignored.
        /// </summary>
        protected TaskCompletionSource<TResult> StageCompletionSource;

        protected TParams Parameters
        {
            get; private set;
        }

        protected Dictionary<string, object> Properties
        {
            get; set;
        }

        public void Load(TParams parameters, Dictionary<string, object> properties)
        {
            Parameters = parameters;
            Properties = properties;

            // Parameters and properties are stored before the base Load runs, so OnLoad can read
            // them.
            Load();
        }

        public Task<TResult> Run()
        {
            StageCompletionSource = new TaskCompletionSource<TResult>();

            // OnRun may settle the stage synchronously, in which case the returned task is already
            // complete; otherwise derived code settles it later.
            OnRun();

            return StageCompletionSource.Task;
        }

        /// <summary>
        /// Both CancelStage and CompleteStage need Run to have created the completion source first.
        /// </summary>
        protected void CancelStage()
        {
            StageCompletionSource.TrySetCanceled();
        }

        protected void CompleteStage(TResult result)
        {
            StageCompletionSource.TrySetResult(result);
        }

        protected abstract void OnRun();
    }
}

namespace BrivaRix.Common.Stages
{
  public abstract class BuyProductSubStageBase<TParams, TResult> : StageBase<TParams, TResult>
    where TParams : StageParamsBase
    where TResult : BuyProductStageResultBase
  {
    private readonly ScreenFactory _screenFactory;
    private readonly GameSession _gameSession;
    private readonly ApplicationEventsAggregator _applicationEventsAggregator;
    private PurchaseFinalProcessor _finalProccesor;

    protected BuyProductSubStageBase(ScreenFactory screenFactory,
      GameSession gameSession,
      ApplicationEventsAggregator applicationEventsAggregator,
      ISocialService socialService)
    {
      _screenFactory = screenFactory;
      _gameSession = gameSession;
      _applicationEventsAggregator = applicationEventsAggregator;
      _finalProccesor = new PurchaseFinalProcessor(_screenFactory, _gameSession, applicationEventsAggregator, socialService);
    }

    protected ScreenFactory ScreenFactory
    {
      get { return _screenFactory; }
    }

    /// <summary>
    /// Copies the processor's golden-room and first-purchase flags onto the result before
    /// completing, so the code awaiting ShowSubStage receives them with it.
    /// </summary>
    protected void CompleteBuyProductStage(TResult result)
    {
      result.GoldenRoomRequested = _finalProccesor.GoldenRoomRequested;
      result.IsFirstPurchase = _finalProccesor.IsFirstPurchase;

      CompleteStage(result);
    }

    /// <summary>
    /// Delegates to the processor built in the constructor and passes doNotShowTransactionSuccess
    /// through unchanged.
    /// </summary>
    protected async Task ProcessPaymentStatus(IViewContext viewContext, PaymentInfo paymentInfo, bool doNotShowTransactionSuccess = false)
    {
      await _finalProccesor.ProcessPaymentStatus(viewContext, paymentInfo, doNotShowTransactionSuccess);
    }

    protected async Task ShowPurchaseSuccessfulPopup(IViewContext viewContext)
    {
      await _finalProccesor.ShowPurchaseSuccessfulPopup(viewContext);
    }
  }

  public abstract class BuyThroughPaymentPageSubStage<TParams, TResult> : BuyProductSubStageBase<TParams, TResult>
    where TParams : StageParamsBase
    where TResult : BuyProductStageResultBase
  {
    protected BuyThroughPaymentPageSubStage(ScreenFactory screenFactory,
      GameSession gameSession,
      ApplicationEventsAggregator applicationEventsAggregator,
      ISocialService socialService) 
        : base(screenFactory, gameSession, applicationEventsAggregator, socialService)
    {
    }

    protected abstract Task<bool> InitializePaymentServiceAbstract();

    private static readonly Logger Log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Any AppException from the derived initialization is reported to analytics and the event
    /// stream, then rethrown. The outer handlers catch PaymentPageMissingException and
    /// ApiRequestException, whether thrown directly or rethrown, log them and return true. All
    /// other exceptions reach the caller.
    /// </summary>
    protected async Task<bool> InitializePaymentServiceBase()
    {
      try
      {
        try
        {
          return await InitializePaymentServiceAbstract();
        }
        catch (AppException ex)
        {
          Analytics.Instance.PaymentPageFailed(ex);
          EventStream.PostEvent(new BrivaRixEventInfo(BrivaRixEventNames.PAYMENT_PAGE_IMPRESSION_FAIL).info(ex.Message));
          throw;
        }
      }
      catch (PaymentPageMissingException ex)
      {
        Log.ErrorException("Caught PaymentPageMissingException", ex);
        return true;
      }
      catch (ApiRequestException ex)
      {
        Log.ErrorException("Caught ApiRequestException", ex);
        return true;
      }
    }
  }
}
