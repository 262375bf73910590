/*
 * A Xamarin.Forms error panel that shows a title, detail text, an illustration and up to three
 * buttons (first, second and report issue), all driven by bindable properties. Each property's
 * change callback pushes the new value straight into a named child from the XAML, so the property
 * store is the only copy of the state. The constructor must call InitializeComponent before
 * anything else, because the callbacks and update methods reach into those children. Appearance
 * chooses button colors and the image, IsLayoutFullscreen chooses vertical placement, and
 * SizeChanged shrinks the illustration on small sizes until Dispose unhooks it.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Localization;
using System.Collections.Generic;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.UIComponents.DesignSystem;

namespace prinevio.Sources.Pages.Component.Loading
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorLoadingView : StackLayout
    {
        /// <summary>
        /// Defaults to Light. The callback ignores newValue and reruns UpdateAppearance, which
        /// reads Appearance back from the property store.
        /// </summary>
        public static readonly BindableProperty AppearanceProperty = BindableProperty.Create(nameof(Appearance), typeof(LoadingViewAppearance), typeof(LoadingViewAppearance), LoadingViewAppearance.Light, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            var loadigView = (bindable as ErrorLoadingView);
            loadigView.UpdateAppearance();
        });
        /// <summary>
        /// A change to either the title or the detail rebuilds the accessibility label, so the
        /// label always combines both current texts, whichever one changed.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(ErrorLoadingView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).MyTitle.Text = (string)newValue;
            (bindable as ErrorLoadingView).UpdateAccessibilityLabel();
        });
        public static readonly BindableProperty DetailTextProperty = BindableProperty.Create(nameof(DetailText), typeof(string), typeof(ErrorLoadingView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).MyDetail.Text = (string)newValue;
            (bindable as ErrorLoadingView).UpdateAccessibilityLabel();
        });
        /// <summary>
        /// Each command property only forwards its command to the matching button's ClickedCommand.
        /// The view itself never invokes it.
        /// </summary>
        public static readonly BindableProperty SecondButtonCommandProperty = BindableProperty.Create(nameof(SecondButtonCommand), typeof(ICommand), typeof(ErrorLoadingView), null, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).SecondButton.ClickedCommand = (ICommand)newValue;
        });
        /// <summary>
        /// Visibility flags reach the button's IsVisible only when the value changes, because
        /// Xamarin does not raise the callback for a default value. Until a change, each button
        /// keeps the visibility set in the XAML.
        /// </summary>
        public static readonly BindableProperty IsSecondButtonVisibleProperty = BindableProperty.Create(nameof(IsSecondButtonVisible), typeof(bool), typeof(ErrorLoadingView), null, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).SecondButton.IsVisible = (bool)newValue;
        });
        public static readonly BindableProperty FirstButtonCommandProperty = BindableProperty.Create(nameof(FirstButtonCommand), typeof(ICommand), typeof(ErrorLoadingView), null, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).FirstButton.ClickedCommand = (ICommand)newValue;
        });
        public static readonly BindableProperty IsFirstButtonVisibleProperty = BindableProperty.Create(nameof(IsFirstButtonVisible), typeof(bool), typeof(ErrorLoadingView), true, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).FirstButton.IsVisible = (bool)newValue;
        });
        public static readonly BindableProperty ReportIssueButtonCommandProperty = BindableProperty.Create(nameof(ReportIssueButtonCommand), typeof(ICommand), typeof(ErrorLoadingView), null, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).ReportIssueButton.ClickedCommand = (ICommand)newValue;
        });
        public static readonly BindableProperty IsReportIssueButtonVisibleProperty = BindableProperty.Create(nameof(IsReportIssueButtonVisible), typeof(bool), typeof(ErrorLoadingView), true, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).ReportIssueButton.IsVisible = (bool)newValue;
        });
        /// <summary>
        /// Toggling this reruns UpdateLayoutDisposition, which reads the flag back rather than
        /// using newValue.
        /// </summary>
        public static readonly BindableProperty IsLayoutFullscreenProperty = BindableProperty.Create(nameof(IsLayoutFullscreen), typeof(bool), typeof(ErrorLoadingView), true, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            (bindable as ErrorLoadingView).UpdateLayoutDisposition();
        });

        /// <summary>
        /// Set once by Dispose(bool), so later calls do nothing and the SizeChanged handler is
        /// removed at most once.
        /// </summary>
        bool _disposed;

        public LoadingViewAppearance Appearance
        {
            get { return (LoadingViewAppearance)GetValue(AppearanceProperty); }
            set { SetValue(AppearanceProperty, value); }
        }

        public ICommand SecondButtonCommand
        {
            get { return (ICommand)GetValue(SecondButtonCommandProperty); }
            set { SetValue(SecondButtonCommandProperty, value); }
        }

        public bool IsSecondButtonVisible
        {
            get { return (bool)GetValue(IsSecondButtonVisibleProperty); }
            set { SetValue(IsSecondButtonVisibleProperty, value); }
        }

        public ICommand FirstButtonCommand
        {
            get { return (ICommand)GetValue(FirstButtonCommandProperty); }
            set { SetValue(FirstButtonCommandProperty, value); }
        }

        public bool IsFirstButtonVisible
        {
            get { return (bool)GetValue(IsFirstButtonVisibleProperty); }
            set { SetValue(IsFirstButtonVisibleProperty, value); }
        }

        public ICommand ReportIssueButtonCommand
        {
            get { return (ICommand)GetValue(ReportIssueButtonCommandProperty); }
            set { SetValue(ReportIssueButtonCommandProperty, value); }
        }

        public bool IsReportIssueButtonVisible
        {
            get { return (bool)GetValue(IsReportIssueButtonVisibleProperty); }
            set { SetValue(IsReportIssueButtonVisibleProperty, value); }
        }

        public bool IsLayoutFullscreen
        {
            get { return (bool)GetValue(IsLayoutFullscreenProperty); }
            set { SetValue(IsLayoutFullscreenProperty, value); }
        }

        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }

        public string DetailText
        {
            get { return (string)GetValue(DetailTextProperty); }
            set { SetValue(DetailTextProperty, value); }
        }

        /// <summary>
        /// The default Appearance and IsLayoutFullscreen values never fire their callbacks, so the
        /// constructor applies them explicitly once the XAML children exist.
        /// </summary>
        public ErrorLoadingView()
        {
            InitializeComponent();
            UpdateLayoutDisposition();
            UpdateAppearance();

            // Unsubscribed in Dispose(bool) only when it is called with disposing true.
            SizeChanged += OnSizeChanged;
        }

        public void Dispose()
        {
            // Runs the cleanup with disposing true and then suppresses finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false, the handler is left attached, but the view is still marked
        /// disposed, so a later Dispose(true) will not unhook it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    SizeChanged -= OnSizeChanged;
                }

                _disposed = true;
            }
        }

        void UpdateAccessibilityLabel()
        {
            // Gives LabelContent one accessible name built from the title followed by the detail,
            // joined with the Join extension from Xamarin.Forms.Internals.
            AutomationProperties.SetName(LabelContent, new List<string> { TitleText, DetailText }.Join());
        }

        void UpdateAppearance()
        {
            // Only Light and Gray are handled. Any other value leaves the button colors and
            // illustration as they were. For example, Light gives grey buttons with the white
            // illustration, and Gray gives white buttons with the gray illustration.
            if (Appearance == LoadingViewAppearance.Light)
            {
                FirstButton.BackgroundColor = DSConstants.ALICE_GREY_COLOR;
                SecondButton.BackgroundColor = DSConstants.ALICE_GREY_COLOR;
                Illustration.Source = ImageSource.FromFile("illustration_bike_broken_white");
            }
            else if (Appearance == LoadingViewAppearance.Gray)
            {
                FirstButton.BackgroundColor = Color.White;
                SecondButton.BackgroundColor = Color.White;
                Illustration.Source = ImageSource.FromFile("illustration_bike_broken_gray");
            }
        }

        /// <summary>
        /// Updates layout disposition
        /// </summary>
        /// <remarks>The layout can be setted to be positionned to the center or from the top to the bottom</remarks>
        void UpdateLayoutDisposition()
        {
            // In fullscreen mode, the main content is centered and expands, the report-issue block
            // is pinned to the end, and both margins are cleared so an earlier non-fullscreen
            // margin does not linger.
            if (IsLayoutFullscreen)
            {
                NonReportIssueLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
                NonReportIssueLayout.Margin = new Thickness(0);


                ReportIssueLayout.VerticalOptions = LayoutOptions.End;
                ReportIssueLayout.Margin = new Thickness(0);
            }
            else
            {
                // In non-fullscreen mode, both blocks fill from the top, and each is pushed down
                // by a 24-unit top margin.
                NonReportIssueLayout.VerticalOptions = LayoutOptions.Fill;
                NonReportIssueLayout.Margin = new Thickness(0, 24, 0, 0);

                ReportIssueLayout.VerticalOptions = LayoutOptions.Fill;
                ReportIssueLayout.Margin = new Thickness(0, 24, 0, 0);
            }
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // Either dimension at or below its threshold is enough. For example, a width at the
            // small-screen limit triggers the branch even if the height is large. Values set here
            // stay in place after later size changes, since no branch sets them back.
            if (Width <= UIConstants.SMALL_SCREEN_WIDTH || Height <= UIConstants.TABLET_SMALL_SCREEN_HEIGHT)
            {
                Illustration.HeightRequest = 174;
                Illustration.WidthRequest = 216;
                // This two-value Thickness gives 0 left and right and 24 top and bottom.
                ReportIssueLayout.Padding = new Thickness(0, 24);
            }
        }
    }
}
