/*
 * Records one exit event for each visit to the mail filter screen and tags it when the user leaves
 * that screen. Initialize maps tracker keys to handlers and creates the first pending event. Page
 * launch resets that event and tags the screen. Each button handler writes its exit action and a
 * snapshot of the current filter into the shared _exitEvent, so the last click before leaving
 * wins. HandleScreenExiting passes the event to TagExitEvent with the destination screen and then
 * starts a fresh one.
 */
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Model.Mail.Filter.Enum;
using prinevio.Sources.Pages.Mail.Filter;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using System.Linq;
using NormeZo.Utils.Converters;
using static prinevio.Sources.Model.Mail.Filter.Enum.MailState;

namespace prinevio.Sources.Analytics.Mail.Filter
{
    public class FollowMailFilterAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<MailFilterViewModel>
    {
        public const string COURRIERS_FILTRAGE_LISTE = "Filtre courriers";
        public const string EVT_ON_LEAVING = "Mes Courriers Filtre";
        /// <summary>
        /// Gives the label written to the "Etat" attribute for each of the three mail states, for
        /// example UNREAD gives "Non lus".
        /// </summary>
        public static readonly Mapper<MailState, string> MailStateMapper = new Mapper<MailState, string>() { { ALL, "Tous" }, { READ, "Lus" }, { UNREAD, "Non lus" } };

        private readonly IMailManager _mailManager;

        /// <summary>
        /// Pending exit event, filled by the button handlers and replaced by Reset after each
        /// tagged exit or page launch.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;

        public FollowMailFilterAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IMailManager mailManager) : base(followAnalytics)
        {
            _mailManager = mailManager;
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen("MailFilterPageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("MailFilterPageTracker.filterButtonClicked", HandleFilterButtonClicked);
            RegisterEvent("MailFilterPageTracker.backButtonClicked", HandleBackButtonClicked);
            RegisterEvent("MailFilterPageTracker.clearButtonClicked", HandleTrashButtonClicked);
            // Reset runs last so that _exitEvent exists before any button handler writes into it.
            Reset();
        }

    
        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only exits from the screen tagged in HandlePageLaunched produce the event. Exits
            // from any other screen leave the pending event untouched.
            if (e.Info.ScreenName == COURRIERS_FILTRAGE_LISTE)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                // A new event after tagging keeps this visit's attributes out of the next visit.
                Reset();
            }
        }

        public void HandlePageLaunched(MailFilterViewModel vm)
        {
            // Starting a new event on launch drops button data from an earlier visit that never
            // reached an exit on this screen.
            Reset();
            FollowAnalytics.TagScreen(COURRIERS_FILTRAGE_LISTE);
        }

        public void HandleFilterButtonClicked(MailFilterViewModel vm)
        {
            LoadExitEvent("Filtrer");
        }

        public void HandleBackButtonClicked(MailFilterViewModel vm)
        {
            LoadExitEvent("Back");
        }

        public void HandleTrashButtonClicked(MailFilterViewModel vm)
        {
            LoadExitEvent("Poubelle");
        }

        #region load exit event

        /// <summary>
        /// Reads the filter from _mailManager at click time, so the recorded state is the filter as
        /// it was when the button was pressed. Each call overwrites all five values, so repeated
        /// clicks leave only the last one.
        /// </summary>
        private void LoadExitEvent(string outputAction)
        {
            _exitEvent.ExitAction = outputAction;

            MailsFilterData currentFilter = _mailManager.Filter;

            // Reports "Non" when the filter equals the default and "Oui" otherwise, regardless of
            // which fields differ.
            _exitEvent["Filtré"] = currentFilter.IsDefaultFilter() ? "Non" : "Oui";
            _exitEvent["Filtré sur"] = GetEnabledFilterTypes(currentFilter);
            _exitEvent["Etat"] = MailStateMapper.To(currentFilter.MailState);
            _exitEvent["Type"] = currentFilter.MailTemplate.Label;
        }

        /// <summary>
        /// Joins the names of the filter parts that differ from their defaults with "_". For
        /// example, a changed end-date flag, a non-default state and all templates selected give
        /// "date_état". A default filter gives "N/A".
        /// </summary>
        private string GetEnabledFilterTypes(MailsFilterData filter)
        {
            if (filter.IsDefaultFilter())
            {
                return "N/A";
            }

            // Both date flags count as a single "date" entry, which is present when either flag
            // differs from its default.
            bool isDatesEnabled = filter.StartDateEnabled != MailsFilterData.DEFAULT_START_DATE_ENABLED_VALUE ||
                                  filter.EndDateEnabled != MailsFilterData.DEFAULT_END_DATE_ENABLED_VALUE;

            string[] enabledFilterTypes = new System.Collections.Generic.List<string>
                {
                    ValueOfEnabledFilter("date", isDatesEnabled),
                    ValueOfEnabledFilter("état", filter.MailState != MailsFilterData.DEFAULT_MAIL_STATE),
                    ValueOfEnabledFilter("type", !filter.IsAllMailsTemplate()),
                }.Where(each => !string.IsNullOrEmpty(each))
                .ToArray();

            // This covers a filter that IsDefaultFilter treats as non-default while none of the
            // three checks above see a difference; such a filter still reports "N/A".
            if (enabledFilterTypes.Length == 0)
            {
                return "N/A";
            }

            return string.Join("_", enabledFilterTypes);
        }

        /// <summary>
        /// The empty string marks a disabled part, and the Where above removes it before the join.
        /// </summary>
        private string ValueOfEnabledFilter(string filterName, bool isEnabled)
        {
            return isEnabled ? filterName : string.Empty;
        }

        #endregion
    }
}
