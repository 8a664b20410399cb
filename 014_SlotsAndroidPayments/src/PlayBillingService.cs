/*
 * Wraps the Android in-app billing service behind awaitable calls. Initialize binds to the
 * service, and the connection callbacks fill in the service handle and the connected flag, then
 * complete the pending connect task. GetSkuDetails and GetPurchases query the bound service
 * synchronously, record what they find in the shared Inventory and return tasks that are already
 * complete. A purchase first resolves a SkuDetail and then launches the store's buy flow; the
 * activity's result must be passed to HandleActivityResult, which verifies the signed data against
 * the app key and completes the waiting task. Query and purchase calls dereference
 * _inAppBillingService, so they need a finished connection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Com.Android.Vending.Billing;
using Java.Security;
using NLog;
using IPublicKey = Java.Security.IPublicKey;
using Signature = Java.Security.Signature;
using SignatureException = Java.Security.SignatureException;

namespace Slots.Android.Payments
{
    public class PlayBillingService : Java.Lang.Object, IServiceConnection, IPlayBillingService
    {
        /// <summary>
        /// Request code sent with the buy intent; HandleActivityResult ignores any activity result
        /// that carries a different code.
        /// </summary>
        private const int PurchaseRequestCode = 721077;

        private const string KeyFactoryAlgorithm = "RSA";
        private const string SignatureAlgorithm = "SHA1withRSA";

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly Inventory _inventory;

        private readonly Activity _activity;
        private readonly string _appKey;

        /// <summary>
        /// Set in OnServiceConnected and cleared on disconnect or dispose, so it stays null until
        /// the binding completes.
        /// </summary>
        private IInAppBillingService _inAppBillingService;

        private bool _initialized;
        /// <summary>
        /// Starts true and becomes false only when no service answers the bind intent, which
        /// separates a device without billing from a bind that merely failed.
        /// </summary>
        private bool _available = true;
        private bool _connected;
        /// <summary>
        /// Becomes true once OnServiceConnected runs; Dispose unbinds only when this is set.
        /// </summary>
        private bool _serviceBound;

        /// <summary>
        /// Pending result of Initialize, completed either at once on a bind failure or later in
        /// OnServiceConnected, which then clears it.
        /// </summary>
        private TaskCompletionSource<bool> _connectTcs;
        /// <summary>
        /// The purchase flow in progress: PurchaseProduct stores both this and _purchaseSkuDetail
        /// before launching the buy intent, and HandleActivityResult needs both to accept a result.
        /// </summary>
        private TaskCompletionSource<PurchaseProductResponse> _purchaseProductTcs;
        private SkuDetail _purchaseSkuDetail;

        /// <summary>
        /// The activity is used for binding, package queries and launching the buy flow, and its
        /// package name identifies the app in every service call; appKey is the Base64 public key
        /// that purchase signatures are checked against.
        /// </summary>
        public PlayBillingService(Activity activity, string appKey)
        {
            _inventory = new Inventory();

            _activity = activity;

            _appKey = appKey;
        }

        /// <summary>
        /// ServiceConnected fires from OnServiceConnected only when the subscriptions check passes;
        /// ServiceDisconnected fires on each service disconnect.
        /// </summary>
        public event Action<IPlayBillingService> ServiceConnected;
        public event Action<IPlayBillingService> ServiceDisconnected;

        public bool Initialized
        {
            get { return _initialized; }
        }

        public bool Connected
        {
            get { return _connected; }
        }

        public bool Available
        {
            get { return _available; }
        }

        public Inventory Inventory
        {
            get { return _inventory; }
        }

        private string PackageName
        {
            get { return _activity.PackageName; }
        }

        /// <summary>
        /// After initialization, a repeat call returns the cached connection state without binding
        /// again. When the bind succeeds, the returned task stays pending until OnServiceConnected
        /// reports whether billing is supported.
        /// </summary>
        public Task<bool> Initialize()
        {
            if (_initialized)
            {
                return Task.FromResult(_connected);
            }

            Log.Debug("Binding to IInAppBillingService.");
            _connectTcs = new TaskCompletionSource<bool>();
            // OnServiceConnected may clear the field before this returns.
            var connectTask = _connectTcs.Task;

            // Each failure path marks the service initialized and not connected and completes the
            // task with false, so a caller awaiting Initialize is not left waiting.
            try
            {
                var intent = new Intent("com.android.vending.billing.InAppBillingService.BIND");
                intent.SetPackage("com.android.vending");

                // Querying the package manager first lets a device with no billing service be
                // reported through Available, separately from a BindService call that fails.
                var resolveInfo = _activity.PackageManager.QueryIntentServices(intent, 0);
                if (resolveInfo.Count == 0)
                {
                    Log.Error("InAppBillingService is not available on this device.");
                    _initialized = true;
                    _connected = false;
                    _available = false;

                    _connectTcs.SetResult(_connected);
                }
                else if (!_activity.BindService(intent, this, Bind.AutoCreate))
                {
                    Log.Error("Could not bind to the InAppBillingService.");
                    _initialized = true;
                    _connected = false;

                    _connectTcs.SetResult(_connected);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("IInAppBillingService bind Exception:", ex);
                _initialized = true;
                _connected = false;

                _connectTcs.SetResult(_connected);
            }

            return connectTask;
        }

        /// <summary>
        /// The argument checks throw synchronously rather than returning a faulted task; for
        /// example, a list of 21 SKUs throws before any service call. The service call is
        /// synchronous too, so when this method returns, its task is already complete.
        /// </summary>
        public Task<GetSkuDetailsResponse> GetSkuDetails(IList<string> skus)
        {
            if (skus == null)
            {
                throw new ArgumentNullException("skus", "SKUs should not be null or empty.");
            }

            if (skus.Count == 0)
            {
                throw new ArgumentException("SKUs should not be null or empty.", "skus");
            }

            if (skus.Count > 20)
            {
                throw new Exception("IInAppBillingService only allows a maximum of 20 SKUs at one time. Batch your requests.");
            }

            var tcs = new TaskCompletionSource<GetSkuDetailsResponse>();

            var query = new Bundle();
            query.PutStringArrayList("ITEM_ID_LIST", skus);

            // Queries in-app items with API version 3; the result bundle carries one JSON string
            // per SKU found, under DETAILS_LIST.
            var response = _inAppBillingService.GetSkuDetails(3, PackageName, "inapp", query);
            if (!response.ContainsKey("DETAILS_LIST"))
            {
                var code = response.GetResponseCode();
                string errorMessage;

                // A missing list with an OK code still yields an error response, carrying the OK
                // code plus an exception, which is why callers check Exception as well as
                // ResponseCode.
                if (code != ResponseCode.BILLING_RESPONSE_RESULT_OK)
                {
                    errorMessage = string.Format("GetSkuDetails for package '{0}' failed with code '{1}'.", PackageName, code);
                }
                else
                {
                    errorMessage = string.Format("GetSkuDetails for package '{0}' failed for unknown reason.", PackageName);
                }

                Log.Error(errorMessage);
                tcs.SetResult(new GetSkuDetailsResponse(code, new Exception(errorMessage)));

                return tcs.Task;
            }

            var detailsList = response.GetStringArrayList("DETAILS_LIST");
            var details = new List<SkuDetail>();
            foreach (var thisResponse in detailsList)
            {
                var skuDetail = new SkuDetail(thisResponse);
                details.Add(skuDetail);
                // Each parsed detail is also cached in the inventory, which lets
                // PurchaseProduct(string) skip this query for that SKU later.
                _inventory.AddSkuDetails(skuDetail);
            }

            tcs.SetResult(new GetSkuDetailsResponse(details));

            return tcs.Task;
        }

        /// <summary>
        /// Pages through owned items until the service returns no continuation token, collecting
        /// verified and unverified purchases from every page. A non-OK code, or a page missing a
        /// required list, ends the call with an error response that leaves out purchases gathered
        /// from earlier pages, although verified ones were already added to the inventory.
        /// </summary>
        public Task<GetPurchasesResponse> GetPurchases(string itemType = "inapp")
        {
            var tcs = new TaskCompletionSource<GetPurchasesResponse>();

            string continuationToken = null;
            var purchasedItemsList = new List<Purchase>();
            var notVerifiedList = new List<Purchase>();

            do
            {
                Log.Debug(string.Format("GetPurchases for package '{0}'. Continuation token: {1}.", PackageName, continuationToken));

                var ownedItems = _inAppBillingService.GetPurchases(3, PackageName, itemType, continuationToken);

                var response = ownedItems.GetResponseCode();
                if (response != ResponseCode.BILLING_RESPONSE_RESULT_OK)
                {
                    Log.Debug(string.Format("GetPurchases for package '{0}' failed with code '{1}'.", PackageName, response));
                    tcs.SetResult(new GetPurchasesResponse(response));
                    return tcs.Task;
                }

                if (!ownedItems.ContainsKey(BundleKey.InAppPurchaseItemList) || !ownedItems.ContainsKey(BundleKey.InAppPurchaseDataList) || !ownedItems.ContainsKey(BundleKey.InAppDataSignatureList))
                {
                    var errorMessage = string.Format("GetPurchases for package '{0}' failed. Returned Bundle does not contain the required fields.", PackageName);
                    Log.Debug(errorMessage);
                    tcs.SetResult(new GetPurchasesResponse(response, new Exception(errorMessage)));
                    return tcs.Task;
                }

                var ownedSkus = ownedItems.GetStringArrayList(BundleKey.InAppPurchaseItemList);
                var purchaseDataList = ownedItems.GetStringArrayList(BundleKey.InAppPurchaseDataList);
                var signatureList = ownedItems.GetStringArrayList(BundleKey.InAppDataSignatureList);

                // The three lists run in parallel: index i of the data list pairs with the same
                // index in the signature and SKU lists.
                for (var i = 0; i < purchaseDataList.Count; i++)
                {
                    try
                    {
                        var purchaseData = purchaseDataList[i];
                        var signature = signatureList[i];
                        var sku = ownedSkus[i];

                        // To avoid frequent parsing of JSON data we construct the Purchase class here, 
                        // which parses the data only once.
                        var purchase = new Purchase(itemType, purchaseData, signature);

                        // Only purchases whose signature checks out against _appKey reach the
                        // inventory; those that fail are returned separately in notVerifiedList.
                        if (VerifyPurchase(_appKey, purchaseData, signature))
                        {
                            purchasedItemsList.Add(purchase);

                            // A verified purchase without a token is still kept and only logged,
                            // although ConsumePurchase rejects an empty token.
                            if (string.IsNullOrEmpty(purchase.PurchaseToken))
                            {
                                Log.Warn("BUG: empty/null token!");
                                Log.Warn("Purchased data: " + purchaseData);
                            }

                            _inventory.AddPurchase(purchase);
                        }
                        else
                        {
                            Log.Error(string.Format("Purchased signature verification **FAILED**. Not adding item. Purchase data: '{0}'. Signature: '{1}'.", purchaseData, signature));
                            notVerifiedList.Add(purchase);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse failure, or a key error thrown by GeneratePublicKey, is logged
                        // here and skips only this one item, so the remaining items are still
                        // processed.
                        Log.ErrorException("Unhandled exception in GetPurchases: ", ex);
                    }
                }

                // If the continuation parameter is set, we need to get another purchase list.
                continuationToken = ownedItems.GetString(BundleKey.InAppContinuationToken);

                Log.Debug(string.Format("Continuation token: {0}.", continuationToken));
            }
            while (!string.IsNullOrEmpty(continuationToken));

            tcs.SetResult(new GetPurchasesResponse(purchasedItemsList, notVerifiedList));

            return tcs.Task;
        }

        /// <summary>
        /// Uses the cached SkuDetail when the inventory has one and otherwise fetches details for
        /// this single SKU; an error response or an empty details list ends the call before any buy
        /// flow starts.
        /// </summary>
        public async Task<PurchaseProductResponse> PurchaseProduct(string sku, string developerPayload = null)
        {
            SkuDetail skuDetail;

            var existingSkuDetail = _inventory.GetSkuDetails(sku);

            if (existingSkuDetail != null)
            {
                skuDetail = existingSkuDetail;
            }
            else
            {
                var skuDetailsResponse = await GetSkuDetails(new[] { sku });

                if ((skuDetailsResponse.ResponseCode != ResponseCode.BILLING_RESPONSE_RESULT_OK) || (skuDetailsResponse.Exception != null))
                {
                    return new PurchaseProductResponse(skuDetailsResponse.ResponseCode, skuDetailsResponse.Exception);
                }

                // An OK response with no details means the store does not know the SKU, which is
                // reported as ITEM_UNAVAILABLE.
                skuDetail = skuDetailsResponse.SkuDetails.FirstOrDefault();
                if (skuDetail == null)
                {
                    Log.Error("Purchase failed. Can not find product '{0}', package name = '{1}'", sku, PackageName);
                    return new PurchaseProductResponse(ResponseCode.BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE);
                }
            }

            var response = await PurchaseProduct(skuDetail, developerPayload);

            return response;
        }

        /// <summary>
        /// The result is based on the SkuDetail stored by the most recently launched buy flow, not
        /// on productId, and it is null before any flow starts. Micros are divided by one million
        /// and printed in invariant culture, so 990000 micros gives "0.99".
        /// </summary>
        public string GetPriceInStore(string productId)
        {
            if (_purchaseSkuDetail != null)
            {
                return (_purchaseSkuDetail.PriceAmountMicros / 1e6).ToString(CultureInfo.InvariantCulture);
            }

            return null;
        }

        /// <summary>
        /// Requests a buy intent for the product, and a non-OK code completes the task at once. On
        /// OK with a PendingIntent, the detail and the task are stored, and the returned task
        /// completes only when HandleActivityResult receives the result for PurchaseRequestCode.
        /// </summary>
        public Task<PurchaseProductResponse> PurchaseProduct(SkuDetail skuDetail, string developerPayload = null)
        {
            var tcs = new TaskCompletionSource<PurchaseProductResponse>();

            // Get intent
            var response = _inAppBillingService.GetBuyIntent(3, PackageName, skuDetail.ProductId, "inapp", developerPayload);

            var responseCode = response.GetResponseCode();
            if (responseCode == ResponseCode.BILLING_RESPONSE_RESULT_OK)
            {
                var pendingIntent = response.GetParcelable(BundleKey.BuyIntent) as PendingIntent;
                if (pendingIntent != null)
                {
                    _purchaseSkuDetail = skuDetail;
                    _purchaseProductTcs = tcs;

                    // Launches the store's purchase UI; its outcome arrives through the activity's
                    // result callback, which must forward it to HandleActivityResult.
                    _activity.StartIntentSenderForResult(pendingIntent.IntentSender, PurchaseRequestCode, new Intent(), ActivityFlags.None, ActivityFlags.None, 0);
                }
            }
            else
            {
                tcs.SetResult(new PurchaseProductResponse(responseCode));
            }

            return tcs.Task;
        }

        /// <summary>
        /// Returns false only when no purchase is pending or the request code differs, leaving the
        /// result to other handlers; otherwise it returns true, and the finally block completes the
        /// pending task. The reported code is whatever was last assigned: ERROR by default, then
        /// the data intent's code once it is read, then ERROR again on a failed verification or
        /// parse. The purchase stays null on each early exit.
        /// </summary>
        public bool HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (_purchaseProductTcs == null || _purchaseSkuDetail == null || requestCode != PurchaseRequestCode)
            {
                return false;
            }

            var responseCode = ResponseCode.BILLING_RESPONSE_RESULT_ERROR;
            Purchase purchase = null;

            try
            {
                if (data == null)
                {
                    Log.Error("Data intent parameter is null.");

                    return true;
                }

                if (resultCode == Result.Canceled)
                {
                    Log.Debug("Purchase cancelled.");

                    responseCode = data.GetResponseCode();
                    return true;
                }

                if (resultCode != Result.Ok)
                {
                    Log.Error("Purchase error. Unknown result code: " + resultCode);

                    return true;
                }

                responseCode = data.GetResponseCode();
                var purchaseData = data.GetStringExtra(BundleKey.InAppPurchaseData);
                var dataSignature = data.GetStringExtra(BundleKey.InAppDataSignature);

                if (responseCode != ResponseCode.BILLING_RESPONSE_RESULT_OK)
                {
                    Log.Error(string.Format("Result code was OK, but InAppService response was not OK. Response Code: {0}", responseCode));

                    return true;
                }

                if ((purchaseData == null) || (dataSignature == null))
                {
                    Log.Error(string.Format("Null data. PurchaseData: {0}, DataSignature: {1}", purchaseData, dataSignature));
                    return true;
                }

                Log.Debug(string.Format("Successful purchase. Data: {0}, Signature: {1}, ItemType: {2}", purchaseData, dataSignature, _purchaseSkuDetail.ItemType));

                try
                {
                    // To avoid frequent parsing of JSON data we construct the Purchase class here, 
                    // which parses the data only once
                    var parsedPurchase = new Purchase(_purchaseSkuDetail.ItemType, purchaseData, dataSignature);

                    // A bad key makes GeneratePublicKey throw here; the exception lands in the
                    // catch below, so it is reported the same way as data that cannot be parsed.
                    if (VerifyPurchase(_appKey, purchaseData, dataSignature) == false)
                    {
                        Log.Error("Purchase signature verification failed. SKU: " + parsedPurchase.ProductId);
                        responseCode = ResponseCode.BILLING_RESPONSE_RESULT_ERROR;

                        return true;
                    }
                    Log.Debug("Purchase signature verification passed. SKU: " + parsedPurchase.ProductId);

                    _inventory.AddPurchase(parsedPurchase);
                    purchase = parsedPurchase;
                }
                catch
                {
                    Log.Error("Failed to parse purchase data. SKU: " + _purchaseSkuDetail.ProductId);
                    purchase = null;
                    responseCode = ResponseCode.BILLING_RESPONSE_RESULT_ERROR;

                    return true;
                }
            }
            finally
            {
                // Runs on every path after the request is matched, and sets the result on a
                // thread-pool task instead of inline in the activity callback, using the purchase
                // and code as they stand at exit.
                Task.Run(() => _purchaseProductTcs.SetResult(new PurchaseProductResponse(purchase, responseCode)));
            }

            return true;
        }

        public Task<ResponseCode> ConsumePurchase(Purchase purchase)
        {
            return ConsumePurchase(purchase.PurchaseToken);
        }

        /// <summary>
        /// A null or empty token yields a faulted task rather than a thrown exception; otherwise
        /// the service's integer result is cast directly to ResponseCode and returned in a
        /// completed task.
        /// </summary>
        public Task<ResponseCode> ConsumePurchase(string purchaseToken)
        {
            var tcs = new TaskCompletionSource<ResponseCode>();

            if (string.IsNullOrEmpty(purchaseToken))
            {
                tcs.SetException(new ArgumentException("Purchase token is missing.", "purchaseToken"));
                return tcs.Task;
            }

            var consumePurchaseResponse = _inAppBillingService.ConsumePurchase(3, PackageName, purchaseToken);

            var responseCode = (ResponseCode)consumePurchaseResponse;
            tcs.SetResult(responseCode);

            return tcs.Task;
        }

        /// <summary>
        /// Queries all owned in-app purchases again on each call instead of reading the inventory;
        /// a non-OK response gives null, as does a product that has no verified purchase.
        /// </summary>
        public async Task<Purchase> FindPurchase(string productId)
        {
            var purchaseResponse = await GetPurchases();

            if (purchaseResponse.ResponseCode != ResponseCode.BILLING_RESPONSE_RESULT_OK)
            {
                return null;
            }

            return purchaseResponse.PurchasedItems.FirstOrDefault(p => p.ProductId == productId);
        }

        #region IServiceConnection

        /// <summary>
        /// Two billing-support checks run in order. The final value of _connected comes from the
        /// subscriptions check, which runs whether or not the in-app check passed, and
        /// ServiceConnected is raised only when that second check passes.
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            Log.Debug("Billing service connected.");

            _inAppBillingService = IInAppBillingServiceStub.AsInterface(service);

            _serviceBound = true;

            try
            {
                // Checking this seems redundant in in-App billing V3, but still a good idea.
                Log.Debug("Checking for in-app billing V3 support");
                var response = _inAppBillingService.IsBillingSupported(3, PackageName, "inapp");
                // IsBillingSupported returns 0 when the requested item type is supported.
                if (response != 0)
                {
                    Log.Warn("Billing NOT AVAILABLE. Response: {0}", response);
                    _connected = false;
                }
                else
                {
                    Log.Debug("Billing AVAILABLE.");
                }

                Log.Debug(string.Format("In-app billing version 3 supported for '{0}'", PackageName));

                // Check for v3 subscriptions support
                response = _inAppBillingService.IsBillingSupported(3, PackageName, "subs");
                if (response != 0)
                {
                    Log.Warn("Subscriptions NOT AVAILABLE. Response: {0}", response);
                    _connected = false;
                }
                else
                {
                    Log.Debug("Subscriptions AVAILABLE.");
                    _connected = true;

                    RaiseServiceConnected();
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Unhandled Exception: ", ex);

                _connected = false;
            }
            finally
            {
                // Completing the connect task here releases the caller of Initialize; clearing the
                // field means a later callback finds no pending task, and TrySetResult tolerates a
                // task that has already completed.
                _initialized = true;

                if (_connectTcs != null)
                {
                    _connectTcs.TrySetResult(_connected);
                    _connectTcs = null;
                }
            }
        }

        /// <summary>
        /// The service handle is dropped, but _initialized stays true, so calling Initialize again
        /// returns false without rebinding.
        /// </summary>
        public void OnServiceDisconnected(ComponentName name)
        {
            _connected = false;

            if (_inAppBillingService != null)
            {
                _inAppBillingService.Dispose();
                _inAppBillingService = null;
            }

            RaiseServiceDisconnected();
        }

        #endregion

        /// <summary>
        /// Unbinds and drops the service handle only when OnServiceConnected has run; an unbinding
        /// error is logged, and the bound flag is cleared either way, so a second dispose returns
        /// early.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_serviceBound)
            {
                return;
            }

            try
            {

                _activity.UnbindService(this);
                _connected = false;
                if (_inAppBillingService != null)
                {
                    _inAppBillingService.Dispose();
                    _inAppBillingService = null;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to unbind PlayBillingService.", ex);
            }
            finally
            {
                _serviceBound = false;
            }

            base.Dispose(disposing);
        }

        private void RaiseServiceConnected()
        {
            var handler = ServiceConnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void RaiseServiceDisconnected()
        {
            var handler = ServiceDisconnected;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Any null or empty input fails verification without touching the crypto APIs; otherwise
        /// the key is rebuilt from its Base64 text on every call.
        /// </summary>
        private bool VerifyPurchase(string base64PublicKey, string signedData, string signature)
        {
            if (string.IsNullOrEmpty(base64PublicKey) || string.IsNullOrEmpty(signedData) || string.IsNullOrEmpty(signature))
            {
                Log.Error("Purchase verification failed: missing data.");
                return false;
            }

            return Verify(GeneratePublicKey(base64PublicKey), signedData, signature);
        }

        /// <summary>
        /// Decodes the Base64 X.509 key text into an RSA public key; a malformed key or bad Base64
        /// becomes an IllegalArgumentException that propagates out through VerifyPurchase to its
        /// caller.
        /// </summary>
        private IPublicKey GeneratePublicKey(string encodedPublicKey)
        {
            try
            {
                var keyFactory = KeyFactory.GetInstance(KeyFactoryAlgorithm);
                return keyFactory.GeneratePublic(new Java.Security.Spec.X509EncodedKeySpec(Base64.Decode(encodedPublicKey, Base64Flags.Default)));
            }
            catch (NoSuchAlgorithmException ex)
            {
                // "RSA" is guaranteed to be available.
                throw new Java.Lang.RuntimeException(ex);
            }
            catch (Java.Security.Spec.InvalidKeySpecException ex)
            {
                Log.ErrorException("Security. Invalid key specification.", ex);
                throw new Java.Lang.IllegalArgumentException(ex);
            }
            catch (Base64DecoderException ex)
            {
                Log.ErrorException("Security. Base64 decoding failed.", ex);
                throw new Java.Lang.IllegalArgumentException();
            }
        }

        /// <summary>
        /// Checks a SHA1withRSA signature over the UTF-8 bytes of the purchase JSON exactly as
        /// received, after Base64-decoding the signature text, so the JSON must not be reformatted
        /// before this check. The listed crypto and decoding exceptions are logged and give false.
        /// </summary>
        private static bool Verify(IPublicKey publicKey, string signedData, string signature)
        {
            Log.Debug(string.Format("Signature: {0}", signature));
            try
            {
                var verificationEngine = Signature.GetInstance(SignatureAlgorithm);
                verificationEngine.InitVerify(publicKey);
                verificationEngine.Update(System.Text.Encoding.UTF8.GetBytes(signedData));
                if (!verificationEngine.Verify(Base64.Decode(signature, Base64Flags.Default)))
                {
                    Log.Error("Security. Signature verification failed.");
                    return false;
                }
                return true;
            }
            catch (NoSuchAlgorithmException)
            {
                Log.Error("Security. NoSuchAlgorithmException.");
            }
            catch (Java.Security.InvalidKeyException)
            {
                Log.Error("Security. Invalid key specification.");
            }
            catch (SignatureException)
            {
                Log.Error("Security. Signature exception.");
            }
            catch (Base64DecoderException)
            {
                Log.Error("Security. Base64 decoding failed.");
            }
            return false;
        }

        /// <summary>
        /// Opens the store page for Google Play services through a market URI, using an ACTION_VIEW
        /// intent started from the activity.
        /// </summary>
        private void InstallGooglePlayServices()
        {
            var googlePlay = string.Format("market://details?id={0}", "com.google.android.gms");
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(googlePlay));

            _activity.StartActivity(intent);
        }
    }
}
