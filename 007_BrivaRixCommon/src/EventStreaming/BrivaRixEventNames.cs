/*
 * Lists the names of streamed client events, mostly grouped as impression success, impression
 * failure and user action events for each dialog kind.
 */
namespace BrivaRix.Common.EventStreaming
{
    /// <summary>
    /// Members have no explicit values, so each takes its position from zero. Inserting or
    /// reordering members changes the integer of every later member; for example, CLIENT_READY is
    /// 2.
    /// </summary>
    public enum BrivaRixEventNames
    {
        INITIAL_ASSETS_LOADED,
        LOAD_DIALOGS,
        CLIENT_READY,
        INAPPS_CLOSED,
        IN_APP_IMPRESSION_SUCCESS,
        IN_APP_IMPRESSION_FAIL,
        IN_APP_USER_ACTION,
        PAYMENT_PAGE_IMPRESSION_SUCCESS,
        PAYMENT_PAGE_IMPRESSION_FAIL,
        PAYMENT_PAGE_USER_ACTION,
        PROVIDER_BUY_DIALOG_USER_ACTION,
        PO_IMPRESSION_SUCCESS,
        PO_IMPRESSION_FAIL,
        PO_IMPRESSION_USER_ACTION,
        USER_BUY_ACTION,
        MONITEZATION_DIALOG_IMPRESSION_SUCCESS,
        MONITEZATION_DIALOG_IMPRESSION_FAIL,
        MONITEZATION_DIALOG_USER_ACTION,
        MGAP_USER_ACTION,
        MGAP_IMPRESSION_SUCCESS,
        MGAP_IMPRESSION_FAIL,

        /// <summary>
        /// This event is generated when gclid (which is gotten from attribution URL) is initialized 
        /// </summary>
        CC_ANDROID_GCLID
    }
}
