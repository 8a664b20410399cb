/*
 * Implements the shared Facebook base class on Android by wrapping the Xamarin.Facebook SDK's
 * active Session. Callback-based Graph requests and web dialogs are turned into Tasks: each call
 * creates a TaskCompletionSource, and one of the nested callback classes or dialog handlers
 * completes it. Login, permission requests, session restore and logout go to an
 * AndroidFacebookController, and the interactive calls close the controller after awaiting it. The
 * constructor checks the installed Facebook app's version and signature, and any result other than
 * Ready switches the login behavior to SupressApplication. Setting a new non-empty application ID
 * rebuilds the app events logger that LogFBEvent writes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;  
using Evtero;
using Evtero.Android;
    
using Android.App; 
using Android.Content; 
using Android.Content.PM; 
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Security;

using Xamarin.Facebook; 
using Xamarin.Facebook.Model;
using Xamarin.Facebook.Widget;
using Facebook.Src;

using NLog;
using Org.Json;

namespace Facebook.Android
{
   
    public class AndroidFacebook : BaseFacebook
	{
		/// <summary>
		/// Hex text compared with each signature of the installed app in
		/// ValidateAppSignatureForPackage; at least one signature must match it exactly for the
		/// check to report Ready.
		/// </summary>
		public const string FbAppSignature = "30820268308201d102044a9c4610300d06092a864886f70d0101040500307a310b3009060355040613025553310b3009060355040813024341311230100603550407130950616c6f20416c746f31183016060355040a130f46616365626f6f6b204d6f62696c653111300f060355040b130846616365626f6f6b311d301b0603550403131446616365626f6f6b20436f72706f726174696f6e3020170d3039303833313231353231365a180f32303530303932353231353231365a307a310b3009060355040613025553310b3009060355040813024341311230100603550407130950616c6f20416c746f31183016060355040a130f46616365626f6f6b204d6f62696c653111300f060355040b130846616365626f6f6b311d301b0603550403131446616365626f6f6b20436f72706f726174696f6e30819f300d06092a864886f70d010101050003818d0030818902818100c207d51df8eb8c97d93ba0c8c1002c928fab00dc1b42fca5e66e99cc3023ed2d214d822bc59e8e35ddcf5f44c7ae8ade50d7e0c434f500e6c131f4a2834f987fc46406115de2018ebbb0d5a3c261bd97581ccfef76afc7135a6d59e8855ecd7eacc8f8737e794c60a761c536b72b11fac8e603f5da1a2d54aa103b8a13c0dbc10203010001300d06092a864886f70d0101040500038181005ee9be8bcbb250648d3b741290a82a1c9dc2e76a0af2f2228f1d9f9c4007529c446a70175c5a900d5141812866db46be6559e2141616483998211f4a673149fb2232a10d247663b26a9031e15f84bc1c74d141ff98a02d76f85b2c8ab2571b6469b232d8e768a7f7ca04f7abe4a775615916c07940656b58717457b42bd928a2";
	    public const string EXTRA_FORCE_LOAD_FRIENDLIST = "extra_force_load_friendlist";
        public const string EXTRA_SELECTION_FRIENDLIST = "extra_selection_friendlist";
        
        /// <summary>
        /// Result of ValidateAppSignatureForPackage; the constructor keeps the default login
        /// behavior only for Ready.
        /// </summary>
        private enum FacebookAppStatus
        {
            OutDated,
            NotInstalled,
            Ready,
            NotVerify,
        }
        
        private AndroidActivity _mainActivity;
        private AndroidFacebookController _controller;
        private string _appID;
        /// <summary>
        /// Holds the task of the most recent request dialog; each ShowRequestDialog call replaces
        /// it, and the dialog's cancel and complete handlers complete it.
        /// </summary>
        private TaskCompletionSource<Unit> _requestDialogSource;
        /// <summary>
        /// Keeps its default value unless the app check fails, in which case it is
        /// SupressApplication; it is passed to Authenticate and RequestNewPermissions on the
        /// controller.
        /// </summary>
        private FacebookOpenningBehavior _loginBehavior;
        /// <summary>
        /// Stays null until ApplicationID gets a non-empty value; while it is null, LogFBEvent does
        /// nothing.
        /// </summary>
        private AndroidAppEventsLogger _fbAppEventsLogger;
        
        /// <summary>
        /// Reads the SDK's static active session on every access instead of storing one, so each
        /// request uses whatever session is active at call time.
        /// </summary>
        public Session Session
        {
            get 
            { 
                return Xamarin.Facebook.Session.ActiveSession; 
            }
        }
        
        public override string ApplicationID
        {
            set
            {
                // The logger is rebuilt only for a non-empty ID that differs from the stored one;
                // setting "123" twice creates it once. A null or empty value still overwrites the
                // stored ID but leaves any existing logger in place.
                if (!string.IsNullOrEmpty(value))
                {
                    if (this._appID != value)
                    {
                        ReinitFacebookAppLogger(value);
                    }
                }
                this._appID = value;
            }
            get
            {
                return this._appID;
            }
        }
                
        public override string AccessToken
        {
            get
            {
                // Null when there is no active session.
                string result = null;
                if(Session != null)
                {
                    result = Session.AccessToken;
                }
                return result;
            }
            protected set
            {
                // readonly property. Need not realized
            }
            
        }
        
        public string AccessExpires
        {
            get
            {
                string result = null;
                if(Session != null)
                {
                    // ExpirationDate is a Java Date, and its Time is milliseconds since the Unix
                    // epoch, returned here as decimal text.
                    result = Session.ExpirationDate.Time.ToString();
                }
                return result;
            }
        }

		public string ApplicationNamespace
		{
			get;
			set;
		}        
              
        /// <summary>
        /// Maps the active session onto three states; a missing session, or one that is neither
        /// opened nor closed, reports NotExist.
        /// </summary>
        public override SessionOpenState OpenState
        {
            get
            {
                if(Session == null)
                    return SessionOpenState.NotExist;
                
                if(Session.IsOpened)
                    return SessionOpenState.Opened;
                
                if(Session.IsClosed)
                    return SessionOpenState.Closed;
                
                return SessionOpenState.NotExist;
            }
            protected set
            {
                // readonly property. Need not realized
            }
        }
               
        /// <summary>
        /// The app check runs once per instance, so installing or updating the Facebook app later
        /// does not change _loginBehavior for this object.
        /// </summary>
        public AndroidFacebook(AndroidActivity mainActivity) : base()
		{
            this._mainActivity = mainActivity;
            this._controller = new AndroidFacebookController (mainActivity);
            
            FacebookAppStatus fbStatus = ValidateAppSignatureForPackage (mainActivity);
            if (fbStatus != FacebookAppStatus.Ready) 
            {
                this._loginBehavior = FacebookOpenningBehavior.SupressApplication;
            }
		}
		
		
		/// <summary>
		/// Each access checks the controller: it creates one if none exists, or starts an existing
		/// one that is not opened. A newly created controller is returned without Start.
		/// Authenticate, RequestNewPermissions and Logout read this getter again for Close, so the
		/// same check runs before closing.
		/// </summary>
		private AndroidFacebookController  ActivityController
        {
            get
            {
                if( _controller == null)
                {
                    _controller = new AndroidFacebookController (_mainActivity);
                }
                else
                if( !_controller.IsOpened )
                {
                    _controller.Start();
                }
                return _controller;
            }
        }
        
        /// <summary>
        /// Copies only string, int, double and float values, matching the exact boxed type, so a
        /// long or a bool is written to the console and dropped. Null values are skipped. For
        /// example {"a":"x","b":2,"c":true} gives a bundle holding a and b.
        /// </summary>
        private static Bundle CreateFromDictionary(IDictionary<string, object> dict)
        {
            Bundle bundle = new Bundle ();
            
            foreach(string key in dict.Keys)
            {
                object value = null;
                dict.TryGetValue(key, out value);
                
                if(value != null)
                {
                    if( value is string)
                        bundle.PutString(key, (string)value);
                    else 
                    if( value is Int32)
                        bundle.PutInt(key, (Int32)value);
                    else 
                    if( value is Double)
                        bundle.PutDouble(key, (Double)value);
                    else 
                    if( value is Single)
                        bundle.PutFloat(key, (Single)value);
					else 
					{
						Console.WriteLine ("[AndroidFacebook] CreateFromDictionary not supported type");
					}
                }
            }
            
            return bundle;
        }
        
        /// <summary>
        /// String-only overload used for request dialog extras; keys whose value is null are left
        /// out.
        /// </summary>
        private static Bundle CreateFromDictionary(IDictionary<string, string> dict)
        {
            Bundle bundle = new Bundle ();
            
            foreach(string key in dict.Keys)
            {
                string value = null;
                dict.TryGetValue(key, out value);
                
                if(value != null)
                    bundle.PutString(key, value);
            }
            return bundle;
        }
        
        private void ReinitFacebookAppLogger(string applicationId)
        {
            _fbAppEventsLogger = new AndroidAppEventsLogger(_mainActivity.ApplicationContext, applicationId);
        }
        
        public override void LogFBEvent(string logInfo)
        {
            if(_fbAppEventsLogger != null)
                _fbAppEventsLogger.LogFBEvent(logInfo);
        }
        
        /// <summary>
        /// Counts the SDK's FacebookUnresolvedHost, or any exception whose ToString text contains
        /// "URL" or "Internet", as a connectivity failure. The match is case-sensitive and also
        /// covers the type name and stack trace that ToString includes.
        /// </summary>
        public override bool IsNoInternetException(System.Exception ex)
        {
            string strEx = ex.ToString();
            
            return  ex is FacebookUnresolvedHost 
                    || strEx.Contains("URL")
                    || strEx.Contains("Internet")
                    ;
        }
        
        /// <summary>
        /// Any failure to look up the package returns NotInstalled. A version code below 40477
        /// returns OutDated before signatures are checked. Otherwise the result is Ready if any
        /// signature's char string equals FbAppSignature, and NotVerify if none does.
        /// </summary>
        private FacebookAppStatus ValidateAppSignatureForPackage (Context context)
        {
            PackageInfo info;
            try {
                info = context.PackageManager.GetPackageInfo ("com.facebook.katana", PackageInfoFlags.Signatures);
                if (info.VersionCode < 40477) {
                    return FacebookAppStatus.OutDated; 
                }
            } catch (global::Android.Content.PM.PackageManager.NameNotFoundException) {
                return FacebookAppStatus.NotInstalled;
            } catch (Exception) {
                return FacebookAppStatus.NotInstalled;
            }
            if (info.Signatures.Any(signature => signature.ToCharsString().Equals(FbAppSignature)))
            {
                return FacebookAppStatus.Ready;
            }
            else 
            {   
                return FacebookAppStatus.NotVerify;
            }
        }
        #region Facebook Request/Callback classes
        /// <summary>
        /// Completes the task with a FacebookUser built by AndroidFacebookHelper, or faults it with
        /// a FacebookAppException. That exception takes the response error's message for both of
        /// its text arguments, plus the error code.
        /// </summary>
        private class GraphUserCallback : Java.Lang.Object, Request.IGraphUserCallback
        {
            private TaskCompletionSource<FacebookUser> source;
            
            public GraphUserCallback(TaskCompletionSource<FacebookUser> source)
            {
                this.source = source;
            }
            
            public void OnCompleted (IGraphUser graphUser, Response response)
            {
                FacebookUser user = null;
                
                if( response.Error != null)
                {
                    FacebookAppException ex = CreateFacebookException(response.Error.ErrorMessage, response.Error.ErrorMessage, response.Error.ErrorCode );
                    source.TrySetException(ex);
                    // Returning here keeps a failed response from being turned into a user.
                    return; 
                }
                
                user = AndroidFacebookHelper.CreateFacebookUser(graphUser);
                
                source.SetResult(user);
            }
        }
        
        /// <summary>
        /// Used for requests whose only result is success or failure: an error faults the task, and
        /// anything else completes it with Unit.Nothing.
        /// </summary>
        private class SimpleCallback : Java.Lang.Object, Request.ICallback
        {
            private readonly TaskCompletionSource<Unit> source;
            
            public SimpleCallback( TaskCompletionSource<Unit> source )
            {
                this.source = source;
            }
            
            public void OnCompleted (Response response)
            {
                if( response.Error != null)
                {
                    FacebookAppException ex = CreateFacebookException(response.Error.ErrorMessage, response.Error.ErrorMessage, response.Error.ErrorCode);
                    source.TrySetException(ex);
                }
                else
                    source.SetResult(Unit.Nothing);
                
            }
        }
        
        /// <summary>
        /// Reads the "data" array of the response. Each element must have "id" and "name", while
        /// picture.data.url is optional and gives a null PictureUri when absent. For example
        /// [{"id":"1","name":"A"}] produces one friend with a null PictureUri.
        /// </summary>
        private class GetFriendsCallback : Java.Lang.Object, Request.ICallback
        {
            private readonly TaskCompletionSource<FacebookFriend[]> source;
            
            public GetFriendsCallback( TaskCompletionSource<FacebookFriend[]> source )
            {
                this.source = source;
            }
            
            public void OnCompleted (Response response)
            {
                if( response.Error != null)
                {
                    FacebookAppException ex = CreateFacebookException(response.Error.ErrorMessage, response.Error.ErrorMessage, response.Error.ErrorCode);
                    source.TrySetException(ex);
                }
                else
                {
                    try
                    {
                        JSONObject jsonObj = response.GraphObject.InnerJSONObject;
                        JSONArray friendsArray = jsonObj.GetJSONArray("data");
                        FacebookFriend[] friends = new FacebookFriend[friendsArray.Length()];
                        
                        for (int i = 0; i < friendsArray.Length (); i++) 
                        {
                            JSONObject friend = friendsArray.GetJSONObject(i);
                            
                            string friendId = friend.Get("id").ToString();
                            string friendName = friend.Get("name").ToString();
                            string pictureUri = null;
                            if (friend.Has("picture"))
                            {
                                JSONObject picture = friend.GetJSONObject("picture");
                                JSONObject pictureData = picture.GetJSONObject("data");
                                pictureUri = pictureData.GetString("url");
                            }
                            
                            friends[i] = new FacebookFriend {
                                Id = friendId,
                                Name = friendName,
                                PictureUri = pictureUri
                            };
                        } 
                        source.SetResult (friends);
                    } 
                    catch (Exception ex) 
                    {
                        LogManager.GetCurrentClassLogger().Error(ex);
                        // A parse failure is logged and completes the task with an empty array
                        // instead of faulting it, so a malformed response looks the same as having
                        // no friends.
                        source.SetResult(new FacebookFriend[0]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each item in "data" carries "permission" and "status", and only items whose status is
        /// exactly "granted" are kept. For example [{email, granted}, {user_friends, declined}]
        /// gives ["email"].
        /// </summary>
        private class GetPermissionsCallback : Java.Lang.Object, Request.ICallback
        {
            private readonly TaskCompletionSource<IList<string>> source;
            
            public GetPermissionsCallback( TaskCompletionSource<IList<string>> source )
            {
                this.source = source;
            }
            
            public void OnCompleted (Response response)
            {
                if( response.Error != null)
                {
                    FacebookAppException ex = CreateFacebookException(response.Error.ErrorMessage, response.Error.ErrorMessage, response.Error.ErrorCode);
                    source.TrySetException(ex);
                }
                else
                {
                    try
                    {
                        JSONObject jsonObj = response.GraphObject.InnerJSONObject;
                        JSONArray permissionsArray = jsonObj.GetJSONArray("data");
                        List<string> permissions = new List<string>(permissionsArray.Length());
                        
                        for (int i = 0; i < permissionsArray.Length (); i++) 
                        {
                            JSONObject permissionItem = permissionsArray.GetJSONObject(i);
                            
                            string permission = permissionItem.Get("permission").ToString();
                            bool isGranted = permissionItem.Get("status").ToString() == "granted";
                            
                            // Items that are not granted are added as null and then removed below,
                            // so the granted permissions keep their response order.
                            permissions.Add (isGranted ? permission : null);
                        } 
                        
                        permissions.RemoveAll(item => item == null);
                        
    					// The result is an array exposed as IList<string>, so callers cannot add
    					// to it or remove from it.
    					source.SetResult(permissions.ToArray());
                    } 
                    catch (Exception ex) 
                    {
						LogManager.GetCurrentClassLogger().Error(ex);
						// A parse failure is logged and gives an empty list instead of a faulted
						// task.
						source.SetResult((IList<string>)new List<string>());
                    }
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Throws before the controller is touched if no ApplicationID is set; an empty string
        /// passes this check.
        /// </summary>
        public override async Task<FacebookSession> RestoreSessionFromCache ()
        {
            if(ApplicationID == null)
                throw new NullReferenceException("ApplicationID is null");

            var restoredSession = await ActivityController.RestoreSessionFromCache(ApplicationID);
            
            return restoredSession;
        }
        
        public override async Task<Unit> OpenRestoredSession(FacebookSession restoredSession)
        {
            // The cached session is stored as an untyped value, so anything that is not an SDK
            // Session becomes null here and causes the exception below.
            Session currentSession = restoredSession.Session as Session;
            
            if(currentSession == null)
                throw new NullReferenceException("restoredSession is null");
            
            return await ActivityController.OpenSession(restoredSession);
        }
        
        /// <summary>
        /// Closes the controller only after the awaited authentication completes; if that call
        /// faults, the exception propagates and Close is not reached.
        /// </summary>
        public override async Task<Unit> Authenticate(IList<string> readPermissions, bool rerequestPermissions = false)
        {
            if(ApplicationID == null)
                throw new NullReferenceException("ApplicationID is null");

			await ActivityController.Authenticate(_loginBehavior, ApplicationID, readPermissions);
            ActivityController.Close();
            return Unit.Nothing;
        }
        
        public override async Task<Unit> RequestNewPermissions(IList<string> permissions)
        {
            // An empty list returns at once without using the controller.
            if(permissions.Count == 0)
                return Unit.Nothing;
            
            await ActivityController.RequestNewPermissions(_loginBehavior, permissions);
            ActivityController.Close();
            return Unit.Nothing;
        }
        
        public override async Task<IList<string>> GetPermissions()
        {
            TaskCompletionSource<IList<string>> source = new TaskCompletionSource<IList<string>>();
            
            // Queries "me/permissions" with the active session, and GetPermissionsCallback filters
            // the result down to granted names.
            Request getPermissionsRequest = new Request (Session, "me/permissions", null, HttpMethod.Get, new GetPermissionsCallback(source));
            getPermissionsRequest.ExecuteAsync();
            
            return await source.Task;
        }
        
        public override async Task<Unit> Logout()
        {
            // Logout
            await ActivityController.Logout();
            ActivityController.Close();
            return Unit.Nothing;
        }
        
        public Task<Unit> OpenGraphRequest(string actionName, IDictionary<string, object> ogParams)
        {
            TaskCompletionSource<Unit> source = new TaskCompletionSource<Unit>();
            
            Bundle parameters = CreateFromDictionary(ogParams);
            // Builds the path as "me/<namespace>:<action>"; namespace "game" and action "beat"
            // give "me/game:beat", and a null namespace gives "me/:beat".
            Request request = new Request (Session, "me/" + ApplicationNamespace + ":" + actionName, parameters, HttpMethod.Post, new SimpleCallback(source));
            request.ExecuteAsync ();
            return source.Task;
        }
        
        public override Task<Unit> PostToWall(IDictionary<string, object> parameters)
        {
            TaskCompletionSource<Unit> source = new TaskCompletionSource<Unit>();
            
            // Uses the object overload, so parameter values of unsupported types are left out of
            // the post.
            Bundle bundle = CreateFromDictionary(parameters);
            
            Request request = new Request( Session, AndroidFacebook.WALL_POST_GRAPH_PATH, bundle, HttpMethod.Post, new SimpleCallback(source));
            request.ExecuteAsync();
            
            return source.Task;
        }
        
        public override Task<FacebookUser> DoRequestMe()
        {
            TaskCompletionSource<FacebookUser> source = new TaskCompletionSource<FacebookUser>();
            
            Request request = Request.NewMeRequest (Session, new GraphUserCallback(source));
            // ME_PARAMETERS sets which user fields the request returns.
            request.Parameters.PutString("fields", AndroidFacebook.ME_PARAMETERS);
            request.ExecuteAsync();
            return source.Task;
        }
        
        public override Task<Unit> ShowRequestDialog(string dialogMessage, IList<string> facebookIDs, IDictionary<string, string> additionalParams, bool showSelector)
        {
            _requestDialogSource = new TaskCompletionSource<Unit>();

            // Only the first 50 IDs are sent; with 60 IDs, the first 50 are joined with commas,
            // and an empty list gives an empty string.
            string suggestionIDs = string.Join(",", facebookIDs.Take(50));
            Bundle bundle = new Bundle();
            
            // Extra parameters go in first, so "message" and "suggestions" or "to", written
            // afterwards, replace any extra keys with the same names.
            if(additionalParams != null && additionalParams.Count > 0)
            {
                Bundle additionalParamsBundle = CreateFromDictionary(additionalParams);
                bundle.PutAll(additionalParamsBundle);
            }
            
            bundle.PutString("message", dialogMessage);
            // With the selector, the IDs are only suggestions; otherwise they are sent as the
            // fixed recipients under "to".
            if(showSelector)
                bundle.PutString("suggestions", suggestionIDs);
            else
                bundle.PutString("to", suggestionIDs);
            
            var requestsDialog = new WebDialog.RequestsDialogBuilder(_mainActivity, Session, bundle);
            WebDialog dialog = requestsDialog.Build();

            // Both handlers read _requestDialogSource when they fire, not when they are attached.
            dialog.CancelEvent += OnRequestDialogCancel;
            dialog.Complete += OnRequestDialogComplete;
            
            dialog.Show ();
            
            return _requestDialogSource.Task;
        }
        
        private void OnRequestDialogCancel(object sender, EventArgs args)
        {
            // TrySetException ignores a cancel that comes after the task has already completed.
            _requestDialogSource.TrySetException(new OperationCanceledException("RequestDialog Cancel"));
        }
        
        /// <summary>
        /// P1 holds the dialog's error. An SDK cancel exception is wrapped as
        /// FacebookUserCancelledException with code -1, other errors are passed on unchanged, and a
        /// null error means success.
        /// </summary>
        private void OnRequestDialogComplete(object sender, WebDialog.CompleteEventArgs args)
        {
            Exception ex = null;
            if(args.P1 != null)
            {
                // this is Facebook Bug or Facebook feature
                if(args.P1 is FacebookOperationCanceledException)
                {
                    ex = new FacebookUserCancelledException(args.P1.Message, args.P1, -1);
                }
                else
                    ex = args.P1;
                
                _requestDialogSource.TrySetException(ex);
            }
            else
                _requestDialogSource.TrySetResult(Unit.Nothing);
        }
        
        public override Task<FacebookFriend[]> GetFriends()
        {
            TaskCompletionSource<FacebookFriend[]> source = new TaskCompletionSource<FacebookFriend[]>();
            
            // Adds the friend limit from the base class constants, and GetFriendsCallback parses
            // the result.
            Request request = new Request (Session, FRIENDS_GRAPH_PATH, null, HttpMethod.Get, new GetFriendsCallback(source));
            request.Parameters.PutString(LIMIT_FRIENDS_PARAMETER, LIMIT_FRIENDS_COUNT);
            request.ExecuteAsync ();
            
            return source.Task;
        }
        
        /// <summary>
        /// The fields parameter is set only when width and height are both nonzero; 100 by 0 keeps
        /// the default fields. The exclusion parameter is added only for a non-empty invited list,
        /// built by GetExcludeParameter.
        /// </summary>
        public override Task<FacebookFriend[]> GetInvitableFriends(int width = 0, int height = 0, List<string> invitedFriends = null)
        {
            TaskCompletionSource<FacebookFriend[]> source = new TaskCompletionSource<FacebookFriend[]>();
            
            Request request = Request.NewGraphPathRequest (Session, INVITABLE_FRIENDS_GRAPH_PATH, new GetFriendsCallback(source));

            if( width != 0 && height != 0)
            {
                request.Parameters.PutString("fields", string.Format(INVITABLE_PARAMETERS, width, height));
            }
            
            if(invitedFriends != null && invitedFriends.Count != 0)
            {
                request.Parameters.PutString(EXCLUDE_PARAMETER, GetExcludeParameter(invitedFriends));
            }
            
            request.ExecuteAsync ();
            
            return source.Task;
        }

        /// <summary>
        /// Returns an already completed task with an empty array without sending any request,
        /// whatever graphPath is.
        /// </summary>
        protected override Task<FacebookFriend[]> GetFriendsInternal( string graphPath )
        {
            return Task.FromResult(new FacebookFriend[0]);
        }
    }
}
