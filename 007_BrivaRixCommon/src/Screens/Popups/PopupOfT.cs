/*
 * Adds a typed result to popups: DoClose logs, runs OnClosing, then raises Close with the result.
 * Both the close button and back navigation close with default(T), and back navigation always
 * reports the action as handled. OnClosing also runs when a registered cancellation token fires
 * and on disposal, so it can run on more than one of these paths.
 */
using System;
using System.Threading;

namespace BrivaRix.Common.Screens.Popups
{
    public class Popup<T> : Popup
    {
        /// <summary>
        /// Starts with an empty handler, so DoClose can raise Close with no null check.
        /// </summary>
        public event Action<T> Close = delegate(T param0)
        {
        };


        public Popup(string path, string sceneName, Evtero.Content.IHierarchicContentManager commonContentManager = null)
            : base(path, sceneName, commonContentManager)
        {
            Log.Info("Created {0}", GetType().Name);
        }

        public Popup(Evtero.Content.IContentManager sharedContentManager, string sceneName) : base(sharedContentManager, sceneName)
        {
            Log.Info("Created {0}", GetType().Name);
        }

        protected void DoClose(T result)
        {
            Log.Info("Closing {0}...", GetType().Name);
            this.OnClosing();
            this.Close(result);
        }

        protected virtual void OnClosing()
        {
        }

        protected override void OnClosePopupCliked()
        {
            this.DoClose(default(T));
        }

        public void SetCloseToken(CancellationToken cancellationToken)
        {
            // Cancellation runs only OnClosing and does not raise Close, so subscribers get no
            // result; a token that is already cancelled runs the callback right away.
            cancellationToken.Register(new Action(this.OnClosing));
        }

        public override bool OnNavigateBack()
        {
            this.OnClosePopupCliked();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // OnClosing runs only when disposal comes from Dispose rather than from a
                // finalizer.
                this.OnClosing();
            }
        }
    }
}
