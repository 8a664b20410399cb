using System.Threading.Tasks;
using Evtero.Scene;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// The slot asks the host to show a scene of its own over it until the task completes; closing
    /// it cancels the task.
    /// </summary>
    public class ShowNormalEvent
    {
        public ShowNormalEvent(SceneObject scene, TaskCompletionSource<bool> taskCompletionSource, float fade)
        {
            Scene = scene;
            TaskCompletionSource = taskCompletionSource;
            Fade = fade;
        }

        public SceneObject Scene { get; private set; }

        public TaskCompletionSource<bool> TaskCompletionSource { get; private set; }

        public float Fade { get; private set; }
    }
}
