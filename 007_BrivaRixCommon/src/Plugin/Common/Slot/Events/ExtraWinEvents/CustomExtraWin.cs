using ReelsEngine;

namespace Plugin.Common.Slot.Events.ExtraWinEvents
{
    /// <summary>
    /// A win the machine shows with its own scene, played from the named state of that scene.
    /// </summary>
    public class CustomExtraWin : BaseExtraWin
    {
        public CustomExtraWin(Awaiter awaiter, string scenePath, string stateAnim) : base(awaiter)
        {
            ScenePath = scenePath;
            StateAnim = stateAnim;
        }

        public string ScenePath { get; private set; }

        public string StateAnim { get; private set; }
    }
}
