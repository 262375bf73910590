/*
 * Backs the activities help page. Init picks the IS or RG wording from app resources by the user
 * type, formats the second information text with the actualization month, and builds two collapsed
 * help sections. Every section's expand handler is OnExpandHelpView, so expanding any section
 * reports through the tracker, while OnAppearing reports a page launch with the model's current
 * declaration. Each property setter raises PropertyChanged only when the new value differs.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help.Components;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;
using static prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
    public class DacMyActivitiesHelpViewModel : PeViewModelBase, IDacMyActivitiesHelpViewModel
    {
        private readonly IDacMyActivitiesHelpPageTracker _tracker;
        /// <summary>
        /// Read only in OnAppearing, to supply the declaration passed to the page-launch tracking.
        /// </summary>
        private readonly IEnrichedActualizationModel     _dacModel;
        
        private bool                           _isUserIS;
        private DateTime                       _actualizationMonth;
        private string                         _informationText1;
        private string                         _informationText2;
        private IEnumerable<HelpSection>       _helpSections;


        public DacMyActivitiesHelpViewModel(ISessionManager                  session, 
                                            ILoginNavigationService          navigationService, 
                                            IEnrichedActualizationModel      dacModel,
                                            IDacMyActivitiesHelpPageTracker  tracker) : base(session, navigationService)
        {
            _dacModel = dacModel;
            _tracker  = tracker;
        }

        public bool IsUserIS
        {
            get => _isUserIS;
            set
            {
                if(value != _isUserIS)
                {
                    _isUserIS = value;
                    RaisePropertyChanged(nameof(IsUserIS));
                }
            }
        }
        
        public DateTime ActualizationMonth
        {
            get => _actualizationMonth;
            set
            {
                if(value != _actualizationMonth)
                {
                    _actualizationMonth = value;
                    RaisePropertyChanged(nameof(ActualizationMonth));
                }
            }
        }

        public string InformationText1
        {
            get => _informationText1;
            set
            {
                if(value != _informationText1)
                {
                    _informationText1 = value;
                    RaisePropertyChanged(nameof(InformationText1));
                }
            }
        }
        
        public string InformationText2
        {
            get => _informationText2;
            set
            {
                if(value != _informationText2)
                {
                    _informationText2 = value;
                    RaisePropertyChanged(nameof(InformationText2));
                }
            }
        }

        public IEnumerable<HelpSection> HelpSections
        {
            get => _helpSections;
            set
            {
                // Reference comparison: a new list with equal contents still notifies, so each
                // Init call refreshes the bound sections.
                if(value != _helpSections)
                {
                    _helpSections = value;
                    RaisePropertyChanged(nameof(HelpSections));
                }
            }
        }

        /// <summary>
        /// Order matters: IsUserIS and ActualizationMonth are assigned first because the format
        /// methods and AddSections read those properties, not the arguments; moving the text
        /// assignments up would format with the previous values.
        /// </summary>
        public void Init(bool isUserIS, DateTime actualizationMonth)
        {
            IsUserIS            = isUserIS;
            ActualizationMonth  = actualizationMonth;
            InformationText1    = FormatInformationText1();
            InformationText2    = FormatInformationText2();
            HelpSections        = AddSections();
        }

        public override void OnAppearing()
        {
            // Logs a launch on every appearance, passing this view model and the model's current
            // declaration.
            _tracker.PageLaunched(this, _dacModel.CurrentDeclaration);
            base.OnAppearing();
        }

        private string FormatInformationText1()
        {
            // True selects the IS resource, false the RG one; this text is used as is, with no
            // formatting.
            return IsUserIS ? 
                    DacMyActivitiesHelpUserISInformationText1 
                  : DacMyActivitiesHelpUserRGInformationText1;
        }

        private string FormatInformationText2()
        {
            string informationText2 = IsUserIS ? 
                                         DacMyActivitiesHelpUserISInformationText2
                                       : DacMyActivitiesHelpUserRGInformationText2;
            
            // Two steps: the helper first adapts the chosen resource text to the month, as its
            // name indicates for French month names starting with a vowel, then string.Format
            // fills any {0} placeholder of the result with ActualizationMonth, using whatever
            // format specifier the resource holds.
            var informationText2Formatted = WordingHelper.FormatKeyContainingMonthNameWithVowelInFrench(informationText2, ActualizationMonth);
            
            return string.Format(informationText2Formatted, ActualizationMonth);
        }

        private IEnumerable<HelpSection> AddSections()
        {
            // Both branches add exactly two sections, collapsed at start, each wired to
            // OnExpandHelpView; only the resource keys differ between IS and RG users.
            var sectionsList = new List<HelpSection>();
            
            if(IsUserIS)
            {
                sectionsList.Add(new HelpSection( 
                    DacMyActivitiesHelpUserISExpandableTitle1,
                    DacMyActivitiesHelpUserISExpandableSubTitle1,
                    DacMyActivitiesHelpUserISExpandableText1,
                    isInitiallyExpanded: false,
                    OnExpandHelpView));
                
                sectionsList.Add(new HelpSection( 
                    DacMyActivitiesHelpUserISExpandableTitle2,
                    DacMyActivitiesHelpUserISExpandableSubTitle2,
                    DacMyActivitiesHelpUserISExpandableText2,
                    isInitiallyExpanded: false,
                    OnExpandHelpView));
            }
            else
            {
                sectionsList.Add(new HelpSection( 
                    DacMyActivitiesHelpUserRGExpandableTitle1,
                    DacMyActivitiesHelpUserRGExpandableSubTitle1,
                    DacMyActivitiesHelpUserRGExpandableText1,
                    isInitiallyExpanded: false,
                    OnExpandHelpView));
                
                sectionsList.Add(new HelpSection( 
                    DacMyActivitiesHelpUserRGExpandableTitle2,
                    DacMyActivitiesHelpUserRGExpandableSubTitle2,
                    DacMyActivitiesHelpUserRGExpandableText2,
                    isInitiallyExpanded: false,
                    OnExpandHelpView));
            }
            
            return sectionsList;
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be stored in HelpSection and attached to
        /// the view's Expanded event; sender and args are ignored, so which section expanded is not
        /// reported.
        /// </summary>
        public void OnExpandHelpView(object sender, EventArgs args)
        {
            _tracker.HelpViewExpanded();
        }
    }
}
