/*
 * Holds the string keys under which the config provider names its values, one constant per
 * setting. Most of the keys are feature-availability flags that match IConfigProvider properties
 * of the same name.
 */
namespace prinevio.Sources.Model.Config
{
    /// <summary>
    /// Contains property names for the config provider.
    /// </summary>
    public static class ConfigConstants
    {
        /// <summary>
        /// Key for an app-promotion threshold that IConfigProvider exposes as a double, documented
        /// as either a 0–1 or a 0–100 value.
        /// </summary>
        public const string PROPERTY_NAME_MY_OFFERS_APP_PROMO_PERCENTAGE = "MyOffersAppPromoPercentage";
        public const string PROPERTY_NAME_EVENT_APP_PROMO_PERCENTAGE = "EventAppPromoPercentage";
        /// <summary>
        /// Key for the share message text; IConfigProvider expects this text to end with a newline
        /// when a promotion link is appended.
        /// </summary>
        public const string PROPERTY_NAME_MESSAGE_BODY = "MessageBody";
        public const string PROPERTY_NAME_URLS = "Urls";
        public const string PROPERTY_NAME_URLS_RATING = "UrlsRating";
        public const string PROPERTY_NAME_IS_STATUS_UPDATE_WITH_EVENTS = "IsStatusUpdateWithEvents";
        public const string PROPERTY_NAME_IS_STATUS_UPDATE_OPEN = "IsStatusUpdateOpen";
        public const string PROPERTY_NAME_IS_ALLOCATION_REQUEST_OPEN = "IsAllocationRequestOpen";
        public const string PROPERTY_NAME_IS_COMPENSATION_OPEN = "IsCompensationOpen";
        public const string PROPERTY_NAME_IS_AGENCIES_OPEN = "IsAgenciesOpen";
        public const string PROPERTY_NAME_IS_STATUS_UPDATE_CALENDAR_OPEN = "IsStatusUpdateCalendarOpen";
        public const string PROPERTY_NAME_IS_ATTESTATION_OPEN = "IsAttestationOpen";
        public const string PROPERTY_NAME_IS_UPLOAD_OPEN = "IsUploadOpen";
        public const string PROPERTY_NAME_IS_UPLOAD_NEW_STATUS_COUNT_OPEN = "IsUploadNewStatusCountOpen";
        public const string PROPERTY_NAME_IS_AGENT_OPEN = "IsAgentOpen";
        public const string PROPERTY_NAME_IS_STATUS_CHANGE_OPEN = "IsStatusChangeOpen";
        public const string PROPERTY_NAME_IS_MAIL_OPEN = "IsMailOpen";
        /// <summary>
        /// Key for the save-login flag, which IConfigProvider exposes as a nullable bool where null
        /// means unknown.
        /// </summary>
        public const string PROPERTY_NAME_IS_LOGIN_ID_SAVE_AUTHORIZED = "IsLoginIdSaveAuthorized";
        /// <summary>
        /// Key for the calendar notification date, which IConfigProvider exposes as a string rather
        /// than a parsed date.
        /// </summary>
        public const string PROPERTY_NAME_STATUS_UPDATE_CALENDAR_LOCAL_NOTIFICATION_DATE = "StatusUpdateCalendarLocalNotificationDate";
        public const string PROPERTY_NAME_IS_PAYMENTS_AND_DEBTS_OPEN = "IsPaymentsAndDebtsOpen";   
    }
}
