/*
 * Contract for an executor container tagged with an ExecuteType that reads and writes itself as
 * XML through Load and Save. Given a scene, a round message and a resource manager, it yields the
 * IOnceExecute steps to run.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    public interface IExecuteContainer
    {
        ExecuteType Type { get; }
        bool IsInitial { get; set; }
        IEnumerable<IOnceExecute> GetExecutor(SceneObject scene, IRoundMessage message, IResourceManager resourceManager);
        void Load(XElement element);
        XElement Save();
    }
}
