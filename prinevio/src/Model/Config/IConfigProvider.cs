using SeldeTo.Core.Model;
using SeldeTo.Core.Config;
using prinevio.Sources.Model.Config.Impl;

namespace prinevio.Sources.Model.Config
{
    /// <summary>
    /// Handle all configuration client/server usefull data (feature flipping and so on).
    /// </summary>
    public interface IConfigProvider : IBasicModel<ConfigStatus> 
    {
        /// <summary>
        /// Determine if homepage's status update must be displayed with events.
        /// </summary>
        bool IsStatusUpdateWithEvents { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use status update functionnality.
        /// </summary>
        bool IsStatusUpdateOpen { get; }
        
        /// <summary>
        /// Determine if the version of the app is accepted to use allocation request functionnality.
        /// </summary>
        bool IsAllocationRequestOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use compensation functionnality.
        /// </summary>
        bool IsCompensationOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use agencies functionnality.
        /// </summary>
        bool IsAgenciesOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use status update calendar functionnality.
        /// </summary>
        bool IsStatusUpdateCalendarOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use attestations
        /// </summary>
        bool IsAttestationOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use uploads
        /// </summary>
        bool IsUploadOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use updated "new status count" or "count required docs" mail service function for upload
        /// </summary>
        bool IsUploadNewStatusCountOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use agent functionnality
        /// </summary>
        bool IsAgentOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use payments and debts functionnality
        /// </summary>
        bool IsPaymentsAndDebtsOpen { get; }


        /// <summary>
        /// Determine if the version of the app is accepted to use status declaration functionnality
        /// </summary>
        bool IsStatusChangeOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to use mail functionnality
        /// </summary>
        bool IsMailOpen { get; }

        /// <summary>
        /// Determine if the version of the app is accepted to display the "unread mail count" information
        /// </summary>
        bool IsUnreadMailCountOpen { get; }

        /// <summary>
        /// Determine if the user is authorized to save his login id. 'Null' for 'unknow'
        /// </summary>
        bool? IsLoginIdSaveAuthorized { get; }

        /// <summary>
        /// Provide the Apple App Store link. Just follow this link.
        /// </summary>
        string AppStoreLink { get; }

        /// <summary>
        /// Provide the Apple App Store link to the rate page. Just follow this link.
        /// </summary>
        string AppStoreRatingLink { get; }

        /// <summary>
        /// Provide the message to share this app from a promo page. 
        /// This text must end by a new line if you want to append a promotion link.
        /// </summary>
        string MessageBody { get; }

        /// <summary>
        /// Provide the percentage of the app to reach before app promotion to be displayed. The number must be between 0 and 1 (or 0 and 100).
        /// </summary>
        double EventAppPromoPercentage { get; }

        /// <summary>
        /// Provide the percentage of the app to reach before app promotion to be displayed. The number must be between 0 and 1 (or 0 and 100).
        /// </summary>
        double MyOffersAppPromoPercentage { get; }

        /// <summary>
        /// Provide the date for local notification on statusUpdate calendar
        /// </summary>
        string StatusUpdateCalendarLocalNotificationDate { get; }

        /// <summary>
        /// Provide the remote log configuration used to déteriominate if we still have to remote log and where to do it.
        /// </summary>
        LogConfigData LogConfig { get; }
    }
}
