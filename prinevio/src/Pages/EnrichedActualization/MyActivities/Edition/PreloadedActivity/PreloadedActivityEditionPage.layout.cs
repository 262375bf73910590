/*
 * Builds in code the layout of a page for editing a preloaded activity, with every field bound by
 * property name to the page's binding context. A navigation bar with a headband and a scrollable
 * form are both placed at the origin of one AbsoluteLayout. The form's top margin follows the
 * bar's height, and the employer suggestions list can draw over the form. A footer holds the
 * contest and submit buttons.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Behaviors;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using NormeZo.Commons.Components;
using NormeZo.Forms.Extras.Converters;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.UIComponents.Views.Layouts;
using CoreNavigationBar = SeldeTo.Core.Component.NavigationBar;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
	[ExcludeFromCodeCoverage]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PreloadedActivityEditionPage : PeContentPage, IPageWithNavigationBar
	{
		/// <summary>
		/// Image name cast to ImageSource and used as the warning icon for each input field.
		/// </summary>
		private const string WarningIcon = "home_upload_notification";

		private enum BackButtonMode
		{
			Normal,
			CloseSuggestion
		}

		/// <summary>
		/// Hosts the navigation bar and the scroll view. It is also given to the employer entry as
		/// its suggestions list container.
		/// </summary>
		private AbsoluteLayout AutocompleteContainer;
		private UIContentView NavigationBar;
		private CoreNavigationBar MyNavigationBar;
		private HeadbandPreloadedView HeadbandPreloaded;
		private ZaltevanScrollView ScrollContent;
		private StackLayout MaxWidthContainer;
		private StackLayout FormContainer;
		private AutocompleteEntrySelector AutocompleteEmployerEntry;
		private MaxLengthAndRegexValidator EmployerNameValidator;
		private DateWithPlaceholderSelector StartDatePicker;
		private DateWithPlaceholderSelector EndDatePicker;
		private StackLayout WorkTimeHoursContainer;
		private EntrySelector WorkTimeHoursEntry;
		private RegexValidator WorkTimeHoursValidator;
		private StackLayout FeeCountContainer;
		private EntrySelector FeeCountEntry;
		private RegexValidator FeeCountValidator;
		private EntrySelector SalaryEntry;
		private RegexValidator SalaryValidator;
		private ZaltevanNativeButton ContestButton;
		private ZaltevanNativeButton SubmitButton;

		private void InitializeComponent()
		{
			var totalWorkHoursMessageConverter = new FormatLabelConverter { SpanSeparator = "§" };
			totalWorkHoursMessageConverter.SpanFormats.Add(new FormattedLabelSpan
			{
				FontFamily = UIConstants.FONT_FAMILY_REGULAR,
				FontSize = 13d,
				ForegroundColor = UIConstants.ECLIPSE_COLOR
			});
			totalWorkHoursMessageConverter.SpanFormats.Add(new FormattedLabelSpan
			{
				FontFamily = UIConstants.FONT_FAMILY_MEDIUM,
				FontSize = 13d,
				ForegroundColor = UIConstants.ECLIPSE_COLOR
			});
			Resources = new ResourceDictionary();
			Resources.Add("totalWorkHoursMessageConverter", totalWorkHoursMessageConverter);
			BackgroundColor = UIConstants.ENRICHED_ACTUALIZATION_PAGE_BACKGROUND_COLOR;

			var rootLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0d
			};

			AutocompleteContainer = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			// Navigation bar and preloaded headband
			NavigationBar = new UIContentView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = UIConstants.BACKGROUND_COLOR
			};
			AbsoluteLayout.SetLayoutBounds(NavigationBar, new Rectangle(0d, 0d, 1d, -1d));
			AbsoluteLayout.SetLayoutFlags(NavigationBar, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

			var navigationBarContent = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Spacing = 0d
			};

			MyNavigationBar = new CoreNavigationBar();
			MyNavigationBar.Title = Translate("DacPreloadedActivityEditionPageTitle");
			MyNavigationBar.SetBinding(CoreNavigationBar.BackCommandProperty, "GoBackCommand");
			MyNavigationBar.BackButtonAccessibilityName = Translate("AccessibilityBack");
			MyNavigationBar.Style = StylesConstants.WHITE_NAVIGATION_BAR;
			navigationBarContent.Children.Add(MyNavigationBar);

			HeadbandPreloaded = new HeadbandPreloadedView();
			HeadbandPreloaded.SetValue(HeadbandPreloadedView.HorizontalAlignmentProperty, LayoutOptions.Center);
			HeadbandPreloaded.SetBinding(HeadbandPreloadedView.PreloadedTextProperty, "PreloadedText");
			HeadbandPreloaded.SetBinding(HeadbandPreloadedView.IsContestedProperty, "IsContested");
			navigationBarContent.Children.Add(HeadbandPreloaded);

			NavigationBar.Content = navigationBarContent;
			AutocompleteContainer.Children.Add(NavigationBar);

			// Scrollable form
			ScrollContent = new ZaltevanScrollView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			AbsoluteLayout.SetLayoutBounds(ScrollContent, new Rectangle(0d, 0d, 1d, 1d));
			AbsoluteLayout.SetLayoutFlags(ScrollContent, AbsoluteLayoutFlags.All);
			NavigationBar.SizeChanged += (sender, args) => ScrollContent.Margin = new Thickness(0d, NavigationBar.Height, 0d, 0d);
			ScrollContent.Padding = new OnIdiom<Thickness>
			{
				Phone = new Thickness(0d),
				Tablet = new Thickness(0d, 15d)
			};

			MaxWidthContainer = new StackLayout
			{
				WidthRequest = UIConstants.MAX_WIDTH_TABLET,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = UIConstants.BACKGROUND_COLOR,
				Spacing = 0d
			};

			FormContainer = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0d, 16d, 0d, 15d),
				Spacing = 15d
			};

			var activityHeader = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0d, 0d, 0d, 8d),
				Spacing = 0d
			};

			var activityTypeLabel = new UILabel
			{
				HorizontalOptions = LayoutOptions.Center,
				TextColor = UIConstants.PRIMARY_DARK_GREY_TEXT_COLOR,
				FontFamily = UIConstants.FONT_FAMILY_MEDIUM,
				FontSize = 14d
			};
			activityTypeLabel.SetBinding(Label.TextProperty, "ActivityTypeLabel");
			activityTypeLabel.SetValue(UIBaseLabel.LineHeightProperty, 20f);
			activityTypeLabel.SetValue(UILabel.IsInAccessibleTreeProperty, true);
			activityHeader.Children.Add(activityTypeLabel);

			var startingDateContractLabel = new UILabel
			{
				HorizontalOptions = LayoutOptions.Center,
				Style = StylesConstants.CONTENT_SIMPLE_TEXT
			};
			startingDateContractLabel.SetBinding(Label.TextProperty, "StartingDateContractLabel");
			startingDateContractLabel.SetValue(UIBaseLabel.LineHeightProperty, 20f);
			startingDateContractLabel.SetValue(UILabel.IsInAccessibleTreeProperty, true);
			startingDateContractLabel.SetBinding(UILabel.AccessibilityNameProperty, "StartingDateContractAccessibilityLabel");
			activityHeader.Children.Add(startingDateContractLabel);

			FormContainer.Children.Add(activityHeader);

			// Employer
			AutocompleteEmployerEntry = new AutocompleteEntrySelector();
			AutocompleteEmployerEntry.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15d, 0d));
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.LabelProperty, "EmployerFieldTitle");
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.ErrorMessageProperty, "Activity.Employer.ErrorMessage");
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.SuggestionsProviderProperty, "FindSuggestions");
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.TextProperty, new Binding("Activity.Employer.Value", BindingMode.TwoWay));
			AutocompleteEmployerEntry.SuggestionsXReference = FormContainer;
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.SuggestionsWidthProperty, new Binding("Width", source: MaxWidthContainer));
			AutocompleteEmployerEntry.SuggestionsListContainer = AutocompleteContainer;
			AutocompleteEmployerEntry.SetValue(AutocompleteEntrySelector.EntryStyleProperty, StylesConstants.ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD);
			AutocompleteEmployerEntry.SetBinding(AutocompleteEntrySelector.DisabledProperty, "IsAutocompleteEmployerEntryDisabled");
			AutocompleteEmployerEntry.SetValue(AutocompleteEntrySelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			AutocompleteEmployerEntry.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
			EmployerNameValidator = new MaxLengthAndRegexValidator();
			EmployerNameValidator.SetValue(MaxLengthAndRegexValidator.MaxLengthProperty, 50);
			AutocompleteEmployerEntry.EntryBehaviors.Add(EmployerNameValidator);
			FormContainer.Children.Add(AutocompleteEmployerEntry);

			// Start date
			StartDatePicker = new DateWithPlaceholderSelector();
			StartDatePicker.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15d, 0d));
			StartDatePicker.Label = Translate("EnrichedActualizationMyActivitiesPeriodStartDateLabel");
			StartDatePicker.PlaceholderText = Translate("EnrichedActualizationMyActivitiesPeriodStartDatePlaceholder");
			StartDatePicker.ClearButtonAccessibilityName = Translate("EnrichedActualizationMyActivitiesPeriodClearDateButtonAccessible");
			StartDatePicker.SetBinding(DateWithPlaceholderSelector.ErrorMessageProperty, "Activity.StartDate.ErrorMessage");
			StartDatePicker.SetBinding(DateWithPlaceholderSelector.DateProperty, new Binding("Activity.StartDate.Value", BindingMode.TwoWay));
			StartDatePicker.SetBinding(DateWithPlaceholderSelector.IsDateDefinedProperty, new Binding("Activity.IsStartDateDefined", BindingMode.TwoWay));
			StartDatePicker.SetBinding(DateWithPlaceholderSelector.DisabledProperty, "IsStartDatePickerDisabled");
			StartDatePicker.SetValue(DateWithPlaceholderSelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			FormContainer.Children.Add(StartDatePicker);

			// End date
			EndDatePicker = new DateWithPlaceholderSelector();
			EndDatePicker.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15d, 0d));
			EndDatePicker.Label = Translate("EnrichedActualizationMyActivitiesPeriodEndDateLabel");
			EndDatePicker.PlaceholderText = Translate("EnrichedActualizationMyActivitiesPeriodEndDatePlaceholder");
			EndDatePicker.ClearButtonAccessibilityName = Translate("EnrichedActualizationMyActivitiesPeriodClearDateButtonAccessible");
			EndDatePicker.SetBinding(DateWithPlaceholderSelector.ErrorMessageProperty, "Activity.EndDate.ErrorMessage");
			EndDatePicker.SetBinding(DateWithPlaceholderSelector.DateProperty, new Binding("Activity.EndDate.Value", BindingMode.TwoWay));
			EndDatePicker.SetBinding(DateWithPlaceholderSelector.IsDateDefinedProperty, new Binding("Activity.IsEndDateDefined", BindingMode.TwoWay));
			EndDatePicker.SetBinding(DateWithPlaceholderSelector.DisabledProperty, "IsEndDatePickerDisabled");
			EndDatePicker.SetValue(DateWithPlaceholderSelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			FormContainer.Children.Add(EndDatePicker);

			// Work time hours and fee count
			WorkTimeHoursContainer = new StackLayout { Spacing = 15d };

			WorkTimeHoursEntry = new EntrySelector();
			WorkTimeHoursEntry.Label = Translate("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursLabel");
			WorkTimeHoursEntry.Placeholder = Translate("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintText");
			WorkTimeHoursEntry.AccessiblePlaceholder = Translate("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintTextAccessible");
			WorkTimeHoursEntry.SetBinding(EntrySelector.ErrorMessageProperty, "Activity.WorkTimeHours.ErrorMessage");
			WorkTimeHoursEntry.SetBinding(EntrySelector.TextProperty, new Binding("Activity.WorkTimeHours.Value", BindingMode.TwoWay));
			WorkTimeHoursEntry.SetValue(EntrySelector.KeyboardProperty, Keyboard.Numeric);
			WorkTimeHoursEntry.SetValue(EntrySelector.ClearButtonModeProperty, NormeZo.Commons.Components.Enum.ClearButtonMode.Never);
			WorkTimeHoursEntry.SetValue(EntrySelector.EntryStyleProperty, StylesConstants.ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD);
			WorkTimeHoursEntry.SetBinding(EntrySelector.DisabledProperty, "IsWorkTimeHoursEntryDisabled");
			WorkTimeHoursEntry.SetValue(EntrySelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			WorkTimeHoursValidator = new RegexValidator();
			WorkTimeHoursEntry.EntryBehaviors.Add(WorkTimeHoursValidator);
			WorkTimeHoursContainer.Children.Add(WorkTimeHoursEntry);

			FeeCountContainer = new StackLayout { Spacing = 10d };

			FeeCountEntry = new EntrySelector();
			FeeCountEntry.Label = Translate("EnrichedActualizationMyActivitiesISPeriodFeeCountLabel");
			FeeCountEntry.AccessibleLabel = Translate("EnrichedActualizationMyActivitiesISPeriodFeeCountLabelAccessible");
			FeeCountEntry.Placeholder = Translate("EnrichedActualizationMyActivitiesISPeriodFeeCountHintText");
			FeeCountEntry.AccessiblePlaceholder = Translate("EnrichedActualizationMyActivitiesISPeriodFeeCountHintTextAccessible");
			FeeCountEntry.SetBinding(EntrySelector.ErrorMessageProperty, "Activity.FeeCount.ErrorMessage");
			FeeCountEntry.SetBinding(EntrySelector.TextProperty, new Binding("Activity.FeeCount.Value", BindingMode.TwoWay));
			FeeCountEntry.SetValue(EntrySelector.KeyboardProperty, Keyboard.Numeric);
			FeeCountEntry.SetValue(EntrySelector.ClearButtonModeProperty, NormeZo.Commons.Components.Enum.ClearButtonMode.Never);
			FeeCountEntry.SetValue(EntrySelector.EntryStyleProperty, StylesConstants.ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD);
			FeeCountEntry.SetBinding(EntrySelector.DisabledProperty, "IsFeeCountEntryDisabled");
			FeeCountEntry.SetValue(EntrySelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			FeeCountValidator = new RegexValidator();
			FeeCountEntry.EntryBehaviors.Add(FeeCountValidator);
			FeeCountContainer.Children.Add(FeeCountEntry);

			var totalWorkHoursLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center
			};
			totalWorkHoursLabel.SetBinding(Label.FormattedTextProperty, new Binding("TotalWorkTimeHoursMessage", converter: totalWorkHoursMessageConverter));
			FeeCountContainer.Children.Add(totalWorkHoursLabel);

			WorkTimeHoursContainer.Children.Add(FeeCountContainer);
			FormContainer.Children.Add(WorkTimeHoursContainer);

			// Salary
			SalaryEntry = new EntrySelector();
			SalaryEntry.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15d, 0d));
			SalaryEntry.SetBinding(EntrySelector.LabelProperty, "SalaryFieldTitle");
			SalaryEntry.SetBinding(EntrySelector.PlaceholderProperty, "SalaryFieldPlaceholder");
			SalaryEntry.SetBinding(EntrySelector.AccessiblePlaceholderProperty, "SalaryFieldAccessiblePlaceholder");
			SalaryEntry.SetBinding(EntrySelector.ErrorMessageProperty, "Activity.Salary.ErrorMessage");
			SalaryEntry.SetBinding(EntrySelector.TextProperty, new Binding("Activity.Salary.Value", BindingMode.TwoWay));
			SalaryEntry.SetValue(EntrySelector.KeyboardProperty, Keyboard.Numeric);
			SalaryEntry.SetValue(EntrySelector.ClearButtonModeProperty, NormeZo.Commons.Components.Enum.ClearButtonMode.Never);
			SalaryEntry.SetValue(EntrySelector.EntryStyleProperty, StylesConstants.ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD);
			SalaryEntry.SetBinding(EntrySelector.DisabledProperty, "IsSalaryEntryDisabled");
			SalaryEntry.SetValue(EntrySelector.WarningIconSourceProperty, (ImageSource)WarningIcon);
			SalaryValidator = new RegexValidator();
			SalaryEntry.EntryBehaviors.Add(SalaryValidator);
			FormContainer.Children.Add(SalaryEntry);

			MaxWidthContainer.Children.Add(FormContainer);
			ScrollContent.Content = MaxWidthContainer;
			AutocompleteContainer.Children.Add(ScrollContent);
			rootLayout.Children.Add(AutocompleteContainer);

			// Footer
			var footer = new FooterStackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = UIConstants.BACKGROUND_COLOR,
				Spacing = 0d
			};

			var separator = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = StylesConstants.SEPARATOR
			};
			footer.Children.Add(separator);

			var buttonsContainer = new ContentView
			{
				WidthRequest = UIConstants.MAX_WIDTH_TABLET,
				HorizontalOptions = LayoutOptions.Center
			};

			var buttonsLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(15d, 10d),
				Spacing = 10d
			};

			ContestButton = new ZaltevanNativeButton();
			ContestButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
			ContestButton.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(8d, 0d, 0d, 0d));
			ContestButton.SetBinding(ZaltevanNativeButtonProperties.TextProperty, "ContestButtonLabel");
			ContestButton.SetValue(VisualElement.StyleProperty, StylesConstants.WHITE_BUTTON);
			ContestButton.SetValue(ZaltevanNativeButtonProperties.TextAlignmentProperty, LayoutAlignment.Center);
			ContestButton.SetBinding(ZaltevanNativeButtonProperties.NormalIconSourceProperty, "ContestButtonIconSource");
			ContestButton.SetBinding(ZaltevanNativeButtonProperties.PressedIconSourceProperty, "ContestButtonIconSource");
			ContestButton.SetValue(ZaltevanNativeButtonProperties.IconHeightRequestProperty, 16d);
			ContestButton.SetValue(ZaltevanNativeButtonProperties.IconWidthRequestProperty, 16d);
			ContestButton.SetValue(ZaltevanNativeButtonProperties.IconAlignmentProperty, NormeZo.Commons.Components.ZaltevanNativeButtons.IconAlignment.Right);
			ContestButton.SetBinding(ZaltevanNativeButtonProperties.CommandProperty, "UpdateIsContestedCommand");
			buttonsLayout.Children.Add(ContestButton);

			SubmitButton = new ZaltevanNativeButton();
			SubmitButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
			SubmitButton.SetValue(ZaltevanNativeButtonProperties.TextAlignmentProperty, LayoutAlignment.Center);
			SubmitButton.Text = Translate("DacPreloadedActivitySubmitButtonLabel");
			SubmitButton.SetValue(VisualElement.StyleProperty, StylesConstants.GREEN_BUTTON);
			SubmitButton.SetBinding(ZaltevanNativeButtonProperties.CommandProperty, "SubmitCommand");
			SubmitButton.SetBinding(VisualElement.IsVisibleProperty, "IsSubmitButtonVisible");
			buttonsLayout.Children.Add(SubmitButton);

			buttonsContainer.Content = buttonsLayout;
			footer.Children.Add(buttonsContainer);
			footer.Children.Add(new UIFooterLayout());
			rootLayout.Children.Add(footer);

			Content = rootLayout;
		}

		private static string Translate(string key)
		{
			// Resolves the key through TranslateExtension with a null service provider, so
			// translated text can be set outside XAML.
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}
	}
}
