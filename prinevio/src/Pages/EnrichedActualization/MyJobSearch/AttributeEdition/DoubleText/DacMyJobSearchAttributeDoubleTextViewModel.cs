/*
 * View model for the two-text attribute answer; the shared attribute view model base does the
 * work, and this class fills in the parts that depend on the attribute type. It builds an empty
 * default answer and decides whether the required fields are filled. It also names the resource
 * strings for the error shown when they are not.
 */
using NormeZo.DI;
using NormeZo.LoggerFacade;
using NormeZo.Localization;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Command;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.DoubleText
{
    public class DacMyJobSearchAttributeDoubleTextViewModel : DacMyJobSearchAttributeViewModel<IDoubleTextReferentialAttribute, IDoubleTextAnswerDetailAttribute>
    {
        public DacMyJobSearchAttributeDoubleTextViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext, IEnrichedActualizationPopupService popupService, Pages.Component.PopupPages.IPopupPageManager popupPageManager, IDacMyJobSearchAttributePageTracker tracker)
        : base(session, navigationService, jobSearchContext, popupService, popupPageManager, tracker)
        {                       
        }

        /// <summary>
        /// Both texts start as empty strings rather than null; the third argument is null.
        /// </summary>
        protected override IDoubleTextAnswerDetailAttribute CreateDefaultAnswer() =>
           new DoubleTextAnswerDetailAttribute(string.Empty, string.Empty, null);

        /// <summary>
        /// Trims both texts in place, which changes the stored answer even when the check fails,
        /// and passes when at least one of them is non-empty.
        /// </summary>
        protected override bool CheckRequiredFields()
        {
            if (Answer.Text1 != null)
                Answer.Text1 = Answer.Text1.Trim();
            if (Answer.Text2 != null)
                Answer.Text2 = Answer.Text2.Trim();
            // Example: Text1 "  " and Text2 null trim to "" and null, so this returns false; Text1
            // " a " becomes "a" and the check passes.
            return !string.IsNullOrEmpty(Answer.Text1) || !string.IsNullOrEmpty(Answer.Text2);
        }

        /// <summary>
        /// Supplies the title, and the override below the message, for the error about required
        /// fields.
        /// </summary>
        protected override string GetRequiredFieldsErrorPopupTitle() =>
            AppResources.DacDoubeTextAttributeRequiredFieldPopupTitle;

        protected override string GetRequiredFieldsErrorPopupMessage() =>
            AppResources.DacDoubleTextAttributeRequiredFieldPopupMessage;
    }
}
