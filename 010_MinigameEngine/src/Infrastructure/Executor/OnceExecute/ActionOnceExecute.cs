/*
 * Runs one engine action through an ActionActivator built from the scene's game, and reports Done
 * when the action finishes if the executor is initial.
 */
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.OnceExecute
{
    internal class ActionOnceExecute : BaseOnceExecute
    {
        private ActionActivator _activator;

        private AbstractAction _msAction;

        public ActionOnceExecute(AbstractAction msAction, SceneObject scene, bool isInitial) : base(isInitial)
        {
            _msAction = msAction;
            _activator = new ActionActivator(scene.Game, msAction);
        }

        public override void Dispose()
        {
            if (_msAction != null)
            {
                _msAction.Done -= ActionDone;
                _msAction.End();
                _msAction = null;
            }

            if (_activator != null)
            {
                _activator.Stop();
                _activator = null;
            }

            base.Dispose();
        }

        protected override void InternalStart()
        {
            if (IsInitial)
            {
                // Only initial executors listen for the action's Done; other executors run until
                // they are disposed.
                _msAction.Done += ActionDone;
            }

            _activator.Start();
        }

        private void ActionDone()
        {
            // Disposes first, which ends the action and stops the activator, then notifies; base
            // Dispose leaves Done handlers attached, so the notification still arrives.
            Dispose();
            RaiseDoneEvent();
        }
    }
}
