using System.Collections.Generic;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Base of every container: holds the type and the flags, and builds the executors of a run
    /// against the run's message.
    /// </summary>
    public abstract class BaseExecuteContainer : IExecuteContainer
    {
        private const string ActionElement = "action";
        private const string TypeAttribute = "type";
        private const string LoopAttribute = "loop";

        protected BaseExecuteContainer(ExecuteType type)
        {
            Type = type;
        }

        public ExecuteType Type { get; private set; }

        public bool IsInitial { get; set; }

        public bool Loop { get; set; }

        /// <summary>
        /// The resource manager of the latest run, for the deferred actions that load or clear
        /// scenes when they fire.
        /// </summary>
        protected IResourceManager ResourceManager { get; private set; }

        public IEnumerable<IOnceExecute> GetExecutor(SceneObject scene, IRoundMessage message, IResourceManager resourceManager)
        {
            ResourceManager = resourceManager;
            return GetExecutorCore(scene, new MessageContext(message));
        }

        protected abstract IEnumerable<IOnceExecute> GetExecutorCore(SceneObject scene, MessageContext context);

        /// <summary>
        /// Looping is switched on by the presence of the loop attribute, whatever its value.
        /// </summary>
        public virtual void Load(XElement element)
        {
            Loop = element.Attribute(LoopAttribute) != null;
        }

        /// <summary>
        /// Writes the type, which ExecuteParser reads back to pick the container, and the loop
        /// flag; IsInitial is not written, ExecuteParser sets it on load.
        /// </summary>
        public virtual XElement Save()
        {
            return new XElement(ActionElement, new XAttribute(TypeAttribute, Type),
                Loop ? new XAttribute(LoopAttribute, true) : null);
        }
    }
}
