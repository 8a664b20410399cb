using System;
using System.Collections.Generic;
using Android.App;
using Xamarin.Facebook.Widget;
using Android.OS;
using Android.Net;
using Android.Content;
using Android.Support.V4.App;
using Evtero.Android;
using Android.Widget;

namespace Facebook.Android
{
	[Activity(Label = "FacebookFriendsPickerActivity")]			
	public class FacebookFriendsPickerActivity : FragmentActivity
	{
		/// <summary>
		/// Only an intent whose Data equals this Uri shows the picker; any other intent finishes at
		/// once with Canceled.
		/// </summary>
		static readonly global::Android.Net.Uri FRIEND_PICKER = global::Android.Net.Uri.Parse("picker://friend");
		
		FriendPickerFragment friendsFragment;
		bool forceLoadFrienlist;
		
		/// <summary>
		/// Back returns Ok without data, so the controller completes the friend picker task with
		/// null.
		/// </summary>
		public override void OnBackPressed ()
		{
			SetResult(Result.Ok);
			this.Finish();
		}
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate(bundle);
			this.SetContentView(Resource.Layout.FacebookFriendsPicker);
		
			var extras = this.Intent.Extras;
			// Intent.Extras must be non-null here, since it is read without a check.
			forceLoadFrienlist = extras.GetBoolean("extra_force_load_friendlist", false);
			
			var manager = SupportFragmentManager;
			var intentData = this.Intent.Data;
			if (FRIEND_PICKER.Equals(intentData)) {
				// On first creation the fragment is built from the extras; after recreation the
				// existing fragment is looked up so its selection survives.
				if (bundle == null) {
					friendsFragment = new FriendPickerFragment(extras);
				} else {
					friendsFragment = manager.FindFragmentById(Resource.Id.facebook_friends_picker_fragment) as FriendPickerFragment;
				}
				// Handlers are attached on every creation because each recreated activity is a new
				// instance.
				friendsFragment.Error += (object sender, PickerFragment.ErrorEventArgs errorArgs) => OnError(errorArgs.P1.LocalizedMessage);
				friendsFragment.DoneButtonClicked += (object sender, PickerFragment.DoneButtonClickedEventArgs doneArgs) => FinishActivity();
			} else {
				SetResult(Result.Canceled);
				this.Finish();
				return;
			}
			manager.BeginTransaction().Replace(Resource.Id.facebook_friends_picker_fragment, friendsFragment).Commit();
		}
		
		protected override void OnStart ()
		{
			base.OnStart();
			
			// Reloads the friend list on every start, with forced loading taken from the launching
			// intent.
			friendsFragment.LoadData(forceLoadFrienlist);
		}
		
		/// <summary>
		/// Copies the ids of the selected friends into the result intent; with no selection the
		/// intent carries no list, and the result is still Ok.
		/// </summary>
		void FinishActivity ()
		{
			var intent = new Intent();
			
			if (friendsFragment != null && friendsFragment.Selection != null) {
				var count = friendsFragment.Selection.Count;
				var selectedFriends = new List<string>(count);
				for (int i = 0; i < count; i++) {
					selectedFriends.Add(friendsFragment.Selection[i].Id);
				}
				
				intent.PutStringArrayListExtra("extra_selection_friendlist", selectedFriends);
			}
				
			this.SetResult(Result.Ok, intent);
			this.Finish();
		}
		
		/// <summary>
		/// Shows the error in a dialog whose OK button finishes with the current selection as a
		/// normal Ok result.
		/// </summary>
		void OnError (string error)
		{
			var alertDialogBuilder = new AlertDialog.Builder(this);
			alertDialogBuilder.SetTitle(Resource.String.fbsdk_friendpicker_title);
			alertDialogBuilder.SetMessage(error);
			alertDialogBuilder.SetPositiveButton(Resource.String.fbsdk_friendpicker_okbtn, OnDialogOKClick);
			alertDialogBuilder.Show();
		}
		
		void OnDialogOKClick (object sender, DialogClickEventArgs args)
		{
			FinishActivity();
		}
	}
}
