/*
 * View model of the suggestions page, which shows a suggestion count and offers either to open
 * another application or to download it. Init fills every bound property: it asks the device
 * service whether that application can be opened, then derives the image, title parts,
 * accessibility title, body text and button label from the count and that flag. OnAppearing
 * reports the screen. The two commands and GoBack report the chosen action to the tracker before
 * leaving the page.
 */
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.CrossDevice;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Suggestions
{
    public class SuggestionsViewModel : PeViewModelBase, ISuggestionsViewModel
    {
        private readonly IDeviceService _deviceService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IEnrichedActualizationModel _dacModel;
        private readonly ISuggestionsPageTracker _tracker;

        public SuggestionsViewModel(ISessionManager session,
                                    ILoginNavigationService navigationService,
                                    IDeviceService deviceService,
                                    IAppConfiguration appConfiguration,
                                    IEnrichedActualizationModel dacModel,
                                    ISuggestionsPageTracker tracker) : base(session, navigationService)
        {
            _deviceService = deviceService;
            _appConfiguration = appConfiguration;
            _dacModel = dacModel;
            _tracker = tracker;
        }

        #region DataBindable Properties

        /// <summary>
        /// Every bindable property below raises PropertyChanged only when the new value differs, so
        /// running Init again with the same inputs sends no notifications.
        /// </summary>
        private int _nbSuggestions;
        public int NbSuggestions
        {
            get => _nbSuggestions;
            set
            {
                if(value != _nbSuggestions)
                {
                    _nbSuggestions = value;
                    RaisePropertyChanged(nameof(NbSuggestions));
                }
            }
        }

        private bool _canOpenApplicationMesOffres;
        public bool CanOpenApplicationMesOffres
        {
            get => _canOpenApplicationMesOffres;
            set
            {
                if (value != _canOpenApplicationMesOffres)
                {
                    _canOpenApplicationMesOffres = value;
                    RaisePropertyChanged(nameof(CanOpenApplicationMesOffres));
                }
            }
        }

        private string _image;
        public string Image
        {
            get => _image;
            set
            {
                if (value != _image)
                {
                    _image = value;
                    RaisePropertyChanged(nameof(Image));
                }
            }
        }

        private string _contentTitleStart;
        public string ContentTitleStart
        {
            get => _contentTitleStart;
            set
            {
                if (value != _contentTitleStart)
                {
                    _contentTitleStart = value;
                    RaisePropertyChanged(nameof(ContentTitleStart));
                }
            }
        }

        private string _contentTitleNbSuggestions;
        public string ContentTitleNbSuggestions
        {
            get => _contentTitleNbSuggestions;
            set
            {
                if (value != _contentTitleNbSuggestions)
                {
                    _contentTitleNbSuggestions = value;
                    RaisePropertyChanged(nameof(ContentTitleNbSuggestions));
                }
            }
        }

        private string _contentTitleEnd;
        public string ContentTitleEnd
        {
            get => _contentTitleEnd;
            set
            {
                if (value != _contentTitleEnd)
                {
                    _contentTitleEnd = value;
                    RaisePropertyChanged(nameof(ContentTitleEnd));
                }
            }
        }

        private string _contentTitleAccessibility;
        public string ContentTitleAccessibility
        {
            get => _contentTitleAccessibility;
            set
            {
                if (value != _contentTitleAccessibility)
                {
                    _contentTitleAccessibility = value;
                    RaisePropertyChanged(nameof(ContentTitleAccessibility));
                }
            }
        }

        private string _contentText;
        public string ContentText
        {
            get => _contentText;
            set
            {
                if (value != _contentText)
                {
                    _contentText = value;
                    RaisePropertyChanged(nameof(ContentText));
                }
            }
        }

        private string _buttonLabel;
        public string ButtonLabel
        {
            get => _buttonLabel;
            set
            {
                if (value != _buttonLabel)
                {
                    _buttonLabel = value;
                    RaisePropertyChanged(nameof(ButtonLabel));
                }
            }
        }

        /// <summary>
        /// Leaving by going back counts as a close: the close event is sent with the current flag
        /// before the base navigation runs.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.CloseClicked(CanOpenApplicationMesOffres);

            return base.GoBack();
        }

        #endregion

        #region Init

        public void Init(int nbSuggestions)
        {
            NbSuggestions = nbSuggestions;
            // The flag and NbSuggestions must be set before the Update calls below, because the
            // image, titles, text and label are all derived from them.
            CanOpenApplicationMesOffres = _deviceService.CanOpenApplication("com.seldeto.pemobile");
            UpdateImage();
            UpdateContentTitleStart();
            UpdateContentTitleNbSuggestions();
            UpdateContentTitleEnd();
            // Must run after the three title parts are set, because it concatenates their current
            // values.
            UpdateContentTitleAccessibility();
            UpdateContentText();
            UpdateButtonLabel();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The screen is reported on every appearance, with whatever declaration the model
            // holds at that moment.
            _tracker.PageLaunched(this, _dacModel.CurrentDeclaration);
        }

        #endregion

        #region Initialization methods

        public void UpdateImage()
        {
            // True means the application can be opened, so the image without the download prompt
            // is used; false picks the with-download image.
            var imageId = CanOpenApplicationMesOffres ? "dac_suggestions_without_download" : "dac_suggestions_with_download";
            Image= imageId;
        }

        public void UpdateContentTitleStart()
        {
            ContentTitleStart = ParameterizedStringFormater.Format(AppResources.DacSuggestionsContentTitleStart, NbSuggestions);
        }

        public void UpdateContentTitleNbSuggestions()
        {
            ContentTitleNbSuggestions = ParameterizedStringFormater.Format(AppResources.DacSuggestionsContentTitleNbSuggestions, NbSuggestions);
        }

        public void UpdateContentTitleEnd()
        {
            ContentTitleEnd = AppResources.DacSuggestionsContentTitleEnd;
        }

        public void UpdateContentTitleAccessibility()
        {
            // Example: with the flag true the result is the start, a space and the count part;
            // with it false, a space and the end part are appended as well.
            var title = ContentTitleStart.Append(" ").Append(ContentTitleNbSuggestions);
            if (!CanOpenApplicationMesOffres)
            {
                title = title.Append(" ").Append(ContentTitleEnd);
            }
            ContentTitleAccessibility = title;
        }

        public void UpdateContentText()
        {
            // Same branching as the image: the without-download text when the application can be
            // opened, the with-download text otherwise.
            string content = CanOpenApplicationMesOffres ? AppResources.DacSuggestionsContentTextWithoutDownload : AppResources.DacSuggestionsContentTextWithDownload;
            ContentText = content;
        }

        public void UpdateButtonLabel()
        {
            string content = CanOpenApplicationMesOffres ? AppResources.DacSuggestionsButtonLabelWithoutDownload : AppResources.DacSuggestionsButtonLabelWithDownload;
            ButtonLabel = content;
        }

        #endregion

        #region Commands

        private ICommand _openAppCommand;
        public ICommand OpenAppCommand
        {
            get
            {
                // Created on first read and then reused, so bindings always receive the same
                // command instance.
                return _openAppCommand ?? (_openAppCommand = new ExclusiveCommand(() =>
                {
                    _tracker.ClickClicked(CanOpenApplicationMesOffres);
                    // Flag true opens the suggestions URL from the configuration; flag false opens
                    // the store URL. It calls base.GoBack rather than the override, so a close
                    // event is not recorded on top of the click event.
                    string url = CanOpenApplicationMesOffres ? _appConfiguration.AppMesOffresSuggestionsUrl : _appConfiguration.AppMesOffresStoreUrl;
                    _deviceService.OpenUrl(url);
                    base.GoBack();
                }));
            }
        }

        private ICommand _laterCommand;
        public ICommand LaterCommand
        {
            get
            {
                // base.GoBack skips the override, so only the later event is recorded and no close
                // event is added.
                return _laterCommand ?? (_laterCommand = new ExclusiveCommand(() =>
                {
                     _tracker.LaterClicked(CanOpenApplicationMesOffres);

                     base.GoBack();
                }));
            }
        }

        #endregion
    }
}
