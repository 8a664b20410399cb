/*
 * Builds a deferred removal of one element found under a target object. When the returned delegate
 * runs, it looks both objects up, detaches the element from whichever object holds it and releases
 * its resources; it does nothing if the element is not found under the target.
 */
using System;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Executor.Message;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using Evtero;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Container for remove element action.
    /// </summary>
    class RemoveElementExecuteContainer : TargetExecuteContainer
    {
        public RemoveElementExecuteContainer()
            : base(ExecuteType.RemoveComponentAction)
        {
        }

        protected override Action GetAction(SceneObject scene, string removeElement, string targetId, MessageContext context)
        {
            // The lookups happen when the delegate is invoked, not when it is built, so they see
            // the scene as it is at execution time.
            return () =>
            {
                var targetObj = scene.FindByUniqueId(targetId);
                var removeObj = targetObj.FindByUniqueId(removeElement);
                if (removeObj == null)
                    return;

                // A direct component is removed from the target; a deeper descendant is removed
                // from its own parent, but only if that parent is a SceneObject.
                if (targetObj.Components.All.Contains(removeObj))
                {
                    targetObj.RemoveSceneInUiThread(removeObj, ComponentRemoveMode.RemoveAndDelete);
                }
                else
                {
                    var removeParent = removeObj.Parent as SceneObject;
                    removeParent?.RemoveSceneInUiThread(removeObj, ComponentRemoveMode.RemoveAndDelete);
                }

                ResourceManager.Clear(removeObj);
            };
        }
    }
}
