// Stand-in for the Facebook SDK (Xamarin.Facebook), which this build cannot have: a session of the user the user file names. A login answers at once, with no login screen: the user grants what is asked but the permissions the file refuses, or backs out when the file says so.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Java.Util;

namespace Xamarin.Facebook
{
    public class Session : Java.Lang.Object
    {
        const string PublicProfile = "public_profile";
        const string SavedApplicationId = "com.facebook.sdk.Session.applicationId";
        const string SavedState = "com.facebook.sdk.Session.state";
        const string SavedToken = "com.facebook.sdk.Session.token";
        const string SavedExpires = "com.facebook.sdk.Session.expires";
        const string SavedPermissions = "com.facebook.sdk.Session.permissions";
        static readonly TimeSpan TokenLifetime = TimeSpan.FromDays(60);

        readonly string applicationId;
        readonly List<IStatusCallback> callbacks = new List<IStatusCallback>();
        List<string> permissions = new List<string>();

        Session(string applicationId)
        {
            this.applicationId = applicationId;
        }

        public static Session ActiveSession { get; set; }

        public SessionState State { get; private set; }

        public string AccessToken { get; private set; }

        public Date ExpirationDate { get; private set; }

        public IList<string> Permissions
        {
            get { return permissions.AsReadOnly(); }
        }

        public bool IsOpened
        {
            get { return State == SessionState.Opened || State == SessionState.OpenedTokenUpdated; }
        }

        public bool IsClosed
        {
            get { return State == SessionState.Closed || State == SessionState.ClosedLoginFailed; }
        }

        /// <summary>The login: the user the user file names grants the permissions asked but those the file refuses.</summary>
        public void OpenForRead(OpenRequest openRequest)
        {
            AddCallback(openRequest.Callback);
            var user = UserFile.Load();
            if (user == null)
            {
                Change(SessionState.ClosedLoginFailed, new FacebookException(UserFile.Missing));
                return;
            }
            if (UserFile.CancelsLogin(user))
            {
                Change(SessionState.ClosedLoginFailed, new FacebookOperationCanceledException());
                return;
            }
            var refused = UserFile.Strings(user, "refused_permissions");
            permissions = new[] { PublicProfile }.Concat(openRequest.Permissions.Where(p => !refused.Contains(p))).Distinct().ToList();
            AccessToken = Guid.NewGuid().ToString("N");
            ExpirationDate = new Date { Time = new Date().Time + (long)TokenLifetime.TotalMilliseconds };
            SaveToken();
            Change(SessionState.Opened, null);
        }

        /// <summary>Opens with a token kept from before, as granted then.</summary>
        public void Open(AccessToken accessToken, IStatusCallback callback)
        {
            AddCallback(callback);
            AccessToken = accessToken.Token;
            permissions = accessToken.Permissions.ToList();
            ExpirationDate = accessToken.ExpirationTime ?? ExpirationDate ?? new Date { Time = new Date().Time + (long)TokenLifetime.TotalMilliseconds };
            SaveToken();
            Change(SessionState.Opened, null);
        }

        /// <summary>
        /// The user grants the new permissions but those the user file refuses; when all asked are
        /// refused, the user has backed out and the session stays as it was.
        /// </summary>
        public void RequestNewPublishPermissions(NewPermissionsRequest newPermissionsRequest)
        {
            AddCallback(newPermissionsRequest.Callback);
            var user = UserFile.Load();
            if (user == null)
            {
                Notify(new FacebookException(UserFile.Missing));
                return;
            }
            var refused = UserFile.Strings(user, "refused_permissions");
            var granted = newPermissionsRequest.Permissions.Where(p => !refused.Contains(p)).ToList();
            if (granted.Count == 0 && newPermissionsRequest.Permissions.Count > 0)
            {
                Notify(new FacebookOperationCanceledException());
                return;
            }
            permissions = permissions.Concat(granted).Distinct().ToList();
            SaveToken();
            Change(SessionState.OpenedTokenUpdated, null);
        }

        public void CloseAndClearTokenInformation()
        {
            TokenCachingStrategy.Default.Clear();
            AccessToken = null;
            permissions = new List<string>();
            Change(SessionState.Closed, null);
        }

        public void RemoveCallback(IStatusCallback callback)
        {
            callbacks.Remove(callback);
        }

        /// <summary>A login here starts no activity, so no activity result is a session's.</summary>
        public bool OnActivityResult(Activity currentActivity, int requestCode, int resultCode, Intent data)
        {
            return false;
        }

        public static void SaveSession(Session session, Bundle bundle)
        {
            if (session == null)
                return;
            bundle.PutString(SavedApplicationId, session.applicationId);
            bundle.PutInt(SavedState, (int)session.State);
            bundle.PutString(SavedToken, session.AccessToken);
            if (session.ExpirationDate != null)
                bundle.PutLong(SavedExpires, session.ExpirationDate.Time);
            bundle.PutStringArrayList(SavedPermissions, session.permissions);
        }

        /// <summary>The session a bundle was saved with, or null when it holds none.</summary>
        public static Session RestoreSession(Context context, TokenCachingStrategy cachingStrategy, IStatusCallback callback, Bundle bundle)
        {
            if (!bundle.ContainsKey(SavedState))
                return null;
            var session = new Session(bundle.GetString(SavedApplicationId));
            session.State = (SessionState)bundle.GetInt(SavedState, 0);
            session.AccessToken = bundle.GetString(SavedToken);
            if (bundle.ContainsKey(SavedExpires))
                session.ExpirationDate = new Date { Time = bundle.GetLong(SavedExpires, 0) };
            session.permissions = bundle.GetStringArrayList(SavedPermissions).ToList();
            session.AddCallback(callback);
            return session;
        }

        void AddCallback(IStatusCallback callback)
        {
            if (callback != null && !callbacks.Contains(callback))
                callbacks.Add(callback);
        }

        void SaveToken()
        {
            TokenCachingStrategy.Default.Save(applicationId, AccessToken, ExpirationDate.Time, permissions);
        }

        void Change(SessionState state, Java.Lang.Exception exception)
        {
            State = state;
            Notify(exception);
        }

        void Notify(Java.Lang.Exception exception)
        {
            foreach (var callback in callbacks.ToList())
                callback.Call(this, State, exception);
        }

        public interface IStatusCallback
        {
            void Call(Session session, SessionState state, Java.Lang.Exception exception);
        }

        public class Builder : Java.Lang.Object
        {
            string applicationId;

            public Builder(Context context)
            {
            }

            public Builder SetApplicationId(string applicationId)
            {
                this.applicationId = applicationId;
                return this;
            }

            /// <summary>A new session, holding the application's kept token when one is kept and not expired.</summary>
            public Session Build()
            {
                var session = new Session(applicationId);
                var cache = TokenCachingStrategy.Default.Load(applicationId);
                long expires = cache == null ? 0 : (long)cache["expires"];
                if (cache != null && expires > new Date().Time)
                {
                    session.State = SessionState.CreatedTokenLoaded;
                    session.AccessToken = UserFile.Text(cache, "token");
                    session.ExpirationDate = new Date { Time = expires };
                    session.permissions = UserFile.Strings(cache, "permissions").ToList();
                }
                return session;
            }
        }

        public class OpenRequest : Java.Lang.Object
        {
            public OpenRequest(Activity activity)
            {
                Permissions = new List<string>();
            }

            internal IStatusCallback Callback { get; private set; }

            internal IList<string> Permissions { get; private set; }

            public OpenRequest SetCallback(IStatusCallback statusCallback)
            {
                Callback = statusCallback;
                return this;
            }

            public OpenRequest SetLoginBehavior(SessionLoginBehavior loginBehavior)
            {
                return this;
            }

            public OpenRequest SetPermissions(IList<string> permissions)
            {
                Permissions = new List<string>(permissions);
                return this;
            }
        }

        public class NewPermissionsRequest : Java.Lang.Object
        {
            public NewPermissionsRequest(Activity activity, IList<string> permissions)
            {
                Permissions = new List<string>(permissions);
            }

            internal IStatusCallback Callback { get; private set; }

            internal IList<string> Permissions { get; }

            public NewPermissionsRequest SetCallback(IStatusCallback statusCallback)
            {
                Callback = statusCallback;
                return this;
            }

            public NewPermissionsRequest SetLoginBehavior(SessionLoginBehavior loginBehavior)
            {
                return this;
            }
        }
    }
}
