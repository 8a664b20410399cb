// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: the friend picker. It loads the active session's friends; no one picks on this host, so once they are loaded the picker is done with nothing selected.
using System.Collections.Generic;
using Android.OS;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook.Widget
{
    public class FriendPickerFragment : PickerFragment
    {
        readonly List<IGraphUser> selection = new List<IGraphUser>();

        public FriendPickerFragment(Bundle args)
        {
        }

        public IList<IGraphUser> Selection
        {
            get { return selection; }
        }

        public void LoadData(bool forceReload)
        {
            new Request(Session.ActiveSession, "me/friends", null, HttpMethod.Get, new Loaded(this)).ExecuteAsync();
        }

        sealed class Loaded : Java.Lang.Object, Request.ICallback
        {
            readonly FriendPickerFragment picker;

            public Loaded(FriendPickerFragment picker)
            {
                this.picker = picker;
            }

            public void OnCompleted(Response response)
            {
                if (response.Error != null)
                    picker.OnError(new FacebookException(response.Error.ErrorMessage));
                else
                    picker.OnDone();
            }
        }
    }
}
