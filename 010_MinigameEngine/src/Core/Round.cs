/*
 * Runs one minigame round: it is built from a RoundConfiguration, loads a scene, plays named
 * executor sequences, and turns user selections into game messages. Load subscribes to executor
 * completion and aligns the scene. It then passes the incoming message to ProceedMessage and
 * blocks on a ManualResetEventSlim until OnExecuteEnded, or a null message, releases it. Only
 * after that are the button and share components built and wired. Execute feeds each message to
 * the parameters processor and the components, then to the executor. OnExecuteEnded may start the
 * round and raises OnEnded or OnFihished. Unload and Dispose release the subscriptions, scene,
 * executer, components and parameters.
 */
namespace MinigameEngine.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.Configuration;
    using Infrastructure.Enums;
    using Infrastructure.Executor;
    using Infrastructure.Interface;
    using Infrastructure.Parameters;
    using Components;
    using Infrastructure.Messaging;
    using Messaging;
    using Evtero;
    using Evtero.Scene;
    using System.Threading;

    public class Round : EventBaseEntity,  IRound
    {
        private readonly IEnumerable<ComponentConfiguration> _componentConfigurations;
        private List<IRoundComponent> _components;
        private List<IButtonsComponent> _buttonsComponent;
        private MiniGameExecute _executer;
        private readonly ParametersProcessor _parametersProcessor;
        /// <summary>
        /// Last non-null message given to ProceedMessage; it is attached to every GameMessage this
        /// round raises.
        /// </summary>
        private IRoundMessage _roundMessage;
        /// <summary>
        /// Exists only while Load is waiting; outside Load it is null, so SetLoadAwaiter does
        /// nothing.
        /// </summary>
        private ManualResetEventSlim _loadingAwaiter;
        private readonly ICommonService _commonService;
        private readonly IResourceManager _resourceManager;

        public event EventHandler<IGameMessage> OnSendMessage;
        public event EventHandler<IGameMessage> OnFihished;
        public event EventHandler OnEnded;

        public Round(RoundConfiguration roundConfiguration, TemplateHolder templateHolder, ICommonService service, IResourceManager resourceManager)
        {
            _commonService = service;
            _resourceManager = resourceManager;
            _componentConfigurations = roundConfiguration.Components;
            Name = roundConfiguration.Name;
            Type = roundConfiguration.Type;
            Jump = roundConfiguration.Jump;
            SceneFile = roundConfiguration.Scene;
            Return = roundConfiguration.Returns;
            SceneAlign = roundConfiguration.SceneAlign;
            DimPercent = roundConfiguration.DimPercent;
            // Without an execute section there is no executer, and every Execute call ends at once
            // through OnExecuteEnded.
            if (roundConfiguration.ExecuteSection != null)
            {
                _executer = new MiniGameExecute(roundConfiguration.ExecuteSection, templateHolder, resourceManager);                
            }
            // Starts from the template's parameters, and the round's own parameters section is
            // added on top.
            _parametersProcessor = new ParametersProcessor(templateHolder.Parameters);
            if (roundConfiguration.ParametersSection != null)
            {
                _parametersProcessor.Add(ParametersParser.Load(roundConfiguration.ParametersSection));
            }
            
        }

        public RoundType Type { get; private set; }
        public string Name { get; private set; }
        public string SceneFile { get; private set; }
        public SceneObject Scene { get; private set; }
        public SceneAlign SceneAlign { get; private set; }
        public RoundReturn Return { get; private set; }
        public bool IsStarted { get; private set; }
        public bool Jump { get; private set; }
        public double DimPercent { get; private set; }



        public void Load(SceneObject roundScene, IRoundMessage message)
        {
            if (_executer != null)
            {
                // Unload removes this handler, and each Load adds it again.
                _executer.OnExecuteEnded += OnExecuteEnded;
            }
            SharedExecutes.Instance.ClearUnused(Name);
            Scene = roundScene;
            CenterScene(roundScene);
            // Created before ProceedMessage so that the end handler, or the null-message branch,
            // can release it.
            _loadingAwaiter = new ManualResetEventSlim();
            // StartCore in OnExecuteEnded may set this back to true while Load is still waiting.
            IsStarted = false;
            ProceedMessage(message);
            _loadingAwaiter.Wait();
            _loadingAwaiter.Dispose();
            _loadingAwaiter = null;
            // Components are created only after the initial sequence has finished, so on a first
            // Load that sequence ran with no components.
            _components = CreateComponents(roundScene);
            _buttonsComponent = _components.OfType<IButtonsComponent>().ToList();
            foreach (var buttonsComponent in _buttonsComponent)
            {
                buttonsComponent.OnTouch += OnUserTouch;
            }
            // Components start disabled unless the round already started; Start enables them.
            EnableComponents(IsStarted);
        }

        public void Unload()
        {
            if (Scene != null)
            {
                Scene.Dispose();
                Scene = null;
            }
            // Resources registered under the scene file name are cleared even if Scene was already
            // null.
            _resourceManager.Clear(SceneFile);
            if (_executer != null)
            {
                _executer.OnExecuteEnded -= OnExecuteEnded;
            }
            if (_buttonsComponent != null)
            {
                foreach (var buttonsComponent in _buttonsComponent)
                {
                    buttonsComponent.OnTouch -= OnUserTouch;
                }
            }
        }

        public void ProceedMessage(IRoundMessage message)
        {
            // A null message runs no sequence and only releases a Load that is waiting.
            if (message == null)
            {
                SetLoadAwaiter();
                return;
            }
            _roundMessage = message;
            // The name of the result chooses the executor sequence; for example,
            // MessageResult.InitRound runs the sequence named "InitRound".
            Execute(message.Result.ToString(), message);
        }

        private void OnExecuteEnded(object sender, ExecuteArgs e)
        {
            // StartCore runs before any event is raised, so listeners see the round already
            // started when the message result is None.
            StartCore(_roundMessage);
            SetLoadAwaiter();
            // When the InitRound sequence ends, no event is raised.
            if (e.Element.Equals(MessageResult.InitRound.ToString()))
            {
                return;
            }
            if (e.Element.Equals("FinishAnimation"))
            {
                RaiseEvent(OnEnded, EventArgs.Empty);                
            }
            else
            {
                RaiseEvent(OnFihished, new GameMessage { RoundMessage = _roundMessage });
            }
        }

        public void Start()
        {
            // Components are enabled before the flag is set.
            EnableComponents(true);
            IsStarted = true;
        }

        public void PlayFinishAnimation(IRoundMessage message)
        {
            Execute("FinishAnimation", message);
        }

        public void PlayStartAnimation(IRoundMessage message)
        {
            Execute("StartAnimation", message);
        }

        public SelectionInfo GetSelectionInfo()
        {
            // Only the first buttons component is asked; the result is null before Load or when
            // there are no buttons.
            if (_buttonsComponent != null && _buttonsComponent.Any())
            {
                return _buttonsComponent.First().GetSelectionInfo();
            }
            return null;
        }

        public void Pause()
        {
            EnableComponents(false);
            IsStarted = false;
        }

        public void Stop(bool cleanup)
        {
            EnableComponents(false);
            if (_executer != null)
            {
                // With cleanup false, the round only disables its components and leaves the
                // executer's state as it is.
                if (cleanup)
                {
                    _executer.CleanUp(false);
                }
            }
        }

        public void Dispose()
        {
            Unload();
            if (_executer != null)
            {
                _executer.Dispose();
                _executer = null;
            }
            if (_components != null)
            {
                foreach (var component in _components)
                {
                    component.Dispose();
                }
                _components.Clear();
            }
            if (_parametersProcessor != null)
            {
                _parametersProcessor.Dispose();
            }
        }

        private void OnUserTouch(object sender, SelectionEventArgs args)
        {
            var buttons = sender as IButtonsComponent;
            if (buttons == null)
            {
                throw new ArgumentException("There are no buttons component");
            }
            var gameMessage = new GameMessage { SelectionArgs = args, RoundMessage = _roundMessage };
            // SingleOrDefault throws if the round holds more than one share component.
            var shareComponent = _components.OfType<IShareComponent>().SingleOrDefault();
            if (shareComponent != null)
            {
                // When a share component exists, every touch message is marked as ended and
                // carries its share flag.
                gameMessage.IsShare = shareComponent.IsShare;
                gameMessage.IsEnded = true;
            }
            RaiseEvent(OnSendMessage, gameMessage);            
        }

        private void Execute(string method, IRoundMessage message)
        {
            _parametersProcessor.ProceedMessage(message);
            if (_components != null)
            {
                foreach (var component in _components)
                {
                    component.ProceedMessage(message);
                }
            }
            if(_executer != null)
            {
                // The previous run's executer state is cleaned before each new sequence.
                _executer.CleanUp(false);
                // True means the executer reports the end later through OnExecuteEnded. False, or
                // no executer, calls the handler right away; for example, PlayStartAnimation with
                // no executer raises OnFihished at once, because "StartAnimation" is neither
                // InitRound nor FinishAnimation.
                if (_executer.Execute(Scene, method, message))
                {
                    return;
                }                
            }
            OnExecuteEnded(this, new ExecuteArgs(method));
        }

        private List<IRoundComponent> CreateComponents(SceneObject scene)
        {
            var components = new List<IRoundComponent>();
            foreach (var configuration in _componentConfigurations)
            {
                // Only ButtonSet and Share configurations produce components; other types are
                // skipped, and each one gets its own TouchableFactory.
                if (configuration.Type == ComponentType.ButtonSet || configuration.Type == ComponentType.Share)
                {
                    var factory = new TouchableFactory(scene, _resourceManager);
                    components.Add(factory.Create(configuration));
                }
            }
            return components;
        }

        private void EnableComponents(bool enable)
        {
            if (_components != null)
            {
                foreach (var component in _components)
                {
                    component.Enable = enable;
                }
            }
        }

        private void CenterScene(SceneObject roundScene)
        {
            // Every valid alignment fixes the slot coordinate system. Both centers on the full
            // position, Width uses plain centering, and Height only fixes the coordinates.
            switch (SceneAlign)
            {
                case SceneAlign.Both:
                    _commonService.CenterSceneFullPosition(roundScene, roundScene.Game);
                    _commonService.FixSlotCoordinateSystemPosition(roundScene);
                    break;
                case SceneAlign.Width:
                    _commonService.CenterScene(roundScene, roundScene.Game);
                    _commonService.FixSlotCoordinateSystemPosition(roundScene);
                    break;
                case SceneAlign.Height:
                    _commonService.FixSlotCoordinateSystemPosition(roundScene);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetLoadAwaiter()
        {
            if (_loadingAwaiter != null)
            {
                _loadingAwaiter.Set();
            }
        }

        private void StartCore(IRoundMessage message)
        {
            // A start is automatic only for a fresh message whose result is None; restored
            // messages and any other result leave the round waiting for Start.
            if (message != null && message.Result == MessageResult.None && !message.IsRestore)
            {
                Start();
            }
        }
    }
}
