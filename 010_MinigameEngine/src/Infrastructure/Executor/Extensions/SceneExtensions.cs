/*
 * Finds scene objects by dotted id paths and changes the scene tree on the game thread. A unique
 * id is a chain of ids joined by a separator. FindAllByUniqueId and FindByUniqueId walk that chain
 * one level at a time from a starting object, and IsIdUnique checks that each step matches at most
 * one object. GetUniqueId builds such a chain upward from an element, prefixing parent ids until
 * the root scene accepts it as unique. The add and remove helpers run tree changes through the
 * game thread's SynchronizationContext.Send, which blocks the caller until the delegate has run.
 */
namespace MinigameEngine.Infrastructure.Executor.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Evtero;
    using Evtero.Scene;

    public static class SceneExtensions
    {
        public static string CombineToUniqueId(string firstId, string secondId, char separator = '.')
        {
            return string.Join(separator.ToString(), firstId, secondId);
        }

        /// <summary>
        /// Each segment replaces every current match with all its children of that id, so "a.b"
        /// finds every "a" under the scene, then every "b" under each of those, and an empty step
        /// keeps the result empty.
        /// </summary>
        public static IEnumerable<SceneObject> FindAllByUniqueId(this SceneObject scene, string uniqueId, char separator = '.')
        {
            var uniqueChildIds = uniqueId.Split(separator);
            IEnumerable<SceneObject> initial = new List<SceneObject> { scene };
            return uniqueChildIds.Aggregate(initial, (IEnumerable<SceneObject> current, string id) => current.SelectMany(x => x.FindAllById<SceneObject>(id)));
        }

        /// <summary>
        /// Unlike FindAllByUniqueId, only the single object FindById returns is followed at each
        /// segment.
        /// </summary>
        public static SceneObject FindByUniqueId(this SceneObject scene, string uniqueId, char separator = '.')
        {
            var uniqueChildIds = uniqueId.Split(separator);
            var current = scene;
            foreach (string id in uniqueChildIds)
            {
                current = current.FindById<SceneObject>(id);
            }

            return current;
        }

        /// <summary>
        /// Objects with no state machine are skipped, and the rest are kept only when their machine
        /// defines the given state id.
        /// </summary>
        public static IEnumerable<SceneObject> FindElementsByStateId(this SceneObject scene, string stateId)
        {
            return scene.FindByType<SceneObject>()
                .Where(x => x.StateMachine != null && x.StateMachine.FindStateById(stateId) != null);
        }

        /// <summary>
        /// Returns the item itself when it has no parent.
        /// </summary>
        public static ComplexGameComponent GetRootScene(this ComplexGameComponent item)
        {
            var result = item;
            while (result.Parent != null)
            {
                result = result.Parent;
            }

            return result;
        }

        /// <summary>
        /// An element without an id yields null.
        /// </summary>
        public static string GetUniqueId(this SceneObject element, SceneObject rootScene)
        {
            if (element.Id == (FastString)null)
            {
                return null;
            }

            string value = element.Id.String;
            // Ancestor ids are prepended until the path is unique or the parents run out, and
            // id-less ancestors are skipped; e.g. "btn" under "panel", with another "btn"
            // elsewhere, becomes "panel.btn". If ancestors run out first, the last built path is
            // returned even if still ambiguous.
            for (var parent = element.Parent;
                !rootScene.IsIdUnique(value) && parent != null;
                parent = parent.Parent)
            {
                if (parent.Id != (FastString)null)
                {
                    value = CombineToUniqueId(parent.Id.String, value);
                }
            }

            return value;
        }

        /// <summary>
        /// A segment matching more than one object returns false at once, and one matching nothing
        /// returns true, so a path that resolves to nothing still counts as unique.
        /// </summary>
        public static bool IsIdUnique(this SceneObject scene, string uniqueId, char separator = '.')
        {
            var uniqueChildIds = uniqueId.Split(separator);
            var current = scene;

            foreach (string id in uniqueChildIds)
            {
                var list = current.FindAllById<SceneObject>(id);
                if (list.Count() > 1)
                {
                    return false;
                }

                if (!list.Any())
                {
                    return true;
                }

                current = list.Single();
            }

            return true;
        }

        public static void AddSceneAsChild(this SceneObject parent, SceneObject child)
        {
            parent.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(e => { parent.AddChild(child); }, null);
        }

        public static void RemoveSceneInUiThread(this SceneObject parent, SceneObject child, ComponentRemoveMode mode = ComponentRemoveMode.ReleaseAndDelete)
        {
            parent.Game.Platform.GameThreadEnvironment.SynchronizationContext.Send(e => { parent.RemoveChild(child, mode); }, null);
        }
    }
}
