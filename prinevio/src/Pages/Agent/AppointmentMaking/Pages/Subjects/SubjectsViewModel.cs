/*
 * Runs the subject-choice step of appointment making. Init builds a loading view whose action
 * fetches the subjects and a configuration from the manager, then wraps each subject in a view
 * model bound to the one shared select command. A subject with more than one sub-subject opens an
 * action sheet, and its callback finishes the choice; any other subject is chosen at once. The
 * choice is then tracked and saved on the manager. After that, the saved sub-subject's type and
 * the configuration's access flags decide between the appointment-type page and the closed-subject
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Services.AppointmentMaking.ActionSheets;
using prinevio.Sources.Services.Authenticated;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects
{
    public class SubjectsViewModel: PeViewModelBase, ISubjectsViewModel, IPePageViewModel
    {
        private readonly ISelectSubSubjectActionSheetService _selectSubSubjectActionSheetService;
        private readonly ISubjectsPageTracker _tracker;
        private readonly IAppointmentMakingManager _appointmentMakingManager;

        /// <summary>
        /// Stays null until the load action succeeds, and NavigateToNextPage reads its access
        /// flags.
        /// </summary>
        internal ConfigPrdvl _configPrdvl;

        private ICommand _selectSubjectCommand;
        private ILoadingViewViewModel _loadingVm;
        private List<SubjectViewModel> _subjectViewModels;

        private readonly ILogger Logger = Log.ForContext<SubjectsViewModel>();

        public SubjectsViewModel(ISessionManager session, ILoginNavigationService navigationService,
            ISelectSubSubjectActionSheetService selectSubSubjectActionSheetService, ISubjectsPageTracker tracker,
            IAppointmentMakingManager appointmentMakingManager) : base(session, navigationService)
        {
            _selectSubSubjectActionSheetService = selectSubSubjectActionSheetService;
            _tracker = tracker;
            _appointmentMakingManager = appointmentMakingManager;
        }

        public void Init()
        {
            // The view starts in LOADING and is given LoadDataAction, whose returned state decides
            // what it shows next.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 1000,
                LoadingState.LOADING);
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();

            return base.GoBack();
        }

        /// <summary>
        /// Returns true when the back press was used up closing an open sub-subject sheet, and
        /// false when no sheet was showing.
        /// </summary>
        public bool OnAndroidBackButtonPressed()
        {
            if (_selectSubSubjectActionSheetService.IsShowing)
            {
                _selectSubSubjectActionSheetService.DismissActionSheet();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Subjects are fetched before the configuration. If either call throws, or building the
        /// view models throws, the error is logged and ERROR is returned instead of rethrown, and
        /// SubjectViewModels keeps its earlier value.
        /// </summary>
        private Func<Task<LoadingViewNextState>> LoadDataAction
        {
            get
            {
                return async () =>
                {
                    try
                    {
                        var subjects = await _appointmentMakingManager.GetSubjects();
                        _configPrdvl = await _appointmentMakingManager.GetConfigPrdvl();

                        // A null subject, or one with null SubSubjects, becomes a null entry, so
                        // the list always has as many items as subjects, nulls included.
                        SubjectViewModels = subjects.Select(CreateSubjectViewModel).ToList();

                        return new LoadingViewNextState(LoadingState.LOADED);
                    }
                    catch (Exception e)
                    {
                        Logger.Error("LoadDataAction: ERROR {0}.", e.Message, e);
                        return new LoadingViewNextState(LoadingState.ERROR);
                    }
                };
            }
        }

        private SubjectViewModel CreateSubjectViewModel(Subject subject)
        {
            if (subject?.SubSubjects == null)
            {
                return null;
            }

            // The icon comes from the subject code, and every item shares the same cached
            // SelectSubjectCommand.
            return new SubjectViewModel(subject, AppointmentMakingUtils.GetIconSubject(subject.Code), SelectSubjectCommand);
        }

        public ICommand SelectSubjectCommand
        {
            get
            {
                // Built on first access and cached, so all subject items run the same command
                // instance.
                return _selectSubjectCommand ?? (_selectSubjectCommand = new ExclusiveCommand<Subject>(async (subject) =>
                {
                    // For example, a subject with three sub-subjects opens the sheet, while one
                    // with a single sub-subject goes straight to SelectAnswer with subSubject
                    // null.
                    if (subject.SubSubjects.Count > 1)
                    {
                        await _selectSubSubjectActionSheetService.ShowSelectSubSubjectActionSheet(subject, OnSelectSubSubjectCallback);
                    }
                    else
                    {
                        await SelectAnswer(subject);
                    }
                }));
            }
        }

        private Task OnSelectSubSubjectCallback(Subject subject, SubSubject subSubject)
        {
            return SelectAnswer(subject, subSubject);
        }

        /// <summary>
        /// Tracking happens before saving. Navigation then reads the saved sub-subject back from
        /// the manager's appointment request rather than from these arguments.
        /// </summary>
        internal async Task SelectAnswer(Subject subject, SubSubject subSubject = null)
        {
            _tracker.SubjectSelected(subject.Label, subSubject?.Label);
            _appointmentMakingManager.SaveSubject(subject, subSubject);

            await NavigateToNextPage();
        }

        internal async Task NavigateToNextPage()
        {
            var subSubject = _appointmentMakingManager.AppointmentRequest.GetSubSubject();

            try
            {
                switch (subSubject.Type)
                {
                    case SubjectType.INDEMNITY:
                        // Indemnity subjects need only the indemnity access flag; otherwise the
                        // closed page gets the sub-subject label.
                        if (_configPrdvl.HasAccessIndemnityTypeSubjects)
                        {
                            // Page 2 : TYPE DE RDV
                           await NavigationService.NavigateTo("AppointmentTypePage", true);
                        } else
                        {
                            // Page - 8.a : MOTIF NON DISPONIBLE - Pas d'accès RDV Indemnisation
                            await NavigationService.NavigateTo("ClosedSubjectPage", true, false, subSubject.Label);
                        }
                        break;

                    case SubjectType.PLACEMENT:
                        // Placement needs both flags. For example, HasAccessPlacementTypeSubjects
                        // true with HasReferentAgent false leads to ClosedSubjectPage.
                        if (_configPrdvl.HasAccessPlacementTypeSubjects && _configPrdvl.HasReferentAgent)
                        {
                            // Page 2 : TYPE DE RDV
                            await NavigationService.NavigateTo("AppointmentTypePage", true);
                        }
                        else
                        {
                            // Page - 8.b : MOTIF NON DISPONIBLE - Pas d'accès RDV Suivi, ou pas d'agent attitré
                            await NavigationService.NavigateTo("ClosedSubjectPage", true, false, subSubject.Label);
                        }
                        break;

                    default:
                        // Unknown types only log a warning, and no navigation happens.
                        Logger.Warn("Subject type unknown : "+ subSubject.Type);
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures, such as a null configuration or navigation errors, are logged and
                // swallowed, so the select command's task completes normally.
                Logger.Error("NavigateToNextPage: ERROR {0}.", e.Message, e);
            }
        }

        public ILoadingViewViewModel LoadingContext
        {
            get { return _loadingVm; }
            private set
            {
                // The change is raised only when the reference changes, and each Init call assigns
                // a new instance, so it always notifies.
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        public List<SubjectViewModel> SubjectViewModels
        {
            get => _subjectViewModels;
            private set
            {
                // The list is replaced whole on each load, so bindings refresh through this
                // notification and not through collection-change events.
                if (_subjectViewModels != value)
                {
                    _subjectViewModels = value;
                    RaisePropertyChanged("SubjectViewModels");
                }
            }
        }
    }
}
