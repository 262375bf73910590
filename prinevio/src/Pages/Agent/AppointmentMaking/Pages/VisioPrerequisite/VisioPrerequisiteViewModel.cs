/*
 * Drives the prerequisite page by building the segmented button labels and the carousel item view
 * models for the phone and computer cases. It keeps the selected case in one field and reports
 * page launch, going back, selection changes, continue and PDF download to the tracker. The
 * selection is stored as the enum but exposed as the mapper's string, so the setter accepts either
 * form. Continue navigates to the next page by its registered name. The download command fetches
 * the PDF from the configured URL inside a modal action, then either opens it or shows an error
 * popup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.AppointmentMaking;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.StatusBars;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public class VisioPrerequisiteViewModel : PeViewModelBase, IVisioPrerequisiteViewModel
    {
        private readonly IVisioPrerequisitePageTracker _tracker;
        private readonly IAppointmentMakingManager _appointmentMakingManager;
        private readonly IModalActionsManager _modalActionManager;
        private readonly IAppointmentMakingPopupService _popupService;
        private readonly IStatusBarPilotService _statusBarPilot;
        private readonly IPdfHelper _pdfHelper;
        private readonly VisioPrerequisiteTypeMapper _visioPrerequisiteTypeMapper;
        /// <summary>
        /// Starts at the enum type's default value, and the setter compares against it to skip
        /// unchanged selections.
        /// </summary>
        private VisioPrerequisiteType _selectedCarouselItem;
        
        private ICommand _continueCommand;
        private ICommand _downloadPdfCommand;

        internal string VisioHelpPdfUrl { get; }

        public VisioPrerequisiteViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppConfiguration appConfiguration,
            IVisioPrerequisitePageTracker tracker,
            IAppointmentMakingManager appointmentMakingManager,
            IModalActionsManager modalActionManager,
            IAppointmentMakingPopupService popupService,
            IStatusBarPilotService statusBarPilot,
            IPdfHelper pdfHelper
            )
            : base(session, navigationService)
        {
            _tracker = tracker;
            _appointmentMakingManager = appointmentMakingManager;
            _modalActionManager = modalActionManager;
            _popupService = popupService;
            _statusBarPilot = statusBarPilot;
            _pdfHelper = pdfHelper;
            _visioPrerequisiteTypeMapper = new VisioPrerequisiteTypeMapper();

            VisioHelpPdfUrl = appConfiguration.PrdvlVisioHelpPdfUrl;
            // Labels come from the same mapper that the SelectedCarouselItem getter and setter
            // use. Both this list and CarouselItemsSource put phone before computer.
            SegmentedButtonItemNameList = new List<string>
            {
                _visioPrerequisiteTypeMapper.To(VisioPrerequisiteType.PHONE),
                _visioPrerequisiteTypeMapper.To(VisioPrerequisiteType.COMPUTER)
            };
            CarouselItemsSource = new List<IPrerequisiteItemViewModel>
            {
                new PrerequisitePhoneViewModel(appConfiguration),
                new PrerequisiteComputerViewModel()
            };
        }

        public IList<string> SegmentedButtonItemNameList { get; }
        
        public object SelectedCarouselItem
        {
            // The getter always returns the mapped string, even when an enum value was assigned.
            get => _visioPrerequisiteTypeMapper.To(_selectedCarouselItem);                
            set
            {
                VisioPrerequisiteType newSelectedCarouselItem;
                // An enum value is used as is. Any other value is cast to string and mapped back
                // to the enum.
                if (value is VisioPrerequisiteType valueAsVisioPrerequisiteType)
                {
                    newSelectedCarouselItem = valueAsVisioPrerequisiteType;

                    // Assigning the current selection again returns early, so no tracking event is
                    // sent and no change notification is raised.
                    if (newSelectedCarouselItem == _selectedCarouselItem)
                    {
                        return;
                    }
                    
                    _selectedCarouselItem = newSelectedCarouselItem;
                    _tracker.PrerequisiteViewChanged(newSelectedCarouselItem);
                }
                else
                {
                    newSelectedCarouselItem = _visioPrerequisiteTypeMapper.From((string) value);

                    if (newSelectedCarouselItem == _selectedCarouselItem)
                    {
                        return;
                    }
                    
                    _selectedCarouselItem = newSelectedCarouselItem;
                    _tracker.PrerequisiteViewChanged(newSelectedCarouselItem);
                }
                
                // Both branches reach this line only after updating the field and tracking the
                // change, so exactly one notification follows each real change.
                RaisePropertyChanged(nameof(SelectedCarouselItem));
            }
        }

        public List<IPrerequisiteItemViewModel> CarouselItemsSource { get; }

        public override void OnAppearing()
        {
            // The status bar is refreshed before the base appearing logic runs, and the
            // page-launch screen view is recorded last.
            _statusBarPilot.ForceRefreshCurrentStatusBarConfiguration();
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override async Task GoBack()
        {
            _tracker.GoBackClicked();
            await base.GoBack();
        }
        
        /// <summary>
        /// Created on first access and cached by the null-coalescing assignment, so bindings reuse
        /// one instance. The click is tracked before navigation is awaited.
        /// </summary>
        public ICommand ContinueCommand => _continueCommand ??= new ExclusiveCommand(async () =>
        {
            _tracker.ContinueClicked();
            await NavigationService.NavigateTo("TimeSlotOrAgencyChoicePage");
        });

        public ICommand DownloadPdfCommand => _downloadPdfCommand ??= new ExclusiveCommand(async () =>
        {
            // The whole download runs inside the modal action, with the Loading resource text
            // passed alongside, and that includes the tracking call.
            await _modalActionManager.ExecuteModalAction(async () =>
            {
                _tracker.DownloadPdfClicked();
                // The type pattern treats any result that is not a byte array, null included, as a
                // failure that leads to the error popup.
                if(await _appointmentMakingManager.DownloadPdf(VisioHelpPdfUrl) is byte[] pdf)
                {
                    // The file name is derived from the same configured URL that the PDF was
                    // downloaded from.
                    _pdfHelper.OpenPdf(pdf, AppointmentMakingUtils.FormatVisioHelpPdfName(VisioHelpPdfUrl));
                }
                else
                {
                    await _popupService.ShowDownloadPdfErrorPopup();
                }
            }, AppResources.Loading);
        });
    }
}
