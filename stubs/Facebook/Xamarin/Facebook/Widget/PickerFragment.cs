// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a fragment listing Graph objects to pick from.
using System;
using Android.Support.V4.App;

namespace Xamarin.Facebook.Widget
{
    public abstract class PickerFragment : Fragment
    {
        public event EventHandler<ErrorEventArgs> Error;

        public event EventHandler<DoneButtonClickedEventArgs> DoneButtonClicked;

        protected void OnError(FacebookException error)
        {
            if (Error != null)
                Error(this, new ErrorEventArgs(error));
        }

        protected void OnDone()
        {
            if (DoneButtonClicked != null)
                DoneButtonClicked(this, new DoneButtonClickedEventArgs());
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(FacebookException p1)
            {
                P1 = p1;
            }

            public FacebookException P1 { get; }
        }

        public class DoneButtonClickedEventArgs : EventArgs
        {
        }
    }
}
