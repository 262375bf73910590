/*
 * Shared base for upload page configurers. It turns a page's upload context into context,
 * situation and document type labels on an exit event. Subclasses own _exitEvent, which must be
 * created before BaseLoadExitEvent runs.
 */
using System.Linq;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Upload;

namespace prinevio.Sources.Analytics.Upload
{
    public class FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<T> : BaseFollowAnalyticsConfigurer<T> where T : UploadViewModelBase
    {
        protected FollowAnalyticsEvent _exitEvent;

        protected FollowUploadBaseFollowAnalyticsAnalyticsConfigurer(SeldeTo.Analytics.Providers.FollowAnalytics.IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        /// <summary>
        /// The label is chosen by runtime type; a null or any other context falls through to N/A.
        /// </summary>
        public string GetContextLabel(UploadContextData context)
        {
            switch (context)
            {
                case UploadStatusUpdateAndChangeContextData _:
                    return "Actualisation";
                case UploadAllocationRequestContextData _:
                    return "DAL";
            }

            return "N/A";
        }

        /// <summary>
        /// Returns an empty string, not N/A, when the context is not a status update or has no
        /// situation value; BaseLoadExitEvent substitutes N/A.
        /// </summary>
        public string SituationLabel(UploadContextData context)
	    {
		    var statusUpdatecontext = context as UploadStatusUpdateAndChangeContextData;

            if (statusUpdatecontext?.Situation?.Value != null)
            {
	            return statusUpdatecontext.Situation.Value.Label;
            }

            return "";
	    }

        /// <summary>
        /// For a status update, the label comes from the situation's document type whose Code
        /// equals the selected type's code. A null anywhere in the chain yields null, which
        /// BaseLoadExitEvent treats as blank.
        /// </summary>
        public string DocumentTypeLabel(UploadContextData context)
	    {
		    switch (context)
		    {
			    case UploadStatusUpdateAndChangeContextData statusUpdatecontext:
				    return statusUpdatecontext?.Situation?.Value?.DocumentsTypes
					    ?.FirstOrDefault(x => x.Code.Equals(statusUpdatecontext.DocumentType.Value.Code))?.Label;
			    case UploadAllocationRequestContextData allocationRequestContext:
				    return allocationRequestContext?.DocumentType?.Value?.Label;
		    }

		    return "";
	    }

        public void BaseLoadExitEvent(UploadContextData context)
        {
            _exitEvent["Contexte"] = GetContextLabel(context);

            var situation = SituationLabel(context);
            // Blank or null labels are written as N/A, so every key always gets a value.
            _exitEvent["Situation"] = string.IsNullOrWhiteSpace(situation) ? "N/A" : situation;

            var docType = DocumentTypeLabel(context);
            _exitEvent["Type document"] = string.IsNullOrWhiteSpace(docType) ? "N/A" : docType;
        }
    }
}
