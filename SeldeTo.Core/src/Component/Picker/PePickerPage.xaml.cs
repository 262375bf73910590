/*
 * A picker screen that shows a styled list of selectable items, with an optional search bar. The
 * constructor applies the style settings, falling back to a default set when none are given. It
 * builds an autocomplete strategy and highlighter only when an autocomplete configuration is
 * passed, wires the list's selection callbacks, and then hands the strategy, which may be null, to
 * the view model. While the page is showing, each search text change rebuilds the highlighter and
 * asks the view model to refilter. Back navigation goes to the view model's go-back command,
 * through the left or right bar button depending on whether the page is modal.
 */
using SeldeTo.Core.Component.Autocompletion;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component.Picker.ListView;
using SeldeTo.Core.Component.Picker.Styles;
using SeldeTo.Core.Services.View.Configuration;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.Commons.Components.ZaltevanListView;

namespace SeldeTo.Core.Component.Picker
{
    public partial class PePickerPage : PeContentPage
    {
        private readonly PePickerPageStyleConfig _styleConfig;
        private PickerCellViews _pickerCellViews;

        private IAutocompleteStrategyFactory _strategyFactory;
        private IAutocompleteHighlighterBuilderFactory _highlighterFactory;
        private IAutocompleteHighlighterBuilder _autocompleteHighlighterBuilder;

        public PePickerPage(
            IPePickerPageViewModel viewModel,
            PePickerPageStyleConfig styleConfig = null,
            AutocompleteConfiguration autocompleteConfig = null,
            IAutocompleteStrategyFactory strategyFactory = null,
            IAutocompleteHighlighterBuilderFactory highlighterFactory = null) 
            : base(viewModel)
        {
            // These may stay null here; InitializeAutocomplete replaces a null factory with a
            // default one, but only when a configuration is present.
            _highlighterFactory = highlighterFactory;
            _strategyFactory = strategyFactory;
            _styleConfig = styleConfig ?? new DefaultPePickerPageStyleConfig();

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // This must follow InitializeComponent, because it sets properties on
            // AutocompletionView.
            var autocomplete = InitializeAutocomplete(autocompleteConfig, strategyFactory, highlighterFactory);

            NavigationBar.Style = _styleConfig.NavigationBarStyle;
            AutocompletionView.BackgroundColor = _styleConfig.PageBackgroundColor;
            ResultListView.Style = _styleConfig.ListViewStyle;
            AutocompletionView.SearchBarStyle = _styleConfig.SearchBarStyle;

            // This runs after the navigation bar style is assigned, so the header copies the
            // styled visibility and status bar values.
            InitializeHeaderLayout(NavigationBar);

            _pickerCellViews = new PickerCellViews(_styleConfig.PickerSectionViewStyle, _styleConfig.PickerCellViewStyle, null)
            {
                Selected = HandleOnSelected,
                SelectedSection = HandleOnSelectedSection
            };

            ResultListView.CellViews = _pickerCellViews;

            // The view model receives null when no autocomplete configuration was given.
            Vm.Initialize(autocomplete);
        }

        private IPePickerPageViewModel Vm { get { return this.Vm<IPePickerPageViewModel>(); } }

        private void InitializeHeaderLayout(NavigationBar navigationBar)
        {
            // The header is visible exactly when the navigation bar is hidden, and it takes over
            // the bar's status bar transparency and color.
            HeaderLayout.IsVisible = !navigationBar.IsVisible;
            HeaderLayout.AndroidHasTransparentStatusBar = navigationBar.AndroidHasTransparentStatusBar;
            HeaderLayout.BackgroundColor = navigationBar.StatusBarColor;
        }

        private IAutocompleteStrategy InitializeAutocomplete(AutocompleteConfiguration autocompleteConfig, IAutocompleteStrategyFactory strategyFactory, IAutocompleteHighlighterBuilderFactory highlighterFactory)
        {
            // This stays null without a configuration. The search bar is then not made visible
            // here, and no highlighter builder exists.
            IAutocompleteStrategy autocomplete = null;

            if (autocompleteConfig != null)
            {
                if (strategyFactory == null)
                {
                    _strategyFactory = new AutocompleteStrategyFactory();
                }

                if (highlighterFactory == null)
                {
                    _highlighterFactory = new AutocompleteHighlighterBuilderFactory();
                }

                AutocompletionView.SearchBarVisible = true;

                // This reads the fields rather than the parameters, so a default factory created
                // above is used when none was passed.
                _autocompleteHighlighterBuilder = _highlighterFactory.Create(autocompleteConfig.Highlighter);
                autocomplete = _strategyFactory.Create(autocompleteConfig.Strategy);

                AutocompletionView.SearchPlaceHolder = autocompleteConfig.PlaceHolder;
                AutocompletionView.AutoShowKeyboard = autocompleteConfig.AutoShowKeyboard;
            }
            return autocomplete;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AutocompletionView.OnAppearing();
            // The handler is attached here and detached in OnDisappearing, so repeated appearances
            // do not stack duplicate handlers.
            AutocompletionView.SearchTextChanged += UpdateSearch;
            ConfigureBackCommand();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            AutocompletionView.OnDisappearing();
            AutocompletionView.SearchTextChanged -= UpdateSearch;
        }

        private void ConfigureBackCommand()
        {
            // A modal page closes through the right button and hides the back button; otherwise
            // the roles are swapped. Both paths run the same GoBackCommand.
            if (Vm.IsModal)
            {
                NavigationBar.BackCommand = null;
                NavigationBar.BackButtonIsVisible = false;

                NavigationBar.RightButtonCommand = Vm.GoBackCommand;
                NavigationBar.RightButtonIsVisible = true;
            }
            else
            {
                NavigationBar.BackCommand = Vm.GoBackCommand;
                NavigationBar.BackButtonIsVisible = true;

                NavigationBar.RightButtonCommand = null;
                NavigationBar.RightButtonIsVisible = false;
            }
            // The search view's own back action also goes back, whether or not the page is modal.
            AutocompletionView.BackCommand = Vm.GoBackCommand;
        }

        private void UpdateSearch()
        {
            // The highlighter is rebuilt for the current text on every change, and it is cleared
            // when autocomplete was not configured.
            _pickerCellViews.AutocompleteHighlighter = _autocompleteHighlighterBuilder == null ? null : _autocompleteHighlighterBuilder.Build(AutocompletionView.SearchText);
            Vm.FilterDataSource();
        }

        private void HandleOnSelected(IZaltevanListViewDataItem item)
        {
            // The item is passed only when the command accepts it, so a disabled command silently
            // ignores the tap.
            if (Vm.PickerItemSelectedCommand.CanExecute(item))
            {
                Vm.PickerItemSelectedCommand.Execute(item);
            }
        }

        private void HandleOnSelectedSection(IZaltevanListViewDataSection section)
        {
            // Selecting a section header only takes focus away from the search view; it does not
            // run the item command.
            AutocompletionView.RequestUnfocus();
        }
    }
}
