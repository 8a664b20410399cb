// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the requests dialog. Shown, it sends the request to the ids it was given ("to", else "suggestions") and completes with them; given none, the user has no one to send to and backs out.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook.Widget
{
    public class WebDialog : Dialog
    {
        static int lastRequestId;

        readonly Session session;
        readonly Bundle parameters;

        WebDialog(Context context, Session session, Bundle parameters) : base(context, 0)
        {
            this.session = session;
            this.parameters = parameters;
        }

        public event EventHandler<CompleteEventArgs> Complete;

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Bundle values = null;
            FacebookException error = null;
            var ids = (parameters.GetString("to") ?? parameters.GetString("suggestions") ?? "")
                .Split(',').Select(id => id.Trim()).Where(id => id.Length > 0).ToList();
            if (session == null || !session.IsOpened)
                error = new FacebookException("the session is not open");
            else if (ids.Count == 0)
                error = new FacebookOperationCanceledException();
            else
            {
                values = new Bundle();
                values.PutString("request", System.Threading.Interlocked.Increment(ref lastRequestId).ToString());
                for (int i = 0; i < ids.Count; i++)
                    values.PutString("to[" + i + "]", ids[i]);
            }
            if (Complete != null)
                Complete(this, new CompleteEventArgs(values, error));
            Dismiss();
        }

        public class CompleteEventArgs : EventArgs
        {
            public CompleteEventArgs(Bundle p0, FacebookException p1)
            {
                P0 = p0;
                P1 = p1;
            }

            public Bundle P0 { get; }

            public FacebookException P1 { get; }
        }

        public class RequestsDialogBuilder : Java.Lang.Object
        {
            readonly Context context;
            readonly Session session;
            readonly Bundle parameters;

            public RequestsDialogBuilder(Context context, Session session, Bundle parameters)
            {
                this.context = context;
                this.session = session;
                this.parameters = parameters ?? new Bundle();
            }

            public WebDialog Build()
            {
                return new WebDialog(context, session, parameters);
            }
        }
    }
}
