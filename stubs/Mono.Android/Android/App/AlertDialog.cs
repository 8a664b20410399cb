// Stand-in for the Android host (Mono.Android): android.app.AlertDialog and its builder.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context, 0)
        {
        }

        public string Message { get; private set; }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            string message;

            public Builder(Context context)
            {
                this.context = context;
            }

            /// <summary>No string resources ship, so a title id shows no text here.</summary>
            public Builder SetTitle(int titleId)
            {
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            /// <summary>No user presses the button on this host.</summary>
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return this;
            }

            public AlertDialog Show()
            {
                var dialog = new AlertDialog(context);
                dialog.SetMessage(message);
                dialog.Show();
                return dialog;
            }
        }
    }
}
